/*
 * Prize and play-method ID lookups for multi-position plays try each sub-play name from
 * MultiPositionExpander in order and return the first non-empty result from the base class. If
 * every sub-name yields nothing, or the play is not multi-position, the full play name is looked
 * up. Bet records come from FdBetRecordProvider.
 */
namespace IntelligentPlanning
{
    public class LORNETIX : FDYL
    {
        public override string GetPrize(ConfigurationStatus.LotteryType pType, string playName)
        {
            if (MultiPositionExpander.IsMultiPosition(playName))
            {
                var subs = MultiPositionExpander.GetSubPlayNames(playName);
                foreach (var sub in subs)
                {
                    string p = base.GetPrize(pType, sub);
                    if (!string.IsNullOrEmpty(p)) return p;
                }
            }
            return base.GetPrize(pType, playName);
        }

        public override string GetPlayMethodID(ConfigurationStatus.LotteryType pType, string playName)
        {
            if (MultiPositionExpander.IsMultiPosition(playName))
            {
                var subs = MultiPositionExpander.GetSubPlayNames(playName);
                foreach (var sub in subs)
                {
                    string id = base.GetPlayMethodID(pType, sub);
                    if (!string.IsNullOrEmpty(id)) return id;
                }
            }
            return base.GetPlayMethodID(pType, playName);
        }

        protected override BetRecordProviderBase CreateBetRecordProvider()
        {
            return new FdBetRecordProvider();
        }
    }
}
