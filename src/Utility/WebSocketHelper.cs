/*
 * Keeps one live WebSocket to a draw-result feed and turns each broadcast into per-lottery entries
 * for the current period, the next period and the draw result. StartCore builds a candidate host
 * list from the login line and AppInfo.Biaoshi, creates one message handler, and calls
 * RaceConnect, which connects to every candidate at once and stores the first live socket in the
 * shared static ws field. If the race fails, a background thread runs further rounds; if the
 * active socket later closes, its OnClose handler schedules a fresh Start. The message handler
 * records next periods in the lock-guarded expectDic, hands the newest result for the configured
 * lottery to Class11 state on a worker, and saves expectDic to "v6.txt". PickFastestHost is a
 * separate probe that races TCP plus TLS handshakes on port 443 and caches the winner for 60
 * seconds.
 */
using IntelligentPlanning;
using static IntelligentPlanning.ConfigurationStatus;
using Models.VELTERIX;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Media;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;
using System.Net.Security;
using System.Threading;
using System.Windows.Forms;
using Utility;
using WebLog;
using WebSocketSharp;
namespace Utility
{
    /// <summary>
    /// Holds only static state, so the whole process shares one connection, one period dictionary
    /// and one probe cache.
    /// </summary>
    public class WebSocketHelper
    {
        /// <summary>
        /// The active connection, set by the winning thread inside RaceConnect. The close and
        /// message handlers compare the event sender with this reference, so events from replaced
        /// or losing sockets are ignored.
        /// </summary>
        public static WebSocket ws = null;
        /// <summary>
        /// Delay in milliseconds before each retry round and before reconnecting after the active
        /// socket closes.
        /// </summary>
        private static readonly int retryInterval = 3000;
        /// <summary>
        /// The retry loop counts from 1 up to this value, so with 5 the first race plus four
        /// retries make five rounds in all.
        /// </summary>
        private static readonly int maxRetries = 5;
        /// <summary>
        /// Maps a lottery type name to the latest next_periods string seen for it. Writes go
        /// through AddOrUpdate under _lock, and the message handler serializes the whole dictionary
        /// to disk after each lottery message.
        /// </summary>
        private static Dictionary<string, string> expectDic = new Dictionary<string, string>();
        /// <summary>
        /// Guards expectDic for AddOrUpdate and TryGetValue.
        /// </summary>
        private static readonly object _lock = new object();
        /// <summary>
        /// A 0/1 flag that Start sets with CompareExchange, so a second concurrent Start returns at
        /// once instead of opening a parallel race.
        /// </summary>
        private static int _starting = 0;
        /// <summary>
        /// A 0/1 flag that lets only one retry thread run at a time, even if several failed starts
        /// overlap.
        /// </summary>
        private static int _retrying = 0;

        // VS+YL 備用開獎線路
        public static readonly string[] VsWsHosts = new string[]
        {
            "ws.line-a.example",
            "ws.line-b.example",
            "ws.line-c.example",
            "ws.line-d.example"
        };

        // V8+YL 額外開獎線路
        public static readonly string[] V8WsExtraHosts = new string[]
        {
            "ws.line-e.example"
        };

        // 線路測速快取
        private static string[] _hosts = null;
        /// <summary>
        /// Probe cache key, which is the host list joined with "|". It is reset to empty when every
        /// probe fails, so the next call measures again.
        /// </summary>
        private static string _probeCacheKey = "";
        /// <summary>
        /// The fastest host from the last successful probe. An empty value means no usable cache
        /// entry.
        /// </summary>
        private static string _probeCacheBest = "";
        /// <summary>
        /// Time of the last successful probe, used for the age check against ProbeCacheSeconds.
        /// </summary>
        private static DateTime _probeCacheTime = DateTime.MinValue;
        /// <summary>
        /// A cached result is reused only while it is younger than this many seconds.
        /// </summary>
        private const int ProbeCacheSeconds = 60; // 1 分鐘


        /// <summary>
        /// Inserts a key or overwrites it under _lock. A repeated key replaces the earlier value,
        /// so only the latest next period per lottery is kept.
        /// </summary>
        public static void AddOrUpdate(string key, string value)
        {
            lock (_lock)
            {
                if (expectDic.ContainsKey(key))
                {
                    expectDic[key] = value;
                }
                else
                {
                    expectDic.Add(key, value);
                }
            }
        }

        /// <summary>
        /// Reads under _lock. It returns false, with value left as null, when the lottery has no
        /// entry yet.
        /// </summary>
        public static bool TryGetValue(string key, out string value)
        {
            lock (_lock)
            {
                return expectDic.TryGetValue(key, out value);
            }
        }


        /// <summary>
        /// Public entry point for connecting. A caller that arrives while another start is running
        /// returns immediately without waiting. The flag is cleared in finally, so an exception in
        /// StartCore still allows later starts.
        /// </summary>
        public static void Start(string line)
        {
            // 避免並行連線
            if (Interlocked.CompareExchange(ref _starting, 1, 0) != 0)
                return;
            try
            {
                // StartCore returns after one race of at most about 5.5 seconds. Any retry rounds
                // continue on their own thread under the separate _retrying flag, so _starting is
                // already clear while they run.
                StartCore(line);
            }
            finally
            {
                Interlocked.Exchange(ref _starting, 0);
            }
        }

