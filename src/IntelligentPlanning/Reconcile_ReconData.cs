/*
 * Data holders for reconciling local bets against platform bet records. PTBetRecord is one
 * platform row as the providers produce it, and ReconcilePlanRow is one local plan row.
 * ReconcileBetLine, ReconcileCell and ReconcilePeriodResult pair the two sides per bet and per
 * issue. ReconcileRunResult gathers the periods, balance points and totals of a run. The computed
 * members are NetGain, the period differences, AllOk and the one-line Summary.
 */
using System;
using System.Collections.Generic;
using Utility;

namespace IntelligentPlanning
{
    /// <summary>
    /// 對帳單一格子的兩邊數字。
    /// </summary>
    public class ReconcileCell
    {
        public string ZuKey = "";       // pl.x.x.x
        public bool Pending = false;    // 開獎中
        public double PtPayout = 0;     // 平台中獎回傳
        public double PtAmount = 0;     // 平台本金
        public double PtGain = 0;       // 平台淨盈虧（Payout + Rebate - Amount）
        public double GainDiff = 0;     // 本地 (Money*PLRate) − 平台淨盈虧
        public string OrderId = "";
    }

    /// <summary>
    /// 平台回傳的單筆注單。
    /// </summary>
    public class PTBetRecord
    {
        /// <summary>淨盈虧:撤單為 0;平台有給淨值就用,否則 派彩 + 回佣 − 本金。</summary>
        public double NetGain
        {
            // Canceled takes priority and gives 0 even when NetOverride is set. Otherwise a
            // provider-supplied NetOverride is used as is. Without one, Amount 10, Payout 19.5 and
            // Rebate 0.2 give 9.7.
            get
            {
                if (State == BetRecordState.Canceled) return 0;
                if (NetOverride.HasValue) return NetOverride.Value;
                return Payout + Rebate - Amount;
            }
        }

        public string OrderId = "";
        public string Expect = "";
        public string LotteryCode = "";
        public string PlayName = "";
        public string Content = "";
        public string PlayMethodId = "";
        public double Amount = 0;       // 本金
        public double Payout = 0;       // 中獎回傳
        public double Rebate = 0;       // 回佣
        public BetRecordState State = BetRecordState.Unknown;
        public DateTime BetTime = DateTime.MinValue;
        public string Raw = "";
        /// <summary>
        /// Null unless the provider has its own net figure; see NetGain.
        /// </summary>
        public double? NetOverride = null;
    }

    /// <summary>
    /// 一筆本地下注為單位的計畫列（一個 task 一個 FNName 一個 PlayMethodID）。
    /// </summary>
    public class ReconcilePlanRow
    {
        public string TaskName = "";
        public string Expect = "";
        public string FNName = "";
        public string Play = "";
        public string State = "";
        public bool IsCancel = false;
        public bool IsWait = false;
        public double Money = 0;
        public double Gain = 0;
        public string OrderIds = "";
        public string Content = "";
        public DateTime UploadTime = DateTime.MinValue;
        /// <summary>
        /// Platform play-method IDs tied to this local row; one row can carry several.
        /// </summary>
        public List<string> PlayMethodIds = new List<string>();
        public ConfigurationStatus.SCPlan Plan = null;

        /// <summary>對帳展開時用的 z後綴鍵。
        /// </summary>
        public string ZuKey = "";
    }

    /// <summary>
    /// Per-issue comparison of the local and platform sides. Both differences are platform minus
    /// local, so PtMoney 30 and LocalMoney 20 give a MoneyDiff of 10.
    /// </summary>
    public class ReconcilePeriodResult
    {
        /// <summary>平台本金總和 − 本地總投注</summary>
        public double MoneyDiff => PtMoney - LocalMoney;
        /// <summary>
        /// 平台淨盈虧 − 本地盈虧（淨盈虧 = 派彩 + 回佣 − 本金）。
        /// 見 <see cref="GainComparable"/>。
        /// </summary>
        public double GainDiff => PtGain - LocalGain;
        /// <summary>此期是否能做「盈虧」核對。</summary>
        public bool GainComparable = false;

        public string Expect = "";
        public int LocalCount = 0;
        public double LocalMoney = 0;
        public double LocalGain = 0;
        public int PtCount = 0;
        public double PtMoney = 0;
        public double PtGain = 0;
        public ReconcilePeriodStatus Status = ReconcilePeriodStatus.LocalOnly;
        public string Note = "";

        /// <summary>差異逐筆清單（OrderID、玩法、數字、雙邊本金/回傳）</summary>
        public List<string> Details = new List<string>();

        /// <summary>對帳報告 tab 用的「單注明細」表（每注一列,本地 vs PT 並排）</summary>
        public List<ReconcileBetLine> BetLines = new List<ReconcileBetLine>();
    }

