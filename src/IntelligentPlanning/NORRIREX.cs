/*
 * Gives one PRIVODOR-based platform its own App_Key, takes lottery IDs only from the account's
 * LotteryPlatformMapping, and uses KrBetRecordProvider for bet records.
 */
using Utility;
using WebLog;
using Newtonsoft.Json;
using System.Windows.Forms;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning
{
    public class NORRIREX : PRIVODOR
    {
        protected override string App_Key => "YOUR_NORRIREX_APP_KEY";
        public override string GetBetsLotteryID(LotteryType pType)
        {
            string lotteryId = null;

            // Keyed by the enum name; a type missing from the mapping returns null.
            if (Class11.scaccountData_0.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out lotteryId))
            {
                return lotteryId;
            }
            else
                return lotteryId;
        }

        protected override BetRecordProviderBase CreateBetRecordProvider()
        {
            return new KrBetRecordProvider();
        }
    }
}
