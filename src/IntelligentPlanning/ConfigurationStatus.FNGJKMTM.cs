/*
 * Builds bet-number lists for several planning strategies that share the FNBase settings contract,
 * plus small data holders used with them. FNWJJH reads an external plan window through
 * CustomControls.FNWJJHLine.GetPlanValue and retries every 200 ms until the text has stopped
 * changing and differs from the line it last accepted, giving up when a wait budget held in static
 * fields runs out. FNGJKMTM maps the number drawn at one position onto forward or reverse bet
 * rows. FNDMLH rotates through fixed number groups that CheckCount parses. Both gate betting on a
 * hit/miss pattern checked against recent draws, and each strategy writes its settings as
 * CRLF-separated key/value text after the base class text, reading them back with StringToInfo.
 */
using System;
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class ConfigurationStatus
    {
        public partial class FNWJJH : FNBase
        {
            /// <summary>
            /// These three fields are static, so every FNWJJH instance in the process sees the same
            /// values rather than keeping a copy per instance.
            /// </summary>
            private static string _waitBudgetKey = "";
            private static DateTime _waitBudgetStart = DateTime.MinValue;
            /// <summary>
            /// The same value is printed in the SKIP and FAIL log lines as the budget size, so
            /// those lines report this number even if it is changed at run time.
            /// </summary>
            private static int _waitBudgetMs = 2000; // 本期共用等待預算(ms)

            /// <summary>
            /// 抓 HWND 對應的「Play 規格 + 號碼」並轉成 bet codes
            /// </summary>
            public List<string> GetBetsCode()
            {
                // This empty list is the result for every failure path: a zero handle, an
                // exhausted budget, or all 41 attempts used up.
                List<string> list = new List<string>();
                if (HWND == IntPtr.Zero) return list;
                // Null settings are shown as "(null)" so that a missing value can be told apart
                // from an empty one in the log.
                string dbgPlan = "CSPlay=" + (HWNDPlay ?? "(null)") + " Sep=" + (HWNDSeparate ?? "(null)")
                       + " L=" + (HWNDValueLeft ?? "(null)") + " R=" + (HWNDValueRight ?? "(null)");
                Console.WriteLine("[WJJH-DEBUG] === GetBetsCode start === " + dbgPlan
                       + " PlayType=" + this.PlayType + " PlayName=" + this.PlayName);
                Console.WriteLine("[WJJH-DEBUG]   Prev LastLineLeft=[" + LastLineLeft + "]");
                Console.WriteLine("[WJJH-DEBUG]   Prev LastLineRight=[" + LastLineRight + "]");
                // 同一期多號戶的共用等待預算
                TouchSharedWaitBudget();
                // The bound is inclusive, so the loop can make up to 41 attempts. Each retry path
                // sleeps 200 ms only while attempt < 40 and budget remains, which means the final
                // attempt falls straight through to the FAIL return.
                for (int attempt = 0; attempt <= 40; attempt++)
                {
                    // The first attempt always runs, even when the budget is already used up.
                    // Later attempts stop as soon as SharedWaitBudgetExhausted reports true.
                    if (attempt > 0 && SharedWaitBudgetExhausted())
                    {
                        Console.WriteLine(string.Format("[WJJH-DEBUG] === SKIP: 本期共用等待預算({0}ms)已用完, attempt={1} ===", _waitBudgetMs, attempt));
                        return list;
                    }
                    // A fresh WJJHInfo is built on every attempt so that results from an earlier
                    // read cannot leak into this one. After the call, PlanValue,
                    // SelectedLineLeft/Right, SectionMatchType and PlanRawText are read back from
                    // it.
                    WJJHInfo info = new WJJHInfo();
                    info.HWND = HWND.ToString();
                    info.HWNDSeparate = HWNDSeparate;
                    info.CSPlay = HWNDPlay;
                    info.HWNDValueLeft = HWNDValueLeft;
                    info.CSValueRight = HWNDValueRight;
                    info.PlayType = PlayType;
                    info.PlayName = PlayName;
                    CustomControls.FNWJJHLine.GetPlanValue(info);
                    string planvalue = info.PlanValue ?? "";
                    // === 記錄本次讀取快照(不管 retry/採用) ===
                    try
                    {
                        LastReadTime = DateTime.Now;
                        // The snapshot is stored whether or not this read is later accepted. When
                        // both lines and the value are empty, a placeholder is stored instead, and
                        // which placeholder depends on whether the section match failed.
                        LastReadLine = (info.SelectedLineLeft + planvalue + info.SelectedLineRight).Trim();
                        if (LastReadLine == "") LastReadLine = (info.SectionMatchType == "none") ? "(找不到该玩法段落)" : "(空)";
                    }
                    catch { }
                    // An empty value, or one containing the loading marker in either its
                    // simplified or traditional spelling, counts as still loading. Such a read is
                    // never accepted.
                    bool isLoading = string.IsNullOrEmpty(planvalue) || planvalue.Contains("加载中") || planvalue.Contains("加載中");
                    Console.WriteLine(string.Format("[WJJH-DEBUG] attempt={0} PlanValue=[{1}] isLoading={2}", attempt, planvalue, isLoading));
                    Console.WriteLine("[WJJH-DEBUG]   Curr SelectedLineLeft =[" + info.SelectedLineLeft + "]");
                    Console.WriteLine("[WJJH-DEBUG]   Curr SelectedLineRight=[" + info.SelectedLineRight + "]");

                    // 段落無效 (本期 plan 內找不到該玩法段落) → 重試 (HWND 可能是剛漂移到 sibling)
                    if (info.SectionMatchType == "none")
                    {
                        Console.WriteLine("[WJJH-DEBUG]   RETRY: SectionMatchType=none (CSPlay=[" + HWNDPlay + "] 在當下 plan window 找不到, 疑似 HWND 漂移)");
                        if (attempt < 40 && !SharedWaitBudgetExhausted())
                        {
                            System.Threading.Thread.Sleep(200);
                        }
                        continue;
                    }

                    // The value "fallback" is only logged. The read still goes on to the
                    // acceptance checks below.
                    if (info.SectionMatchType == "fallback")
                    {
                        Console.WriteLine("[WJJH-DEBUG]   ⚠ SectionMatchType=fallback (CSPlay=[" + HWNDPlay + "] 只有模糊比對匹配, 存檔時應該已警告)");
                    }

                    // === 即時讀取 + 期數比對 ===
                    //   - 行首無期號欄: 顯示什麼 code 就投什麼 code
                    //   - 行適用期 涵蓋當期: 等 0.2s 再讀一次, 內容不變即採用
                    if (!isLoading)
                    {
                        string startExpect;
                        string currentExpect;
                        bool hasPeriodMarker;
                        // The outputs are filled by LineRangeCoversCurrent. When hasPeriodMarker
                        // comes back true but the range does not cover the current period, the
                        // fast path is skipped and control falls through to the previous-line and
                        // stability checks below.
                        bool valueMatches = LineRangeCoversCurrent(info.SelectedLineLeft, out startExpect, out currentExpect, out hasPeriodMarker);

                        // The fast path is taken for lines with no period marker, or for lines
                        // whose range covers the current period while LineStillWaiting holds. It
                        // does not compare against the last accepted line; it only needs two reads
                        // 200 ms apart to agree.
                        if (!hasPeriodMarker || (valueMatches && LineStillWaiting(info, startExpect)))
                        {
                            System.Threading.Thread.Sleep(200);
                            WJJHInfo info2 = new WJJHInfo();
                            info2.HWND = HWND.ToString();
                            info2.HWNDSeparate = HWNDSeparate;
                            info2.CSPlay = HWNDPlay;
                            info2.HWNDValueLeft = HWNDValueLeft;
                            info2.CSValueRight = HWNDValueRight;
                            info2.PlayType = PlayType;
                            info2.PlayName = PlayName;
                            CustomControls.FNWJJHLine.GetPlanValue(info2);
                            string planvalue2 = info2.PlanValue ?? "";
                            // Only the value and the left line are compared here, not the right
                            // line. Since planvalue was not loading, an equal planvalue2 is not
                            // loading either.
                            if (planvalue2 == planvalue && info2.SelectedLineLeft == info.SelectedLineLeft)
                            {
                                LastLineLeft = info.SelectedLineLeft;
                                LastLineRight = info.SelectedLineRight;
                                // The bet codes come from Class1.smethod_277, using the plan value
                                // and info.Play (PlayType followed by PlayName).
                                // LastLineLeft/Right are updated first, so the next call treats
                                // this line as already used.
                                List<string> codes = Class1.smethod_277(planvalue, info.Play);
                                LastFetchTime = DateTime.Now; LastFetchValue = planvalue;
                                Console.WriteLine(string.Format(
                                    "[WJJH-DEBUG] PASS attempt={0} ({1}, 直接採用) → bet codes=[{2}]",
                                    attempt,
                                    hasPeriodMarker ? ("行適用期 " + startExpect + " 涵蓋當期 " + currentExpect)
                                      : "行首無期號, 顯示什麼投什麼",
                                    string.Join(",", codes ?? new List<string>())));
                                return codes;
                            }
                            Console.WriteLine("[WJJH-DEBUG]   RETRY: 行適用期涵蓋當期但 200ms 後內容變了 (更新中), 重讀");
                            if (attempt < 40 && !SharedWaitBudgetExhausted())
                                System.Threading.Thread.Sleep(200);
                            // A mismatch between the two reads counts as the plan still updating.
                            // The attempt ends here with one more sleep, if budget remains.
                            continue;
                        }
                    }

                    // 前次採用行的起始期不在當下 plan 文本內 → plan 可能仍在更新, 等待後重讀
                    if (!string.IsNullOrEmpty(LastLineLeft) && !string.IsNullOrEmpty(info.PlanRawText))
                    {
                        // This takes the first space-delimited token of the last accepted left
                        // line. For example, "  105-107 abc" becomes "105-107", and a line with no
                        // space is used whole.
                        string prevL = LastLineLeft.TrimStart();
                        int spIdx = prevL.IndexOf(' ');
                        string prevStart = (spIdx > 0) ? prevL.Substring(0, spIdx) : prevL; // 去行首
                        int dashIdx = prevStart.IndexOf('-');
                        long dummy;
                        // The token has to be two integers joined by a dash, with the dash neither
                        // first nor last. In "105-107", dashIdx is 3 and both "105" and "107"
                        // parse. A token such as "abc" or "105-" skips this check entirely.
                        if (dashIdx > 0 && dashIdx < prevStart.Length - 1 &&
                            long.TryParse(prevStart.Substring(0, dashIdx), out dummy) &&
                            long.TryParse(prevStart.Substring(dashIdx + 1), out dummy) &&
                            !info.PlanRawText.Contains(prevStart))
                        {
                            Console.WriteLine("[WJJH-DEBUG]   RETRY: prev start期 [" + prevStart + "] 不在當下 plan text 內, 疑似 plan async race, 等 plan 穩定");
                            if (attempt < 40 && !SharedWaitBudgetExhausted())
                            {
                                System.Threading.Thread.Sleep(200);
                            }
                            continue;
                        }
                    }

                    if (!isLoading)
                    {
                        // A first read happens when both remembered lines are empty, for example
                        // on a new instance or when the settings never stored any. The
                        // non-short-circuit & only combines bools here, so it has the same result
                        // as &&.
                        bool isFirstRead = string.IsNullOrEmpty(LastLineLeft) && string.IsNullOrEmpty(LastLineRight);
                        bool leftSame = info.SelectedLineLeft == LastLineLeft;
                        bool rightSame = info.SelectedLineRight == LastLineRight;
                        bool sameAsBefore = !isFirstRead & leftSame & rightSame;
                        Console.WriteLine(string.Format("[WJJH-DEBUG]   isFirstRead={0} leftSame={1} rightSame={2} sameAsBefore={3}",
                            isFirstRead, leftSame, rightSame, sameAsBefore));
                        // A line equal to the one accepted before means the plan has not moved to
                        // a new period yet, so it is retried rather than bet again.
                        if (!sameAsBefore)
                        {
                            // 與前次不同: 等 200ms 再讀一次確認穩定
                            System.Threading.Thread.Sleep(200);
                            // This confirmation read happens 200 ms after the first one. All four
                            // conditions must hold for acceptance: the value is not loading, both
                            // lines are unchanged, and the value is unchanged.
                            WJJHInfo confirm = new WJJHInfo();
                            confirm.HWND = HWND.ToString();
                            confirm.HWNDSeparate = HWNDSeparate;
                            confirm.CSPlay = HWNDPlay;
                            confirm.HWNDValueLeft = HWNDValueLeft;
                            confirm.CSValueRight = HWNDValueRight;
                            confirm.PlayType = PlayType;
                            confirm.PlayName = PlayName;
                            CustomControls.FNWJJHLine.GetPlanValue(confirm);
                            string confirmValue = confirm.PlanValue ?? "";
                            bool confirmLoading = string.IsNullOrEmpty(confirmValue) || confirmValue.Contains("加载中") || confirmValue.Contains("加載中");
                            bool leftStable = confirm.SelectedLineLeft == info.SelectedLineLeft;
                            bool rightStable = confirm.SelectedLineRight == info.SelectedLineRight;
                            bool valueStable = confirmValue == planvalue;
                            bool stable = !confirmLoading & leftStable & rightStable & valueStable;
                            Console.WriteLine("[WJJH-DEBUG]   STABILITY confirm PlanValue=[" + confirmValue + "] Left=[" + confirm.SelectedLineLeft + "] Right=[" + confirm.SelectedLineRight + "]");
                            Console.WriteLine(string.Format("[WJJH-DEBUG]   STABILITY confirmLoading={0} L={1} R={2} V={3} stable={4}",
                                confirmLoading, leftStable, rightStable, valueStable, stable));
                            if (stable)
                            {
                                // These lines mirror the fast path: remember the accepted lines,
                                // build codes from the first read's value, and stamp the fetch
                                // time and value.
                                LastLineLeft = info.SelectedLineLeft;
                                LastLineRight = info.SelectedLineRight;
                                List<string> betsCode2 = Class1.smethod_277(planvalue, info.Play);
                                LastFetchTime = DateTime.Now;
                                LastFetchValue = planvalue;
                                Console.WriteLine(string.Format(
                                    "[WJJH-DEBUG] PASS attempt={0} (stable confirmed) → bet codes=[{1}]",
                                    attempt, string.Join(",", betsCode2 ?? new List<string>())));
                                return betsCode2;
                            }
                            Console.WriteLine("[WJJH-DEBUG]   RETRY: stability check FAILED (flicker detected)");
                        }
                        else
                        {
                            Console.WriteLine("[WJJH-DEBUG]   RETRY: sameAsBefore=true");
                        }
                    }
                    else
                    {
                        Console.WriteLine("[WJJH-DEBUG]   RETRY: isLoading=true");
                    }
                    // This shared sleep covers the loading, same-as-before and unstable cases. The
                    // paths that ended earlier with continue have already slept.
                    if (attempt < 40 && !SharedWaitBudgetExhausted())
                    {
                        System.Threading.Thread.Sleep(200);
                    }
                }
                // 等待預算內 plan 未更新出本期 → skip 該號戶本期 (list 回空)
                Console.WriteLine(string.Format("[WJJH-DEBUG] === FAIL: 等待預算({0}ms)內 plan 未更新, skip 該期 ===", _waitBudgetMs));
                return list;
            }

            /// <summary>
            /// The base fields are parsed first. After that, only the five plan-window keys are
            /// picked out of the same text, and any other key is ignored.
            /// </summary>
            public override void StringToInfo(string pValue)
            {
                base.StringToInfo(pValue);
                // The CRLF-separated text is split into a key-to-value dictionary by
                // Class1.smethod_417. Each key is then matched against the same literal strings
                // that InfoToString writes.
                Dictionary<string, string> dictionary = Class1.smethod_417(pValue, "\r\n");
                foreach (string text in dictionary.Keys)
                {
                    string a = text;
                    string a2;
                    if ((a2 = a) != null)
                    {
                        if (a2 == "外接计划内容右")
                        {
                            HWNDValueRight = dictionary[text];
                            continue;
                        }
                        if (a2 == "外接计划内容左")
                        {
                            HWNDValueLeft = dictionary[text];
                            continue;
                        }
                        if (a2 == "外接计划玩法")
                        {
                            HWNDPlay = dictionary[text];
                            continue;
                        }
                        if (a2 == "外接计划分割符")
                        {
                            HWNDSeparate = dictionary[text];
                            continue;
                        }
                        if (a2 == "外接计划句柄")
                        {
                            // The handle is converted back from its stored text with
                            // Class1.smethod_186 and cast to IntPtr, which reverses the
                            // HWND.ToString() written in InfoToString.
                            HWND = (IntPtr)Class1.smethod_186(dictionary[text]);
                            continue;
                        }
                    }
                }
            }

            public override string InfoToString()
            {
                // The base text comes first and these keys follow after a CRLF. StringToInfo
                // relies on that layout by passing the whole string to base.StringToInfo and to
                // the dictionary split alike.
                string pValue = base.InfoToString();
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                dictionary["外接计划句柄"] = HWND.ToString();
                dictionary["外接计划分割符"] = HWNDSeparate;
                dictionary["外接计划玩法"] = HWNDPlay;
                dictionary["外接计划内容左"] = HWNDValueLeft;
                dictionary["外接计划内容右"] = HWNDValueRight;
                string text = Class1.smethod_97(dictionary, "\r\n");
                return pValue + "\r\n" + text;
            }
        }

        /// <summary>
        /// This is the request/response record for one GetPlanValue call. GetBetsCode fills in the
        /// window handle, separator, play and value-window settings, and then reads the value and
        /// the diagnostic fields back.
        /// </summary>
        public class WJJHInfo
        {
            public string HWND = "";

            public string HWNDSeparate = "";

            public string CSPlay = "";

            public string HWNDValueLeft = "";

            public string CSValueRight = "";

            public string PlayType = "";

            public string PlayName = "";

            public string Error = "";

            public string PlanValue = "";

            /// <summary>
            /// Strips a leading segment from CSPlay when Class1.smethod_182 accepts it. For
            /// example, with CSPlay "X.Y" the result is "Y" if smethod_182("X") is true and "X.Y"
            /// otherwise. Only the text between the first and second dots is kept.
            /// </summary>
            public string CSPlayName
            {
                get
                {
                    string text = CSPlay;
                    if (text.Contains("."))
                    {
                        string two = text.Split('.')[0];
                        if (Class1.smethod_182(two))
                        {
                            text = text.Split('.')[1];
                        }
                    }
                    return text;
                }
            }

            public string Play
            {
                get
                {
                    // PlayType is followed directly by PlayName with no separator. This combined
                    // text is what GetBetsCode passes on to Class1.smethod_277.
                    return PlayType + PlayName;
                }
            }

            public PlayBase PlayInfo
            {
                get
                {
                    // The lookup runs again on every read of the property, because nothing is
                    // cached.
                    return Class1.smethod_289(PlayType, PlayName);
                }
            }

            // === 診斷: plan 原始文字與段落匹配結果 ===
            public string PlanRawText = "";
            // GetPlanValue 段落匹配結果: none / fallback / n/a 等
            public string SectionMatchType = "n/a";
            /// <summary>
            /// ParseNote is not read by the methods here, unlike the two selected-line fields.
            /// Those two are compared across reads and stored as LastLineLeft/Right.
            /// </summary>
            public string ParseNote = "";
            public string SelectedLineLeft = "";
            public string SelectedLineRight = "";
        }

        /// <summary>
        /// Holds four string fields, each starting as an empty string rather than null.
        /// </summary>
        public class WJJHExpect
        {
            public string Expect1 = "";

            public string Expect2 = "";

            public string Value = "";

            public string LineText = "";
        }

        public class FNGJKMTM : FNBase
        {
            /// <summary>
            /// These key constants carry the same text that StringToInfo and InfoToString write out
            /// as literals. Changing a constant alone therefore does not change the stored key.
            /// </summary>
            public const string KCIndexListString = "高级开某投某选择";

            public const string KCValueString = "高级开某投某开出号码";

            public const string BetsValue1ListString = "高级开某投某正投号码";

            public const string BetsValue2ListString = "高级开某投某反投号码";

            public const string KMTMModeInfoString = "高级开某投某换号规则";

            /// <summary>
            /// The four lists are parallel and indexed by rule. KCIndexList[i] says whether rule i
            /// is enabled, KCValueList[i] lists the drawn numbers that trigger it, and
            /// BetsValue1List[i] and BetsValue2List[i] hold its forward and reverse bet numbers.
            /// </summary>
            public List<string> KCIndexList;

            public List<string> KCValueList;

            public List<string> BetsValue1List;

            public List<string> BetsValue2List;

            /// <summary>
            /// The mode decides which of the two bet lists GetBetsCode uses. ZT and FT always pick
            /// one list, while ZFT and FZT swap lists depending on the pIsChange argument.
            /// </summary>
            public KMTMMode KMTMModeInfo;

            public int KMTMIndex;

            public FNGJKMTM()
            {
                KCIndexList = new List<string>();
                KCValueList = new List<string>();
                BetsValue1List = new List<string>();
                BetsValue2List = new List<string>();
            }

            /// <summary>
            /// An empty pValue builds defaults for the current lottery group. Any other value is
            /// parsed by StringToInfo, which sets only the fields whose keys it finds.
            /// </summary>
            public FNGJKMTM(string pValue)
            {
                if (pValue == "")
                {
                    // The default has ten rules, all enabled, which matches the ten-entry defaults
                    // below. PK6 builds only 6 rules and 6 value entries, and GPPC28 keeps the 10
                    // lists but sets no PlayType or PlayName here.
                    KCIndexList = Class1.smethod_85("True", 10);
                    if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.GPSSC)
                    {
                        KCValueList = Class1.smethod_75("0-9");
                        // Row i pairs the drawn digit i with five digits counting up from i and
                        // wrapping past 9. Row 4, for example, bets "4,5,6,7,8" forward and
                        // "4,3,2,1,0" in reverse.
                        BetsValue1List = new List<string> { "0,1,2,3,4", "1,2,3,4,5", "2,3,4,5,6", "3,4,5,6,7", "4,5,6,7,8", "5,6,7,8,9", "6,7,8,9,0", "7,8,9,0,1", "8,9,0,1,2", "9,0,1,2,3" };
                        BetsValue2List = new List<string> { "0,9,8,7,6", "1,0,9,8,7", "2,1,0,9,8", "3,2,1,0,9", "4,3,2,1,0", "5,4,3,2,1", "6,5,4,3,2", "7,6,5,4,3", "8,7,6,5,4", "9,8,7,6,5" };
                        PlayType = "定位胆";
                        PlayName = "万位";
                    }
                    else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.GPTD)
                    {
                        KCValueList = Class1.smethod_75("0-9");
                        BetsValue1List = new List<string> { "0,1,2", "1,2,3", "2,3,4", "3,4,5", "4,5,6", "5,6,7", "6,7,8", "7,8,9", "8,9,0", "9,0,1" };
                        BetsValue2List = new List<string> { "0,9,8", "1,0,9", "2,1,0", "3,2,1", "4,3,2", "5,4,3", "6,5,4", "7,6,5", "8,7,6", "9,8,7" };
                        PlayType = "定位胆";
                        PlayName = "百位";
                    }
                    else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.GPPK10)
                    {
                        KCValueList = new List<string>();
                        // This list gets one entry per number from Lottery.Min to Lottery.Max,
                        // each formatted by Class1.smethod_310, so its length follows the
                        // lottery's number range.
                        for (int i = Class11.configurationStatus_0.Lottery.Min; i <= Class11.configurationStatus_0.Lottery.Max; i++)
                        {
                            KCValueList.Add(Class1.smethod_310((object)i));
                        }
                        BetsValue1List = new List<string> { "01,02,03,04,05", "02,03,04,05,06", "03,04,05,06,07", "04,05,06,07,08", "05,06,07,08,09", "06,07,08,09,10", "07,08,09,10,01", "08,09,10,01,02", "09,10,01,02,03", "10,01,02,03,04" };
                        BetsValue2List = new List<string> { "10,09,08,07,06", "01,10,09,08,07", "02,01,10,09,08", "03,02,01,10,09", "04,03,02,01,10", "05,04,03,02,01", "06,05,04,03,02", "07,06,05,04,03", "08,07,06,05,04", "09,08,07,06,05" };
                        PlayType = "定位胆";
                        PlayName = "冠军";
                    }
                    else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.PK6)
                    {
                        // PK6 replaces the ten enabled rules set above with six, to match its six
                        // value entries and six rows in each bet list.
                        KCIndexList = Class1.smethod_85("True", 6);
                        KCValueList = new List<string>();
                        for (int j = 1; j <= 6; j++)
                        {
                            KCValueList.Add(Class1.smethod_310((object)j));
                        }
                        BetsValue1List = new List<string> { "01,02", "02,03", "03,04", "04,05", "05,06", "01,06" };
                        BetsValue2List = new List<string> { "01,02,03", "02,03,04", "03,04,05", "04,05,06", "01,03,05", "02,04,06" };
                        PlayType = "定位胆";
                        PlayName = "冠军";
                    }
                    else if (Class11.configurationStatus_0.Lottery.Group.Equals(LotteryGroup.GPPC28))
                    {
                        KCValueList = Class1.smethod_75("0-9");
                        BetsValue1List = new List<string> { "0,1,2", "1,2,3", "2,3,4", "3,4,5", "4,5,6", "5,6,7", "6,7,8", "7,8,9", "8,9,0", "9,0,1" };
                        BetsValue2List = new List<string> { "0,9,8", "1,0,9", "2,1,0", "3,2,1", "4,3,2", "5,4,3", "6,5,4", "7,6,5", "8,7,6", "9,8,7" };
                    }
                    KMTMIndex = 0;
                    KMTMModeInfo = KMTMMode.ZT;
                    // The inherited list_0 gets ten preset values in every default case, whatever
                    // the lottery group.
                    list_0 = new List<string> { "6", "12", "25", "52", "108", "224", "465", "965", "2003", "4156" };
                }
                else
                {
                        StringToInfo(pValue);
                }
            }

            public override Dictionary<string, BetsCode> CountNumber(BetsScheme pScheme, List<OpenData> pDataList, int pIndex)
            {
                // Everything for this strategy is stored under the single key "0". The
                // FNBTIndexDic entry is created at 0 the first time, so that the lookup below
                // cannot fail.
                string key = "0";
                Dictionary<string, BetsCode> dictionary = new Dictionary<string, BetsCode>();
                if (!pScheme.FNBTIndexDic.ContainsKey(key))
                {
                    pScheme.FNBTIndexDic[key] = 0;
                }
                string betsJKExpect = BetsJKExpect;
                List<string> list = new List<string>();
                bool flag;
                string text;
                // When checking is needed, each draw from pIndex onward is tested as if bets had
                // been built from the draw after it. That later-indexed draw's number supplies the
                // bets, and the earlier draw is the result they are checked against. Each test
                // adds "1" for a hit or "0" for a miss.
                if (flag = CheckIsNeedJK(pScheme, key, betsJKExpect))
                {
                    int num = 0;
                    while (true)
                    {
                        int num2 = pIndex + num;
                        // The next draw must exist to build the bets from. If the data runs out
                        // before the pattern length is reached, the collected text is shorter than
                        // BetsJKExpect, and no bets are produced while checking is on.
                        if (num2 + 1 < pDataList.Count)
                        {
                            List<string> codeList2 = pDataList[num2].CodeList;
                            List<string> codeList = GetBetsCode(pDataList, num2 + 1, PlayInfo.IndexList[0] - 1, false);
                            List<List<int>> allCode = Class1.smethod_293(PlayType, PlayName, RXWZList, codeList);
                            string text2 = "";
                            list.Add((Class1.smethod_297(Class1.VerificationCode(Play, allCode, codeList2, codeList, ref text2, out string text3), Play, RXZJList) ? "1" : "0"));
                            if (list.Count >= betsJKExpect.Length)
                            {
                                break;
                            }
                            num++;
                            continue;
                        }
                        break;
                    }
                }
                // Reversing puts the farthest draw first and pIndex last. For example, with
                // pattern "01", the result at pIndex+1 must be a miss and the one at pIndex a hit.
                list.Reverse();
                text = string.Join("", list.ToArray());
                if (text == betsJKExpect || !flag)
                {
                    int num3 = pScheme.FNBTIndexDic[key];
                    // Integer division sets the switch point. With List_0 holding 10 entries,
                    // pIsChange becomes true once the counter reaches 5, which flips the list in
                    // ZFT and FZT modes. The counter is not incremented in this method.
                    bool flag2 = num3 >= pScheme.List_0.Count / 2;
                    // IndexList[0] is 1-based, so subtracting 1 turns it into the 0-based index
                    // into the draw's CodeList.
                    List<string> betsCode = GetBetsCode(pDataList, pIndex, PlayInfo.IndexList[0] - 1, flag2);
                    dictionary[key] = new BetsCode(betsCode, null);
                }
                return dictionary;
            }

            /// <summary>
            /// Takes the number drawn at position pQHIndex in draw pIndex and gathers the bet
            /// numbers of every enabled rule whose trigger list contains it. KCValueList and the
            /// chosen bet list need at least as many entries as KCIndexList.
            /// </summary>
            public List<string> GetBetsCode(List<OpenData> pDataList, int pIndex, int pQHIndex, bool pIsChange)
            {
                List<string> list = new List<string>();
                OpenData openData = pDataList[pIndex];
                string item = openData.CodeList[pQHIndex];
                List<string> list2 = new List<string>();
                if (KMTMModeInfo == KMTMMode.ZT)
                {
                    list2 = BetsValue1List;
                }
                else if (KMTMModeInfo == KMTMMode.FT)
                {
                    list2 = BetsValue2List;
                }
                else if (KMTMModeInfo == KMTMMode.ZFT)
                {
                    list2 = (pIsChange ? BetsValue2List : BetsValue1List);
                }
                else if (KMTMModeInfo == KMTMMode.FZT)
                {
                    list2 = (pIsChange ? BetsValue1List : BetsValue2List);
                }
                for (int i = 0; i < KCIndexList.Count; i++)
                {
                    // Enabled flags are stored as text such as "True" or "False" and converted on
                    // every call.
                    if (!Convert.ToBoolean(KCIndexList[i]))
                    {
                        continue;
                    }
                    // Both ASCII and full-width commas are turned into spaces before splitting, so
                    // a row can be typed with either kind of comma or with spaces.
                    string pText = "\u0020";
                    string pValue = KCValueList[i].Replace(",", pText).Replace("，", pText);
                    List<string> list3 = Class1.smethod_86(pValue, pText, -1);
                    if (!list3.Contains(item))
                    {
                        continue;
                    }
                    string pValue2 = list2[i].Replace(",", pText).Replace("，", pText);
                    List<string> list4 = Class1.smethod_86(pValue2, pText, -1);
                    // Bets from several matching rules are merged without duplicates, keeping the
                    // order they first appear in. For example, rows "3,4,5,6,7" and "4,5,6,7,8"
                    // merge into 3,4,5,6,7,8.
                    for (int j = 0; j < list4.Count; j++)
                    {
                        string item2 = list4[j];
                        if (!list.Contains(item2))
                        {
                            list.Add(item2);
                        }
                    }
                }
                return list;
            }

            public override void StringToInfo(string pValue)
            {
                base.StringToInfo(pValue);
                Dictionary<string, string> dictionary = Class1.smethod_417(pValue, "\r\n");
                foreach (string text in dictionary.Keys)
                {
                    string a = text;
                    string a2;
                    if ((a2 = a) != null)
                    {
                        if (a2 == "高级开某投某换号规则")
                        {
                            // The mode is stored as its integer value, the same one InfoToString
                            // writes with Convert.ToInt32.
                            KMTMModeInfo = (KMTMMode)Convert.ToInt32(dictionary[text]);
                            continue;
                        }
                        if (a2 == "高级开某投某反投号码")
                        {
                            // The rows are separated by "|" because each row already uses commas
                            // between its numbers. The enabled flags below are single values, so
                            // they use "," instead.
                            BetsValue2List = Class1.smethod_86(dictionary[text], "|", -1);
                            continue;
                        }
                        if (a2 == "高级开某投某正投号码")
                        {
                            BetsValue1List = Class1.smethod_86(dictionary[text], "|", -1);
                            continue;
                        }
                        if (a2 == "高级开某投某开出号码")
                        {
                            KCValueList = Class1.smethod_86(dictionary[text], "|", -1);
                            continue;
                        }
                        if (a2 == "高级开某投某选择")
                        {
                            KCIndexList = Class1.smethod_86(dictionary[text], ",", -1);
                            continue;
                        }
                    }
                }
            }

            public override string InfoToString()
            {
                string pValue = base.InfoToString();
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                // The separators written here must match the ones StringToInfo splits on: "," for
                // the flags and "|" for the three row lists.
                dictionary["高级开某投某选择"] = Class1.smethod_95(KCIndexList, ",");
                dictionary["高级开某投某开出号码"] = Class1.smethod_95(KCValueList, "|");
                dictionary["高级开某投某正投号码"] = Class1.smethod_95(BetsValue1List, "|");
                dictionary["高级开某投某反投号码"] = Class1.smethod_95(BetsValue2List, "|");
                dictionary["高级开某投某换号规则"] = Convert.ToInt32(KMTMModeInfo).ToString();
                string text = Class1.smethod_97(dictionary, "\r\n");
                return pValue + "\r\n" + text;
            }
        }

        public class FNDMLH : FNBase
        {
            public const string DMLHValueString = "定码轮换内容";

            public const string DMLHSingleString = "定码轮换单组";

            /// <summary>
            /// DMLHValue is the raw text of the number groups. CheckCount parses it into
            /// DMLHValueList, which CountNumber requires to be filled before it runs.
            /// </summary>
            public string DMLHValue;

            public bool DMLHSingle;

            public List<DMLH> DMLHValueList = new List<DMLH>();

            public FNDMLH()
            {
            }

            public FNDMLH(string pValue)
            {
                if (pValue == "")
                {
                    // Each lottery group gets default group text that suits its codes. GP3D,
                    // GPPC28 and any other group start with an empty string.
                    if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.GPSSC || Class11.configurationStatus_0.Lottery.Group == LotteryGroup.GPTD)
                    {
                        DMLHValue = "1 2 3";
                    }
                    else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.GP11X5)
                    {
                        DMLHValue = "01 02 03";
                    }
                    else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.GPPK10)
                    {
                        DMLHValue = "01 02 03";
                    }
                    else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.PK6)
                    {
                        DMLHValue = "01 02";
                    }
                    else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.UpDown)
                    {
                        DMLHValue = "涨";
                    }
                    else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.LuckyHash)
                    {
                        DMLHValue = "下注";
                    }
                    else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.LuckyBaccarat)
                    {
                        DMLHValue = "闲 和 庄";
                    }
                    else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.LuckyDragonTiger)
                    {
                        DMLHValue = "龙 和 虎";
                    }
                    else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.TailBigSmall)
                    {
                        DMLHValue = "大 小";
                    }
                    else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.TailSingleDouble)
                    {
                        DMLHValue = "单 双";
                    }
                    else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.SumSingleDouble)
                    {
                        DMLHValue = "单 双";
                    }
                    else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.Lucky28)
                    {
                        DMLHValue = "大 小";
                    }
                    else if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.GP3D)
                    {
                        DMLHValue = string.Empty;
                    }
                    else if (Class11.configurationStatus_0.Lottery.Group.Equals(LotteryGroup.GPPC28))
                    {
                        DMLHValue = string.Empty;
                    }
                    else
                    {
                        DMLHValue = string.Empty;
                    }
                }
                else
                {
                    StringToInfo(pValue);
                }
            }

            public override Dictionary<string, BetsCode> CountNumber(BetsScheme pScheme, List<OpenData> pDataList, int pIndex)
            {
                // This strategy stores its rotation counter in ZuKeyDic under the single key "0",
                // and creates it at 0 when it is missing.
                string key = "0";
                Dictionary<string, BetsCode> dictionary = new Dictionary<string, BetsCode>();
                if (!pScheme.ZuKeyDic.ContainsKey(key))
                {
                    pScheme.ZuKeyDic[key] = 0;
                }
                string betsJKExpect = BetsJKExpect;
                List<string> list = new List<string>();
                bool flag;
                string text;
                if (flag = CheckIsNeedJK(pScheme, key, betsJKExpect))
                {
                    int num = 0;
                    while (true)
                    {
                        // Unlike FNGJKMTM, each draw from pIndex onward is checked against the
                        // first number group, DMLHValueList[0], rather than against bets built
                        // from the following draw.
                        int num2 = pIndex + num;
                        if (num2 < pDataList.Count)
                        {
                            List<string> codeList = pDataList[num2].CodeList;
                            List<string> codeList2 = Class1.smethod_70(DMLHValueList[0].NumberList);
                            List<List<int>> allCode = Class1.smethod_293(PlayType, PlayName, RXWZList, codeList2);
                            string text2 = "";
                            list.Add((Class1.smethod_297(Class1.VerificationCode(Play, allCode, codeList, codeList2, ref text2, out string text3), Play, RXZJList) ? "1" : "0"));
                            if (list.Count >= betsJKExpect.Length)
                            {
                                break;
                            }
                            num++;
                            continue;
                        }
                        break;
                    }
                }
                list.Reverse();
                text = string.Join("", list.ToArray());
                // A group is only chosen when the pattern matches or no check is needed, and there
                // is at least one parsed group. Without groups, the result is an empty dictionary.
                if ((text == betsJKExpect || !flag) && DMLHValueList.Count > 0)
                {
                    int num3 = Convert.ToInt32(pScheme.ZuKeyDic[key]);
                    // The counter picks a group by wrapping around the list. With 3 groups and a
                    // counter of 4, 4 % 3 = 1, so the second group is bet.
                    int num4 = num3 % DMLHValueList.Count;
                    DMLH dMLH = DMLHValueList[num4];
                    List<string> betsCode = Class1.smethod_70(dMLH.NumberList);
                    dictionary[key] = new BetsCode(betsCode, null);
                }
                // When IsQQG is set, the counter advances on every call whether or not a group was
                // bet. This moves the rotation on by one group per call.
                if (pScheme.IsQQG)
                {
                    pScheme.ZuKeyDic[key]++;
                }
                return dictionary;
            }

            /// <summary>
            /// This method must run before CountNumber, because it rebuilds DMLHValueList from
            /// DMLHValue. pHint must be empty on entry, since any non-empty hint after parsing is
            /// treated as an error.
            /// </summary>
            public override bool CheckCount(BetsScheme pScheme, ref string pHint)
            {
                DMLHValueList.Clear();
                if (PlayInfo == null)
                {
                    return false;
                }
                // The group text is parsed with the play's CodeCount and name by
                // Class1.apXirqvnw3. Any error message comes back in pHint.
                List<List<string>> list = Class1.apXirqvnw3(DMLHValue, PlayInfo.CodeCount, Play, ref pHint);
                if (pHint != "")
                {
                    return false;
                }
                foreach (List<string> item in list)
                {
                    DMLH item2 = new DMLH
                    {
                        NumberList = item,
                        Number = item.Count
                    };
                    DMLHValueList.Add(item2);
                }
                return true;
            }

            public override void CountZuKeyIndexMain(string pZuKey, BetsScheme pScheme, bool pReset)
            {
                // A non-reset call moves the rotation on to the next group. A reset call leaves
                // the counter unchanged here.
                if (!pReset)
                {
                    pScheme.ZuKeyDic[pZuKey]++;
                }
            }

            public override void StringToInfo(string pValue)
            {
                base.StringToInfo(pValue);
                Dictionary<string, string> dictionary = Class1.smethod_417(pValue, "\r\n");
                // A value that Convert.ToBoolean cannot read throws inside the loop. The catch
                // swallows it, but any keys not yet visited are then left unread.
                try
                {
                    foreach (string text in dictionary.Keys)
                    {
                        string a = text;
                        string a2;
                        if ((a2 = a) != null)
                        {
                            if (a2 == "定码轮换单组")
                            {
                                DMLHSingle = Convert.ToBoolean(dictionary[text]);
                                continue;
                            }
                            if (a2 == "定码轮换内容")
                            {
                                DMLHValue = dictionary[text];
                                continue;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            public override string InfoToString()
            {
                string pValue = base.InfoToString();
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                dictionary["定码轮换内容"] = DMLHValue;
                // DMLHSingle is stored as bool.ToString(), which gives "True" or "False".
                // Convert.ToBoolean in StringToInfo reads those back.
                dictionary["定码轮换单组"] = DMLHSingle.ToString();
                string text = Class1.smethod_97(dictionary, "\r\n");
                return pValue + "\r\n" + text;
            }
        }

        public class DMLH
        {
            public int Number = 0;

            /// <summary>
            /// NumberList holds one parsed group of bet numbers, and Number holds its count as set
            /// in CheckCount.
            /// </summary>
            public List<string> NumberList = new List<string>();
        }

        public partial class FNZHFNLT : FNBase
        {
            public const string ZHFNLTValueString = "组合方案轮投内容";

            public List<ZHFNLT> ZHFNLTValueList = new List<ZHFNLT>();

            public FNZHFNLT()
            {
            }

            /// <summary>
            /// With an empty pValue, ZHFNLTValueList stays as the empty list from its initializer.
            /// Any other text is parsed by StringToInfo.
            /// </summary>
            public FNZHFNLT(string pValue)
            {
                if (!(pValue == ""))
                {
                    StringToInfo(pValue);
                }
            }
        }
    }
}
