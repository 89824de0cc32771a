/*
 * Checks the shared lottery arithmetic: bet counts per play rule, hit counting with the win
 * decision, and the next issue number. Each test first installs a fresh ConfigurationStatus with a
 * hand-built LotteryConfig. The static methods read the current lottery's group, number range and
 * draws per day from there.
 */
using System.Collections.Generic;
using Xunit;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning.Tests
{
	public class Class1Tests
	{
		/// <summary>
		/// Expect is the number of draws in a day. The rollover test shows the last draw, 1440 or
		/// 59, wrapping to the next day.
		/// </summary>
		static void UseLottery(LotteryGroup group, string skin, int min, int max, int expect)
		{
			Class11.configurationStatus_0 = new ConfigurationStatus(new List<string>());
			Class11.configurationStatus_0.Lottery = new LotteryConfig { Group = group, Min = min, Max = max, Expect = expect, XmlPlayNode = Class1.GetSkinConfigNodes(skin, "Name") };
		}

		[Fact]
		public void GetBetsCodeCount_FollowsThePlayRule()
		{
			UseLottery(LotteryGroup.GPSSC, "时时彩", 0, 9, 1440);
			List<string> five = new List<string> { "1", "2", "3", "4", "5" };
			// Compound: product of the picks per position. Groups: C(5,3) and 5*4. Sum 10 over three digits: 63.
			Assert.Equal(6, Class1.GetBetsCodeCount(new List<string> { "13", "5", "789" }, "后三直选复式"));
			Assert.Equal(10, Class1.GetBetsCodeCount(five, "前三组六复式"));
			Assert.Equal(20, Class1.GetBetsCodeCount(five, "前三组三复式"));
			Assert.Equal(63, Class1.GetBetsCodeCount(new List<string> { "10" }, "前三直选和值"));
			// Any-two: single bets times C(3 chosen positions, 2); compound over the filled positions 1,3,4.
			Assert.Equal(6, Class1.GetBetsCodeCount(new List<string> { "12", "34" }, "任二直选单式", new List<int> { 0, 2, 4 }));
			Assert.Equal(2 * 1 + 2 * 3 + 1 * 3, Class1.GetBetsCodeCount(new List<string> { "12", "*", "5", "789", "*" }, "任二直选复式"));
			UseLottery(LotteryGroup.GP11X5, "11选5", 1, 11, 1440);
			// Four numbers taken three at a time give C(4,3) = 4 bets.
			Assert.Equal(4, Class1.GetBetsCodeCount(new List<string> { "01", "02", "03", "04" }, "任选复式三中三"));
			// Over the 1 to 11 range set above, these counts equal C(11,2) = 55 and 11 × 10 = 110.
			Assert.Equal(55, Class1.smethod_247(CombinaType.PX, 2).Count);
			Assert.Equal(110, Class1.smethod_247(CombinaType.ZX, 2).Count);
		}

		[Fact]
		public void VerificationCode_CountsHitsAndTheAnyHitRangeDecidesTheWin()
		{
			UseLottery(LotteryGroup.GPSSC, "时时彩", 0, 9, 1440);
			List<string> open = new List<string> { "3", "0", "7", "1", "9" };
			string hint = "";
			List<string> codes = new List<string> { "39", "79", "11" };
			// Positions 1,3,5 give the pairs 37, 39 and 79; two bets hit.
			List<List<int>> positions = Class1.smethod_293("任二", "直选单式", new List<int> { 0, 2, 4 }, codes);
			int hits = Class1.VerificationCode("任二直选单式", positions, open, codes, ref hint, out string _);
			Assert.Equal(2, hits);
			// With two hits, a range holding 2 wins and a range holding only 1 does not.
			Assert.True(Class1.smethod_297(hits, "任二直选单式", new List<int> { 2 }));
			Assert.False(Class1.smethod_297(hits, "任二直选单式", new List<int> { 1 }));
			// A group-of-six bet does not win when a pair is drawn.
			positions = Class1.smethod_293("前三", "组六复式", null, null);
			// The front three, 3,0,7, are distinct and match the bet 0,3,7 in any order, so there
			// is one hit.
			Assert.Equal(1, Class1.VerificationCode("前三组六复式", positions, open, new List<string> { "0", "3", "7" }, ref hint, out string _));
			Assert.Equal(0, Class1.VerificationCode("前三组六复式", positions, new List<string> { "3", "3", "7", "1", "9" }, new List<string> { "3", "7", "8" }, ref hint, out string _));
		}

		[Fact]
		public void NextExpect_RollsOverToTheFirstDrawOfTheNextDay()
		{
			UseLottery(LotteryGroup.GPSSC, "时时彩", 0, 9, 1440);
			Assert.Equal("20261218-0002", Class1.smethod_285("20261218-0001", ""));
			// The day's last draw rolls to draw 0001 of the next day. With 59 draws, the
			// three-digit form also rolls over the year end, and a plain number just adds one.
			Assert.Equal("20261219-0001", Class1.smethod_285("20261218-1440", ""));
			UseLottery(LotteryGroup.GPSSC, "时时彩", 0, 9, 59);
			Assert.Equal("20270101001", Class1.smethod_285("20261231059", ""));
			Assert.Equal("733457", Class1.smethod_285("733456", ""));
		}
	}
}
