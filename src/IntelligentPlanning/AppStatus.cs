/*
 * Keeps app-wide status in static members and records error messages both in memory and on disk.
 * AddErrorMessageDedup screens out messages whose text is already held, then calls
 * AddErrorMessage, which caps the list and hands each entry to WriteRunLog. WriteRunLog flattens
 * the entry to one line, sends it to WebLogAgent.Repeat and passes it to RunLogRaw, which appends
 * it to a daily file under RunLog. RunLogRaw keeps the last-written signature and time across
 * calls to drop repeats; no member locks this shared state.
 */
using Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace IntelligentPlanning
{
    public class AppStatus
    {
        public static string Rnd = "";
        public static string ProcessLogText => "操作纪录";
        public static string WarnMessage { get; set; } = null;
        public static List<ExecutionHistory> ErrorMessage = new List<ExecutionHistory>();

        // 严格去重：Message 完全相同则认为是重复消息（不显示），并写入运行日志文件
        public static void AddErrorMessage(ExecutionHistory input)
        {
            // Drops only the oldest entry once more than 500 are held, so the list tops out at
            // 501: at 501 one is removed, leaving 500, then the new one makes 501.
            if (ErrorMessage.Count > 500)
            {
                ErrorMessage.RemoveRange(0, 1);
            }
            ErrorMessage.Add(input);
            // 兜底：只要进过 AddErrorMessage 就一定写一份 Repeat
            WriteRunLog(input);
        }

        public static bool AddErrorMessageDedup(ExecutionHistory input)
        {
            // Returns false for null or a duplicate, and true only when the message was added.
            if (input == null) return false;
            bool exists;
            try
            {
                exists = ErrorMessage.Exists(t => t != null && t.Message == input.Message);
            }
            catch
            {
                // If the search throws, the message is treated as new and added.
                exists = false;
            }
            if (exists)
            {
                // 注意：去重命中也要重写运行日志。
                // 否则连续两条完全一样的消息只有第一条写到了日志文件，第二条被判定为重复就再也不加入 ErrorMessage、
                // 也不再进 WriteRunLog，导致 RunLog 里这种消息经常只有一条。
                WriteRunLog(input);
                return false;
            }
            AddErrorMessage(input);
            return true;
        }

        /// <summary>
        ///  主动 dump 一条任意文本到 RunLog/run-yyyyMMdd.log。
        ///  用于把 DownloadString 报错 / 其他需要永久留底的诊断信息落盘。
        /// </summary>
        public static void RunLogRaw(string type, string text, DateTime? when = null)
        {
            // 短时间内相同 type+text 直接去重（轮询失败时 DownloadString 抛的异常
            // 整轮相同，否则 log 一两百 MB）。3 秒窗口覆盖大部分轮询节奏。
            try
            {
                // The \x01 separator keeps pairs such as ("a","bc") and ("ab","c") from sharing a
                // signature.
                var sig = (type ?? "") + "\x01" + (text ?? "");
                // Only the most recent line is remembered, so two alternating messages are both
                // written every time.
                if (sig == _lastFileSig && (DateTime.Now - _lastFileTime).TotalSeconds < 3) return;
                // The signature is recorded before the write, so even a failed write suppresses
                // the same text for 3 seconds.
                _lastFileSig = sig; _lastFileTime = DateTime.Now;
                string baseDir = AppDomain.CurrentDomain.BaseDirectory;
                string logDir = Path.Combine(baseDir, "RunLog");
                if (!Directory.Exists(logDir)) Directory.CreateDirectory(logDir);
                string line = (when ?? DateTime.Now).ToString("HH:mm:ss.fff") + "\t" + type + "\t" + text;
                // The file name uses the current date, not when, so a line with an earlier
                // timestamp still goes into today's file.
                File.AppendAllText(Path.Combine(logDir, "run-" + DateTime.Now.ToString("yyyyMMdd") + ".log"),
                    line + Environment.NewLine, Encoding.UTF8);
            }
            catch { }
        }

        // 落盘到 RunLog/run-yyyyMMdd.log
        private static void WriteRunLog(ExecutionHistory input)
        {
            try
            {
                // Entries without a message are neither sent nor written.
                if (input == null || string.IsNullOrEmpty(input.Message)) return;
                string type = string.IsNullOrEmpty(input.Type) ? "-" : input.Type;
                // \r\n is replaced first so a Windows line break becomes one separator: "a\r\nb"
                // gives "a | b".
                string msg = input.Message.Replace("\r\n", " | ").Replace("\n", " | ");
                // 走 WebLogAgent Repeat
                WebLog.WebLogAgent.Repeat("info", "[" + type + "] " + msg);
                // Detail, when present, goes in braces after a tab, so a file line reads time,
                // type, message, then {detail}.
                string detail = string.IsNullOrEmpty(input.Detail) ? "" : "{" + input.Detail.Replace("\r\n", " | ").Replace("\n", " | ") + "}";
                RunLogRaw(type, msg + (detail == "" ? "" : "\t" + detail), input.DateTime);
            }
            catch { }
        }
        static string _lastFileSig = "";
        /// <summary>
        /// MinValue ensures the first call never counts as a repeat.
        /// </summary>
        static DateTime _lastFileTime = DateTime.MinValue;

        public static List<string> NewLines { get; set; } = new List<string>()
        {
        };
        public static bool UserRedLine { get; set; } = false;

        public static string SettleCurrencyType { get; set; } = "1";
        public static Dictionary<string, decimal> CurrencyExchangeRate = new Dictionary<string, decimal>();
        
#region FENRIFEN
        public static Dictionary<string, string> BalanceTypeDic = new Dictionary<string, string>();
        public static string BalanceType = "";
#endregion

        public static List<DzRatio> dzRatios = new List<DzRatio>();

        public static V8.V8CaptchaReturn V8CaptchaReturn { get; set; }
        public static bool IsV8LoginCaptchaing { get; set; }

        public static XB2.XB2ReturnItems XB2ReturnItems { get; set; }
        public static bool IsXB2LoginCaptchaing { get; set; }

        // 高胜率命中类别资料集 purgatory:炼狱 from:赚金 isHot:热度 nextAmount:预期收益
        public static Dictionary<string, Dictionary<string, string>> SpecialRules = new Dictionary<string, Dictionary<string, string>>();
        public static Dictionary<string, bool> SchemeDic = new Dictionary<string, bool>();
    }
}
