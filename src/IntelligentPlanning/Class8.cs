/*
 * Maps one platform's settled bet history onto the shared PTBetRecord model. FdBetRecordProvider
 * supplies a GET URL with millisecond UTC bounds and an offset/limit window, then reads each page
 * body as a bare JSON array of FdBetRecordItem. ConvertBetRecord turns each item into a
 * PTBetRecord. It takes the state from status and canceledType, and keeps secondary fields,
 * including the first keyed details value, in a Raw text for reconciliation. The overrides set
 * QueryPerDay to false, HttpMethod to GET and PageLimit to 50.
 */
using System;
using System.Collections.Generic;
using System.Net.WebSockets;

namespace IntelligentPlanning
{
    // ----------------------------------------------------------------------------------------
    // 飞登(FD) 会员投注纪录查询 — 历史资料(已结算单)
    //
    // GET <投注纪录线路>?from=<毫秒时间戳>&to=<毫秒时间戳>&offset=<起始索引(0 起算)>&limit=<每页笔数>
    //
    // 回传 data = 纯阵列: [{ id, name, status(1=进行中,2=已中奖,3=未中奖),
    //                        issue, lotteryId, lotteryName, playSubconditionName, playId,
    //                        playName, amount, amountPerBet, count, multiple, reward, rebate,
    //                        canceledType(-1=未删除), opencode, weizhi,
    //                        createdAt(ISO 8601, UTC) }]
    //   details   : [{ name, count, reward, key, value }]
    //   reward = 派彩;  rebate = 退水
    // ----------------------------------------------------------------------------------------

    /// <summary>平台回传单笔</summary>
    public class FdBetRecordItem
    {
        public long id { get; set; }
        public string name { get; set; }
        public int status { get; set; }
        public long issue { get; set; }
        public int lotteryId { get; set; }
        public string lotteryName { get; set; }
        public string playSubconditionName { get; set; }
        public int playId { get; set; }
        public string playName { get; set; }
        public double amount { get; set; }
        public double amountPerBet { get; set; }
        public int count { get; set; }
        public int multiple { get; set; }
        public double reward { get; set; }
        public double rebate { get; set; }
        public int canceledType { get; set; }
        public string opencode { get; set; }
        public string weizhi { get; set; }
        public string createdAt { get; set; }
        public List<FdBetRecordDetail> details { get; set; }
    }
    public class FdBetRecordDetail
    {
        public string name { get; set; }
        public int count { get; set; }
        public double reward { get; set; }
        public string key { get; set; }
        public double value { get; set; }
    }

    /// <summary>飞登 会员投注纪录 查询封装</summary>
    public class FdBetRecordProvider : BetRecordProviderBase
    {
        protected override bool QueryPerDay { get { return false; } }
        protected override string HttpMethod { get { return "GET"; } }
        protected override int PageLimit { get { return 50; } }

