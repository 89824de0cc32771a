/*
 * Maps another platform's bet list onto PTBetRecord. LtBetRecordProvider POSTs a JSON body with
 * date-only bounds plus page and limit to a fixed URL, unwraps the {code,msg,data:{list,total}}
 * envelope and converts each item. ParsePage stores the server's total in lastTotal, and
 * HasMorePages adds each page's row count to fetched. The two methods therefore share instance
 * state and must run in page order, ParsePage for a page before HasMorePages for that page.
 * PageLimit is 20.
 */
using System;
using System.Collections.Generic;
using System.Net.WebSockets;

namespace IntelligentPlanning
{
    // ----------------------------------------------------------------------------------------
    // 乐投(LT) 会员投注列表 — 历史资料(已结算单)
    //
    // POST <投注纪录线路>
    // 依 bet_time_start / bet_time_end (yyyy-MM-dd) 查询
    //
    // 回传 data = { list:[...], total:N }
    //   list 单笔: { id, game_id, bet_no, rules_id, rules_name, bet_number, bet_remark,
    //                money, money_unit, zhushu, multiple, mode, win_num, win_money,
    //                status(1=已结算), create_time("yyyy-MM-dd HH:mm:ss") }
    //   money     : 投注总额;  win_money: 派彩
    //   money_unit: 单位投注额;  bet_number: 下注内容
    // ----------------------------------------------------------------------------------------

    /// <summary>回应外层 { code, msg, data:{ list, total } }</summary>
    public class LtBetRecordResponse
    {
        public int code { get; set; }
        public string msg { get; set; }
        public LtBetRecordData data { get; set; }
    }
    public class LtBetRecordData
    {
        public List<LtBetRecordItem> list { get; set; }
        public int total { get; set; }
    }

    /// <summary>乐投平台回传单笔</summary>
    public class LtBetRecordItem
    {
        public long id { get; set; }
        public int game_id { get; set; }
        public string bet_no { get; set; }
        public int rules_id { get; set; }
        public string rules_name { get; set; }
        public string bet_number { get; set; }
        public string bet_remark { get; set; }
        public double money { get; set; }
        public double money_unit { get; set; }
        public int zhushu { get; set; }
        public int multiple { get; set; }
        public int mode { get; set; }
        public int win_num { get; set; }
        public double win_money { get; set; }
        public int status { get; set; }
        public string create_time { get; set; }
    }

    /// <summary>乐投 会员投注列表 查询封装</summary>
    public class LtBetRecordProvider : BetRecordProviderBase
    {
        protected override bool QueryPerDay { get { return false; } }
        protected override string HttpMethod { get { return "POST"; } }
        protected override int PageLimit { get { return 20; } }

        /// <summary>
        /// The URL carries no query string; the date range and paging travel in the body built
        /// below.
        /// </summary>
        protected override string BuildQueryUrl(PTBase pt, ConfigurationStatus.LotteryType pType, DateTime dayFrom, DateTime dayTo, int page, int limit)
        {
            return pt.GetBetRecordLine(pType);
        }

        /// <summary>body: { page, limit, bet_no("" = 全部), clientType(1), sname, chase_no, status, bet_time_start, bet_time_end }</summary>
        protected override string BuildRequestBody(PTBase pt, ConfigurationStatus.LotteryType pType, DateTime dayFrom, DateTime dayTo, int page, int limit)
        {
            // 传 [dayFrom日, dayTo-1天], 不早于 dayFrom
            DateTime end = dayTo.AddDays(-1);
            // With dayFrom at midnight of day D and dayTo at midnight of D+1, end is D, so a
            // one-day span sends the same date as both bounds. If dayTo equals dayFrom, end would
            // fall a day early and is clamped back to dayFrom.
            if (end < dayFrom) end = dayFrom;
            // Only page, limit and the two dates vary between requests; the other filter fields
            // are sent with the same constants every time.
            var body = new
            {
                page = page,
                limit = limit,
                bet_no = "",
                clientType = 1,
                sname = 0,
                chase_no = 0,
                status = -1,
                bet_time_start = dayFrom.ToString("yyyy-MM-dd"),
                bet_time_end = end.ToString("yyyy-MM-dd")
            };
            return Newtonsoft.Json.JsonConvert.SerializeObject(body);
        }

