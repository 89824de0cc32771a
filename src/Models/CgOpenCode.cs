/*
 * Shape of a draw history reply nested as data, lottery_detail and draw_result_history. Each
 * history entry pairs a cycle id and issue with the drawn numbers, kept as separate strings rather
 * than one joined code.
 */
using System.Collections.Generic;

namespace Models
{
    public class CgOpenCode
    {
        public CgOpenCodeData data { get; set; }
    }

    public class CgOpenCodeData
    {
        public CgOpenCodeLotteryDetail lottery_detail { get; set; }
    }

    public class CgOpenCodeLotteryDetail
    {
        public IEnumerable<CgOpenCodeDrawResultHistory> draw_result_history { get; set; }
    }

    public class CgOpenCodeDrawResultHistory
    {
        public string cycle_id { get; set; }
        public string cycle_issue { get; set; }
        public IEnumerable<string> draw_result { get; set; }
    }
}
