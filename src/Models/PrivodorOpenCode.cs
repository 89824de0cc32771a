/*
 * Every level is a plain property, so any missing JSON level deserializes to null and callers
 * reach the draw data only through data and then LotteryGame. The current cycle gives its value,
 * its id and the previous cycle's result, while the history lists past cycles with their results
 * as lists of strings and open times as text.
 */
using System.Collections.Generic;

namespace Models
{
    /// <summary>
    /// Privodor draw reply, nested as data, LotteryGame.
    /// </summary>
    public class PrivodorOpenCode
    {
        public PrivodorOpenCodeData data { get; set; }
    }

    public class PrivodorOpenCodeData
    {
        public LotteryGame LotteryGame { get; set; }
    }

    public class LotteryGame
    {
        public lottery_cycle_now lottery_cycle_now { get; set; }
        public List<lottery_result_history> lottery_result_history { get; set; }
    }

    public class lottery_cycle_now
    {
        public string now_cycle_value { get; set; }
        public string now_cycle_id { get; set; }
        /// <summary>
        /// Previous cycle's result as separate strings, matching the element type used by
        /// game_result in the history entries.
        /// </summary>
        public List<string> last_cycle_game_result { get; set; }
        public string last_cycle_value { get; set; }
    }

    public class lottery_result_history
    {
        public string cycle_value { get; set; }
        public List<string> game_result { get; set; }
        public string open_time { get; set; }
    }
}
