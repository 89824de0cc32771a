using System.Collections.Generic;

namespace IntelligentPlanning
{
    // SYTANIX's and TMYL's names for Class1's play-name tests, string cutting and number formatting.
    public static partial class CommFunc
    {
        public static bool IsCompoundPlay(string playName) => Class1.smethod_258(playName);

        public static bool IsSingleEntryPlay(string playName) => Class1.smethod_259(playName);

        public static bool IsOptionalPositionPlay(string playName) => Class1.smethod_260(playName);

        public static bool IsDragonTigerPlay(string playName) => Class1.smethod_266(playName);

        public static bool IsFlatListPlay(string playName) => Class1.smethod_267(playName);

        public static bool IsGroupCompoundPlay(string playName) => Class1.smethod_272(playName);

        public static bool IsGroupSelectionPlay(string playName) => Class1.smethod_273(playName);

        public static bool IsPK10DanShi(string playName) => Class1.smethod_259(playName);

        public static bool IsPK10FuShi(string playName) => Class1.smethod_258(playName);

        public static bool IsPK10HeZhi(string playName) => Class1.smethod_257(playName);

        public static int GetPositionNumber(string playName) => Class1.smethod_298(playName);

        public static int GetPK10Rank(string playName) => Class1.smethod_298(playName);

        public static string JoinList(List<string> pList, string pSplit) => Class1.smethod_95(pList, pSplit);

        public static List<string> SplitChars(string pValue) => Class1.smethod_105(pValue);

        public static List<string> SplitToList(string pValue, string pSplit, int pCount) => Class1.smethod_86(pValue, pSplit, pCount);

        public static string ToNestedJsonArray(List<List<string>> pList) => Class1.smethod_327(pList);

        public static string GetSubString(string pValue, string pLeft, string pRight, int pStart) => Class1.smethod_256(pValue, pLeft, pRight, pStart);

        public static int GetBetsCodeCount(List<string> pNumberList, string playName, List<int> pRXWZ) => Class1.GetBetsCodeCount(pNumberList, playName, pRXWZ);
    }
}
