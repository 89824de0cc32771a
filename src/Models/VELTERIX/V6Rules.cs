/*
 * Rule catalog arranged as a tree of categories, then teams, then rules. Each rule holds its
 * names, example, description, odds, win text and active flag. It also holds the extra pump
 * settings and solo bet settings and a set of maximum amounts.
 */
using System.Collections.Generic;

namespace Models.VELTERIX
{
    public class V6Rules
    {
        public IEnumerable<V6RuleData> data { get; set; }
    }

    public class V6RuleData
    {
        public string name { get; set; }
        public IEnumerable<V6RuleTeam> team { get; set; }
    }

    public class V6RuleTeam
    {
        public string name { get; set; }
        public IEnumerable<V6RuleDetail> rule { get; set; }
    }

    public class V6RuleDetail
    {
        public string id { get; set; }
        public string name { get; set; }
        public string full_name { get; set; }
        public decimal bets_all { get; set; }
        public string example { get; set; }
        public string desc { get; set; }
        /// <summary>
        /// Odds and bets_win_maybe stay strings, while bets_all is a decimal.
        /// </summary>
        public string odds { get; set; }
        public string bets_win_maybe { get; set; }
        public bool allow_extra_pump { get; set; }
        public decimal extra_pump_rate { get; set; }
        public int solo_bets { get; set; }
        public bool active { get; set; }
        public decimal amount_max { get; set; }
        public decimal amount_max_trx { get; set; }
        public decimal amount_max_cny { get; set; }
        /// <summary>
        /// Solo limits mirror amount_max and its currency variants; solo_bets is kept as an
        /// integer.
        /// </summary>
        public decimal solo_amount_max { get; set; }
        public decimal solo_amount_max_trx { get; set; }
        public decimal solo_amount_max_cny { get; set; }
    }
}
