/*
 * Keeps the state of one betting plan record and of the account that owns it, and converts those
 * records to and from delimited text. SCPlan packs its fields into an '&'-joined row for the local
 * plan list or a ','-joined 29-field row for sharing, and reads them back by position. It derives
 * code counts, multipliers and stake money from its dictionaries, with AutoTimes walking a
 * multiplier list by the step index kept in AutoTimesDic. SCTimesCount and SCPlan.ReplaceTimesDic
 * scale multipliers by the process-wide factor Class11.int_10 under the mode Class11.int_11.
 * SCAccountData turns account, login and payment strings into display text and flags, and
 * GJBTScheme reads and writes multiplier-scheme file text, with a transform that depends on the
 * account held in Class11.scaccountData_0.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public partial class SCPlan
        {
            /// <summary>
            /// State is tested with Contains against these markers, so one state string can match
            /// several of them; YesString is what CheckPlanStringIsWIn searches for.
            /// </summary>
            public string YesString = "中";

            /// <summary>
            /// NoString is compared by equality, not Contains, with FNAutoStateDic entries in
            /// FNAutoIsError.
            /// </summary>
            public string NoString = "挂";

            /// <summary>
            /// Searched for in State by CheckPlanStringIsNoOpen.
            /// </summary>
            public string NoOpenString = "未开";

            /// <summary>
            /// Searched for in State by CheckPlanIsWait.
            /// </summary>
            public string WaitString = "待开";

            /// <summary>
            /// Holds the same text as the literal that the LoadPlanListData setter compares State
            /// with to set IsCancel, so the two must change together.
            /// </summary>
            public string CancelString = "撤";

            /// <summary>
            /// When State contains this marker, CheckPlanStringIsTXFFCCH returns true and method_0
            /// returns false.
            /// </summary>
            public string TXFFCCHString = "重号";

            public ConfigurationStatus.BetsScheme SchemeInfo = null;

            /// <summary>
            /// The field order of this row is its stored format, and the setter reads the same
            /// positions. New fields must therefore be appended after ReconcileData and never
            /// inserted. The row now has 36 fields, but the setter accepts 30 or more, so rows that
            /// lack the last six still load.
            /// </summary>
            public string LoadPlanListData
            {
                get
                {
                    // Index 3 carries CurrentExpect, and the setter writes it back to both
                    // BeginExpect and EndExpect. The four trailing strings are replaced by empty
                    // text when null, so a null never reaches smethod_95 and the row keeps its
                    // length.
                    List<string> list = new List<string>
                {
                    UploadTime.ToString("yyyy-MM-dd HH:mm:ss"),
                    LotteryName,
                    LotteryID,
                    CurrentExpect,
                    FNName,
                    ParentFNName,
                    IsViewFNEncrypt.ToString(),
                    FNCHType,
                    PlayType,
                    PlayName,
		            RXWZListString,
                    RXZJ,
                    Number.ToString(),
		            TimesListString,
                    AutoTimesString.ToString(),
		            FBListString,
                    FNGainString,
                    FNMNGainString,
                    FNMoneyString,
                    FNMNMoneyString,
                    Money.ToString(),
                    AutoTotalMode.ToString(),
                    AutoWinCount.ToString(),
                    Gain.ToString(),
                    IsMNBets.ToString(),
                    State,
                    Code,
                    Class1.smethod_95(NumberList, ";"),
                    IsTXFFCCH.ToString(),
		            mixPrize,
                    Unit.ToString(),
                    ((int)UnitType).ToString(),
                    MultiPosScaledPrizes ?? "",
                    MultiPosSubFailures ?? "",
                    OrderIds ?? "",
                    ReconcileData ?? ""
                };
                    return Class1.smethod_95(list, "&");
                }
                set
                {
                    // Uses the same '&' separator that the getter hands to smethod_95, and then
                    // reads the result by position.
                    List<string> list = Class1.smethod_86(value, "&", -1);
                    // A row with fewer than 30 parts is ignored entirely and leaves the plan
                    // unchanged.
                    if (list.Count >= 30)
                    {
                        // The Convert calls for indices 0 to 28 run outside the try block below. A
                        // malformed value there throws out of the setter after the earlier fields
                        // have already been assigned.
                        UploadTime = Convert.ToDateTime(list[0]);
                        LotteryName = list[1];
                        LotteryID = list[2];
                        BeginExpect = (EndExpect = list[3]);
                        FNName = list[4];
                        ParentFNName = list[5];
                        IsViewFNEncrypt = Convert.ToBoolean(list[6]);
                        FNCHType = list[7];
                        PlayType = list[8];
                        PlayName = list[9];
                        RXWZListString = list[10];
                        RXZJ = list[11];
                        Number = Convert.ToInt32(list[12]);
                        TimesListString = list[13];
                        AutoTimesString = list[14];
                        FBListString = list[15];
                        FNGainString = list[16];
                        FNMNGainString = list[17];
                        FNMoneyString = list[18];
                        FNMNMoneyString = list[19];
                        Money = Convert.ToDouble(list[20]);
                        AutoTotalMode = Convert.ToDouble(list[21]);
                        AutoWinCount = Convert.ToDouble(list[22]);
                        Gain = Convert.ToDouble(list[23]);
                        IsMNBets = Convert.ToBoolean(list[24]);
                        State = list[25];
                        Code = list[26];
                        // Cycle and CurrentCycle are not stored in the row; every load resets both
                        // to 1.
                        Cycle = (CurrentCycle = 1);
                        // Index 27 is NumberList, nested with ';' inside the '&' row, the same way
                        // the getter wrote it.
                        NumberList = Class1.smethod_86(list[27], ";", -1);
                        IsTXFFCCH = Convert.ToBoolean(list[28]);
		                // Index 29 is the last field that every accepted row has. The block below
		                // reads Unit and UnitType from indices 30 and 31 when present. Otherwise
		                // it derives both from Money as round(-log10(Money)): 0.01 gives 2, while
		                // 5 gives -1, so it retries with 2.5 and gets 0. A result outside 0 to 4
		                // leaves both unchanged.
		                mixPrize = list[29];
                        // 兼容旧数据：索引30、31为单位，旧方案没有时由金额推算
                        try { if (list.Count >= 32) { int parsedFu; if (int.TryParse(list[30], out parsedFu)) { Unit = parsedFu; } int parsedUnit; if (int.TryParse(list[31], out parsedUnit) && parsedUnit >= 0 && parsedUnit <= 4) { UnitType = (ConfigurationStatus.SCUnitType)parsedUnit; } } else if (Money > 0 && !double.IsNaN(Money) && !double.IsInfinity(Money)) { int derivedUnitType = (int)Math.Round(-Math.Log10(Money)); if (derivedUnitType < 0 || derivedUnitType > 4) { derivedUnitType = (int)Math.Round(-Math.Log10(Money/2.0)); } if (derivedUnitType >= 0 && derivedUnitType <= 4) { Unit = derivedUnitType; UnitType = (ConfigurationStatus.SCUnitType)derivedUnitType; } }
                            // Each optional trailing field is read only when the row is long
                            // enough. A 33-part row fills MultiPosScaledPrizes and leaves the
                            // other three at their previous values. The empty catch below swallows
                            // any failure here, including failures in the unit parsing.
                            if (list.Count >= 33) { MultiPosScaledPrizes = list[32] ?? ""; }
                            if (list.Count >= 34) { MultiPosSubFailures = list[33] ?? ""; }
                            if (list.Count >= 35) { OrderIds = list[34] ?? ""; }
                            if (list.Count >= 36) { ReconcileData = list[35] ?? ""; }
                        } catch (Exception) { }
                        // This only ever sets IsCancel; any other state leaves a flag that was
                        // already set in place.
                        if (State == "撤")
                        {
                            IsCancel = true;
                        }
                    }
                }
            }

            /// <summary>
            /// Sharing format with exactly 29 ','-joined fields. Compared with LoadPlanListData it
            /// drops ParentFNName, IsViewFNEncrypt and mixPrize, moves Unit and UnitType ahead of
            /// Money, and carries ShareNumberList instead of NumberList.
            /// </summary>
            public string SharePlanListData
            {
                get
                {
                    List<string> list = new List<string>();
                    list.Add(UploadTime.ToString("yyyy-MM-dd HH:mm:ss"));
                    list.Add(LotteryName);
                    list.Add(LotteryID);
                    list.Add(CurrentExpect);
                    list.Add(FNName);
                    list.Add(FNCHType);
                    list.Add(PlayType);
                    list.Add(PlayName);
                    list.Add(RXWZListString);
                    list.Add(RXZJ);
                    list.Add(Number.ToString());
                    list.Add(TimesListString);
                    list.Add(AutoTimesString.ToString());
                    list.Add(FBListString);
                    list.Add(FNGainString);
                    list.Add(FNMNGainString);
                    list.Add(FNMoneyString);
                    list.Add(FNMNMoneyString);
                    list.Add(Unit.ToString());
                    list.Add(((int)UnitType).ToString());
                    list.Add(Money.ToString());
                    list.Add(AutoTotalMode.ToString());
                    list.Add(AutoWinCount.ToString());
                    list.Add(Gain.ToString());
                    list.Add(IsMNBets.ToString());
                    list.Add(State);
                    list.Add(Code);
                    list.Add(Class1.smethod_95(ShareNumberList, ";"));
                    list.Add(IsTXFFCCH.ToString());
                    return Class1.smethod_95(list, ",");
                }
                set
                {
                    // Only a row of exactly 29 parts is read; any other count leaves the plan
                    // untouched without an error.
                    List<string> list = Class1.smethod_86(value, ",", -1);
                    if (list.Count == 29)
                    {
                        UploadTime = Convert.ToDateTime(list[0]);
                        LotteryName = list[1];
                        LotteryID = list[2];
                        BeginExpect = (EndExpect = list[3]);
                        FNName = list[4];
                        FNCHType = list[5];
                        PlayType = list[6];
                        PlayName = list[7];
                        RXWZListString = list[8];
                        RXZJ = list[9];
                        Number = Convert.ToInt32(list[10]);
                        TimesListString = list[11];
                        AutoTimesString = list[12];
                        FBListString = list[13];
                        FNGainString = list[14];
                        FNMNGainString = list[15];
                        FNMoneyString = list[16];
                        FNMNMoneyString = list[17];
                        // Unlike the LoadPlanListData setter, Unit and UnitType are parsed with
                        // Convert here. A non-numeric value throws, and UnitType is cast without a
                        // range check.
                        Unit = Convert.ToInt32(list[18]);
                        UnitType = (ConfigurationStatus.SCUnitType)Convert.ToInt32(list[19]);
                        Money = Convert.ToDouble(list[20]);
                        AutoTotalMode = Convert.ToDouble(list[21]);
                        AutoWinCount = Convert.ToDouble(list[22]);
                        Gain = Convert.ToDouble(list[23]);
                        IsMNBets = Convert.ToBoolean(list[24]);
                        State = list[25];
                        Code = list[26];
                        Cycle = (CurrentCycle = 1);
                        ShareNumberList = Class1.smethod_86(list[27], ";", -1);
                        IsTXFFCCH = Convert.ToBoolean(list[28]);
                        // The four gain and money strings and IsMNBets read above are overwritten.
                        // A plan loaded from a shared row therefore starts with those strings
                        // empty and IsMNBets false, whatever the row held.
                        FNGainString = "";
                        FNMNGainString = "";
                        FNMoneyString = "";
                        FNMNMoneyString = "";
                        IsMNBets = false;
                    }
                }
            }

            public bool IsTXFFCCH = false;

            public int FNLG = 0;

            public int FNLGMax = 0;

            public int FNLZ = 0;

            public int FNLZMax = 0;

            /// <summary>
            /// Each entry holds '|'-separated parts: part 0 is the code text that GetPTNumberList
            /// returns, and part 1 is overwritten with Mode by ReplaceNumberListMode.
            /// </summary>
            public List<string> NumberList = new List<string>();

            public bool addShare = false;

            public Dictionary<string, double> FNAutoGainDic = new Dictionary<string, double>();

            /// <summary>
            /// GetTotalFNGain sums dictionary_0 when pIsMN is false and dictionary_1 when it is
            /// true. GetTotalFNMoney sums dictionary_2 and FNMNMoneyDic the same way.
            /// </summary>
            public Dictionary<string, double> dictionary_0 = new Dictionary<string, double>();

            public Dictionary<string, double> dictionary_1 = new Dictionary<string, double>();

            public Dictionary<string, double> dictionary_2 = new Dictionary<string, double>();

            public Dictionary<string, double> FNMNMoneyDic = new Dictionary<string, double>();

            /// <summary>
            /// Read by FNAutoIsError; a key missing here makes that call throw
            /// KeyNotFoundException.
            /// </summary>
            public Dictionary<string, string> FNAutoStateDic = new Dictionary<string, string>();

            public Dictionary<string, int> TJBZCountDic = new Dictionary<string, int>();

            /// <summary>
            /// AutoTimes and GetTimes read this under the key from GetTimesKey. ReplaceTimesDic
            /// rebuilds it from FollowBetsTimesDic, scaled by Class11.int_10.
            /// </summary>
            public Dictionary<string, List<double>> TimesDic = new Dictionary<string, List<double>>();

            public Dictionary<string, List<double>> FollowBetsTimesDic = new Dictionary<string, List<double>>();

            /// <summary>
            /// Read by method_1 under the same GetTimesKey key as TimesDic.
            /// </summary>
            public Dictionary<string, ConfigurationStatus.FBType> FBDic = new Dictionary<string, ConfigurationStatus.FBType>();

            /// <summary>
            /// Stored at index 24 of both row formats; method_0 treats a set flag as true whatever
            /// the stake is.
            /// </summary>
            public bool IsMNBets = false;

            public bool IsNull = false;

            /// <summary>
            /// These four strings are stored verbatim at indices 32 to 35 of LoadPlanListData.
            /// FNNumber reads MultiPosSubFailures as a comma list of integer positions to leave out
            /// of the code count.
            /// </summary>
            public string MultiPosScaledPrizes = "";
            public string MultiPosSubFailures = "";
            public string OrderIds = "";
            public string ReconcileData = "";

            public ConfigurationStatus.SCPlan SourcePlan = null;

            public bool BetSuccess = true;

            public string ParentFNName = "";

            public bool IsViewFNEncrypt = false;

            /// <summary>
            /// These checks call Contains on State, so a null State makes each of them throw
            /// NullReferenceException.
            /// </summary>
            public bool CheckPlanStringIsWIn()
            {
                return State.Contains(YesString);
            }

            public bool CheckPlanStringIsNoOpen()
            {
                return State.Contains(NoOpenString);
            }

            public bool CheckPlanStringIsTXFFCCH()
            {
                return State.Contains(TXFFCCHString);
            }

            public bool CheckPlanIsWait()
            {
                return State.Contains(WaitString);
            }

            /// <summary>
            /// Returns false when Configuration.IsHideMNBets is set or State carries the TXFFCCH
            /// marker. Otherwise it returns true when IsMNBets is set or the current stake is zero.
            /// A zero stake occurs, for example, when the multiplier at the current step is -1 and
            /// pIsConvert turns it into 0.
            /// </summary>
            public bool method_0(string pZuKey = "", bool pIsConvert = true)
            {
                if (Class11.scaccountData_0.Configuration.IsHideMNBets)
                {
                    return false;
                }
                if (CheckPlanStringIsTXFFCCH())
                {
                    return false;
                }
                return IsMNBets || AutoMoney(pZuKey, pIsConvert) == 0.0;
            }

            /// <summary>
            /// Rewrites part 1 of every NumberList entry with Mode, in place. Each entry must yield
            /// at least two parts from smethod_86, or list[1] throws ArgumentOutOfRangeException.
            /// </summary>
            public void ReplaceNumberListMode()
            {
                for (int i = 0; i < NumberList.Count; i++)
                {
                    string text = NumberList[i];
                    List<string> list = Class1.smethod_86(text, "|", -1);
                    list[1] = Mode.ToString();
                    NumberList[i] = Class1.smethod_95(list, "|");
                }
            }

            /// <summary>
            /// Runs only when a factor is set, that is when Class11.int_10 is not -1; otherwise
            /// TimesDic stays as it is. The result is built in a fresh dictionary and assigned at
            /// the end. FollowBetsTimesDic keeps the unscaled values, so repeated calls do not
            /// compound the factor.
            /// </summary>
            public void ReplaceTimesDic()
            {
                if (Class11.int_10 != -1)
                {
                    Dictionary<string, List<double>> dictionary = new Dictionary<string, List<double>>();
                    foreach (string current in FollowBetsTimesDic.Keys)
                    {
                        List<double> list = FollowBetsTimesDic[current];
                        List<double> list2 = new List<double>();
                        foreach (double current2 in list)
                        {
                            double num = current2;
                            double num2 = num;
                            // When int_11 is 0 the factor multiplies; when it is 1 it divides and
                            // truncates toward zero. For example, with factor 3, a multiplier of 8
                            // becomes 24 or 2. Any other int_11 value copies the multiplier
                            // unchanged. As in GetBetsTimesList, -1 stays to mark a skipped step.
                            if (num2 != -1.0 && Class11.int_11 == 0)
                            {
                                num2 *= Class11.int_10;
                            }
                            else if (num2 != -1.0 && Class11.int_11 == 1)
                            {
                                num2 = (int)(num2 / Class11.int_10);
                            }
                            list2.Add(num2);
                        }
                        dictionary[current] = list2;
                    }
                    TimesDic = dictionary;
                }
            }

            /// <summary>
            /// Returns part 0 of each entry, and falls back to NumberList when null is passed.
            /// </summary>
            public List<string> GetPTNumberList(List<string> pNumberList = null)
            {
                List<string> list = new List<string>();
                if (pNumberList == null)
                {
                    pNumberList = NumberList;
                }
                foreach (string current in pNumberList)
                {
                    List<string> list2 = Class1.smethod_86(current, "|", -1);
                    string text = list2[0];
                    list.Add(text);
                }
                return list;
            }

            /// <summary>
            /// Extracts part 0 the same way as GetPTNumberList, then hands those parts and Play to
            /// smethod_276 to build the returned string.
            /// </summary>
            public string NumberString(List<string> pNumberList = null)
            {
                if (pNumberList == null)
                {
                    pNumberList = NumberList;
                }
                List<string> list = new List<string>();
                foreach (string current in pNumberList)
                {
                    List<string> list2 = Class1.smethod_86(current, "|", -1);
                    string item = list2[0];
                    list.Add(item);
                }
                return Class1.smethod_276(list, Play);
            }

            /// <summary>
            /// Starts from Number and replaces it with a recount only when the per-group dictionary
            /// holds the group. Any exception, such as pZuKey missing from the inner dictionary, is
            /// swallowed and Number is returned.
            /// </summary>
            public int FNNumber(string pZuKey)
            {
                int result = Number;
                try
                {
                    string perZuKey = ConfigurationStatus.FNBase.GetPerZuKey(pZuKey);
                    Dictionary<string, Dictionary<string, List<string>>> dictionary = Dictionary_0;
                    Dictionary<string, List<string>> dictionary2;
                    // The per-group key selects an inner dictionary, and the entry for pZuKey in
                    // it is counted after each item is reduced to its part 0.
                    if (dictionary.TryGetValue(perZuKey, out dictionary2))
                    {
                        var numbersList = dictionary2[pZuKey];
                        var ptNumbersList = GetPTNumberList(numbersList);

                        // 排除均摊冻结的子项
                        HashSet<int> frozenSet = null;
                        // A value such as "1, 3,x" yields {1, 3}, because items are trimmed and
                        // non-integers skipped. With an empty string frozenSet stays null, which
                        // GetBetsCodeCount receives as is.
                        if (!string.IsNullOrEmpty(MultiPosSubFailures))
                        {
                            frozenSet = new HashSet<int>();
                            foreach (var f in MultiPosSubFailures.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                            {
                                int tmp; if (int.TryParse(f.Trim(), out tmp)) frozenSet.Add(tmp);
                            }
                        }

                        result = Class1.GetBetsCodeCount(ptNumbersList, Play, RXWZ, frozenSet);
                    }
                }
                catch
                {
                }
                return result;
            }

            /// <summary>
            /// Throws KeyNotFoundException when FNAutoStateDic has no entry for pZuKey.
            /// </summary>
            public bool FNAutoIsError(string pZuKey)
            {
                return FNAutoStateDic[pZuKey] == NoString;
            }

            /// <summary>
            /// Returns the list stored in TimesDic itself, so a caller that changes it changes
            /// TimesDic. Since GetTimesKey returns "0", pZuKey does not affect which list this is.
            /// </summary>
            public List<double> GetTimes(string pZuKey)
            {
                List<double> list = new List<double>();
                string key = GetTimesKey(pZuKey);
                return TimesDic[key];
            }

            /// <summary>
            /// An empty dictionary gives 0. If the loop throws, the sum reached so far is returned
            /// instead.
            /// </summary>
            public double GetTotalFNGain(bool pIsMN)
            {
                Dictionary<string, double> dictionary = pIsMN ? dictionary_1 : dictionary_0;
                double num = 0.0;
                try
                {
                    foreach (string current in dictionary.Keys)
                    {
                        num += dictionary[current];
                    }
                    return num;
                }
                catch
                {
                }
                return num;
            }

            /// <summary>
            /// Same summing rule as GetTotalFNGain, over FNMNMoneyDic when pIsMN is true and
            /// dictionary_2 otherwise.
            /// </summary>
            public double GetTotalFNMoney(bool pIsMN)
            {
                Dictionary<string, double> dictionary = pIsMN ? FNMNMoneyDic : dictionary_2;
                double num = 0.0;
                try
                {
                    foreach (string current in dictionary.Keys)
                    {
                        num += dictionary[current];
                    }
                    return num;
                }
                catch
                {
                }
                return num;
            }

            /// <summary>
            /// Per-group step index into the multiplier list, read by BTIndex and wrapped by
            /// AutoTimes.
            /// </summary>
            public Dictionary<string, int> AutoTimesDic = new Dictionary<string, int>();

            /// <summary>
            /// Because GetTimesKey returns "0", every group reads the same FBDic entry; a missing
            /// entry throws.
            /// </summary>
            public ConfigurationStatus.FBType method_1(string pZuKey)
            {
                string key = GetTimesKey(pZuKey);
                return FBDic[key];
            }

            public double AutoTotalMode = 0.0;

            public double AutoWinCount = 0.0;

            /// <summary>
            /// The null check comes before ContainsKey because Dictionary throws on a null key; a
            /// null or unknown key gives step 0.
            /// </summary>
            public int BTIndex(string pZuKey = "")
            {
                if (pZuKey != null && AutoTimesDic.ContainsKey(pZuKey))
                {
                    return AutoTimesDic[pZuKey];
                }
                return 0;
            }

            /// <summary>
            /// Money times the group's code count times the current multiplier: Money 2, 3 codes
            /// and multiplier 4 give 24.
            /// </summary>
            public double AutoTotalMoney(string pZuKey = "", bool pIsConvert = true)
            {
                int num = FNNumber(pZuKey);
                return (Money * num) * AutoTimes(pZuKey, pIsConvert);
            }

            /// <summary>
            /// Per-code stake without the code count. It is 0 when the step multiplier is -1 and
            /// pIsConvert is true.
            /// </summary>
            public double AutoMoney(string pZuKey = "", bool pIsConvert = true)
            {
                return Money * AutoTimes(pZuKey, pIsConvert);
            }

            /// <summary>
            /// An empty pZuKey is replaced by element 0 of what smethod_187 returns for ZuKeyDic,
            /// or for Dictionary_0 when ZuKeyDic is null. If neither yields a key, pZuKey stays
            /// empty and BTIndex returns 0.
            /// </summary>
            public double AutoTimes(string pZuKey = "", bool pIsConvert = true)
            {
                double num = -1.0;
                if (pZuKey == "")
                {
                    if (ZuKeyDic != null)
                    {
                        pZuKey = Class1.smethod_187<List<string>>(ZuKeyDic)[0];
                    }
                    else
                    {
                        Dictionary<string, Dictionary<string, List<string>>> perZuDic = Dictionary_0;
                        if (perZuDic != null && perZuDic.Count > 0)
                        {
                            pZuKey = Class1.smethod_187<Dictionary<string, List<string>>>(perZuDic)[0];
                        }
                    }
                }
                // Throws KeyNotFoundException when TimesDic has no entry under the key.
                string key = GetTimesKey(pZuKey);
                List<double> list = TimesDic[key];
                if (list.Count == 0)
                {
                    return 0.0;
                }
                // The step index wraps: with BTIndex 5 and a 4-entry list, the multiplier at
                // position 1 is used.
                int num2 = BTIndex(pZuKey) % list.Count;
                num = list[num2];
                // -1 marks a skipped step. With pIsConvert it becomes 0, so the derived money is
                // 0; without it the caller sees -1.
                if (num == -1.0 & pIsConvert)
                {
                    num = 0.0;
                }
                return num;
            }

            public bool IsValue1 = true;

            public bool IsCancel = false;

            public bool IsWin = false;

            public bool IsNoOpen = false;

            public int NoOpenRetryCount = 0;

            public int SettleDeferCount = 0;

            public bool IsWait = false;

            public DateTime FollowFetchTime = DateTime.MinValue;

            public DateTime FollowSrcUploadTime = DateTime.MinValue;

            public double PHL = 0.0;

            /// <summary>
            /// Both values go through Convert.ToInt32, so non-numeric text throws FormatException;
            /// "120" and "118" give 2.
            /// </summary>
            private static int Subtract(string pLeft, string pRight)
            {
                int left = Convert.ToInt32(pLeft);
                int num = Convert.ToInt32(pRight);
                return left - num;
            }

            /// <summary>
            /// Always returns "0", so TimesDic and FBDic each serve one entry to every group key.
            /// </summary>
            private string GetTimesKey(string pZuKey)
            {
                return "0";
            }
        }

        /// <summary>
        /// A multiplier setup: TimesList per group key, FBList, and the TimesScheme steps held in
        /// list_0.
        /// </summary>
        public class SCTimesCount
        {
            public int Cycle;

            public int Number;

            public double Money;

            public double Mode;

            public ConfigurationStatus.SCTimesType BTType;

            public ConfigurationStatus.SCUnitType Unit;

            public string FNName;

            public Dictionary<string, List<double>> TimesList = new Dictionary<string, List<double>>();

            public Dictionary<string, ConfigurationStatus.FBType> FBList = new Dictionary<string, ConfigurationStatus.FBType>();

            public int UnitIndex = 0;

            public bool bool_0 = false;

            public List<ConfigurationStatus.TimesScheme> list_0 = new List<ConfigurationStatus.TimesScheme>();

            /// <summary>
            /// Returns the Times of each list_0 step, in list order, as a new list on every read.
            /// </summary>
            public List<double> GetFNTimesList
            {
                get
                {
                    List<double> list = new List<double>();
                    foreach (ConfigurationStatus.TimesScheme current in list_0)
                    {
                        list.Add(current.Times);
                    }
                    return list;
                }
            }

            /// <summary>
            /// Builds a scaled copy of TimesList on each read and stores nothing, unlike
            /// ReplaceTimesDic. A factor of -1 or any int_11 value other than 0 or 1 copies the
            /// values unchanged, and TimesList itself is never modified.
            /// </summary>
            public Dictionary<string, List<double>> GetBetsTimesList
            {
                get
                {
                    Dictionary<string, List<double>> dictionary = new Dictionary<string, List<double>>();
                    foreach (string current in TimesList.Keys)
                    {
                        List<double> list = TimesList[current];
                        List<double> list2 = new List<double>();
                        foreach (double current2 in list)
                        {
                            double num = current2;
                            double num2 = num;
                            if (num2 != -1.0 && Class11.int_10 != -1)
                            {
                                if (Class11.int_11 == 0)
                                {
                                    num2 *= Class11.int_10;
                                }
                                else if (Class11.int_11 == 1)
                                {
                                    num2 = (int)(num2 / Class11.int_10);
                                }
                            }
                            list2.Add(num2);
                        }
                        dictionary[current] = list2;
                    }
                    return dictionary;
                }
            }
        }

        /// <summary>
        /// Credentials, platform account fields, share-scheme lists and status strings for one
        /// account. The constructor fills the defaults through LoadDefultData(true).
        /// </summary>
        public class SCAccountData
        {
            public string ID;

            public string PW;

            public string NewPW;

            public bool LoginStatus;

            public string IPVerifyCode;

            public string PTID;

            public string PTPW;

            public string PTName;

            /// <summary>
            /// Preset hint text; when it is non-empty, PTLoginHintString returns it unchanged.
            /// </summary>
            public string string_0;

            public string PTLoginAudit;

            public int MinLimit;

            public int MaxLimit;

            public string MachineCode;

            public string AppName;

            public string AppViewName;

            public ConfigurationStatus.AppConfiguration Configuration = new ConfigurationStatus.AppConfiguration();

            public string DLOpenID;

            public bool IsStop;

            public string PTUser;

            public Dictionary<string, ConfigurationStatus.Scheme> SchemeDic = new Dictionary<string, ConfigurationStatus.Scheme>();

            public bool AllowCZ;

            public bool AllowDK;

            public bool AllowDelete;

            public bool AllowClear;

            public string ConfigurationString;

            public string RandomNum;

            public string Remark;

            public string StateString = "";

            public Dictionary<string, ConfigurationStatus.SchemeAuditState> ShareSchemeSSCNameList;

            public Dictionary<string, ConfigurationStatus.SchemeAuditState> ShareScheme11X5NameList;

            public Dictionary<string, ConfigurationStatus.SchemeAuditState> ShareSchemePK10NameList;

            public Dictionary<string, ConfigurationStatus.SchemeAuditState> ShareSchemePK6NameList;

            public Dictionary<string, ConfigurationStatus.SchemeAuditState> ShareSchemeBTFNNameList;

            public string GGImageString;

            public string OnLineTime;

            public ConfigurationStatus.SCAccountType Type;

            public string ActiveTime;

            public string State;

            public string LastTime;

            public string LastIP;

            public double BankBalance;

            public string QQ;

            public string Phone;

            public string LoginInfo;

            public bool CJEncryptFollowMode;

            /// <summary>
            /// Set by the String_0 setter to the text after the first '-'. GetFileValue copies it
            /// into a scheme's password when that scheme's CJEncryptUserID equals SendUserID.
            /// </summary>
            public string string_1;

            public Dictionary<string, string> CJEncryptFollowPWDic;

            public bool IsCZDS = false;

            public bool IsCZYS = false;

            public int CZDSDay = 0;

            /// <summary>
            /// Maps a scheme creator code to a comma list of user IDs. GJBTScheme.IsViewFNEncrypt
            /// returns false when SendUserID is one of the IDs listed for the scheme's creator.
            /// </summary>
            public Dictionary<string, string> CJEncryptFollowDic = new Dictionary<string, string>();

            /// <summary>
            /// Falls back to a message built from PTLoginAudit and PTID only when string_0 is
            /// empty. An audit value other than the three literals gives empty text.
            /// </summary>
            public string PTLoginHintString
            {
                get
                {
                    string text = string_0;
                    if (text == "")
                    {
                        if (PTLoginAudit == "审核中...")
                        {
                            text = string.Format("会员【{0}】未授权，请联系客服授权使用，以免被踢下线！", PTID);
                        }
                        else if (PTLoginAudit == "审核通过")
                        {
                            text = string.Format("会员【{0}】已授权，祝君中奖！", PTID);
                        }
                        else if (PTLoginAudit == "审核未过")
                        {
                            text = string.Format("会员【{0}】审核未通过，将强制下线！", PTID);
                        }
                    }
                    return text;
                }
            }

            /// <summary>
            /// Returns the part of AppName before the first '-', or the whole name when it has
            /// none; a null AppName throws.
            /// </summary>
            public string AppPerName
            {
                get
                {
                    return AppName.Split(new char[]
                    {
                        '-'
                    })[0];
                }
            }

            public string AppCharName
            {
                get
                {
                    return AppName + "-";
                }
            }

            /// <summary>
            /// IsDL and IsAdmin are exact opposites, both decided by whether AppName contains '-'.
            /// The default AppName set in LoadDefultData has no '-', so a fresh account reads as
            /// IsAdmin.
            /// </summary>
            public bool IsDL
            {
                get
                {
                    return AppName.Contains("-");
                }
            }

            public bool IsCXGYG
            {
                get
                {
                    return ID.Contains("CXGGJYG");
                }
            }

            /// <summary>
            /// Empty unless ID contains the same marker that IsCXGYG checks for.
            /// </summary>
            public string OpenID
            {
                get
                {
                    if (!IsCXGYG)
                    {
                        return "";
                    }
                    return ID;
                }
            }

            public bool IsAdmin
            {
                get
                {
                    return !AppName.Contains("-");
                }
            }

            /// <summary>
            /// Decodes GGImageString as Base64 into a new Bitmap on every read. A null or empty
            /// string gives null, and invalid Base64 throws FormatException.
            /// </summary>
            public Image GGImage
            {
                get
                {
                    Image result = null;
                    if (GGImageString == null || GGImageString == "")
                    {
                        return result;
                    }
                    byte[] array = Convert.FromBase64String(GGImageString);
                    if (array.Length != 0)
                    {
                        MemoryStream memoryStream = new MemoryStream(array, true);
                        memoryStream.Write(array, 0, array.Length);
                        result = new Bitmap(memoryStream);
                    }
                    return result;
                }
            }

            /// <summary>
            /// Builds a new dictionary from PTUser on every read. Each part that smethod_86 yields
            /// for ';' is split on '=', and parts without exactly one '=' are skipped. A repeated
            /// key keeps its last value, and a part BHZY1=2 is stored as BHZY with value 2.
            /// </summary>
            public Dictionary<string, string> Dictionary_0
            {
                get
                {
                    Dictionary<string, string> dictionary = new Dictionary<string, string>();
                    if (PTUser != null && PTUser != "")
                    {
                        List<string> list = Class1.smethod_86(PTUser, ";", -1);
                        foreach (string current in list)
                        {
                            string[] array = current.Split(new char[]
                            {
                                '='
                            });
                            if (array.Length == 2)
                            {
                                string text = array[0];
                                if (text == "BHZY1")
                                {
                                    text = "BHZY";
                                }
                                dictionary[text] = array[1];
                            }
                        }
                    }
                    return dictionary;
                }
            }

            /// <summary>
            /// True when OnLineTime parses to a moment at most 180 seconds before now. A future
            /// time also counts, since the difference is then negative. An unparseable string makes
            /// DateTime.Parse throw.
            /// </summary>
            public bool IsOnLineTime
            {
                get
                {
                    bool result = false;
                    if (OnLineTime != null && OnLineTime != "")
                    {
                        DateTime t = DateTime.Parse(OnLineTime);
                        DateTime d = DateTime.Now;
                        if ((d - t).TotalSeconds <= 180.0)
                        {
                            result = true;
                        }
                    }
                    return result;
                }
            }

            /// <summary>
            /// Only FULL has a label. Setting any other text leaves Type as it was, so the setter
            /// can switch to FULL but never away from it.
            /// </summary>
            public string TypeString
            {
                get
                {
                    string result = "";
                    if (Type == ConfigurationStatus.SCAccountType.FULL)
                    {
                        result = "完整版";
                    }
                    return result;
                }
                set
                {
                    if (value != null && value == "完整版")
                    {
                        Type = ConfigurationStatus.SCAccountType.FULL;
                    }
                }
            }

            /// <summary>
            /// Returns ActiveTime, except that the single fixed value compared here is shown as 永久版
            /// instead.
            /// </summary>
            public string ActiveTimeString
            {
                get
                {
                    if (ActiveTime != "9999-12-31")
                    {
                        return ActiveTime;
                    }
                    return "永久版";
                }
            }

            /// <summary>
            /// Class11.bool_8 chooses between the account ID and PTID. GJBTScheme encodes and
            /// compares this value, so flipping the flag changes which creator codes match.
            /// </summary>
            public string SendUserID
            {
                get
                {
                    if (Class11.bool_8)
                    {
                        return ID;
                    }
                    return PTID;
                }
            }

            /// <summary>
            /// Expects pState in the form ID|time|days, and an empty pState leaves StateString
            /// empty. A first part other than ID yields an error text. For "u1|t|3" on account u1,
            /// StateString becomes 待收款【3天】【充值时间：t】 and CZDSDay becomes 3.
            /// </summary>
            public void AnalysisState(string pState)
            {
                string text = pState;
                if (text != "")
                {
                    List<string> list = Class1.smethod_86(text, "|", -1);
                    string text2 = list[0];
                    if (text2 != ID)
                    {
                        text = "状态名称不正确";
                    }
                    else
                    {
                        // A matching ID needs at least three parts, or list[2] throws; a mismatch
                        // needs only the first part.
                        string days = list[2];
                        string text3 = list[1];
                        // Days "0" sets IsCZYS, and any other value sets IsCZDS, with "-1" stored
                        // as 0 days. These flags are only set here and never cleared, so earlier
                        // flags survive later calls.
                        if (days == "0")
                        {
                            text = string.Format("已付款【付款时间：{0}】", text3);
                            IsCZYS = true;
                        }
                        else
                        {
                            text = string.Format("待收款【{0}天】【充值时间：{1}】", days, text3);
                            IsCZDS = true;
                            CZDSDay = ((days != "-1") ? Convert.ToInt32(days) : 0);
                        }
                    }
                }
                StateString = text;
            }

            /// <summary>
            /// Write-only setter. "true-a-b" sets CJEncryptFollowMode to true and string_1 to
            /// "a-b". Without a '-', string_1 becomes the whole value if that value parses as a
            /// boolean. A first part that is not a boolean throws inside the try and leaves both
            /// fields unchanged.
            /// </summary>
            public string String_0
            {
                set
                {
                    if (value != "")
                    {
                        try
                        {
                            CJEncryptFollowMode = Convert.ToBoolean(value.Split(new char[]
                            {
                                '-'
                            })[0]);
                            string_1 = value.Substring(value.IndexOf('-') + 1);
                        }
                        catch
                        {
                        }
                    }
                }
            }

            public SCAccountData()
            {
                LoadDefultData(true);
            }

            /// <summary>
            /// With pAll false, only the platform fields, the balance and LoginStatus are reset,
            /// and ID, password and settings are kept. With pAll true, the account fields are also
            /// cleared, Type becomes Unknown, AppName gets a default with no '-', and
            /// CJEncryptFollowPWDic is replaced. CJEncryptFollowDic is left alone in both cases.
            /// </summary>
            public void LoadDefultData(bool pAll)
            {
                PTID = "";
                PTPW = "";
                PTName = "";
                string_0 = "";
                BankBalance = 0.0;
                LoginStatus = false;
                if (pAll)
                {
                    ID = "";
                    PW = "";
                    NewPW = "";
                    MachineCode = "";
                    ActiveTime = "";
                    LastTime = "";
                    LastIP = "";
                    QQ = "";
                    Phone = "";
                    LoginInfo = "";
                    Type = ConfigurationStatus.SCAccountType.Unknown;
                    AppName = "CXGGJ";
                    PTLoginAudit = "审核中...";
                    CJEncryptFollowMode = false;
                    string_1 = "";
                    CJEncryptFollowPWDic = new Dictionary<string, string>();
                }
            }
        }

        /// <summary>
        /// Plain pair of a string key and an int value.
        /// </summary>
        public class SortInt
        {
            public string Key;

            public int Value;

            public SortInt(string pKey, int pValue)
            {
                Key = pKey;
                Value = pValue;
            }
        }

        /// <summary>
        /// A list of TimesScheme steps, plus the flags that decide how GetFileValue transforms its
        /// text and what IsViewFNEncrypt reports.
        /// </summary>
        public class GJBTScheme
        {
            public GJBTScheme(List<ConfigurationStatus.TimesScheme> pTimesSchemeList = null, bool pIsFNEncrypt = false, bool pIsCJEncrypt = false, string pCJEncryptUserID = "", string pCJEncryptPW = "")
            {
                // A null pTimesSchemeList keeps the empty default list rather than storing null.
                if (pTimesSchemeList != null)
                {
                    TimesSchemeList = pTimesSchemeList;
                }
                this.pIsCJEncrypt = pIsFNEncrypt;
                IsFNEncrypt = pIsCJEncrypt;
                CJEncryptUserID = pCJEncryptUserID;
                string_0 = pCJEncryptPW;
                // IsInputPW records whether a non-empty password was given; IsViewFNEncrypt reads
                // it.
                IsInputPW = !string.IsNullOrEmpty(pCJEncryptPW);
            }

            public bool IsFNEncrypt = false;

            public bool pIsCJEncrypt = false;

            /// <summary>
            /// Uses the first non-empty SchemeCreator in TimesSchemeList. It returns true only when
            /// IsFNEncrypt is set, a creator exists, and none of three exceptions applies. The
            /// exceptions are: the creator equals the encoded share code of SendUserID with
            /// IsSendUserID on; CJEncryptFollowDic lists SendUserID for that creator; or
            /// IsFNEncryptID is off and a password was input.
            /// </summary>
            public bool IsViewFNEncrypt
            {
                get
                {
                    string text = string.Empty;
                    foreach (ConfigurationStatus.TimesScheme current in TimesSchemeList)
                    {
                        if (!string.IsNullOrEmpty(current.SchemeCreator))
                        {
                            text = current.SchemeCreator;
                            break;
                        }
                    }
                    if (IsFNEncrypt && Class11.scaccountData_0.Configuration.IsSendUserID && !string.IsNullOrEmpty(text) && ConfigurationStatus.ShareBets.GetEncodeShareCode(Class11.scaccountData_0.SendUserID).Equals(text))
                    {
                        return false;
                    }
                    if (IsFNEncrypt && !string.IsNullOrEmpty(text) && Class11.scaccountData_0.CJEncryptFollowDic != null)
                    {
                        string text2;
                        // The stored value is split on ',', so SendUserID must equal one item
                        // exactly; a substring match does not count.
                        if (Class11.scaccountData_0.CJEncryptFollowDic.TryGetValue(text, out text2) && !string.IsNullOrEmpty(Class11.scaccountData_0.SendUserID) && text2.Split(',').Contains(Class11.scaccountData_0.SendUserID))
                        {
                            return false;
                        }
                    }
                    if (IsFNEncrypt && !Class11.scaccountData_0.Configuration.IsFNEncryptID && IsInputPW)
                    {
                        return false;
                    }
                    if (IsFNEncrypt && string.IsNullOrEmpty(text))
                    {
                        return false;
                    }
                    if (!IsFNEncrypt)
                    {
                        return false;
                    }
                    return true;
                }
            }

            /// <summary>
            /// Tries smethod_214 first. When it succeeds, its third output replaces the text and
            /// the first two become the result's CJEncryptUserID and password. Only when that fails
            /// and Configuration.Boolean_0 is set is smethod_209 applied with FNEncryptKey. A
            /// non-empty result from it replaces the text and is passed on as the pIsFNEncrypt
            /// argument.
            /// </summary>
            public static ConfigurationStatus.GJBTScheme GetBTFNByFileValue(string fileValue)
            {
                bool flag = false;
                string cJEncryptUserID = "";
                string str = "";
                string str2 = "";
                if (Class1.smethod_214(fileValue, ref cJEncryptUserID, ref str, ref str2, "\r\n"))
                {
                    fileValue = str2;
                    flag = true;
                }
                bool pIsFNEncrypt = false;
                if (!flag && Class11.scaccountData_0.Configuration.Boolean_0)
                {
                    string str3 = Class1.smethod_209(fileValue, Class11.scaccountData_0.Configuration.FNEncryptKey);
                    if (str3 != "")
                    {
                        fileValue = str3;
                        pIsFNEncrypt = true;
                    }
                }
                // The text is cut into lines at "\r\n"; blank lines are skipped and every other
                // line becomes one TimesScheme.
                List<string> list = Class1.smethod_86(fileValue, "\r\n", -1);
                List<ConfigurationStatus.TimesScheme> list2 = new List<ConfigurationStatus.TimesScheme>();
                foreach (string current in list)
                {
                    if (!(current == ""))
                    {
                        ConfigurationStatus.TimesScheme timesScheme = new ConfigurationStatus.TimesScheme(current);
                        // A single line whose TimesScheme ID comes out as -1 rejects the whole
                        // input with null, so callers must handle a null result.
                        if (timesScheme.ID == -1)
                        {
                            return null;
                        }
                        list2.Add(timesScheme);
                    }
                }
                return new ConfigurationStatus.GJBTScheme(list2, pIsFNEncrypt, flag, cJEncryptUserID, str);
            }

            /// <summary>
            /// Serialises each step with InfoToString and joins the results with "\r\n". At most
            /// one transform is then applied, chosen in this order: IsFNEncrypt,
            /// Configuration.Boolean_1, then IsFNEncryptID or pIsCJEncrypt. With none of them set,
            /// the joined text is returned as is.
            /// </summary>
            public string GetFileValue()
            {
                string text = string.Empty;
                if (Class11.scaccountData_0.Configuration.IsSendUserID)
                {
                    text = ConfigurationStatus.ShareBets.GetEncodeShareCode(Class11.scaccountData_0.SendUserID);
                }
                List<ConfigurationStatus.TimesScheme> timesSchemeList = TimesSchemeList;
                List<string> list = new List<string>();
                foreach (ConfigurationStatus.TimesScheme current in timesSchemeList)
                {
                    // With IsSendUserID on, steps without a creator are stamped with the encoded
                    // SendUserID. This changes the TimesScheme objects themselves, so the creator
                    // stays on them after saving.
                    if (string.IsNullOrEmpty(current.SchemeCreator) && !string.IsNullOrEmpty(text))
                    {
                        current.SchemeCreator = text;
                    }
                    string text2 = current.InfoToString();
                    list.Add(text2);
                }
                string str = Class1.smethod_95(list, "\r\n");
                if (IsFNEncrypt)
                {
                    // When the current SendUserID owns this scheme, the password is replaced by
                    // the account's string_1. An empty password skips smethod_213 and leaves the
                    // text untransformed.
                    if (Class11.scaccountData_0.SendUserID == CJEncryptUserID)
                    {
                        string_0 = Class11.scaccountData_0.string_1;
                    }
                    if (string_0 != "")
                    {
                        str = Class1.smethod_213(str, CJEncryptUserID, string_0);
                    }
                }
                else if (Class11.scaccountData_0.Configuration.Boolean_1)
                {
                    str = Class1.smethod_213(str, "", "");
                }
                else if (Class11.scaccountData_0.Configuration.IsFNEncryptID || pIsCJEncrypt)
                {
                    str = Class1.smethod_208(str, Class11.scaccountData_0.Configuration.FNEncryptKey);
                }
                return str;
            }

            /// <summary>
            /// Set by the constructor; GetFileValue compares it with SendUserID and passes it to
            /// smethod_213.
            /// </summary>
            public string CJEncryptUserID = "";

            public bool IsInputPW = false;

            /// <summary>
            /// Password given to the constructor, possibly replaced in GetFileValue, and handed to
            /// smethod_213 when non-empty.
            /// </summary>
            public string string_0 = "";

            /// <summary>
            /// Steps in file order; GetFileValue writes them in the same order that
            /// GetBTFNByFileValue read them.
            /// </summary>
            public List<ConfigurationStatus.TimesScheme> TimesSchemeList = new List<ConfigurationStatus.TimesScheme>();
        }
    }
}
