/*
 * Plain shapes that Newtonsoft.Json fills from one page of the Dd bet-record reply. The paging
 * header's recordsFiltered count drives paging in DdBetRecordProvider. The provider maps each bet
 * row into a PTBetRecord.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Utility;

namespace IntelligentPlanning
{
    /// <summary>
    /// One reply page. recordsFiltered is the total the provider compares against page × limit to
    /// decide whether to fetch another page.
    /// </summary>
    public class DdBetRecordResponse
    {
        public int recordsFiltered { get; set; }
        public int recordsTotal { get; set; }
        public int draw { get; set; }
        public List<DdBetRecordItem> data { get; set; }
    }
    /// <summary>
    /// One bet row. The provider uses RealEarn as the net gain, and keeps the three fee fields only
    /// in the Raw note.
    /// </summary>
    public class DdBetRecordItem
    {
        public long ID { get; set; }
        public string SerialNumber { get; set; }
        public string IssueSerialNumber { get; set; }
        public int LotteryGameId { get; set; }
        public string LotteryName { get; set; }
        public int BetTypeCode { get; set; }
        public string BetTypeName { get; set; }
        public string Number { get; set; }
        public double Cost { get; set; }
        public double Prize { get; set; }
        public double EarnedAmount { get; set; }
        public double RealEarn { get; set; }
        public double ReturnAmount { get; set; }
        public double PlatformServiceFee { get; set; }
        public double AwardServiceFee { get; set; }
        public double AgentServiceFee { get; set; }
        /// <summary>Win/NoPrize/Cancel/RevokeWin/...</summary>
        public string State { get; set; }
        /// <summary>中文狀態:未中獎/中獎/已撤銷...</summary>
        public string StateStr { get; set; }
        public string CreateTime { get; set; }
        public string UnitStr { get; set; }
        public int Count { get; set; }
        public int Multiple { get; set; }
    }
}