        /// <summary>
        /// The offset comes from the 1-based page number: page 3 with limit 50 gives offset 100.
        /// Invariant culture writes plain digits with no group separators.
        /// </summary>
        protected override string BuildQueryUrl(PTBase pt, ConfigurationStatus.LotteryType pType, DateTime dayFrom, DateTime dayTo, int page, int limit)
        {
            long msFrom = ToUnixMs(dayFrom);
            long msTo = ToUnixMs(dayTo);
            int offset = (page - 1) * limit;
            return pt.GetBetRecordLine(pType)
                 + "?from=" + msFrom.ToString(System.Globalization.CultureInfo.InvariantCulture)
                 + "&to=" + msTo.ToString(System.Globalization.CultureInfo.InvariantCulture)
                 + "&offset=" + offset.ToString(System.Globalization.CultureInfo.InvariantCulture)
                 + "&limit=" + limit.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Only values whose Kind is Utc pass through unchanged; Local and Unspecified values are
        /// both read as local clock time and converted. For example, local midnight in a UTC+8 zone
        /// becomes 16:00 UTC of the previous day before the epoch is subtracted.
        /// </summary>
        static long ToUnixMs(DateTime pLocal)
        {
            DateTime utc = (pLocal.Kind == DateTimeKind.Utc) ? pLocal : DateTime.SpecifyKind(pLocal, DateTimeKind.Local).ToUniversalTime();
            DateTime epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The cast drops any fractional millisecond instead of rounding it.
            return (long)((utc - epoch).TotalMilliseconds);
        }

        protected override List<PTBetRecord> ParsePage(string body)
        {
            // The body must be the bare array, not a wrapped object. A JSON null yields null and
            // an empty list, while malformed JSON throws out of this method uncaught.
            List<FdBetRecordItem> items = Newtonsoft.Json.JsonConvert.DeserializeObject<List<FdBetRecordItem>>(body);
            List<PTBetRecord> rows = new List<PTBetRecord>();
            if (items == null) return rows;
            foreach (FdBetRecordItem it in items)
            {
                rows.Add(ConvertBetRecord(it));
            }
            return rows;
        }

        static PTBetRecord ConvertBetRecord(FdBetRecordItem it)
        {
            PTBetRecord rec = new PTBetRecord();
            rec.OrderId = it.id.ToString(System.Globalization.CultureInfo.InvariantCulture);
            rec.Expect = it.issue.ToString(System.Globalization.CultureInfo.InvariantCulture);
            rec.LotteryCode = it.lotteryId.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // PlayName is filled from name, not playName. FdBetRecordItem has no field mapped to
            // Content, so it is set to an empty string.
            rec.PlayName = it.name ?? "";
            rec.Content = "";
            rec.PlayMethodId = it.playId.ToString(System.Globalization.CultureInfo.InvariantCulture);
            rec.Amount = it.amount;
            rec.Payout = it.reward;
            rec.Rebate = it.rebate;
            rec.State = StatusOf(it.status, it.canceledType);
            DateTime dt;
            // RoundtripKind keeps a trailing Z or offset, so ToLocalTime shifts a UTC createdAt to
            // local time. A string without a zone parses as Unspecified, and ToLocalTime treats
            // that as UTC too. A null or unparsable value leaves BetTime at the PTBetRecord
            // default.
            if (DateTime.TryParse(it.createdAt, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.RoundtripKind, out dt))
                rec.BetTime = dt.ToLocalTime();
            // 备注保留原栏位供对账核查
            rec.Raw = "status=" + it.status.ToString() + " canceledType=" + it.canceledType.ToString()
                + " lottery=" + it.lotteryName + " perBet=" + it.amountPerBet.ToString("0.#####", System.Globalization.CultureInfo.InvariantCulture)
                + " count=" + it.count.ToString() + " mult=" + it.multiple.ToString()
                + " fee=" + GetPoolFee(it).ToString("0.#####", System.Globalization.CultureInfo.InvariantCulture)
                + " opencode=" + it.opencode;
            return rec;
        }

        /// <summary>取 details 中第一个 key 不为空的项目数值; 无 details 或无此项 = 0。</summary>
        static double GetPoolFee(FdBetRecordItem it)
        {
            // With null details the fee is 0. Entries with a null or empty key are skipped, and
            // the first keyed entry wins even if its value is 0; later entries are ignored.
            if (it.details == null) return 0;
            foreach (FdBetRecordDetail d in it.details)
            {
                if (string.IsNullOrEmpty(d.key)) continue;
                return d.value;
            }
            return 0;
        }

        /// <summary>
        /// Status 2 or 3 decides the state whatever canceledType holds. Any other status is
        /// Canceled only when canceledType is 0 or more, so an in-progress bet (status 1) with
        /// canceledType -1 maps to Unknown.
        /// </summary>
        static BetRecordState StatusOf(int pStatus, int pCanceledType)
        {
            switch (pStatus)
            {
                case 2: return BetRecordState.Win;
                case 3: return BetRecordState.Lose;
            }
            if (pCanceledType >= 0) return BetRecordState.Canceled;
            return BetRecordState.Unknown;
        }
    }
}
