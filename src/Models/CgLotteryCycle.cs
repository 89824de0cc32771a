/*
 * Shape of a reply whose only content is the current cycle's id and issue, reached through the
 * data, lottery_detail and now_cycle levels.
 */
namespace Models
{
    public class CgLotteryCycle
    {
        public CgLotteryCycleData data { get; set; }
    }

    public class CgLotteryCycleData
    {
        public CgLotteryCycleLotteryDetail lottery_detail { get; set; }
    }

    public class CgLotteryCycleLotteryDetail
    {
        public CgLotteryCycleNowCycle now_cycle { get; set; }
    }

    public class CgLotteryCycleNowCycle
    {
        public string cycle_id { get; set; }
        public string cycle_issue { get; set; }
    }
}