    /// <summary>
    /// 對帳報告用的單注明細列,本地與平台兩邊並排。
    /// </summary>
    public class ReconcileBetLine
    {
        public string Expect = "";
        public string Play = "";
        public string Content = "";
        public bool HasLocal = false;
        public bool HasPt = false;
        public double LocalMoney = 0;
        public double LocalGain = 0;
        public double PtMoney = 0;     // 平台本金 (Amount)
        public double PtPayout = 0;    // 平台中獎回傳
        public double PtGain = 0;      // 平台淨盈虧 (Payout + Rebate − Amount)
        public string OrderId = "";
        public bool IsWait = false;     // 本地:計畫狀態 Wait
        public bool PtPending = false;  // 平台:開獎中
        public bool Pending = false;    // 本地或平台任一:未完成
        public bool IsOk = false;
        public string Status = "";
        public string MatchBy = "";     // 配對依據
        public bool Ambiguous = false;  // 同期同玩法多筆重複投注:配對可能與平台實際下注不一致
        public ReconcilePlanRow SourceRow = null; // 本地那邊對應到的計畫列
    }

    /// <summary>
    /// One point on the balance track. Expected is paired with HasExpected because a default 0
    /// cannot be told apart from a real expected balance of 0.
    /// </summary>
    public class ReconcileBalancePoint
    {
        public DateTime Time;
        public double Actual;
        public double Expected;
        public double PeriodGain;
        public double PendingMoney;
        public bool HasExpected;
        public string Expect = "";
    }

    /// <summary>
    /// Outcome of one reconciliation run. AllOk needs platform support, no platform error, no
    /// mismatched period and at least one period, so a run with nothing compared is not OK.
    /// </summary>
    public class ReconcileRunResult
    {
        public DateTime RunTime;
        public bool AllOk => PlatformSupported && (PlatformError == "") && MismatchCount == 0 && Periods.Count > 0;
        public string Summary
        {
            get
            {
                // Three forms. Without platform support, only local totals appear. On a platform
                // error, only the error appears. Otherwise it shows counts per status and the
                // platform-minus-local totals; for example, PtTotalMoney 120 and LocalTotalMoney
                // 100 show 20.
                if ( !PlatformSupported) 
                    return $"[{ RunTime:HH:mm:ss}] 平台未支援注單查詢, 僅本地統計+餘額軌跡: {Periods.Count} 期, 本地投注 {LocalTotalMoney:0.###}, 盈虧 {LocalTotalGain:0.###}";
                if (PlatformError != "") 
                    return $"[{ RunTime:HH:mm:ss}] 平台查詢失敗: {PlatformError}";
                var skip = ConfirmedSkipped > 0 ? $" (已核对略过{ConfirmedSkipped}期)" : "";
                    var line = $"[{ RunTime:HH:mm:ss}] 對帳 {Periods.Count} 期{skip}: ✅{OkCount} ❌{MismatchCount} ⏳{PendingCount} | 本地 {LocalBetCount} 笔 / 平台对应 {PtBetsInScope} 笔, 差额 投注 {PtTotalMoney - LocalTotalMoney:0.###}"
                             + $" / 盈亏 {PtTotalGain - LocalTotalGain:0.###}";
                    // Query details are appended only when no platform bet fell in scope, to help
                    // explain an empty platform side.
                    if (PtBetsInScope == 0 && !string.IsNullOrEmpty(PlatformQueryInfo))
                    {
                        line += " | 诊断: " + PlatformQueryInfo;
                    }

                    return line;
                
            }
        }

        public string PTName = "";
        public string Account = "";
        public string LotteryName = "";
        public bool PlatformSupported = false;
        public string PlatformError = "";
        public string PlatformQueryInfo = "";   // 查詢細節 — Summary 在平台無對應注單時附上
        public int PtRawCount = 0;
        public int LocalBetCount = 0;
        /// <summary>
        /// PtRawCount holds what the platform returned before filtering; this count holds only what
        /// remained after issue filtering.
        /// </summary>
        public int PtBetsInScope = 0;     // 平台回傳（已過濾期號）

        public double Tolerance = 0.001;

        public List<ReconcilePeriodResult> Periods = new List<ReconcilePeriodResult>();
        public List<ReconcileBalancePoint> BalancePoints = new List<ReconcileBalancePoint>();

        public double LocalTotalMoney = 0;
        public double LocalTotalGain = 0;
        public double PtTotalMoney = 0;
        public double PtTotalGain = 0;
        public int OkCount = 0;
        public int MismatchCount = 0;
        public int PendingCount = 0;
        public int ConfirmedSkipped = 0;   // 已核对略过期数(增量核对)
    }
}
