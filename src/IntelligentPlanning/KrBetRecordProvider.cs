/*
 * Fetches Kr bet records by POSTing a GraphQL query for the whole date range, paging by page
 * number, and converts each record into a PTBetRecord. The base class calls BuildQueryUrl and
 * BuildRequestBody for each page, then ParsePage, which stores page_data in lastPageCurrent and
 * lastPageTotal. HasMorePages reads lastPageTotal, so it depends on ParsePage having run on the
 * same page. Amounts arrive as display strings and are parsed with the invariant culture.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using Utility;

namespace IntelligentPlanning
{
    public class KrBetRecordProvider : BetRecordProviderBase
    {
        protected override bool QueryPerDay { get { return false; } }
        protected override string HttpMethod { get { return "POST"; } }
        protected override int PageLimit { get { return 100; } }

        /// <summary>
        /// The URL is the same for every page; dates and paging travel in the GraphQL variables.
        /// </summary>
        protected override string BuildQueryUrl(PTBase pt, ConfigurationStatus.LotteryType pType,
                                                DateTime dayFrom, DateTime dayTo, int page, int limit)
        {
            return pt.GetBetRecordLine(pType);
        }

        protected override string BuildRequestBody(PTBase pt, ConfigurationStatus.LotteryType pType,
                                                   DateTime dayFrom, DateTime dayTo, int page, int limit)
        {
            // Filters are fixed to all games, all cycles and all order types for the account
            // itself. Times are sent to the second.
            var req = new
            {
                operationName = "getPersonalLotteryGameRecord",
                variables = new
                {
                    input = new
                    {
                        game_id = "All",
                        time_from = dayFrom.ToString("yyyy-MM-dd HH:mm:ss"),
                        time_to = dayTo.ToString("yyyy-MM-dd HH:mm:ss"),
                        page = page,
                        limit = limit,
                        user_tag = "Self",
                        game_cycle = "All",
                        order_type = "All"
                    }
                },
                query = BetRecordQueryText
            };
            return JsonConvert.SerializeObject(req);
        }

        /// <summary>
        /// The fields requested here match the properties of KrBetRecordItem and
        /// KrBetRecordPageData, so adding a field means changing both. The __typename fields and
        /// User.id have no matching property and are skipped when deserializing.
        /// </summary>
        private const string BetRecordQueryText =
            "query getPersonalLotteryGameRecord($input: PersonalLotteryGameRecordInputObj) {\n" +
            "  User {\n" +
            "    id\n" +
            "    personal_lottery_game_record_page(input: $input) {\n" +
            "      record {\n" +
            "        id\n" +
            "        game_id\n" +
            "        game_cycle_value\n" +
            "        bet_info\n" +
            "        game_type_name\n" +
            "        bet_balance_display\n" +
            "        result_balance_display\n" +
            "        order_status\n" +
            "        order_type\n" +
            "        create_time\n" +
            "        bet_count\n" +
            "        bet_multiple\n" +
            "        bet_mode\n" +
            "        __typename\n" +
            "      }\n" +
            "      page_data {\n" +
            "        current\n" +
            "        pages\n" +
            "        total\n" +
            "        __typename\n" +
            "      }\n" +
            "      __typename\n" +
            "    }\n" +
            "    __typename\n" +
            "  }\n" +
            "}\n";

        protected override List<PTBetRecord> ParsePage(string body)
        {
            var rtn = new List<PTBetRecord>();
            var reply = JsonConvert.DeserializeObject<KrBetRecordResponse>(body);
            // If any level of the nested reply is missing, both page fields reset to 0 and no
            // records are returned, so HasMorePages falls back to the base rule.
            var page = (reply != null && reply.data != null && reply.data.User != null)
                     ? reply.data.User.personal_lottery_game_record_page : null;
            if (page == null)
            {
                lastPageCurrent = 0;
                lastPageTotal = 0;
                return rtn;
            }
            // A missing page_data gives 0 for both values.
            lastPageCurrent = (page.page_data != null) ? page.page_data.current : 0;
            lastPageTotal = (page.page_data != null) ? page.page_data.pages : 0;

            if (page.record == null) return rtn;
            foreach (var it in page.record) rtn.Add(ConvertBetRecord(it));
            return rtn;
        }

        protected override bool HasMorePages(int pPageJustFetched, int pRecordsInPage, int pLimit)
        {
            // Compares page numbers directly. With pages = 3, page 2 gives 2 < 3, so it fetches
            // more; page 3 stops. When pages is 0, the base class decides.
            if (lastPageTotal > 0) return pPageJustFetched < lastPageTotal;
            return base.HasMorePages(pPageJustFetched, pRecordsInPage, pLimit);
        }

        /// <summary>
        /// Rebate is set to 0 and no NetOverride is given, so NetGain is Payout − Amount; for
        /// example, a bet of 10 with a result of 19.5 gives 9.5. The state is decided after Payout
        /// because some statuses fall back to it.
        /// </summary>
        private static PTBetRecord ConvertBetRecord(KrBetRecordItem it)
        {
            var rtn = new PTBetRecord();
            rtn.OrderId = it.id ?? "";
            rtn.Expect = (it.game_cycle_value ?? "").Trim();
            rtn.LotteryCode = it.game_id.ToString();
            rtn.PlayName = it.game_type_name ?? "";
            rtn.Content = it.bet_info ?? "";
            rtn.Amount = ParseMoney(it.bet_balance_display);
            rtn.Payout = ParseMoney(it.result_balance_display);
            rtn.Rebate = 0;
            rtn.State = StatusOf(it.order_status, rtn.Payout);

            DateTime bt;
            // create_time must match the pattern exactly. It is kept as given with no time-zone
            // conversion, and on failure BetTime stays DateTime.MinValue.
            if (DateTime.TryParseExact(it.create_time ?? "", "yyyy-MM-dd HH:mm:ss",
                                       CultureInfo.InvariantCulture, DateTimeStyles.None, out bt))
                rtn.BetTime = bt; // PT001 的 create_time 是本地時間

            rtn.Raw = "status=" + it.order_status
                    + " type=" + it.order_type
                    + " play=" + it.game_type_name
                    + " mode=" + it.bet_mode
                    + " count=" + it.bet_count.ToString()
                    + " multiple=" + it.bet_multiple.ToString();
            return rtn;
        }

        /// <summary>
        /// Null, empty or unparsable text gives 0, so a bad amount shows up as a zero bet or zero
        /// payout rather than an error.
        /// </summary>
        private static double ParseMoney(string s)
        {
            double d;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
            return 0;
        }

        private static BetRecordState StatusOf(string pStatus, double pPayout)
        {
            // Finished win and not-win map directly, the four waiting statuses map to Pending, and
            // the four cancel or reject statuses map to Canceled. OrderChangedBalance and any
            // unlisted status are judged by payout: above 0 is Win, so a payout of exactly 0 is
            // Lose.
            switch (pStatus ?? "")
            {
                case "OrderFinishWin": return BetRecordState.Win;
                case "OrderFinishNotWin": return BetRecordState.Lose;
                case "OrderWaitOpen":
                case "OrderWaitChangeBalance":
                case "OrderWaitChangeBalanceQueue":
                case "OrderWaitApproval":
                    return BetRecordState.Pending;
                case "OrderCancel":
                case "OrderRejected":
                case "OrderWaitReject":
                case "OrderWaitRejectQueue":
                    return BetRecordState.Canceled;
                case "OrderChangedBalance":
                    return (pPayout > 0) ? BetRecordState.Win : BetRecordState.Lose;
            }
            return (pPayout > 0) ? BetRecordState.Win : BetRecordState.Lose;
        }

        /// <summary>
        /// Page data from the last parsed page; 0 means not known.
        /// </summary>
        private int lastPageCurrent = 0;
        private int lastPageTotal = 0;
    }
}
