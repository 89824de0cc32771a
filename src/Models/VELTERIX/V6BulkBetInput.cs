/*
 * Bulk bet wrapper that sends several single-game bet requests at once, together with the bulk and
 * single replies.
 */
using System.Collections.Generic;

namespace Models.VELTERIX
{
    public class V6BulkBetInput
    {
        public List<V6BetInput> bet_contents { get; set; }
    }

    public class V6BulkBetResult
    {
        /// <summary>
        /// Lists of periods and block numbers, whereas the single-bet reply gives its period as one
        /// string.
        /// </summary>
        public List<string> periods { get; set; }
        public List<int> block_nums { get; set; }
        public int code { get; set; }
        public string message { get; set; }
    }

    public class V6BetResult
    {
        public string periods { get; set; }
        public int code { get; set; }
        public string message { get; set; }
    }
}
