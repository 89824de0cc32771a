/*
 * Sends log lines to a remote HTTP endpoint as JSON, each prefixed with the app version and the
 * account's PTID. Error, Info, Warn and Exception forward to SendLog, which posts on a new
 * background thread for every call, while SendLogSync posts on the caller's thread with a shorter
 * default timeout. State and Repeat throttle chatty messages through two dictionaries under one
 * lock: State writes a category only when its text changes or 60 s pass, and Repeat writes a
 * message at most once per 30 s and reports how many copies it dropped. Send failures are
 * swallowed.
 */
using IntelligentPlanning;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;

namespace WebLog
{
    public class WebLogAgent
    {
        /// <summary>
        /// Fills the {0} in TAG; string.Format turns a null argument into an empty string, so an
        /// unset name yields the bare "pcbot-" tag.
        /// </summary>
        public static string ProductName { get; set; }
        private const string LOG_URL = "https://log-push.example";
        private const string PROJECT_NAME = "pcbot";
        private const string TAG = "pcbot-{0}";
        private const int STATE_REFRESH_MS = 60 * 1000;
        private const int REPEAT_WINDOW_MS = 30 * 1000;
        /// <summary>
        /// Caps each throttle dictionary; when a new key arrives at the cap, the whole dictionary
        /// is cleared, so every key starts over and its next message is written at once.
        /// </summary>
        private const int TRACK_MAX = 500;
        private const int SEND_TIMEOUT_MS = 15 * 1000;
        private const int SEND_TIMEOUT_SHUTDOWN_MS = 3 * 1000;

        /// <summary>
        /// One lock guards both dictionaries, and only the bookkeeping runs inside it; SendLog is
        /// called after release, so no network work holds the lock.
        /// </summary>
        private static readonly object trackLock = new object();
        private static readonly Dictionary<string, StateEntry> stateDic = new Dictionary<string, StateEntry>();
        private static readonly Dictionary<string, RepeatEntry> repeatDic = new Dictionary<string, RepeatEntry>();

        // 取自 IntelligentPlanning.ServerTime，取不到时退回本机时间。
        private static DateTime Stamp()
        {
            try { return ServerTime.Now; }
            catch { return DateTime.Now; }
        }

        private class StateEntry
        {
            public string Message;
            public DateTime LastWrite;
        }

        private class RepeatEntry
        {
            public DateTime LastWrite;
            public int Suppressed;
        }

        /// <summary>
        /// Not throttled: every call starts its own send thread.
        /// </summary>
        public static void Error(string message)
        {
            SendLog("error", message);
        }

        public static void Info(string message)
        {
            SendLog("info", message);
        }

        public static void Warn(string message)
        {
            SendLog("warn", message);
        }

        // 始终打印异常：上下文 + 异常类型 + 消息 + 堆栈，统一串接后以 error 级上报。
        public static void Exception(Exception pEx, string pContext = "")
        {
            try
            {
                string sLogStr = (pEx != null ? pEx.ToString() : "(null exception)");
                if (!string.IsNullOrEmpty(pContext))
                    sLogStr = pContext + " " + sLogStr;
                SendLog("error", "[例外] " + sLogStr);
            }
            catch { }
        }

