/*
 * Shape of an odds reply nested as data, lottery_detail and lottery_game_play_odds, where each
 * entry pairs a play name with a decimal odds value.
 */
using System.Collections.Generic;

namespace Models
{
    public class CgPrize
    {
        public CgPrizeData data { get; set; }
    }

    public class CgPrizeData
    {
        public CgPrizeLotteryDetail lottery_detail { get; set; }
    }

    public class CgPrizeLotteryDetail
    {
        public IEnumerable<CgPrizeGamePlayOdds> lottery_game_play_odds { get; set; }
    }

    public class CgPrizeGamePlayOdds
    {
        public string name { get; set; }
        public decimal odds { get; set; }
    }
}
