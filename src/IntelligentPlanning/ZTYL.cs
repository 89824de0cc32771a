/*
 * Sets IsPrizeFromApi to false and looks up the platform ID configured for a lottery type's name,
 * returning null when none is mapped.
 */
namespace IntelligentPlanning
{
    public class ZTYL: DZYL
    {
        protected override bool IsPrizeFromApi => false;
        public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType)
        {
            if (AppData.scaccountData.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out string v))
            {
                return v;
            }
            return v;
        }
    }
}