        /// <summary>
        /// Writes "[category] message" at info level. Example: State("net","down") at 0 s writes;
        /// the same call at 20 s is skipped; at 60 s it writes again; State("net","up") writes at
        /// once; State("net","") forgets the category, so the next "down" counts as new and is
        /// written.
        /// </summary>
        public static void State(string pCategory, string pMessage)
        {
            try
            {
                if (string.IsNullOrEmpty(pCategory)) return;

                bool write = false;
                DateTime now = Stamp();

                lock (trackLock)
                {
                    StateEntry entry;
                    bool found = stateDic.TryGetValue(pCategory, out entry);

                    // 空消息代表“状态已清除”：移除缓存，本次不上报。
                    // 注意必须先判空并移除，否则会把 null 记为新状态而反复上报。
                    if (string.IsNullOrEmpty(pMessage))
                    {
                        if (found) stateDic.Remove(pCategory);
                        return;
                    }

                    if (!found || entry == null)
                    {
                        if (stateDic.Count >= TRACK_MAX) stateDic.Clear();
                        stateDic[pCategory] = new StateEntry { Message = pMessage, LastWrite = now };
                        write = true;
                    }
                    else if (entry.Message != pMessage)
                    {
                        entry.Message = pMessage;
                        entry.LastWrite = now;
                        write = true;
                    }
                    else if ((now - entry.LastWrite).TotalMilliseconds >= STATE_REFRESH_MS)
                    {
                        entry.LastWrite = now;
                        write = true;
                    }
                }

                if (write) SendLog("info", "[" + pCategory + "] " + pMessage);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Keyed by message text only, so the same text at different levels shares one entry.
        /// Example: the first call at 0 s writes; four more calls within 30 s only count; a call at
        /// 31 s writes the text with the suffix "[期间重复 4 次]". If no call arrives after the window,
        /// the count is never reported.
        /// </summary>
        public static void Repeat(string sLevel, string sMessage)
        {
            try
            {
                if (string.IsNullOrEmpty(sMessage)) return;

                bool write = false;
                int suppressed = 0;
                DateTime now = Stamp();

                lock (trackLock)
                {
                    RepeatEntry entry;
                    if (!repeatDic.TryGetValue(sMessage, out entry) || entry == null)
                    {
                        if (repeatDic.Count >= TRACK_MAX) repeatDic.Clear();
                        repeatDic[sMessage] = new RepeatEntry { LastWrite = now, Suppressed = 0 };
                        write = true;
                    }
                    else if ((now - entry.LastWrite).TotalMilliseconds >= REPEAT_WINDOW_MS)
                    {
                        suppressed = entry.Suppressed;
                        entry.LastWrite = now;
                        entry.Suppressed = 0;
                        write = true;
                    }
                    else
                    {
                        entry.Suppressed++;
                    }
                }

                if (write)
                {
                    SendLog(sLevel, suppressed > 0 ? sMessage + "  [期间重复 " + suppressed.ToString() + " 次]" : sMessage);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// After this, the next State or Repeat call for any key is written immediately.
        /// </summary>
        public static void ResetThrottle()
        {
            try
            {
                lock (trackLock)
                {
                    stateDic.Clear();
                    repeatDic.Clear();
                }
            }
            catch { }
        }

        /// <summary>
        /// Each message gets its own thread, so sends can overlap and reach the server in any
        /// order.
        /// </summary>
        public static void SendLog(string sLevel, string sMessage)
        {
            Thread t = new Thread(() => Post(sLevel, sMessage, SEND_TIMEOUT_MS));
            t.IsBackground = true;
            t.Start();
        }

        // 同步发送：阻塞当前线程直到收到响应或 pTimeoutMs 超时。
        // 供退出前调用——SendLog 的后台发送线程是 IsBackground，进程一退就被掐死。
        // 返回是否确认已发出。
        public static bool SendLogSync(string sLevel, string sMessage, int pTimeoutMs = SEND_TIMEOUT_SHUTDOWN_MS)
        {
            return Post(sLevel, sMessage, pTimeoutMs);
        }

        /// <summary>
        /// The payload is built before the try, so only serialization and upload errors become a
        /// false result. UploadString sends a POST and throws WebException on an error status, so
        /// true means the server answered with success.
        /// </summary>
        private static bool Post(string sLevel, string sMessage, int pTimeoutMs)
        {
            if (string.IsNullOrEmpty(sMessage)) return false;

            var pPayload = new
            {
                project = PROJECT_NAME,
                level = sLevel,
                tag = string.Format(TAG, ProductName),
                message = "v" + AppInfo.AppVer + " " + AppData.AccountData.PTID + " " + sMessage,
            };

            try
            {
                string sJson = JsonConvert.SerializeObject(pPayload);

                using (TimedWebClient client = new TimedWebClient { TimeoutMs = pTimeoutMs })
                {
                    client.Encoding = Encoding.UTF8;
                    client.Headers.Add("User-Agent", "Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/45.0.2454.101 Safari/537.36");
                    client.Headers[HttpRequestHeader.ContentType] = "application/json";
                    client.UploadString(LOG_URL, sJson);
                }
                return true;
            }
            catch (Exception)
            {
                // 发送失败直接丢弃
                return false;
            }
        }

        /// <summary>
        /// WebClient has no timeout setting of its own; overriding GetWebRequest sets both the
        /// request Timeout and, for HTTP, ReadWriteTimeout to TimeoutMs.
        /// </summary>
        private class TimedWebClient : WebClient
        {
            /// <summary>
            /// Post always replaces this default with the timeout it was given.
            /// </summary>
            public int TimeoutMs = SEND_TIMEOUT_MS;
            protected override WebRequest GetWebRequest(Uri address)
            {
                WebRequest request = base.GetWebRequest(address);
                if (request != null)
                {
                    request.Timeout = TimeoutMs;
                    HttpWebRequest http = request as HttpWebRequest;
                    if (http != null)
                    {
                        http.ReadWriteTimeout = TimeoutMs;
                    }
                }
                return request;
            }
        }
    }
}
