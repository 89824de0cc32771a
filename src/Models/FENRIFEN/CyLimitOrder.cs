/*
 * Order request and reply shapes. CyLimitOrder carries one bet's counts, amounts, game, number
 * text, issue and multiplier settings; the reply gives the red packet and balance figures and a
 * list of created orders with id and creation time.
 */
using System;
using System.Collections.Generic;

namespace Models.FENRIFEN
{
    public class CyLimitOrder
    {
        public int betCount { get; set; }
        public decimal betAmount { get; set; }
        public decimal bonusAmount { get; set; }
        public string lotteryID { get; set; }
        public string lotteryName { get; set; }
        public string gameID { get; set; }
        public string gameName { get; set; }
        public string betNum { get; set; }
        public string orgNum { get; set; }
        /// <summary>
        /// Several fields are stored as int flags or codes; only the text-based fields such as
        /// betNum and orgNum carry the number content.
        /// </summary>
        public string subID { get; set; }
        public string issueNO { get; set; }
        public int multiCount { get; set; }
        public int mode { get; set; }
        public decimal unit { get; set; }
        public int compress { get; set; }
        public int killDouble { get; set; }
    }

    public class CyLimitOrderResult
    {
        public decimal redPacketAmount { get; set; }
        public decimal balanceAmount { get; set; }
        public IEnumerable<Order> orders { get; set; }
    }

    public class Order
    {
        public string orderID { get; set; }
        public decimal balanceAmount { get; set; }
        /// <summary>
        /// An int here, while the reply's own redPacketAmount is a decimal.
        /// </summary>
        public int redPacketAmount { get; set; }
        public DateTime createTime { get; set; }
    }
}
