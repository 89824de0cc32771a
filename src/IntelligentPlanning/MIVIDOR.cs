/*
 * Sets a fixed app key, maps a lottery type to the platform ID configured under its name (null
 * when unmapped) and takes bet records from KrBetRecordProvider.
 */
namespace IntelligentPlanning
{
    public class MIVIDOR : PRIVODOR
    {
        protected override string App_Key => "YOUR_APP_KEY";

        public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType)
        {
            if (AppData.scaccountData.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out string v))
            {
                return v;
            }
            return v;
        }

        protected override BetRecordProviderBase CreateBetRecordProvider()
        {
            return new KrBetRecordProvider();
        }
    }
}
