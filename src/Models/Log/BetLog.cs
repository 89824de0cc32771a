/*
 * Bet log entry with account, plan, lottery, play, issue, amounts and win and loss tallies, all
 * held as strings.
 */
using System.Collections.Generic;

namespace Models.Log
{
    public class BetLog
    {
        public string Account { get; set; }
        public string FnName { get; set; }
        public string LotteryName { get; set; }
        public string PlayName { get; set; }
        public string Expect { get; set; }
        public string ExpectId { get; set; }
        public string Cycle { get; set; }
        public string BetTime { get; set; }
        public string Money { get; set; }
        public string WinCount { get; set; }
        public string LoseCount { get; set; }
        /// <summary>
        /// Read-only with a fixed text value, so every entry reports the same action and no caller
        /// can change it.
        /// </summary>
        public string Action { get; } = "投注";
        public List<string> ShareNumberList { get; set; }
        public string SharePlanListData { get; set; }
        public string GJBTFN { get; set; }
    }
}
