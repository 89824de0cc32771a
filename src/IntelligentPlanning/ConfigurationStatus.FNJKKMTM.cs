/*
 * Holds several nested types of the ConfigurationStatus partial class: position and code
 * conversion helpers on PlayBase, small data holders for platform, ranking and lottery settings,
 * and three scheme types derived from FNBase. FNGDQM and FNJKKMTM follow the same cycle:
 * CheckCount turns the entered bet text into number lists, CountNumber decides per draw whether to
 * emit bets, GetBetsCode derives the codes from draw history, and StringToInfo/InfoToString
 * round-trip settings as "\r\n" separated key-value text on top of the base class fields.
 * CountZuKeyIndexMain sets the scheme's ZuKeyIsChange flag, which CountNumber reads to decide
 * whether to rebuild the saved bet codes. Global state (current lottery group, account data,
 * expect index) is read throughout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public partial class PlayBase
        {
            /// <summary>
            /// Returns true for play names that fall into one of three groups. The first set must
            /// match the whole name exactly. The second set only needs to appear somewhere inside
            /// the name. The "组选6" test excludes "组选60", because "组选60" contains "组选6" as a
            /// substring. Both sets are rebuilt on every call.
            /// </summary>
            public bool IsSortingPlayType()
            {
                var lotteryX5Play = new HashSet<string> { "定位胆冠军", "定位胆亚军", "定位胆第三名", "定位胆第四名", "定位胆第五名", "定位胆第六名", "定位胆第七名", "定位胆第八名", "定位胆第九名", "定位胆第十名", "猜冠军猜冠军", "猜前二复式", "猜前二单式", "猜前三复式", "猜前三单式", "猜前四复式", "猜前四单式", "猜前五复式", "猜前五单式", "猜冠亚复式", "猜冠亚单式", "猜冠亚和值", "猜前三和值", "定位胆第一位", "定位胆第二位", "定位胆第三位", "定位胆第四位", "定位胆第五位", "任选复式一中一", "任选复式二中二", "任选复式三中三", "任选复式四中四", "任选复式五中五", "任选单式一中一", "任选单式二中二", "任选单式三中三", "任选单式四中四", "任选单式五中五", "三同号单选三同号单选", "三不同号标准", "二同号复选二同号复选", "二不同号标准", "单号复选单号复选" };
                if (lotteryX5Play.Contains(Play))
                    return true;

                var SSCPlay = new HashSet<string> { "组三复式", "组六复式", "组选和值", "组选复式", "万位", "千位", "百位", "十位", "个位", "组选24", "组选120", "不定位", "直选和值" };
                // Substring test: a play name such as a prefix followed by "万位" is accepted here
                // even though it is not in the exact-match set above.
                if (SSCPlay.Any(x => Play.Contains(x)))
                    return true;

                if (Play.Contains("组选6") && !Play.Contains("组选60"))
                    return true;

                return false;
            }

            /// <summary>
            /// Maps each 1-based entry of IndexList to a label in GlobalVariable.Dictionary_2 (at
            /// position index - 1) and joins the labels with commas. An index of 0 would read
            /// position -1.
            /// </summary>
            public string IndexString
            {
                get
                {
                    var s1 = new List<string>();
                    foreach (var index in IndexList)
                    {
                        s1.Add(GlobalVariable.Dictionary_2[index - 1]);
                    }
                    return s1.Join(",");
                }
            }

            /// <summary>
            /// Same walk over IndexList, but emits the zero-based numbers themselves; for IndexList
            /// [1, 3] the result is "0,2".
            /// </summary>
            public string IndexNumString
            {
                get
                {
                    var s1 = new List<int>();
                    foreach (var index in IndexList)
                    {
                        s1.Add(index - 1);
                    }
                    return s1.Join(",");
                }
            }

            /// <summary>
            /// Shifts zero-based position strings to 1-based, e.g. ["0", "2"] becomes ["1", "3"].
            /// Each entry must parse as an integer, or Convert.ToInt32 throws.
            /// </summary>
            public List<string> ConvertRXWZList(List<string> pRXWZ)
            {
                List<string> list = new List<string>();

                for (int i = 0; i < pRXWZ.Count; i++)
                {
                    list.Add((Convert.ToInt32(pRXWZ[i]) + 1).ToString());
                }

                return list;
            }

            /// <summary>
            /// Integer form of the same +1 shift; the input list is left unchanged and a new list
            /// is returned.
            /// </summary>
            public List<int> ConvertRXWZList(List<int> pRXWZ)
            {
                List<int> list = new List<int>();

                for (int i = 0; i < pRXWZ.Count; i++)
                {
                    list.Add(pRXWZ[i] + 1);
                }

                return list;
            }

            /// <summary>
            /// Builds position groups for single-entry any-position plays. It returns null when the
            /// input is null, when the play does not pass 套玩法RXZDSHasWZ, or when fewer positions
            /// are chosen than IndexList.Count requires. Otherwise it shifts the positions to
            /// 1-based and hands them to BuildString with the required size and an empty separator.
            /// Each resulting string is parsed back into a position list with NumberList.
            /// </summary>
            public List<List<int>> ConvertRXDSWZList(List<int> pRXWZ)
            {
                List<List<int>> numberListList = null;

                if (pRXWZ == null)
                    return numberListList;

                if (!Play.套玩法RXZDSHasWZ())
                    return numberListList;

                numberListList = new List<List<int>>();

                List<string> placeCodeList = pRXWZ.StringList();
                // Guard: with IndexList.Count = 3 and only two positions chosen, no group of the
                // required size can be built, so null is returned rather than the empty list
                // created above.
                if (placeCodeList.Count < IndexList.Count)
                    return null;

                placeCodeList = ConvertRXWZList(placeCodeList);

                placeCodeList = placeCodeList.BuildString(IndexList.Count, "");
                foreach (var placeCode in placeCodeList)
                {
                    var numberList = placeCode.NumberList();
                    numberListList.Add(numberList);
                }

                return numberListList;
            }

            /// <summary>
            /// Same grouping as ConvertRXDSWZList, but the chosen positions come from the code list
            /// itself. Every entry other than "*" counts as chosen, at its 1-based place. For ["1",
            /// "*", "7"] the positions are ["1", "3"]. Returns null if the play is not HasRXFS or
            /// if too few positions are set.
            /// </summary>
            public List<List<int>> ConvertRXFSWZList(List<string> pCodeList)
            {
                List<List<int>> numberListList = null;

                if (!Play.HasRXFS())
                    return numberListList;

                numberListList = new List<List<int>>();

                var pRXWZ = new List<string>();
                for (int i = 0; i < pCodeList.Count; i++)
                {
                    var code = pCodeList[i];
                    if (code != "*")
                        pRXWZ.Add((i + 1).ToString());
                }

                // The check is made after the "*" entries are dropped, so it compares the number
                // of filled positions with the group size.
                if (pRXWZ.Count < IndexList.Count)
                    return null;

                // These strings are already 1-based, so unlike ConvertRXDSWZList no
                // ConvertRXWZList shift is applied.
                List<string> placeCodeList = pRXWZ.BuildString(IndexList.Count, "");
                foreach (var placeCode in placeCodeList)
                {
                    var numberList = placeCode.NumberList();
                    numberListList.Add(numberList);
                }

                return numberListList;
            }

            /// <summary>
            /// Groups the code strings themselves rather than positions. It returns null when the
            /// play is not HasRXFSCode or when there are fewer codes than IndexList.Count.
            /// </summary>
            public List<List<string>> ConvertRXFSCodeList(List<string> pCodeList)
            {
                List<List<string>> numberListList = null;

                if (!Play.HasRXFSCode())
                    return numberListList;

                numberListList = new List<List<string>>();

                if (pCodeList.Count < IndexList.Count)
                    return null;

                // A "-" separator is used here, unlike the empty separator in the position
                // helpers, so multi-character codes can be split back apart without ambiguity.
                List<string> placeCodeList = pCodeList.BuildString(IndexList.Count, "-");
                foreach (var placeCode in placeCodeList)
                {
                    // Empty pieces are removed, so a leading, trailing or doubled "-" from
                    // BuildString does not add empty codes.
                    var numberList = placeCode.Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    numberListList.Add(numberList);
                }

                return numberListList;
            }

            /// <summary>
            /// Returns the codes with every "*" placeholder removed, keeping the order of the
            /// others. Unlike ConvertRXFSWZList, it loses the positions they came from.
            /// </summary>
            public List<string> GetRXFSCodeList(List<string> pCodeList)
            {
                List<string> list = new List<string>();
                foreach (var code in pCodeList)
                {
                    if (code == "*")
                        continue;

                    list.Add(code);
                }

                return list;
            }
        }
        /// <summary>
        /// Holds a platform name with its lists of login lines and lottery IDs; both lists start
        /// empty, never null.
        /// </summary>
        public class PTOpenData
        {
            public string Name;
            public List<string> LoginLineList = new List<string>();
            public List<string> LotteryIDList = new List<string>();
        }
        /// <summary>
        /// Four string-keyed counters whose names pair a current value (LGDic, LZDic) with a
        /// maximum (LGMaxDic, LZMaxDic).
        /// </summary>
        public class BetsFNTotal
        {
            public Dictionary<string, int> LGDic = new Dictionary<string, int>();
            public Dictionary<string, int> LGMaxDic = new Dictionary<string, int>();
            public Dictionary<string, int> LZDic = new Dictionary<string, int>();
            public Dictionary<string, int> LZMaxDic = new Dictionary<string, int>();
        }
        /// <summary>
        /// Min and Max are stored as given; the constructor does not check that Min &lt;= Max.
        /// </summary>
        public class CDMoneyLimit
        {
            public int Min;
            public int Max;

            public CDMoneyLimit(int pMin, int pMax)
            {
                Min = pMin;
                Max = pMax;
            }
        }
        /// <summary>
        /// A ranking row built from one AutoBets run. The numeric results are kept as preformatted
        /// strings, with separate Sort* doubles for ordering. FNPHKey ties the row to an app,
        /// platform, user and lottery.
        /// </summary>
        public class FNPH
        {
            public string PMNum;
            public string AppName;
            public string PTName;
            public string UserID;
            public string Password;
            public string PTID;
            public string LotteryName;
            public string LotteryID;
            public string LastExpect;
            public string FNCountRange;
            public string BetsMoneyRange;
            public string BetsGain;
            public string BetsMoney;
            public string BetsAllGain;
            public string BetsAllMoney;
            public string MaxLZ;
            public string MaxLG;
            public string BetsCount;
            public string ZQL;
            public Color BackColor;
            public bool IsFavorite = false;
            public double SortBetsGain;
            public double SortMNBetsGain;
            public double SortZQL;
            /// <summary>
            /// Copies the account identity from GlobalVariable.SCAccountData at construction time,
            /// so later account changes do not alter an existing row. The bets figures are taken
            /// once here as well.
            /// </summary>
            public FNPH(ConfigurationStatus.AutoBets pBets)
            {
                AppName = GlobalVariable.SCAccountData.AppName;
                PTName = GlobalVariable.PTBase.PTID;
                UserID = GlobalVariable.SCAccountData.ID;
                Password = GlobalVariable.SCAccountData.PW;
                PTID = GlobalVariable.SCAccountData.PTID;

                LotteryName = pBets.LotteryName;
                LotteryID = pBets.LotteryID;
                LastExpect = pBets.Expect;

                FNCountRange = pBets.GetFNPHFNCount;
                BetsMoneyRange = pBets.GetFNPHBetsMoney;

                // Gain and Money are each read twice: false gives the plain figure, true the "All"
                // figure stored in the matching BetsAll* field.
                BetsGain = pBets.Gain(false).CStringDouble(true);
                BetsAllGain = pBets.Gain(true).CStringDouble(true);

                BetsMoney = pBets.Money(false).CStringDouble(true);
                BetsAllMoney = pBets.Money(true).CStringDouble(true);

                MaxLZ = pBets.MaxLZ.ToString();
                MaxLG = pBets.MaxLG.ToString();
                BetsCount = pBets.BetsCount.ToString();
                ZQL = pBets.ZQL;
            }

            /// <summary>
            /// Parameterless form leaves every field at its default, e.g. for filling the fields
            /// afterwards.
            /// </summary>
            public FNPH()
            {

            }

            /// <summary>
            /// Joins AppName, PTName, KeyUserID and LotteryID with ";". GetUserIDByFNPHKey relies
            /// on this four-part shape and takes the third part back out.
            /// </summary>
            public string FNPHKey
            {
                get
                {
                    var s1 = new List<string>();
                    s1.Add(AppName);
                    s1.Add(PTName);
                    s1.Add(KeyUserID);
                    s1.Add(LotteryID);

                    return s1.Join(";");
                }
            }



            /// <summary>
            /// In IsDL mode the row is identified by UserID, otherwise by PTID. Toggling
            /// GlobalVariable.IsDL therefore changes both FNPHKey and ViewUserID for existing rows.
            /// </summary>
            public string KeyUserID
            {
                get
                {
                    if (GlobalVariable.IsDL)
                    {
                        return UserID;
                    }
                    else
                        return PTID;
                }
            }

            /// <summary>
            /// Display form of KeyUserID, masked or not according to GetUserID.
            /// </summary>
            public string ViewUserID
            {
                get
                {
                    return GetUserID(KeyUserID);
                }
            }

            /// <summary>
            /// Recovers the displayable user ID from a key built by FNPHKey. Empty parts are kept,
            /// so the count stays at 4 even when a field is empty. If any part itself contains ";",
            /// the count differs and "" is returned.
            /// </summary>
            public static string GetUserIDByFNPHKey(string pFNPHKey)
            {
                string retString = "";

                var stringList = pFNPHKey.Split(new string[] { ";" }, StringSplitOptions.None).ToList();
                if (stringList.Count == 4)
                {
                    retString = GetUserID(stringList[2]);
                }

                return retString;
            }

            /// <summary>
            /// Masks with '*' only when IsHideFNPHID is on and either DLShowFNPHID or IsSendUserID
            /// is off. With IsHideFNPHID off the ID is always returned as given.
            /// </summary>
            public static string GetUserID(string pUserID)
            {
                string retString = pUserID;

                if (GlobalVariable.SCAccountData.Configuration.IsHideFNPHID)
                {
                    if (!GlobalVariable.SCAccountData.Configuration.DLShowFNPHID || !GlobalVariable.SCAccountData.Configuration.IsSendUserID)
                        retString = retString.Hide('*');
                }

                return retString;
            }

            /// <summary>
            /// Expects a five-part ";" key and returns its third part, always masked regardless of
            /// the hide settings in GetUserID, followed by the fourth part inside 【本金…】. Any other
            /// part count yields "".
            /// </summary>
            public static string GetUserIDByFNDSKey(string pFNDSKey)
            {
                string retString = "";

                var stringList = pFNDSKey.Split(new string[] { ";" }, StringSplitOptions.None).ToList();
                if (stringList.Count == 5)
                {
                    retString = $"{stringList[2].Hide('*')}【本金{stringList[3]}】";
                }

                return retString;
            }
        }
        /// <summary>
        /// Pairs a scheme count with a bet amount; no validation is done.
        /// </summary>
        public class FNPHRange
        {
            public int FNCount;
            public double BetsMoney;
            public FNPHRange(int pFNCount, double pBetsMoney)
            {
                FNCount = pFNCount;
                BetsMoney = pBetsMoney;
            }
        }
        /// <summary>
        /// Steps through expects from BeginExpect by position in the global open-data index. Count
        /// and EndExpect are only stored here.
        /// </summary>
        public class MNYZ
        {
            public string BeginExpect;
            public string EndExpect;
            public int Count;
            public string CurrentExpect;
            public MNYZ(string pBeginExpect, string pEndExpect, int pCount)
            {
                BeginExpect = pBeginExpect;
                EndExpect = pEndExpect;
                Count = pCount;
                CurrentExpect = BeginExpect;
            }
            /// <summary>
            /// Position of CurrentExpect in GlobalVariable.Expect_Dictionary, or -1 when the expect
            /// is not indexed.
            /// </summary>
            public int CurrentIndex
            {
                get
                {
                    int index = -1;

                    if (GlobalVariable.Expect_Dictionary.ContainsKey(CurrentExpect))
                    {
                        index = GlobalVariable.Expect_Dictionary[CurrentExpect];
                    }
                    
                    return index;
                }
            }

            /// <summary>
            /// Moves CurrentExpect to the OpenData_List entry one index lower. At index 0 it stays
            /// put, so repeated calls stop there. Unlike CurrentIndex, the dictionary indexer
            /// throws KeyNotFoundException if CurrentExpect is not indexed.
            /// </summary>
            public void CountNextExpect()
            {
                var currentIndex = GlobalVariable.Expect_Dictionary[CurrentExpect];

                var nextIndex = currentIndex - 1;

                if (nextIndex < 0)
                    return;

                CurrentExpect = GlobalVariable.OpenData_List[nextIndex].Expect;
            }
        }
        /// <summary>
        /// Plain totals for a period: the Gain and Money values next to their running totals, and a
        /// scheme count.
        /// </summary>
        public class QSGain
        {
            public double Gain;
            public double Money;
            public double TotalGain;
            public double TotalMoney;
            public int FNCount;
        }
        /// <summary>
        /// Lottery settings. The Xml*Node fields keep references to configuration nodes, and
        /// CodeList, TimeList and TimeDic carry no initialiser, so they are null until assigned.
        /// </summary>
        public class LotteryConfig
        {
            public string Name;
            public string ID;
            public int Code;
            public double OpenInterval;
            public int GetInterval;
            public int Expect;
            public string NextExpect;
            public int Min;
            public int Max;
            public LotteryType Type;
            public int RefreshExpect;
            public int SaveExpect;
            public LotteryGroup Group;
            public string GroupString;
            public bool IsLoadServerData;
            public XmlNode XmlLotteryNode;
            public XmlNode XmlShrinkNode;
            public XmlNode XmlPlayNode;
            public List<int> CodeList;
            public XmlNode XmlTrendNode;
            public XmlNode XmlPlanNode;
            public List<IntervalTime> TimeList;
            public Dictionary<string, string> TimeDic;
        }
        /// <summary>
        /// Built from a space-separated "ID Name" string. The value must contain at least one
        /// space, or reading the second element throws IndexOutOfRangeException. Text after a
        /// second space is ignored, so a name with spaces is cut short.
        /// </summary>
        public class PTLine
        {
            public List<string> LineList = new List<string>();
            public string Tag = "";
            public string ID = "";
            public string Name = "";

            public PTLine(string pValue)
            {
                var stringArray = pValue.Split(new string[] { " " }, StringSplitOptions.None);
                ID = stringArray[0];
                Name = stringArray[1];
            }
        }
        /// <summary>
        /// Fixed-pick scheme. Each KMTM rule names draw positions, trigger numbers and a bet text.
        /// The first rule whose position shows a trigger number supplies the bet codes.
        /// </summary>
        public class FNGDQM : FNBase
        {
            /// <summary>
            /// Key under which GDQMValue is written by InfoToString and read back by StringToInfo.
            /// </summary>
            public const string GDQMValueString = "固定取码内容";
            public List<KMTM> GDQMInfoList = new List<KMTM>();
            public FNGDQM()
            {

            }

            /// <summary>
            /// An empty value selects a default rule in GDQMValue format for the current lottery
            /// group; the GPTD/GPPC28 default differs only in its first part. Any other value is
            /// parsed as a full saved scheme.
            /// </summary>
            public FNGDQM(string pValue)
            {
                if (pValue == "")
                {
                    if (GlobalVariable.ConfigurationStatus.Lottery.Group == LotteryGroup.GPTD || GlobalVariable.ConfigurationStatus.Lottery.Group.Equals(LotteryGroup.GPPC28))
                    {
                        GDQMValue = "0-2|0-2|1 2 3";
                    }
                    else
                    {
                        GDQMValue = "0-4|0-2|1 2 3";
                    }
                }
                else
                {
                    StringToInfo(pValue);
                }
            }

            /// <summary>
            /// Text form of the rules: rules are joined with ";", and each rule is
            /// "types|code|number". For example, "0-4|0-2|1 2 3" is one rule with types "0-4", code
            /// "0-2" and bet text "1 2 3".
            /// </summary>
            public string GDQMValue
            {
                get
                {
                    var groupStringList = new List<string>();
                    foreach (KMTM kmtm in GDQMInfoList)
                    {
                        var stringArray = new List<string>();
                        stringArray.Add(kmtm.KMTMTypeList.Join());
                        stringArray.Add(kmtm.KMTMCode);
                        stringArray.Add(kmtm.KMTMNumber.ToString());

                        var groupString = stringArray.Join("|");
                        groupStringList.Add(groupString);
                    }

                    return groupStringList.Join(";");
                }

                set
                {
                    // Empty rules from a trailing or doubled ";" are dropped. Each remaining rule
                    // must split into at least three "|" parts, or indexing stringArray[2] throws.
                    var groupStringList = value.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries).ToList();

                    // Setting replaces all rules rather than appending to them.
                    GDQMInfoList.Clear();
                    foreach (var groupString in groupStringList)
                    {
                        var stringArray = groupString.Split(new string[] { "|" }, StringSplitOptions.None).ToList();

                        KMTM kmtmInfo = new KMTM();
                        kmtmInfo.KMTMTypeList = stringArray[0].KMTMType();
                        kmtmInfo.KMTMCode = stringArray[1];
                        kmtmInfo.KMTMNumber = stringArray[2];

                        GDQMInfoList.Add(kmtmInfo);
                    }
                }
            }

            /// <summary>
            /// Emits bets under key "0" only when the recent hit/miss pattern matches BetsJKExpect,
            /// or when CheckIsNeedJK says no check is needed; otherwise it returns an empty
            /// dictionary. For each step, the plan derived from entry jkBetsIndex + 1 is scored
            /// against the draw at jkBetsIndex, walking away from pIndex.
            /// </summary>
            public override Dictionary<string, BetsCode> CountNumber(BetsScheme pScheme, List<OpenData> pDataList, int pIndex)
            {
                var zuKeyDefault = "0";
                var isZHBetsZuKeyChange = pScheme.ZuKeyIsChange;

                Dictionary<string, BetsCode> betsCodeDictionary = new Dictionary<string, BetsCode>();
                string jkExpect = BetsJKExpect;
                List<string> jkResultList = new List<string>();
                var isNeedCheckJK = CheckIsNeedJK(pScheme, zuKeyDefault, jkExpect);
                if (isNeedCheckJK)
                {
                    // jkDiff counts entries walked, not results collected. Entries whose plan is
                    // empty are skipped without adding a result, so the walk can go further back
                    // than jkExpect.Length entries.
                    int jkDiff = 0;
                    while (true)
                    {
                        int jkBetsIndex = pIndex + jkDiff;
                        // Stops when there is no entry after jkBetsIndex to build a plan from.
                        // jkResultList can then end up shorter than jkExpect, and the comparison
                        // below fails.
                        if (jkBetsIndex + 1 >= pDataList.Count)
                            break;

                        var jkCodeList = pDataList[jkBetsIndex].CodeList;

                        var jkCodeBetsCode = GetBetsCode(pDataList, jkBetsIndex + 1);//扩1
                        if (jkCodeBetsCode.Count == 0)
                        {
                            jkDiff += 1;
                            continue;
                        }

                        var jkNumberList = Definition.GetPlayRXWZ(PlayType, PlayName, RXWZList, jkCodeBetsCode);

                        var jkHint = "";
                        var jkPlanNumberList = jkCodeBetsCode;
                        var jkOpenNumberList = jkCodeList;
                        int jkResult = Definition.VerificationCode(Play, jkNumberList, jkOpenNumberList, jkPlanNumberList, ref jkHint, out string jkPlanCode);
                        var isZJ = Definition.GetPlayRXZJ(jkResult, Play, RXZJList);

                        jkResultList.Add(isZJ ? "1" : "0");
                        if (jkResultList.Count >= jkExpect.Length)
                            break;

                        jkDiff += 1;
                    }
                }

                // The first result recorded belongs to pIndex, so after reversing it sits last.
                // With hits ["1", "0"] collected, the string is "01": jkExpect "01" means the
                // older step missed and the step at pIndex hit.
                jkResultList.Reverse();
                var jkResultString = string.Join("", jkResultList.ToArray());

                //如果表达式相同或者不需要监控（开奖结果小于表达式）就更新内容
                if (jkResultString == jkExpect || !isNeedCheckJK)
                {
                    // The saved codes are rebuilt only when ZuKeyIsChange was set (by
                    // CountZuKeyIndexMain), when IsQQG is on, or when nothing is saved yet.
                    // Otherwise the earlier codes are bet again, even if the current draw would
                    // produce different ones.
                    if (isZHBetsZuKeyChange || pScheme.IsQQG || pScheme.ZuKeySaveList.Count == 0)
                    {
                        pScheme.ZuKeySaveList = GetBetsCode(pDataList, pIndex);
                    }

                    betsCodeDictionary[zuKeyDefault] = new BetsCode(pScheme.ZuKeySaveList, null);
                }

                return betsCodeDictionary;
            }

            //玩法对应玩法
            public List<string> GetBetsCode(List<OpenData> pDataList, int pIndex)
            {
                var codeList = new List<string>();

                var pOpenData = pDataList[pIndex];
                foreach (KMTM kmtm in GDQMInfoList)
                {
                    for (int i = 0; i < kmtm.KMTMTypeList.Count; i++)
                    {
                        var typeIndex = kmtm.KMTMTypeList[i];

                        // typeIndex is used directly as a zero-based position in the draw's
                        // CodeList, and the drawn code must parse as an integer.
                        var number = Convert.ToInt32(pOpenData.CodeList[typeIndex]);
                        if (!kmtm.KMTMCodeList.Contains(number))
                            continue;

                        codeList = kmtm.KMTMValueInfo.NumberList.CodeList();
                        return codeList;
                    }
                }

                return codeList;
            }

            //检查数量
            public override bool CheckCount(BetsScheme pScheme, ref string pHint)
            {
                foreach (KMTM kmtm in GDQMInfoList)
                {
                    kmtm.KMTMValueInfo = new DMLH();

                    var value = kmtm.KMTMNumber;
                    var codeCount = PlayInfo.CodeCount;
                    var play = Play;

                    var numberListList = value.BuildCode(codeCount, play, ref pHint);
                    if (pHint != "")
                        return false;

                    // Every pass overwrites the same fields, so only the last list BuildCode
                    // returns is kept. An empty result leaves the new DMLH unfilled.
                    foreach (var numberList in numberListList)
                    {
                        kmtm.KMTMValueInfo.NumberList = numberList;
                        kmtm.KMTMValueInfo.Number = numberList.Count;
                    }
                }

                return true;
            }

            /// <summary>
            /// pReset = true clears ZuKeyIsChange and keeps the saved codes; false makes the next
            /// CountNumber rebuild them.
            /// </summary>
            public override void CountZuKeyIndexMain(string pZuKey, BetsScheme pScheme, bool pReset)
            {
                pScheme.ZuKeyIsChange = !pReset;
            }

            /// <summary>
            /// The base fields are parsed from the same text first. Then only the GDQMValueString
            /// entry is read, and other keys are ignored here.
            /// </summary>
            public override void StringToInfo(string pValue)
            {
                base.StringToInfo(pValue);

                Dictionary<string, string> dictionary = pValue.StringDictionary("\r\n");
                foreach (string key in dictionary.Keys)
                {
                    switch (key)
                    {
                        case GDQMValueString:
                            GDQMValue = dictionary[key];
                            break;
                    }
                }
            }
            /// <summary>
            /// Appends this scheme's key-value block after the base block, joined by "\r\n", in the
            /// form StringToInfo reads back.
            /// </summary>
            public override string InfoToString()
            {
                string value = base.InfoToString();

                var dictionary = new Dictionary<string, string>();
                dictionary[GDQMValueString] = GDQMValue;

                string pRetString = dictionary.DictionaryString("\r\n");
                return value + "\r\n" + pRetString;
            }
        }
        /// <summary>
        /// "Monitor open, then bet" scheme. When the chosen position has recently shown the
        /// monitored sequence of numbers, it bets the fixed number list prepared by CheckCount.
        /// </summary>
        public class FNJKKMTM : FNBase
        {
            public const string JKKMTMKCPlayTypeString = "监测开某投某玩法类型";
            public const string JKKMTMKCPlayNameString = "监测开某投某玩法名称";
            public const string JKKMTMKJKValueString = "监测开某投某监测开号";
            public const string JKKMTMBetsValueString = "监测开某投某投注内容";

            /// <summary>
            /// Holds the monitored play, the sequence to watch and the bet text. It is filled by
            /// the constructor or by StringToInfo.
            /// </summary>
            public JKKMTK jKKMTK = new JKKMTK();

            public FNJKKMTM()
            {

            }

            /// <summary>
            /// Empty input takes the scheme's own play type and name and a default sequence and bet
            /// text for SSC, TD/PC28 or PK10. Other groups leave the two values unset. Non-empty
            /// input is parsed with StringToInfo.
            /// </summary>
            public FNJKKMTM(string pValue)
            {
                if (pValue == "")
                {
                    jKKMTK.JKKMTMKCPlayType = PlayType;
                    jKKMTK.JKKMTMKCPlayName = PlayName;

                    if (GlobalVariable.ConfigurationStatus.Lottery.Group == LotteryGroup.GPSSC)
                    {
                        jKKMTK.JKKMTMJKValue = "1 2 3";
                        jKKMTK.JKKMMTBetsValue = "1 2 3";
                    }
                    else if (GlobalVariable.ConfigurationStatus.Lottery.Group == LotteryGroup.GPTD || GlobalVariable.ConfigurationStatus.Lottery.Group.Equals(LotteryGroup.GPPC28))
                    {
                        jKKMTK.JKKMTMJKValue = "1 2 3";
                        jKKMTK.JKKMMTBetsValue = "1 2 3";
                    }
                    else if (GlobalVariable.ConfigurationStatus.Lottery.Group == LotteryGroup.GPPK10)
                    {
                        jKKMTK.JKKMTMJKValue = "01 02 03";
                        jKKMTK.JKKMMTBetsValue = "01 02 03";
                    }
                }
                else
                {
                    StringToInfo(pValue);
                }
            }

            /// <summary>
            /// Same monitoring pattern as FNGDQM.CountNumber: plans from entry jkBetsIndex + 1 are
            /// scored against the draw at jkBetsIndex, hits are reversed into a string and compared
            /// with BetsJKExpect. A match, or no need to check, emits the saved codes under key
            /// "0".
            /// </summary>
            public override Dictionary<string, BetsCode> CountNumber(BetsScheme pScheme, List<OpenData> pDataList, int pIndex)
            {
                var zuKeyDefault = "0";
                var isZHBetsZuKeyChange = pScheme.ZuKeyIsChange;

                Dictionary<string, BetsCode> betsCodeDictionary = new Dictionary<string, BetsCode>();

                string jkExpect = BetsJKExpect;

                List<string> jkResultList = new List<string>();

                var isNeedCheckJK = CheckIsNeedJK(pScheme, zuKeyDefault, jkExpect);
                if (isNeedCheckJK)
                {
                    int jkDiff = 0;
                    while (true)
                    {
                        int jkBetsIndex = pIndex + jkDiff;
                        if (jkBetsIndex + 1 >= pDataList.Count)
                            break;

                        var jkCodeList = pDataList[jkBetsIndex].CodeList;

                        // Unlike FNGDQM, an empty plan is not skipped; it is still scored and adds
                        // a result.
                        var jkCodeBetsCode = GetBetsCode(pDataList, jkBetsIndex + 1);//扩1
                        var jkNumberList = Definition.GetPlayRXWZ(PlayType, PlayName, RXWZList, jkCodeBetsCode);

                        var jkHint = "";
                        var jkPlanNumberList = jkCodeBetsCode;
                        var jkOpenNumberList = jkCodeList;
                        int jkResult = Definition.VerificationCode(Play, jkNumberList, jkOpenNumberList, jkPlanNumberList, ref jkHint, out string jkPlanCode);
                        var isZJ = Definition.GetPlayRXZJ(jkResult, Play, RXZJList);

                        jkResultList.Add(isZJ ? "1" : "0");
                        if (jkResultList.Count >= jkExpect.Length)
                            break;

                        jkDiff += 1;
                    }
                }

                jkResultList.Reverse();
                var jkResultString = string.Join("", jkResultList.ToArray());

                //如果表达式相同或者不需要监控（开奖结果小于表达式）就更新内容
                if (jkResultString == jkExpect || !isNeedCheckJK)
                {
                    // The saved codes are reused unless ZuKeyIsChange, IsQQG or an empty saved
                    // list forces a rebuild from pIndex.
                    if (isZHBetsZuKeyChange || pScheme.IsQQG || pScheme.ZuKeySaveList.Count == 0)
                    {
                        pScheme.ZuKeySaveList = GetBetsCode(pDataList, pIndex);
                    }

                    betsCodeDictionary[zuKeyDefault] = new BetsCode(pScheme.ZuKeySaveList, null);
                }

                return betsCodeDictionary;
            }

            //玩法对应玩法
            public List<string> GetBetsCode(List<OpenData> pDataList, int pIndex)
            {
                var codeList = new List<string>();

                var jkValue = jKKMTK.JKKMTMJKValue.Split(new char[] { ' ' }).ToList();
                jkValue.Reverse();

                if (jkValue.Count == 0)
                    return codeList;

                // The values are joined with no separator, so matching is done on text. PK10's "01
                // 02 03" becomes "030201" and lines up only with codes written in the same
                // two-digit form.
                string jkExpect = string.Join("", jkValue.ToArray());

                int index = 0;

                // Picks a zero-based position from the monitored play name; the first name
                // fragment found wins. Groups or names not covered here keep index 0, the first
                // position.
                if (GlobalVariable.ConfigurationStatus.Lottery.Group == LotteryGroup.GPSSC)
                {
                    if (jKKMTK.JKKMTMKCPlayName.Contains("万"))
                    {
                        index = 0;
                    }
                    else if (jKKMTK.JKKMTMKCPlayName.Contains("千"))
                    {
                        index = 1;
                    }
                    else if (jKKMTK.JKKMTMKCPlayName.Contains("百"))
                    {
                        index = 2;
                    }
                    else if (jKKMTK.JKKMTMKCPlayName.Contains("十"))
                    {
                        index = 3;
                    }
                    else if (jKKMTK.JKKMTMKCPlayName.Contains("个"))
                    {
                        index = 4;
                    }
                }
                else if (GlobalVariable.ConfigurationStatus.Lottery.Group == LotteryGroup.GPPK10)
                {
                    if (jKKMTK.JKKMTMKCPlayName.Contains("冠军"))
                    {
                        index = 0;
                    }
                    else if (jKKMTK.JKKMTMKCPlayName.Contains("亚军"))
                    {
                        index = 1;
                    }
                    else if (jKKMTK.JKKMTMKCPlayName.Contains("第三名"))
                    {
                        index = 2;
                    }
                    else if (jKKMTK.JKKMTMKCPlayName.Contains("第四名"))
                    {
                        index = 3;
                    }
                    else if (jKKMTK.JKKMTMKCPlayName.Contains("第五名"))
                    {
                        index = 4;
                    }
                    else if (jKKMTK.JKKMTMKCPlayName.Contains("第六名"))
                    {
                        index = 5;
                    }
                    else if (jKKMTK.JKKMTMKCPlayName.Contains("第七名"))
                    {
                        index = 6;
                    }
                    else if (jKKMTK.JKKMTMKCPlayName.Contains("第八名"))
                    {
                        index = 7;
                    }
                    else if (jKKMTK.JKKMTMKCPlayName.Contains("第九名"))
                    {
                        index = 8;
                    }
                    else if (jKKMTK.JKKMTMKCPlayName.Contains("第十名"))
                    {
                        index = 9;
                    }
                }

                // The codes are joined from pDataList[pIndex] onward.
                var jkCodeList = pDataList.Skip(pIndex).Select(t => t.CodeList[index]).ToArray();
                // All later draws are joined too, but StartsWith only looks at as many characters
                // as jkExpect has.
                string jkCode = string.Join("", jkCodeList);

                if (jkCode.StartsWith(jkExpect))
                {
                    // jKKMTK.NumberList is filled by CheckCount; before that call it has no value.
                    return jKKMTK.NumberList.CodeList();
                }

                return codeList;
            }

            //检查数量
            public override bool CheckCount(BetsScheme pScheme, ref string pHint)
            {
                var value = jKKMTK.JKKMMTBetsValue;
                var codeCount = PlayInfo.CodeCount;
                var play = Play;

                var numberListList = value.BuildCode(codeCount, play, ref pHint);
                if (pHint != "")
                    return false;

                foreach (var numberList in numberListList)
                {
                    jKKMTK.NumberList = numberList;
                    jKKMTK.Number = numberList.Count;
                }

                return true;
            }

            /// <summary>
            /// Same flag handling as FNGDQM: a non-reset call makes CountNumber rebuild the saved
            /// codes on its next run.
            /// </summary>
            public override void CountZuKeyIndexMain(string pZuKey, BetsScheme pScheme, bool pReset)
            {
                pScheme.ZuKeyIsChange = !pReset;
            }

            /// <summary>
            /// Reads the base fields, then the four monitoring keys; any other key in the text is
            /// ignored here.
            /// </summary>
            public override void StringToInfo(string pValue)
            {
                base.StringToInfo(pValue);

                Dictionary<string, string> dictionary = pValue.StringDictionary("\r\n");
                foreach (string key in dictionary.Keys)
                {
                    switch (key)
                    {
                        case JKKMTMKCPlayTypeString:
                            jKKMTK.JKKMTMKCPlayType = dictionary[key];
                            break;
                        case JKKMTMKCPlayNameString:
                            jKKMTK.JKKMTMKCPlayName = dictionary[key];
                            break;
                        case JKKMTMKJKValueString:
                            jKKMTK.JKKMTMJKValue = dictionary[key];
                            break;
                        case JKKMTMBetsValueString:
                            jKKMTK.JKKMMTBetsValue = dictionary[key];
                            break;
                    }
                }
            }

            /// <summary>
            /// Writes the four monitoring values under their key constants after the base block, in
            /// the form StringToInfo parses.
            /// </summary>
            public override string InfoToString()
            {
                string value = base.InfoToString();

                var dictionary = new Dictionary<string, string>();
                dictionary[JKKMTMKCPlayTypeString] = jKKMTK.JKKMTMKCPlayType;
                dictionary[JKKMTMKCPlayNameString] = jKKMTK.JKKMTMKCPlayName;
                dictionary[JKKMTMKJKValueString] = jKKMTK.JKKMTMJKValue;
                dictionary[JKKMTMBetsValueString] = jKKMTK.JKKMMTBetsValue;

                string pRetString = dictionary.DictionaryString("\r\n");
                return value + "\r\n" + pRetString;
            }
        }
        /// <summary>
        /// Settings for FNJKKMTM. The two strings define the monitored play, JKKMTMJKValue is the
        /// space-separated sequence to watch, and JKKMMTBetsValue is the bet text that CheckCount
        /// turns into NumberList and Number.
        /// </summary>
        public class JKKMTK
        {
            public string JKKMTMKCPlayType;
            public string JKKMTMKCPlayName;
            public string JKKMTMJKValue;
            public string JKKMMTBetsValue;

            /// <summary>
            /// Play type followed by play name with no separator.
            /// </summary>
            public string JKKMTMKCPlay
            {
                get
                {
                    return JKKMTMKCPlayType + JKKMTMKCPlayName;
                }
            }

            /// <summary>
            /// Looked up through Definition.GetPlayByType on every access, so it follows later
            /// changes to the type and name.
            /// </summary>
            public PlayBase JKKMTMKCPlayInfo
            {
                get
                {
                    return Definition.GetPlayByType(JKKMTMKCPlayType, JKKMTMKCPlayName);
                }
            }

            public List<string> NumberList { get; set; }
            public int Number { get; set; }
        }
        public partial class FNCJKMTM : FNBase
        {
            public const string CJKMTMKCPlayTypeString = "超级开某投某玩法类型";
            public const string CJKMTMKCPlayNameString = "超级开某投某玩法名称";
            public const string CJKMTMKCRXZJString = "超级开某投某开出任选中奖";
            public const string CJKMTMKCRXWZListString = "超级开某投某开出任选位置";
            public const string CJKMTMKCValueString = "超级开某投某开出内容";
            public const string CJKMTMBetsValueString = "超级开某投某投注内容";

            /// <summary>
            /// Holds the watched play, its hit range, positions, watched value and bet text.
            /// </summary>
            public CJKMTM cjkmtm = new CJKMTM();

            public FNCJKMTM()
            {

            }

            /// <summary>
            /// With empty input the scheme defaults to its own play, hit range "1-10" and no
            /// positions. It also sets a default watched value and bet text for SSC, TD/PC28, 11X5,
            /// PK10 or PK6; other groups leave those two unset. Non-empty input is parsed with
            /// StringToInfo.
            /// </summary>
            public FNCJKMTM(string pValue)
            {
                if (pValue == "")
                {
                    cjkmtm.CJKMTMKCPlayType = PlayType;
                    cjkmtm.CJKMTMKCPlayName = PlayName;
                    cjkmtm.CJKMTMKCRXZJ = "1-10";
                    cjkmtm.CJKMTMKCRXWZList = new List<int>();

                    if (GlobalVariable.ConfigurationStatus.Lottery.Group == LotteryGroup.GPSSC)
                    {
                        cjkmtm.CJKMTMKCValue = "1";
                        cjkmtm.CJKMTMBetsValue = "1 2 3 4 5";
                    }
                    else if (GlobalVariable.ConfigurationStatus.Lottery.Group == LotteryGroup.GPTD || GlobalVariable.ConfigurationStatus.Lottery.Group.Equals(LotteryGroup.GPPC28))
                    {
                        cjkmtm.CJKMTMKCValue = "1";
                        cjkmtm.CJKMTMBetsValue = "1 2 3";
                    }
                    else if (GlobalVariable.ConfigurationStatus.Lottery.Group == LotteryGroup.GP11X5)
                    {
                        cjkmtm.CJKMTMKCValue = "01";
                        cjkmtm.CJKMTMBetsValue = "01 02 03 04 05";
                    }
                    else if (GlobalVariable.ConfigurationStatus.Lottery.Group == LotteryGroup.GPPK10)
                    {
                        cjkmtm.CJKMTMKCValue = "01";
                        cjkmtm.CJKMTMBetsValue = "01 02 03 04 05";
                    }
                    else if (GlobalVariable.ConfigurationStatus.Lottery.Group == LotteryGroup.PK6)
                    {
                        cjkmtm.CJKMTMKCValue = "01";
                        cjkmtm.CJKMTMBetsValue = "01 02 03";
                    }
                }
                else
                {
                    StringToInfo(pValue);
                }
            }
        }
    }
}
