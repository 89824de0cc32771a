using System.Collections.Generic;

namespace IntelligentPlanning
{
    /// <summary>
    /// PRIVODOR's names for Class1's play-name tests, string cutting and number formatting.
    /// </summary>
    public static class Tools
    {
        /// <summary>直选复式 plays.</summary>
        public static bool IsRequestNoFixed(string playName) => Class1.smethod_258(playName);

        /// <summary>单式 plays.</summary>
        public static bool Is11X5RX(string playName) => Class1.smethod_259(playName);

        /// <summary>任选 plays (a position prefix goes in front).</summary>
        public static bool IsPlayPosition(string playName) => Class1.smethod_260(playName);

        /// <summary>龙虎 plays.</summary>
        public static bool IsLhd(string playName) => Class1.smethod_266(playName);

        /// <summary>不定位 plays.</summary>
        public static bool IsPlayL3SD1S_Q5L5SPZFGS(string playName) => Class1.smethod_267(playName);

        /// <summary>Group plays whose numbers are one set.</summary>
        public static bool IsPlayZH(string playName) => Class1.smethod_272(playName);

        /// <summary>组选 plays.</summary>
        public static bool IsPlayBDW1S_WXP2S(string playName) => Class1.smethod_273(playName);

        /// <summary>The rank a PK10 play names (冠军 1 … 第十名 10).</summary>
        public static int IndexOfPlayName(string playName) => Class1.smethod_298(playName);

        public static string ConvertGroup(List<string> pList, string pSplit) => Class1.smethod_95(pList, pSplit);

        public static string ConvertGroup(List<List<string>> pList) => Class1.smethod_327(pList);

        public static List<string> SplitString(string pValue) => Class1.smethod_105(pValue);

        public static List<string> GetFormatString(string pValue, string pSplit, int pCount) => Class1.smethod_86(pValue, pSplit, pCount);

        public static string SubstringData(string pValue, string pLeft, string pRight, int pStart) => Class1.smethod_256(pValue, pLeft, pRight, pStart);

        public static string HandleUnicodeString(string pValue) => Class1.smethod_195(pValue);

        public static string GetInputDialogForm(string pHint, string pDefault, string pTitle, bool pIsPassword, string pSkipChar, bool pIsNumber) => Class1.smethod_57(pHint, pDefault, pTitle, pIsPassword, pSkipChar, pIsNumber);
    }
}
