/*
 * Login IP details: whether the IP differs, a date, the recorded IP and the current IP.
 */
using System;

namespace IntelligentPlanning
{
    /// <summary>
    /// 登录 IP 信息
    /// </summary>
    public class DifferentIP
    {
        public bool IsDifferent { get; set; }
        public DateTime Date { get; set; }
        public string IP { get; set; }
        public string CurrentIP { get; set; }
    }
}
