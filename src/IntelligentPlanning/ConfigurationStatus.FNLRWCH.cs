/*
 * Defines scheme behaviours for a number-betting planner. FNBase saves its settings as
 * CRLF-separated key/value text and reads them back. It also decides, from each win or loss and
 * the scheme mode, whether the code group should be regenerated. FNLRWCH ranks the digits 0–9 by
 * how often they appeared in recent draws and keeps candidate codes that contain an allowed number
 * of the chosen-rank digits. FNWJJH's static helpers keep a wait budget shared per issue and match
 * plan lines against the current issue number. Results flow through CountZuKeyList, CheckModeIsHH
 * and CountZuKeyIndexMain into BetsScheme.ZuKeyIsChange, which FNLRWCH.CountNumber reads on its
 * next call to decide whether to rebuild ZuKeySaveList.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        // Fn基类
        public partial class FNBase
        {
            /// <summary>
            /// 从字符串中初始化信息
            /// </summary>
            /// <param name="pValue"></param>
            public virtual void StringToInfo(string pValue)
            {
                // Splits the text into keys and values with CommFunc.StringToDictionary, using
                // CRLF as the line separator, then sets only the fields whose key appears. Unknown
                // keys are skipped and absent keys leave the current value in place, so defaults
                // assigned before this call survive. Enums are stored as integers and booleans as
                // text that Convert.ToBoolean accepts, such as "True". A malformed number or
                // boolean throws and ends the loop, leaving the fields assigned so far already
                // changed.
                Dictionary<string, string> dictionary = CommFunc.StringToDictionary(pValue, "\r\n");
                foreach (string key in dictionary.Keys)
                {
                    switch (key)
                    {
                        case AppNameString:
                            AppName = dictionary[key];
                            break;
                        case PlayTypeString:
                            PlayType = dictionary[key];
                            break;
                        case PlayNameString:
                            PlayName = dictionary[key];
                            break;
                        case UnitString:
                            // The stored integer is cast straight to the enum with no range check,
                            // so an unknown number still produces an enum value.
                            Unit = (ConfigurationStatus.SCUnitType)Convert.ToInt32(dictionary[key]);
                            break;
                        case BetsJKString:
                            // Paired values have the form flag-text, e.g. "True-3": part 0 becomes
                            // the flag and part 1 the text. A value with no '-' throws
                            // IndexOutOfRangeException, and anything after a second '-' is not
                            // read.
                            BetsJKSelect = Convert.ToBoolean(dictionary[key].Split(new char[] { '-' })[0]);
                            string_3 = dictionary[key].Split(new char[] { '-' })[1];
                            break;
                        case BetsJKModeString:
                            jkmode_0 = (ConfigurationStatus.JKMode)Convert.ToInt32(dictionary[key]);
                            break;
                        case string_0:
                            RXZJ = dictionary[key];
                            break;
                        case RXWZListString:
                            // RXWZList is rebuilt from a comma-separated list; InfoToString writes
                            // an empty string when the list is null, which is the text this line
                            // receives back.
                            RXWZList = CommFunc.SplitToIntList(dictionary[key], ",");
                            break;
                        case ModeString:
                            Mode = (ConfigurationStatus.SchemeMode)Convert.ToInt32(dictionary[key]);
                            break;
                        case ModeExpectString:
                            ModeExpect = Convert.ToInt32(dictionary[key]);
                            break;
                        case FBInfoString:
                            FBInfo = (ConfigurationStatus.FBType)Convert.ToInt32(dictionary[key]);
                            break;
                        case IsBetsZJString:
                            IsBetsZJ = Convert.ToBoolean(dictionary[key]);
                            break;
                        case BTTypeString:
                            BTType = (ConfigurationStatus.SCTimesType)Convert.ToInt32(dictionary[key]);
                            break;
                        case BTPlanListString:
                            // list_0 takes the comma-separated plan list; InfoToString and
                            // ZHFNInfoToString write it back with the same separator.
                            list_0 = CommFunc.SplitToStringList(dictionary[key], ",", -1);
                            break;
                        case BTFNNameString:
                            BTFNName = dictionary[key];
                            break;
                        case VisibleMoreString:
                            VisibleMore = Convert.ToBoolean(dictionary[key]);
                            break;
                        case ZSBets1String:
                            ZSBetsSelect1 = Convert.ToBoolean(dictionary[key].Split(new char[] { '-' })[0]);
                            ZSBetsMoney1 = dictionary[key].Split(new char[] { '-' })[1];
                            break;
                        case ZSBets2String:
                            ZSBetsSelect2 = Convert.ToBoolean(dictionary[key].Split(new char[] { '-' })[0]);
                            ZSBetsMoney2 = dictionary[key].Split(new char[] { '-' })[1];
                            break;
                        case MNBets1String:
                            MNBetsSelect1 = Convert.ToBoolean(dictionary[key].Split(new char[] { '-' })[0]);
                            MNBetsMoney1 = dictionary[key].Split(new char[] { '-' })[1];
                            break;
                        case MNBets2String:
                            MNBetsSelect2 = Convert.ToBoolean(dictionary[key].Split(new char[] { '-' })[0]);
                            MNBetsMoney2 = dictionary[key].Split(new char[] { '-' })[1];
                            break;
                        case string_1:
                            bool_0 = Convert.ToBoolean(dictionary[key].Split(new char[] { '-' })[0]);
                            string_4 = dictionary[key].Split(new char[] { '-' })[1];
                            // Three-part value flag-text-id, e.g. "False-100-2"; the third part
                            // must parse as an integer or Convert.ToInt32 throws.
                            YLHTID = Convert.ToInt32(dictionary[key].Split(new char[] { '-' })[2]);
                            break;
                        case string_2:
                            bool_1 = Convert.ToBoolean(dictionary[key].Split(new char[] { '-' })[0]);
                            string_5 = dictionary[key].Split(new char[] { '-' })[1];
                            KSHTID = Convert.ToInt32(dictionary[key].Split(new char[] { '-' })[2]);
                            break;
                        case YLStopString:
                            YLStopSelect = Convert.ToBoolean(dictionary[key].Split(new char[] { '-' })[0]);
                            string_6 = dictionary[key].Split(new char[] { '-' })[1];
                            break;
                        case KSStopString:
                            KSStopSelect = Convert.ToBoolean(dictionary[key].Split(new char[] { '-' })[0]);
                            string_7 = dictionary[key].Split(new char[] { '-' })[1];
                            break;

                        case BetsTimeString:
                            BetsTime = Convert.ToBoolean(dictionary[key]);
                            break;
                        case BetsTimeTypeString:
                            BetsTimeType = (ConfigurationStatus.TimeType)Convert.ToInt32(dictionary[key]);
                            break;
                        case FWBeginTimeString:
                            FWBeginTimeSelect = Convert.ToBoolean(dictionary[key].Split(new char[] { '-' })[0]);
                            FWBeginTimeValue = dictionary[key].Split(new char[] { '-' })[1];
                            break;
                        case FWEndTimeString:
                            FWEndTimeSelect = Convert.ToBoolean(dictionary[key].Split(new char[] { '-' })[0]);
                            FWEndTimeValue = dictionary[key].Split(new char[] { '-' })[1];
                            break;
                        case FWEndTypeString:
                            // The two stop types are kept apart: stopBetsType_0 belongs to the
                            // FWEnd key and stopBetsType_1 to the DJSEnd key, and both serialisers
                            // write them under the same keys.
                            stopBetsType_0 = (ConfigurationStatus.StopBetsType)Convert.ToInt32(dictionary[key]);
                            break;
                        case DJSEndTimeString:
                            DJSEndTimeValue = dictionary[key];
                            break;
                        case DJSEndTypeString:
                            stopBetsType_1 = (ConfigurationStatus.StopBetsType)Convert.ToInt32(dictionary[key]);
                            break;
                    }
                }
            }
            /// <summary>
            /// 从信息转换到字符串
            /// </summary>
            /// <returns></returns>
            public virtual string InfoToString()
            {
                // Writes every key that StringToInfo reads, so the result can be fed back to it.
                // Enums go out as integers, booleans concatenated with '-' become "True" or
                // "False", and paired fields keep the flag-text order that StringToInfo splits on.
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                dictionary[AppNameString] = AppName;
                dictionary[PlayTypeString] = PlayType;
                dictionary[PlayNameString] = PlayName;
                dictionary[UnitString] = Convert.ToInt32(Unit).ToString();
                dictionary[BetsJKString] = BetsJKSelect + "-" + string_3;
                dictionary[BetsJKModeString] = Convert.ToInt32(jkmode_0).ToString();
                dictionary[string_0] = RXZJ;
                dictionary[RXWZListString] = RXWZList == null ? "" : CommFunc.JoinIntList(RXWZList, ",");
                dictionary[ModeString] = Convert.ToInt32(Mode).ToString();
                dictionary[ModeExpectString] = ModeExpect.ToString();
                dictionary[FBInfoString] = Convert.ToInt32(FBInfo).ToString();
                dictionary[IsBetsZJString] = IsBetsZJ.ToString();
                dictionary[BTTypeString] = Convert.ToInt32(BTType).ToString();
                dictionary[BTPlanListString] = CommFunc.JoinStringList(list_0, ",");
                dictionary[BTFNNameString] = BTFNName;
                dictionary[VisibleMoreString] = VisibleMore.ToString();
                dictionary[ZSBets1String] = ZSBetsSelect1 + "-" + ZSBetsMoney1;
                dictionary[ZSBets2String] = ZSBetsSelect2 + "-" + ZSBetsMoney2;
                dictionary[MNBets1String] = MNBetsSelect1 + "-" + MNBetsMoney1;
                dictionary[MNBets2String] = MNBetsSelect2 + "-" + MNBetsMoney2;
                dictionary[string_1] = bool_0 + "-" + string_4 + "-" + YLHTID;
                dictionary[string_2] = bool_1 + "-" + string_5 + "-" + KSHTID;
                dictionary[YLStopString] = YLStopSelect + "-" + string_6;
                dictionary[KSStopString] = KSStopSelect + "-" + string_7;
                dictionary[BetsTimeString] = BetsTime.ToString();
                dictionary[BetsTimeTypeString] = Convert.ToInt32(BetsTimeType).ToString();
                dictionary[FWBeginTimeString] = FWBeginTimeSelect + "-" + FWBeginTimeValue;
                dictionary[FWEndTimeString] = FWEndTimeSelect + "-" + FWEndTimeValue;
                dictionary[FWEndTypeString] = Convert.ToInt32(stopBetsType_0).ToString();
                dictionary[DJSEndTimeString] = DJSEndTimeValue;
                dictionary[DJSEndTypeString] = Convert.ToInt32(stopBetsType_1).ToString();
                return CommFunc.DictionaryToString(dictionary, "\r\n");
            }

            /// <summary>
            /// Serialises only the keys from FBInfo onward and leaves out AppName, PlayType,
            /// PlayName, Unit, BetsJK, BetsJKMode, RXZJ, RXWZList, Mode, ModeExpect and IsBetsZJ.
            /// Keys and formats match InfoToString, so StringToInfo can read this text and leaves
            /// the omitted fields unchanged.
            /// </summary>
            public virtual string ZHFNInfoToString()
            {
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                dictionary[FBInfoString] = Convert.ToInt32(FBInfo).ToString();
                dictionary[BTTypeString] = Convert.ToInt32(BTType).ToString();
                dictionary[BTPlanListString] = CommFunc.JoinStringList(list_0, ",");
                dictionary[BTFNNameString] = BTFNName;
                dictionary[VisibleMoreString] = VisibleMore.ToString();
                dictionary[ZSBets1String] = ZSBetsSelect1 + "-" + ZSBetsMoney1;
                dictionary[ZSBets2String] = ZSBetsSelect2 + "-" + ZSBetsMoney2;
                dictionary[MNBets1String] = MNBetsSelect1 + "-" + MNBetsMoney1;
                dictionary[MNBets2String] = MNBetsSelect2 + "-" + MNBetsMoney2;
                dictionary[string_1] = bool_0 + "-" + string_4 + "-" + YLHTID;
                dictionary[string_2] = bool_1 + "-" + string_5 + "-" + KSHTID;
                dictionary[YLStopString] = YLStopSelect + "-" + string_6;
                dictionary[KSStopString] = KSStopSelect + "-" + string_7;
                dictionary[BetsTimeString] = BetsTime.ToString();
                dictionary[BetsTimeTypeString] = Convert.ToInt32(BetsTimeType).ToString();
                dictionary[FWBeginTimeString] = FWBeginTimeSelect + "-" + FWBeginTimeValue;
                dictionary[FWEndTimeString] = FWEndTimeSelect + "-" + FWEndTimeValue;
                dictionary[FWEndTypeString] = Convert.ToInt32(stopBetsType_0).ToString();
                dictionary[DJSEndTimeString] = DJSEndTimeValue;
                dictionary[DJSEndTypeString] = Convert.ToInt32(stopBetsType_1).ToString();
                return CommFunc.DictionaryToString(dictionary, "\r\n");
            }

            /// <summary>
            /// Base version generates nothing and returns null; FNLRWCH and FNWJJH override it to
            /// return a dictionary from group key to BetsCode.
            /// </summary>
            public virtual Dictionary<string, BetsCode> CountNumber(BetsScheme pScheme, List<OpenData> pDataList, int pIndex)
            {
                return null;
            }

            /// <summary>
            /// Defaults return null; derived classes that use this list override it.
            /// </summary>
            public virtual List<string> GetZHFNNameList(BetsScheme pScheme)
            {
                return null;
            }

            public virtual List<int> GetZHFNZJList(BetsScheme pScheme)
            {
                return null;
            }

            /// <summary>
            /// Base check accepts every scheme and leaves pHint untouched.
            /// </summary>
            public virtual bool CheckCount(BetsScheme pScheme, ref string pHint)
            {
                return true;
            }

            /// <summary>
            /// Hook called by CountZuKeyList after each result. The base does nothing, while
            /// FNLRWCH and FNWJJH turn pReset into BetsScheme.ZuKeyIsChange.
            /// </summary>
            public virtual void CountZuKeyIndexMain(string pZuKey, BetsScheme pScheme, bool pReset)
            {
            }

            /// <summary>
            /// 统计组合
            /// </summary>
            /// <param name="pZuKey"></param>
            /// <param name="pScheme"></param>
            /// <param name="pIsWin"></param>
            public void CountZuKeyList(string pZuKey, BetsScheme pScheme, bool pIsWin)
            {
                // Makes sure the group key has an entry in ZuKeyDic, starting at 0, before the
                // mode is consulted; an existing count is not touched.
                if (!pScheme.ZuKeyDic.ContainsKey(pZuKey))
                {
                    pScheme.ZuKeyDic[pZuKey] = 0;
                }
                // CheckModeIsHH changes TotalYes and TotalNo, so it runs only once per result
                // here. A true answer is passed on as pReset = false, which the overrides turn
                // into ZuKeyIsChange = true.
                if (CheckModeIsHH(pIsWin))
                {
                    CountZuKeyIndexMain(pZuKey, pScheme, false);
                }
                else
                {
                    CountZuKeyIndexMain(pZuKey, pScheme, true);
                }
            }

            /// <summary>
            /// Decides from one win or loss whether the code group should change. QQHH always
            /// answers true and CBHH always false; ZHHH answers true on every win and GHHH on every
            /// loss. The N-modes count results in TotalYes or TotalNo against ModeExpect, reset the
            /// counter when it fires, and other cases return false. Example with LZNHH and
            /// ModeExpect 3: win, win gives TotalYes 2 and false; a loss resets it to 0; three more
            /// wins return true on the third and reset the count to 0.
            /// </summary>
            public bool CheckModeIsHH(bool pIsWin)
            {
                if (Mode == ConfigurationStatus.SchemeMode.QQHH)
                {
                    return true;
                }
                else if (Mode == ConfigurationStatus.SchemeMode.CBHH)
                {
                    return false;
                }
                bool isBetsZuKey = false;
                if (pIsWin)
                {
                    if (Mode == ConfigurationStatus.SchemeMode.ZHHH)
                    {
                        isBetsZuKey = true;
                    }
                    else if (Mode == ConfigurationStatus.SchemeMode.LZNHH || Mode == ConfigurationStatus.SchemeMode.JZNHH || Mode == ConfigurationStatus.SchemeMode.GHNHH)
                    {
                        // LZNHH, JZNHH and GHNHH count wins. On a loss LZNHH clears the count and
                        // GHNHH clears it and answers true, while JZNHH keeps it. A ModeExpect of
                        // 0 or 1 makes the first counted win fire.
                        TotalYes++;
                        if (TotalYes >= ModeExpect)
                        {
                            isBetsZuKey = true;
                            TotalYes = 0;
                        }
                    }
                    else if (Mode == ConfigurationStatus.SchemeMode.LGNHH)
                    {
                        // A win clears the loss count for LGNHH without asking for a change, while
                        // ZHNHH asks for a change and clears it.
                        TotalNo = 0;
                    }
                    else if (Mode == ConfigurationStatus.SchemeMode.ZHNHH)
                    {
                        isBetsZuKey = true;
                        TotalNo = 0;
                    }
                }
                else
                {
                    if (Mode == ConfigurationStatus.SchemeMode.GHHH)
                    {
                        isBetsZuKey = true;
                    }
                    else if (Mode == ConfigurationStatus.SchemeMode.LGNHH || Mode == ConfigurationStatus.SchemeMode.JGNHH || Mode == ConfigurationStatus.SchemeMode.ZHNHH)
                    {
                        // Losses mirror the win branch: LGNHH, JGNHH and ZHNHH count into TotalNo
                        // and fire when it reaches ModeExpect.
                        TotalNo++;
                        if (TotalNo >= ModeExpect)
                        {
                            isBetsZuKey = true;
                            TotalNo = 0;
                        }
                    }
                    else if (Mode == ConfigurationStatus.SchemeMode.LZNHH)
                    {
                        // A loss breaks LZNHH's win count; GHNHH instead answers true at once and
                        // clears its count.
                        TotalYes = 0;
                    }
                    else if (Mode == ConfigurationStatus.SchemeMode.GHNHH)
                    {
                        isBetsZuKey = true;
                        TotalYes = 0;
                    }
                }
                return isBetsZuKey;
            }


            /// <summary>
            /// Tells CountNumber whether recent results must match the BetsJKExpect pattern before
            /// betting. An empty pattern or a scheme with IsStopJK set skips the check, and every
            /// other case requires it, whatever the BTType.
            /// </summary>
            public bool CheckIsNeedJK(BetsScheme pScheme, string pZuKey, string pBetsJKExpect)
            {
                if (pBetsJKExpect == "")
                {
                    return false;
                }
                else if (pScheme.IsStopJK)
                {
                    return false;
                }
                else if (pScheme.SchemeInfo.FNInfo.BTType == ConfigurationStatus.SCTimesType.FN)
                {
                    return true;
                }
                else
                {
                    return true;
                }
            }
        }

        // 冷热温出号方案
        public class FNLRWCH : FNBase
        {
            /// <summary>
            /// Keys under which InfoToString writes and StringToInfo reads this class's three
            /// settings, alongside the FNBase keys.
            /// </summary>
            public const string LRWExpectString = "冷热温统计期数";
            public const string LRWTypeListString = "冷热温出号类型";
            public const string LRWRCString = "冷热温容错个数";

            /// <summary>
            /// 冷热温出号统计期数
            /// </summary>
            public int LRWExpect;
            /// <summary>
            /// 冷热温出号类型(0热、1温、2冷)
            /// </summary>
            public List<int> LRWTypeList = new List<int>();
            /// <summary>
            /// Text naming the allowed counts of matching digits per code; LRWRCList parses it.
            /// </summary>
            public string LRWRC = "";

            public FNLRWCH()
            {
            }

            /// <summary>
            /// An empty string gives the defaults: 10 draws of history, only rank 0 (the most
            /// frequent digit) picked, and LRWRC "1-2". Any other text goes to the StringToInfo
            /// override, which reads both the FNBase keys and this class's own. Keys missing from
            /// that text keep the field initialisers, e.g. LRWExpect 0, which makes GetLRWSortList
            /// count nothing.
            /// </summary>
            public FNLRWCH(string pValue)
            {
                if (pValue == "")
                {
                    LRWExpect = 10;
                    LRWTypeList = new List<int>
                    {
                        0
                    };
                    LRWRC = "1-2";
                    return;
                }
                StringToInfo(pValue);
            }

            /// <summary>
            /// Re-parsed through CommFunc.ParseNumberRange on every access, so CheckLRWCode parses
            /// it once per candidate code and a change to LRWRC takes effect at once.
            /// </summary>
            public List<int> LRWRCList
            {
                get
                {
                    return CommFunc.ParseNumberRange(LRWRC);
                }
            }

            /// <summary>
            /// Turns 1-based play positions into 0-based indexes into OpenData.CodeList; e.g.
            /// positions 1, 2, 3 become 0, 1, 2. For RX plays the positions come from RXWZList
            /// through PlayInfo.ConvertRXWZList instead of the play's own IndexList.
            /// </summary>
            public List<int> LRWPlayIndexList
            {
                get
                {
                    List<int> list = new List<int>();
                    List<int> list2 = PlayInfo.IndexList;
                    if (CommFunc.CheckIsRXPlay(Play))
                    {
                        list2 = PlayInfo.ConvertRXWZList(RXWZList);
                    }
                    foreach (int num in list2)
                    {
                        list.Add(num - 1);
                    }
                    return list;
                }
            }

            /// <summary>
            /// Returns one entry under key "0", or an empty dictionary when the BetsJKExpect
            /// pattern is required and not met. The pattern is checked by replaying the scheme on
            /// the newest draws and appending '1' for a hit or '0' for a miss for each one.
            /// </summary>
            public override Dictionary<string, BetsCode> CountNumber(BetsScheme pScheme, List<OpenData> pDataList, int pIndex)
            {
                string text = "0";
                // Read before anything else: the flag that CountZuKeyIndexMain set after the
                // previous result decides below whether the saved codes are rebuilt.
                bool zuKeyIsChange = pScheme.ZuKeyIsChange;
                Dictionary<string, BetsCode> dictionary = new Dictionary<string, BetsCode>();
                string betsJKExpect = BetsJKExpect;
                string text2 = "";
                bool flag;
                if (flag = CheckIsNeedJK(pScheme, text, betsJKExpect))
                {
                    // Walks draws pIndex, pIndex+1, … until the result string is as long as the
                    // pattern or the list ends. A list too short yields a shorter string, which
                    // can never equal the pattern.
                    int i = 0;
                    while (true)
                    {
                        int num = pIndex + i;
                        if (num >= pDataList.Count)
                        {
                            break;
                        }
                        List<string> opens = pDataList[num].CodeList;
                        // Codes are built from num + 1 onward, the draws after this one in the
                        // list, so each replayed result is judged with codes made without that
                        // draw.
                        List<string> betsCode = GetBetsCode(pDataList, num + 1);
                        List<List<int>> positionCodeList = CommFunc.GetPositionCodeList(PlayType, PlayName, RXWZList, betsCode);
                        string text3 = "";
                        string text4;
                        int result = CommFunc.VerificationCode(Play, positionCodeList, opens, betsCode, ref text3, out text4);
                        // CheckIsWin turns the verification result into hit or miss for this play,
                        // also taking RXZJList into account.
                        bool value = CommFunc.CheckIsWin(result, Play, RXZJList);
                        text2 += (value ? "1" : "0");
                        // Example: with pattern "10", a hit on pIndex then a miss on pIndex+1
                        // gives "10" after two steps and the loop stops, so CountNumber bets.
                        // "11", or a lone "0" when the data runs out, does not match and nothing
                        // is bet.
                        if (text2.Length >= betsJKExpect.Length)
                        {
                            break;
                        }
                        i++;
                    }
                }
                if (text2 == betsJKExpect || !flag)
                {
                    // The codes are regenerated from the current history only when the mode asked
                    // for a change or IsQQG is set; otherwise the list saved on an earlier call is
                    // bet again.
                    if (zuKeyIsChange || pScheme.IsQQG)
                    {
                        pScheme.ZuKeySaveList = GetBetsCode(pDataList, pIndex);
                    }
                    dictionary[text] = new BetsCode(pScheme.ZuKeySaveList, null);
                }
                return dictionary;
            }

            /// <summary>
            /// Builds the candidate codes for the draw at pIndex. Digits are ranked by frequency
            /// over LRWExpect draws starting at pIndex, and a code is kept when CheckLRWCode finds
            /// an allowed number of the picked digits in it. The ranking has ten entries, so a
            /// LRWTypeList entry above 9 throws ArgumentOutOfRangeException, and so does any entry
            /// when pDataList is empty.
            /// </summary>
            public List<string> GetBetsCode(List<OpenData> pDataList, int pIndex)
            {
                List<string> list = new List<string>();
                List<string> list2 = new List<string>();
                List<int> list3 = LRWTypeList;
                // Single-position plays are ranked position by position: each position gets its
                // own order, its own picked digits and one joined string of the one-digit codes
                // that pass, so the result has one entry per item of LRWPlayIndexList.
                if (CommFunc.CheckIsSinglePositionPlay(Play))
                {
                    list2 = CommFunc.GetCombinaList(CombinaType.ZX, 1, -1, -1);
                    foreach (int item in LRWPlayIndexList)
                    {
                        List<int> list4 = new List<int>();
                        list4.Add(item);
                        List<string> openCodeList = RefreshSort(list4, pDataList, pIndex);
                        List<string> list5 = new List<string>();
                        for (int i = 0; i < list3.Count; i++)
                        {
                            // Each LRWTypeList entry indexes the ranking directly: 0 takes the
                            // most frequent digit, 1 the next, and so on up to 9.
                            string value = openCodeList[list3[i]];
                            list5.Add(value);
                        }
                        List<string> list6 = new List<string>();
                        foreach (string pCode in list2)
                        {
                            if (CheckLRWCode(pCode, list5))
                            {
                                list6.Add(pCode);
                            }
                        }
                        string item2 = CommFunc.JoinCodes(list6);
                        list.Add(item2);
                    }
                }
                else
                {
                    // Other plays rank digits counted across all play positions together, then
                    // filter every combination of the play's combination type with
                    // PlayInfo.CodeCount digits.
                    List<string> openCodeList2 = RefreshSort(LRWPlayIndexList, pDataList, pIndex);
                    List<string> list7 = new List<string>();
                    for (int j = 0; j < list3.Count; j++)
                    {
                        string value2 = openCodeList2[list3[j]];
                        list7.Add(value2);
                    }
                    CombinaType pCombinaType = CommFunc.GetCombinaType(Play);
                    list2 = CommFunc.GetCombinaList(pCombinaType, PlayInfo.CodeCount, -1, -1);
                    foreach (string pCode2 in list2)
                    {
                        if (CheckLRWCode(pCode2, list7))
                        {
                            list.Add(pCode2);
                        }
                    }
                }
                return list;
            }

            /// <summary>
            /// Counts the characters of pCode that are among the picked digits, repeats included,
            /// and accepts the code when that count is in LRWRCList. Example with picked digits
            /// {"3"} and allowed counts 1 and 2: "335" has 2 and "123" has 1, so both are kept;
            /// "456" has 0 and is dropped.
            /// </summary>
            public bool CheckLRWCode(string pCode, List<string> pValueList)
            {
                bool result = false;
                int num = 0;
                for (int i = 0; i < pCode.Length; i++)
                {
                    string item = pCode[i].ToString();
                    if (pValueList.Contains(item))
                    {
                        num++;
                    }
                }
                if (LRWRCList.Contains(num))
                {
                    result = true;
                }
                return result;
            }

            /// <summary>
            /// 刷新排序
            /// </summary>
            /// <param name="pDataList"></param>
            /// <param name="pIndex"></param>
            /// <returns></returns>
            public List<string> RefreshSort(List<int> playIndexList, List<OpenData> pDataList, int pIndex)
            {
                // With no data the ranking is empty, so callers that index into it fail. Otherwise
                // the digits come back as strings in rank order, most frequent first.
                List<string> list = new List<string>();
                if (pDataList.Count == 0)
                {
                    return list;
                }
                List<SortInt> lrwsortList = GetLRWSortList(LRWExpect, playIndexList, pDataList, pIndex);
                for (int i = 0; i < lrwsortList.Count; i++)
                {
                    string key = lrwsortList[i].Key;
                    list.Add(key);
                }
                return list;
            }

            /// <summary>
            /// 获得冷热温排序列表
            /// </summary>
            /// <param name="pExpcet"></param>
            /// <param name="playIndexList"></param>
            /// <param name="pDataList"></param>
            /// <param name="pIndex"></param>
            /// <returns></returns>
            public List<SortInt> GetLRWSortList(int pExpcet, List<int> playIndexList, List<OpenData> pDataList, int pIndex)
            {
                // Counts each digit seen at the given positions over pExpcet draws from pIndex.
                // Indexes past the end of pDataList are skipped, so fewer draws may be counted
                // near the end, and a pExpcet of 0 or less counts none.
                Dictionary<string, int> dictionary = new Dictionary<string, int>();
                for (int i = 0; i < pExpcet; i++)
                {
                    int num = pIndex + i;
                    if (num < pDataList.Count)
                    {
                        List<string> codeList = pDataList[num].CodeList;
                        for (int j = 0; j < playIndexList.Count; j++)
                        {
                            string text = codeList[playIndexList[j]];
                            if (!dictionary.ContainsKey(text))
                            {
                                dictionary[text] = 1;
                            }
                            else
                            {
                                dictionary[text]++;
                            }
                        }
                    }
                }
                List<SortInt> list = new List<SortInt>();
                // All ten digits "0" to "9" are listed, with count 0 when unseen, so the result
                // always has ten entries; counted values outside these ten are dropped.
                for (int k = 0; k < 10; k++)
                {
                    string text2 = k.ToString();
                    int num2 = dictionary.ContainsKey(text2) ? dictionary[text2] : 0;
                    list.Add(new SortInt(text2, num2));
                }
                // Sorts by count, highest first, and breaks ties by ascending key. Example: counts
                // 3→4, 7→4, 1→2 and the rest 0 give "3", "7", "1", "0", "2", "4", "5", "6", "8",
                // "9".
                list.Sort(delegate (SortInt pInfo, SortInt pValue)
                {
                    int value = pInfo.Value;
                    int value2 = pValue.Value;
                    if (value == value2)
                    {
                        string key = pInfo.Key;
                        string key2 = pValue.Key;
                        return string.Compare(key, key2);
                    }
                    return value2 - value;
                });
                return list;
            }

            /// <summary>
            /// pReset is the negation of CheckModeIsHH, so ZuKeyIsChange becomes true exactly when
            /// the mode asked for new codes; CountNumber reads it on its next call.
            /// </summary>
            public override void CountZuKeyIndexMain(string pZuKey, BetsScheme pScheme, bool pReset)
            {
                pScheme.ZuKeyIsChange = !pReset;
            }

            public override void StringToInfo(string pValue)
            {
                // The base call handles the shared keys and skips this class's. The text is then
                // split again to pick up the three keys below, and any of them may be absent
                // without error.
                base.StringToInfo(pValue);
                Dictionary<string, string> dictionary = CommFunc.StringToDictionary(pValue, "\r\n");
                foreach (string key in dictionary.Keys)
                {
                    switch (key)
                    {
                        case LRWRCString:
                            LRWRC = dictionary[key];
                            break;
                        case LRWTypeListString:
                            LRWTypeList = CommFunc.SplitToIntList(dictionary[key], ",");
                            break;
                        case LRWExpectString:
                            LRWExpect = Convert.ToInt32(dictionary[key]);
                            break;
                    }
                }
            }

            /// <summary>
            /// Appends this class's keys after the base text with another CRLF, producing one
            /// key/value text that the StringToInfo override reads back in full.
            /// </summary>
            public override string InfoToString()
            {
                string str = base.InfoToString();
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                dictionary[LRWExpectString] = LRWExpect.ToString();
                dictionary[LRWTypeListString] = CommFunc.JoinIntList(LRWTypeList, ",");
                dictionary[LRWRCString] = LRWRC.ToString();
                string str2 = CommFunc.DictionaryToString(dictionary, "\r\n");
                return str + "\r\n" + str2;
            }
        }

        // 外接计划
        public partial class FNWJJH : FNBase
        {
            /// <summary>
            /// Keys for the external plan settings in the saved text.
            /// </summary>
            public const string HWNDString = "外接计划句柄";
            public const string HWNDSeparateString = "外接计划分割符";
            public const string HWNDPlayString = "外接计划玩法";
            public const string HWNDValueLeftString = "外接计划内容左";
            public const string HWNDValueRightString = "外接计划内容右";

            public IntPtr HWND;
            public string HWNDSeparate;
            public string HWNDPlay;
            public string HWNDValueLeft;
            public string HWNDValueRight;

            /// <summary>
            /// Wait budget limits and reserve; ComputeWaitBudgetMs applies the same values 2000,
            /// 8000 and 3 as literals.
            /// </summary>
            private const int sharedWaitBudgetMs = 2000;
            private const int sharedWaitBudgetMaxMs = 8000;
            private const int sharedWaitMarginSec = 3;

            public DateTime LastFetchTime = DateTime.MinValue;
            public string LastReadLine = "";
            public DateTime LastReadTime = DateTime.MinValue;
            public string LastFetchValue = "";
            public string LastLineLeft = "";
            public string LastLineRight = "";

            public FNWJJH()
            {
            }

            /// <summary>
            /// Empty text selects defaults: IntPtr.Zero as handle, "-" as HWNDSeparate, an empty
            /// HWNDPlay, and 【 and 】 as left and right delimiters. Other text is passed to
            /// StringToInfo.
            /// </summary>
            public FNWJJH(string pValue)
            {
                if (pValue == "")
                {
                    HWND = IntPtr.Zero;
                    HWNDSeparate = "-";
                    HWNDPlay = "";
                    HWNDValueLeft = "【";
                    HWNDValueRight = "】";
                    return;
                }
                StringToInfo(pValue);
            }

            /// <summary>
            /// Unlike FNLRWCH, this ignores pDataList, pIndex, ZuKeyIsChange and BetsJKExpect. Each
            /// call replaces ZuKeySaveList with the result of the parameterless GetBetsCode and
            /// returns it under key "0".
            /// </summary>
            public override Dictionary<string, BetsCode> CountNumber(BetsScheme pScheme, List<OpenData> pDataList, int pIndex)
            {
                string text = "0";
                Dictionary<string, BetsCode> dictionary = new Dictionary<string, BetsCode>();
                pScheme.ZuKeySaveList = GetBetsCode();
                dictionary[text] = new BetsCode(pScheme.ZuKeySaveList, null);
                return dictionary;
            }

            /// <summary>
            /// Sets ZuKeyIsChange the same way FNLRWCH does: true when CheckModeIsHH asked for a
            /// change.
            /// </summary>
            public override void CountZuKeyIndexMain(string pZuKey, BetsScheme pScheme, bool pReset)
            {
                pScheme.ZuKeyIsChange = !pReset;
            }

            /// <summary>
            /// True once the time since _waitBudgetStart reaches _waitBudgetMs. These static fields
            /// are shared by all FNWJJH instances and set by TouchSharedWaitBudget, which has to
            /// run first for the current issue.
            /// </summary>
            private static bool SharedWaitBudgetExhausted()
            {
                return (DateTime.Now - _waitBudgetStart).TotalMilliseconds >= _waitBudgetMs;
            }

            /// <summary>
            /// Converts the hour, minute and second of AppInfo.CountdownTime into seconds, keeps 3
            /// seconds in reserve and clamps the result to 2000–8000 ms. Examples: 7 s gives
            /// (7-3)*1000 = 4000 ms; 4 s gives 1000, raised to 2000; one minute gives 57000,
            /// lowered to 8000. If reading the countdown throws, the count stays 0 and the result
            /// is 2000.
            /// </summary>
            private static int ComputeWaitBudgetMs()
            {
                int num = 0;
                try
                {
                    DateTime now = AppInfo.CountdownTime;
                    num = now.Hour * 3600 + now.Minute * 60 + now.Second;
                }
                catch
                {
                }
                int num2 = (num - 3) * 1000;
                if (num2 < 2000)
                {
                    num2 = 2000;
                }
                if (num2 > 8000)
                {
                    num2 = 8000;
                }
                return num2;
            }

            private static void TouchSharedWaitBudget()
            {
                // The current issue number; it stays empty when there is no current PT or reading
                // it throws.
                string text = "";
                try
                {
                    string expect;
                    if (AppInfo.CurrentPT == null)
                        expect = "";
                    else
                        expect = AppInfo.CurrentPT.Expect ?? "";
                    text = expect;
                }
                catch
                {
                }
                // Starts a new budget when the issue number changes or more than 10 seconds have
                // passed since the last start. Repeated calls within one issue therefore share one
                // start time and budget, and each new budget is written to the console.
                if (text != _waitBudgetKey || (DateTime.Now - _waitBudgetStart).TotalMilliseconds > 10000.0)
                {
                    _waitBudgetKey = text;
                    _waitBudgetStart = DateTime.Now;
                    _waitBudgetMs = ComputeWaitBudgetMs();
                    Console.WriteLine(string.Format("[WJJH-DEBUG] 本期共用等待預算 = {0}ms (期號 {1})", _waitBudgetMs, text));
                }
            }

            /// <summary>
            /// Checks whether the issue range at the start of a plan line covers the current issue.
            /// The first space-delimited token loses any trailing 期 and is read as start-end or as
            /// one number. The current issue's last digits, as many as the start has, are compared
            /// with it. Example: "105-107期 …" with a current issue ending in 106 compares 106 with
            /// 105..107 and returns true, with rangeToken "105-107" and curShort "106".
            /// </summary>
            private static bool LineRangeCoversCurrent(string selectedLineLeft, out string rangeToken, out string curShort, out bool hasToken)
            {
                rangeToken = "";
                curShort = "";
                hasToken = false;
                try
                {
                    if (string.IsNullOrEmpty(selectedLineLeft))
                    {
                        return false;
                    }
                    string text;
                    if (AppInfo.CurrentPT == null)
                        text = "";
                    else
                        text = AppInfo.CurrentPT.Expect ?? "";
                    string text2 = text;
                    string text3 = selectedLineLeft.TrimStart(Array.Empty<char>());
                    int num = text3.IndexOf(' ');
                    if (num > 0)
                    {
                        text3 = text3.Substring(0, num);
                    }
                    text3 = text3.TrimEnd(new char[]
                    {
                        '期'
                    });
                    string text4 = text3;
                    string text5 = text3;
                    int num2 = text3.IndexOf('-');
                    if (num2 > 0)
                    {
                        text4 = text3.Substring(0, num2);
                        text5 = text3.Substring(num2 + 1);
                    }
                    long num3;
                    long num4;
                    // Non-numeric parts or an end below the start reject the token and leave
                    // hasToken false.
                    if (text4 == "" || text5 == "" || !long.TryParse(text4, out num3) || !long.TryParse(text5, out num4) || num4 < num3)
                    {
                        return false;
                    }
                    // A single number shorter than three digits is not taken as an issue token.
                    if (num2 <= 0 && text4.Length < 3)
                    {
                        return false;
                    }
                    // From here the token counts as valid, so hasToken stays true even when the
                    // current issue is missing, too short or non-numeric and the method returns
                    // false.
                    hasToken = true;
                    if (text2 == "" || text2.Length < text4.Length)
                    {
                        return false;
                    }
                    curShort = text2.Substring(text2.Length - text4.Length);
                    long num5;
                    if (!long.TryParse(curShort, out num5))
                    {
                        return false;
                    }
                    // rangeToken is set only when the comparison is actually made, and it carries
                    // the token without 期 so LineStillWaiting can find the same line again.
                    rangeToken = text3;
                    return num5 >= num3 && num5 <= num4;
                }
                catch
                {
                }
                return false;
            }

            /// <summary>
            /// Reports whether the selected plan line is still marked 等待. The left and right parts
            /// are checked first. Then the first line of PlanRawText that starts with rangeToken,
            /// with no further digit after it, decides, so "105-107" does not match a line starting
            /// "105-1070". No matching line, or any exception, gives false.
            /// </summary>
            private static bool LineStillWaiting(WJJHInfo info, string rangeToken)
            {
                bool result;
                try
                {
                    string text = info.SelectedLineLeft ?? "";
                    if (text.Contains("等待"))
                    {
                        result = true;
                    }
                    else
                    {
                        string text2 = info.SelectedLineRight ?? "";
                        if (text2.Contains("等待"))
                        {
                            result = true;
                        }
                        else
                        {
                            string text3 = info.PlanRawText ?? "";
                            string[] array = text3.Split(new char[]
                            {
                                '\r',
                                '\n'
                            }, StringSplitOptions.RemoveEmptyEntries);
                            foreach (string text4 in array)
                            {
                                string text5 = text4.TrimStart(Array.Empty<char>());
                                if (text5.StartsWith(rangeToken) && (text5.Length == rangeToken.Length || !char.IsDigit(text5[rangeToken.Length])))
                                {
                                    return text5.Contains("等待");
                                }
                            }
                            result = false;
                        }
                    }
                }
                catch
                {
                    result = false;
                }
                return result;
            }
        }
    }
}
