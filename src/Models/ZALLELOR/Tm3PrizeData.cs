/*
 * Prize settings for one lottery. They include the identity, type and status, the top prize
 * levels, a rebate range and the method trees, plus challenge, fee and plan fields.
 */
using System.Collections.Generic;

namespace Models.ZALLELOR
{
    public class Tm3PrizeData
    {
        public string lottery_id { get; set; }
        public string lottery_ident { get; set; }
        public string lottery_name { get; set; }
        public string lottery_type { get; set; }
        public string lottery_special { get; set; }
        public bool lottery_status { get; set; }
        public Tm3PrizeLevel top_user_prize_level { get; set; }
        public decimal rebate_down { get; set; }
        public decimal rebate_up { get; set; }
        /// <summary>
        /// The bz and pk lists each hold a tree of PrizeDetail, PrizeChild and PrizeChild2 nodes,
        /// so a method lookup walks three levels.
        /// </summary>
        public PrizeMethod methods { get; set; }
        public decimal challenge_rate { get; set; }
        public string challenge_bonus { get; set; }
        public string default_method { get; set; }
        public decimal project_fee_rate { get; set; }
        public string plan_task_name { get; set; }
    }

    /// <summary>
    /// The same bz and pk names appear on PrizeMethod, there as method lists.
    /// </summary>
    public class Tm3PrizeLevel
    {
        public decimal bz { get; set; }
        public decimal pk { get; set; }
    }

    public class PrizeMethod
    {
        public List<PrizeDetail> bz { get; set; }
        public List<PrizeDetail> pk { get; set; }
    }

    public class PrizeDetail
    {
        public string id { get; set; }
        public string name { get; set; }
        public List<PrizeChild> child { get; set; }
    }

    public class PrizeChild
    {
        public string id { get; set; }
        public string name { get; set; }
        public List<PrizeChild2> child { get; set; }
    }

    /// <summary>
    /// Leaf node with an ident, prize levels paired by position with their names, a disabled flag
    /// and a maximum bet count.
    /// </summary>
    public class PrizeChild2
    {
        public string id { get; set; }
        public string name { get; set; }
        public string ident { get; set; }
        public List<decimal> prize_level { get; set; }
        public List<string> prize_level_name { get; set; }
        public bool disabled { get; set; }
        public int max_bet_num { get; set; }
    }
}
