/*
 * Fetches V6 bet records one day at a time through a query-string URL carrying a date filter, page
 * and limit, and converts each item into a PTBetRecord. ParsePage decodes the reply through
 * V6Helper, stores per_page in lastPerPage, and throws when missing data comes with a nonzero
 * code. HasMorePages then uses the lastPerPage of the page just parsed.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using Utility;

namespace IntelligentPlanning
{
    public class V6BetRecordProvider : BetRecordProviderBase
    {
        protected override bool QueryPerDay { get { return true; } }

        protected override string BuildQueryUrl(PTBase pt, ConfigurationStatus.LotteryType pType,
                                                DateTime dayFrom, DateTime dayTo, int page, int limit)
        {
            // The filter is a small JSON object with a from~to range by date only. It is
            // percent-escaped as a whole, while page and limit are appended as plain numbers.
            var filters = "{\"bet_time_dr\":\"" + dayFrom.ToString("yyyy-MM-dd") + "~" + dayTo.ToString("yyyy-MM-dd") + "\"}";
            return pt.GetBetRecordLine(pType) + "?filters=" + Uri.EscapeDataString(filters)
                 + "&page=" + page + "&limit=" + limit;
        }

        protected override List<PTBetRecord> ParsePage(string body)
        {
            var reply = V6Helper.DecodeResult<V6BetRecordList>(body);
            var rtn = new List<PTBetRecord>();
            // A null decode resets lastPerPage to 0 and returns no records, so paging falls back
            // to the base rule.
            if (reply == null)
            {
                lastPerPage = 0;
                return rtn;
            }
            // code!=="0" 時 Data = JSON 字串字面值而非物件 → DecodeResult 反序列化為 null。
            // 若此刻 reply.code 是錯誤碼，代表那是錯誤訊息而非真的空結果；要拋出讓對帳報告
            // 的「呼叫平台失敗」分支接手，避免誤判成「對帳期間平台沒有任何注單記錄」。
            if (reply.data == null)
            {
                lastPerPage = 0;
                if (!string.IsNullOrEmpty(reply.code) && reply.code != "0")
                    throw new Exception("平台回應 code=" + reply.code);
                return rtn;
            }
            lastPerPage = reply.per_page;
            foreach (var it in reply.data) rtn.Add(ConvertBetRecord(it));
            return rtn;
        }

        protected override bool HasMorePages(int pPageJustFetched, int pRecordsInPage, int pLimit)
        {
            // A full page suggests more: with per_page 20, a page of 20 rows asks for the next
            // page and a page of 19 stops. If the total is an exact multiple of per_page, the last
            // request returns no rows.
            if (lastPerPage > 0) return pRecordsInPage >= lastPerPage; // 本頁滿額→可能還有下一頁
            return base.HasMorePages(pPageJustFetched, pRecordsInPage, pLimit);
        }

        /// <summary>
        /// Rebate is set to 0 and no NetOverride is given, so NetGain is Payout − Amount.
        /// </summary>
        private static PTBetRecord ConvertBetRecord(V6BetRecordItem it)
        {
            var rtn = new PTBetRecord();
            rtn.OrderId = it.id.ToString();
            rtn.Expect = V6Helper.FormatExpect(it.periods ?? "");
            rtn.LotteryCode = it.game_id.ToString();

            if (it.bet_content != null && it.bet_content.bet_content != null)
            {
                rtn.PlayName = it.bet_content.bet_content.rule_full_name ?? "";
                rtn.Content = it.bet_content.bet_content.bet_content ?? "";
                rtn.Amount = it.bet_content.bet_content.bet_amount;
                if (it.bet_content.bet_content.rule_id.HasValue)
                    rtn.PlayMethodId = it.bet_content.bet_content.rule_id.Value.ToString(CultureInfo.InvariantCulture);
            }
            // 本金:rule_full_name 來自規則記錄但 bet_amount 是真實投注;若內層金額解不出來,退回頂層 bet_amount。
            if (rtn.Amount <= 0) rtn.Amount = it.bet_amount;

            rtn.Payout = it.payout_amount;
            rtn.Rebate = 0;
            // An unsettled bet is Pending. Settled status 2 is Win and status 4 is Lose. Any other
            // settled status is Win only when payout is above 0.
            if (!it.settled)
                rtn.State = BetRecordState.Pending;
            else if (it.status == 2)
                rtn.State = BetRecordState.Win;
            else if (it.status == 4)
                rtn.State = BetRecordState.Lose;
            else
                rtn.State = (it.payout_amount > 0) ? BetRecordState.Win
                                                   : BetRecordState.Lose;

            DateTime bt;
            // Parsed with the current culture and RoundtripKind. A value carrying a zone or Z is
            // shifted to local time, and a failed parse leaves BetTime at DateTime.MinValue.
            if (DateTime.TryParse(it.created, null, DateTimeStyles.RoundtripKind, out bt))
                rtn.BetTime = bt.ToLocalTime();

            // platform_rate_amount / merchant_rate_amount 是平台套利金(套利模式抽走的),
            // 只記入備註,避免使用者看到報告數字與平台介面不符而疑惑。
            string fee = "";
            // The fee part is added only when either rate amount is present; a missing one is
            // printed as 0.
            if (it.platform_rate_amount.HasValue || it.merchant_rate_amount.HasValue)
                fee = " fee=" + (it.platform_rate_amount ?? 0).ToString() + "/" + (it.merchant_rate_amount ?? 0).ToString();
            rtn.Raw = "bill_no=" + it.bill_no
                    + " game=" + it.game_name
                    + " status=" + it.status
                    + " settled=" + it.settled.ToString()
                    + " net=" + it.net_amount.ToString()
                    + " topBet=" + it.bet_amount.ToString()
                    + fee
                    + " periods=" + it.periods;
            return rtn;
        }

        /// <summary>
        /// per_page from the last parsed page; 0 means not known, and the base rule decides paging.
        /// </summary>
        private int lastPerPage = 0;
    }
}
