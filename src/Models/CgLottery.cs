/*
 * Shape of a lottery list reply in which each lottery holds an id, a code, a name and its tables.
 * Each table carries a minimum and maximum bet as decimals and keeps its update time as an
 * unparsed string.
 */
using System.Collections.Generic;

namespace Models
{
    public class CgLottery
    {
        public CgLotteryData data { get; set; }
    }

    public class CgLotteryData
    {
        public IEnumerable<CgLotteryInfo> lotteries { get; set; }
    }

    public class CgLotteryInfo
    {
        public string id { get; set; }
        public string code { get; set; }
        public string name { get; set; }
        public IEnumerable<CgLotteryTableInfo> tables { get; set; }
    }

    public class CgLotteryTableInfo
    {
        public string table_id { get; set; }
        public decimal bet_min { get; set; }
        public decimal bet_max { get; set; }
        public string updated_at { get; set; }
    }
}
