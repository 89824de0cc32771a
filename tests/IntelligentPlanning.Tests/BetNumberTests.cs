using System;
using System.Collections.Generic;
using System.Reflection;
using Xunit;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning.Tests
{
	[Collection("Class11")]
	public class BetNumberTests
	{
		/// <summary>
		/// Invokes a private or public instance method by name. An unknown name makes GetMethod
		/// return null, and an exception from the target arrives wrapped in
		/// TargetInvocationException.
		/// </summary>
		private static object Call(object pOwner, string pName, params object[] pArgs) => pOwner.GetType().GetMethod(pName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(pOwner, pArgs);

		/// <summary>
		/// 随机出号 on 后二直选复式 (腾讯分分彩, logged in as u5, who bets alone): the loop bets one field
		/// per position and the platform counts the bets as the client does.
		/// </summary>
		[Fact]
		public void RandomScheme_On直选复式_BetsOneFieldPerPosition_AndThePlatformTakesIt()
		{
			// The global replay and paper switches are cleared so the period is bet for real.
			Class11.bool_19 = Class11.bool_20 = false;
			AutoBetsWindow window = WindowJobTests.Open();
			Class11.analysisVerifyCodeDelegate_0 = () => StandIn.LastCaptchaCode();
			PTBase pt = Class11.ptbase_0;
			pt.LineList = new List<string> { StandIn.PlatformUrl };
			pt.LineIndex = 0;
			string hint = "";
			Assert.True(pt.WebLoginMain("u5", "pass555", ref hint), hint);
			pt.PTLoginStatus = true;
			Class11.scaccountData_0.ID = Class11.scaccountData_0.PTID = pt.UserID = "u5";
			// Only 方案8 stays in the scheme map and the selection list, so the plan list holds one
			// plan.
			Class11.scaccountData_0.SchemeDic.Clear();
			Class11.list_8.Clear();
			Scheme scheme = new Scheme(true, "方案8", "随机出号", "", false, false, false, "", "", "");
			scheme.fnbase_0.PlayType = "后二";
			scheme.fnbase_0.PlayName = "直选复式";
			Class11.scaccountData_0.SchemeDic["方案8"] = scheme;
			Class11.list_8.Add("方案8");
			Call(window, "ClearBetsList", false);

			AutoBets autoBets = (AutoBets)Call(window, "GetAutoBets", "");
			Assert.True((bool)Call(window, "PrepareAutoBets", autoBets));
			((DDYL)pt).GetIssueInfo(Class11.configurationStatus_0.Lottery.Type);
			autoBets.Expect = pt.Expect;
			Assert.True((bool)Call(window, "ReadBetsSettings", autoBets), autoBets.ErrorState);
			Call(window, "BetPeriod", autoBets);
			Assert.Equal("投注成功", autoBets.PTState);
			// 5 numbers at each of the two positions: 25 bets.
			Assert.Equal(2, autoBets.PlanList[0].GetPTNumberList(null).Count);
			Assert.Equal(25, autoBets.PlanList[0].Number);
			WindowJobTests.Close(window);
		}
	}
}
