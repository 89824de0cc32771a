/*
 * Keeps a file-based blacklist of scheme names during test runs, plus a queue of batch directories
 * that feeds those runs. SetActive sets the names in the current batch. RecordOk, RecordFail and
 * MarkWon count or judge each name's outcome, and once a limit is reached they call WriteReason
 * and Ban, which append to _capture\skip.txt. ShouldSkip reads that file, caching it by its last
 * write time. TestSkip's file methods do nothing unless CaptureLog.Enabled, and they share state
 * under gate. ResetForNextBatch moves the capture files into a per-batch folder and clears the
 * counters. BatchQueue picks the next batch directory by ordinal name, matches its '@' tag and
 * moves finished ones to _done.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace IntelligentPlanning
{
    // 測試期「跳過個別trains」機制，用檔案黑名單。
    // 每個fn當回合起手查；中的fn當回合跳過不投。
    public static class TestSkip
    {
        /// <summary>
        /// Guards cache, mtime, activeSet, the counters, lastErr and loggedUnsuccess, and
        /// serialises the read-check-append on skip.txt and skip_reasons.tsv so two threads cannot
        /// both append the same name.
        /// </summary>
        static readonly object gate = new object();
        /// <summary>
        /// Null means ShouldSkip must reload. Writers set it to null so the next check rereads even
        /// if the file's timestamp did not visibly change.
        /// </summary>
        static HashSet<string> cache = null;
        /// <summary>
        /// UTC last-write time of skip.txt when cache was built.
        /// </summary>
        static DateTime mtime = DateTime.MinValue;

        // 黑名單路徑: _capture\skip.txt
        static string SkipPath()
        {
            return Path.Combine(Class1.smethod_58(), "_capture", "skip.txt");
        }
        // 白名單 = 目前這批要測的trains方案fn名（SetActive設入）。
        static HashSet<string> activeSet = new HashSet<string>();
        // 回合級失敗計數: fn -> 連續投注/建單失敗次數。連續失敗達門檻(預設2, env AUTOBET_FAILBAN可調)才寫黑名單、投成時清零。
        static readonly Dictionary<string, int> failCount = new Dictionary<string, int>();
        /// <summary>
        /// Only serialises appends to betloop.tsv, kept apart from gate so tracing does not wait on
        /// blacklist work.
        /// </summary>
        static readonly object gate2 = new object();
        // 樣本退場計數: fn -> 已投成期數。
        static readonly Dictionary<string, int> okCount = new Dictionary<string, int>();

        public static void SetActive(IEnumerable<string> names)
        {
            // Builds a fresh set each call, dropping null and empty names. Passing null leaves it
            // empty, which turns the IsForeign filter off.
            try { lock (gate) { activeSet = new HashSet<string>(); if (names != null) foreach (var n in names) if (!string.IsNullOrEmpty(n)) activeSet.Add(n); } } catch { }
        }
        /// <summary>
        /// With an empty active set, no name counts as foreign, so every name is treated as part of
        /// the batch.
        /// </summary>
        static bool IsForeign(string fnName) { lock (gate) { return activeSet.Count > 0 && !activeSet.Contains(fnName); } }
        // 中獎方案寫黑名單; 名稱含'#'時，同前綴的其他本批方案也一併寫黑名單(互補達成)。
        public static void MarkWon(string fnName, double gain, bool isMN)
        {
            try
            {
                // Only a positive gain on a non-MN settlement for a named scheme leads to a
                // blacklist entry.
                if (!CaptureLog.Enabled) return; // 量產gate
                if (isMN) return;
                if (gain <= 0) return;
                if (string.IsNullOrEmpty(fnName)) return;
                // A settlement for a name outside the active batch is only logged to
                // late_settle.log and never blacklisted.
                if (IsForeign(fnName))
                {
                    // 晚到結算: 本fn不在本批測試範圍, 只記錄
                    try { File.AppendAllText(Path.Combine(Class1.smethod_58(), "_capture", "late_settle.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + fnName + "\tgain=" + gain + "\r\n", Encoding.UTF8); } catch { }
                    return;
                }
                lock (gate)
                {
                    string path = SkipPath();
                    var set = new HashSet<string>();
                    // Rereads the file rather than trusting cache, so hand edits are seen. Lines
                    // are trimmed, and blank lines and lines starting with '#' are ignored.
                    if (File.Exists(path)) foreach (string l in File.ReadAllLines(path, Encoding.UTF8)) { string s = l.Trim(); if (s.Length > 0 && !s.StartsWith("#")) set.Add(s); }
                    if (set.Contains(fnName)) return;
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.AppendAllText(path, fnName + "\r\n", Encoding.UTF8);
                    // The prefix keeps the '#'. For "A#1" the prefix is "A#", so active "A#2" and
                    // "A#3" are also appended, each with a reason line. A '#' at index 0 gives no
                    // grouping.
                    int cj0 = fnName.IndexOf('#');
                    if (cj0 > 0)
                    {
                        string pref = fnName.Substring(0, cj0 + 1);
                        foreach (string other in activeSet)
                        {
                            if (string.IsNullOrEmpty(other) || other == fnName) continue;
                            if (other.StartsWith(pref) && !set.Contains(other)) { File.AppendAllText(path, other + "\r\n", Encoding.UTF8); set.Add(other); WriteReason(other, "互補達成\t同玩法他面已中獎驗證(整組退場)"); }
                        }
                    }
                    // Forces ShouldSkip to rebuild its set on the next call.
                    cache = null; // 強制重讀
                }
            }
            catch { }
        }
        /// <summary>
        /// Same dedup-then-append as MarkWon, without the '#' grouping. A name already listed
        /// leaves the file untouched.
        /// </summary>
        public static void Ban(string fnName)
        {
            try
            {
                if (!CaptureLog.Enabled) return; // 量產gate
                if (string.IsNullOrEmpty(fnName)) return;
                lock (gate)
                {
                    string path = SkipPath();
                    var set = new HashSet<string>();
                    if (File.Exists(path)) foreach (string l in File.ReadAllLines(path, Encoding.UTF8)) { string s = l.Trim(); if (s.Length > 0 && !s.StartsWith("#")) set.Add(s); }
                    if (set.Contains(fnName)) return;
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    File.AppendAllText(path, fnName + "\r\n", Encoding.UTF8);
                    cache = null; // 強制重讀
                }
            }
            catch { }
        }
        // 連續失敗門檻(來源: env AUTOBET_FAILBAN, 預設2, 最小1)。
        static int FailBanThreshold()
        {
            // A non-numeric value throws inside Convert and falls back to 2. "0" or a negative
            // value is raised to 1.
            try { string e = Environment.GetEnvironmentVariable("AUTOBET_FAILBAN"); if (!string.IsNullOrEmpty(e)) return Math.Max(1, Convert.ToInt32(e)); }
            catch { }
            return 2;
        }
        // 每個trains方案測滿N期(來源: env AUTOBET_SAMPLES, 預設3)仍未中 → 寫入黑名單。AUTOBET_SAMPLES<=0 關閉。
        static int SampleRetire()
        {
            // A value of 0 or below yields 0, which turns retirement off in RecordOk. An
            // unparsable value gives 3.
            try { string e = Environment.GetEnvironmentVariable("AUTOBET_SAMPLES"); if (!string.IsNullOrEmpty(e)) return Math.Max(0, Convert.ToInt32(e)); }
            catch { }
            return 3;
        }
        // 訊號歷史 trace: 寫 _capture\betloop.tsv: expect \t fn \t gate \t detail
        public static void Trace(string expect, string fnName, string gate, string detail)
        {
            try
            {
                if (!CaptureLog.Enabled) return; // 量產gate
                string path = Path.Combine(Class1.smethod_58(), "_capture", "betloop.tsv");
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                // Tabs and line breaks in detail become spaces so each record stays one TSV row.
                string line = expect + "\t" + fnName + "\t" + gate + "\t" + (detail ?? "").Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ') + "\r\n";
                lock (gate2) { File.AppendAllText(path, line, Encoding.UTF8); }
            }
            catch { }
        }

        // 換期整批重跑: 每批次結束時搬移 _capture/{skip.txt, skip_reasons.tsv, betloop.tsv} 到
        // _capture/batches/{yyyyMMdd_HHmmss}_{批次tag}/，新批次起步時這些檔不存在=空白。
        public static void ResetForNextBatch(string batchTag)
        {
            try
            {
                if (!CaptureLog.Enabled) return; // 量產gate
                lock (gate)
                {
                    string capDir = Path.Combine(Class1.smethod_58(), "_capture");
                    // The folder is named from the current timestamp plus the tag with '@' changed
                    // to '_'. An empty tag becomes "batch".
                    string dest = Path.Combine(capDir, "batches",
                        DateTime.Now.ToString("yyyyMMdd_HHmmss") + "_"
                        + (string.IsNullOrEmpty(batchTag) ? "batch" : batchTag.Replace('@', '_')));
                    foreach (string fn in new string[] { "skip.txt", "skip_reasons.tsv", "betloop.tsv" })
                    {
                        string src = Path.Combine(capDir, fn);
                        if (!File.Exists(src)) continue;
                        // If the move fails, the file is truncated instead, so the next batch
                        // still starts with an empty list.
                        try { Directory.CreateDirectory(dest); File.Move(src, Path.Combine(dest, fn)); }
                        catch
                        {
                            // 搬移失敗時退清空, 確保下批不被污染
                            try { File.WriteAllText(src, "", Encoding.UTF8); } catch { }
                        }
                    }
                    // loggedUnsuccess is not cleared here. Its keys include the batch name, so a
                    // new batch logs afresh anyway.
                    failCount.Clear();
                    okCount.Clear();
                    lastErr.Clear();
                    cache = null;
                    // Resetting both cache and mtime makes the next ShouldSkip reload, or return
                    // false if skip.txt was moved away.
                    mtime = DateTime.MinValue; // 強制重讀黑名單
                }
            }
            catch { }
        }
        /// <summary>
        /// Last error text per name from RecordFail. It is cleared only by ResetForNextBatch.
        /// </summary>
        static readonly Dictionary<string, string> lastErr = new Dictionary<string, string>();

        /// <summary>
        /// In-memory keys of the form batch|name|kind, so each combination is written to the
        /// summary table once per process.
        /// </summary>
        static readonly HashSet<string> loggedUnsuccess = new HashSet<string>();

        // === 未成功總表 (跨batches累積) ===
        // 每個fn每類型記錄1列: 彩系 方案 類型 說明 時間
        public static void LogUnsuccess(string kind, string fnName, string detail)
        {
            try
            {
                if (!CaptureLog.Enabled || string.IsNullOrEmpty(fnName)) return;
                // If the current batch cannot be read, an empty batch name is used.
                string batch = ""; try { batch = ProgressBoard.CurrentBatch ?? ""; } catch { }
                string key = batch + "|" + fnName + "|" + kind;
                lock (gate)
                {
                    // HashSet.Add returns false for a repeat key, which ends the call without
                    // writing.
                    if (!loggedUnsuccess.Add(key)) return;
                    string path = Path.Combine(Class1.smethod_58(), "_capture", "未成功總表.tsv");
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    // The header row is written only when the file does not exist yet.
                    if (!File.Exists(path)) File.AppendAllText(path, "彩系\t方案\t類型\t說明\t時間\r\n", Encoding.UTF8);
                    string d = (detail ?? "").Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
                    File.AppendAllText(path, batch + "\t" + fnName + "\t" + kind + "\t" + d + "\t" + DateTime.Now.ToString("HH:mm:ss") + "\r\n", Encoding.UTF8);
                }
            }
            catch { }
        }

        public static void RecordOk(string fnName)
        {
            if (!CaptureLog.Enabled || string.IsNullOrEmpty(fnName)) return; // 量產gate
            int n;
            // A successful placement resets the consecutive-failure count to 0 and increments the
            // placed count.
            lock (gate) { failCount[fnName] = 0; okCount.TryGetValue(fnName, out n); n++; okCount[fnName] = n; }
            int N = SampleRetire();
            // With the default N of 3, the third successful placement gives n = 3, which records a
            // reason and bans the name.
            if (N > 0 && n >= N)
            {
                // Only picks the reason text; both branches ban the name.
                bool drawCtl = IsDrawControlled(fnName);
                if (drawCtl)
                {
                    WriteReason(fnName, "低概率\t開獎控制型(豹子/极值/三同号等), 覆蓋無法提升→3期即退, 非方案問題");
                    LogUnsuccess("低概率", fnName, "連" + n + "期不中·開獎控制(非方案問題)");
                }
                else
                {
                    WriteReason(fnName, "REDESIGN\t連" + n + "期不中(覆蓋太低)→加注數重做, 目標1期即中");
                    LogUnsuccess("REDESIGN", fnName, "連" + n + "期投成卻不中(可提升覆蓋)");
                }
                // WriteReason runs before Ban, and because only the first reason per name is kept,
                // an earlier reason wins.
                Ban(fnName); // 測滿N期未中: 剃除
            }
        }

        // 開獎控制型fn(中獎取決於開獎號碼本質, 覆蓋不可控)
        static bool IsDrawControlled(string fnName)
        {
            if (string.IsNullOrEmpty(fnName)) return false;
            string[] keys = new string[] {
                "豹子", "对子", "對子", "极值", "極值", "顺子", "順子", "龙虎豹", "龍虎豹",
                "三同号", "三同號", "三连号", "三連號", "二同号", "二同號",
                "一帆风顺", "一帆風順", "好事成双", "好事成雙", "幸运哈希", "幸運哈希"
            };
            // Plain substring match, so any name containing one of these words counts as
            // draw-controlled.
            foreach (string k in keys) if (fnName.Contains(k)) return true;
            return false;
        }

        public static void RecordFail(string fnName, string err)
        {
            if (!CaptureLog.Enabled || string.IsNullOrEmpty(fnName)) return; // 量產gate
            // 非方案性失敗(奖期/封盤/時間已過): 不計failCount不記退場原因
            if (!string.IsNullOrEmpty(err) && (err.Contains("此奖期") || err.Contains("封盘") || err.Contains("封盤") || err.Contains("时间已过") || err.Contains("時間已過"))) return;
            int cnt;
            // The count is consecutive, because RecordOk sets it back to 0.
            lock (gate) { failCount.TryGetValue(fnName, out cnt); cnt++; failCount[fnName] = cnt; lastErr[fnName] = err ?? ""; }
            string kind = "投注失敗";
            if (!string.IsNullOrEmpty(err))
            {
                // Platform phrases are checked first, so an error containing both "无法" and
                // "Exception" is classed as 平台不支持.
                if (err.Contains("此玩法") || err.Contains("无法") || err.Contains("無法") || err.Contains("维护") || err.Contains("維護") || err.Contains("关闭") || err.Contains("關閉")) kind = "平台不支持";
                else if (err.Contains("索引超出范围") || err.Contains("索引超出範圍") || err.Contains("ArgumentOutOfRange") || err.Contains("注数不符") || err.Contains("注數不符") || err.Contains("例外") || err.Contains("Exception")) kind = "client缺陷";
            }
            LogUnsuccess(kind, fnName, err);
            // With the default threshold of 2, the second counted failure in a row writes the
            // reason and bans the name.
            if (cnt >= FailBanThreshold()) { WriteReason(fnName, string.IsNullOrEmpty(err) ? "投注連續失敗(未知)" : err); Ban(fnName); }
        }

        // 退場原因: 哪個fn因什麼原因被剃除
        static string ReasonPath() { return Path.Combine(Class1.smethod_58(), "_capture", "skip_reasons.tsv"); }
        public static void WriteReason(string fnName, string reason)
        {
            try
            {
                if (!CaptureLog.Enabled || string.IsNullOrEmpty(fnName)) return;
                lock (gate)
                {
                    string path = ReasonPath();
                    var seen = new HashSet<string>();
                    // A name is taken from the text before the first tab, or from the whole
                    // trimmed line if there is no tab.
                    if (File.Exists(path)) foreach (string l in File.ReadAllLines(path, Encoding.UTF8)) { int t = l.IndexOf('\t'); seen.Add(t > 0 ? l.Substring(0, t) : l.Trim()); }
                    if (seen.Contains(fnName)) return; // 每fn保留首次原因
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    string rr = (reason ?? "").Replace('\t', ' ').Replace('\r', ' ').Replace('\n', ' ');
                    File.AppendAllText(path, fnName + "\t" + rr + "\t" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\r\n", Encoding.UTF8);
                }
            }
            catch { }
        }
        // fn是否在黑名單中(檔案變動時重讀)
        public static bool ShouldSkip(string fnName)
        {
            try
            {
                if (!CaptureLog.Enabled) return false; // 量產gate
                if (string.IsNullOrEmpty(fnName)) return false;
                string path = SkipPath();
                if (!File.Exists(path)) return false;
                // Read outside the lock. A different timestamp from the cached one triggers a
                // reload below.
                DateTime mt = File.GetLastWriteTimeUtc(path);
                lock (gate)
                {
                    // Reloads when writers cleared the cache or the file's write time changed,
                    // using the same trim and '#' rules as the writers.
                    if (cache == null || mt != mtime)
                    {
                        var set = new HashSet<string>();
                        foreach (string l in File.ReadAllLines(path, Encoding.UTF8))
                        {
                            string s = l.Trim();
                            if (s.Length > 0 && !s.StartsWith("#")) set.Add(s);
                        }
                        cache = set;
                        mtime = mt;
                    }
                    // Any exception in the check returns false, so the scheme is placed rather
                    // than skipped.
                    return cache.Contains(fnName);
                }
            }
            catch { return false; }
        }
    }

    // 批次隊列: 隊列根下每個子目錄為一批(名稱"..._彩系段@彩系tag")，"_"開頭的目錄不算批次，完成的批次移到_done。
    public static class BatchQueue
    {
        // 隊列根: env AUTOBET_QUEUE, 否則 ..\..\_testschemes\queue
        public static string Root()
        {
            try
            {
                string env = Environment.GetEnvironmentVariable("AUTOBET_QUEUE");
                // When the variable is set but the folder is missing, this returns null and does
                // not fall back to the default path.
                if (!string.IsNullOrEmpty(env)) return Directory.Exists(env) ? env : null;
                string root = Path.GetFullPath(Path.Combine(Class1.smethod_58(), "..", "..", "_testschemes", "queue"));
                return Directory.Exists(root) ? root : null;
            }
            catch { return null; }
        }

        // 下一批: 名稱排序最前、含*.txt的批次目錄
        public static DirectoryInfo Peek()
        {
            try
            {
                string root = Root();
                if (root == null) return null;
                // Skips folders starting with "_", including _done. It keeps only folders that
                // have at least one top-level .txt, treats unreadable folders as empty, and
                // returns the first by ordinal name.
                return new DirectoryInfo(root).GetDirectories()
                    .Where(d => !d.Name.StartsWith("_"))
                    .Where(d => { try { return d.GetFiles("*.txt").Length != 0; } catch { return false; } })
                    .OrderBy(d => d.Name, StringComparer.Ordinal)
                    .FirstOrDefault();
            }
            catch { return null; }
        }

        // 隊列中各批次'@'後的彩系tag(去重, 依目錄名排序)
        public static List<string> WantedLotteryTags()
        {
            var tags = new List<string>();
            try
            {
                string root = Root();
                if (root == null) return tags;
                DirectoryInfo[] dirs = new DirectoryInfo(root).GetDirectories();
                Array.Sort(dirs, (x, y) => string.CompareOrdinal(x.Name, y.Name));
                var seen = new HashSet<string>();
                foreach (DirectoryInfo d in dirs)
                {
                    if (d.Name.StartsWith("_")) continue;
                    // The tag is the text after the last '@', trimmed. A name ending in '@' or
                    // having no '@' gives no tag.
                    int at = d.Name.LastIndexOf('@');
                    if (at < 0 || at == d.Name.Length - 1) continue;
                    string tag = d.Name.Substring(at + 1).Trim();
                    // seen keeps only the first occurrence, in ordinal folder order.
                    if (tag.Length > 0 && seen.Add(tag)) tags.Add(tag);
                }
            }
            catch { }
            return tags;
        }

        public static int Count()
        {
            try
            {
                string root = Root();
                if (root == null) return 0;
                // Counts every non-underscore folder, even those without .txt files, so this can
                // be larger than the set Peek picks from.
                return new DirectoryInfo(root).GetDirectories().Count(d => !d.Name.StartsWith("_"));
            }
            catch { return 0; }
        }

        // 批次名'@'後的tag是否符合目前彩系; 無tag=任何彩系皆可
        public static bool MatchesLottery(string batchName, string lotteryName, string lotteryTypeName)
        {
            try
            {
                if (string.IsNullOrEmpty(batchName)) return false;
                int at = batchName.LastIndexOf('@');
                // An untagged batch matches any lottery.
                if (at < 0 || at == batchName.Length - 1) return true;
                string tag = batchName.Substring(at + 1).Trim();
                // An equal type name matches regardless of case, for example tag "ABC" and type
                // "abc".
                if (!string.IsNullOrEmpty(lotteryTypeName) && string.Equals(tag, lotteryTypeName, StringComparison.OrdinalIgnoreCase)) return true;
                bool ascii = true;
                foreach (char ch in tag) if (ch > 127) { ascii = false; break; }
                // Only a tag containing a non-ASCII character may match as a substring of the
                // lottery name. ASCII tags match only through the type name.
                if (!ascii && !string.IsNullOrEmpty(lotteryName) && lotteryName.IndexOf(tag, StringComparison.OrdinalIgnoreCase) >= 0) return true;
                return false;
            }
            catch { return true; }
        }

        // 完成的批次移到 _done (同名時加時間戳)
        public static void MarkDone(DirectoryInfo batch)
        {
            try
            {
                if (batch == null || !batch.Exists) return;
                string root = Root();
                if (root == null) return;
                string doneDir = Path.Combine(root, "_done");
                Directory.CreateDirectory(doneDir);
                string dest = Path.Combine(doneDir, batch.Name);
                // On a name clash, a seconds-precision timestamp suffix keeps the earlier finished
                // batch.
                if (Directory.Exists(dest)) dest = Path.Combine(doneDir, batch.Name + "_" + DateTime.Now.ToString("yyyyMMddHHmmss"));
                Directory.Move(batch.FullName, dest);
            }
            catch { }
        }

        public static int DoneCount()
        {
            try
            {
                string root = Root();
                if (root == null) return 0;
                string doneDir = Path.Combine(root, "_done");
                if (!Directory.Exists(doneDir)) return 0;
                // Counts the direct subfolders of _done, one per finished batch.
                return new DirectoryInfo(doneDir).GetDirectories().Length;
            }
            catch { return 0; }
        }
    }
}
