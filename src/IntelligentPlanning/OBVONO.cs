/*
 * Turns generic betting requests into this platform's formats: lottery types become platform
 * lottery codes, selected numbers become a bet-content string, and bet records get a provider.
 * GetBetsLotteryID first checks the per-account mapping in Static.scaccountData_0 and only then
 * falls back to a built-in code table. GetNumberList1 reads the lottery group from the shared
 * Static.configurationStatus_0 and then checks the play name to choose a layout. Most layouts are
 * nested arrays whose values are wrapped in backslash-escaped quotes. Both methods depend on
 * global state in Static, so the account configuration and the current lottery must be loaded
 * before they are called.
 */
using System;
using C9 = IntelligentPlanning.Class1;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace IntelligentPlanning
{
    /// <summary>
    /// Platform adapter built on PRIVODOR. It overrides only the app key, the lottery-code lookup,
    /// the number formatting and the record-provider factory, and inherits all other betting
    /// behaviour.
    /// </summary>
    public class OBVONO : PRIVODOR
    {
        /// <summary>
        /// Fixed key value that replaces the base class's App_Key for this platform.
        /// </summary>
        protected override string App_Key => "YOUR_APP_KEY";

        /// <summary>
        /// Returns the platform's lottery code for pType as a string. A configured mapping wins
        /// over the built-in table. If pType is in neither, the method returns null.
        /// </summary>
        public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType)
        {            
            string platformLotteryCode;
            // The mapping is keyed by the enum name, for example "TXFFC". An entry there overrides
            // the hard-coded code below, so the platform code can be changed through configuration
            // alone.
            if (Static.scaccountData_0.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out platformLotteryCode))
            {
                return platformLotteryCode; // 返回在配置表中映射过的字符串
            }
            else // 转换平台彩种代码
            {
                // Fallback table, used only when the configuration has no entry. A type with no
                // case here leaves platformLotteryCode at the null value that the failed
                // TryGetValue assigned, and that null is returned to the caller.
                switch (pType)
                {
                    case ConfigurationStatus.LotteryType.TXFFC:
                        platformLotteryCode = "190";
                        break;
                    case ConfigurationStatus.LotteryType.TX5FC:
                        platformLotteryCode = "191";
                        break;
                    case ConfigurationStatus.LotteryType.TXTFC:
                        platformLotteryCode = "192";
                        break;
                    case ConfigurationStatus.LotteryType.LFDJSSC: //东京时时彩
                        platformLotteryCode = "227"; 
                        break;
                    case ConfigurationStatus.LotteryType.MD2FC:
                        platformLotteryCode = "228";
                        break;
                    case ConfigurationStatus.LotteryType.TWSSC:
                        platformLotteryCode = "235"; //台湾5分时时彩
                        break;
                    case ConfigurationStatus.LotteryType.QQFFC:
                        platformLotteryCode = "218"; //腾讯分分彩
                        break;
                    case ConfigurationStatus.LotteryType.HN5FC:
                        platformLotteryCode = "271";//快乐五分
                        break;
                    // 数渴-加拿大
                    case ConfigurationStatus.LotteryType.SUNDGGFFC:
                        platformLotteryCode = "251"; //数渴1.5分彩
                        break;
                    case ConfigurationStatus.LotteryType.SUNDSGFFC:
                        platformLotteryCode = "250"; //数渴3.5分彩
                        break;
                    case ConfigurationStatus.LotteryType.XYFTPK10:
                        platformLotteryCode = "169"; //幸运飞艇PK10
                        break;
                    case ConfigurationStatus.LotteryType.SUND5FPK10:
                        platformLotteryCode = "232"; //数渴5分赛车
                        break;
                    // 数渴-美洲
                    case ConfigurationStatus.LotteryType.SUNDCA5:
                        platformLotteryCode = "312"; //数渴-加拿大5分彩
                        break;
                    case ConfigurationStatus.LotteryType.SUNDMLT5:
                        platformLotteryCode = "314"; //数渴-玛利亚纳海沟5分彩
                        break;
                    case ConfigurationStatus.LotteryType.SUNDUS4:
                        platformLotteryCode = "306"; //数渴-美斯洲4分彩
                        break;
                    case ConfigurationStatus.LotteryType.SUNDSL5:
                        platformLotteryCode = "307"; //数渴-斯洛伐克5分彩
                        break;
                    case ConfigurationStatus.LotteryType.SUNDGR5:
                        platformLotteryCode = "308"; //数渴-乔治亚拉5分彩
                        break;
                    case ConfigurationStatus.LotteryType.SUNDMXG:
                        platformLotteryCode = "309"; //数渴-摩西哥5分彩
                        break;
                    case ConfigurationStatus.LotteryType.SUNDKT4:
                        platformLotteryCode = "310"; //数渴-开特岛5分彩
                        break;
                    // 葡京
                    case ConfigurationStatus.LotteryType.BALFC:
                        platformLotteryCode = "343"; //北京28分分彩
                        break;
                    case ConfigurationStatus.LotteryType.HBLFC:
                        platformLotteryCode = "345"; //火博28分分彩
                        break;
                    case ConfigurationStatus.LotteryType.BA5FC:
                        platformLotteryCode = "344"; //北京28五分彩
                        break;
                    case ConfigurationStatus.LotteryType.HB5FC:
                        platformLotteryCode = "346"; //火博28五分彩
                        break;
                    case ConfigurationStatus.LotteryType.BAETHLFC:
                        platformLotteryCode = "347"; //北京ETH28分分彩
                        break;
                    case ConfigurationStatus.LotteryType.BABTCLFC:
                        platformLotteryCode = "349"; //北京BTC28分分彩
                        break;
                    case ConfigurationStatus.LotteryType.BAETH5FC:
                        platformLotteryCode = "348"; //北京ETH28五分彩
                        break;
                    case ConfigurationStatus.LotteryType.BABTC5FC:
                        platformLotteryCode = "350"; //北京BTC28五分彩
                        break;
                    //虚拟彩
                    case ConfigurationStatus.LotteryType.VR1FC:
                        platformLotteryCode = "288";//虚拟1分
                        break;
                    case ConfigurationStatus.LotteryType.VR5FC:
                        platformLotteryCode = "287";//虚拟5分
                        break;
                    case ConfigurationStatus.LotteryType.VR1F3D:
                        platformLotteryCode = "289";//虚拟1分快3
                        break;
                    case ConfigurationStatus.LotteryType.VR5F3D:
                        platformLotteryCode = "293";//虚拟5分快3
                        break;
                    case ConfigurationStatus.LotteryType.VR1F11X5:
                        platformLotteryCode = "291";//虚拟1分11选5
                        break;
                    case ConfigurationStatus.LotteryType.VR5F11X5:
                        platformLotteryCode = "295";//虚拟5分11选5
                        break;
                    case ConfigurationStatus.LotteryType.VR1FPK10:
                        platformLotteryCode = "292";//虚拟1分赛车
                        break;
                    case ConfigurationStatus.LotteryType.VR5FPK10:
                        platformLotteryCode = "296";//虚拟5分赛车
                        break;
                }
                return platformLotteryCode;
            }
        }

        /// <summary>
        /// Builds the bet-content string for one play. The outer branch chooses by lottery group
        /// and the inner branches by play name, and the first matching test wins. Because most
        /// tests are substring checks with Contains, the order of the checks decides which layout a
        /// name gets. Values are written as backslash-quote, value, backslash-quote, the same form
        /// the Replace("\"", "\\\"") steps produce. A group or play name that no branch handles
        /// returns an empty string.
        /// </summary>
        public override string GetNumberList1(List<string> pNumberList, string playName, List<int> pRXWZ = null)
        {
            string result;
            // Spread plays go to the base implementation for every group, before any
            // group-specific formatting.
            if (playName.Contains("直选跨度"))
            {
                result = base.GetNumberList1(pNumberList, playName, pRXWZ);
            }
            else
            {
                string str = "";
                // GPSSC and GPTD share one set of play layouts. The GPTD group differs only in the
                // sum-play prefix further down.
                if (Static.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC || Static.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPTD)
                {
                    // When C9.smethod_258 accepts the play name, each entry in pNumberList becomes
                    // its own bracketed array, one per position.
                    if (C9.smethod_258(playName))
                    {
                        List<string> list = new List<string>();
                        for (int i = 0; i < pNumberList.Count; i++)
                        {
                            string str2 = pNumberList[i];
                            List<string> list2 = new List<string>();
                            string str3 = str2;
                            // Each character of the entry is a separate value, and '*' characters
                            // are skipped. For the entry "1*3", only the quoted items for 1 and 3
                            // are passed to C9.smethod_95.
                            for (int j = 0; j < str3.Length; j++)
                            {
                                string c = str3[j].ToString();
                                if (!(c == "*"))
                                {
                                    string item = "\\\"" + c + "\\\"";
                                    list2.Add(item);
                                }
                            }
                            str2 = C9.smethod_95(list2, ",");
                            str2 = "[" + str2 + "]";
                            list.Add(str2);
                        }
                        str = C9.smethod_95(list, ",");
                        // Any "*" still left after C9.smethod_95 is turned into "[]", so that
                        // position reads as an empty array.
                        str = str.Replace("*", "[]");
                        str = "[" + str + "]";
                    }
                    else if (playName.Contains("定位胆"))
                    {
                        // The number of slots is the count of Static.getDictionary_1(). The chosen
                        // slot is looked up by the fourth character of playName. A shorter name
                        // throws IndexOutOfRangeException, and a character that is not a key
                        // throws KeyNotFoundException.
                        Dictionary<string, int> positions = Static.getDictionary_1();
                        int count = positions.Count;
                        int num2 = positions[playName[3].ToString()];
                        List<string> list3 = new List<string>();
                        // Every slot starts as the "*" marker, and only the slot at num2 receives
                        // the selected numbers. With 5 slots, num2 = 2 and numbers "1" and "3",
                        // list3 holds "*", "*", the bracketed quoted 1 and 3, "*", "*". The
                        // markers become "[]" afterwards.
                        for (int k = 0; k < count; k++)
                        {
                            string str5 = "*";
                            if (k == num2)
                            {
                                List<string> list4 = new List<string>();
                                foreach (string str6 in pNumberList)
                                {
                                    string item = "\\\"" + str6 + "\\\"";
                                    list4.Add(item);
                                }
                                str5 = C9.smethod_95(list4, ",");
                                str5 = "[" + str5 + "]";
                            }
                            list3.Add(str5);
                        }
                        str = C9.smethod_95(list3, ",");
                        str = str.Replace("*", "[]");
                        str = "[" + str + "]";
                    }
                    else if (C9.smethod_266(playName))
                    {
                        List<string> list5 = new List<string>();
                        List<string> list6 = new List<string>
                {
                    "dragon",
                    "tiger",
                    "tie"
                };
                        // Static.dictionary_4 gives a 1-based index into this list, so 1 is
                        // dragon, 2 is tiger and 3 is tie. A value outside 1 to 3 throws
                        // ArgumentOutOfRangeException, and an entry missing from the dictionary
                        // throws KeyNotFoundException.
                        List<string> list7 = list6;
                        foreach (string str8 in pNumberList)
                        {
                            string item = "\\\"" + list7[Static.dictionary_4[str8] - 1] + "\\\"";
                            list5.Add(item);
                        }
                        str = C9.smethod_95(list5, ",");
                        str = "[[" + str + "]]";
                    }
                    else if (playName.Contains("二大小单双"))
                    {
                        // Each entry has two groups split on '-', and each character becomes one
                        // value. "大小-单双" serializes to [["大","小"],["单","双"]]. An entry without '-'
                        // throws IndexOutOfRangeException on typeArray[1].
                        pNumberList.ForEach(delegate (string t)
                        {
                            string[] typeArray = t.Split(new char[] { '-' });
                            List<string> list = typeArray[0].Select(s => s.ToString()).ToList<string>();
                            List<string> list2 = typeArray[1].Select(s => s.ToString()).ToList<string>();
                            List<List<string>> content = new List<List<string>>();
                            content.Add(list);
                            content.Add(list2);
                            str = JsonConvert.SerializeObject(content);
                        });
                        // The Chinese tokens are translated in the serialized JSON text. Then
                        // every quote is escaped, to match the backslash-quoted form the other
                        // branches build by hand.
                        str = str.Replace("大", "big");
                        str = str.Replace("小", "small");
                        str = str.Replace("单", "single");
                        str = str.Replace("双", "double");
                        str = str.Replace("\"", "\\\"");
                    }
                    else if (C9.smethod_267(playName) || playName.Contains("组选包胆") || playName.Contains("一帆风顺") || playName.Contains("好事成双"))
                    {
                        List<string> list9 = new List<string>();
                        foreach (string str10 in pNumberList)
                        {
                            string item = "\\\"" + str10 + "\\\"";
                            list9.Add(item);
                        }
                        str = C9.smethod_95(list9, ",");
                        str = "[[" + str + "]]";
                    }
                    else if (C9.smethod_273(playName))
                    {
                        // C9.smethod_273 plays that are 复式, or that pass C9.smethod_272 without
                        // ending in 组选60, or that end in 组选6, get the flat [[...]] list. Names
                        // ending in 组选6 are caught here before the next branch tests them.
                        if (playName.Contains("复式") || (C9.smethod_272(playName) && !playName.EndsWith("组选60")) || playName.EndsWith("组选6"))
                        {
                            List<string> list11 = new List<string>();
                            foreach (string str12 in pNumberList)
                            {
                                string item = "\\\"" + str12 + "\\\"";
                                list11.Add(item);
                            }
                            str = C9.smethod_95(list11, ",");
                            str = "[[" + str + "]]";
                            if (C9.smethod_260(playName))
                            {
                                // For plays that C9.smethod_260 accepts, the string from
                                // GetRXWZString is placed in front of the number array and the
                                // whole is wrapped in one more pair of brackets, so it leads the
                                // outer array.
                                str = this.GetRXWZString(pRXWZ) + str;
                                str = "[" + str + "]";
                            }
                        }
                        else if (playName.EndsWith("组选4") || playName.EndsWith("组选6") || playName.EndsWith("组选12") || playName.EndsWith("组选60"))
                        {
                            // Each entry is split into single-character strings, giving one inner
                            // list per entry. The lists pass through ToJson twice, and the
                            // surrounding double quotes are trimmed from the result.
                            List<List<string>> list13 = pNumberList.Select<string, List<string>>(s => s.Select<char, string>(c => c.ToString()).ToList<string>()).ToList<List<string>>();
                            str = list13.ToJson().ToJson();
                            str = str.TrimStart(new char[] { '"' });
                            str = str.TrimEnd(new char[] { '"' });
                            if (C9.smethod_260(playName))
                            {
                                str = this.GetRXWZString(pRXWZ) + str;
                                str = "[" + str + "]";
                            }
                        }
                        else if (C9.smethod_260(playName))
                        {
                            // Each entry becomes a bracketed array of its quoted characters: "12"
                            // gives the quoted items for 1 and 2. The arrays are wrapped once,
                            // then prefixed with GetRXWZString and wrapped again.
                            List<string> list15 = new List<string>();
                            for (int m = 0; m < pNumberList.Count; m++)
                            {
                                string str14 = pNumberList[m];
                                List<string> list16 = new List<string>();
                                string str15 = str14;
                                for (int n = 0; n < str15.Length; n++)
                                {
                                    string item = string.Format("\\\"{0}\\\"", str15[n]);
                                    list16.Add(item);
                                }
                                str14 = C9.smethod_95(list16, ",");
                                str14 = "[" + str14 + "]";
                                list15.Add(str14);
                            }
                            str = C9.smethod_95(list15, ",");
                            str = "[" + str + "]";
                            str = this.GetRXWZString(pRXWZ) + str;
                            str = "[" + str + "]";
                        }
                        else
                        {
                            // Remaining C9.smethod_273 plays: each entry is passed through
                            // C9.smethod_105, and the list of lists is handed to C9.smethod_327,
                            // which decides the final text.
                            List<List<string>> list17 = new List<List<string>>();
                            for (int num4 = 0; num4 < pNumberList.Count; num4++)
                            {
                                string text3 = pNumberList[num4];
                                List<string> item = C9.smethod_105(text3);
                                list17.Add(item);
                            }
                            str = C9.smethod_327(list17);
                        }
                    }
                    else if (playName.Contains("牛牛"))
                    {
                        // Values with no key in this table are dropped without error. If none map,
                        // string.Join returns an empty string, so the output is still [[\"\"]].
                        // The input "牛一", "没牛" gives [[\"cow_1\",\"cow_no\"]].
                        Dictionary<string, string> mapping = new Dictionary<string, string>
                {
                    { "牛一", "cow_1" },
                    { "牛二", "cow_2" },
                    { "牛三", "cow_3" },
                    { "牛四", "cow_4" },
                    { "牛五", "cow_5" },
                    { "牛六", "cow_6" },
                    { "牛七", "cow_7" },
                    { "牛八", "cow_8" },
                    { "牛九", "cow_9" },
                    { "牛牛", "cow_cow" },
                    { "没牛", "cow_no" }
                };
                        List<string> mappedList = new List<string>();

                        pNumberList.ForEach(t =>
                        {
                            if (mapping.TryGetValue(t, out string mappedValue))
                            {
                                mappedList.Add(mappedValue);
                            }                            
                        });

                        str = "[[\\\"" + string.Join("\\\",\\\"", mappedList.ToArray()) + "\\\"]]";
                    }
                    else if (playName.Contains("斗牛大小单双"))
                    {
                        // Uses the same drop-unmapped rule and output shape as the 牛牛 table above,
                        // with four size and parity tokens.
                        Dictionary<string, string> mapping = new Dictionary<string, string>
                {
                    { "牛大", "cow_big" },
                    { "牛小", "cow_small" },
                    { "牛单", "cow_single" },
                    { "牛双", "cow_double" }
                };
                        List<string> mappedList = new List<string>();

                        pNumberList.ForEach(t =>
                        {
                            if (mapping.TryGetValue(t, out string mappedValue))
                            {
                                mappedList.Add(mappedValue);
                            }
                        });

                        str = "[[\\\"" + string.Join("\\\",\\\"", mappedList.ToArray()) + "\\\"]]";
                    }
                    else if (playName.Contains("直选和值") || playName.Contains("组选和值"))
                    {
                        // The values are sorted as integers, so "10" comes after "2" instead of
                        // before it as a plain string sort would place it. Any entry that is not
                        // an integer makes int.Parse throw FormatException.
                        pNumberList = pNumberList.OrderBy(t => int.Parse(t)).ToList<string>();
                        List<string> list18 = new List<string>();
                        foreach (string text4 in pNumberList)
                        {
                            list18.Add("\\\"" + text4 + "\\\"");
                        }
                        str = C9.smethod_95(list18, ",");
                        str = "[[" + str + "]]";
                        // Only the GPTD group leaves out the GetRXWZString prefix and the extra
                        // outer bracket. Other groups reaching this branch get both.
                        if (Static.configurationStatus_0.Lottery.Group != ConfigurationStatus.LotteryGroup.GPTD)
                        {
                            str = this.GetRXWZString(pRXWZ) + str;
                            str = "[" + str + "]";
                        }
                    }
                    else if (C9.smethod_260(playName))
                    {
                        // Same per-entry character arrays as the C9.smethod_260 branch above,
                        // followed by the position prefix and a final wrap.
                        List<string> list19 = new List<string>();
                        for (int num7 = 0; num7 < pNumberList.Count; num7++)
                        {
                            string str16 = pNumberList[num7];
                            List<string> list20 = new List<string>();
                            string str17 = str16;
                            for (int num8 = 0; num8 < str17.Length; num8++)
                            {
                                string item = string.Format("\\\"{0}\\\"", str17[num8]);
                                list20.Add(item);
                            }
                            str16 = C9.smethod_95(list20, ",");
                            str16 = string.Format("[{0}]", str16);
                            list19.Add(str16);
                        }
                        str = C9.smethod_95(list19, ",");
                        str = "[" + str + "]";
                        // An extra bracket level is added for 组选和值 names before the prefix is
                        // attached.
                        if (playName.Contains("组选和值"))
                        {
                            str = "[" + str + "]";
                        }
                        str = this.GetRXWZString(pRXWZ) + str;
                        str = "[" + str + "]";
                    }
                    else
                    {
                        // General fallback for these groups: entries go through C9.smethod_105,
                        // and the resulting lists are rendered by C9.smethod_327.
                        List<List<string>> list21 = new List<List<string>>();
                        for (int num9 = 0; num9 < pNumberList.Count; num9++)
                        {
                            string text6 = pNumberList[num9];
                            List<string> item = C9.smethod_105(text6);
                            list21.Add(item);
                        }
                        str = C9.smethod_327(list21);
                    }
                }
                else if (Static.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
                {
                    // 11-pick-5 plays accepted by C9.smethod_259 split each entry with
                    // C9.smethod_86 on spaces, using -1 as the third argument, and pass the list
                    // of lists to C9.smethod_327.
                    if (C9.smethod_259(playName))
                    {
                        List<List<string>> list22 = new List<List<string>>();
                        for (int num10 = 0; num10 < pNumberList.Count; num10++)
                        {
                            List<string> item = C9.smethod_86(pNumberList[num10], " ", -1);
                            list22.Add(item);
                        }
                        str = C9.smethod_327(list22);
                    }
                    else if (playName.Contains("定位胆定位胆"))
                    {
                        List<string> values = new List<string>();

                        foreach (string item in pNumberList)
                        {
                            string[] parts = item.Split(' ');

                            List<string> quotedParts = new List<string>();
                            foreach (string part in parts)
                            {
                                quotedParts.Add($"\\\"{part}\\\"");
                            }

                            string joinedQuotedParts = $"[{string.Join(",", quotedParts.ToArray())}]";
                            values.Add(joinedQuotedParts);
                        }

                        str = C9.smethod_95(values, ",");
                        str = "[" + str + "]";
                    }
                    else if (playName.Contains("定位胆"))
                    {
                        List<string> list23 = new List<string>();
                        foreach (string text7 in pNumberList)
                        {
                            string item = "\\\"" + text7 + "\\\"";
                            list23.Add(item);
                        }
                        str = C9.smethod_95(list23, ",");
                        // Five slots, and the selected numbers go in the one named by 第一位 to 第五位.
                        // If no position name matches, str stays a bare comma-separated list and
                        // only the final single bracket is added.
                        if (playName.Contains("第一位"))
                        {
                            str = "[" + str + "],[],[],[],[]";
                        }
                        else if (playName.Contains("第二位"))
                        {
                            str = "[],[" + str + "],[],[],[]";
                        }
                        else if (playName.Contains("第三位"))
                        {
                            str = "[],[],[" + str + "],[],[]";
                        }
                        else if (playName.Contains("第四位"))
                        {
                            str = "[],[],[],[" + str + "],[]";
                        }
                        else if (playName.Contains("第五位"))
                        {
                            str = "[],[],[],[],[" + str + "]";
                        }
                        str = "[" + str + "]";
                    }
                    else if (C9.smethod_258(playName))
                    {
                        // Plays accepted by C9.smethod_258 send one flat list of whole entries,
                        // quoted and wrapped as [[...]]. An 11-pick-5 play matching no branch in
                        // this group returns an empty string.
                        List<string> list24 = new List<string>();
                        foreach (string text8 in pNumberList)
                        {
                            string item = "\\\"" + text8 + "\\\"";
                            list24.Add(item);
                        }
                        str = C9.smethod_95(list24, ",");
                        str = "[[" + str + "]]";
                    }
                }
                else if (Static.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
                {
                    if (C9.smethod_259(playName))
                    {
                        // Spaces are removed so that every selected number takes exactly two
                        // characters at a fixed offset: "01 02 03" becomes "010203".
                        List<string> list25 = pNumberList.Select<string, string>(s => s.Replace(" ", "")).ToList<string>();
                        if (playName.Contains("前三"))
                        {
                            // The top-three picks are folded into a nested map keyed by first,
                            // second and third place. "010203" becomes {"01":{"02":{"03":1}}}.
                            // Picks sharing a prefix share branches, and a repeated pick only sets
                            // the same leaf to 1 again.
                            Dictionary<string, object> dictionary = new Dictionary<string, object>();
                            foreach (string text10 in list25)
                            {
                                // An entry shorter than six characters after removing spaces makes
                                // Substring throw ArgumentOutOfRangeException.
                                string key = text10.Substring(0, 2);
                                string key2 = text10.Substring(2, 2);
                                string key3 = text10.Substring(4, 2);
                                if (!dictionary.ContainsKey(key))
                                {
                                    dictionary[key] = new Dictionary<string, object>();
                                }
                                Dictionary<string, object> dictionary2 = (Dictionary<string, object>)dictionary[key];
                                if (!dictionary2.ContainsKey(key2))
                                {
                                    dictionary2[key2] = new Dictionary<string, object>();
                                }
                                Dictionary<string, object> dictionary3 = (Dictionary<string, object>)dictionary2[key2];
                                dictionary3[key3] = 1;
                            }
                            // Unlike the other branches, the result is a "betarr:" label followed
                            // by the escaped JSON object, not a bracketed array.
                            string text11 = JsonConvert.SerializeObject(dictionary);
                            string text12 = text11.Replace("\"", "\\\"");
                            str = "betarr:" + text12;
                        }
                        else if (playName.Contains("前四"))
                        {
                            // Same nesting as the top-three case with four levels. Each entry
                            // needs at least eight characters after removing spaces.
                            Dictionary<string, object> dictionary4 = new Dictionary<string, object>();
                            foreach (string text13 in list25)
                            {
                                string key4 = text13.Substring(0, 2);
                                string key5 = text13.Substring(2, 2);
                                string key6 = text13.Substring(4, 2);
                                string key7 = text13.Substring(6, 2);
                                if (!dictionary4.ContainsKey(key4))
                                {
                                    dictionary4[key4] = new Dictionary<string, object>();
                                }
                                Dictionary<string, object> dictionary5 = (Dictionary<string, object>)dictionary4[key4];
                                if (!dictionary5.ContainsKey(key5))
                                {
                                    dictionary5[key5] = new Dictionary<string, object>();
                                }
                                Dictionary<string, object> dictionary6 = (Dictionary<string, object>)dictionary5[key5];
                                if (!dictionary6.ContainsKey(key6))
                                {
                                    dictionary6[key6] = new Dictionary<string, object>();
                                }
                                Dictionary<string, object> dictionary7 = (Dictionary<string, object>)dictionary6[key6];
                                dictionary7[key7] = 1;
                            }
                            string text14 = JsonConvert.SerializeObject(dictionary4);
                            string text15 = text14.Replace("\"", "\\\"");
                            str = "betarr:" + text15;
                        }
                        else if (playName.Contains("前五"))
                        {
                            // Same nesting again with five levels. Each entry needs at least ten
                            // characters after removing spaces.
                            Dictionary<string, object> dictionary8 = new Dictionary<string, object>();
                            foreach (string text16 in list25)
                            {
                                string key8 = text16.Substring(0, 2);
                                string key9 = text16.Substring(2, 2);
                                string key10 = text16.Substring(4, 2);
                                string key11 = text16.Substring(6, 2);
                                string key12 = text16.Substring(8, 2);
                                if (!dictionary8.ContainsKey(key8))
                                {
                                    dictionary8[key8] = new Dictionary<string, object>();
                                }
                                Dictionary<string, object> dictionary9 = (Dictionary<string, object>)dictionary8[key8];
                                if (!dictionary9.ContainsKey(key9))
                                {
                                    dictionary9[key9] = new Dictionary<string, object>();
                                }
                                Dictionary<string, object> dictionary10 = (Dictionary<string, object>)dictionary9[key9];
                                if (!dictionary10.ContainsKey(key10))
                                {
                                    dictionary10[key10] = new Dictionary<string, object>();
                                }
                                Dictionary<string, object> dictionary11 = (Dictionary<string, object>)dictionary10[key10];
                                if (!dictionary11.ContainsKey(key11))
                                {
                                    dictionary11[key11] = new Dictionary<string, object>();
                                }
                                Dictionary<string, object> dictionary12 = (Dictionary<string, object>)dictionary11[key11];
                                dictionary12[key12] = 1;
                            }
                            string text17 = JsonConvert.SerializeObject(dictionary8);
                            string text18 = text17.Replace("\"", "\\\"");
                            str = "betarr:" + text18;
                        }
                        else
                        {
                            // Other C9.smethod_259 plays in this group are split on spaces with
                            // C9.smethod_86 and rendered by C9.smethod_327.
                            List<List<string>> list26 = new List<List<string>>();
                            for (int num11 = 0; num11 < pNumberList.Count; num11++)
                            {
                                List<string> item = C9.smethod_86(pNumberList[num11], " ", -1);
                                list26.Add(item);
                            }
                            str = C9.smethod_327(list26);
                        }
                    }
                    else if (C9.smethod_258(playName))
                    {
                        // Each entry is split on spaces, "*" parts are dropped, and the rest are
                        // quoted into one array per entry. Any leftover "*" becomes "[]".
                        List<string> list27 = new List<string>();
                        for (int num12 = 0; num12 < pNumberList.Count; num12++)
                        {
                            string text19 = pNumberList[num12];
                            List<string> list28 = C9.smethod_86(text19, " ", -1);
                            List<string> list29 = new List<string>();
                            foreach (string text20 in list28)
                            {
                                if (!(text20 == "*"))
                                {
                                    string item = "\\\"" + text20 + "\\\"";
                                    list29.Add(item);
                                }
                            }
                            text19 = C9.smethod_95(list29, ",");
                            text19 = "[" + text19 + "]";
                            list27.Add(text19);
                        }
                        str = C9.smethod_95(list27, ",");
                        str = str.Replace("*", "[]");
                        str = "[" + str + "]";
                    }
                    else
                    {
                        // Picks the slot that receives the numbers: 冠军 gives 0 and 亚军 gives 1. Any
                        // other name uses C9.smethod_298 minus one.
                        int index = -1;
                        if (playName.Contains("冠军"))
                        {
                            index = 0;
                        }
                        else if (playName.Contains("亚军"))
                        {
                            index = 1;
                        }
                        else
                        {
                            index = C9.smethod_298(playName) - 1;
                        }
                        // Slots 5 to 9 fold onto 0 to 4, so an index of 7 writes into slot 2. Only
                        // five slots are ever built.
                        if (index >= 5)
                        {
                            index -= 5;
                        }
                        List<string> list30 = new List<string>();
                        // The exact name 猜冠军猜冠军 builds a single slot, and every other name builds
                        // five. If index falls outside the built slots, every slot is "[]".
                        int num14 = (playName == "猜冠军猜冠军") ? 1 : 5;
                        for (int num15 = 0; num15 < num14; num15++)
                        {
                            string text21 = "*";
                            if (num15 == index)
                            {
                                List<string> list31 = new List<string>();
                                foreach (string text22 in pNumberList)
                                {
                                    string item = "\\\"" + text22 + "\\\"";
                                    list31.Add(item);
                                }
                                text21 = C9.smethod_95(list31, ",");
                                text21 = "[" + text21 + "]";
                            }
                            list30.Add(text21);
                        }
                        str = C9.smethod_95(list30, ",");
                        str = str.Replace("*", "[]");
                        str = "[" + str + "]";
                    }
                }
                else if (Static.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
                {
                    // Entries with spaces are split on them. Entries without spaces are cut into
                    // two-character pieces, so "0105" gives "01" and "05". An entry of odd length
                    // makes Substring throw.
                    if (C9.smethod_259(playName))
                    {
                        List<List<string>> list32 = new List<List<string>>();
                        for (int num16 = 0; num16 < pNumberList.Count; num16++)
                        {
                            string text23 = pNumberList[num16];
                            if (text23.Contains(" "))
                            {
                                List<string> item = C9.smethod_86(text23, " ", -1);
                                list32.Add(item);
                            }
                            else
                            {
                                List<string> list33 = new List<string>();
                                for (int num17 = 0; num17 < text23.Length; num17 += 2)
                                {
                                    string text24 = text23.Substring(num17, 2);
                                    list33.Add(text24);
                                }
                                list32.Add(list33);
                            }
                        }
                        str = C9.smethod_327(list32);
                    }
                    else if (playName.Contains("复式") || playName.Equals("定位胆定位胆"))
                    {
                        List<string> list34 = new List<string>();
                        for (int num18 = 0; num18 < pNumberList.Count; num18++)
                        {
                            string str18 = pNumberList[num18];
                            List<string> obj = C9.smethod_86(str18, " ", -1);
                            List<string> list35 = new List<string>();
                            foreach (string str20 in obj)
                            {
                                if (string.IsNullOrEmpty(str20))
                                {
                                    list35.Add(str20);
                                }
                                else if (!(str20 == "*"))
                                {
                                    string item = "\\\"" + str20 + "\\\"";
                                    list35.Add(item);
                                }
                            }
                            str18 = C9.smethod_95(list35, ",");
                            str18 = "[" + str18 + "]";
                            list34.Add(str18);
                        }
                        str = C9.smethod_95(list34, ",");
                        str = str.Replace("*", "[]");
                        str = "[" + str + "]";
                    }
                    else if (playName.Contains("定位胆"))
                    {
                        // Six slots, one per place from 冠军 to 第六名. A name naming none of them
                        // leaves str empty.
                        if (playName.Contains("冠军"))
                        {
                            str = "[[\\\"" + string.Join("\\\",\\\"", pNumberList.ToArray()) + "\\\"],[],[],[],[],[]]";
                        }
                        else if (playName.Contains("亚军"))
                        {
                            str = "[[],[\\\"" + string.Join("\\\",\\\"", pNumberList.ToArray()) + "\\\"],[],[],[],[]]";
                        }
                        else if (playName.Contains("第三名"))
                        {
                            str = "[[],[],[\\\"" + string.Join("\\\",\\\"", pNumberList.ToArray()) + "\\\"],[],[],[]]";
                        }
                        else if (playName.Contains("第四名"))
                        {
                            str = "[[],[],[],[\\\"" + string.Join("\\\",\\\"", pNumberList.ToArray()) + "\\\"],[],[]]";
                        }
                        else if (playName.Contains("第五名"))
                        {
                            str = "[[],[],[],[],[\\\"" + string.Join("\\\",\\\"", pNumberList.ToArray()) + "\\\"],[]]";
                        }
                        else if (playName.Contains("第六名"))
                        {
                            str = "[[],[],[],[],[],[\\\"" + string.Join("\\\",\\\"", pNumberList.ToArray()) + "\\\"]]";
                        }
                    }
                    else if (playName.Contains("龙虎"))
                    {
                        List<string> list36 = new List<string>();
                        // This group has no tie, so Static.dictionary_4 must give 1 or 2 here. Any
                        // other value throws ArgumentOutOfRangeException.
                        List<string> list37 = new List<string>
                {
                    "dragon",
                    "tiger"
                };
                        List<string> list38 = list37;
                        foreach (string str21 in pNumberList)
                        {
                            string item = "\\\"" + list38[Static.dictionary_4[str21] - 1] + "\\\"";
                            list36.Add(item);
                        }
                        str = C9.smethod_95(list36, ",");
                        str = "[[" + str + "]]";
                    }
                    else if (playName.Contains("大小单双"))
                    {
                        List<string> list39 = new List<string>();
                        // Every character of every entry becomes its own translated value, and all
                        // entries go into one flat array: "大单" adds "big" and "single".
                        pNumberList.ForEach(delegate (string t)
                        {
                            foreach (char c in t)
                            {
                                string text = c.ToString();
                                text = text.Replace("大", "big");
                                text = text.Replace("小", "small");
                                text = text.Replace("单", "single");
                                text = text.Replace("双", "double");
                                list39.Add(text);
                            }
                        });
                        str = JsonConvert.SerializeObject(list39);
                        str = str.Replace("\"", "\\\"");
                        // The escaped array is placed in the slot of the named place among six. A
                        // name with no recognised place leaves the array without the slot
                        // wrapping.
                        if (playName.Contains("冠军"))
                        {
                            str = "[" + str + ",[],[],[],[],[]]";
                        }
                        else if (playName.Contains("亚军"))
                        {
                            str = "[[]," + str + ",[],[],[],[]]";
                        }
                        else if (playName.Contains("第三名"))
                        {
                            str = "[[],[]," + str + ",[],[],[]]";
                        }
                        else if (playName.Contains("第四名"))
                        {
                            str = "[[],[],[]," + str + ",[],[]]";
                        }
                        else if (playName.Contains("第五名"))
                        {
                            str = "[[],[],[],[]," + str + ",[]]";
                        }
                        else if (playName.Contains("第六名"))
                        {
                            str = "[[],[],[],[],[]," + str + "]";
                        }
                    }
                }
                else if (Static.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
                {
                    // Every value keeps its text, with 涨 and 跌 replaced by up and down, and the
                    // values are sent as one flat list wrapped as [[...]].
                    List<string> list40 = new List<string>();
                    foreach (string item in pNumberList)
                    {
                        string value = item.Replace("涨", "up").Replace("跌", "down");
                        string part = "\\\"" + value + "\\\"";
                        list40.Add(part);
                    }
                    str = C9.smethod_95(list40, ",");
                    str = "[[" + str + "]]";
                }
                else if (Static.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.LuckyHash)
                {
                    List<string> list42 = new List<string>();
                    foreach (string item in pNumberList)
                    {
                        // Same flat [[...]] layout, with 下注 replaced by hash inside each value.
                        string value = item.Replace("下注", "hash");
                        string part = "\\\"" + value + "\\\"";
                        list42.Add(part);
                    }
                    str = C9.smethod_95(list42, ",");
                    str = "[[" + str + "]]";
                }
                else if (Static.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.LuckyBaccarat)
                {
                    List<string> list45 = new List<string>();
                    foreach (string item in pNumberList)
                    {
                        // The replacements run one after another on the whole value, so a value
                        // holding several of these characters has each of them replaced.
                        string value = item.Replace("闲", "bcr_play").Replace("和", "bcr_tie").Replace("庄", "bcr_bank");
                        string part = "\\\"" + value + "\\\"";
                        list45.Add(part);
                    }
                    str = C9.smethod_95(list45, ",");
                    str = "[[" + str + "]]";
                }
                else if (Static.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.LuckyDragonTiger)
                {
                    List<string> list48 = new List<string>();
                    foreach (string item in pNumberList)
                    {
                        // Same flat layout. 和 maps to tie here, as it does for the
                        // dragon-tiger-tie play in the GPSSC group.
                        string value = item.Replace("龙", "dragon").Replace("虎", "tiger").Replace("和", "tie");
                        string part = "\\\"" + value + "\\\"";
                        list48.Add(part);
                    }
                    str = C9.smethod_95(list48, ",");
                    str = "[[" + str + "]]";
                }
                else if (Static.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.TailBigSmall)
                {
                    List<string> list51 = new List<string>();
                    foreach (string item in pNumberList)
                    {
                        // Only 大 and 小 are replaced. Any other characters pass through unchanged
                        // into the quoted value.
                        string value = item.Replace("大", "big").Replace("小", "small");
                        string part = "\\\"" + value + "\\\"";
                        list51.Add(part);
                    }
                    str = C9.smethod_95(list51, ",");
                    str = "[[" + str + "]]";
                }
                else if (Static.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.TailSingleDouble)
                {
                    List<string> list54 = new List<string>();
                    foreach (string item in pNumberList)
                    {
                        // Parity tokens are replaced inside each value, and the result is a flat
                        // [[...]] list.
                        string value = item.Replace("双", "double").Replace("单", "single");
                        string part = "\\\"" + value + "\\\"";
                        list54.Add(part);
                    }
                    str = C9.smethod_95(list54, ",");
                    str = "[[" + str + "]]";
                }
                else if (Static.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.SumSingleDouble)
                {
                    List<string> list56 = new List<string>();
                    foreach (string item in pNumberList)
                    {
                        // Same replacements and layout as the tail-parity group above.
                        string value = item.Replace("双", "double").Replace("单", "single");
                        string part = "\\\"" + value + "\\\"";
                        list56.Add(part);
                    }
                    str = C9.smethod_95(list56, ",");
                    str = "[[" + str + "]]";
                }
                else if (Static.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.Lucky28)
                {
                    // The two-character combinations are replaced first. If 大 were replaced first,
                    // 大双 would turn into big双 and then bigdouble, and the big_double rule would
                    // never match.
                    var mappedNumberList = pNumberList.Select(num => num.Replace("大双", "big_double")
                                                                        .Replace("大单", "big_single")
                                                                        .Replace("小双", "small_double")
                                                                        .Replace("小单", "small_single")
                                                                        .Replace("极大", "max")
                                                                        .Replace("极小", "min")
                                                                        .Replace("大", "big")
                                                                        .Replace("小", "small")
                                                                        .Replace("单", "single")
                                                                        .Replace("双", "double"))
                                                  .Select(num => "\\\"" + num + "\\\"")
                                                  .ToList();
                    str = C9.smethod_95(mappedNumberList, ",");
                    str = "[[" + str + "]]";
                }


                else if (Static.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
                {
                    // Red and black size and parity selections use a fixed table. Values not in
                    // the table are dropped, and an empty selection still yields [[\"\"]].
                    if (playName.Contains("和值过关")) // 特殊红黑玩法
                    {
                        Dictionary<string, string> mapping = new Dictionary<string, string>
                {
                    { "红大", "red_big" },
                    { "红小", "red_small" },
                    { "红单", "red_single" },
                    { "红双", "red_double" },
                    { "黑大", "black_big" },
                    { "黑小", "black_small" },
                    { "黑单", "black_single" },
                    { "黑双", "black_double" }
                };
                        List<string> mappedList = new List<string>();

                        pNumberList.ForEach(t =>
                        {
                            if (mapping.TryGetValue(t, out string mappedValue))
                            {
                                mappedList.Add(mappedValue);
                            }
                        });

                        str = "[[\\\"" + string.Join("\\\",\\\"", mappedList.ToArray()) + "\\\"]]";
                    }
                    else if (playName.Contains("胆拖") || playName.Contains("二同号单选复式"))
                    {
                        // Only the first entry is used, split on '-' into two groups whose
                        // characters become separate values. "12-345" gives
                        // [[\"1\",\"2\"],[\"3\",\"4\",\"5\"]].
                        var firtNumberlsit = pNumberList.FirstOrDefault().Split('-');

                        str = "[[\\\"" + string.Join("\\\",\\\"", firtNumberlsit[0].Select(t => t.ToString()).ToArray()) + "\\\"],[\\\"" + string.Join("\\\",\\\"", firtNumberlsit[1].Select(t => t.ToString()).ToArray()) + "\\\"]]";
                    }
                    else
                    {
                        // Other 3D plays join the entries as they are, without adding quotes,
                        // inside [[...]].
                        str = "[[" + string.Join(",", pNumberList.ToArray()) + "]]";
                    }
                }
                else if (Static.configurationStatus_0.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.GPPC28))//排列特码专用
                {
                    List<string> goals = new List<string>();
                    Dictionary<string, string> mapper = new Dictionary<string, string>();

                    // The case guards are tested in order and the first match wins. A name
                    // containing both 龙虎豹 and 豹子 takes the 龙虎豹 table, because that case comes
                    // first.
                    switch (playName)
                    {
                        case var name when name.Contains("和值"):
                            goals.Clear();
                            mapper = new Dictionary<string, string>();
                            // Identity map for the sums 0 to 27. Any value outside that range, or
                            // not an integer, is dropped rather than sent.
                            for (int i = 0; i <= 27; i++)
                            {
                                mapper.Add(i.ToString(), i.ToString());
                            }
                            break;
                        case var name when name.Contains("大小单双"):
                            goals.Clear();
                            mapper = new Dictionary<string, string>
                {
                    { "大", "big" },
                    { "小", "small" },
                    { "单", "single" },
                    { "双", "double" }
                };
                            break;
                        case var name when name.Contains("组合"):
                            goals.Clear();
                            mapper = new Dictionary<string, string>
                {
                    { "大单", "big_single" },
                    { "小单", "small_single" },
                    { "大双", "big_double" },
                    { "小双", "small_double" }
                };
                            break;
                        case var name when name.Contains("极值"):
                            goals.Clear();
                            mapper = new Dictionary<string, string>
                {
                    { "极大", "max" },
                    { "极小", "min" }
                };
                            break;
                        case var name when name.Contains("龙虎豹"):
                            goals.Clear();
                            mapper = new Dictionary<string, string>
                {
                    { "龙", "dragon" },
                    { "虎", "tiger" },
                    { "豹", "leopard" }
                };
                            break;
                        case var name when name.Contains("豹子"):
                            // Single-key tables map the whole play token to "1" instead of a
                            // translated name.
                            mapper = new Dictionary<string, string>
                {
                    { "豹子", "1" }
                };
                            break;
                        case var name when name.Contains("对子"):
                            mapper = new Dictionary<string, string>
                {
                    { "对子", "1" }
                };
                            break;
                        case var name when name.Contains("顺子"):
                            mapper = new Dictionary<string, string>
                {
                    { "顺子", "1" }
                };
                            break;
                    }

                    // Only values found in the chosen table are kept. If no case matched, the
                    // table is empty and the output is [[\"\"]].
                    pNumberList.ForEach(t =>
                    {
                        if (mapper.TryGetValue(t, out string mappedValue))
                        {
                            goals.Add(mappedValue);
                        }
                    });

                    str = "[[\\\"" + string.Join("\\\",\\\"", goals.ToArray()) + "\\\"]]";
                }

                // str is still the empty string it started as when the lottery group matches none
                // of the branches above.
                result = str;
            }
            return result;
        }
        /// <summary>
        /// Factory override that returns a new KrBetRecordProvider on each call, for the bet-record
        /// handling of this platform.
        /// </summary>
        protected override BetRecordProviderBase CreateBetRecordProvider()
        {
            return new KrBetRecordProvider();
        }
    }
}
