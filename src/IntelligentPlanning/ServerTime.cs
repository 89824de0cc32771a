/*
 * Keeps an estimate of the server's clock from the Date headers of HTTP responses passed in to it.
 * A caller takes BeginSample before a request and hands the start ticks and the response to
 * FeedSample. FeedSample measures the round trip, decides whether the sample replaces the anchor,
 * and pins the header time to the Stopwatch tick at the round-trip midpoint. UtcNow, OffsetSeconds
 * and StatusText add the Stopwatch time elapsed since that tick to the anchor. All anchor state is
 * shared across threads and read or written under gate.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Net;

namespace IntelligentPlanning
{
    /// <summary>
    /// 伺服器時間同步。
    ///
    /// 用 HTTP 回應的 <c>Date</c> 標頭當伺服器時鐘來源,把伺服器 UTC 時間錨定到
    /// Stopwatch(單調遞增),之後用單調時鐘內插 → 本機改時間也不影響,
    /// 且不必另外發網路請求。錨點只取自程式內的 HTTP 回應。
    /// </summary>
    public static class ServerTime
    {
        /// <summary>
        /// Started once for the process; every tick value in this class comes from it, so tick
        /// values can be subtracted from one another.
        /// </summary>
        private static readonly Stopwatch mono = Stopwatch.StartNew();
        private static readonly object gate = new object();
        private static bool synced = false;
        /// <summary>錨點 RTT;MaxValue = 尚無樣本。</summary>
        private static double anchorRttMs = double.MaxValue;
        /// <summary>錨點來自哪個主機 (Uri.Host);"" = 尚無樣本。</summary>
        private static string anchorHost = "";
        /// <summary>錨點來自的主機是否為下注平台那台;平台台的樣本優先採用。</summary>
        private static bool anchorIsPlatform = false;
        /// <summary>
        /// sampleCount counts each sample that reaches the RTT check, rejected ones included;
        /// acceptedCount counts only those that became the anchor.
        /// </summary>
        private static int sampleCount = 0;
        private static int acceptedCount = 0;

        /// <summary>RTT 超過此值的樣本不採計。</summary>
        private const double MaxAcceptRttMs = 5000;
        /// <summary>錨點過這麼久就換一次(系統時鐘飄移修正)。</summary>
        private const double ReanchorAfterSec = 300;
        /// <summary>Date 標頭是整秒截斷值,修正時補半秒。</summary>
        private const double TruncationCompMs = 500;

        /// <summary>
        /// When false, CountdownNow uses the local clock instead of the server estimate.
        /// </summary>
        public static bool UseForCountdown = true;
        public static DateTime CountdownNow => UseForCountdown ? Now : DateTime.Now;

        /// <summary>目前的錨點來源主機;空字串 = 尚未同步。</summary>
        public static string AnchorHost { get { lock (gate) return anchorHost; } }

        /// <summary>錨點是否來自下注平台這台;未同步時 false。</summary>
        public static bool AnchorIsPlatform { get { lock (gate) return anchorIsPlatform; } }

        /// <summary>
        /// Host of the current platform's line, used to tell platform samples from others. Any
        /// failure, including a malformed URL, yields an empty string, which never counts as a
        /// match.
        /// </summary>
        private static string GetPlatformHost()
        {
            try
            {
                PTBase pt = PlatformAccount.CurrentPlatform;
                if (pt == null) return "";
                string line = pt.GetLine();
                if (string.IsNullOrEmpty(line)) return "";
                return new Uri(line).Host;
            }
            catch { return ""; }
        }

        /// <summary>已取得伺服器時間錨點。</summary>
        public static bool IsSynced { get { lock (gate) return synced; } }

        /// <summary>目前伺服器 UTC 時間(尚未同步則回本機 UTC)。</summary>
        public static DateTime UtcNow
        {
            get
            {
                lock (gate)
                {
                    // Before the first accepted sample, this is the local UTC clock. Afterwards,
                    // an anchor of 12:00:00.500 set 2,000 ms of Stopwatch time ago gives
                    // 12:00:02.500, whatever happens to the local clock.
                    if (!synced) return DateTime.UtcNow;
                    double elapsedMs = TicksToMs(mono.ElapsedTicks - anchorMonoTicks);
                    return anchorServerUtc.AddMilliseconds(elapsedMs);
                }
            }
        }

        /// <summary>目前伺服器時間(本機時區)。</summary>
        public static DateTime Now => UtcNow.ToLocalTime();

        /// <summary>伺服器時鐘相對本機時鐘的偏差秒數(正 = 伺服器比本機快)。</summary>
        public static double OffsetSeconds
        {
            get
            {
                lock (gate)
                {
                    if (!synced) return 0;
                    double elapsedMs = TicksToMs(mono.ElapsedTicks - anchorMonoTicks);
                    DateTime serverNow = anchorServerUtc.AddMilliseconds(elapsedMs);
                    // Compared with the local wall clock at the moment of reading; a positive
                    // value means the server is ahead.
                    return (serverNow - DateTime.UtcNow).TotalSeconds;
                }
            }
        }

        /// <summary>偏差秒數(四捨五入,報表用)。</summary>
        public static int FixSec => (int)Math.Round(OffsetSeconds);

        /// <summary>錨點 RTT(ms);-1 尚無。</summary>
        public static double AnchorRttMs { get { lock (gate) return synced ? anchorRttMs : -1; } }

        /// <summary>錨點距今幾秒(代表時鐘偏差量測有多新)。</summary>
        public static double SyncAgeSeconds { get { lock (gate) return synced ? TicksToMs(mono.ElapsedTicks - anchorTakenMonoTicks) / 1000.0 : -1; } }

        /// <summary>人看得懂的狀態字串(對帳報告/左下角顯示用)。</summary>
        public static string StatusText
        {
            get
            {
                lock (gate)
                {
                    // Reports how many samples were seen while the class is still falling back to
                    // the local clock.
                    if (!synced)
                        return $"未校准 (取样 {sampleCount} 次, 全部丢弃或无 Date 标头) — 暂用本机时间";
                    double elapsedMs = TicksToMs(mono.ElapsedTicks - anchorMonoTicks);
                    DateTime serverNow = anchorServerUtc.AddMilliseconds(elapsedMs);
                    double offset = (serverNow - DateTime.UtcNow).TotalSeconds;
                    // Time, offset and anchor details come from one reading under the lock, so
                    // they agree. The NoLock helper is used because gate is already held.
                    return $"已校准({(anchorIsPlatform ? "平台" : "非平台")}) | 伺服器时间 {serverNow.ToLocalTime():HH:mm:ss} | 本机偏差 {offset:+0.000;-0.000;0.000} 秒 | RTT {anchorRttMs:0} ms | 锚点 {SyncAgeSecondsNoLock():0} 秒前 | 取样 {acceptedCount}/{sampleCount} | 来源 {(anchorHost == "" ? "?" : anchorHost)}";
                }
            }
        }

        /// <summary>丟棄錨點重新同步。</summary>
        public static void Reset()
        {
            // Clears the flag and counters so the next valid sample is accepted without
            // comparison. The old anchor time and ticks stay in place but are not read while
            // synced is false.
            lock (gate)
            {
                synced = false;
                anchorRttMs = double.MaxValue;
                anchorHost = "";
                anchorIsPlatform = false;
                sampleCount = 0;
                acceptedCount = 0;
            }
        }

        private static double SyncAgeSecondsNoLock() => TicksToMs(mono.ElapsedTicks - anchorTakenMonoTicks) / 1000.0;
        /// <summary>
        /// Converts Stopwatch ticks using the timer's frequency; for example, 10,000,000 ticks at
        /// 10,000,000 per second is 1,000 ms.
        /// </summary>
        private static double TicksToMs(long ticks) => ticks * 1000.0 / Stopwatch.Frequency;

        // 伺服器時間錨點
        private static DateTime anchorServerUtc;
        /// <summary>
        /// anchorMonoTicks is the round-trip midpoint used to extrapolate time;
        /// anchorTakenMonoTicks is when the response arrived, used for the anchor's age.
        /// </summary>
        private static long anchorMonoTicks;
        private static long anchorTakenMonoTicks;

        /// <summary>送出請求前記下單調時鐘起點。</summary>
        public static long BeginSample() => mono.ElapsedTicks;

        /// <summary>
        /// 取得回應後送進來:解析 Date 標頭,依自行量到的 RTT 選錨(較小 RTT 者較準)。
        /// </summary>
        public static void FeedSample(long pStartTicks, WebResponse pResponse)
        {
            try
            {
                // A missing response or Date header is dropped without being counted, and any
                // exception leaves the anchor unchanged.
                if (pResponse == null) return;
                string dateHeader = null;
                try { dateHeader = pResponse.Headers["Date"]; }
                catch { return; }
                if (string.IsNullOrEmpty(dateHeader)) return;

                DateTime hdrUtc;
                // Date 標頭一律 GMT (RFC1123);解析不了再退回一般解析。
                if (!DateTime.TryParseExact(dateHeader, "r", CultureInfo.InvariantCulture,
                        DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out hdrUtc)
                    && !DateTime.TryParse(dateHeader, CultureInfo.InvariantCulture,
                        DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out hdrUtc))
                    return;
                // The parse styles already convert to UTC; setting the kind explicitly makes later
                // AddMilliseconds and ToLocalTime treat the value as UTC.
                hdrUtc = DateTime.SpecifyKind(hdrUtc, DateTimeKind.Utc);

                // Date 標頭是整秒截斷 → 補半秒。
                DateTime hdrUtcEst = hdrUtc.AddMilliseconds(TruncationCompMs);
                // The round trip ends here, after the headers have been read. A negative value or
                // one over 5,000 ms is counted as a sample but never becomes the anchor.
                long endTicks = mono.ElapsedTicks;
                double rttMs = TicksToMs(endTicks - pStartTicks);
                if (rttMs < 0 || rttMs > MaxAcceptRttMs)
                {
                    lock (gate) sampleCount++;
                    return;
                }

                // Midpoint of the round trip: a start at tick 1,000 and an end at tick 3,000 give
                // 2,000, and the header time is pinned to that tick.
                long midTicks = pStartTicks + (endTicks - pStartTicks) / 2; // Date 標頭約在往返中點建立
                // 來源主機 = 實際連到的那台(ResponseUri 反映重導後主機)
                string host = "";
                try { if (pResponse.ResponseUri != null) host = pResponse.ResponseUri.Host; }
                catch { /* 取不到就留空 */ }
                string platformHost = GetPlatformHost();
                // Both hosts must be non-empty and equal, so a sample without a known host is
                // never a platform sample.
                bool isPlatform = platformHost != "" && host == platformHost;
                lock (gate)
                {
                    sampleCount++;
                    // 平台台優先;同類樣本之間比 RTT,錨點太舊則換新
                    bool select;
                    // Takes the sample when there is no anchor yet. A platform sample replaces a
                    // non-platform anchor, and a non-platform sample never replaces a platform
                    // anchor, however old it is. Within the same kind, the sample wins if its RTT
                    // is not larger or the anchor is over 300 s old. For example, a platform
                    // anchor at 80 ms keeps beating platform samples at 120 ms until it is more
                    // than 300 s old.
                    if (!synced) select = true;
                    else if (isPlatform && !anchorIsPlatform) select = true;
                    else if (!isPlatform && anchorIsPlatform) select = false;
                    else select = rttMs <= anchorRttMs || TicksToMs(endTicks - anchorTakenMonoTicks) > ReanchorAfterSec * 1000;
                    if (select)
                    {
                        anchorServerUtc = hdrUtcEst;
                        anchorMonoTicks = midTicks;
                        anchorRttMs = rttMs;
                        anchorTakenMonoTicks = endTicks;
                        anchorHost = host;
                        anchorIsPlatform = isPlatform;
                        synced = true;
                        acceptedCount++;
                    }
                }
            }
            catch
            {
                // 時間同步不影響主流程
            }
        }
    }
}
