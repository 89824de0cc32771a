/*
 * Checks the bet arithmetic helpers by calling their static methods directly with literal inputs
 * and comparing exact or rounded results. FeePolicy keeps the last dual mode between calls, so the
 * order of the YDYL asserts matters. VsFee reads AppStatus.BalanceType, which its test sets before
 * asking for rates.
 */
using System.Linq;
using IntelligentPlanning;
using Xunit;

namespace IntelligentPlanning.Tests
{
	public class BetMathsTests
	{
		[Fact]
		public void PrizeSegments_PicksTheSegmentOfTheWinningSide()
		{
			Assert.True(PrizeSegments.Handles("龙虎万千"));
			Assert.False(PrizeSegments.Handles("定位胆"));
			// 虎 picks the second colon-separated value (2) and 和 picks the third (9).
			Assert.Equal(2.0, PrizeSegments.Pick("龙虎万千", "1.96:2:9", "虎"));
			Assert.Equal(9.0, PrizeSegments.Pick("龙虎万千", "1.96:2:9", "和"));
			// A side beyond the segments present, or a play with no order, takes segment 0.
			Assert.Equal(1.96, PrizeSegments.Pick("龙虎万千", "1.96:2", "和"));
			Assert.Equal(1.96, PrizeSegments.Pick("定位胆", "1.96:2:9", "虎"));
		}

		[Fact]
		public void PerTicketFeeAccumulator_SumsPerKeyAndInTotal()
		{
			var fees = new PerTicketFeeAccumulator();
			fees.Add("万位", 1.5);
			fees.Add("万位", 0.5);
			fees.Add("千位", 1);
			Assert.Equal(2.0, fees.GetFeeForKey("万位"));
			Assert.Equal(0.0, fees.GetFeeForKey("百位"));
			// The total adds every key: 1.5 + 0.5 + 1 = 3. An absent key reads as 0 rather than
			// throwing.
			Assert.Equal(3.0, fees.GetTotalFee());
			Assert.Equal("keyCount=2 totalFee=3.000 dict=[万位=2.000,千位=1.000]", fees.DumpString());
			fees.Clear();
			Assert.False(fees.HasAny);
		}

		[Fact]
		public void FeePolicy_DeductsPerPlatformAndRemembersTheLastDualMode()
		{
			Assert.Equal(0.5m, FeePolicy.FloatFactor("JALLAVIK", "", null, 0.5));
			Assert.Equal((decimal)(1956.0 / 1960.0), FeePolicy.FloatFactor("YDYL", "Enum0", 1960, null));
			Assert.Equal((decimal)(1954.0 / 1960.0), FeePolicy.FloatFactor("TDYL", "Enum1", 1960, null));
			// An empty mode takes the last one given (Enum1 here), which has no YDYL fee.
			Assert.Equal(0.0, FeePolicy.YdylFee(300, 700, ""));
			Assert.Equal(6.0, FeePolicy.YdylFee(300, 700, "Enum0"), 6);
			// Here the empty mode resolves to Enum0, given on the line above, so a fee is charged
			// again.
			Assert.Equal(0.7, FeePolicy.YdylFee(5, 95, ""), 6);
			Assert.Equal(4.5, FeePolicy.YdylCommission(300, 700, true, 4.5, "Enum0"));
			Assert.Equal(9.0, FeePolicy.TdylFee(500, 500), 6);
			Assert.Equal(0.0, FeePolicy.TdylFee(0, 0));
			Assert.Equal(100.0, FeePolicy.MixPrizeDivPow("JALLAVIK", 3, true));
			Assert.Equal(1000.0, FeePolicy.MixPrizeDivPow("OBVONO", 3, true));
		}

		[Fact]
		public void VsFee_TiersByPayoutWithoutAnIniRate()
		{
			// BalanceType is shared static state, so it is set before any rate is read.
			AppStatus.BalanceType = "0";
			Assert.Equal(0.0, VsFee.RateFor(1899));
			Assert.Equal(0.001, VsFee.RateFor(3000));
			Assert.Equal(0.003, VsFee.RateFor(5900));
		}

		[Fact]
		public void MultiPositionExpander_ExpandsAPlanIntoItsSubPlays()
		{
			Assert.True(MultiPositionExpander.IsMultiPosition("前后四星直选直选复式"));
			Assert.False(MultiPositionExpander.IsMultiPositionPlayType(null));
			Assert.Equal(new[] { "前四直选复式", "后四直选复式" }, MultiPositionExpander.GetSubPlayNames("前后四星直选直选复式"));
			var plan = new ConfigurationStatus.SCPlan { PlayType = "前后四星直选", PlayName = "直选复式", FNName = "方案1", IsWin = true, Gain = 5 };
			var subs = MultiPositionExpander.Expand(plan);
			Assert.Equal(new[] { "方案1_前四", "方案1_后四" }, subs.Select(t => t.FNName));
			// Each sub-plan takes the scheme name plus its position. The won flag and the gain are
			// not carried over from the source plan.
			Assert.All(subs, t => Assert.False(t.IsWin));
			Assert.Equal(0.0, subs[0].Gain);
			// A play with a single position expands to nothing.
			Assert.Empty(MultiPositionExpander.Expand(new ConfigurationStatus.SCPlan { PlayType = "定位胆", PlayName = "万位" }));
		}

		[Fact]
		public void PlatformProfile_FamilySwitches()
		{
			Assert.True(PlatformProfile.Get("JALLAVIK").IsSortNum);
			Assert.True(PlatformProfile.Get("FENNOFEN").NeedGoogleAuth);
			Assert.True(PlatformProfile.Get("YDYL").LockUnitToYuan);
			// An unknown or null platform yields a default profile with an empty family instead of
			// throwing.
			Assert.Equal("", PlatformProfile.Get("NOSUCH").Family);
			Assert.False(PlatformProfile.Get(null).IsSortNum);
		}
	}
}
