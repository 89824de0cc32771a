/*
 * Reconciles locally planned bets against platform bet records, period by period. Run drops
 * cancelled local rows, groups them by period and skips periods already confirmed. It then queries
 * the platform over a bounded time window, and query failures are recorded on the result instead
 * of being thrown. For each pending period, BuildBetLines pairs local rows with platform records
 * in three rounds: order id, then play method id with a sum check, then a single amount. Each
 * round consumes what it matched, so no record is paired twice. Line statuses decide each period's
 * status, and a final pass totals money, comparable gains and status counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IntelligentPlanning
{
    /// <summary>
    /// 兌帳比對引擎 (純函式, 無 UI / 無 Session 依賴):
    ///  1) 依期號比對 本地排程規劃表 vs 平台注單
    ///  2) 找出漏單 / 金額不符 / 盈虧不符
    ///  3) 每期注單依序以 單號 → 玩法ID → 金額 配對; 待開(Wait)的單不比盈虧
    /// </summary>
    public class ReconcileEngine
    {
        /// <summary>
        /// Absolute tolerance, copied onto the result. It is used directly for per-line money and
        /// gain checks, and multiplied by the candidate count in the play-method round.
        /// </summary>
        public double Tolerance = 0.001;   // 金額/盈虧比對的浮點誤差容忍

        /// <summary>
        /// rows must not be null, since it is enumerated directly. balancePoints and
        /// confirmedExpects may be null. A NotSupportedException from the query clears
        /// PlatformSupported, and any other exception is stored in PlatformError, so the method
        /// still returns a result listing every pending period.
        /// </summary>
        public ReconcileRunResult Run(List<ReconcilePlanRow> rows,
                                      List<ReconcileBalancePoint> balancePoints,
                                      PTBase pt,
                                      ConfigurationStatus.LotteryType lotteryType,
                                      string ptName, string account, string lotteryName,
                                      HashSet<string> confirmedExpects)
        {
            ReconcileRunResult res = new ReconcileRunResult();
            res.Tolerance = Tolerance;
            res.RunTime = DateTime.Now;
            res.PTName = ptName;
            res.Account = account;
            res.LotteryName = lotteryName;
            if (balancePoints != null)
                res.BalancePoints = new List<ReconcileBalancePoint>(balancePoints);

            List<ReconcilePlanRow> local = rows.Where(r => !r.IsCancel).ToList();   // 取消的單不算本地投注
            res.LocalBetCount = local.Count;

            Dictionary<string, List<ReconcilePlanRow>> localByPeriod = local
                .GroupBy(r => r.Expect)
                .ToDictionary(g => g.Key, g => g.ToList());

            // When this is false, the query is skipped and every period later gets LocalOnly
            // status.
            res.PlatformSupported = pt != null && pt.SupportsBetRecordQuery;

            // ---------- 待核對的期數清單 (即使平台暫不支援查注單, 期數列表也要先列出來) ----------
            List<string> allPeriods = new List<string>();
            foreach (string k in localByPeriod.Keys)
            {
                // Confirmed periods are counted and left out of the query and the period list.
                // Their rows still count in LocalBetCount and still feed the order-id filter
                // below, because that filter walks all of local.
                if (confirmedExpects != null && confirmedExpects.Contains(k)) { res.ConfirmedSkipped++; continue; }
                allPeriods.Add(k);
            }
            // Sorted with CompareExpect, so periods are queried and reported shortest id first,
            // then in ordinal order.
            allPeriods.Sort(CompareExpect);

            // ---------- 取得 平台 注單 ----------
            List<PTBetRecord> pt_records = null;
            try
            {
                // With no pending periods there is nothing to report, so the platform is not
                // queried and pt_records stays null.
                if (res.PlatformSupported && allPeriods.Count > 0)
                {
                    // 查詢時間範圍只依『待核對的期數』決定
                    // (若用所有期數, 只要其中一期帶有舊時間戳就會把起點拖很久)
                    HashSet<string> pendingExpectSet = new HashSet<string>(allPeriods);
                    List<ReconcilePlanRow> timedRows = local.Where(r => pendingExpectSet.Contains(r.Expect)).ToList();
                    if (timedRows.Count == 0) timedRows = local;
                    DateTime dtMin = timedRows.Min(r => r.UploadTime);
                    // 視窗最久只往前 3 天 (避免表內仍有很舊的期數把起點拖很久)
                    DateTime windowFloor = DateTime.Now.AddDays(-3);
                    // Example: if the earliest pending upload was five days ago, dtMin is clamped
                    // to now minus three days, then moved 30 more minutes back. dtMax is always
                    // now plus five minutes.
                    if (dtMin < windowFloor) dtMin = windowFloor;
                    // 另加 30 分鐘緩衝涵蓋開始/結束時間與上傳時間的差
                    dtMin = dtMin.AddMinutes(-30);
                    DateTime dtMax = DateTime.Now.AddMinutes(5);

                    pt_records = pt.QueryBetRecords(lotteryType, dtMin, dtMax, allPeriods);

                    // 若給了本地單號, 再以單號過濾出本次對獎的注單
                    if (pt_records != null && pt_records.Count > 0)
                    {
                        // Gathers every trimmed, non-empty id from the comma-separated OrderIds of
                        // all local rows, confirmed periods included.
                        HashSet<string> _localIds = new HashSet<string>();
                        foreach (ReconcilePlanRow rr in local)
                            if (!string.IsNullOrEmpty(rr.OrderIds))
                                foreach (string oid in rr.OrderIds.Split(','))
                                {
                                    string t = oid.Trim(); if (t.Length > 0) _localIds.Add(t);
                                }
                        if (_localIds.Count > 0)
                        {
                            HashSet<string> _periodsWithIds = new HashSet<string>();
                            foreach (ReconcilePlanRow rr in local)
                                if (!string.IsNullOrEmpty(rr.OrderIds)) _periodsWithIds.Add(rr.Expect);
                            // A record is kept if its OrderId is a known local id, or if its
                            // period has no local row carrying ids. Example: a period has a row
                            // with ids "1001,1002" and the platform returns 1001 and 1003 for it.
                            // Record 1003 is dropped here, so it never appears as a platform-only
                            // line. Records in periods without local ids all pass through.
                            pt_records = pt_records
                                .Where(p => (!string.IsNullOrEmpty(p.OrderId) && _localIds.Contains(p.OrderId))
                                         || !_periodsWithIds.Contains(p.Expect))
                                .ToList();
                        }
                    }

                    // Counted after the order-id filter but before cancelled records are removed.
                    res.PtRawCount = pt_records != null ? pt_records.Count : 0;
                    res.PlatformQueryInfo = pt.LastBetRecordQueryInfo ?? "";
                }
            }
            catch (NotSupportedException)
            {
                // An unsupported query is treated the same as a platform that never claimed
                // support.
                res.PlatformSupported = false;
            }
            catch (Exception ex)
            {
                // Keeps the exception message. The query info is copied only when the platform set
                // some, so partial diagnostics survive a failure.
                res.PlatformError = ex.Message;
                if (pt != null && !string.IsNullOrEmpty(pt.LastBetRecordQueryInfo))
                    res.PlatformQueryInfo = pt.LastBetRecordQueryInfo;
            }

            // 已取消 (BetRecordState.Canceled) 的注單先過濾掉
            Dictionary<string, List<PTBetRecord>> ptByPeriod = new Dictionary<string, List<PTBetRecord>>();
            // Cancelled records are removed before grouping, so they neither count toward totals
            // nor take part in matching.
            if (pt_records != null)
                ptByPeriod = pt_records
                    .Where(p => p.State != BetRecordState.Canceled)
                    .GroupBy(p => p.Expect)
                    .ToDictionary(g => g.Key, g => g.ToList());

            foreach (string ek in allPeriods)
            {
                ReconcilePeriodResult pr = new ReconcilePeriodResult();
                pr.Expect = ek;
                List<ReconcilePlanRow> lRows;
                List<PTBetRecord> pRows;
                localByPeriod.TryGetValue(ek, out lRows);
                // A period absent from ptByPeriod leaves pRows null. With a working query, that
                // later marks the period MissingOnPlatform.
                ptByPeriod.TryGetValue(ek, out pRows);

                if (lRows != null)
                {
                    pr.LocalCount = lRows.Count;
                    pr.LocalMoney = lRows.Sum(r => r.Money);
                    pr.LocalGain = lRows.Where(r => !r.IsWait).Sum(r => r.Gain);   // Wait 單的盈虧先不計, 等開獎
                }
                if (pRows != null)
                {
                    pr.PtCount = pRows.Count;
                    pr.PtMoney = pRows.Sum(p => p.Amount);
                    pr.PtGain = pRows.Sum(p => p.NetGain);
                }

                pr.BetLines = BuildBetLines(ek, lRows, pRows);

                // Pending lines come from local Wait rows or from unsettled or unknown platform
                // records.
                bool anyPending = pr.BetLines.Any(x => x.Pending);
                // Covers every non-OK line that is not pending, including missing-locally-matched
                // and platform-only lines.
                bool anyOverUnder = pr.BetLines.Any(x => !x.IsOk && !x.Pending);

                // Precedence runs as follows: an unavailable or failed platform wins, then a
                // period with no platform records, then any hard mismatch (even if other lines are
                // pending), then pending, and only otherwise OK.
                if (!res.PlatformSupported || res.PlatformError != "")
                    pr.Status = ReconcilePeriodStatus.LocalOnly;
                else if (pRows == null)
                {
                    pr.Status = ReconcilePeriodStatus.MissingOnPlatform;
                    pr.Note = "本地有投注但平台查無此期 (疑漏單)";
                }
                else if (anyOverUnder)
                {
                    pr.Status = ReconcilePeriodStatus.Mismatch;
                    // A mismatched period contributes its gains to the run totals only when none
                    // of its lines is still pending.
                    pr.GainComparable = !anyPending;
                    pr.Note = string.Format("投注差 {0:0.###} / 盈虧差 {1:0.###}", pr.MoneyDiff, pr.GainDiff);
                }
                else if (anyPending)
                {
                    pr.Status = ReconcilePeriodStatus.Pending;
                    pr.Note = "尚有未結算注單, 待對獎後再比盈虧";
                }
                else
                {
                    pr.Status = ReconcilePeriodStatus.OK;
                    pr.GainComparable = true;
                }

                res.Periods.Add(pr);
            }

            // 彙總
            foreach (ReconcilePeriodResult pr in res.Periods)
            {
                // Money totals and platform bet counts include every period whatever its status.
                // Gains are added only for periods marked comparable.
                res.LocalTotalMoney += pr.LocalMoney;
                res.PtTotalMoney += pr.PtMoney;
                res.PtBetsInScope += pr.PtCount;
                // 盈虧彙總: 只把可比盈虧的期數算進去
                if (pr.GainComparable)
                {
                    res.LocalTotalGain += pr.LocalGain;
                    res.PtTotalGain += pr.PtGain;
                }
                // LocalOnly periods are counted in none of these buckets.
                switch (pr.Status)
                {
                    case ReconcilePeriodStatus.OK: res.OkCount++; break;
                    case ReconcilePeriodStatus.Pending: res.PendingCount++; break;
                    case ReconcilePeriodStatus.Mismatch:
                    case ReconcilePeriodStatus.MissingOnPlatform:
                    case ReconcilePeriodStatus.MissingLocally:
                        res.MismatchCount++; break;
                }
            }

            return res;
        }

        // ============================================================
        // 單號優先比對
        //   Round A: 本地規劃表的 製單單號(OrderIds) <-> 平台注單 OrderId      → 以『單號』顯示
        //   Round B: 本地規劃表的 玩法(PlayMethodIds) <-> 平台注單 PlayMethodId → 以『玩法』顯示
        //   Round C: 本地金額 <-> 平台注單 Amount                               → 以『金額』顯示
        // ============================================================
        private List<ReconcileBetLine> BuildBetLines(string expect,
                                                     List<ReconcilePlanRow> lRows,
                                                     List<PTBetRecord> pRows)
        {
            // Lines come back with one per local row, in input order, followed by one per leftover
            // platform record.
            List<ReconcileBetLine> lines = new List<ReconcileBetLine>();
            // Works on a copy so that removing matched records does not alter the per-period lists
            // built in Run.
            List<PTBetRecord> platformLeft = pRows != null ? new List<PTBetRecord>(pRows) : new List<PTBetRecord>();

            // ---------- Round 1: 單號 <-> 平台 OrderId ----------
            if (lRows != null)
            {
                // 先建所有本地單
                List<ReconcileBetLine> localLines1 = new List<ReconcileBetLine>();
                foreach (ReconcilePlanRow lr in lRows)
                {
                    ReconcileBetLine bl = new ReconcileBetLine();
                    bl.Expect = expect;
                    bl.Play = lr.Play;
                    bl.Content = lr.Content;
                    bl.HasLocal = true;
                    bl.LocalMoney = lr.Money;
                    bl.LocalGain = lr.Gain;
                    bl.IsWait = lr.IsWait;
                    bl.SourceRow = lr;
                    lines.Add(bl);

                    // 單號匹配
                    List<PTBetRecord> matched = null;
                    if (!string.IsNullOrEmpty(lr.OrderIds))
                    {
                        // One local row may name several comma-separated ids. All matching records
                        // are summed into this single line.
                        HashSet<string> ids = new HashSet<string>(lr.OrderIds.Split(',').Select(s => s.Trim()));
                        matched = platformLeft.Where(p => !string.IsNullOrEmpty(p.OrderId) && ids.Contains(p.OrderId)).ToList();
                    }
                    // Matched records are removed at once, so later rows and rounds cannot claim
                    // them again.
                    if (matched != null && matched.Count > 0)
                    {
                        FillFromPlatform(bl, matched, "单号", false);
                        foreach (PTBetRecord m in matched)
                            platformLeft.Remove(m);
                    }
                    else
                    {
                        localLines1.Add(bl);
                    }
                }

                // ---------- Round 2: 玩法 <-> 平台 PlayMethodId + 金額 ----------
                List<ReconcileBetLine> localLines2 = new List<ReconcileBetLine>();
                // Only rows that found no order-id match reach this round.
                foreach (ReconcileBetLine bl in localLines1)
                {
                    // 單號匹配失敗的行, 用玩法 ID 再比一輪
                    // (因為一筆本地規劃行可能對到多筆平台單 -> 1:N 比對)
                    ReconcilePlanRow lr = bl.SourceRow as ReconcilePlanRow;
                    if (lr == null || lr.PlayMethodIds == null || lr.PlayMethodIds.Count == 0)
                    { localLines2.Add(bl); continue; }

                    HashSet<string> idSet = new HashSet<string>(lr.PlayMethodIds);
                    var candidates = platformLeft
                        .Where(p => !string.IsNullOrEmpty(p.PlayMethodId) && idSet.Contains(p.PlayMethodId))
                        .ToList();
                    if (candidates.Count == 0) { localLines2.Add(bl); continue; }

                    // 必須還能完全解釋本地金額 (誤差內)
                    double candSum = candidates.Sum(p => p.Amount);
                    // Example: local money is 30 and the candidates are 10, 10 and 10.002. Their
                    // sum of 30.002 is off by 0.002, which is within 0.001 × 3 = 0.003, so all
                    // three are taken as one line. If the candidates summed to 40, the row would
                    // fall through to the amount round.
                    if (Math.Abs(candSum - bl.LocalMoney) > Tolerance * candidates.Count)
                    { localLines2.Add(bl); continue; }

                    FillFromPlatform(bl, candidates, "玩法ID", false);
                    foreach (PTBetRecord p in candidates)
                        platformLeft.Remove(p);
                }
                localLines1 = localLines2;   // 剩下沒銷掉的本地行

                // ---------- Round 3: 金額 <-> 平台 Amount (保底, 帶『多筆』警告) ----------
                foreach (ReconcileBetLine bl in localLines1)
                {
                    // Example: two leftovers of amount 10, bet at 12:01 and 12:00. The 12:00
                    // record is picked and labelled as a multi-match with Ambiguous set. The other
                    // stays available for later rows or ends up as a platform-only line.
                    List<PTBetRecord> matched = platformLeft
                        .Where(p => Math.Abs(p.Amount - bl.LocalMoney) <= Tolerance)
                        .OrderBy(p => p.BetTime)
                        .ThenBy(p => p.OrderId, StringComparer.Ordinal)   // 取最早那筆
                        .ToList();
                    // The row keeps HasPt false and is later reported as missing on the platform.
                    if (matched.Count == 0) { /* 留給最後 */ }
                    else
                    {
                        PTBetRecord pick = matched[0];
                        FillFromPlatform(bl, new List<PTBetRecord> { pick },
                            matched.Count == 1 ? "金额唯一" : "金额多笔", matched.Count > 1);
                        platformLeft.Remove(pick);
                    }
                }
            }

            // ---------- 剩餘平台單 → 列為『平台多出(本地無)』 ----------
            foreach (PTBetRecord p in platformLeft)
            {
                // Any record no round consumed becomes a platform-only line carrying the record's
                // own fields.
                ReconcileBetLine bl = new ReconcileBetLine();
                bl.Expect = expect;
                bl.Play = p.PlayName;
                bl.Content = p.Content;
                bl.HasPt = true;
                bl.PtMoney = p.Amount;
                bl.PtPayout = p.Payout;
                bl.PtGain = p.NetGain;
                bl.OrderId = p.OrderId;
                // Same pending rule as FillFromPlatform: Unsettled or Unknown counts as not yet
                // settled.
                bl.PtPending = (p.State == BetRecordState.Unsettled || p.State == BetRecordState.Unknown);
                lines.Add(bl);
            }

            // ---------- 戰報 ----------
            foreach (ReconcileBetLine bl in lines)
            {
                // Presence is checked first, then pending state from either side, and only then
                // money and gain. A line with both sides present and a local Wait flag is
                // therefore pending, not compared.
                if (bl.HasLocal && !bl.HasPt)
                { bl.Status = "平台无此单(疑漏单)"; bl.IsOk = false; }
                else if (!bl.HasLocal && bl.HasPt)
                { bl.Status = "平台多出(本地无)"; bl.IsOk = false; }
                else if (bl.IsWait || bl.PtPending)
                { bl.Status = "待开"; bl.Pending = true; bl.IsOk = false; }
                else
                {
                    // Money is checked before gain, so a line that differs in both is reported as
                    // a betting mismatch. Example: local 10 / 9.5 against platform 10 / 9.5 gives
                    // "一致", while local 10 against platform 12 gives "投注不符" whatever the gains
                    // are.
                    bool benOk = Math.Abs(bl.LocalMoney - bl.PtMoney) <= Tolerance;
                    bool gainOk = Math.Abs(bl.LocalGain - bl.PtGain) <= Tolerance;
                    if (benOk && gainOk) { bl.Status = "一致"; bl.IsOk = true; }
                    else if (!benOk) { bl.Status = "投注不符"; bl.IsOk = false; }
                    else { bl.Status = "盈亏不符"; bl.IsOk = false; }
                }
            }

            return lines;
        }

        /// <summary>
        /// Collapses one or more platform records into one line. Amount, payout and net gain are
        /// summed, order ids are joined with commas, and the line is pending if any record is
        /// unsettled or unknown.
        /// </summary>
        private static void FillFromPlatform(ReconcileBetLine line,
                                             List<PTBetRecord> matched,
                                             string matchBy,
                                             bool ambiguous)
        {
            line.HasPt = true;
            line.PtMoney = matched.Sum(m => m.Amount);
            line.PtPayout = matched.Sum(m => m.Payout);
            line.PtGain = matched.Sum(m => m.NetGain);
            line.OrderId = string.Join(",", matched.Select(m => m.OrderId).ToArray());
            line.PtPending = matched.Any(m => m.State == BetRecordState.Unsettled || m.State == BetRecordState.Unknown);
            line.MatchBy = matchBy;
            line.Ambiguous = ambiguous;
        }

        // ---------- 期號排序工具 (各平台格式不同, 數值或文字皆可) ----------
        public static int CompareExpect(string a, string b)
        {
            // Null ids sort as empty strings, so they come before every non-empty id.
            a = a ?? ""; b = b ?? "";
            // 先比長度再比字串: 常見期號格式下字典序=時間序, 所以字串序當時間序用已足夠
            if (a.Length != b.Length) return a.Length.CompareTo(b.Length);
            return string.CompareOrdinal(a, b);
        }
    }
}
