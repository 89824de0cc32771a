/*
 * Exposes four play-rule lookups as public static methods. Each one passes its arguments unchanged
 * to a Class1 method and returns that method's result, so callers need not reach Class1 directly.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    /// <summary>
    /// Names used by the scheme files for the play rules of Class1.
    /// </summary>
    public static class Definition
    {
        public static ConfigurationStatus.PlayBase GetPlayByType(string pPlayType, string pPlayName)
        {
            return Class1.smethod_289(pPlayType, pPlayName);
        }

        public static List<List<int>> GetPlayRXWZ(string pPlayType, string pPlayName, List<int> pRXWZList, List<string> pCodeList)
        {
            return Class1.smethod_293(pPlayType, pPlayName, pRXWZList, pCodeList);
        }

        public static bool GetPlayRXZJ(int pCount, string pPlay, List<int> pRXZJList)
        {
            return Class1.smethod_297(pCount, pPlay, pRXZJList);
        }

        /// <summary>
        /// pHint is passed by reference and pNewCompare as out, so whatever Class1.VerificationCode
        /// writes to them reaches the caller.
        /// </summary>
        public static int VerificationCode(string pPlay, List<List<int>> pPositionList, List<string> pOpenList, List<string> pCodeList, ref string pHint, out string pNewCompare)
        {
            return Class1.VerificationCode(pPlay, pPositionList, pOpenList, pCodeList, ref pHint, out pNewCompare);
        }
    }
}
