/*
 * Bet request for one game: an auto type, a game id, a currency code, the bet contents and the
 * multiplier steps. Each content names a rule, the bet text, the unit amount, the bet count and
 * the bet amount, plus a solo flag and a minimum single-bet bonus.
 */
using System.Collections.Generic;

namespace Models.VELTERIX
{
    public class V6BetInput
    {
        public string auto_type { get; set; }
        public int game_id { get; set; }
        public int currency { get; set; }
        public List<V6BetContent> bet_contents { get; set; }
        public List<V6BetMultiple> bet_multiple { get; set; }
    }

    public class V6BetContent
    {
        public string rule_id { get; set; }
        public string bet_content { get; set; }
        public decimal amount_unit { get; set; }
        public int bets_nums { get; set; }
        /// <summary>
        /// Held as a string here, while V6BetMultiple stores its multiple as an int.
        /// </summary>
        public string multiple { get; set; }
        public decimal bet_amount { get; set; }
        public bool solo { get; set; }
        public decimal min_single_bet_bonus { get; set; }
    }
    public class V6BetMultiple
    {
        public decimal bet_amount { get; set; }
        public int multiple { get; set; }
    }
}
