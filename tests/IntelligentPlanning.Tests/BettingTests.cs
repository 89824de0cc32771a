using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IntelligentPlanning.CustomControls;
using Xunit;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning.Tests
{
	[Collection("Class11")]
	public class BettingTests
	{
		private static LotteryConfig UseLottery(string pID)
		{
			Class11.scaccountData_0 = new SCAccountData();
			Class11.configurationStatus_0 = new ConfigurationStatus(new List<string> { pID });
			Class11.configurationStatus_0.Lottery = Class11.configurationStatus_0.LotteryDic[pID];
			return Class11.configurationStatus_0.Lottery;
		}

		private static T Field<T>(object pOwner, string pName) => (T)pOwner.GetType().GetField(pName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pOwner);

		private static object Call(object pOwner, string pName, params object[] pArgs) => pOwner.GetType().GetMethod(pName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(pOwner, pArgs);

		/// <summary>
		/// The main window as the user has it after start and login on the stand-in (u1), 腾讯分分彩,
		/// with two default schemes selected, 方案3 (定码轮换, "1 2 3") and 方案8 (随机出号, 5 numbers), both
		/// 定位胆万位 in 分 with the times plan 2,4,8,..., and the bet list empty.
		/// </summary>
		private static AutoBetsWindow LoggedInWindow()
		{
			AutoBetsWindow window = new AutoBetsWindow(new string[0]);
			IntPtr handle = window.Handle;
			Call(window, "AutoBetsWindow_Load", null, EventArgs.Empty);
			Class11.analysisVerifyCodeDelegate_0 = () => StandIn.LastCaptchaCode();
			PTBase pt = Class11.ptbase_0;
			pt.LineList = new List<string> { StandIn.PlatformUrl };
			pt.LineIndex = 0;
			string hint = "";
			Assert.True(pt.WebLoginMain("u1", "pass123", ref hint), hint);
			pt.PTLoginStatus = true;
			Class11.scaccountData_0.SchemeDic.Clear();
			Class11.list_8.Clear();
			foreach (string[] item in new[] { new[] { "方案3", "定码轮换" }, new[] { "方案8", "随机出号" } })
			{
				Class11.scaccountData_0.SchemeDic[item[0]] = new Scheme(true, item[0], item[1], "", false, false, false, "", "", "");
				Class11.list_8.Add(item[0]);
			}
			Call(window, "method_105", false);
			return window;
		}

		[Fact]
		public void AutoBets_BetsEachSelectedSchemeOnThePlatformWithItsMultiplier()
		{
			AutoBetsWindow window = LoggedInWindow();
			AutoBets autoBets = (AutoBets)Call(window, "method_94", "");
			Assert.True((bool)Call(window, "method_85", autoBets));
			((DDYL)Class11.ptbase_0).GetIssueInfo(Class11.configurationStatus_0.Lottery.Type);
			autoBets.Expect = Class11.ptbase_0.Expect;
			Assert.True((bool)Call(window, "method_98", autoBets), autoBets.ErrorState);
			Call(window, "method_99", autoBets);
			Assert.Equal("投注成功", autoBets.PTState);
			Assert.Equal(new[] { "方案3", "方案8" }, autoBets.PlanList.Select(t => t.FNName).OrderBy(t => t));
			List<PTBetRecord> records = Class11.ptbase_0.QueryBetRecords(Class11.configurationStatus_0.Lottery.Type, DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5), new List<string> { autoBets.Expect });
			// Both schemes bet 定位胆万位 in 分 (0.02 a bet) at the first step of their times plan (x2).
			Assert.Equal(0.12, records.Single(t => t.Content == "1,2,3").Amount, 4);
			Assert.Equal(0.2, records.Single(t => t.Content.Split(',').Length == 5).Amount, 4);
			Assert.All(records, t => Assert.Equal("定位胆万位", t.PlayName));
		}

		[Fact]
		public void JkKmtmEditor_SortsTypedNumbersWithoutEndlessRewrites()
		{
			UseLottery("TXFFC");
			Class11.ptbase_0 = new JALLAVIK();
			using (FNJKKMTMLine editor = new FNJKKMTMLine())
			{
				Class1.smethod_386(Field<ComboBox>(editor, "Cbb_PlayType"), new List<string> { "定位胆" });
				Class1.smethod_385(Field<ComboBox>(editor, "Cbb_PlayName"), "万位");
				RichTextBox box = Field<RichTextBox>(editor, "Txt_BetsValue");
				// Rewriting the text raised TextChanged without end (a stack overflow).
				box.Text = "1 3 2";
				Assert.Equal("3 2 1", box.Text);
			}
		}
	}
}
