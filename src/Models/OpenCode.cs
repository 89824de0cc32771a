/*
 * Paged draw list: total and current counts plus rows of issue, draw time and code.
 */
using System;
using System.Collections.Generic;

namespace Models
{
    public class OpenCode
    {
        public int total { get; set; }
        public int current { set; get; }
        public IEnumerable<Data> Data { get; set; }
    }
    public class Data
    {
        public string issue { get; set; }
        public DateTime lotterytime { get; set; }
        public string code { get; set; }

    }
}
