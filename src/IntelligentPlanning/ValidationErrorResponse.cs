/*
 * Validation error reply: error message arrays keyed by string, plus a type, title, numeric status
 * and trace ID.
 */
using System;
using System.Collections.Generic;

namespace IntelligentPlanning
{
    /// <summary>
    /// 校验错误响应
    /// </summary>
    public class ValidationErrorResponse
    {
        public Dictionary<string, string[]> Errors { get; set; }
        public string Type { get; set; }
        public string Title { get; set; }
        public int Status { get; set; }
        public string TraceId { get; set; }
    }
}