        /// <summary>
        /// These two fields carry state across the ParsePage and HasMorePages calls of one paged
        /// query, so one instance should serve one such query at a time.
        /// </summary>
        int lastTotal = 0;
        int fetched = 0;
        protected override List<PTBetRecord> ParsePage(string body)
        {
            List<PTBetRecord> rows = new List<PTBetRecord>();
            LtBetRecordResponse resp = Newtonsoft.Json.JsonConvert.DeserializeObject<LtBetRecordResponse>(body);
            if (resp == null) { lastTotal = 0; return rows; }
            // A missing list with a code other than 200 throws with the platform's code and msg. A
            // 200 with no list returns an empty page and zeroes lastTotal, so the total-based
            // paging rule stops.
            if (resp.data == null || resp.data.list == null)
            {
                lastTotal = 0;
                if (resp.code != 200) throw new Exception("平台回應 code=" + resp.code.ToString() + " msg=" + resp.msg);
                return rows;
            }
            lastTotal = resp.data.total;
            foreach (LtBetRecordItem it in resp.data.list)
            {
                rows.Add(ConvertBetRecord(it));
            }
            return rows;
        }

        /// <summary>分页判定: ① base 条件 = 继续; ② lastTotal>0 且本页有资料且 fetched&lt;total = 继续;
        /// 两者皆否 → 停。</summary>
        protected override bool HasMorePages(int pPageJustFetched, int pRecordsInPage, int pLimit)
        {
            // A page number of 1 or less marks a new query, so the running count restarts before
            // this page's rows are added.
            if (pPageJustFetched <= 1) fetched = 0;
            fetched += pRecordsInPage;
            bool baseMore = base.HasMorePages(pPageJustFetched, pRecordsInPage, pLimit);
            // Example with total 45 and limit 20: pages bring 20, 20 and 5 rows. After page 2,
            // fetched is 40, which is below 45, so paging continues; after page 3, fetched is 45
            // and this rule says stop. An empty page also ends this rule even while fetched is
            // still below the total.
            bool totalMore = (lastTotal > 0) && (pRecordsInPage > 0) && (fetched < lastTotal);
            return baseMore || totalMore;
        }

        static PTBetRecord ConvertBetRecord(LtBetRecordItem it)
        {
            PTBetRecord rec = new PTBetRecord();
            rec.OrderId = it.id.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // Expect holds the trimmed bet_no, with null turned into an empty string.
            rec.Expect = (it.bet_no ?? "").Trim();
            rec.LotteryCode = it.game_id.ToString(System.Globalization.CultureInfo.InvariantCulture);
            rec.PlayName = it.rules_name ?? "";
            rec.Content = it.bet_number ?? "";
            rec.PlayMethodId = it.rules_id.ToString(System.Globalization.CultureInfo.InvariantCulture);
            rec.Amount = it.money;
            rec.Payout = it.win_money;
            rec.Rebate = 0; // 乐投无退水
            rec.State = StatusOf(it.status, it.win_money, it.win_num);
            DateTime dt;
            // The time must match the format exactly. It is kept as parsed with Kind Unspecified
            // and gets no zone conversion, unlike the millisecond-based provider. A parse failure
            // leaves BetTime at its default.
            if (DateTime.TryParseExact(it.create_time ?? "", "yyyy-MM-dd HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt))
                rec.BetTime = dt;
            rec.Raw = "status=" + it.status.ToString() + " winNum=" + it.win_num.ToString()
                + " unit=" + it.money_unit.ToString("0.#####", System.Globalization.CultureInfo.InvariantCulture)
                + " zhushu=" + it.zhushu.ToString() + " mult=" + it.multiple.ToString() + " mode=" + it.mode.ToString()
                + " remark=" + it.bet_remark
                + " betNo=" + it.bet_no;
            return rec;
        }

        /// <summary>
        /// Any status other than 1 is Unknown. A settled bet counts as Win if either the win money
        /// or the win count is positive: win_num 1 with win_money 0 still gives Win.
        /// </summary>
        static BetRecordState StatusOf(int pStatus, double pWinMoney, int pWinNum)
        {
            if (pStatus != 1) return BetRecordState.Unknown;     // 1=已结算 (非 1 = 未知)
            return (pWinMoney > 0 || pWinNum > 0) ? BetRecordState.Win : BetRecordState.Lose;
        }
    }
}
