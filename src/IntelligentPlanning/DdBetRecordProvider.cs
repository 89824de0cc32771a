/*
 * Fetches Dd bet records as POSTed pages over the whole date range at once, not per day, and turns
 * each reply row into a PTBetRecord. The base class drives the loop: BuildQueryUrl and
 * BuildRequestBody form each request, then ParsePage decodes the reply and stores recordsFiltered
 * in lastFiltered. HasMorePages reads that field, so ParsePage must have run on a page before
 * HasMorePages is asked about it.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Utility;

namespace IntelligentPlanning
{
    public class DdBetRecordProvider : BetRecordProviderBase
    {
        protected override bool QueryPerDay { get { return false; } }
        protected override string HttpMethod { get { return "POST"; } }
        // 平台後台自己每次都送 limit:100;維持相同上限,需要多少頁才拉多少頁。
        protected override int PageLimit { get { return 100; } }

        /// <summary>
        /// The URL is the same for every page and date range; everything that varies goes in the
        /// POST body.
        /// </summary>
        protected override string BuildQueryUrl(PTBase pt, ConfigurationStatus.LotteryType pType,
                                                DateTime dayFrom, DateTime dayTo, int page, int limit)
        {
            return pt.GetBetRecordLine(pType);
        }

        protected override string BuildRequestBody(PTBase pt, ConfigurationStatus.LotteryType pType,
                                                   DateTime dayFrom, DateTime dayTo, int page, int limit)
        {
            // Pages start at 1: with limit 100, page 3 gives start = 200 and length = 100. The
            // order entry sorts by column index 5, which is CreateTime in BuildColumns, newest
            // first. Both dates are sent only to the minute in an invariant format, so seconds in
            // dayFrom and dayTo are dropped.
            var req = new
            {
                pageIndex = page,
                columns = BuildColumns(),
                order = new[] { new { column = 5, dir = "desc" } },
                start = (page - 1) * limit,
                length = limit,
                search = new { value = "", regex = false },
                Asc = true,
                SettingTime = false,
                SearchState = 0,
                MemberID = "",
                LotteryTypeId = "",
                BeginDT = dayFrom.ToString("yyyy/MM/dd HH:mm", CultureInfo.InvariantCulture),
                EndDT = dayTo.ToString("yyyy/MM/dd HH:mm", CultureInfo.InvariantCulture)
            };
            return JsonConvert.SerializeObject(req);
        }

        /// <summary>
        /// Builds the ten column descriptors sent in the body. Only State gets a non-empty name,
        /// and only function is marked not orderable. The array order fixes the index that the
        /// order entry refers to.
        /// </summary>
        private static object[] BuildColumns()
        {
            string[] names = { "SerialNumber", "LoginId", "LotteryName", "BetTypeName", "IssueSerialNumber",
                               "CreateTime", "Cost", "Prize", "State", "function" };
            var rtn = new object[names.Length];
            for (int i = 0; i < names.Length; ++i)
            {
                rtn[i] = new
                {
                    data = names[i],
                    name = (names[i] == "State") ? "State" : "",
                    searchable = true,
                    orderable = (names[i] != "function"),
                    search = new { value = "", regex = false }
                };
            }
            return rtn;
        }

        protected override List<PTBetRecord> ParsePage(string body)
        {
            var rtn = new List<PTBetRecord>();
            // A null reply resets lastFiltered to 0, so HasMorePages falls back to the base rule
            // instead of reusing the previous page's total.
            var reply = JsonConvert.DeserializeObject<DdBetRecordResponse>(body);
            if (reply == null)
            {
                lastFiltered = 0;
                return rtn;
            }
            lastFiltered = reply.recordsFiltered;
            if (reply.data == null) return rtn;
            foreach (var it in reply.data) rtn.Add(ConvertBetRecord(it));
            return rtn;
        }

        protected override bool HasMorePages(int pPageJustFetched, int pRecordsInPage, int pLimit)
        {
            // Stops once the fetched pages cover the filtered total. With limit 100 and 250
            // records, page 2 gives 200 < 250, so it fetches more; page 3 gives 300 and stops. A
            // total of 0 hands the decision to the base class.
            if (lastFiltered > 0) return pPageJustFetched * pLimit < lastFiltered;
            return base.HasMorePages(pPageJustFetched, pRecordsInPage, pLimit);
        }

        /// <summary>
        /// Payout takes the prize amount. RealEarn goes into NetOverride, so PTBetRecord.NetGain
        /// uses it instead of Payout + Rebate − Amount, unless the bet is canceled.
        /// </summary>
        private static PTBetRecord ConvertBetRecord(DdBetRecordItem it)
        {
            var rtn = new PTBetRecord();
            rtn.OrderId = it.SerialNumber ?? "";
            rtn.Expect = (it.IssueSerialNumber ?? "").Trim();
            rtn.LotteryCode = it.LotteryGameId.ToString(CultureInfo.InvariantCulture);
            rtn.PlayName = it.BetTypeName ?? "";
            rtn.Content = it.Number ?? "";
            rtn.PlayMethodId = it.BetTypeCode.ToString(CultureInfo.InvariantCulture);

            rtn.Amount = it.Cost;     // 本金
            rtn.Payout = it.Prize;    // 中獎金(已含本金)
            rtn.Rebate = it.ReturnAmount;
            rtn.State = StatusOf(it.State);
            // DD001 的 RealEarn 已扣三項平台費用,直接當淨盈虧最準
            rtn.NetOverride = it.RealEarn;

            DateTime bt;
            // RoundtripKind keeps a UTC value's kind, so ToLocalTime shifts it to local time. If
            // parsing fails, BetTime stays at DateTime.MinValue.
            if (DateTime.TryParse(it.CreateTime, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out bt))
                rtn.BetTime = bt.ToLocalTime(); // 平台回的是 Z 結尾的 UTC 時間

            // fee = 平台服務費/派彩服務費/代理服務費
            rtn.Raw = "ID=" + it.ID.ToString()
                    + " state=" + it.State + "/" + it.StateStr
                    + " betType=" + it.BetTypeCode.ToString()
                    + " earned=" + it.EarnedAmount.ToString("0.#####", CultureInfo.InvariantCulture)
                    + " real=" + it.RealEarn.ToString("0.#####", CultureInfo.InvariantCulture)
                    + " fee=" + it.PlatformServiceFee.ToString("0.#####", CultureInfo.InvariantCulture)
                    + "/" + it.AwardServiceFee.ToString("0.#####", CultureInfo.InvariantCulture)
                    + "/" + it.AgentServiceFee.ToString("0.#####", CultureInfo.InvariantCulture)
                    + " unit=" + it.UnitStr
                    + " count=" + it.Count.ToString()
                    + " mult=" + it.Multiple.ToString();
            return rtn;
        }

        /// <summary>DD 平台狀態字串 → 盈虧狀態。</summary>
        private static BetRecordState StatusOf(string pState)
        {
            // Matching ignores case because the text is upper-cased first; null becomes empty and
            // ends as Unknown. Exact WIN and NOPRIZE are checked first. Any text containing CANCEL
            // or REVOKE then counts as Canceled, so RevokeWin is Canceled.
            string s = (pState ?? "").ToUpperInvariant();
            if (s == "WIN") return BetRecordState.Win;
            if (s == "NOPRIZE") return BetRecordState.Lose;
            if (s.Contains("CANCEL") || s.Contains("REVOKE")) return BetRecordState.Canceled;
            return BetRecordState.Unknown;
        }

        /// <summary>
        /// Filtered total from the last parsed page; 0 means not known.
        /// </summary>
        private int lastFiltered = 0;
    }
}
