/*
 * Log record of a type, message and detail, stamped with local construction time unless a caller
 * assigns another.
 */
using System;

namespace Models
{
    public class ExecutionHistory
    {
        public string Type { get; set; }
        public string Message { get; set; }
        public string Detail { get; set; }
        public DateTime DateTime { get; set; } = DateTime.Now;
    }
}
