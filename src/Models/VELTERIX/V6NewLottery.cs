/*
 * Lottery list in which each entry carries an id, a name and a pump rate.
 */
using System.Collections.Generic;

namespace Models.VELTERIX
{
    public class V6NewLottery
    {
        public IEnumerable<V6LotteryData> data { get; set; }
    }

    public class V6LotteryData
    {
        public string id { get; set; }
        public string name { get; set; }
        /// <summary>
        /// Bet limits appear as several min and max pairs: plain, trx, and web variants for the
        /// base, trx and cny amounts.
        /// </summary>
        public decimal amount_min { get; set; }
        public decimal trx_amount_min { get; set; }
        public decimal amount_max { get; set; }
        public decimal trx_amount_max { get; set; }
        public decimal web_amount_min { get; set; }
        public decimal web_amount_max { get; set; }
        public decimal web_trx_amount_min { get; set; }
        public decimal web_trx_amount_max { get; set; }
        public decimal web_cny_amount_min { get; set; }
        public decimal web_cny_amount_max { get; set; }
        public decimal pump_rate { get; set; }
    }
}
