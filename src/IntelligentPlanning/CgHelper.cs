using System.Collections.Generic;

namespace Games
{
    /// <summary>
    /// The CG third-party site the FD and KR platforms open for their 涨跌 lotteries: the platform
    /// hands over an entrance URL at login. The site's own API is not part of this program.
    /// </summary>
    public static class CgHelper
    {
        /// <summary>The entrance URL of the current CG session.</summary>
        public static string EntranceUrl = "";

        public static void DoCgLogin(string pUrl, bool pIsFd)
        {
            EntranceUrl = pUrl ?? "";
        }

        /// <summary>No prize is known for a CG lottery ("" = the play is not offered).</summary>
        public static string GetCgPrize(string pLotteryID) => "";

        public static bool Bet(string pLotteryID, string pPrize, List<IntelligentPlanning.ConfigurationStatus.SCPlan> pPlanList, ref string pHint)
        {
            pHint = "CG游戏不支持自动投注";
            return false;
        }
    }
}
