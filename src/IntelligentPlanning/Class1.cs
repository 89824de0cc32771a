/*
 * Static helpers that the schemes and plans share: splitting and joining text, number ranges, a
 * DES text cipher with a four-line wrapper, the next issue number, and the play rules. The play
 * rules read the current lottery from Class11.configurationStatus_0.Lottery, so it must be set
 * before they run: FindPlay looks a play up in its XmlPlayNode, smethod_293 turns the play into
 * position groups, VerificationCode counts hits over those groups, and GetBetsCodeCount counts the
 * bets that BetContentValidate accepted. Bet text flows smethod_277, then SplitBets, then
 * SplitCode, which decides between space-separated, two-digit and per-character codes by the
 * lottery group.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Microsoft.VisualBasic;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning
{
    /// <summary>
    /// Shared helpers: text and list conversion, number ranges, combinations, and the play rules
    /// (bet counting, position lists and hit checks) that the schemes and plans rest on.
    /// </summary>
    public static partial class Class1
    {
        /// <summary>
        /// One instance shared by every caller; smethod_359 locks it because Random is not safe to
        /// use from several threads at once.
        /// </summary>
        private static readonly Random random_0 = new Random();

        #region 文本与列表

        /// <summary>
        /// 按分隔符拆分；空文本得到空列表，中间的空项保留（按位置读取的记录依赖它）。pCount 为 -1 时不限项数。
        /// </summary>
        public static List<string> smethod_86(string pValue, string pSplit, int pCount = -1)
        {
            List<string> list = new List<string>();
            if (string.IsNullOrEmpty(pValue))
            {
                return list;
            }
            // Strings.Split with a limit of -1 splits at every separator; with a limit, the last
            // item keeps the rest of the text, separators included. Example: "a,,b" split by ","
            // gives a, "", b.
            list.AddRange(Strings.Split(pValue, pSplit, pCount, CompareMethod.Binary));
            return list;
        }

        /// <summary>
        /// 用分隔符连接
        /// </summary>
        public static string smethod_95(IEnumerable<string> pList, string pSplit)
        {
            return string.Join(pSplit, pList);
        }

        public static List<string> SplitStringCount(string pValue, string pSplit, int pCount = -1)
        {
            return smethod_86(pValue, pSplit, pCount);
        }

        public static string CombineStringList(List<string> pList, string pSplit)
        {
            return smethod_95(pList, pSplit);
        }

        /// <summary>
        /// 任意值列表连接成文本
        /// </summary>
        public static string smethod_99<T>(IEnumerable<T> pList, string pSplit)
        {
            return string.Join(pSplit, pList.Select(t => t.ToString()));
        }

        public static string smethod_96(List<double> pList, string pSplit)
        {
            return smethod_99(pList, pSplit);
        }

        /// <summary>
        /// 拆分成整数列表；空项跳过
        /// </summary>
        public static List<int> smethod_88(string pValue, string pSplit)
        {
            List<int> list = new List<int>();
            foreach (string text in smethod_86(pValue, pSplit, -1))
            {
                // Blank items are skipped, so "1,,2" gives 1 and 2; an item that is not an integer
                // throws from Convert.ToInt32.
                if (text.Trim() != "")
                {
                    list.Add(Convert.ToInt32(text.Trim()));
                }
            }
            return list;
        }

        /// <summary>
        /// 拆分成小数列表（倍数列表），空项跳过
        /// </summary>
        public static List<double> CoWiqOocMs(string pValue, string pSplit)
        {
            List<double> list = new List<double>();
            foreach (string text in smethod_86(pValue, pSplit, -1))
            {
                if (text.Trim() != "")
                {
                    list.Add(Convert.ToDouble(text.Trim()));
                }
            }
            return list;
        }

        /// <summary>
        /// 字典的键列表
        /// </summary>
        public static List<string> smethod_187<T>(Dictionary<string, T> pDic)
        {
            return pDic.Keys.ToList();
        }

        /// <summary>
        /// 字典的值列表（文本）
        /// </summary>
        public static List<string> smethod_188<T>(Dictionary<string, T> pDic)
        {
            return pDic.Values.Select(t => t.ToString()).ToList();
        }

        /// <summary>
        /// 复制列表
        /// </summary>
        public static List<T> smethod_71<T>(List<T> pList)
        {
            return new List<T>(pList);
        }

        /// <summary>
        /// 同一个值重复 pCount 次
        /// </summary>
        public static List<string> smethod_85(string pValue, int pCount)
        {
            return Enumerable.Repeat(pValue, pCount).ToList();
        }

        /// <summary>
        /// 逐字拆分，如 "龙虎和" 得到 龙、虎、和
        /// </summary>
        public static List<string> smethod_105(string pValue)
        {
            return pValue.Select(c => c.ToString()).ToList();
        }

        /// <summary>
        /// "键=值" 行文本转字典；没有 "=" 的行跳过，重复的键以后出现的为准
        /// </summary>
        public static Dictionary<string, string> smethod_417(string pValue, string pSplit)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            foreach (string text in smethod_86(pValue, pSplit, -1))
            {
                int index = text.IndexOf('=');
                // The key must have at least one character, so a line starting with "=" is
                // skipped; only the first "=" splits, so "a=b=c" gives key a with value "b=c".
                if (index > 0)
                {
                    dictionary[text.Substring(0, index)] = text.Substring(index + 1);
                }
            }
            return dictionary;
        }

        /// <summary>
        /// 字典转 "键=值" 行文本
        /// </summary>
        public static string smethod_97(Dictionary<string, string> pDic, string pSplit)
        {
            return smethod_95(pDic.Keys.Select(key => key + "=" + pDic[key]), pSplit);
        }

        /// <summary>
        /// 取 pLeft 与 pRight 之间的文本（从 pStart 开始找）；pRight 为空时取到末尾，找不到 pLeft 时返回空
        /// </summary>
        public static string smethod_256(string pValue, string pLeft, string pRight, int pStart = 0)
        {
            // Ordinal search, so matching is by exact characters. Example: "a[x]b" with "[" and
            // "]" gives "x".
            int index = pValue.IndexOf(pLeft, pStart, StringComparison.Ordinal);
            if (index < 0)
            {
                return "";
            }
            index += pLeft.Length;
            // With an empty right marker everything after the left marker is returned.
            if (pRight == "")
            {
                return pValue.Substring(index);
            }
            int index2 = pValue.IndexOf(pRight, index, StringComparison.Ordinal);
            if (index2 < 0)
            {
                return "";
            }
            return pValue.Substring(index, index2 - index);
        }

        /// <summary>
        /// 把连续的分隔符合并为一个
        /// </summary>
        public static string GetStringCombine(string pValue, string pSplit)
        {
            string text = pSplit + pSplit;
            // One Replace pass does not merge runs of three or more: four spaces become two, so
            // the loop repeats until no double separator is left.
            while (pValue.Contains(text))
            {
                pValue = pValue.Replace(text, pSplit);
            }
            return pValue;
        }

        /// <summary>
        /// 是否全部为半角字母或数字
        /// </summary>
        public static bool ComDBC(string pValue)
        {
            // The code-point check below 128 rejects full-width letters and digits, which
            // char.IsLetterOrDigit alone would accept; an empty text is false.
            return pValue != "" && pValue.All(c => c < 128 && char.IsLetterOrDigit(c));
        }

        /// <summary>
        /// 是否为数字
        /// </summary>
        public static bool smethod_182(string pValue)
        {
            double num;
            return double.TryParse(pValue, out num);
        }

        public static long smethod_186(string pValue)
        {
            return Convert.ToInt64(pValue);
        }

        /// <summary>
        /// 两位补零
        /// </summary>
        public static string smethod_310(object pValue)
        {
            // "5" becomes "05"; values with two or more characters are unchanged, e.g. "123" stays
            // "123".
            return pValue.ToString().PadLeft(2, '0');
        }

        /// <summary>
        /// 金额显示：pRound 时保留三位小数并去掉多余的零
        /// </summary>
        public static string smethod_254(double pValue, bool pRound)
        {
            if (pRound)
            {
                // 1.23456 gives "1.235", 2.5 gives "2.5", 3.0 gives "3".
                return Math.Round(pValue, 3).ToString("0.###");
            }
            return pValue.ToString();
        }

        /// <summary>
        /// [pMin, pMax] 内的随机整数
        /// </summary>
        public static int smethod_359(int pMin, int pMax)
        {
            lock (random_0)
            {
                // Random.Next excludes its upper bound, hence pMax + 1 so pMax itself can be
                // drawn.
                return random_0.Next(pMin, pMax + 1);
            }
        }

        /// <summary>
        /// 数字范围，如 "1-10"、"0,2,4"、"1-3,7"
        /// </summary>
        public static List<int> smethod_76(string pValue)
        {
            List<int> list = new List<int>();
            // Full-width commas count as commas and empty items are dropped. "1-3,7" gives 1, 2,
            // 3, 7; a range written high-to-low such as "5-2" adds nothing.
            foreach (string text in pValue.Replace("，", ",").Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] array = text.Trim().Split('-');
                if (array.Length == 2)
                {
                    int num = Convert.ToInt32(array[0]);
                    int num2 = Convert.ToInt32(array[1]);
                    for (int i = num; i <= num2; i++)
                    {
                        list.Add(i);
                    }
                }
                else
                {
                    list.Add(Convert.ToInt32(array[0]));
                }
            }
            return list;
        }

        public static List<string> smethod_75(string pValue)
        {
            return smethod_76(pValue).Select(t => t.ToString()).ToList();
        }

        /// <summary>
        /// 任选中奖个数
        /// </summary>
        public static List<int> GetRXZJStringSplitCode(string pRXZJ)
        {
            // A null value is read as empty and gives an empty list.
            return smethod_76(pRXZJ ?? "");
        }

        /// <summary>
        /// 是否只含 pChars 中的字符（如监控表达式只含 0 和 1）
        /// </summary>
        public static bool smethod_107(string pValue, string pChars)
        {
            // An empty value is true, since All holds on no characters.
            return pValue.All(c => pChars.IndexOf(c) >= 0);
        }

        /// <summary>
        /// 还原 \uXXXX 形式的字符
        /// </summary>
        public static string smethod_195(string pValue)
        {
            // Each backslash-u followed by exactly four hex digits is parsed base 16 into one
            // UTF-16 character; other text is left alone.
            return System.Text.RegularExpressions.Regex.Replace(pValue, "\\\\u([0-9a-fA-F]{4})", m => ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString());
        }

        /// <summary>
        /// 颜色文本："R,G,B"（或 "A,R,G,B"），其余按 "#RRGGBB" 或颜色名称
        /// </summary>
        public static System.Drawing.Color smethod_324(string pValue)
        {
            // Three parts are R,G,B; four parts put alpha first; anything else goes to
            // ColorTranslator.FromHtml, which takes forms like "#FF0000" or a known color name.
            string[] array = pValue.Split(',');
            if (array.Length == 3)
            {
                return System.Drawing.Color.FromArgb(Convert.ToInt32(array[0]), Convert.ToInt32(array[1]), Convert.ToInt32(array[2]));
            }
            if (array.Length == 4)
            {
                return System.Drawing.Color.FromArgb(Convert.ToInt32(array[0]), Convert.ToInt32(array[1]), Convert.ToInt32(array[2]), Convert.ToInt32(array[3]));
            }
            return System.Drawing.ColorTranslator.FromHtml(pValue);
        }

        /// <summary>
        /// 数据目录（程序所在目录）
        /// </summary>
        public static string smethod_58()
        {
            // The folder of the running executable.
            return Application.StartupPath;
        }

        public static string GetDataDir()
        {
            return smethod_58();
        }

        #endregion

        #region 加密

        private static byte[] DesKeyBytes(string pKey)
        {
            // A key is reduced to exactly 8 bytes, the size DES needs: its first 8 UTF-8 bytes,
            // padded with the byte 0x30 (the character '0') when shorter. Example: "abc" gives a,
            // b, c and five '0' bytes; longer keys are cut at 8 bytes.
            byte[] array = Encoding.UTF8.GetBytes(pKey ?? "");
            byte[] array2 = new byte[8];
            for (int i = 0; i < 8; i++)
            {
                array2[i] = i < array.Length ? array[i] : (byte)0x30;
            }
            return array2;
        }

        /// <summary>
        /// 用密钥加密（DES，结果为 Base64 单行）
        /// </summary>
        public static string smethod_208(string pValue, string pKey)
        {
            using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
            {
                byte[] key = DesKeyBytes(pKey);
                byte[] bytes = Encoding.UTF8.GetBytes(pValue);
                // The same 8 bytes serve as key and IV, so the same text and key always give the
                // same Base64 output.
                using (ICryptoTransform transform = des.CreateEncryptor(key, key))
                {
                    return Convert.ToBase64String(transform.TransformFinalBlock(bytes, 0, bytes.Length));
                }
            }
        }

        /// <summary>
        /// 用密钥解密；不是该密钥加密的文本返回空
        /// </summary>
        public static string smethod_209(string pValue, string pKey)
        {
            try
            {
                using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
                {
                    byte[] key = DesKeyBytes(pKey);
                    // Text that is not Base64, or whose padding does not check out under this key,
                    // throws and is answered with "".
                    byte[] bytes = Convert.FromBase64String(pValue);
                    using (ICryptoTransform transform = des.CreateDecryptor(key, key))
                    {
                        return Encoding.UTF8.GetString(transform.TransformFinalBlock(bytes, 0, bytes.Length));
                    }
                }
            }
            catch
            {
                return "";
            }
        }

        private const string CJEncryptMark = "CJEncrypt";

        /// <summary>
        /// 超级加密：首行标记，第二行加密者，第三行密码，其后为用密码加密的内容
        /// </summary>
        public static string smethod_213(string pValue, string pUserID, string pPassword)
        {
            // Four lines: the marker, the user id as plain text, the password encrypted with the
            // marker as key, and the content encrypted with the password, or with the marker when
            // the password is empty; smethod_214 reads them back in this order.
            List<string> list = new List<string>
            {
                CJEncryptMark,
                pUserID,
                smethod_208(pPassword, CJEncryptMark),
                smethod_208(pValue, pPassword == "" ? CJEncryptMark : pPassword)
            };
            return smethod_95(list, "\r\n");
        }

        /// <summary>
        /// 解开超级加密的文本；不是超级加密的文本返回 false
        /// </summary>
        public static bool smethod_214(string pValue, ref string pUserID, ref string pPassword, ref string pText, string pSplit)
        {
            // pSplit must be the separator the text was written with ("\r\n" from smethod_213);
            // the limit of 4 keeps any further separators inside the fourth item.
            List<string> list = smethod_86(pValue, pSplit, 4);
            if (list.Count < 4 || list[0] != CJEncryptMark)
            {
                return false;
            }
            pUserID = list[1];
            // The password is decrypted first because it decides which key opens the content, the
            // same choice smethod_213 made.
            pPassword = smethod_209(list[2], CJEncryptMark);
            pText = smethod_209(list[3], pPassword == "" ? CJEncryptMark : pPassword);
            return true;
        }

        #endregion
    
        #region 彩种与期号

        /// <summary>
        /// 推送来的下一期期号（为空时用本地推算）
        /// </summary>
        public static string NextExpect = "";

        /// <summary>
        /// 期号中每天序号的位数：每天期数的位数，至少三位（如每天 1440 期为 4 位，120 期为 3 位）
        /// </summary>
        public static int CutExceptLength(string pName, string pID)
        {
            XmlElement xmlElement = GetLotteryConfigNode(pID, "ID") as XmlElement;
            // The Expect attribute is the number of issues per day; 1440 gives 4 digits, 120 gives
            // 3, and a missing node gives 0, whose single digit is raised to 3.
            int num = (xmlElement == null) ? 0 : Convert.ToInt32(xmlElement.GetAttribute("Expect"));
            return Math.Max(3, num.ToString().Length);
        }

        /// <summary>
        /// 由彩种名称或 ID 判断彩种分组，其余为时时彩
        /// </summary>
        public static LotteryGroup GetLotteryGroup(string pName, string pID)
        {
            string name = pName ?? "";
            // The id is upper-cased so "pk10" matches "PK10". Order matters: the first test that
            // matches wins, so a 快3 or K3 lottery is grouped before the 3D test is reached.
            string id = (pID ?? "").ToUpper();
            if (name.Contains("11选5") || id.Contains("11X5"))
                return LotteryGroup.GP11X5;
            if (name.Contains("PK10") || name.Contains("赛车") || name.Contains("飞艇") || id.Contains("PK10"))
                return LotteryGroup.GPPK10;
            if (name.Contains("PK6") || id.Contains("PK6"))
                return LotteryGroup.PK6;
            if (name.Contains("快3") || name.Contains("快三") || id.Contains("K3"))
                return LotteryGroup.GP3D;
            if (name.Contains("3D") || name.Contains("排列3") || name.Contains("排列三") || id.Contains("3D") || id.Contains("PL3"))
                return LotteryGroup.GPTD;
            if (name.Contains("PC28") || id.Contains("PC28"))
                return LotteryGroup.GPPC28;
            if (name.Contains("幸运28"))
                return LotteryGroup.Lucky28;
            if (name.Contains("涨跌"))
                return LotteryGroup.UpDown;
            if (name.Contains("幸运哈希"))
                return LotteryGroup.LuckyHash;
            if (name.Contains("庄闲") || name.Contains("百家乐"))
                return LotteryGroup.LuckyBaccarat;
            if (name.Contains("幸运龙虎"))
                return LotteryGroup.LuckyDragonTiger;
            if (name.Contains("尾数大小"))
                return LotteryGroup.TailBigSmall;
            if (name.Contains("尾数单双"))
                return LotteryGroup.TailSingleDouble;
            if (name.Contains("和值单双"))
                return LotteryGroup.SumSingleDouble;
            return LotteryGroup.GPSSC;
        }

        /// <summary>
        /// 下一期期号。期号为 "日期+序号"（可用 pSplit 或 "-" 分开，如 20261218-0001）或纯序号；
        /// 序号超过当前彩种每天的期数时转到下一天的第 1 期，序号位数保持不变。
        /// </summary>
        public static string smethod_285(string pExpect, string pSplit)
        {
            if (string.IsNullOrEmpty(pExpect))
            {
                return "";
            }
            // The separator is pSplit when given, else "-" when the issue has one, else none.
            string text = (pSplit != "") ? pSplit : (pExpect.Contains("-") ? "-" : "");
            string text2 = "";
            string text3 = pExpect;
            if (text != "" && pExpect.Contains(text))
            {
                int index = pExpect.IndexOf(text, StringComparison.Ordinal);
                text2 = pExpect.Substring(0, index);
                text3 = pExpect.Substring(index + text.Length);
            }
            else if (pExpect.Length > 8 && DateTime.TryParseExact(pExpect.Substring(0, 8), "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out DateTime _))
            {
                text2 = pExpect.Substring(0, 8);
                text3 = pExpect.Substring(8);
                text = "";
            }
            // A sequence that is not a number throws from Convert.ToInt64.
            long num = Convert.ToInt64(text3) + 1;
            // Issues per day of the current lottery; 0, or no lottery, means the sequence never
            // wraps to the next day.
            int num2 = Class11.configurationStatus_0?.Lottery?.Expect ?? 0;
            // Wrapping needs a date part that parses, so a plain sequence only counts up.
            if (num2 > 0 && num > num2 && DateTime.TryParseExact(text2, "yyyyMMdd", null, System.Globalization.DateTimeStyles.None, out DateTime dateTime))
            {
                text2 = dateTime.AddDays(1.0).ToString("yyyyMMdd");
                num = 1;
            }
            // Example with 1440 issues a day: a date part followed by "-1440" gives 1441, which is
            // over 1440, so the date moves on one day and the result ends "-0001". A plain "0999"
            // gives "1000"; PadLeft never shortens, so "99" gives "100".
            return text2 + ((text2 != "") ? text : "") + num.ToString().PadLeft(text3.Length, '0');
        }

        /// <summary>
        /// 两个期号相差不到两期
        /// </summary>
        public static bool diffExpectIsLessThan2(string pExpect, string pExpect2)
        {
            // True when the issues are equal or one is the other's next issue by smethod_285's
            // local count.
            return pExpect == pExpect2 || smethod_285(pExpect2, "") == pExpect || smethod_285(pExpect, "") == pExpect2;
        }

        #endregion

        #region 玩法规则

        public static string smethod_162(XmlNode pNode, string pName, string pDefault)
        {
            // Attributes is null for nodes that are not elements, which then give the default.
            XmlAttribute xmlAttribute = (pNode.Attributes == null) ? null : pNode.Attributes[pName];
            return (xmlAttribute == null) ? pDefault : xmlAttribute.Value;
        }

        public static int smethod_164(XmlNode pNode, string pName, int pDefault)
        {
            string text = smethod_162(pNode, pName, "");
            // A missing or empty attribute gives the default; a non-numeric one throws.
            return (text == "") ? pDefault : Convert.ToInt32(text);
        }

        /// <summary>
        /// 在当前彩种的玩法配置中查找玩法；pPlay 不为空时按 类型+名称 的整体文字匹配。找不到返回 null。
        /// </summary>
        private static PlayBase FindPlay(string pPlayType, string pPlayName, string pPlay)
        {
            LotteryConfig lottery = Class11.configurationStatus_0?.Lottery;
            XmlNode xmlNode = lottery?.XmlPlayNode;
            // No lottery, or a lottery without play configuration, gives null.
            if (xmlNode == null)
            {
                return null;
            }
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                string playType = smethod_162(node, "Name", "");
                // When pPlay is null the type must equal pPlayType exactly; otherwise every type
                // is searched.
                if (pPlay == null && playType != pPlayType)
                {
                    continue;
                }
                foreach (XmlNode node2 in node.ChildNodes)
                {
                    string playName = smethod_162(node2, "Name", "");
                    // With pPlay given, a play matches when type and name written together equal
                    // it, e.g. type "前三" with name "直选复式" matches "前三直选复式".
                    if ((pPlay == null) ? (playName == pPlayName) : (playType + playName == pPlay))
                    {
                        PlayBase playBase = new PlayBase();
                        playBase.LotGroup = lottery.Group;
                        playBase.PlayType = playType;
                        playBase.PlayName = playName;
                        // Code is the number of codes in one bet (0 when the attribute is
                        // missing); Index is a comma list of 1-based draw positions.
                        playBase.CodeCount = smethod_164(node2, "Code", 0);
                        playBase.IndexList = smethod_88(smethod_162(node2, "Index", ""), ",");
                        return playBase;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 玩法定义
        /// </summary>
        public static PlayBase smethod_289(string pPlayType, string pPlayName)
        {
            return FindPlay(pPlayType, pPlayName, null);
        }

        public static PlayBase GetPlayType(string pPlayType, string pPlayName)
        {
            return smethod_289(pPlayType, pPlayName);
        }

        /// <summary>
        /// 号码为两位数、用空格分开的分组（11选5、PK10、PK6）
        /// </summary>
        private static bool IsWideCodeGroup()
        {
            // Requires a current lottery; with none set this throws.
            LotteryGroup group = Class11.configurationStatus_0.Lottery.Group;
            return group == LotteryGroup.GP11X5 || group == LotteryGroup.GPPK10 || group == LotteryGroup.PK6;
        }

        /// <summary>
        /// 一注号码拆成单个号码："1 2 3"、"01,02" 按分隔符拆；两位数分组的 "0102" 按两位拆；其余逐字拆
        /// </summary>
        private static List<string> SplitCode(string pCode)
        {
            string text = pCode.Trim();
            // Explicit separators win: "1 2 3" and "01,02" split at spaces and commas, empty parts
            // dropped.
            if (text.IndexOfAny(new char[] { ' ', ',' }) >= 0)
            {
                return text.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
            // Two-digit groups split an even-length digit run longer than 2 into pairs: "0102"
            // gives 01 and 02.
            if (IsWideCodeGroup() && text.Length > 2 && text.Length % 2 == 0 && text.All(char.IsDigit))
            {
                List<string> list = new List<string>();
                for (int i = 0; i < text.Length; i += 2)
                {
                    list.Add(text.Substring(i, 2));
                }
                return list;
            }
            // A two-digit group's run of 2 or an odd length stays one code, so "10" is not split
            // into 1 and 0.
            if (IsWideCodeGroup() && text.All(char.IsDigit))
            {
                return new List<string> { text };
            }
            // Other groups split per character: "123" gives 1, 2, 3.
            return smethod_105(text);
        }

        /// <summary>
        /// 两个号码相同（数字按数值比较，"01" 与 "1" 相同）
        /// </summary>
        private static bool SameCode(string pCode, string pCode2)
        {
            int num;
            int num2;
            // Numbers compare by value, so "01" equals "1"; text such as 龙 compares as written.
            if (int.TryParse(pCode, out num) && int.TryParse(pCode2, out num2))
            {
                return num == num2;
            }
            return pCode == pCode2;
        }

        private static bool ContainsCode(List<string> pList, string pCode)
        {
            return pList.Any(t => SameCode(t, pCode));
        }

        /// <summary>
        /// 直选复式（按位置各选号码，"*" 为该位不选）
        /// </summary>
        public static bool smethod_258(string pPlay)
        {
            // Matches 直选复式 anywhere, or names that start with 猜 and contain 复式.
            return pPlay.Contains("直选复式") || (pPlay.StartsWith("猜") && pPlay.Contains("复式"));
        }

        /// <summary>
        /// 单式
        /// </summary>
        public static bool smethod_259(string pPlay)
        {
            return pPlay.Contains("单式");
        }

        /// <summary>
        /// 任选类玩法（任二、任三、任四、任选）
        /// </summary>
        public static bool smethod_260(string pPlay)
        {
            return pPlay.StartsWith("任");
        }

        /// <summary>
        /// 需要选择位置的任选玩法（时时彩的任二、任三、任四）
        /// </summary>
        public static bool smethod_261(string pPlay)
        {
            // 任二, 任三 and 任四 pass; names starting 任选 do not.
            return pPlay.StartsWith("任") && !pPlay.StartsWith("任选");
        }

        /// <summary>
        /// 龙虎玩法
        /// </summary>
        public static bool smethod_266(string pPlay)
        {
            return pPlay.Contains("龙虎");
        }

        /// <summary>
        /// 和值玩法（如 PK10 猜冠亚和值）
        /// </summary>
        public static bool smethod_257(string pPlay)
        {
            return pPlay.Contains("和值");
        }

        /// <summary>
        /// 号码连成一串投注的玩法（不定位）
        /// </summary>
        public static bool smethod_267(string pPlay)
        {
            return pPlay.Contains("不定位");
        }

        /// <summary>
        /// 号码为一组选择的组选玩法（组选120、组选24）
        /// </summary>
        public static bool smethod_272(string pPlay)
        {
            return pPlay.Contains("组选120") || pPlay.Contains("组选24");
        }

        /// <summary>
        /// 组选类玩法
        /// </summary>
        public static bool smethod_273(string pPlay)
        {
            // Any name containing 组 counts, including 组三, 组六, 组选 and group 和值.
            return pPlay.Contains("组");
        }

        /// <summary>
        /// 号码用逗号列出的玩法（和值、跨度）
        /// </summary>
        public static bool smethod_274(string pPlay)
        {
            return smethod_257(pPlay) || pPlay.Contains("跨度");
        }

        /// <summary>
        /// 名次或位置："第三名" 为 3，"第十名" 为 10；没有时为 0
        /// </summary>
        public static int smethod_298(string pPlay)
        {
            int index = pPlay.IndexOf('第');
            if (index < 0 || index + 1 >= pPlay.Length)
            {
                return 0;
            }
            // The character after 第 is looked up in the table: 三 is at index 2 so 3, 十 is at index
            // 9 so 10; a character not in the table gives -1 + 1 = 0.
            return "一二三四五六七八九十".IndexOf(pPlay[index + 1]) + 1;
        }

        /// <summary>
        /// 号码直接连接
        /// </summary>
        public static string ConcatNumbers(List<string> pNumberList)
        {
            return smethod_95(pNumberList, "");
        }

        /// <summary>
        /// 多组号码转嵌套数组文本，引号已转义为 \"（平台把它放在另一个 JSON 字符串里）
        /// </summary>
        public static string smethod_327(List<List<string>> pList)
        {
            // [["1","2"]] becomes [[\"1\",\"2\"]].
            return Newtonsoft.Json.JsonConvert.SerializeObject(pList).Replace("\"", "\\\"");
        }

        /// <summary>
        /// 倍数是否正确（大于 0 的数字）
        /// </summary>
        public static bool smethod_281(string pTimes, ref string pHint)
        {
            // "0", "-1" and non-numbers fail and set the hint; on success pHint is left as it was.
            if (!double.TryParse(pTimes, out double num) || num <= 0.0)
            {
                pHint = string.Format("倍数【{0}】不正确！", pTimes);
                return false;
            }
            return true;
        }

        public static double smethod_282(string pTimes)
        {
            return Convert.ToDouble(pTimes);
        }

        /// <summary>
        /// 金额保留两位小数
        /// </summary>
        public static double smethod_253(double pValue)
        {
            // Math.Round rounds a midpoint to the even digit, so 2.125 gives 2.12.
            return Math.Round(pValue, 2);
        }

        /// <summary>
        /// 名称排序
        /// </summary>
        public static void smethod_329(List<string> pList)
        {
            pList.Sort();
        }

        /// <summary>
        /// 玩法类型下的玩法名称（当前彩种的玩法配置）
        /// </summary>
        public static List<string> smethod_288(string pPlayType)
        {
            List<string> list = new List<string>();
            // Requires a current lottery; a missing play configuration gives an empty list.
            XmlNode xmlNode = Class11.configurationStatus_0.Lottery.XmlPlayNode;
            if (xmlNode == null)
            {
                return list;
            }
            foreach (XmlNode node in xmlNode.ChildNodes)
            {
                // Every type node with this name adds its plays, so repeated type names are merged
                // in document order.
                if (smethod_162(node, "Name", "") == pPlayType)
                {
                    foreach (XmlNode node2 in node.ChildNodes)
                    {
                        list.Add(smethod_162(node2, "Name", ""));
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 龙虎结果：前一位大为龙，后一位大为虎，相同为和
        /// </summary>
        public static string smethod_235(string pCode, string pCode2)
        {
            // Both codes must be integers, otherwise Convert throws. Example: 7 and 3 give 龙, 3
            // and 7 give 虎, 5 and 5 give 和.
            int num = Convert.ToInt32(pCode);
            int num2 = Convert.ToInt32(pCode2);
            if (num > num2)
            {
                return "龙";
            }
            return (num < num2) ? "虎" : "和";
        }

        /// <summary>
        /// 玩法的号码组合方式：组选、任选为不计顺序的组合，其余为按位置的直选
        /// </summary>
        public static CombinaType smethod_373(string pPlay)
        {
            // 任二直选 starts with 任 but not 任选, so it stays ZX (ordered).
            if (pPlay.Contains("组") || pPlay.StartsWith("任选"))
            {
                return CombinaType.PX;
            }
            return CombinaType.ZX;
        }

        /// <summary>
        /// 全部号码组合。ZX：按位置，每位取 [pMin, pMax]（两位数分组的号码不重复）；PX：不重复、从小到大的组合。
        /// pMin/pMax 为 -1 时用当前彩种的范围。两位数分组的号码补零并用空格连接，其余直接连接。
        /// </summary>
        public static List<string> smethod_247(CombinaType pType, int pCount, int pMin = -1, int pMax = -1)
        {
            LotteryConfig lottery = Class11.configurationStatus_0.Lottery;
            if (pMin == -1)
            {
                pMin = lottery.Min;
            }
            if (pMax == -1)
            {
                pMax = lottery.Max;
            }
            // The group decides both the output format and whether a ZX combination may repeat a
            // number.
            bool flag = IsWideCodeGroup();
            List<string> list = new List<string>();
            AddCombinations(pType, pCount, pMin, pMax, flag, new List<int>(), list);
            return list;
        }

        private static void AddCombinations(CombinaType pType, int pCount, int pMin, int pMax, bool pWide, List<int> pCurrent, List<string> pResult)
        {
            if (pCurrent.Count == pCount)
            {
                // Two-digit groups give "01 02"; others give "12".
                pResult.Add(pWide ? string.Join(" ", pCurrent.Select(t => t.ToString().PadLeft(2, '0'))) : string.Join("", pCurrent));
                return;
            }
            // PX starts one above the last number taken, so combinations are strictly increasing
            // and none repeats in another order; ZX starts from pMin at every position.
            int num = (pType == CombinaType.PX && pCurrent.Count > 0) ? (pCurrent[pCurrent.Count - 1] + 1) : pMin;
            for (int i = num; i <= pMax; i++)
            {
                // Example counts: ZX with 2 positions over 0 to 9 gives 100 ("00" to "99"); ZX in
                // a two-digit group over 1 to 10 gives 90 because repeats are skipped; PX with 2
                // of 1 to 11 gives 55.
                if (pType == CombinaType.ZX && pWide && pCurrent.Contains(i))
                {
                    continue;
                }
                pCurrent.Add(i);
                AddCombinations(pType, pCount, pMin, pMax, pWide, pCurrent, pResult);
                pCurrent.RemoveAt(pCurrent.Count - 1);
            }
        }

        /// <summary>
        /// 组合数 C(n, k)
        /// </summary>
        private static long CombinationCount(int pN, int pK)
        {
            if (pK < 0 || pK > pN)
            {
                return 0;
            }
            long num = 1;
            for (int i = 1; i <= pK; i++)
            {
                // Multiplying before dividing keeps the value an exact integer at each step.
                // C(5,2): i=1 gives 1*4/1 = 4, i=2 gives 4*5/2 = 10.
                num = num * (pN - pK + i) / i;
            }
            return num;
        }

        /// <summary>
        /// 任选玩法的 "N中M"：返回 N（一注的号码个数）与 M（须开出的个数）
        /// </summary>
        private static void GetRXNM(string pPlay, out int pN, out int pM)
        {
            string text = "一二三四五六七八";
            pN = 0;
            pM = 0;
            int index = pPlay.IndexOf('中');
            if (index > 0 && index + 1 < pPlay.Length)
            {
                // The characters either side of 中 are looked up: "任选二中二" gives N=2, M=2; a
                // character not in the table gives 0.
                pN = text.IndexOf(pPlay[index - 1]) + 1;
                pM = text.IndexOf(pPlay[index + 1]) + 1;
            }
        }

        /// <summary>
        /// 验证用的位置列表（1 起）：选位的任选单式按所选位置组合；任选复式按填了号码的位置组合；其余为玩法的位置。
        /// </summary>
        public static List<List<int>> smethod_293(string pPlayType, string pPlayName, List<int> pRXWZ, List<string> pCodeList)
        {
            PlayBase playBase = smethod_289(pPlayType, pPlayName);
            if (playBase == null)
            {
                // An unknown play gives no position groups, so VerificationCode counts no hits for
                // it unless it is a 任选 play.
                return new List<List<int>>();
            }
            string play = pPlayType + pPlayName;
            if (play.套玩法RXZDSHasWZ())
            {
                // The player's chosen places pRXWZ are turned into groups by the play's
                // ConvertRXDSWZList; none chosen is passed as an empty list and a null result
                // becomes no groups.
                return playBase.ConvertRXDSWZList(pRXWZ ?? new List<int>()) ?? new List<List<int>>();
            }
            if (play.HasRXFS())
            {
                // For 任 复式 the filled entries of the bet decide the groups through
                // ConvertRXFSWZList.
                return playBase.ConvertRXFSWZList(pCodeList) ?? new List<List<int>>();
            }
            // All other plays have one group, a copy of the play's Index positions.
            return new List<List<int>> { new List<int>(playBase.IndexList) };
        }

        /// <summary>
        /// 按开奖号码验证投注号码，返回中奖注数。龙虎开和而没有投和时 pNewCompare 为 "撤"（退还）。
        /// </summary>
        public static int VerificationCode(string pPlay, List<List<int>> pPositionList, List<string> pOpenList, List<string> pCodeList, ref string pHint, out string pNewCompare)
        {
            pNewCompare = "";
            int num = 0;
            // No draw, or no codes, gives 0 hits with pNewCompare left "".
            if (pOpenList == null || pOpenList.Count == 0 || pCodeList == null)
            {
                return 0;
            }
            // Blank bet entries are dropped before any counting.
            List<string> codeList = pCodeList.Where(t => t != null && t.Trim() != "").ToList();
            if (pPlay.StartsWith("任选"))
            {
                // 任选 plays ignore the position groups and compare against the draw as a set.
                return CountRXHits(pPlay, pOpenList, codeList);
            }
            foreach (List<int> list in pPositionList)
            {
                // A group naming a position the draw does not have sets the hint and is skipped;
                // other groups are still counted. Example: positions 4 and 5 against a 3-number
                // draw give a hint naming 第5位.
                if (list.Count == 0 || list.Any(t => t < 1 || t > pOpenList.Count))
                {
                    pHint = string.Format("【{0}】开奖号码没有第{1}位", pPlay, list.Count == 0 ? 0 : list.Max());
                    continue;
                }
                // Positions are 1-based, so position 1 reads pOpenList[0].
                List<string> openList = list.Select(t => pOpenList[t - 1]).ToList();
                // Hits add up over groups, so a play checked at several position sets can hit more
                // than once.
                num += CountHits(pPlay, list, openList, codeList, ref pNewCompare);
            }
            return num;
        }

        /// <summary>
        /// 11选5 任选：所选号码为单个号码时，N 不超过 5 的中奖注数为 C(开出的所选号码数, N)，N 超过 5 时须 5 个开奖号码都在所选号码中；
        /// 每项为一注（单式或已组合好的号码）时逐注判断
        /// </summary>
        private static int CountRXHits(string pPlay, List<string> pOpenList, List<string> pCodeList)
        {
            GetRXNM(pPlay, out int num, out int _);
            // Only the first five drawn numbers take part.
            List<string> list = pOpenList.Take(5).ToList();
            if (num <= 0)
            {
                return 0;
            }
            // Per-bet mode applies to 单式, or when any entry already holds several codes; otherwise
            // all entries are pooled as single chosen codes.
            if (smethod_259(pPlay) || pCodeList.Any(t => SplitCode(t).Count > 1))
            {
                int num2 = 0;
                foreach (string code in pCodeList)
                {
                    List<string> list2 = SplitCode(code);
                    // For N up to 5 every code of the bet must be drawn; for N over 5 every drawn
                    // number must be in the bet. Example: 任选二 bet "03 07" against 01 03 05 07 09
                    // hits.
                    if ((num <= 5) ? list2.All(t => ContainsCode(list, t)) : list.All(t => ContainsCode(list2, t)))
                    {
                        num2++;
                    }
                }
                return num2;
            }
            // Pooled codes are de-duplicated by text, so the same code listed twice counts once.
            List<string> list3 = pCodeList.SelectMany(SplitCode).Distinct().ToList();
            int num3 = list3.Count(t => ContainsCode(list, t));
            if (num <= 5)
            {
                // Example: 任选二 with 01 02 03 04 chosen and 01 03 drawn among them gives C(2,2) =
                // 1; three of them drawn gives C(3,2) = 3.
                return (int)CombinationCount(num3, num);
            }
            // For N over 5 all five drawn numbers must be chosen, and the rest of the bet is
            // picked from the other chosen codes: 7 chosen codes holding all five for 任选六 gives
            // C(2,1) = 2; fewer than five drawn gives 0.
            return (num3 == 5) ? (int)CombinationCount(list3.Count - 5, num - 5) : 0;
        }

        /// <summary>
        /// 一组位置上的中奖注数
        /// </summary>
        private static int CountHits(string pPlay, List<int> pPositions, List<string> pOpenList, List<string> pCodeList, ref string pNewCompare)
        {
            // Draw values that are not integers count as 0 in the sum, span and size tests.
            List<int> list = pOpenList.Select(t => int.TryParse(t, out int n) ? n : 0).ToList();
            if (smethod_266(pPlay))
            {
                // The first and last numbers of this position group are compared.
                string text = smethod_235(pOpenList[0], pOpenList[pOpenList.Count - 1]);
                if (pCodeList.Contains(text))
                {
                    return 1;
                }
                if (text == "和")
                {
                    // A tie that was not bet on marks the bet 撤 and scores no hit.
                    pNewCompare = "撤";
                }
                return 0;
            }
            if (pPlay.Contains("大小单双"))
            {
                // Each code is one bet, checked on its own.
                return pCodeList.Count(code => MatchDXDS(code, list));
            }
            if (pPlay.Contains("和值"))
            {
                // In group sum plays a draw with all numbers equal is not a winning form.
                if (pPlay.Contains("组") && list.Distinct().Count() == 1)
                {
                    return 0;
                }
                // Example: draw 1, 2, 3 has sum 6, so codes "6" and "10" give one hit.
                return pCodeList.Count(t => int.TryParse(t, out int n) && n == list.Sum());
            }
            if (pPlay.Contains("跨度"))
            {
                // Span is max minus min: draw 2, 5, 9 gives 7.
                return pCodeList.Count(t => int.TryParse(t, out int n) && n == list.Max() - list.Min());
            }
            if (pPlay.StartsWith("定位胆") || smethod_258(pPlay))
            {
                List<string> list2 = pCodeList;
                if (pPlay.StartsWith("定位胆") && pPositions.Count == 1)
                {
                    // With one position, all codes are merged into one entry, e.g. "1" and "3"
                    // become "1 3", so any of them can match that position.
                    list2 = new List<string> { string.Join(" ", pCodeList.SelectMany(SplitCode)) };
                }
                int num = 0;
                for (int i = 0; i < pPositions.Count; i++)
                {
                    // When there is one entry per position, entry i goes with position i;
                    // otherwise entries are laid out by place, so position p reads entry p - 1.
                    // Example: positions 4 and 5 with entries "*","*","*","1 2","3" read "1 2" and
                    // "3".
                    int num2 = (list2.Count == pPositions.Count) ? i : (pPositions[i] - 1);
                    if (num2 < list2.Count && list2[num2] != "*" && ContainsCode(SplitCode(list2[num2]), pOpenList[i]))
                    {
                        num++;
                    }
                    else if (smethod_258(pPlay))
                    {
                        // For 直选复式 a single missed position loses the whole bet.
                        return 0;
                    }
                }
                // A 直选复式 that reached here is one winning bet; 定位胆 scores one hit per matched
                // position.
                return smethod_258(pPlay) ? 1 : num;
            }
            if (pPlay.Contains("不定位"))
            {
                // Every code of the bet must appear somewhere among this group's drawn numbers,
                // regardless of place.
                return pCodeList.Count(code => SplitCode(code).All(t => ContainsCode(pOpenList, t)));
            }
            if (pPlay.Contains("组"))
            {
                int num3 = list.Distinct().Count();
                if (num3 == 1)
                {
                    // A draw with all numbers equal wins no group play.
                    return 0;
                }
                if (pPlay.Contains("包胆"))
                {
                    // Each chosen code that was drawn is one hit.
                    return pCodeList.Count(t => ContainsCode(pOpenList, t));
                }
                // 组三 needs exactly one pair, e.g. 1, 1, 2.
                if (pPlay.Contains("组三") && num3 != 2)
                {
                    return 0;
                }
                // These plays need all drawn numbers different.
                if ((pPlay.Contains("组六") || pPlay.Contains("组选24") || pPlay.Contains("组选120")) && num3 != list.Count)
                {
                    return 0;
                }
                if (pCodeList.All(t => SplitCode(t).Count == 1) && !smethod_259(pPlay))
                {
                    // Pooled single codes (复式): one hit when every drawn number is among them.
                    // Example: 组六 with 1 2 3 4 chosen against 3, 1, 4 gives 1.
                    return pOpenList.All(t => ContainsCode(pCodeList, t)) ? 1 : 0;
                }
                string text2 = string.Join(",", list.OrderBy(t => t));
                // Otherwise each bet is compared as a sorted list of numbers: "2 1 1" matches a
                // draw of 1, 2, 1, since both give "1,1,2".
                return pCodeList.Count(code => string.Join(",", SplitCode(code).Select(t => Convert.ToInt32(t)).OrderBy(t => t)) == text2);
            }
            return pCodeList.Count(code =>
            {
                // Default: the bet must have as many codes as the group and match the draw place
                // by place.
                List<string> list3 = SplitCode(code);
                return list3.Count == pOpenList.Count && list3.Select((t, i) => SameCode(t, pOpenList[i])).All(t => t);
            });
        }

        /// <summary>
        /// 大小单双：号码在范围上半为大，奇数为单；多个位置按和值判断。"大单-小双" 按位置逐个判断。
        /// </summary>
        private static bool MatchDXDS(string pCode, List<int> pOpenList)
        {
            LotteryConfig lottery = Class11.configurationStatus_0.Lottery;
            List<string> list = pCode.Split('-').ToList();
            // "大单-小双" has one part per position, each judged on its own number; a single part
            // judges the sum of all positions.
            List<List<int>> list2 = (list.Count > 1) ? pOpenList.Select(t => new List<int> { t }).ToList() : new List<List<int>> { pOpenList };
            if (list.Count > list2.Count)
            {
                // More parts than positions cannot match.
                return false;
            }
            for (int i = 0; i < list.Count; i++)
            {
                int num = list2[i].Sum();
                // The midpoint scales with the number of summed positions: range 0 to 9 gives 4.5
                // for one position and 13.5 for three. A sum equal to the midpoint is neither big
                // nor small, e.g. 6 for one position of 1 to 11.
                double num2 = (lottery.Min + lottery.Max) * list2[i].Count / 2.0;
                foreach (char c in list[i])
                {
                    // Every character of the part must hold, so "大单" needs both big and odd.
                    if (!((c == '大' && num > num2) || (c == '小' && num < num2) || (c == '单' && num % 2 == 1) || (c == '双' && num % 2 == 0)))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 是否中奖：有中奖注数即中奖；任选类玩法还须中奖注数在 任选中奖 列表里
        /// </summary>
        public static bool smethod_297(int pCount, string pPlay, List<int> pRXZJList)
        {
            if (pCount <= 0)
            {
                return false;
            }
            if (smethod_260(pPlay) && pRXZJList != null && pRXZJList.Count > 0)
            {
                // Example: a win list of 1 and 2 accepts a count of 2 and rejects 3; an empty or
                // null list accepts any positive count.
                return pRXZJList.Contains(pCount);
            }
            return true;
        }

        /// <summary>
        /// 投注注数
        /// </summary>
        public static int GetBetsCodeCount(List<string> pCodeList, string pPlay, List<int> pRXWZ = null, HashSet<int> pFrozenSet = null)
        {
            List<string> list = pCodeList.Where(t => t != null && t.Trim() != "").ToList();
            if (list.Count == 0)
            {
                return 0;
            }
            // The play is looked up by its full name; when it is not found one code per bet is
            // assumed.
            PlayBase playBase = FindPlay(null, null, pPlay);
            int num = (playBase == null) ? 1 : playBase.CodeCount;
            if (pPlay.StartsWith("任选"))
            {
                GetRXNM(pPlay, out int num2, out int _);
                if (smethod_259(pPlay) || list.Any(t => SplitCode(t).Count > 1))
                {
                    // Single bets, or entries already holding several codes, count one bet each.
                    return list.Count;
                }
                // Pooled codes give C(distinct codes, N): 5 codes for 任选三 give 10.
                return (int)CombinationCount(list.SelectMany(SplitCode).Distinct().Count(), num2);
            }
            if (smethod_258(pPlay))
            {
                if (pPlay.HasRXFS() && playBase != null)
                {
                    List<List<int>> list2 = playBase.ConvertRXFSWZList(list) ?? new List<List<int>>();
                    // Each position group counts the product over the entries at its 1-based
                    // places, and the groups are added up.
                    return list2.Sum(t => CountFSBets(t.Select(p => list[p - 1]).ToList()));
                }
                return CountFSBets(list);
            }
            int num3;
            if (pPlay.StartsWith("定位胆"))
            {
                // 定位胆 counts each code of each non-"*" entry: "1 2","*","5" gives 3.
                num3 = list.Where(t => t != "*").Sum(t => SplitCode(t).Count);
            }
            else if (pPlay.Contains("和值") && playBase != null)
            {
                // Every ordered combination over the play's positions and the full number range is
                // listed, then each chosen sum counts the combinations that reach it.
                List<string> list3 = smethod_247(CombinaType.ZX, playBase.IndexList.Count, -1, -1);
                if (pPlay.Contains("组"))
                {
                    // For group sums each combination is sorted, duplicates removed, and all-equal
                    // combinations dropped.
                    list3 = list3.Select(t => string.Join(",", SplitCode(t).OrderBy(c => Convert.ToInt32(c)))).Distinct().Where(t => t.Split(',').Distinct().Count() > 1).ToList();
                }
                // Commas become spaces so SplitCode splits the sorted forms at the separator.
                // Example over 3 positions of 0 to 9: sum 1 has 3 ordered combinations (001, 010,
                // 100) but only one group form, 0,0,1.
                List<int> list4 = list3.Select(t => SplitCode(t.Replace(",", " ")).Sum(c => Convert.ToInt32(c))).ToList();
                num3 = list.Sum(t => int.TryParse(t, out int n) ? list4.Count(s => s == n) : 0);
            }
            else if (pPlay.Contains("组") && !smethod_259(pPlay) && !pPlay.Contains("包胆") && list.All(t => SplitCode(t).Count == 1))
            {
                int count = list.Distinct().Count();
                // 组三 pairs each chosen code with each other one: 3 codes give 6. Other group plays
                // give C(codes, CodeCount): 组六 with 5 codes gives C(5,3) = 10.
                num3 = pPlay.Contains("组三") ? (count * (count - 1)) : (int)CombinationCount(count, num);
            }
            else
            {
                // Each entry is one bet.
                num3 = list.Count;
            }
            if (pPlay.套玩法RXZDSHasWZ() && playBase != null)
            {
                // Plays checked at chosen places are multiplied by the number of position groups
                // those places give.
                num3 *= (playBase.ConvertRXDSWZList(pRXWZ ?? new List<int>()) ?? new List<List<int>>()).Count;
            }
            return num3;
        }

        /// <summary>
        /// 直选复式的注数：各位号码个数的乘积（两位数分组里同一注的号码不能重复）
        /// </summary>
        private static int CountFSBets(List<string> pCodeList)
        {
            // A "*" entry gives no choices, so any "*" in the list makes the product 0.
            List<List<string>> list = pCodeList.Select(t => (t == "*") ? new List<string>() : SplitCode(t)).ToList();
            if (!IsWideCodeGroup())
            {
                // Example: "1 2","3","4 5 6" give 2 * 1 * 3 = 6.
                return list.Aggregate(1, (n, t) => n * t.Count);
            }
            // Two-digit groups count only choices with no repeated number: "01 02","01 02" give 2
            // (01 02 and 02 01), not 4.
            return CountDistinctProduct(list, 0, new List<string>());
        }

        private static int CountDistinctProduct(List<List<string>> pList, int pIndex, List<string> pCurrent)
        {
            if (pIndex == pList.Count)
            {
                return 1;
            }
            int num = 0;
            foreach (string text in pList[pIndex])
            {
                // SameCode makes "1" and "01" a repeat.
                if (!ContainsCode(pCurrent, text))
                {
                    pCurrent.Add(text);
                    num += CountDistinctProduct(pList, pIndex + 1, pCurrent);
                    pCurrent.RemoveAt(pCurrent.Count - 1);
                }
            }
            return num;
        }

        #endregion
            #region 号码文本

        /// <summary>
        /// 当前彩种一注的号码个数（找不到玩法时为 1）
        /// </summary>
        private static int GetCodeCount(string pPlay)
        {
            PlayBase playBase = FindPlay(null, null, pPlay);
            return (playBase == null) ? 1 : playBase.CodeCount;
        }

        /// <summary>
        /// 把号码文本拆成一注一项：两位数分组的单式一注多个号码时，注与注用 , ; | 或换行分开、注内号码用空格分开；
        /// 其余用空白或这些符号分开。一注一个号码时，连写的 "01234"（两位数分组为 "010203"）逐个拆开（和值、跨度除外）。
        /// </summary>
        private static List<string> SplitBets(string pValue, int pCodeCount, string pPlay)
        {
            // Full-width comma and semicolon and tabs are turned into their plain forms first.
            string text = (pValue ?? "").Replace("，", ",").Replace("；", ";").Replace("\t", " ");
            bool flag = IsWideCodeGroup();
            // True for single bets of more than one code, where spaces separate codes inside a
            // bet.
            bool flag2 = smethod_259(pPlay) && pCodeCount > 1;
            List<string> list;
            if (flag && flag2)
            {
                // Bets split at , ; | and line breaks, and runs of spaces inside a bet collapse:
                // "01 02  03,04 05 06" gives "01 02 03" and "04 05 06".
                list = text.Split(new char[] { ',', ';', '|', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(t => GetStringCombine(t.Trim(), " ")).Where(t => t != "").ToList();
            }
            else
            {
                // Otherwise spaces separate entries too.
                list = text.Split(new char[] { ',', ';', '|', ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
            // One run of digits is taken as several single codes: "01234" gives 0 to 4, and a
            // two-digit group's "010203" gives 01, 02, 03. 和值 and 跨度 are left whole so "15" stays
            // one sum; a two-digit group needs more than 2 digits, so "10" stays one code.
            if (!flag2 && !pPlay.Contains("和值") && !pPlay.Contains("跨度") && list.Count == 1 && list[0].Length > (flag ? 2 : 1) && list[0].All(char.IsDigit))
            {
                list = SplitCode(list[0]);
            }
            return list;
        }

        /// <summary>
        /// 方案内容转投注号码：直选复式按 , 或 | 分位（"*" 为该位不选），其余按注拆开
        /// </summary>
        public static List<string> smethod_277(string pValue, string pPlay)
        {
            if (smethod_258(pPlay))
            {
                // Entries follow the positions: "12,*,345" gives "12", "*" and "345"; "|" works
                // like a comma, and entries are trimmed with empty ones removed.
                return (pValue ?? "").Replace("，", ",").Split(new char[] { ',', '|' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim()).ToList();
            }
            return SplitBets(pValue, GetCodeCount(pPlay), pPlay);
        }

        /// <summary>
        /// 号码组合转方案内容：各号码用空格（或 pSplit）分开
        /// </summary>
        public static string smethod_275(string pCode, string pPlay, string pSplit)
        {
            // "123" gives "1 2 3"; a two-digit group's "0102" gives "01 02".
            return smethod_95(SplitCode(pCode), (pSplit == "") ? " " : pSplit);
        }

        /// <summary>
        /// 投注号码的显示文本
        /// </summary>
        public static string smethod_276(List<string> pCodeList, string pPlay)
        {
            return smethod_95(pCodeList, ",");
        }

        /// <summary>
        /// 号码列表转投注号码列表
        /// </summary>
        public static List<string> smethod_70(List<string> pNumberList)
        {
            return new List<string>(pNumberList);
        }

        /// <summary>
        /// 检查投注内容，返回合格的号码（去重）；不合格的号码略过并在 pHint 中说明
        /// </summary>
        public static List<string> BetContentValidate(string pValue, int pCodeCount, string pPlay, ref string pHint)
        {
            List<string> list = new List<string>();
            LotteryConfig lottery = Class11.configurationStatus_0.Lottery;
            bool flag = IsWideCodeGroup();
            foreach (string text in smethod_277(pValue, pPlay))
            {
                bool flag2 = true;
                // Codes of the entry, used by the range and count checks below.
                List<string> list2 = SplitCode(text);
                if (text == "*" || !text.Any(char.IsDigit))
                {
                    // "*" is valid only for 直选复式; entries without any digit, such as 大单 or 龙, pass
                    // unchecked.
                    flag2 = text == "*" ? smethod_258(pPlay) : true;
                }
                else if (pPlay.Contains("和值") || pPlay.Contains("跨度"))
                {
                    // A sum or span must be a non-negative integer.
                    flag2 = int.TryParse(text, out int n) && n >= 0;
                }
                else
                {
                    // Every code must lie in the lottery's range, so "12" fails for a 1 to 11
                    // lottery.
                    flag2 = list2.All(t => int.TryParse(t, out int n) && n >= lottery.Min && n <= lottery.Max);
                    // The code count must equal pCodeCount, except for 直选复式, 定位胆, 任选 复式 and group
                    // 复式, where one entry may hold any number of codes.
                    if (flag2 && !smethod_258(pPlay) && !pPlay.StartsWith("定位胆") && pCodeCount > 0 && !(pPlay.StartsWith("任选") && !smethod_259(pPlay)) && !(pPlay.Contains("组") && !smethod_259(pPlay)))
                    {
                        flag2 = list2.Count == pCodeCount;
                    }
                    if (flag2 && flag && !smethod_258(pPlay))
                    {
                        // Outside 直选复式, a two-digit group entry may not repeat a number, so "01 01
                        // 02" fails.
                        flag2 = list2.Select(t => Convert.ToInt32(t)).Distinct().Count() == list2.Count;
                    }
                }
                if (!flag2)
                {
                    // A bad entry is skipped and the hint names the last bad one found.
                    pHint = string.Format("【{0}】投注内容【{1}】不正确！", pPlay, text);
                }
                else if (!list.Contains(text))
                {
                    list.Add(text);
                }
            }
            return list;
        }

        /// <summary>
        /// 多组投注内容（每行一组）逐组检查；有不合格的内容时停止
        /// </summary>
        public static List<List<string>> apXirqvnw3(string pValue, int pCodeCount, string pPlay, ref string pHint)
        {
            List<List<string>> list = new List<List<string>>();
            // Each non-empty line is one group.
            foreach (string text in (pValue ?? "").Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                List<string> item = BetContentValidate(text, pCodeCount, pPlay, ref pHint);
                // Stops at the first line that sets a hint and leaves that line out; pHint must be
                // "" on entry, or the loop stops after the first line.
                if (pHint != "")
                {
                    break;
                }
                if (item.Count > 0)
                {
                    list.Add(item);
                }
            }
            return list;
        }

        #endregion

        #region 扩展

        public static string Join<T>(this IEnumerable<T> pList, string pSplit = ",")
        {
            return smethod_99(pList, pSplit);
        }

        public static List<string> StringList(this List<int> pList)
        {
            return pList.Select(t => t.ToString()).ToList();
        }

        /// <summary>
        /// 按原顺序取 pCount 个的全部组合，每个组合用 pSplit 连接
        /// </summary>
        public static List<string> BuildString(this List<string> pList, int pCount, string pSplit)
        {
            List<string> list = new List<string>();
            // Example: 1, 2, 3 taken 2 at a time with "," give "1,2", "1,3", "2,3".
            BuildString(pList, pCount, pSplit, 0, new List<string>(), list);
            return list;
        }

        private static void BuildString(List<string> pList, int pCount, string pSplit, int pIndex, List<string> pCurrent, List<string> pResult)
        {
            if (pCurrent.Count == pCount)
            {
                pResult.Add(string.Join(pSplit, pCurrent));
                return;
            }
            for (int i = pIndex; i < pList.Count; i++)
            {
                pCurrent.Add(pList[i]);
                // Continuing from i + 1 keeps the original order and uses each item once per
                // combination.
                BuildString(pList, pCount, pSplit, i + 1, pCurrent, pResult);
                pCurrent.RemoveAt(pCurrent.Count - 1);
            }
        }

        /// <summary>
        /// 逐位数字，如 "13" 得到 1、3
        /// </summary>
        public static List<int> NumberList(this string pValue)
        {
            // Each character must be a digit; any other character throws.
            return pValue.Select(c => Convert.ToInt32(c.ToString())).ToList();
        }

        public static List<string> CodeList(this List<string> pNumberList)
        {
            return smethod_70(pNumberList);
        }

        /// <summary>
        /// 只显示首尾各一个字符，中间用 pChar 代替
        /// </summary>
        public static string Hide(this string pValue, char pChar)
        {
            if (string.IsNullOrEmpty(pValue))
            {
                return pValue;
            }
            if (pValue.Length <= 2)
            {
                // "ab" with '*' gives "a*"; "a" stays "a".
                return pValue.Substring(0, 1) + new string(pChar, pValue.Length - 1);
            }
            // "abcd" with '*' gives "a**d".
            return pValue.Substring(0, 1) + new string(pChar, pValue.Length - 2) + pValue.Substring(pValue.Length - 1);
        }

        public static List<int> KMTMType(this string pValue)
        {
            return smethod_76(pValue);
        }

        public static Dictionary<string, string> StringDictionary(this string pValue, string pSplit)
        {
            return smethod_417(pValue, pSplit);
        }

        public static string DictionaryString(this Dictionary<string, string> pDic, string pSplit)
        {
            return smethod_97(pDic, pSplit);
        }

        public static List<List<string>> BuildCode(this string pValue, int pCodeCount, string pPlay, ref string pHint)
        {
            return apXirqvnw3(pValue, pCodeCount, pPlay, ref pHint);
        }

        public static string CStringDouble(this double pValue, bool pRound)
        {
            return smethod_254(pValue, pRound);
        }

        /// <summary>
        /// 选位置的任选玩法里，除直选复式以外的（单式、组选、和值等按所选位置组合验证）
        /// </summary>
        public static bool 套玩法RXZDSHasWZ(this string pPlay)
        {
            // True for 任二, 任三 and 任四 plays other than 直选复式, such as 单式 or group plays.
            return smethod_261(pPlay) && !pPlay.HasRXFS();
        }

        /// <summary>
        /// 选位置的任选直选复式（按位置填号码，"*" 为不选）
        /// </summary>
        public static bool HasRXFS(this string pPlay)
        {
            return smethod_261(pPlay) && smethod_258(pPlay);
        }

        /// <summary>
        /// 任选复式（从所选号码中取组合）
        /// </summary>
        public static bool HasRXFSCode(this string pPlay)
        {
            // Unlike HasRXFS, this matches 任选 names (chosen codes without places).
            return pPlay.StartsWith("任选") && pPlay.Contains("复式");
        }

        #endregion
    }
}
