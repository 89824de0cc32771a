using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace IntelligentPlanning
{
    // Play-name tests and number formatting the platform adapters call.
    public static partial class Class1
    {
        /// <summary>The numbers run together with no separator, e.g. "0","5","9" gives "059".</summary>
        public static string rbriGeXpnX(List<string> pList)
        {
            return string.Concat(pList.ToArray());
        }

        /// <summary>和值 plays.</summary>
        public static bool smethod_257(string pPlay)
        {
            return pPlay.Contains("和值");
        }

        /// <summary>不定位 plays (the numbers go as one flat list).</summary>
        public static bool smethod_267(string pPlay)
        {
            return pPlay.Contains("不定位");
        }

        /// <summary>Group plays whose numbers are one set: 组三, 组六, 组选120/24/6 (and 组选60, which the callers exclude).</summary>
        public static bool smethod_272(string pPlay)
        {
            return pPlay.Contains("组三") || pPlay.Contains("组六") || pPlay.Contains("组选120") || pPlay.Contains("组选24") || pPlay.Contains("组选6");
        }

        /// <summary>Plays whose numbers are an unordered choice: 组选 and 任选 plays.</summary>
        public static bool smethod_273(string pPlay)
        {
            return pPlay.Contains("组") || pPlay.StartsWith("任");
        }

        /// <summary>
        /// The rank a PK10 play names: 冠军 1, 亚军 2, 第三名 3 … 第十名 10; 0 when it names none.
        /// </summary>
        public static int smethod_298(string pPlay)
        {
            if (pPlay.Contains("冠军"))
            {
                return 1;
            }
            if (pPlay.Contains("亚军"))
            {
                return 2;
            }
            Match match = Regex.Match(pPlay, "第([一二三四五六七八九十]+)名");
            if (!match.Success)
            {
                return 0;
            }
            string text = match.Groups[1].Value;
            if (text == "十")
            {
                return 10;
            }
            return "一二三四五六七八九".IndexOf(text[0]) + 1;
        }

        /// <summary>
        /// Nested lists as a JSON array with escaped quotes, ready to sit inside a JSON string,
        /// e.g. [[\"1\",\"2\"],[\"3\"]].
        /// </summary>
        public static string smethod_327(List<List<string>> pList)
        {
            return JsonConvert.SerializeObject(pList).Replace("\"", "\\\"");
        }

        /// <summary>Turns \uXXXX escapes into their characters.</summary>
        public static string smethod_195(string pValue)
        {
            return Regex.Replace(pValue ?? "", "\\\\u([0-9a-fA-F]{4})", m => ((char)int.Parse(m.Groups[1].Value, NumberStyles.HexNumber)).ToString());
        }
    }
}
