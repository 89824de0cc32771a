/*
 * Translates this program's lottery types and selected numbers into the lottery IDs and
 * bet-content strings one betting platform expects, by overriding members of PRIVODOR.
 * GetBetsLotteryID resolves a platform lottery ID, and the account's configured mapping wins over
 * the built-in table. GetNumberList1 reads the current lottery group from UDGlobal.Config and then
 * the play name, and picks an encoder that turns the number list into nested JSON-like arrays
 * whose quotes are already backslash-escaped. Some encoders put a GetRXWZString position prefix in
 * front, and the PK10 ordered-entry plays instead emit a "betarr:" nested object. The class also
 * overrides App_Key and the bet record provider factory.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace IntelligentPlanning {
    public class SYTANIX : PRIVODOR {
        protected override string App_Key {
            get {
                return "YOUR_APP_KEY";
            }
        }

        /// <summary>
        /// Returns the platform lottery ID for pType as a string. The account-level
        /// LotteryPlatformMapping is checked first, keyed by the enum member name such as "TXFFC",
        /// so a configured entry overrides the switch below. A type found in neither place returns
        /// null, because the failed TryGetValue leaves result as null and the switch has no default
        /// case.
        /// </summary>
        public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType) {
            string result;
            if (UDGlobal.AccountData.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out result)) {
                return result;
            }
            // Built-in fallback table. A new lottery type needs its own case here or an entry in
            // the account mapping, or the method returns null for it.
            switch (pType) {
                case ConfigurationStatus.LotteryType.TXFFC: result = "190"; break;
                case ConfigurationStatus.LotteryType.TX5FC: result = "191"; break;
                case ConfigurationStatus.LotteryType.TXTFC: result = "192"; break;
                case ConfigurationStatus.LotteryType.LFDJSSC: result = "227"; break;
                case ConfigurationStatus.LotteryType.MD2FC: result = "228"; break;
                case ConfigurationStatus.LotteryType.TWSSC: result = "235"; break;
                case ConfigurationStatus.LotteryType.QQFFC: result = "218"; break;
                case ConfigurationStatus.LotteryType.HN5FC: result = "271"; break;
                case ConfigurationStatus.LotteryType.SUNDGGFFC: result = "251"; break;
                case ConfigurationStatus.LotteryType.SUNDSGFFC: result = "250"; break;
                case ConfigurationStatus.LotteryType.XYFTPK10: result = "169"; break;
                case ConfigurationStatus.LotteryType.SUND5FPK10: result = "232"; break;
                case ConfigurationStatus.LotteryType.SUNDCA5: result = "312"; break;
                case ConfigurationStatus.LotteryType.SUNDMLT5: result = "314"; break;
                case ConfigurationStatus.LotteryType.SUNDUS4: result = "306"; break;
                case ConfigurationStatus.LotteryType.SUNDSL5: result = "307"; break;
                case ConfigurationStatus.LotteryType.SUNDGR5: result = "308"; break;
                case ConfigurationStatus.LotteryType.SUNDMXG: result = "309"; break;
                case ConfigurationStatus.LotteryType.SUNDKT4: result = "310"; break;
                case ConfigurationStatus.LotteryType.BALFC: result = "343"; break;
                case ConfigurationStatus.LotteryType.HBLFC: result = "345"; break;
                case ConfigurationStatus.LotteryType.BA5FC: result = "344"; break;
                case ConfigurationStatus.LotteryType.HB5FC: result = "346"; break;
                case ConfigurationStatus.LotteryType.BAETHLFC: result = "347"; break;
                case ConfigurationStatus.LotteryType.BABTCLFC: result = "349"; break;
                case ConfigurationStatus.LotteryType.BAETH5FC: result = "348"; break;
                case ConfigurationStatus.LotteryType.BABTC5FC: result = "350"; break;
                case ConfigurationStatus.LotteryType.VR1FC: result = "288"; break;
                case ConfigurationStatus.LotteryType.VR5FC: result = "287"; break;
                case ConfigurationStatus.LotteryType.VR1F3D: result = "289"; break;
                case ConfigurationStatus.LotteryType.VR5F3D: result = "293"; break;
                case ConfigurationStatus.LotteryType.VR1F11X5: result = "291"; break;
                case ConfigurationStatus.LotteryType.VR5F11X5: result = "295"; break;
                case ConfigurationStatus.LotteryType.VR1FPK10: result = "292"; break;
                case ConfigurationStatus.LotteryType.VR5FPK10: result = "296"; break;
            }
            return result;
        }

        /// <summary>
        /// Builds the bet content for pNumberList under playName. The lottery group in
        /// UDGlobal.Config.Lottery picks the outer branch, and substrings of the play name pick the
        /// encoder inside it. Branch order matters because some names contain others: 定位胆定位胆
        /// contains 定位胆. Most encoders wrap each value in \" so the whole result is JSON text with
        /// its quotes pre-escaped. A group or play that matches no branch returns text at its
        /// initial value. pRXWZ is read only by optional-position plays, through GetRXWZString.
        /// </summary>
        public override string GetNumberList1(List<string> pNumberList, string playName, List<int> pRXWZ = null) {
            string text = "";
            // 直选跨度 plays go to the base implementation before any group dispatch, so this override
            // never formats them.
            if (playName.Contains("直选跨度")) {
                return base.GetNumberList1(pNumberList, playName, pRXWZ);
            }
            // default(LotteryGroup) is the enum's zero value, and it is handled exactly like GPTD
            // by this digit-lottery branch.
            if (UDGlobal.Config.Lottery.Group == default(ConfigurationStatus.LotteryGroup) || UDGlobal.Config.Lottery.Group == ConfigurationStatus.LotteryGroup.GPTD) {
                // Compound plays: each entry is one position, each character is one digit, and '*'
                // characters are dropped. For ["12","3"] the result is [[\"1\",\"2\"],[\"3\"]]. An
                // entry of "*" contributes an empty inner list.
                if (CommFunc.IsCompoundPlay(playName)) {
                    List<string> list = new List<string>();
                    for (int i = 0; i < pNumberList.Count; i++) {
                        string x2 = pNumberList[i];
                        List<string> list2 = new List<string>();
                        string text2 = x2;
                        for (int j = 0; j < text2.Length; j++) {
                            string text3 = text2[j].ToString();
                            if (!(text3 == "*")) {
                                string item2 = "\\\"" + text3 + "\\\"";
                                list2.Add(item2);
                            }
                        }
                        x2 = CommFunc.JoinList(list2, ",");
                        x2 = "[" + x2 + "]";
                        list.Add(x2);
                    }
                    text = CommFunc.JoinList(list, ",");
                    text = text.Replace("*", "[]");
                    text = "[" + text + "]";
                } else if (playName.Contains("定位胆")) {
                    Dictionary<string, int> dictionary_ = UDGlobal.GetPositionIndexMap();
                    int count = dictionary_.Count;
                    int num3 = dictionary_[playName[3].ToString()];
                    List<string> list3 = new List<string>();
                    for (int k = 0; k < count; k++) {
                        string text4 = "*";
                        if (k == num3) {
                            List<string> list4 = new List<string>();
                            foreach (string item3 in pNumberList) {
                                string item4 = "\\\"" + item3 + "\\\"";
                                list4.Add(item4);
                            }
                            text4 = CommFunc.JoinList(list4, ",");
                            text4 = "[" + text4 + "]";
                        }
                        list3.Add(text4);
                    }
                    text = CommFunc.JoinList(list3, ",");
                    text = text.Replace("*", "[]");
                    text = "[" + text + "]";
                } else if (CommFunc.IsDragonTigerPlay(playName)) {
                    List<string> list5 = new List<string>();
                    List<string> list6 = new List<string> { "dragon", "tiger", "tie" };
                    List<string> list7 = list6;
                    foreach (string key in pNumberList) {
                        string item5 = "\\\"" + list7[UDGlobal.DragonTigerIndex[key] - 1] + "\\\"";
                        list5.Add(item5);
                    }
                    text = CommFunc.JoinList(list5, ",");
                    text = "[[" + text + "]]";
                } else if (playName.Contains("二大小单双")) {
                    pNumberList.ForEach(delegate (string t) {
                        string[] array = t.Split('-');
                        List<string> list10 = array[0].Select((char s) => s.ToString()).ToList();
                        List<string> list11 = array[1].Select((char s) => s.ToString()).ToList();
                        List<List<string>> list12 = new List<List<string>>();
                        list12.Add(list10);
                        list12.Add(list11);
                        text = JsonConvert.SerializeObject(list12);
                    });
                    text = text.Replace("大", "big");
                    text = text.Replace("小", "small");
                    text = text.Replace("单", "single");
                    text = text.Replace("双", "double");
                    text = text.Replace("\"", "\\\"");
                } else if (CommFunc.IsFlatListPlay(playName) || playName.Contains("组选包胆") || playName.Contains("一帆风顺") || playName.Contains("好事成双")) {
                    List<string> list8 = new List<string>();
                    foreach (string key2 in pNumberList) {
                        string item6 = "\\\"" + key2 + "\\\"";
                        list8.Add(item6);
                    }
                    text = CommFunc.JoinList(list8, ",");
                    text = "[[" + text + "]]";
                } else if (CommFunc.IsGroupSelectionPlay(playName)) {
                    // 组选60 is excluded here even when IsGroupCompoundPlay accepts it, so it
                    // reaches the per-entry character encoding below.
                    if (playName.Contains("复式") || (CommFunc.IsGroupCompoundPlay(playName) && !playName.EndsWith("组选60")) || playName.EndsWith("组选6")) {
                        List<string> list9 = new List<string>();
                        foreach (string item7 in pNumberList) {
                            string item8 = "\\\"" + item7 + "\\\"";
                            list9.Add(item8);
                        }
                        text = CommFunc.JoinList(list9, ",");
                        text = "[[" + text + "]]";
                        // Optional-position plays get the GetRXWZString prefix in front, and the
                        // result is wrapped in one more array level.
                        if (CommFunc.IsOptionalPositionPlay(playName)) {
                            text = GetRXWZString(pRXWZ) + text;
                            text = "[" + text + "]";
                        }
                    } else if (playName.EndsWith("组选4") || playName.EndsWith("组选6") || playName.EndsWith("组选12") || playName.EndsWith("组选60")) {
                        // Each entry becomes the list of its characters. ToJson is applied twice,
                        // and the leading and trailing quote characters of the result are trimmed
                        // off.
                        List<List<string>> add = pNumberList.Select((string s) => s.Select((char c) => c.ToString()).ToList()).ToList();
                        text = add.ToJson().ToJson();
                        text = text.TrimStart('"');
                        text = text.TrimEnd('"');
                        if (CommFunc.IsOptionalPositionPlay(playName)) {
                            text = GetRXWZString(pRXWZ) + text;
                            text = "[" + text + "]";
                        }
                    } else if (CommFunc.IsOptionalPositionPlay(playName)) {
                        List<string> list12 = new List<string>();
                        for (int l = 0; l < pNumberList.Count; l++) {
                            string x2 = pNumberList[l];
                            List<string> list13 = new List<string>();
                            string text6 = x2;
                            for (int m = 0; m < text6.Length; m++) {
                                string item9 = $"\\\"{text6[m]}\\\"";
                                list13.Add(item9);
                            }
                            x2 = CommFunc.JoinList(list13, ",");
                            x2 = "[" + x2 + "]";
                            list12.Add(x2);
                        }
                        text = CommFunc.JoinList(list12, ",");
                        text = "[" + text + "]";
                        text = GetRXWZString(pRXWZ) + text;
                        text = "[" + text + "]";
                    } else {
                        // Non-positional remainder: SplitChars splits each entry into its
                        // characters, and ToNestedJsonArray renders the list of lists.
                        List<List<string>> list14 = new List<List<string>>();
                        for (int n = 0; n < pNumberList.Count; n++) {
                            string value = pNumberList[n];
                            List<string> item10 = CommFunc.SplitChars(value);
                            list14.Add(item10);
                        }
                        text = CommFunc.ToNestedJsonArray(list14);
                    }
                } else if (playName.Contains("牛牛")) {
                    // Niuniu entries are looked up in a fixed table, and entries missing from it
                    // are dropped without error. ["牛一","没牛"] gives [[\"cow_1\",\"cow_no\"]]. If
                    // nothing matches, string.Join yields an empty string and the result is
                    // [[\"\"]].
                    Dictionary<string, string> mapping = new Dictionary<string, string>
                    {
                        { "牛一", "cow_1" }, { "牛二", "cow_2" }, { "牛三", "cow_3" },
                        { "牛四", "cow_4" }, { "牛五", "cow_5" }, { "牛六", "cow_6" },
                        { "牛七", "cow_7" }, { "牛八", "cow_8" }, { "牛九", "cow_9" },
                        { "牛牛", "cow_cow" }, { "没牛", "cow_no" }
                    };
                    List<string> list = new List<string>();
                    pNumberList.ForEach(delegate (string t) {
                        if (mapping.TryGetValue(t, out var text2)) {
                            list.Add(text2);
                        }
                    });
                    text = "[[\\\"" + string.Join("\\\",\\\"", list.ToArray()) + "\\\"]]";
                } else if (playName.Contains("斗牛大小单双")) {
                    // This uses the same lookup as the niuniu table, limited to the four size and
                    // parity tokens; unknown entries are skipped.
                    Dictionary<string, string> mapping = new Dictionary<string, string>
                    {
                        { "牛大", "cow_big" }, { "牛小", "cow_small" },
                        { "牛单", "cow_single" }, { "牛双", "cow_double" }
                    };
                    List<string> list = new List<string>();
                    pNumberList.ForEach(delegate (string t) {
                        if (mapping.TryGetValue(t, out var text2)) {
                            list.Add(text2);
                        }
                    });
                    text = "[[\\\"" + string.Join("\\\",\\\"", list.ToArray()) + "\\\"]]";
                } else if (playName.Contains("直选和值") || playName.Contains("组选和值")) {
                    // Sum values are sorted numerically, so ["10","3","7"] is sent as 3, 7, 10
                    // instead of the string order 10, 3, 7. int.Parse throws FormatException on
                    // any entry that is not an integer.
                    pNumberList = (from t in pNumberList orderby int.Parse(t) select t).ToList();
                    List<string> list17 = new List<string>();
                    foreach (string item13 in pNumberList) {
                        list17.Add("\\\"" + item13 + "\\\"");
                    }
                    text = CommFunc.JoinList(list17, ",");
                    text = "[[" + text + "]]";
                    // Only optional-position plays get the position prefix; the others send the
                    // bare list.
                    if (CommFunc.IsOptionalPositionPlay(playName)) {
                        text = GetRXWZString(pRXWZ) + text;
                        text = "[" + text + "]";
                    }
                } else if (CommFunc.IsOptionalPositionPlay(playName)) {
                    List<string> list19 = new List<string>();
                    for (int num9 = 0; num9 < pNumberList.Count; num9++) {
                        string text7 = pNumberList[num9];
                        List<string> list20 = new List<string>();
                        string text8 = text7;
                        for (int num10 = 0; num10 < text8.Length; num10++) {
                            char c2 = text8[num10];
                            string item14 = string.Format("\\\"{0}\\\"", c2);
                            list20.Add(item14);
                        }
                        text7 = CommFunc.JoinList(list20, ",");
                        text7 = string.Format("[{0}]", text7);
                        list19.Add(text7);
                    }
                    text = CommFunc.JoinList(list19, ",");
                    text = "[" + text + "]";
                    if (playName.Contains("组选和值")) {
                        text = "[" + text + "]";
                    }
                    text = GetRXWZString(pRXWZ) + text;
                    text = "[" + text + "]";
                } else {
                    // Default digit encoding: one array per entry and one element per character,
                    // rendered by ToNestedJsonArray.
                    List<List<string>> list21 = new List<List<string>>();
                    for (int num11 = 0; num11 < pNumberList.Count; num11++) {
                        string value4 = pNumberList[num11];
                        List<string> item15 = CommFunc.SplitChars(value4);
                        list21.Add(item15);
                    }
                    text = CommFunc.ToNestedJsonArray(list21);
                }
            } else if (UDGlobal.Config.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5) {
                // 11X5 numbers are two digits, so entries are split on spaces rather than by
                // character. Here "01 02 03" becomes one inner list of three numbers.
                if (CommFunc.IsSingleEntryPlay(playName)) {
                    List<List<string>> list22 = new List<List<string>>();
                    for (int num12 = 0; num12 < pNumberList.Count; num12++) {
                        string value5 = pNumberList[num12];
                        List<string> value6 = CommFunc.SplitToList(value5, " ", -1);
                        list22.Add(value6);
                    }
                    text = CommFunc.ToNestedJsonArray(list22);
                } else if (playName.Contains("定位胆定位胆")) {
                    List<string> list23 = new List<string>();
                    foreach (string pNumber in pNumberList) {
                        string[] seps = pNumber.Split(' ');
                        List<string> list24 = new List<string>();
                        string[] array = seps;
                        foreach (string s in array) {
                            list24.Add("\\\"" + s + "\\\"");
                        }
                        string item16 = "[" + string.Join(",", list24.ToArray()) + "]";
                        list23.Add(item16);
                    }
                    text = CommFunc.JoinList(list23, ",");
                    text = "[" + text + "]";
                } else if (playName.Contains("定位胆")) {
                    // The play name (第一位 to 第五位) picks which of five slots gets the quoted
                    // numbers. With 第三位 and ["02","09"] the result is
                    // [[],[],[\"02\",\"09\"],[],[]]. A name that names none of the five leaves the
                    // numbers wrapped in a single array with no empty slots.
                    List<string> list25 = new List<string>();
                    foreach (string item17 in pNumberList) {
                        string item18 = "\\\"" + item17 + "\\\"";
                        list25.Add(item18);
                    }
                    text = CommFunc.JoinList(list25, ",");
                    if (playName.Contains("第一位")) {
                        text = "[" + text + "],[],[],[],[]";
                    } else if (playName.Contains("第二位")) {
                        text = "[],[" + text + "],[],[],[]";
                    } else if (playName.Contains("第三位")) {
                        text = "[],[],[" + text + "],[],[]";
                    } else if (playName.Contains("第四位")) {
                        text = "[],[],[],[" + text + "],[]";
                    } else if (playName.Contains("第五位")) {
                        text = "[],[],[],[],[" + text + "]";
                    }
                    text = "[" + text + "]";
                } else if (CommFunc.IsCompoundPlay(playName)) {
                    // Compound 11X5 plays send each whole entry as one quoted string in a single
                    // array. A play that matches none of the four tests in this group returns text
                    // at its initial value.
                    List<string> list26 = new List<string>();
                    foreach (string item19 in pNumberList) {
                        string item20 = "\\\"" + item19 + "\\\"";
                        list26.Add(item20);
                    }
                    text = CommFunc.JoinList(list26, ",");
                    text = "[[" + text + "]]";
                }
            } else if (UDGlobal.Config.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10) {
                if (CommFunc.IsSingleEntryPlay(playName)) {
                    // First-three entries are merged into a tree. Spaces are removed, the string
                    // is cut into two-character keys, each level is a nested dictionary, and the
                    // leaf value is 1. "01 02 03" and "01 02 04" share the path 01→02 and yield
                    // {"01":{"02":{"03":1,"04":1}}}. A repeated entry only rewrites the same leaf.
                    // After Json.NET serialization the quotes are escaped and "betarr:" is
                    // prefixed. An entry shorter than six characters without spaces makes
                    // Substring throw ArgumentOutOfRangeException.
                    if (playName.Contains("前三")) {
                        Dictionary<string, object> dictionary = new Dictionary<string, object>();
                        foreach (string item21 in pNumberList.Select((string s) => s.Replace(" ", "")).ToList()) {
                            string key19 = item21.Substring(0, 2);
                            string key20 = item21.Substring(2, 2);
                            string key21 = item21.Substring(4, 2);
                            if (!dictionary.ContainsKey(key19))
                                dictionary[key19] = new Dictionary<string, object>();
                            Dictionary<string, object> dictionary2 = (Dictionary<string, object>)dictionary[key19];
                            if (!dictionary2.ContainsKey(key20))
                                dictionary2[key20] = new Dictionary<string, object>();
                            Dictionary<string, object> dictionary3 = (Dictionary<string, object>)dictionary2[key20];
                            dictionary3[key21] = 1;
                        }
                        string text10 = JsonConvert.SerializeObject(dictionary);
                        string text11 = text10.Replace("\"", "\\\"");
                        text = "betarr:" + text11;
                    } else if (playName.Contains("前四")) {
                        // This builds the same tree as the first-three case with a fourth level,
                        // so each entry needs at least eight characters once spaces are removed.
                        Dictionary<string, object> dictionary4 = new Dictionary<string, object>();
                        foreach (string item22 in pNumberList.Select((string s) => s.Replace(" ", "")).ToList()) {
                            string key22 = item22.Substring(0, 2);
                            string key23 = item22.Substring(2, 2);
                            string key24 = item22.Substring(4, 2);
                            string key25 = item22.Substring(6, 2);
                            if (!dictionary4.ContainsKey(key22))
                                dictionary4[key22] = new Dictionary<string, object>();
                            Dictionary<string, object> dictionary5 = (Dictionary<string, object>)dictionary4[key22];
                            if (!dictionary5.ContainsKey(key23))
                                dictionary5[key23] = new Dictionary<string, object>();
                            Dictionary<string, object> dictionary6 = (Dictionary<string, object>)dictionary5[key23];
                            if (!dictionary6.ContainsKey(key24))
                                dictionary6[key24] = new Dictionary<string, object>();
                            Dictionary<string, object> dictionary7 = (Dictionary<string, object>)dictionary6[key24];
                            dictionary7[key25] = 1;
                        }
                        string text12 = JsonConvert.SerializeObject(dictionary4);
                        string text13 = text12.Replace("\"", "\\\"");
                        text = "betarr:" + text13;
                    } else if (playName.Contains("前五")) {
                        // This is the five-level version of the same tree, so each entry needs ten
                        // characters after spaces are removed.
                        Dictionary<string, object> dictionary8 = new Dictionary<string, object>();
                        foreach (string item23 in pNumberList.Select((string s) => s.Replace(" ", "")).ToList()) {
                            string key26 = item23.Substring(0, 2);
                            string key27 = item23.Substring(2, 2);
                            string key28 = item23.Substring(4, 2);
                            string key29 = item23.Substring(6, 2);
                            string key30 = item23.Substring(8, 2);
                            if (!dictionary8.ContainsKey(key26))
                                dictionary8[key26] = new Dictionary<string, object>();
                            Dictionary<string, object> dictionary9 = (Dictionary<string, object>)dictionary8[key26];
                            if (!dictionary9.ContainsKey(key27))
                                dictionary9[key27] = new Dictionary<string, object>();
                            Dictionary<string, object> dictionary10 = (Dictionary<string, object>)dictionary9[key27];
                            if (!dictionary10.ContainsKey(key28))
                                dictionary10[key28] = new Dictionary<string, object>();
                            Dictionary<string, object> dictionary11 = (Dictionary<string, object>)dictionary10[key28];
                            if (!dictionary11.ContainsKey(key29))
                                dictionary11[key29] = new Dictionary<string, object>();
                            Dictionary<string, object> dictionary12 = (Dictionary<string, object>)dictionary11[key29];
                            dictionary12[key30] = 1;
                        }
                        string text14 = JsonConvert.SerializeObject(dictionary8);
                        string text15 = text14.Replace("\"", "\\\"");
                        text = "betarr:" + text15;
                    } else {
                        // Other single-entry PK10 plays send each entry's space-separated numbers
                        // as one inner list.
                        List<List<string>> list36 = new List<List<string>>();
                        for (int num25 = 0; num25 < pNumberList.Count; num25++) {
                            string value12 = pNumberList[num25];
                            List<string> item28 = CommFunc.SplitToList(value12, " ", -1);
                            list36.Add(item28);
                        }
                        text = CommFunc.ToNestedJsonArray(list36);
                    }
                } else if (CommFunc.IsCompoundPlay(playName)) {
                    // Each entry holds one rank's space-separated numbers. "*" tokens are dropped,
                    // so a "*" entry contributes an empty list.
                    List<string> list37 = new List<string>();
                    for (int num26 = 0; num26 < pNumberList.Count; num26++) {
                        string value13 = pNumberList[num26];
                        List<string> list38 = CommFunc.SplitToList(value13, " ", -1);
                        List<string> list39 = new List<string>();
                        foreach (string item29 in list38) {
                            if (!(item29 == "*")) {
                                string item30 = "\\\"" + item29 + "\\\"";
                                list39.Add(item30);
                            }
                        }
                        value13 = CommFunc.JoinList(list39, ",");
                        value13 = "[" + value13 + "]";
                        list37.Add(value13);
                    }
                    text = CommFunc.JoinList(list37, ",");
                    text = text.Replace("*", "[]");
                    text = "[" + text + "]";
                } else {
                    // Slot index: 冠军 gives 0, 亚军 gives 1, and any other name gives
                    // GetPositionNumber minus one. Indexes of 5 and above are shifted down by five
                    // so ranks six to ten reuse the five slots; rank 7 gives 6 and then 1. An
                    // index that matches no slot leaves every slot empty.
                    int num27 = -1;
                    num27 = ((!playName.Contains("冠军")) ? (playName.Contains("亚军") ? 1 : (CommFunc.GetPositionNumber(playName) - 1)) : 0);
                    if (num27 >= 5) {
                        num27 -= 5;
                    }
                    List<string> list40 = new List<string>();
                    // The exact name 猜冠军猜冠军 emits one slot; every other name here emits five. For
                    // example, 亚军 with ["03","08"] gives [[],[\"03\",\"08\"],[],[],[]].
                    int num28 = (playName == "猜冠军猜冠军") ? 1 : 5;
                    for (int num29 = 0; num29 < num28; num29++) {
                        string text16 = "*";
                        if (num29 == num27) {
                            List<string> list41 = new List<string>();
                            foreach (string pNumber2 in pNumberList) {
                                string item31 = "\\\"" + pNumber2 + "\\\"";
                                list41.Add(item31);
                            }
                            text16 = CommFunc.JoinList(list41, ",");
                            text16 = "[" + text16 + "]";
                        }
                        list40.Add(text16);
                    }
                    text = CommFunc.JoinList(list40, ",");
                    text = text.Replace("*", "[]");
                    text = "[" + text + "]";
                }
            } else if (UDGlobal.Config.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6) {
                // PK6 numbers are two digits. Entries without spaces are cut into two-character
                // pieces, so "010203" becomes ["01","02","03"], and an odd-length entry makes the
                // last Substring throw ArgumentOutOfRangeException. Entries with spaces are split
                // on the spaces instead.
                if (CommFunc.IsSingleEntryPlay(playName)) {
                    List<List<string>> list42 = new List<List<string>>();
                    for (int num30 = 0; num30 < pNumberList.Count; num30++) {
                        string text17 = pNumberList[num30];
                        if (!text17.Contains(" ")) {
                            List<string> list43 = new List<string>();
                            for (int num31 = 0; num31 < text17.Length; num31 += 2) {
                                var text18 = text17.Substring(num31, 2);
                                list43.Add(text18);
                            }
                            list42.Add(list43);
                        } else {
                            List<string> list44 = CommFunc.SplitToList(text17, " ", -1);
                            list42.Add(list44);
                        }
                    }
                    text = CommFunc.ToNestedJsonArray(list42);
                } else if (playName.Contains("复式") || playName.Equals("定位胆定位胆")) {
                    List<string> list45 = new List<string>();
                    for (int num32 = 0; num32 < pNumberList.Count; num32++) {
                        string value14 = pNumberList[num32];
                        List<string> list46 = CommFunc.SplitToList(value14, " ", -1);
                        List<string> list47 = new List<string>();
                        foreach (string item32 in list46) {
                            if (string.IsNullOrEmpty(item32)) {
                                list47.Add(item32);
                            } else if (!(item32 == "*")) {
                                string item33 = "\\\"" + item32 + "\\\"";
                                list47.Add(item33);
                            }
                        }
                        value14 = CommFunc.JoinList(list47, ",");
                        value14 = "[" + value14 + "]";
                        list45.Add(value14);
                    }
                    text = CommFunc.JoinList(list45, ",");
                    text = text.Replace("*", "[]");
                    text = "[" + text + "]";
                } else if (playName.Contains("定位胆")) {
                    // The rank named in the play picks one of six slots, so 第三名 with ["05","11"]
                    // gives [[],[],[\"05\",\"11\"],[],[],[]]. A name that names no rank returns
                    // text at its initial value.
                    if (playName.Contains("冠军")) {
                        text = "[[\\\"" + string.Join("\\\",\\\"", pNumberList.ToArray()) + "\\\"],[],[],[],[],[]]";
                    } else if (playName.Contains("亚军")) {
                        text = "[[],[\\\"" + string.Join("\\\",\\\"", pNumberList.ToArray()) + "\\\"],[],[],[],[]]";
                    } else if (playName.Contains("第三名")) {
                        text = "[[],[],[\\\"" + string.Join("\\\",\\\"", pNumberList.ToArray()) + "\\\"],[],[],[]]";
                    } else if (playName.Contains("第四名")) {
                        text = "[[],[],[],[\\\"" + string.Join("\\\",\\\"", pNumberList.ToArray()) + "\\\"],[],[]]";
                    } else if (playName.Contains("第五名")) {
                        text = "[[],[],[],[],[\\\"" + string.Join("\\\",\\\"", pNumberList.ToArray()) + "\\\"],[]]";
                    } else if (playName.Contains("第六名")) {
                        text = "[[],[],[],[],[],[\\\"" + string.Join("\\\",\\\"", pNumberList.ToArray()) + "\\\"]]";
                    }
                } else if (playName.Contains("龙虎")) {
                    // DragonTigerIndex values are read as 1-based positions, and only 1 and 2 have
                    // a name in this two-item list.
                    List<string> list48 = new List<string>();
                    List<string> list49 = new List<string> { "dragon", "tiger" };
                    List<string> list50 = list49;
                    foreach (string key31 in pNumberList) {
                        string item34 = "\\\"" + list50[UDGlobal.DragonTigerIndex[key31] - 1] + "\\\"";
                        list48.Add(item34);
                    }
                    text = CommFunc.JoinList(list48, ",");
                    text = "[[" + text + "]]";

                } else if (playName.Contains("大小单双")) {
                    // Every character of every entry becomes one English token in a flat list, so
                    // "大单" yields big and single. The serialized list, with its quotes escaped,
                    // goes into the rank slot named by the play. For 亚军 the result is
                    // [[],[\"big\",\"single\"],[],[],[],[]].
                    List<string> list = new List<string>();
                    pNumberList.ForEach(delegate (string t) {
                        foreach (char c in t) {
                            string s = c.ToString();

                            s = s.Replace("大", "big");
                            s = s.Replace("小", "small");
                            s = s.Replace("单", "single");
                            s = s.Replace("双", "double");
                            list.Add(s);
                        }

                    });
                    text = JsonConvert.SerializeObject(list);
                    text = text.Replace("\"", "\\\"");
                    if (playName.Contains("冠军")) {
                        text = "[" + text + ",[],[],[],[],[]]";
                    } else if (playName.Contains("亚军")) {
                        text = "[[]," + text + ",[],[],[],[]]";
                    } else if (playName.Contains("第三名")) {
                        text = "[[],[]," + text + ",[],[],[]]";
                    } else if (playName.Contains("第四名")) {
                        text = "[[],[],[]," + text + ",[],[]]";
                    } else if (playName.Contains("第五名")) {
                        text = "[[],[],[],[]," + text + ",[]]";
                    } else if (playName.Contains("第六名")) {
                        text = "[[],[],[],[],[]," + text + "]";
                    }
                }
            } else if (UDGlobal.Config.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown) {
                // The remaining groups share one shape: each entry has its Chinese tokens
                // replaced, is quoted, and goes into one list wrapped as [[...]]. For example, "涨"
                // gives [[\"up\"]].
                List<string> list53 = new List<string>();
                foreach (string item36 in pNumberList) {
                    string text19_ = item36.Replace("涨", "up");
                    text19_ = text19_.Replace("跌", "down");
                    string item37 = "\\\"" + text19_ + "\\\"";
                    list53.Add(item37);
                }
                text = CommFunc.JoinList(list53, ",");
                text = "[[" + text + "]]";
            } else if (UDGlobal.Config.Lottery.Group == ConfigurationStatus.LotteryGroup.LuckyHash) {
                // 下注 becomes hash, and any other text in the entry passes through unchanged.
                List<string> list55 = new List<string>();
                foreach (string item39 in pNumberList) {
                    string text20_ = item39.Replace("下注", "hash");
                    string item40 = "\\\"" + text20_ + "\\\"";
                    list55.Add(item40);
                }
                text = CommFunc.JoinList(list55, ",");
                text = "[[" + text + "]]";
            } else if (UDGlobal.Config.Lottery.Group == ConfigurationStatus.LotteryGroup.LuckyBaccarat) {
                // 闲, 和 and 庄 become bcr_play, bcr_tie and bcr_bank, so an entry "闲" gives
                // [[\"bcr_play\"]].
                List<string> list56 = new List<string>();
                foreach (string item41 in pNumberList) {
                    string text21_ = item41.Replace("闲", "bcr_play");
                    text21_ = text21_.Replace("和", "bcr_tie");
                    text21_ = text21_.Replace("庄", "bcr_bank");
                    string item42 = "\\\"" + text21_ + "\\\"";
                    list56.Add(item42);
                }
                text = CommFunc.JoinList(list56, ",");
                text = "[[" + text + "]]";
            } else if (UDGlobal.Config.Lottery.Group == ConfigurationStatus.LotteryGroup.LuckyDragonTiger) {
                // Replacement works on substrings, so any 龙, 虎 or 和 anywhere in an entry is
                // rewritten.
                List<string> list57 = new List<string>();
                foreach (string item43 in pNumberList) {
                    string text22_ = item43.Replace("龙", "dragon");
                    text22_ = text22_.Replace("虎", "tiger");
                    text22_ = text22_.Replace("和", "tie");
                    string item44 = "\\\"" + text22_ + "\\\"";
                    list57.Add(item44);
                }
                text = CommFunc.JoinList(list57, ",");
                text = "[[" + text + "]]";
            } else if (UDGlobal.Config.Lottery.Group == ConfigurationStatus.LotteryGroup.TailBigSmall) {
                List<string> list59 = new List<string>();
                foreach (string item46 in pNumberList) {
                    string text23_ = item46.Replace("大", "big");
                    text23_ = text23_.Replace("小", "small");
                    string item47 = "\\\"" + text23_ + "\\\"";
                    list59.Add(item47);
                }
                text = CommFunc.JoinList(list59, ",");
                text = "[[" + text + "]]";
            } else if (UDGlobal.Config.Lottery.Group == ConfigurationStatus.LotteryGroup.TailSingleDouble) {
                List<string> list61 = new List<string>();
                foreach (string item49 in pNumberList) {
                    string text24_ = item49.Replace("双", "double");
                    text24_ = text24_.Replace("单", "single");
                    string item50 = "\\\"" + text24_ + "\\\"";
                    list61.Add(item50);
                }
                text = CommFunc.JoinList(list61, ",");
                text = "[[" + text + "]]";
            } else if (UDGlobal.Config.Lottery.Group == ConfigurationStatus.LotteryGroup.SumSingleDouble) {
                List<string> list63 = new List<string>();
                foreach (string item52 in pNumberList) {
                    string text25_ = item52.Replace("双", "double");
                    text25_ = text25_.Replace("单", "single");
                    string item53 = "\\\"" + text25_ + "\\\"";
                    list63.Add(item53);
                }
                text = CommFunc.JoinList(list63, ",");
                text = "[[" + text + "]]";
            } else if (UDGlobal.Config.Lottery.Group == ConfigurationStatus.LotteryGroup.Lucky28) {
                List<string> list65 = new List<string>();
                // The combined keys are listed before the single-character ones. When the table is
                // applied in that order, 大双 becomes big_double instead of being rewritten piece by
                // piece into bigdouble, and 极大 becomes max instead of 极big.
                Dictionary<string, string> dictionary13 = new Dictionary<string, string>
                    {
                        { "大双", "big_double" },
                        { "大单", "big_single" },
                        { "小双", "small_double" },
                        { "小单", "small_single" },
                        { "极大", "max" },
                        { "极小", "min" },
                        { "大", "big" },
                        { "小", "small" },
                        { "单", "single" },
                        { "双", "double" }
                   };
                // Every key is tried against each entry in turn. Text that matches no key is sent
                // as-is.
                foreach (string item55 in pNumberList) {
                    string text26 = item55;
                    foreach (KeyValuePair<string, string> item56 in dictionary13) {
                        text26 = text26.Replace(item56.Key, item56.Value);
                    }
                    string item57 = "\\\"" + text26 + "\\\"";
                    list65.Add(item57);
                }
                text = CommFunc.JoinList(list65, ",");
                text = "[[" + text + "]]";
            } else if (UDGlobal.Config.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D) {
                if (playName.Contains("和值过关")) {
                    // 和值过关 entries are looked up in a fixed red/black table. Unmatched entries are
                    // dropped, and an empty match list yields [[\"\"]].
                    Dictionary<string, string> dictionary14 = new Dictionary<string, string>
                {
                        { "红大", "red_big" }, { "红小", "red_small" }, { "红单", "red_single" },
                        { "红双", "red_double" }, { "黑大", "black_big" }, { "黑小", "black_small" },
                        { "黑单", "black_single" }, { "黑双", "black_double" }
                    };
                    List<string> list67 = new List<string>();
                    pNumberList.ForEach(delegate (string t) {
                        if (dictionary14.TryGetValue(t, out var text5)) {
                            list67.Add(text5);
                        }
                    });
                    text = "[[\\\"" + string.Join("\\\",\\\"", list67.ToArray()) + "\\\"]]";
                } else if (playName.Contains("胆拖") || playName.Contains("二同号单选复式")) {
                    // Only the first entry is read. It holds two groups split by '-', and each
                    // group is sent character by character, so "12-345" gives
                    // [[\"1\",\"2\"],[\"3\",\"4\",\"5\"]].
                    string[] array2 = pNumberList.FirstOrDefault().Split('-');
                    text = "[[\\\"" + string.Join("\\\",\\\"", array2[0].Select((char t) => t.ToString()).ToArray())
                        + "\\\"],[\\\"" + string.Join("\\\",\\\"", array2[1].Select((char t) => t.ToString()).ToArray()) + "\\\"]]";
                } else {
                    // Other 3D plays join the entries without quotes, so ["1","2","3"] gives
                    // [[1,2,3]] with bare JSON values.
                    text = "[[" + string.Join(",", pNumberList.ToArray()) + "]]";
                }
            } else if (UDGlobal.Config.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.GPPC28)) {
                // For PC28, the play name picks a token table and only entries found in that table
                // are sent. A name that matches no table leaves mapper empty, so every entry is
                // dropped and the result is [[\"\"]].
                List<string> list = new List<string>();
                Dictionary<string, string> mapper = new Dictionary<string, string>();
                string text2_ = playName;
                if (text2_ != null) {
                    if (text2_.Contains("和值")) {
                        list.Clear();
                        mapper = new Dictionary<string, string>();
                        // Sum plays accept exactly "0" to "27", each mapped to itself, so padded
                        // or out-of-range values such as "05" or "28" are filtered out.
                        for (int i = 0; i <= 27; i++) {
                            mapper.Add(i.ToString(), i.ToString());
                        }
                    } else if (text2_.Contains("大小单双")) {
                        list.Clear();
                        // This table holds single tokens only. Combined tokens such as 大单 are not
                        // in it, so they are dropped under a 大小单双 name.
                        mapper = new Dictionary<string, string>
                        {
                            { "大", "big" },
                            { "小", "small" },
                            { "单", "single" },
                            { "双", "double" }
                        };
                    } else if (text2_.Contains("组合")) {
                        list.Clear();
                        mapper = new Dictionary<string, string>
                        {
                            { "大单", "big_single" },
                            { "小单", "small_single" },
                            { "大双", "big_double" },
                            { "小双", "small_double" }
                        };
                    } else if (text2_.Contains("极值")) {
                        list.Clear();
                        mapper = new Dictionary<string, string>
                        {
                            { "极大", "max" },
                            { "极小", "min" }
                        };
                    } else if (text2_.Contains("龙虎豹")) {
                        list.Clear();
                        mapper = new Dictionary<string, string>
                        {
                            { "龙", "dragon" },
                            { "虎", "tiger" },
                            { "豹", "leopard" }
                        };
                    } else if (text2_.Contains("豹子")) {
                        // 豹子, 对子 and 顺子 plays accept only the play's own token and send "1" for
                        // it.
                        mapper = new Dictionary<string, string>
                        {
                            { "豹子", "1" }
                        };
                    } else if (text2_.Contains("对子")) {
                        mapper = new Dictionary<string, string>
                        {
                            { "对子", "1" }
                        };
                    } else if (text2_.Contains("顺子")) {
                        mapper = new Dictionary<string, string>
                        {
                            { "顺子", "1" }
                        };
                    }
                }
                pNumberList.ForEach(delegate (string t) {
                    if (mapper.TryGetValue(t, out var text20_)) {
                        list.Add(text20_);
                    }
                });
                text = "[[\\\"" + string.Join("\\\",\\\"", list.ToArray()) + "\\\"]]";
            }
            return text;
        }

        /// <summary>
        /// Factory override that returns a new KrBetRecordProvider on every call.
        /// </summary>
        protected override BetRecordProviderBase CreateBetRecordProvider() {
            return new KrBetRecordProvider();
        }
    }
}
