/*
 * Settles a plan against the draw numbers, turns imported draw lines and period numbers into the
 * platform's form, tidies and sorts typed bet-number text, and styles the scheme editor's
 * controls. Settlement works in layers: bet items are grouped by their group key, each group is
 * split again by per-bet prize, and each prize bucket is verified on its own before the group's
 * totals are added to the plan's totals. The draw and period helpers share SplitOpenCode,
 * SplitExpect and FormatExpect. Lottery lookups fall back to the current lottery in
 * Class11.configurationStatus_0. smethod_325 refills Class11.dictionary_8, the name-to-ID map the
 * selector reads.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning
{
    /// <summary>
    /// Class1 的其余部分：计划结算、开奖数据行与期号转换、投注号码文本的整理与排序、方案编辑器的控件样式。
    /// </summary>
    public static partial class Class1
    {
        #region 计划结算

        /// <summary>
        /// 按开奖号码结算一个计划。投注项为 "号码|每注奖金|组键"，各组分别验证中奖注数：
        /// 组中奖时奖金 = 每注奖金（已按单位折算）× 中奖注数 × 倍数，组盈亏 = 奖金 − 注数 × 每注金额 × 倍数；
        /// 龙虎开和而没有投和的组退还（撤），盈亏为 0。结果写入计划（各组的 FNAutoStateDic、FNAutoGainDic，
        /// IsWin、Gain、State）和方案的 BetsCodeDic（倍投按它计算；方案已不在时为 null）。
        /// </summary>
        public static void smethod_295(BetsScheme pScheme, SCPlan pPlan, List<string> pCodeList)
        {
            // Both per-group dictionaries are emptied first, so no group left over from an earlier
            // settlement of the same plan survives.
            pPlan.FNAutoStateDic.Clear();
            pPlan.FNAutoGainDic.Clear();
            Dictionary<string, List<List<string>>> dictionary = new Dictionary<string, List<List<string>>>();
            foreach (string item in pPlan.NumberList)
            {
                // Each item is split on "|" into code, prize and group key; an item with fewer
                // than three parts falls into group "0".
                List<string> list = smethod_86(item, "|", -1);
                string key = (list.Count >= 3) ? list[2] : "0";
                if (!dictionary.ContainsKey(key))
                {
                    dictionary[key] = new List<List<string>>();
                }
                dictionary[key].Add(list);
            }
            List<int> rxzjList = GetRXZJStringSplitCode(pPlan.RXZJ);
            bool isWin = false;
            // Starts true only when there is at least one group, so a plan with no numbers is
            // never marked canceled.
            bool allCancel = dictionary.Count > 0;
            double gain = 0.0;
            double output = 0.0;
            int winCount = 0;
            foreach (string zuKey in dictionary.Keys)
            {
                // 同一奖金的号码一起验证（直选复式各位的号码须一起验证），混合赔率的号码各按自己的奖金
                Dictionary<double, List<string>> prizeDic = new Dictionary<double, List<string>>();
                foreach (List<string> list2 in dictionary[zuKey])
                {
                    double prize = GetCodePrize(pPlan, list2);
                    if (!prizeDic.ContainsKey(prize))
                    {
                        prizeDic[prize] = new List<string>();
                    }
                    prizeDic[prize].Add(list2[0]);
                }
                int count = 0;
                double num = 0.0;
                bool cancel = false;
                foreach (KeyValuePair<double, List<string>> pair in prizeDic)
                {
                    List<List<int>> positionList = smethod_293(pPlan.PlayType, pPlan.PlayName, pPlan.RXWZ, pair.Value);
                    string hint = "";
                    string compare;
                    // Hits and prize money are summed across buckets. For example, a bucket at 9.8
                    // with 1 hit and a bucket at 19.6 with 0 hits give count 1 and num 9.8.
                    int hits = VerificationCode(pPlan.Play, positionList, pCodeList, pair.Value, ref hint, out compare);
                    count += hits;
                    num += pair.Key * hits;
                    // A "撤" result from any bucket marks the group as a possible refund.
                    cancel = cancel || compare == "撤";
                }
                // Whether the group wins is judged on the group's total hit count, together with
                // the play and the RXZJ list.
                bool win = smethod_297(count, pPlan.Play, rxzjList);
                // A refund only stands when nothing in the group hit.
                cancel = cancel && count == 0;
                double times = pPlan.AutoTimes(zuKey, true);
                // Example: num 19.6 with times 2 gives an output of 39.2. If AutoTotalMoney is 4,
                // the gain is 35.2. A refunded group's gain is 0 rather than minus its stake.
                double groupOutput = win ? (num * times) : 0.0;
                double groupGain = cancel ? 0.0 : (groupOutput - pPlan.AutoTotalMoney(zuKey, true));
                pPlan.FNAutoStateDic[zuKey] = win ? pPlan.YesString : (cancel ? pPlan.CancelString : pPlan.NoString);
                pPlan.FNAutoGainDic[zuKey] = groupGain;
                // The scheme may be null or may no longer hold this group; only then is the
                // multiplier state left untouched.
                if (pScheme != null && pScheme.BetsCodeDic.ContainsKey(zuKey))
                {
                    pScheme.BetsCodeDic[zuKey].IsWin = win;
                    pScheme.BetsCodeDic[zuKey].IsCancel = cancel;
                }
                isWin = isWin || win;
                allCancel = allCancel && cancel;
                gain += groupGain;
                output += groupOutput;
                // Only winning groups add their hits to the plan's win count.
                winCount += win ? count : 0;
            }
            // IsCancel is only ever set to true here and is never cleared, so a plan keeps an
            // earlier refund flag.
            if (allCancel)
            {
                pPlan.IsCancel = true;
            }
            pPlan.IsWin = isWin;
            pPlan.Gain = gain;
            pPlan.AutoTotalMode = output;
            pPlan.AutoWinCount = winCount;
            // The state is switched to drawn only after every result field has been written.
            pPlan.State = pPlan.AlreadLottery;
        }

        /// <summary>
        /// 一个投注项的每注奖金：投注项第二段；没有时按号码取混合赔率（"号码:奖金;..." 或 "龙:虎:和" 分段），再没有时为计划的奖金
        /// </summary>
        private static double GetCodePrize(SCPlan pPlan, List<string> pItem)
        {
            double num;
            // A second segment that fails to parse or is 0 does not count, and the lookup falls
            // through to the mixed odds.
            if (pItem.Count >= 2 && double.TryParse(pItem[1], out num) && num != 0.0)
            {
                return num;
            }
            string text = pPlan.mixPrize ?? "";
            if (text.Contains(";"))
            {
                foreach (string item in text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] array = item.Split(':');
                    if (array.Length == 2 && array[0] == pItem[0])
                    {
                        return Convert.ToDouble(array[1]);
                    }
                }
            }
            else if (text != "")
            {
                // A non-empty mixed-odds text without ";" is read by PrizeSegments.Pick for this
                // play and code.
                return PrizeSegments.Pick(pPlan.Play, text, pItem[0]);
            }
            // With no prize found, the plan's Mode is used.
            return pPlan.Mode;
        }

        #endregion

        #region 开奖数据与期号

        /// <summary>
        /// 一行开奖数据 "号码\t期号"（可带第三段 "\t时间"）转开奖数据；期号已在 pDic 中的返回 null，pDic 记录 期号 → 号码。
        /// 没有时间时由 "yyyyMMdd" 开头的期号推算（当天 0 点起 序号 × 开奖间隔 分钟）。
        /// </summary>
        public static OpenData smethod_320(string pValue, string pLotteryID, ref Dictionary<string, string> pDic)
        {
            // Fields are tab-separated; a line with fewer than two fields yields null.
            string[] array = pValue.Split('\t');
            if (array.Length < 2)
            {
                return null;
            }
            LotteryConfig lottery = GetLotteryConfig(pLotteryID);
            string expect = array[1].Trim();
            List<string> codeList = SplitOpenCode(array[0], lottery != null && IsWideGroup(lottery.Group));
            // Duplicates are only caught when the caller passes the same dictionary for every line
            // of an import.
            if (expect == "" || codeList.Count == 0 || pDic.ContainsKey(expect))
            {
                return null;
            }
            OpenData openData = new OpenData();
            openData.Expect = expect;
            openData.CodeList = codeList;
            openData.Code = smethod_95(codeList, ",");
            DateTime time;
            string date;
            string split;
            string number;
            // An explicit, parseable time in the third field takes precedence over the derived
            // one.
            if (array.Length > 2 && DateTime.TryParse(array[2], out time))
            {
                openData.Time = time;
            }
            else if (SplitExpect(expect, out date, out split, out number) && date.Length == 8)
            {
                double interval = (lottery == null) ? 0.0 : lottery.OpenInterval;
                // Example: period "20261218-0061" with a 1-minute interval gives 2026-12-18 01:01.
                // With no lottery config the interval is 0, so the time is midnight. A six-digit
                // date gets no derived time.
                openData.Time = DateTime.ParseExact(date, "yyyyMMdd", null).AddMinutes(Convert.ToInt64(number) * interval);
            }
            // The period is only recorded after the line has been accepted.
            pDic[expect] = openData.Code;
            return openData;
        }

        /// <summary>
        /// 导入文件中的开奖号码转为逗号分开的形式：如 "12345" 为 "1,2,3,4,5"，"01 05 03" 为 "01,05,03"；两位数的彩种补足两位
        /// </summary>
        public static string smethod_301(string pCode, LotteryType pType)
        {
            LotteryConfig lottery = GetLotteryConfig(pType);
            return smethod_95(SplitOpenCode(pCode, lottery != null && IsWideGroup(lottery.Group)), ",");
        }

        /// <summary>
        /// 导入文件中的期号转为平台的形式：日期为 yyyyMMdd，序号补足该彩种每天期数的位数；DD 平台的期号为 "yyyyMMdd-NNNN"，
        /// 其余平台保留文件中的分隔。没有日期的期号原样返回。
        /// </summary>
        public static string smethod_306(string pExpect, LotteryType pType)
        {
            return FormatExpect(pExpect, GetLotteryConfig(pType));
        }

        /// <summary>
        /// 飞艇的期号再按当前选中的彩种整理一次（同一类型的飞艇每天期数可不同，序号位数以当前彩种为准）
        /// </summary>
        public static string smethod_313(string pExpect)
        {
            // The selected lottery's config governs the digit count, whatever type the imported
            // file was.
            return FormatExpect(pExpect, Class11.configurationStatus_0.Lottery);
        }

        /// <summary>
        /// 期号当天的第一期，如 "20261218-0961" 为 "20261218-0001"；没有日期的期号原样返回
        /// </summary>
        public static string GetFirstExpectOfDay(string pExpect)
        {
            string date;
            string split;
            string number;
            if (!SplitExpect(pExpect, out date, out split, out number))
            {
                return pExpect;
            }
            // The serial keeps its width: "0961" has length 4, so it becomes "0001".
            return date + split + "1".PadLeft(number.Length, '0');
        }

        /// <summary>
        /// 平台的彩种 ID 列表转为彩种下拉框列出的名称（隐藏的彩种不列），并记下 名称 → ID（GetSelectLotteryID 按它取 ID）
        /// </summary>
        public static List<string> smethod_325(List<string> pLotteryList)
        {
            List<string> list = new List<string>();
            // The map is rebuilt on every call, so it only reflects the most recent platform list.
            Class11.dictionary_8.Clear();
            foreach (string text in pLotteryList)
            {
                LotteryConfig lottery;
                // Skips IDs missing from LotteryDic, null configs, hidden lottery names, and names
                // already listed; the first ID seen for a name wins.
                if (!Class11.configurationStatus_0.LotteryDic.TryGetValue(text, out lottery) || lottery == null || Class11.isLotteryHide.Contains(lottery.Name) || list.Contains(lottery.Name))
                {
                    continue;
                }
                Class11.dictionary_8[lottery.Name] = text;
                list.Add(lottery.Name);
            }
            return list;
        }

        private static LotteryConfig GetLotteryConfig(string pLotteryID)
        {
            LotteryConfig lottery;
            // A null or unknown ID falls back to the currently selected lottery.
            if (pLotteryID != null && Class11.configurationStatus_0.LotteryDic.TryGetValue(pLotteryID, out lottery) && lottery != null)
            {
                return lottery;
            }
            return Class11.configurationStatus_0.Lottery;
        }

        /// <summary>
        /// 该类型的彩种配置：当前彩种是该类型时取当前彩种
        /// </summary>
        private static LotteryConfig GetLotteryConfig(LotteryType pType)
        {
            LotteryConfig lottery = Class11.configurationStatus_0.Lottery;
            if (lottery != null && lottery.Type == pType)
            {
                return lottery;
            }
            // If the current lottery is not of this type, the first config of this type in
            // LotteryDic is used. If there is none, the current lottery is returned anyway.
            return Class11.configurationStatus_0.LotteryDic.Values.FirstOrDefault(t => t != null && t.Type == pType) ?? lottery;
        }

        /// <summary>
        /// 号码为两位数的分组（11选5、PK10、PK6）
        /// </summary>
        private static bool IsWideGroup(LotteryGroup pGroup)
        {
            return pGroup == LotteryGroup.GP11X5 || pGroup == LotteryGroup.GPPK10 || pGroup == LotteryGroup.PK6;
        }

        /// <summary>
        /// 开奖号码拆成单个号码：按逗号、空格等分开；连写的按一位（两位数分组按两位）拆开
        /// </summary>
        private static List<string> SplitOpenCode(string pCode, bool pWide)
        {
            // Full-width commas are normalized, then the text is split on comma, space, "|", ";"
            // and tab.
            List<string> list = (pCode ?? "").Replace("，", ",").Split(new char[] { ',', ' ', '|', ';', '\t' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            // A single run of digits is cut into one- or two-digit numbers: "12345" gives
            // 1,2,3,4,5, and in a wide group "010203" gives 01,02,03. An odd-length run in a wide
            // group stays whole.
            if (list.Count == 1 && list[0].Length > 1 && list[0].All(char.IsDigit) && (!pWide || list[0].Length % 2 == 0))
            {
                string text = list[0];
                int num = pWide ? 2 : 1;
                list.Clear();
                for (int i = 0; i < text.Length; i += num)
                {
                    list.Add(text.Substring(i, num));
                }
            }
            if (pWide)
            {
                // Lone digits are zero-padded in wide groups: "1 5 3" becomes 01, 05, 03.
                list = list.Select(t => (t.Length == 1 && char.IsDigit(t[0])) ? ("0" + t) : t).ToList();
            }
            return list;
        }

        /// <summary>
        /// 期号拆成日期（yyyyMMdd 或 yyMMdd）、分隔（"-" 或空）和序号；不是 "日期+序号" 的期号返回 false
        /// </summary>
        private static bool SplitExpect(string pExpect, out string pDate, out string pSplit, out string pNumber)
        {
            string text = (pExpect ?? "").Trim();
            pDate = "";
            pSplit = "";
            pNumber = text;
            // A hyphen after the first character splits the period, as in "20261218-0961".
            int index = text.IndexOf('-');
            if (index > 0)
            {
                pDate = text.Substring(0, index);
                pSplit = "-";
                pNumber = text.Substring(index + 1);
            }
            else if (text.Length > 8 && IsExpectDate(text.Substring(0, 8)))
            {
                pDate = text.Substring(0, 8);
                pNumber = text.Substring(8);
            }
            else if (text.Length > 6 && IsExpectDate(text.Substring(0, 6)))
            {
                pDate = text.Substring(0, 6);
                pNumber = text.Substring(6);
            }
            // Succeeds only with a real date and an all-digit, non-empty serial. A hyphenated
            // period whose prefix is not a date fails.
            return IsExpectDate(pDate) && pNumber != "" && pNumber.All(char.IsDigit);
        }

        private static bool IsExpectDate(string pDate)
        {
            DateTime dateTime;
            // An empty date passes the digit test, but it fails the parse because any length other
            // than 8 is read as yyMMdd.
            return pDate.All(char.IsDigit) && DateTime.TryParseExact(pDate, (pDate.Length == 8) ? "yyyyMMdd" : "yyMMdd", null, DateTimeStyles.None, out dateTime);
        }

        private static string FormatExpect(string pExpect, LotteryConfig pLottery)
        {
            string date;
            string split;
            string number;
            if (!SplitExpect(pExpect, out date, out split, out number))
            {
                // Periods without a date come back only trimmed.
                return pExpect.Trim();
            }
            if (date.Length == 6)
            {
                // Six-digit dates are widened to yyyyMMdd by prefixing "20".
                date = "20" + date;
            }
            if (PlatformProfile.Current.Family == "DDYL")
            {
                split = "-";
            }
            // The serial width comes from CutExceptLength for the lottery's name and ID, or else
            // keeps the file's width. Example: "261218-61" with width 4 on the DDYL family gives
            // "20261218-0061". PadLeft never shortens a serial that is longer than the width.
            int num = (pLottery == null) ? number.Length : CutExceptLength(pLottery.Name, pLottery.ID);
            return date + split + Convert.ToInt64(number).ToString().PadLeft(num, '0');
        }

        #endregion

        #region 投注号码文本

        /// <summary>
        /// 当前平台要求号码按大小排列（DD 平台一族）
        /// </summary>
        public static bool IsSortNumPlatform
        {
            get
            {
                return PlatformProfile.Current.IsSortNum;
            }
        }

        /// <summary>
        /// 号码排序：逐行处理，每行按 , ; | 分成各部分（直选复式、定位胆的各位，或各注），一部分内用空格分开的号码、
        /// 或连写的号码（和值、跨度除外；两位数分组按两位）按数值排序，行与分隔符不变。号码次序有意义的单式（直选单式）不排。
        /// pIsDistinct 去掉一部分内重复的号码，pIsPadZero 给两位数分组的一位数号码补 0；isAsc 为升序，否则降序。
        /// </summary>
        public static string sortNum(string text, PlayBase play, bool pIsDistinct, bool pIsPadZero, bool isAsc)
        {
            if (play == null || string.IsNullOrEmpty(text))
            {
                return text;
            }
            string pPlay = play.Play;
            if (smethod_259(pPlay) && play.CodeCount > 1 && !smethod_273(pPlay) && !pPlay.StartsWith("任选"))
            {
                return text;
            }
            bool flag = IsWideGroup(play.LotGroup);
            // Digit runs are only split apart when smethod_274 is false for the play.
            bool flag2 = !smethod_274(pPlay);
            StringBuilder stringBuilder = new StringBuilder();
            // The capturing group makes Regex.Split return the line breaks and separators as items
            // of their own, so they are appended back unchanged. For example, "3 1,52" yields "3
            // 1", ",", "52", which becomes "1 3,25".
            foreach (string item in Regex.Split(text, "(\r\n|\n|[,;|])"))
            {
                stringBuilder.Append(Regex.IsMatch(item, "^(\r\n|\n|[,;|])$") ? item : SortPart(item, flag, flag2, pIsDistinct, pIsPadZero, isAsc));
            }
            return stringBuilder.ToString();
        }

        private static string SortPart(string pPart, bool pWide, bool pSplitDigits, bool pIsDistinct, bool pIsPadZero, bool pIsAsc)
        {
            // Sorting works on the trimmed text, and the original surrounding spaces are restored
            // later.
            string text = pPart.Trim();
            if (text == "")
            {
                return pPart;
            }
            List<string> list;
            string pSplit;
            if (text.Contains(" "))
            {
                list = text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                pSplit = " ";
            }
            else if (pSplitDigits && text.Length > 1 && text.All(char.IsDigit) && (!pWide || text.Length % 2 == 0))
            {
                list = SplitOpenCode(text, pWide);
                pSplit = "";
            }
            else
            {
                list = new List<string> { text };
                pSplit = "";
            }
            // Any part holding a non-digit token, such as "大 小", is returned untouched.
            if (!list.All(t => t.All(char.IsDigit)))
            {
                return pPart;
            }
            if (pIsPadZero && pWide)
            {
                list = list.Select(t => t.PadLeft(2, '0')).ToList();
            }
            if (pIsDistinct)
            {
                list = list.Distinct().ToList();
            }
            // Numbers are ordered by value without parsing: first by length without leading zeros,
            // then by ordinal text. So "10", "02", "9" sort to "02", "9", "10".
            list = list.OrderBy(t => t.TrimStart('0').Length).ThenBy(t => t.TrimStart('0'), StringComparer.Ordinal).ToList();
            if (!pIsAsc)
            {
                list.Reverse();
            }
            // The sorted text replaces the trimmed text at its original position, so leading and
            // trailing spaces survive.
            int index = pPart.IndexOf(text, StringComparison.Ordinal);
            return pPart.Substring(0, index) + smethod_95(list, pSplit) + pPart.Substring(index + text.Length);
        }

        /// <summary>
        /// 整理输入的投注号码：全角的标点、空格和数字转半角，制表符为空格；pIsTrim 时每行去掉首尾和分隔符两边的空格、
        /// 连续空格并为一个、去掉空行，行间用 \n（同多行框，方案文件一行一项）。两位数分组（和值、跨度除外）的一位数号码补 0。
        /// </summary>
        public static string smethod_144(string pValue, PlayBase pPlay, bool pIsTrim)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // Full-width punctuation and spaces, plus tabs, are mapped to their half-width forms
            // before anything else.
            foreach (char c in (pValue ?? "").Replace("，", ",").Replace("；", ";").Replace("｜", "|").Replace("　", " ").Replace("\t", " "))
            {
                // Full-width digits are shifted by the offset between '０' and '0'.
                stringBuilder.Append((c >= '０' && c <= '９') ? (char)(c - '０' + '0') : c);
            }
            string text = stringBuilder.ToString();
            if (pIsTrim)
            {
                List<string> list = new List<string>();
                foreach (string item in text.Split(new string[] { "\r\n", "\n", "\r" }, StringSplitOptions.None))
                {
                    // Example: " 1  2 , 3 " becomes "1 2,3".
                    string text2 = Regex.Replace(Regex.Replace(item.Trim(), " {2,}", " "), " *([,;|]) *", "$1");
                    if (text2 != "")
                    {
                        list.Add(text2);
                    }
                }
                text = smethod_95(list, "\n");
            }
            if (pPlay != null && IsWideGroup(pPlay.LotGroup) && !smethod_274(pPlay.Play))
            {
                // Runs whether or not pIsTrim is set; a digit with no digit on either side gets a
                // leading 0, so "1,12 3" becomes "01,12 03".
                text = Regex.Replace(text, "(?<!\\d)(\\d)(?!\\d)", "0$1");
            }
            return text;
        }

        #endregion

        #region 方案编辑器控件

        /// <summary>
        /// 标签用皮肤的前景色
        /// </summary>
        public static void smethod_382(List<Label> pLabelList)
        {
            foreach (Label label in pLabelList)
            {
                label.ForeColor = Class11.GetForeColor();
            }
        }

        /// <summary>
        /// 按钮样式的复选框：手形光标，鼠标经过时为皮肤的热点色（同 ExForm 的按钮）
        /// </summary>
        public static void smethod_375(List<CheckBox> pCheckBoxList)
        {
            foreach (CheckBox checkBox in pCheckBoxList)
            {
                checkBox.Cursor = Cursors.Hand;
                checkBox.FlatAppearance.MouseOverBackColor = Class11.GetHotColor();
            }
        }

        /// <summary>
        /// 单位框列出 元、角、分、厘（次序同 SCUnitType，编辑器按序号读回），保留原选中项；单位框、换号规则框没有选中项时选第一项
        /// </summary>
        public static void smethod_413(ComboBox pUnitComboBox, ComboBox pModeComboBox)
        {
            // The selection is captured before the list is cleared, because clearing resets it.
            int index = pUnitComboBox.SelectedIndex;
            pUnitComboBox.Items.Clear();
            pUnitComboBox.Items.AddRange(new object[] { "元", "角", "分", "厘" });
            // An index out of range, or no previous selection, falls back to the first unit.
            pUnitComboBox.SelectedIndex = (index >= 0 && index < pUnitComboBox.Items.Count) ? index : 0;
            // The mode box is only touched when it has items and nothing is selected.
            if (pModeComboBox.Items.Count > 0 && pModeComboBox.SelectedIndex == -1)
            {
                pModeComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 投注号码框的按键：Ctrl+A 全选
        /// </summary>
        public static void HandleKeyEvent(object sender, KeyEventArgs e)
        {
            TextBox textBox = sender as TextBox;
            if (textBox != null && e.Control && e.KeyCode == Keys.A)
            {
                textBox.SelectAll();
                // SuppressKeyPress stops the key press from reaching the text box after the
                // selection has been made.
                e.SuppressKeyPress = true;
            }
        }

        #endregion
    }
}
