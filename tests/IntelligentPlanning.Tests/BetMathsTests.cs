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
			Assert.Equal(3.0, fees.GetTotalFee());
			Assert.Equal("keyCount=2 totalFee=3.000 dict=[万位=2.000,千位=1.000]", fees.DumpString());
			fees.Clear();
			Assert.False(fees.HasAny);
		}
	}
}
