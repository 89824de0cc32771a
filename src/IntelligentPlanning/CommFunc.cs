/*
 * Gives the scheme code readable names for shared helpers: most methods pass their arguments
 * unchanged to one Class1 method and return its result. Several names share one target, so they
 * always behave the same. Only CheckIsSinglePositionPlay and JoinCodes add logic of their own, and
 * JoinCodes also reads the global lottery configuration, so its output depends on which lottery is
 * loaded when it runs.
 */
using System.Collections.Generic;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning
{
    /// <summary>
    /// Names used by the scheme files for the shared helpers of Class1.
    /// </summary>
    public static partial class CommFunc
    {
        public static Dictionary<string, string> StringToDictionary(string pValue, string pSplit)
        {
            return Class1.smethod_417(pValue, pSplit);
        }

        public static string DictionaryToString(Dictionary<string, string> pDic, string pSplit)
        {
            return Class1.smethod_97(pDic, pSplit);
        }

        public static List<int> SplitToIntList(string pValue, string pSplit)
        {
            return Class1.smethod_88(pValue, pSplit);
        }

        /// <summary>
        /// SplitToList makes the same call with the same -1 default, so the two methods are
        /// interchangeable.
        /// </summary>
        public static List<string> SplitToStringList(string pValue, string pSplit, int pCount = -1)
        {
            return Class1.smethod_86(pValue, pSplit, pCount);
        }

        public static string JoinIntList(List<int> pList, string pSplit)
        {
            return Class1.smethod_99(pList, pSplit);
        }

        /// <summary>
        /// JoinList makes this same call, so changing smethod_95 changes both methods and
        /// JoinCodes.
        /// </summary>
        public static string JoinStringList(List<string> pList, string pSplit)
        {
            return Class1.smethod_95(pList, pSplit);
        }

        public static List<int> ParseNumberRange(string pValue)
        {
            return Class1.smethod_76(pValue);
        }

        public static bool CheckIsRXPlay(string pPlay)
        {
            return Class1.smethod_261(pPlay);
        }

        /// <summary>
        /// 按位置各自出号的玩法（定位胆、直选复式）
        /// </summary>
        public static bool CheckIsSinglePositionPlay(string pPlay)
        {
            // The prefix test runs first, so a null pPlay throws here before smethod_258 is
            // reached. smethod_258 is also the test behind IsCompoundPlay and IsPK10FuShi.
            return pPlay.StartsWith("定位胆") || Class1.smethod_258(pPlay);
        }

        public static List<List<int>> GetPositionCodeList(string pPlayType, string pPlayName, List<int> pRXWZList, List<string> pCodeList)
        {
            return Class1.smethod_293(pPlayType, pPlayName, pRXWZList, pCodeList);
        }

        public static int VerificationCode(string pPlay, List<List<int>> pPositionList, List<string> pOpenList, List<string> pCodeList, ref string pHint, out string pNewCompare)
        {
            // pHint is passed by reference, so any text the helper writes into it reaches the
            // caller. pNewCompare is filled by the helper.
            return Class1.VerificationCode(pPlay, pPositionList, pOpenList, pCodeList, ref pHint, out pNewCompare);
        }

        public static bool CheckIsWin(int pCount, string pPlay, List<int> pRXZJList)
        {
            return Class1.smethod_297(pCount, pPlay, pRXZJList);
        }

        public static List<string> GetCombinaList(CombinaType pType, int pCount, int pMin = -1, int pMax = -1)
        {
            // pMin and pMax keep their -1 defaults when omitted and are passed on as they are.
            return Class1.smethod_247(pType, pCount, pMin, pMax);
        }

        public static CombinaType GetCombinaType(string pPlay)
        {
            return Class1.smethod_373(pPlay);
        }

        /// <summary>
        /// 一个位置的号码连成一项：两位数分组用空格分开，其余直接连接
        /// </summary>
        public static string JoinCodes(List<string> pCodeList)
        {
            // Reads the lottery held in Class11.configurationStatus_0, so that configuration must
            // be set before this is called.
            LotteryGroup group = Class11.configurationStatus_0.Lottery.Group;
            // These groups use two-digit codes. ["01","05"] joins to "01 05", while any other
            // group joins ["1","5"] to "15".
            bool flag = group == LotteryGroup.GP11X5 || group == LotteryGroup.GPPK10 || group == LotteryGroup.PK6;
            return Class1.smethod_95(pCodeList, flag ? " " : "");
        }

        public static string JoinList(List<string> pList, string pSplit)
        {
            return Class1.smethod_95(pList, pSplit);
        }

        public static List<string> SplitToList(string pValue, string pSplit, int pCount = -1)
        {
            return Class1.smethod_86(pValue, pSplit, pCount);
        }

        public static List<string> SplitChars(string pValue)
        {
            return Class1.smethod_105(pValue);
        }

        public static string ToNestedJsonArray(List<List<string>> pList)
        {
            return Class1.smethod_327(pList);
        }

        public static string GetSubString(string pValue, string pLeft, string pRight, int pStart = 0)
        {
            return Class1.smethod_256(pValue, pLeft, pRight, pStart);
        }

        public static int GetBetsCodeCount(List<string> pCodeList, string pPlay, List<int> pRXWZ = null)
        {
            return Class1.GetBetsCodeCount(pCodeList, pPlay, pRXWZ);
        }

        public static bool IsCompoundPlay(string pPlay)
        {
            return Class1.smethod_258(pPlay);
        }

        public static bool IsSingleEntryPlay(string pPlay)
        {
            return Class1.smethod_259(pPlay);
        }

        public static bool IsOptionalPositionPlay(string pPlay)
        {
            return Class1.smethod_260(pPlay);
        }

        public static bool IsDragonTigerPlay(string pPlay)
        {
            return Class1.smethod_266(pPlay);
        }

        public static bool IsFlatListPlay(string pPlay)
        {
            return Class1.smethod_267(pPlay);
        }

        public static bool IsGroupCompoundPlay(string pPlay)
        {
            return Class1.smethod_272(pPlay);
        }

        public static bool IsGroupSelectionPlay(string pPlay)
        {
            return Class1.smethod_273(pPlay);
        }

        /// <summary>
        /// Same test as IsSingleEntryPlay. The PK10 name is only an alias, so editing smethod_259
        /// changes both methods.
        /// </summary>
        public static bool IsPK10DanShi(string pPlay)
        {
            return Class1.smethod_259(pPlay);
        }

        public static bool IsPK10FuShi(string pPlay)
        {
            // Same test as IsCompoundPlay and part of CheckIsSinglePositionPlay.
            return Class1.smethod_258(pPlay);
        }

        public static bool IsPK10HeZhi(string pPlay)
        {
            // smethod_257 is used only here in this class.
            return Class1.smethod_257(pPlay);
        }

        public static int GetPositionNumber(string pPlay)
        {
            return Class1.smethod_298(pPlay);
        }

        public static int GetPK10Rank(string pPlay)
        {
            // Same call as GetPositionNumber. Both methods return whatever smethod_298 derives
            // from the play name.
            return Class1.smethod_298(pPlay);
        }
    }
}
