/*
 * Nested shapes that Newtonsoft.Json fills from the Kr GraphQL reply, following data → User →
 * personal_lottery_game_record_page, which holds the record list and page_data. Amounts and times
 * arrive as strings; KrBetRecordProvider converts them.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using Utility;

namespace IntelligentPlanning
{
    public class KrBetRecordResponse
    {
        public KrBetRecordData data { get; set; }
    }
    public class KrBetRecordData
    {
        public KrBetRecordUser User { get; set; }
    }
    public class KrBetRecordUser
    {
        public KrBetRecordPage personal_lottery_game_record_page { get; set; }
    }
    public class KrBetRecordPage
    {
        public List<KrBetRecordItem> record { get; set; }
        public KrBetRecordPageData page_data { get; set; }
    }
    /// <summary>
    /// current is the page just served and pages is the total page count. The provider stops once
    /// the fetched page number reaches pages.
    /// </summary>
    public class KrBetRecordPageData
    {
        public int current { get; set; }
        public int pages { get; set; }
        public int total { get; set; }
    }
    /// <summary>
    /// bet_balance_display and result_balance_display are text amounts that the provider parses;
    /// order_status decides the bet state.
    /// </summary>
    public class KrBetRecordItem
    {
        public string id { get; set; }
        public int game_id { get; set; }
        public string game_cycle_value { get; set; }
        public string bet_info { get; set; }
        public string game_type_name { get; set; }
        public string bet_balance_display { get; set; }
        public string result_balance_display { get; set; }
        public string order_status { get; set; }
        public string order_type { get; set; }
        public string create_time { get; set; }
        public int bet_count { get; set; }
        public int bet_multiple { get; set; }
        public string bet_mode { get; set; }
    }
}
