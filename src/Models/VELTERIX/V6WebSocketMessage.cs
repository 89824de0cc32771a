/*
 * Push message shape: a send flag wraps a message with its type, block details, the current and
 * next period and the latest draw-number fields per lottery family. A series of V6IssueState
 * fields follows, each holding another period and next-period pair under its own key. Their names
 * follow the JSON keys one to one, so a differently named key leaves its property null.
 */
namespace Models.VELTERIX
{
    public class V6WebSocketMessage
    {
        public bool send { get; set; }
        public SocketMessage message { get; set; }
    }

    public class SocketMessage
    {
        public string type { get; set; }
        public string block_num { get; set; }
        public string block_hash { get; set; }
        public string created { get; set; }
        public string last5_num { get; set; }
        public string last10_6_num { get; set; }
        public string periods { get; set; }
        public string next_periods { get; set; }
        public string last_k3_num { get; set; }
        public string last_pk10_num { get; set; }
        public string last11_5_num { get; set; }
        public string last_tw5_num { get; set; }
        public string last_tw_pk10_num { get; set; }
        /// <summary>
        /// Each of these fields names its own JSON key but shares the V6IssueState shape, so adding
        /// a key only needs another field of this type.
        /// </summary>
        public V6IssueState tw_lottery_log { get; set; }
        public V6IssueState lottery_log103 { get; set; }
        public V6IssueState lottery_log303 { get; set; }
        public V6IssueState lottery_log503 { get; set; }
        public V6IssueState lottery_logs { get; set; }
        public V6IssueState lottery_log3s { get; set; }
        public V6IssueState lottery_log5s { get; set; }
        public V6IssueState lottery_log05 { get; set; }
        public V6IssueState lottery_log033 { get; set; }
        public V6IssueState lottery1_wsds { get; set; }
        public V6IssueState lottery3_wsds { get; set; }
        public V6IssueState lottery5_wsds { get; set; }
        public V6IssueState eth_lottery_log { get; set; }
        public V6IssueState eth_lottery_log01 { get; set; }
        public V6IssueState eth_lottery_log03 { get; set; }
        public V6IssueState eth_lottery_log05 { get; set; }
        public V6IssueState bsc_lottery_log { get; set; }
        public V6IssueState bsc_lottery_log01 { get; set; }
        public V6IssueState bsc_lottery_log03 { get; set; }
        public V6IssueState bsc_lottery_log05 { get; set; }
    }

    /// <summary>
    /// Period pair for one feed: the current period and the next one, both as strings.
    /// </summary>
    public class V6IssueState
    {
        public string periods { get; set; }
        public string next_periods { get; set; }
    }
}
