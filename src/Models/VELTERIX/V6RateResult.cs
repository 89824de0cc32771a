/*
 * Rate reply that holds one data block of rates.
 */
namespace Models.VELTERIX
{
    public class V6RateResult
    {
        public RateData data { get; set; }
    }

    public class RateData
    {
        /// <summary>
        /// Every field is nullable, so a null or missing JSON value stays null rather than reading
        /// as zero.
        /// </summary>
        public decimal? real_rate { get; set; }
        public int? lott_odds { get; set; }
        public int? cfc_id { get; set; }
        public decimal? slot_rate { get; set; }
        public decimal? live_rate { get; set; }
        public decimal? sport_rate { get; set; }
        public decimal? poker_rate { get; set; }
        public decimal? lottery_rate { get; set; }
        public decimal? fish_rate { get; set; }
        public decimal? esport_rate { get; set; }
    }
}
