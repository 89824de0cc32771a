/*
 * Defines the JSON shapes exchanged with the platform. Each response arrives in a CyResult
 * envelope with a success flag, error code, message and timestamp, and CyResult<T> adds the
 * payload in items. The payloads cover member info, the nested group config read for prizes, the
 * limit orders posted for bets and their result, transfers, and paged bill records.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace IntelligentPlanning.Models.FENRIFEN
{
    public class CyResult
    {
        public bool success { get; set; }
        public string errorCode { get; set; }
        public string errorMessage { get; set; }
        public long timestamp { get; set; }
    }

    public class CyResult<T> : CyResult
    {
        public T items { get; set; }
    }

    /// <summary>
    /// Values are implicit: Pending is 0, Success is 1 and Failed is 2, which is what a numeric
    /// status maps onto.
    /// </summary>
    public enum TransferStatus
    {
        /// <summary>
        /// 进行中
        /// </summary>
        Pending,

        /// <summary>
        /// 转账成功
        /// </summary>
        Success,

        /// <summary>
        /// 转账失败
        /// </summary>
        Failed
    }

    public class CyTransfer
    {
        /// <summary>
        /// 转账编号
        /// </summary>
        public string transferID { get; set; }

        /// <summary>
        /// 转账状态
        /// </summary>
        public TransferStatus status { get; set; }
    }

    public class CyMemberInfo
    {
        public string keyHints { get; set; }
        public string memberName { get; set; }
        public string memberNick { get; set; }
        public decimal balanceAmount { get; set; }


    }

    /// <summary>
    /// Read by GetPrize: groups hold secGroups, which hold games, and this maxMode is the
    /// lottery-wide value that becomes each order's mode.
    /// </summary>
    public class CyGroupConfig
    {
        public decimal maxMode { get; set; }
        public List<GroupDetail> groups { get; set; }
    }

    public class GroupDetail
    {
        public List<SecGroup> secGroups { get; set; }
    }

    public class SecGroup
    {
        public List<Game> games { get; set; }
    }

    /// <summary>
    /// minBonus, minMode and maxMode feed the prize formula minBonus × maxMode / minMode.
    /// </summary>
    public class Game
    {
        public string gameID { get; set; }
        public decimal minMode { get; set; }
        public decimal maxMode { get; set; }
        public decimal minBonus { get; set; }
    }

    /// <summary>
    /// Filled by BetsMain. betAmount is multiCount × betCount × unit, bonusAmount is the unit prize
    /// × unit, orgNum holds the bet string and betNum the same string LZ-compressed to Base64, and
    /// subID stays null when no positions were chosen.
    /// </summary>
    public class CyLimitOrder
    {
        public int betCount { get; set; }
        public decimal betAmount { get; set; }
        public decimal bonusAmount { get; set; }

        public string lotteryID { get; set; }

        /// <summary>
        /// 玩法id
        /// </summary>
        public string gameID { get; set; }

        public string orgNum { get; set; }
        public string betNum { get; set; }


        public string issueNO { get; set; }
        public int multiCount { get; set; }
        public int mode { get; set; }
        public decimal unit { get; set; }
        public int compress { get; set; }
        public int killDouble { get; set; }
        public string subID { get; set; }
    }

    public class CyLimitOrderResult
    {
        public string orderNO { get; set; }
        public decimal creditAmount { get; set; }
        public decimal debitAmount { get; set; }
        public DateTime creatTime { get; set; }
    }


    /// <summary>
    /// One page of bill records, with the total count and the paging fields.
    /// </summary>
    public class CyBillsResult
    {
        public List<CyBillRecord> records { get; set; }
        public int count { get; set; }
        public int pageNO { get; set; }
        public int totalPage { get; set; }
        public int pageSize { get; set; }
    }

    public class CyBillRecord
    {

        /// <summary>
        /// 后台账变流水号
        /// </summary>
        [JsonProperty("billSequenceId")]
        public string SequenceId { get; set; }

        /// <summary>
        /// 交易发生时间, "2024-07-31T23:15:20",
        /// </summary>
        [JsonProperty("triggerTime")]
        public string TriggerTime { get; set; }

        /// <summary>
        /// Only codes 15 and 18 have names here; the other codes listed below have no member.
        /// </summary>
        public enum EEntries
        {
            /// <summary>
            /// 投注
            /// </summary>
            Bet = 15,

            /// <summary>
            /// 中奖
            /// </summary>
            Bonus = 18
        }

        /// <summary>
        /// 资金类型: 15投注,16撤单返还,17派奖返还,18中奖派奖,19个工返水,20活动奖励,21体育返水,
        /// 22电子返水,23分红日薪,24代理日薪,25团队万能金,26月俸禄,27彩票返水,29俸禄,
        /// 30下注退款,17629744 追号停止返奖,31代理返点,32充值,38提现,41提现手续费,51账户转账,72契约
        /// </summary>
        public EEntries Entries
        {
            get => entries;
            // Setting Entries also sets isBonus, so the flag follows the latest value and is true
            // only for Bonus (18).
            set
            {
                isBonus = value == EEntries.Bonus;
                entries = value;
            }
        }

        private EEntries entries;

        /// <summary>
        /// 彩票编号（如不属于彩票账变，则为空）
        /// </summary>
        public int? lotteryId { get; set; }

        /// <summary>
        /// 彩票名称（如不属于彩票账变，则为空）
        /// </summary>
        [JsonProperty("lotteryName")]
        public string LotteryName { get; set; }

        /// <summary>
        /// 订单编号
        /// </summary>
        [JsonProperty("orderNO")]
        public string OrderNO { get; set; }

        /// <summary>
        /// Private and without JsonProperty, so Json.NET neither reads nor writes it; only the
        /// Entries setter changes it.
        /// </summary>
        private bool isBonus { get; set; }

        /// <summary>
        /// 账变订单金额 正数为增加， 负数为减少
        /// </summary>
        [JsonProperty("orderAmount")]
        public decimal OrderAmount
        {
            get
            {
                return _oA;
            }
            set => _oA = value;
        }

        /// <summary>
        /// Backing store for OrderAmount, which the getter returns unchanged.
        /// </summary>
        private decimal _oA { get; set; }
    }
}
