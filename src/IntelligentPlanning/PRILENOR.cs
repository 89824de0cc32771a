/*
 * A DDYL variant that returns the key unchanged and reads bet records through DdBetRecordProvider.
 */
using IntelligentPlanning;

namespace IntelligentPlanning
{
  public class PRILENOR : DDYL
  {
    public override string GetKey(string pUrl, string key) => key;

    protected override BetRecordProviderBase CreateBetRecordProvider() => (BetRecordProviderBase) new DdBetRecordProvider();
  }
}
