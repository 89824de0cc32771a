/*
 * A DDYL variant that swaps the key for demo URLs, rescales prizes for the GP11X5 and GP3D lottery
 * groups, and reads bet records through DdBetRecordProvider.
 */
using System;

namespace IntelligentPlanning
{
  public class JALLAVIK : DDYL
  {
    /// <summary>
    /// A URL containing "demo" gets a fixed key; any other URL keeps the key passed in.
    /// </summary>
    public override string GetKey(string pUrl, string key)
    {
      if (pUrl.Contains("demo"))
        key = "YOUR_DEMO_KEY";
      return key;
    }

    /// <summary>
    /// For GP11X5 and GP3D, calls the base lookup, reads Prize, and divides it by the divisor of
    /// the first substring of playName that matches, in the order written. A name that matches none
    /// leaves the value undivided, and an empty Prize returns "". Other groups return the base
    /// result.
    /// </summary>
    public override string GetPrize(ConfigurationStatus.LotteryType pType, string playName)
    {
      if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
      {
        base.GetPrize(pType, playName);
        if (Prize == "")
          return "";
        double num = Convert.ToDouble(Prize);
        // Plays named with 二 or 三 use a different divisor when the name also contains 任.
        if (playName.Contains("一"))
          num /= 454.524;
        else if (playName.Contains("二"))
          num = !playName.Contains("任") ? num / 9.0909 : num / 181.818;
        else if (playName.Contains("三"))
          num = !playName.Contains("任") ? num / 1.0101 : num / 60.6;
        else if (playName.Contains("四"))
          num /= 15.15;
        else if (playName.Contains("五"))
          num /= 2.1645;
        return Class1.smethod_254(num, true);
      }
      if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
      {
        base.GetPrize(pType, playName);
        if (Prize == "")
          return "";
        double num = Convert.ToDouble(Prize);
        if (playName.Contains("三同号单选"))
          num /= 4.63006;
        else if (playName.Contains("三连号通选三连号通选"))
          num /= 111.1173122;
        else if (playName.Contains("三不同号标准"))
          num /= 27.7777;
        else if (playName.Contains("三不同号胆拖"))
          num /= 27.7777;
        else if (playName.Contains("二同号复选"))
          num /= 74.074;
        else if (playName.Contains("二同号单选"))
          num /= 13.903743316;
        else if (playName.Contains("二不同号标准"))
          num /= 138.88;
        else if (playName.Contains("二不同号胆拖"))
          num /= 138.88;
        else if (playName.Contains("单号复选"))
          num /= 421.923;
        return Class1.smethod_254(num, true);
      }
      return base.GetPrize(pType, playName);
    }

    protected override BetRecordProviderBase CreateBetRecordProvider() => (BetRecordProviderBase) new DdBetRecordProvider();
  }
}
