using System.Collections.Generic;
using System.Linq;

namespace IntelligentPlanning
{
    /// <summary>
    /// Readable names for Class1's play-name tests and number-list joins, as the DZ family and
    /// FENLAREX call them.
    /// </summary>
    public static class LotteryHelper
    {
        /// <summary>复式 plays.</summary>
        public static bool IsFuShiPlay(string playName) => Class1.smethod_258(playName);

        public static bool IsCompoundPlay(string playName) => Class1.smethod_258(playName);

        /// <summary>单式 plays.</summary>
        public static bool IsDanShiPlay(string playName) => Class1.smethod_259(playName);

        public static bool IsSinglePlay(string playName) => Class1.smethod_259(playName);

        /// <summary>和值 plays.</summary>
        public static bool IsHeZhiPlay(string playName) => Class1.smethod_257(playName);

        public static bool IsSumPlay(string playName) => Class1.smethod_257(playName);

        /// <summary>龙虎 plays (their numbers are joined with commas).</summary>
        public static bool IsZuXuanPlay(string playName) => Class1.smethod_266(playName);

        public static bool IsJoinedPlay(string playName) => Class1.smethod_266(playName);

        /// <summary>组选 plays.</summary>
        public static bool IsRenXuanPlay(string playName) => Class1.smethod_273(playName);

        /// <summary>Rank (1-based) named in a PK10 play name.</summary>
        public static int GetRankNumber(string playName) => Class1.smethod_298(playName);

        public static int GetRankPosition(string playName) => Class1.smethod_298(playName);

        public static string JoinList(List<string> pList, string pSeparator = ",") => Class1.smethod_95(pList, pSeparator);

        public static string JoinIntList(List<int> pList) => string.Join(",", pList.Select(t => t.ToString()).ToArray());

        /// <summary>Numbers run together with no separator.</summary>
        public static string ConcatList(List<string> pList) => Class1.ConcatNumbers(pList);

        public static string JoinUnpositionedNumbers(List<string> pList) => Class1.ConcatNumbers(pList);

        public static int GetBetsCodeCount(List<string> pNumberList, string playName, List<int> pRXWZ) => Class1.GetBetsCodeCount(pNumberList, playName, pRXWZ);

        public static string ShowInputDialog(string pHint, string pDefault, string pTitle, bool pIsPassword) => Class1.smethod_57(pHint, pDefault, pTitle, pIsPassword);
    }
}