        /// <summary>
        /// Resets the period state, drops the old socket, builds the candidate host list, defines
        /// the shared message handler, and runs one race. On failure it hands further rounds to a
        /// background thread.
        /// </summary>
        private static void StartCore(string line)
        {
            // Captured by the retry thread so later rounds reconnect with the same login line.
            string retryLine;


            // Both expected-period values are cleared here. They are filled again only when a
            // broadcast for the configured lottery is handled below.
            Class11.ptbase_0.Expect = string.Empty;
            Class1.NextExpect = string.Empty;

            // ws is set to null before the old socket is closed. The old socket's close and
            // message handlers then see a sender that differs from ws and do nothing, so closing
            // it does not schedule another Start. Only a socket in the Open state is closed, and
            // any exception from Close is swallowed.
            var oldWs = ws; ws = null;
            if (oldWs != null && oldWs.ReadyState == WebSocketState.Open) { try { oldWs.Close(); } catch { } }

            // Rewrites the first label of the line. For example, "x.dev.site" contains "dev" and
            // becomes "hash-game-v8-ws.dev.site", while "x.site" becomes "ws.site". Any line
            // containing "wind-api-v8-01" gets that label instead, overriding both. The "dev" test
            // matches anywhere in the string.
            string[] arr = line.Split(new char[] { '.' });
            arr[0] = "hash-game-v8-ws";
            if (!line.Contains("dev"))
            {
                arr[0] = "ws";
            }
            if (line.Contains("wind-api-v8-01"))
            {
                arr[0] = "wind-api-v8-01";
            }
            string wsHost = string.Join(".", arr);

            // "VALVOLIA" uses the fixed VsWsHosts list and ignores wsHost. "NORVATOR" uses wsHost
            // first, then the extra hosts that are not already present (compared
            // case-insensitively). Any other value leaves _hosts null.
            _hosts = null;
            string host = null;
            if (AppInfo.Biaoshi == "VALVOLIA")
            {
                _hosts = VsWsHosts;
            }
            else if (AppInfo.Biaoshi == "NORVATOR")
            {
                // With wsHost first, a host equal to an extra entry in any letter case is listed
                // only once.
                var v8List = new System.Collections.Generic.List<string> { wsHost };
                foreach (var x in V8WsExtraHosts)
                    if (!v8List.Contains(x, StringComparer.OrdinalIgnoreCase)) v8List.Add(x);
                _hosts = v8List.ToArray();
            }

            // Falls back to the single derived host when no list applies, so the race always has
            // at least one candidate.
            string[] candidates = (_hosts != null && _hosts.Length > 0) ? _hosts : new string[] { wsHost };

            // One handler is attached to every racing connection and reused by the retry rounds.
            // It runs on the socket's event thread.
            var onMessage = new EventHandler<MessageEventArgs>((sender, e) =>
            {
                // Messages from any socket other than the current ws are dropped. This covers
                // losers that deliver data before they are closed, and a socket replaced by a
                // later Start.
                if (sender != ws) return;
                // Only messages whose type contains "lottery" go further; anything else is ignored
                // after deserialization.
                V6WebSocketMessage webSocketMessage = JsonConvert.DeserializeObject<V6WebSocketMessage>(e.Data);
                if (!webSocketMessage.message.type.Contains("lottery")) return;
                // ProduceList collects the lottery type names found in this message. The three
                // dictionaries are keyed by the same type name and hold the current period, the
                // next period and the draw result.
                List<string> ProduceList = new List<string>();
                Dictionary<string, string> periods = new Dictionary<string, string>();
                Dictionary<string, string> next_periods = new Dictionary<string, string>();
                Dictionary<string, string> codeDoc = new Dictionary<string, string>();
                BackgroundWorker bg;
                // Each block below pairs a broadcast type and a result field with one or more
                // period sub-objects. Each sub-object present yields one lottery type. The 3D
                // results have their commas stripped, so "1,2,3" is stored as "123".
                if (webSocketMessage.message.type.Equals("lottery_v2_broadcast") && webSocketMessage.message.last_k3_num != null)
                {
                    if (webSocketMessage.message.lottery_log033 != null)
                    {
                        string text = LotteryType.TRXHF3D.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.lottery_log033.next_periods);
                        periods[text] = webSocketMessage.message.lottery_log033.periods;
                        next_periods[text] = webSocketMessage.message.lottery_log033.next_periods;
                        codeDoc[text] = webSocketMessage.message.last_k3_num.Replace(",", string.Empty);
                    }
                    // The same last_k3_num result is attached to each period sub-object present,
                    // so one message can fill up to four 3D lottery types.
                    if (webSocketMessage.message.lottery_log103 != null)
                    {
                        string text = LotteryType.TRX1F3D.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.lottery_log103.next_periods);
                        periods[text] = webSocketMessage.message.lottery_log103.periods;
                        next_periods[text] = webSocketMessage.message.lottery_log103.next_periods;
                        codeDoc[text] = webSocketMessage.message.last_k3_num.Replace(",", string.Empty);
                    }
                    if (webSocketMessage.message.lottery_log303 != null)
                    {
                        string text = LotteryType.TRX3F3D.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.lottery_log303.next_periods);
                        periods[text] = webSocketMessage.message.lottery_log303.periods;
                        next_periods[text] = webSocketMessage.message.lottery_log303.next_periods;
                        codeDoc[text] = webSocketMessage.message.last_k3_num.Replace(",", string.Empty);
                    }
                    if (webSocketMessage.message.lottery_log503 != null)
                    {
                        string text = LotteryType.TRX5F3D.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.lottery_log503.next_periods);
                        periods[text] = webSocketMessage.message.lottery_log503.periods;
                        next_periods[text] = webSocketMessage.message.lottery_log503.next_periods;
                        codeDoc[text] = webSocketMessage.message.last_k3_num.Replace(",", string.Empty);
                    }
                }
                // The same lottery_log033 sub-object also feeds TRXHF3D above. Here its period
                // goes with the PK10 result, which is kept with its separators.
                if (webSocketMessage.message.type.Equals("lottery_v2_broadcast") && webSocketMessage.message.last_pk10_num != null)
                {
                    if (webSocketMessage.message.lottery_log033 != null)
                    {
                        string text = LotteryType.TRXPK10.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.lottery_log033.next_periods);
                        periods[text] = webSocketMessage.message.lottery_log033.periods;
                        next_periods[text] = webSocketMessage.message.lottery_log033.next_periods;
                        codeDoc[text] = webSocketMessage.message.last_pk10_num;
                    }
                }
                // Uses the IsNullOrEmpty extension from the imported WebSocket library, so an
                // empty result string is skipped as well as a null one.
                if (webSocketMessage.message.type.Equals("tw_lottery_v2_broadcast") && !webSocketMessage.message.last_tw5_num.IsNullOrEmpty())
                {
                    string text;
                    if (webSocketMessage.message.tw_lottery_log != null)
                    {
                        text = LotteryType.TWSSC.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.tw_lottery_log.next_periods);
                        periods[text] = webSocketMessage.message.tw_lottery_log.periods;
                        next_periods[text] = webSocketMessage.message.tw_lottery_log.next_periods;
                        codeDoc[text] = webSocketMessage.message.last_tw5_num;
                    }
                }
                // 11x5 results are stored unchanged. Their period sub-objects are shared with the
                // 3D types above.
                if (webSocketMessage.message.type.Equals("lottery_v2_broadcast") && webSocketMessage.message.last11_5_num != null)
                {
                    if (webSocketMessage.message.lottery_log103 != null)
                    {
                        string text = LotteryType.TRX11X5.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.lottery_log103.next_periods);
                        periods[text] = webSocketMessage.message.lottery_log103.periods;
                        next_periods[text] = webSocketMessage.message.lottery_log103.next_periods;
                        codeDoc[text] = webSocketMessage.message.last11_5_num;
                    }
                    if (webSocketMessage.message.lottery_log303 != null)
                    {
                        string text = LotteryType.TRX3F11X5.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.lottery_log303.next_periods);
                        periods[text] = webSocketMessage.message.lottery_log303.periods;
                        next_periods[text] = webSocketMessage.message.lottery_log303.next_periods;
                        codeDoc[text] = webSocketMessage.message.last11_5_num;
                    }
                    if (webSocketMessage.message.lottery_log503 != null)
                    {
                        string text = LotteryType.TRX5F11X5.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.lottery_log503.next_periods);
                        periods[text] = webSocketMessage.message.lottery_log503.periods;
                        next_periods[text] = webSocketMessage.message.lottery_log503.next_periods;
                        codeDoc[text] = webSocketMessage.message.last11_5_num;
                    }
                }
                // When a message carries both last10_6_num and last5_num with eth_lottery_log01,
                // both NEWETHLFFC and ETHL1FC are filled from the same period.
                if (webSocketMessage.message.type.Equals("eth_lottery_v2_broadcast") && webSocketMessage.message.last10_6_num != null)
                {
                    if (webSocketMessage.message.eth_lottery_log01 != null)
                    {
                        string text = LotteryType.NEWETHLFFC.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.eth_lottery_log01.next_periods);
                        periods[text] = webSocketMessage.message.eth_lottery_log01.periods;
                        next_periods[text] = webSocketMessage.message.eth_lottery_log01.next_periods;
                        codeDoc[text] = webSocketMessage.message.last10_6_num.Replace(",", string.Empty);
                    }
                }
                // Three ETH variants take their periods from three different sub-objects, and all
                // use the same comma-stripped five-number result.
                if (webSocketMessage.message.type.Equals("eth_lottery_v2_broadcast") && webSocketMessage.message.last5_num != null)
                {
                    if (webSocketMessage.message.eth_lottery_log != null)
                    {
                        string text = LotteryType.ETHLHFC.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.eth_lottery_log.next_periods);
                        periods[text] = webSocketMessage.message.eth_lottery_log.periods;
                        next_periods[text] = webSocketMessage.message.eth_lottery_log.next_periods;
                        codeDoc[text] = webSocketMessage.message.last5_num.Replace(",", string.Empty);
                    }
                    if (webSocketMessage.message.eth_lottery_log01 != null)
                    {
                        string text = LotteryType.ETHL1FC.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.eth_lottery_log01.next_periods);
                        periods[text] = webSocketMessage.message.eth_lottery_log01.periods;
                        next_periods[text] = webSocketMessage.message.eth_lottery_log01.next_periods;
                        codeDoc[text] = webSocketMessage.message.last5_num.Replace(",", string.Empty);
                    }
                    if (webSocketMessage.message.eth_lottery_log03 != null)
                    {
                        string text = LotteryType.ETHL3FC.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.eth_lottery_log03.next_periods);
                        periods[text] = webSocketMessage.message.eth_lottery_log03.periods;
                        next_periods[text] = webSocketMessage.message.eth_lottery_log03.next_periods;
                        codeDoc[text] = webSocketMessage.message.last5_num.Replace(",", string.Empty);
                    }
                    if (webSocketMessage.message.eth_lottery_log05 != null)
                    {
                        string text = LotteryType.ETHL5FC.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.eth_lottery_log05.next_periods);
                        periods[text] = webSocketMessage.message.eth_lottery_log05.periods;
                        next_periods[text] = webSocketMessage.message.eth_lottery_log05.next_periods;
                        codeDoc[text] = webSocketMessage.message.last5_num.Replace(",", string.Empty);
                    }
                }
                // These ETH 11x5 types reuse the sub-objects of the five-number block, paired with
                // the 11x5 result.
                if (webSocketMessage.message.type.Equals("eth_lottery_v2_broadcast") && webSocketMessage.message.last11_5_num != null)
                {
                    if (webSocketMessage.message.eth_lottery_log01 != null)
                    {
                        string text = LotteryType.ETHL11X5.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.eth_lottery_log01.next_periods);
                        periods[text] = webSocketMessage.message.eth_lottery_log01.periods;
                        next_periods[text] = webSocketMessage.message.eth_lottery_log01.next_periods;
                        codeDoc[text] = webSocketMessage.message.last11_5_num;
                    }
                    if (webSocketMessage.message.eth_lottery_log03 != null)
                    {
                        string text = LotteryType.ETHL3F11X5.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.eth_lottery_log03.next_periods);
                        periods[text] = webSocketMessage.message.eth_lottery_log03.periods;
                        next_periods[text] = webSocketMessage.message.eth_lottery_log03.next_periods;
                        codeDoc[text] = webSocketMessage.message.last11_5_num;
                    }
                    if (webSocketMessage.message.eth_lottery_log05 != null)
                    {
                        string text = LotteryType.ETHL5F11X5.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.eth_lottery_log05.next_periods);
                        periods[text] = webSocketMessage.message.eth_lottery_log05.periods;
                        next_periods[text] = webSocketMessage.message.eth_lottery_log05.next_periods;
                        codeDoc[text] = webSocketMessage.message.last11_5_num;
                    }
                }
                // Only the 01 and 05 sub-objects map to ETH PK10 types; eth_lottery_log03 is not
                // used here.
                if (webSocketMessage.message.type.Equals("eth_lottery_v2_broadcast") && webSocketMessage.message.last_pk10_num != null)
                {
                    if (webSocketMessage.message.eth_lottery_log01 != null)
                    {
                        string text = LotteryType.ETHLHFPK10.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.eth_lottery_log01.next_periods);
                        periods[text] = webSocketMessage.message.eth_lottery_log01.periods;
                        next_periods[text] = webSocketMessage.message.eth_lottery_log01.next_periods;
                        codeDoc[text] = webSocketMessage.message.last_pk10_num;
                    }
                    if (webSocketMessage.message.eth_lottery_log05 != null)
                    {
                        string text = LotteryType.V8ETHL5FPK10.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.eth_lottery_log05.next_periods);
                        periods[text] = webSocketMessage.message.eth_lottery_log05.periods;
                        next_periods[text] = webSocketMessage.message.eth_lottery_log05.next_periods;
                        codeDoc[text] = webSocketMessage.message.last_pk10_num;
                    }
                }
                // ETH 3D types strip commas in the same way as the TRX 3D block.
                if (webSocketMessage.message.type.Equals("eth_lottery_v2_broadcast") && webSocketMessage.message.last_k3_num != null)
                {
                    if (webSocketMessage.message.eth_lottery_log01 != null)
                    {
                        string text = LotteryType.ETHLFF3D.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.eth_lottery_log01.next_periods);
                        periods[text] = webSocketMessage.message.eth_lottery_log01.periods;
                        next_periods[text] = webSocketMessage.message.eth_lottery_log01.next_periods;
                        codeDoc[text] = webSocketMessage.message.last_k3_num.Replace(",", string.Empty);
                    }
                    if (webSocketMessage.message.eth_lottery_log03 != null)
                    {
                        string text = LotteryType.ETHL3F3D.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.eth_lottery_log03.next_periods);
                        periods[text] = webSocketMessage.message.eth_lottery_log03.periods;
                        next_periods[text] = webSocketMessage.message.eth_lottery_log03.next_periods;
                        codeDoc[text] = webSocketMessage.message.last_k3_num.Replace(",", string.Empty);
                    }
                    if (webSocketMessage.message.eth_lottery_log05 != null)
                    {
                        string text = LotteryType.ETHL5F3D.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.eth_lottery_log05.next_periods);
                        periods[text] = webSocketMessage.message.eth_lottery_log05.periods;
                        next_periods[text] = webSocketMessage.message.eth_lottery_log05.next_periods;
                        codeDoc[text] = webSocketMessage.message.last_k3_num.Replace(",", string.Empty);
                    }
                }
                // BSC messages follow the same pattern, with bsc_lottery_log01/03/05 choosing the
                // 1, 3 and 5 variants.
                if (webSocketMessage.message.type.Equals("bsc_lottery_v2_broadcast") && webSocketMessage.message.last5_num != null)
                {
                    if (webSocketMessage.message.bsc_lottery_log01 != null)
                    {
                        string text = LotteryType.BAL1FC.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.bsc_lottery_log01.next_periods);
                        periods[text] = webSocketMessage.message.bsc_lottery_log01.periods;
                        next_periods[text] = webSocketMessage.message.bsc_lottery_log01.next_periods;
                        codeDoc[text] = webSocketMessage.message.last5_num.Replace(",", string.Empty);
                    }
                    if (webSocketMessage.message.bsc_lottery_log03 != null)
                    {
                        string text = LotteryType.V8BAL3FC.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.bsc_lottery_log03.next_periods);
                        periods[text] = webSocketMessage.message.bsc_lottery_log03.periods;
                        next_periods[text] = webSocketMessage.message.bsc_lottery_log03.next_periods;
                        codeDoc[text] = webSocketMessage.message.last5_num.Replace(",", string.Empty);
                    }
                    if (webSocketMessage.message.bsc_lottery_log05 != null)
                    {
                        string text = LotteryType.V8BAL5FC.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.bsc_lottery_log05.next_periods);
                        periods[text] = webSocketMessage.message.bsc_lottery_log05.periods;
                        next_periods[text] = webSocketMessage.message.bsc_lottery_log05.next_periods;
                        codeDoc[text] = webSocketMessage.message.last5_num.Replace(",", string.Empty);
                    }
                }
                // BSC 11x5 results are stored without removing separators.
                if (webSocketMessage.message.type.Equals("bsc_lottery_v2_broadcast") && webSocketMessage.message.last11_5_num != null)
                {
                    if (webSocketMessage.message.bsc_lottery_log01 != null)
                    {
                        string text = LotteryType.BA11X5.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.bsc_lottery_log01.next_periods);
                        periods[text] = webSocketMessage.message.bsc_lottery_log01.periods;
                        next_periods[text] = webSocketMessage.message.bsc_lottery_log01.next_periods;
                        codeDoc[text] = webSocketMessage.message.last11_5_num;
                    }
                    if (webSocketMessage.message.bsc_lottery_log03 != null)
                    {
                        string text = LotteryType.BAL3F11X5.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.bsc_lottery_log03.next_periods);
                        periods[text] = webSocketMessage.message.bsc_lottery_log03.periods;
                        next_periods[text] = webSocketMessage.message.bsc_lottery_log03.next_periods;
                        codeDoc[text] = webSocketMessage.message.last11_5_num;
                    }
                    if (webSocketMessage.message.bsc_lottery_log05 != null)
                    {
                        string text = LotteryType.BAL5F11X5.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.bsc_lottery_log05.next_periods);
                        periods[text] = webSocketMessage.message.bsc_lottery_log05.periods;
                        next_periods[text] = webSocketMessage.message.bsc_lottery_log05.next_periods;
                        codeDoc[text] = webSocketMessage.message.last11_5_num;
                    }
                }
                // Only the 01 and 05 BSC sub-objects map to PK10 types.
                if (webSocketMessage.message.type.Equals("bsc_lottery_v2_broadcast") && webSocketMessage.message.last_pk10_num != null)
                {
                    if (webSocketMessage.message.bsc_lottery_log01 != null)
                    {
                        string text = LotteryType.BAPK10.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.bsc_lottery_log01.next_periods);
                        periods[text] = webSocketMessage.message.bsc_lottery_log01.periods;
                        next_periods[text] = webSocketMessage.message.bsc_lottery_log01.next_periods;
                        codeDoc[text] = webSocketMessage.message.last_pk10_num;
                    }
                    if (webSocketMessage.message.bsc_lottery_log05 != null)
                    {
                        string text = LotteryType.BA5FPK10.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.bsc_lottery_log05.next_periods);
                        periods[text] = webSocketMessage.message.bsc_lottery_log05.periods;
                        next_periods[text] = webSocketMessage.message.bsc_lottery_log05.next_periods;
                        codeDoc[text] = webSocketMessage.message.last_pk10_num;
                    }
                }
                // The BSC 3D types end the broadcast-type blocks. The blocks after this one check
                // only sub-objects, not the message type.
                if (webSocketMessage.message.type.Equals("bsc_lottery_v2_broadcast") && webSocketMessage.message.last_k3_num != null)
                {
                    if (webSocketMessage.message.bsc_lottery_log01 != null)
                    {
                        string text = LotteryType.BAL1F3D.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.bsc_lottery_log01.next_periods);
                        periods[text] = webSocketMessage.message.bsc_lottery_log01.periods;
                        next_periods[text] = webSocketMessage.message.bsc_lottery_log01.next_periods;
                        codeDoc[text] = webSocketMessage.message.last_k3_num.Replace(",", string.Empty);
                    }
                    if (webSocketMessage.message.bsc_lottery_log03 != null)
                    {
                        string text = LotteryType.BAL3F3D.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.bsc_lottery_log03.next_periods);
                        periods[text] = webSocketMessage.message.bsc_lottery_log03.periods;
                        next_periods[text] = webSocketMessage.message.bsc_lottery_log03.next_periods;
                        codeDoc[text] = webSocketMessage.message.last_k3_num.Replace(",", string.Empty);
                    }
                    if (webSocketMessage.message.bsc_lottery_log05 != null)
                    {
                        string text = LotteryType.BAL5F3D.ToString();
                        ProduceList.Add(text);
                        WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.bsc_lottery_log05.next_periods);
                        periods[text] = webSocketMessage.message.bsc_lottery_log05.periods;
                        next_periods[text] = webSocketMessage.message.bsc_lottery_log05.next_periods;
                        codeDoc[text] = webSocketMessage.message.last_k3_num.Replace(",", string.Empty);
                    }
                }
                // A top-level next_periods maps the exact types "lottery1_wsds", "lottery3_wsds"
                // and "lottery5_wsds" to the three V6HASH types. This path fills expectDic and the
                // period maps but adds nothing to ProduceList or codeDoc, so it never starts the
                // result worker below.
                if (!string.IsNullOrEmpty(webSocketMessage.message.next_periods))
                {
                    string text2 = string.Empty;
                    string type = webSocketMessage.message.type;
                    if (type != null)
                    {
                        if (!(type == "lottery1_wsds"))
                        {
                            if (!(type == "lottery3_wsds"))
                            {
                                if (type == "lottery5_wsds")
                                {
                                    text2 = LotteryType.V6HASH5FC.ToString();
                                }
                            }
                            else
                            {
                                text2 = LotteryType.V6HASH3FC.ToString();
                            }
                        }
                        else
                        {
                            text2 = LotteryType.V6HASHFFC.ToString();
                        }
                    }
                    WebSocketHelper.AddOrUpdate(text2, webSocketMessage.message.next_periods);
                    periods[text2] = webSocketMessage.message.periods;
                    next_periods[text2] = webSocketMessage.message.next_periods;
                }
                // From here on, the checks apply to any message whose type contains "lottery".
                // They depend only on which sub-objects and result fields are present.
                if (webSocketMessage.message.lottery_log05 != null)
                {
                    string text = LotteryType.V6HASHHFC.ToString();
                    ProduceList.Add(text);
                    WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.lottery_log05.next_periods);
                    periods[text] = webSocketMessage.message.lottery_log05.periods;
                    next_periods[text] = webSocketMessage.message.lottery_log05.next_periods;
                    codeDoc[text] = webSocketMessage.message.last5_num.Replace(",", string.Empty);
                }
                // lottery_log033 together with last5_num yields V6TRXHFC. The same sub-object can
                // therefore fill several types in one message, depending on which result fields
                // came with it.
                if (webSocketMessage.message.lottery_log033 != null && webSocketMessage.message.last5_num != null)
                {
                    string text = LotteryType.V6TRXHFC.ToString();
                    ProduceList.Add(text);
                    WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.lottery_log033.next_periods);
                    periods[text] = webSocketMessage.message.lottery_log033.periods;
                    next_periods[text] = webSocketMessage.message.lottery_log033.next_periods;
                    codeDoc[text] = webSocketMessage.message.last5_num.Replace(",", string.Empty);
                }
                if (webSocketMessage.message.lottery_log103 != null && webSocketMessage.message.last5_num != null)
                {
                    string text = LotteryType.V6TRXFFC.ToString();
                    ProduceList.Add(text);
                    WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.lottery_log103.next_periods);
                    periods[text] = webSocketMessage.message.lottery_log103.periods;
                    next_periods[text] = webSocketMessage.message.lottery_log103.next_periods;
                    codeDoc[text] = webSocketMessage.message.last5_num.Replace(",", string.Empty);
                }
                if (webSocketMessage.message.lottery_log303 != null && webSocketMessage.message.last5_num != null)
                {
                    string text = LotteryType.V6TRX3FC.ToString();
                    ProduceList.Add(text);
                    WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.lottery_log303.next_periods);
                    periods[text] = webSocketMessage.message.lottery_log303.periods;
                    next_periods[text] = webSocketMessage.message.lottery_log303.next_periods;
                    codeDoc[text] = webSocketMessage.message.last5_num.Replace(",", string.Empty);
                }
                if (webSocketMessage.message.lottery_log503 != null && webSocketMessage.message.last5_num != null)
                {
                    string text = LotteryType.V6TRX5FC.ToString();
                    ProduceList.Add(text);
                    WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.lottery_log503.next_periods);
                    periods[text] = webSocketMessage.message.lottery_log503.periods;
                    next_periods[text] = webSocketMessage.message.lottery_log503.next_periods;
                    codeDoc[text] = webSocketMessage.message.last5_num.Replace(",", string.Empty);
                }
                // The wsds sub-objects map to the CHASH types, each using the comma-stripped
                // last5_num.
                if (webSocketMessage.message.lottery1_wsds != null)
                {
                    string text = LotteryType.CHASH1FC.ToString();
                    ProduceList.Add(text);
                    WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.lottery1_wsds.next_periods);
                    periods[text] = webSocketMessage.message.lottery1_wsds.periods;
                    next_periods[text] = webSocketMessage.message.lottery1_wsds.next_periods;
                    codeDoc[text] = webSocketMessage.message.last5_num.Replace(",", string.Empty);
                }
                if (webSocketMessage.message.lottery3_wsds != null)
                {
                    string text = LotteryType.CHASH3FC.ToString();
                    ProduceList.Add(text);
                    WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.lottery3_wsds.next_periods);
                    periods[text] = webSocketMessage.message.lottery3_wsds.periods;
                    next_periods[text] = webSocketMessage.message.lottery3_wsds.next_periods;
                    codeDoc[text] = webSocketMessage.message.last5_num.Replace(",", string.Empty);
                }
                if (webSocketMessage.message.lottery5_wsds != null)
                {
                    string text = LotteryType.CHASH5FC.ToString();
                    ProduceList.Add(text);
                    WebSocketHelper.AddOrUpdate(text, webSocketMessage.message.lottery5_wsds.next_periods);
                    periods[text] = webSocketMessage.message.lottery5_wsds.periods;
                    next_periods[text] = webSocketMessage.message.lottery5_wsds.next_periods;
                    codeDoc[text] = webSocketMessage.message.last5_num.Replace(",", string.Empty);
                }
                // A result is pushed to the rest of the program only when the lottery configured
                // in Class11.configurationStatus_0 appears among the types parsed from this
                // message.
                if (ProduceList.Contains(Class11.configurationStatus_0.Lottery.Type.ToString()))
                {
                    // Polls up to 100 times at 500 ms intervals, about 50 seconds in all. Each
                    // attempt formats the current period and checks whether Class11.list_1 already
                    // holds an entry with that Expect. If it does not, the attempt writes the
                    // result and stops; if it does, the worker keeps waiting. An exception also
                    // counts as one attempt.
                    BackgroundWorker backgroundWorker = new BackgroundWorker();
                    backgroundWorker.DoWork += delegate (object obj, DoWorkEventArgs args)
                    {
                        int num2 = 0;
                        int num3 = 100;
                        while (num2 < num3)
                        {
                            try
                            {
                                string lotteryNumber = V6Helper.FormatExpect(periods[Class11.configurationStatus_0.Lottery.Type.ToString()]);
                                if (!Class11.list_1.Any((OpenData t) => t.Expect.Equals(lotteryNumber)))
                                {
                                    // The line has the form period, tab, result, for example the
                                    // formatted period followed by a tab and "123" for a 3D draw.
                                    string data = lotteryNumber + "\t" + codeDoc[Class11.configurationStatus_0.Lottery.Type.ToString()];
                                    // The formatted next period is copied into both
                                    // expected-period fields before SetOpenCode runs, so code
                                    // reading them during that call sees the new period.
                                    string text = V6Helper.FormatExpect(next_periods[Class11.configurationStatus_0.Lottery.Type.ToString()]);
                                    Class11.ptbase_0.Expect = text;
                                    Class1.NextExpect = Class11.ptbase_0.Expect;
                                    Class11.class24_0.class14_0.SetOpenCode(data);
                                    break;
                                }
                                num2++;
                                Thread.Sleep(500);
                                continue;
                            }
                            catch (Exception)
                            {
                                Console.WriteLine("expect 寫入失敗");
                                num2++;
                                Thread.Sleep(500);
                                continue;
                            }
                        }
                    };
                    backgroundWorker.RunWorkerAsync();
                }
                // Saves the whole expectDic as JSON to "v6.txt" after every lottery message,
                // whether or not it matched the configured lottery. A failed write is retried up
                // to 100 times, 500 ms apart.
                bg = new BackgroundWorker();
                bg.DoWork += delegate (object obj, DoWorkEventArgs args)
                {
                    int num = 0;
                    int num2 = 100;
                    while (num < num2)
                    {
                        try
                        {
                            Class1.smethod_49("v6.txt", JsonConvert.SerializeObject(expectDic));
                            break;
                        }
                        catch (Exception)
                        {
                        }
                        num++;
                        Thread.Sleep(500);
                    }
                };
                bg.RunWorkerAsync();
            });

            // Each race waits 5000 ms plus a 500 ms margin. HttpHelper.BetsToken is read at call
            // time, and again on every retry round.
            WebSocket connected = RaceConnect(candidates, HttpHelper.BetsToken, 5000, onMessage, line, out host);
            if (connected == null)
            {
                // If another retry thread is already running, this failure adds no second loop.
                if (Interlocked.CompareExchange(ref _retrying, 1, 0) != 0)
                    return;
                retryLine = line;
                // The retry thread sleeps 3 seconds before each round. It stops early if ws has
                // become alive, for example through a Start triggered from OnClose, or if a round
                // wins. After the last round it logs a warning and shows a dialog.
                new Thread(delegate ()
                {
                    try
                    {
                        for (int i = 1; i < maxRetries; i++)
                        {
                            Thread.Sleep(retryInterval);
                            if (ws != null && ws.IsAlive) return;
                            string h;
                            // A winning round has already stored its socket in ws inside
                            // RaceConnect, so the return value only needs a null check here.
                            if (RaceConnect(candidates, HttpHelper.BetsToken, 5000, onMessage, retryLine, out h) != null) return;
                        }
                        // The logging call sits in its own try, so a logging failure cannot stop
                        // the dialog from showing.
                        try { WebLogAgent.Warn(string.Format("[WS] {0} 開獎線路全部失敗 ({1} 輪): {2}", AppInfo.Biaoshi, maxRetries, string.Join(",", candidates))); } catch { }
                        try
                        {
                            // Invoke runs the dialog on the thread that owns form_0. Any exception
                            // from Invoke, such as one from a closed form, is swallowed.
                            Class0.form_0.Invoke((MethodInvoker)delegate
                            {
                                MessageBox.Show("开奖连线失败，请检查网路环境后重新登入。", "连线异常", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            });
                        }
                        catch { }
                    }
                    finally { Interlocked.Exchange(ref _retrying, 0); }
                }) { IsBackground = true }.Start();
            }
        }

        // 競速式連線: 同時連所有候選線路, 第一條完成 WebSocket 握手並存活的就當贏家.
        // 其餘同時連上的都釋放, 不關贏家.
        private static WebSocket RaceConnect(string[] hosts, string token, int timeoutMs, EventHandler<MessageEventArgs> onMessage, string line, out string chosenHost)
        {
            // gate guards winner, winHost, raceOver and fails across the per-host threads. done is
            // signalled either by the winner or when every host has resolved without one.
            chosenHost = null;
            object gate = new object();
            WebSocket winner = null;
            string winHost = null;
            bool raceOver = false;
            // Each host that fails, or connects but loses, decrements this count. Reaching zero
            // means no winner can still arrive, so waiting can end early.
            int pending = hosts.Length;
            ManualResetEvent done = new ManualResetEvent(false);
            List<string> fails = new List<string>();
            // Measures the time from the start of the race, which is written to the connect log.
            Stopwatch sw = Stopwatch.StartNew();
            foreach (string h0 in hosts)
            {
                WebSocket conn;
                var host = h0;
                try
                {
                    // The token goes in the query string. TLS 1.0 to 1.2 are enabled, and the
                    // library's own log output is discarded.
                    conn = new WebSocket("wss://" + host + "/?token=" + token);
                    conn.SslConfiguration.EnabledSslProtocols = SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12;
                    conn.Log.Output = (d, path) => { };
                }
                catch (Exception ex)
                {
                    // A host whose socket could not even be constructed counts as resolved, so it
                    // cannot hold up the wait.
                    lock (gate) { fails.Add(host + ": " + ex.Message); }
                    if (Interlocked.Decrement(ref pending) == 0) done.Set();
                    continue;
                }
                // Every candidate gets the same handler. The handler's ws check ensures that only
                // the winner's messages are processed.
                conn.OnMessage += onMessage;
                // Errors are ignored here; the outcome of each attempt is judged by IsAlive after
                // Connect.
                conn.OnError += (s, e) => { };
                // Only the socket that is currently ws reacts to a close. It waits 3 seconds, then
                // calls Start again if nothing is alive by then. Start's flag prevents this from
                // overlapping with another start.
                conn.OnClose += (s, e) =>
                {
                    if (s != ws) return;
                    Console.WriteLine(string.Format("[WS] Closed: {0} {1}", e.Code, e.Reason));
                    try { WebLogAgent.Warn(string.Format("[WS] {0} 開獎線路 {1} 斷線 code={2} {3}, 重新競速", AppInfo.Biaoshi, host, e.Code, e.Reason)); } catch { }
                    var retry = line;
                    new Thread(delegate ()
                    {
                        try { Thread.Sleep(retryInterval); if (ws == null || !ws.IsAlive) Start(retry); } catch { }
                    }) { IsBackground = true }.Start();
                };

                // Each host connects on its own background thread. Connect blocks, and its
                // exceptions are swallowed, so success is decided by IsAlive.
                var t = new Thread(delegate ()
                {
                    try { conn.Connect(); } catch { }
                    if (conn.IsAlive)
                    {
                        bool claimed = false;
                        lock (gate)
                        {
                            // Only the first live socket is taken, and only before raceOver is
                            // set. A connection that completes after the wait has ended is closed
                            // instead of adopted.
                            if (winner == null && !raceOver)
                            {
                                // ws is assigned inside the lock, at the moment of winning. The
                                // losers closed afterwards therefore see a different ws in their
                                // OnClose and do not schedule reconnects.
                                winner = conn; winHost = host; ws = conn; claimed = true;
                            }
                        }
                        if (claimed)
                        {
                            // The winner's thread returns without decrementing pending, because
                            // done is already set.
                            done.Set();
                            return;
                        }
                        // 輸了但同時存活 — 關掉釋放
                        try { conn.Close(); } catch {}
                    }
                    else
                    {
                        // Only the host name is recorded for a failed connect, since Connect
                        // reported no exception.
                        lock (gate) { fails.Add(host); }
                    }
                    // The last host to resolve without a winner releases the wait before the
                    // timeout.
                    if (Interlocked.Decrement(ref pending) == 0) { done.Set(); }
                })
                { IsBackground = true };
                t.Start();
            }
            // With timeoutMs 5000 the wait lasts at most 5500 ms. The timeout bounds only this
            // wait, not each thread's Connect call.
            done.WaitOne(timeoutMs + 500);
            // raceOver is set under gate, so no thread can claim the win after this point. A
            // socket that connects later is closed by its own thread.
            lock (gate) { raceOver = true; chosenHost = winHost; }
            // winner is read after raceOver, so it can no longer change.
            if (winner != null)
            {
                Console.WriteLine(string.Format("[WS] Connected: {0} ({1}ms)", winHost, sw.ElapsedMilliseconds));
                try { WebLogAgent.Info(string.Format("[WS] {0} 開獎線路選用 {1} ({2}ms), 競速 {3}", AppInfo.Biaoshi, winHost, sw.ElapsedMilliseconds, string.Join(",", hosts))); } catch { }
                return winner;
            }
            // Hosts still connecting when the wait ended are not in fails, so the summary lists
            // only hosts that had already failed.
            string failsStr;
            lock (gate) { failsStr = string.Join(" | ", fails); }
            Console.WriteLine("[WS] 競速全部失敗: " + failsStr);
            try { WebLogAgent.Warn("[WS] " + AppInfo.Biaoshi + " 開獎線路競速全部失敗: " + failsStr); } catch { }
            // A null result tells StartCore to start the retry thread.
            return null;
        }

        /// <summary>
        /// True only while the shared socket exists and the library reports it alive; it is false
        /// between the reset in StartCore and a new winner.
        /// </summary>
        public static bool IsConnected()
        {
            return ws != null && ws.IsAlive;
        }

        // 平行測主機的 :443 TCP + TLS 連線時間, 回傳最快可達的 host (全部不通時回傳第一個).
        // 1 分鐘內同 host 集合不重測.
        public static string PickFastestHost(string[] hosts, int timeoutMs)
        {
            // An empty or null list returns "". A single host is returned without probing and is
            // not cached.
            if (hosts == null || hosts.Length == 0) return "";
            if (hosts.Length == 1) return hosts[0];

            // The key depends on order, so ["a","b"] gives "a|b" and does not match "b|a". A hit
            // needs the same key, a non-empty best host and an age under 60 seconds.
            string key = string.Join("|", hosts);
            if (key == _probeCacheKey && !string.IsNullOrEmpty(_probeCacheBest) && (DateTime.Now - _probeCacheTime).TotalSeconds < ProbeCacheSeconds)
                return _probeCacheBest;

            // 競速式 TCP + TLS 連線 (handshake): 第一個完成 TLS 的主機當獲選.
            string winner = null;
            // Elapsed milliseconds of the winning probe, used only for logging.
            long winnerMs = 0;
            object gate = new object();
            ManualResetEvent done = new ManualResetEvent(false);
            foreach (string h in hosts)
            {
                string host = h;
                // Each host is probed on its own background thread. A TCP connect that exceeds
                // timeoutMs makes the thread return without a result, and the using block disposes
                // the client.
                Thread t = new Thread(delegate ()
                {
                    Stopwatch sw = Stopwatch.StartNew();
                    try
                    {
                        using (var client = new System.Net.Sockets.TcpClient())
                        {
                            // Always probes port 443, whatever port the WebSocket later uses.
                            IAsyncResult ar = client.BeginConnect(host, 443, null, null);
                            if (!ar.AsyncWaitHandle.WaitOne(timeoutMs)) return;
                            client.EndConnect(ar);

                            // TLS 握手 - 證書須通過驗證
                            using (var ssl = new SslStream(client.GetStream(), false, (o, c, ch, err) => err == SslPolicyErrors.None))
                            {
                                ssl.ReadTimeout = timeoutMs;
                                ssl.WriteTimeout = timeoutMs;
                                ssl.AuthenticateAsClient(host, null, SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12, false);
                            }
                        }
                        // The measured time covers both the TCP connect and the TLS handshake.
                        sw.Stop();
                        lock (gate)
                        {
                            // The first host to finish under the lock wins; later finishers change
                            // nothing.
                            if (winner == null) { winner = host; winnerMs = sw.ElapsedMilliseconds; }
                        }
                        // Every successful probe sets done, and the first one releases the waiting
                        // caller. If all probes fail, done is never set and the wait runs its full
                        // length.
                        try { done.Set(); } catch { }
                    }
                    catch
                    { }
                });
                t.IsBackground = true;
                t.Start();
            }
            // Waits at most timeoutMs plus 500 ms. Probes still running after that are ignored.
            done.WaitOne(timeoutMs + 500);

            string w;
            long wms;
            lock (gate) { w = winner; wms = winnerMs; }
            // When no host completes, the first host is returned and the cache is cleared, so the
            // next call probes again instead of reusing an old answer.
            if (w == null)
            {
                Console.WriteLine("[WS] 線路探測: 全部不通, 退回 " + hosts[0]);
                _probeCacheKey = "";
                _probeCacheBest = "";
                return hosts[0];
            }
            // Stores the key, winner and time together so the age check can use them on the next
            // call.
            _probeCacheKey = key;
            _probeCacheBest = w;
            _probeCacheTime = DateTime.Now;
            Console.WriteLine(string.Format("[WS] 線路探測 最快: {0} = {1}ms", w, wms));
            // Logged in the same format as a RaceConnect win, with the probe time and the full
            // host list.
            try { WebLogAgent.Info(string.Format("[WS] {0} 開獎線路選用 {1} ({2}ms), 競速 {3}", AppInfo.Biaoshi, w, wms, string.Join(",", hosts))); } catch { }
            return w;
        }
    }
}
