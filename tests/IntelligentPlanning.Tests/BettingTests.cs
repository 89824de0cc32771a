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

		internal static T Field<T>(object pOwner, string pName) => (T)pOwner.GetType().GetField(pName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pOwner);

		internal static object Call(object pOwner, string pName, params object[] pArgs) => pOwner.GetType().GetMethod(pName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(pOwner, pArgs);

		/// <summary>
		/// The main window as the user has it after start and login on the stand-in (u1, or u2 who answers
		/// the security question), 腾讯分分彩,
		/// with two default schemes selected, 方案3 (定码轮换, "1 2 3") and 方案8 (随机出号, 5 numbers), both
		/// 定位胆万位 in 分 with the times plan 2,4,8,..., and the bet list empty.
		/// </summary>
		internal static AutoBetsWindow LoggedInWindow(string pID = "u1", string pPassword = "pass123")
		{
			// A replay or paper run of an earlier test leaves its global switches on, and its range.
			Class11.bool_19 = Class11.bool_20 = false;
			Class11.mnyz_0 = null;
			AutoBetsWindow window = WindowJobTests.Open();
			Class11.analysisVerifyCodeDelegate_0 = () => StandIn.LastCaptchaCode();
			PTBase pt = Class11.ptbase_0;
			pt.LineList = new List<string> { StandIn.PlatformUrl };
			pt.LineIndex = 0;
			string hint = "";
			Class11.gdelegate0_0 = question => "杭州";
			Assert.True(pt.WebLoginMain(pID, pPassword, ref hint), hint);
			pt.PTLoginStatus = true;
			Class11.scaccountData_0.ID = Class11.scaccountData_0.PTID = pt.UserID = pID;
			Class11.scaccountData_0.SchemeDic.Clear();
			Class11.list_8.Clear();
			foreach (string[] item in new[] { new[] { "方案3", "定码轮换" }, new[] { "方案8", "随机出号" } })
			{
				Class11.scaccountData_0.SchemeDic[item[0]] = new Scheme(true, item[0], item[1], "", false, false, false, "", "", "");
				Class11.list_8.Add(item[0]);
			}
			Call(window, "ClearBetsList", false);
			return window;
		}

		/// <summary>One period's bets of the two schemes, as the betting loop places them.</summary>
		internal static AutoBets BetOnePeriod(AutoBetsWindow pWindow)
		{
			AutoBets autoBets = (AutoBets)Call(pWindow, "GetAutoBets", "");
			Assert.True((bool)Call(pWindow, "PrepareAutoBets", autoBets));
			((DDYL)Class11.ptbase_0).GetIssueInfo(Class11.configurationStatus_0.Lottery.Type);
			autoBets.Expect = Class11.ptbase_0.Expect;
			Assert.True((bool)Call(pWindow, "ReadBetsSettings", autoBets), autoBets.ErrorState);
			Call(pWindow, "BetPeriod", autoBets);
			Assert.Equal("投注成功", autoBets.PTState);
			return autoBets;
		}

		/// <summary>
		/// The period is drawn with 万位 on a number 方案8 bet and 方案3 ("1 2 3") did not, and settled.
		/// </summary>
		private static void Draw(AutoBetsWindow pWindow, AutoBets pBets)
		{
			SCPlan random = pBets.PlanList.Single(t => t.FNName == "方案8");
			string wan = random.GetPTNumberList(null).SelectMany(t => t.Split(',')).First(t => t != "1" && t != "2" && t != "3");
			List<string> code = new List<string> { wan, "0", "0", "0", "0" };
			Class11.list_0.Insert(0, new OpenData { Expect = pBets.Expect, Code = string.Join(",", code), CodeList = code, Time = DateTime.Now });
			Call(pWindow, "SettlePlans");
		}

		[Fact]
		public void AutoBets_BetsEachSelectedSchemeWithItsMultiplier_SettlesTheDraw_AndStopsByRuleAndButton()
		{
			AutoBetsWindow window = LoggedInWindow();
			AutoBets autoBets = BetOnePeriod(window);
			Assert.Equal(new[] { "方案3", "方案8" }, autoBets.PlanList.Select(t => t.FNName).OrderBy(t => t));
			List<PTBetRecord> records = Class11.ptbase_0.QueryBetRecords(Class11.configurationStatus_0.Lottery.Type, DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5), new List<string> { autoBets.Expect });
			// Both schemes bet 定位胆万位 in 分 (0.02 a bet) at the first step of their times plan (x2).
			Assert.Equal(0.12, records.Single(t => t.Content == "1,2,3").Amount, 4);
			Assert.Equal(0.2, records.Single(t => t.Content.Split(',').Length == 5).Amount, 4);
			Assert.All(records, t => Assert.Equal("定位胆万位", t.PlayName));

			// 合并投注 while both plans still wait for their draw: the next period sends nothing.
			string expect = autoBets.Expect;
			Field<CheckBox>(window, "Ckb_CombinaBets").Checked = true;
			autoBets.Expect = Class1.smethod_285(expect, "");
			Call(window, "ReadBetsSettings", autoBets);
			Call(window, "BetPeriod", autoBets);
			Assert.Equal(2, autoBets.PlanList.Count);
			Field<CheckBox>(window, "Ckb_CombinaBets").Checked = false;
			autoBets.Expect = expect;

			Draw(window, autoBets);
			// A hit pays 19.6 a 2-yuan bet: 0.196 in 分, x2.
			Assert.Equal(new[] { "挂", "中" }, autoBets.PlanList.OrderBy(t => t.FNName).Select(t => t.State));
			Assert.Equal(new[] { -0.12, 0.192 }, autoBets.PlanList.OrderBy(t => t.FNName).Select(t => Math.Round(t.Gain, 4)));
			Assert.Equal(0.072, autoBets.Gain(false), 4);

			// 盈利停投 0.05: the gain of 0.072 blocks the next bet.
			Field<TextBox>(window, "Txt_YLStopBets").Text = "0.05";
			Call(window, "ReadBetsSettings", autoBets);
			Assert.False(window.BetPlan(autoBets, autoBets.PlanList[0], autoBets.BetsSchemeDic[autoBets.PlanList[0].FNName]));
			Assert.Equal("目前总盈利不在设定的投注范围内", autoBets.ErrorState);

			// The stop button (ToggleAutoBets's stop branch) ends the run: the panel shows 开启 again.
			autoBets.PlanRun = true;
			Call(window, "StopAutoBets", autoBets);
			Assert.False(autoBets.PlanRun);
			WindowJobTests.Close(window);
		}

		[Fact]
		public void BetList_KeepsStakesAndResultsOverARestart_ShowsThePeriodGain_AndClears()
		{
			AutoBetsWindow window = LoggedInWindow();
			AutoBets autoBets = BetOnePeriod(window);
			Draw(window, autoBets);
			// The list view as RefreshPlanView builds it (oldest first), then 趋势盈亏.
			Call(window, "ComputePlanView", autoBets);
			window.RefreshQSGain(false);
			QSGain period = Class11.dictionary_13[autoBets.Expect];
			Class11.frmQSGain_0.Close();
			Assert.Equal(new[] { 2, 0.32, 0.072, 0.32, 0.072 }, new[] { period.FNCount, period.Money, period.Gain, period.TotalMoney, period.TotalGain }.Select(t => Math.Round(Convert.ToDouble(t), 4)));

			// A restart reloads the list from its file: stakes and hit counts stand.
			autoBets.PlanRun = true;
			Call(window, "SavePlanFiles", false);
			Call(window, "LoadPlanFiles");
			AutoBets reloaded = (AutoBets)Call(window, "GetAutoBets", "");
			Assert.NotSame(autoBets, reloaded);
			Assert.Equal(0.32, reloaded.Money(false), 4);
			Assert.Equal(0.072, reloaded.Gain(false), 4);
			Assert.Equal(new[] { 1, 1 }, new[] { reloaded.MaxLZ, reloaded.MaxLG });
			Assert.Equal("50.00%", reloaded.ZQL);

			Call(window, "ClearBetsList", false);
			Assert.Empty(((AutoBets)Call(window, "GetAutoBets", "")).PlanList);
			WindowJobTests.Close(window);
		}

		/// <summary>模拟验证 over the made draws (newest first) from the oldest to the newest, run to its end.</summary>
		private static AutoBets Replay(AutoBetsWindow pWindow, List<string> pDraws)
		{
			// The made draws stand for the platform's: the window's draw monitor leaves first, or its draws replace them.
			WindowJobTests.EndDrawMonitor();
			pWindow.LoadDataList(pDraws);
			Field<ComboBox>(pWindow, "Cbb_MNYZExpect1").Text = pDraws.Last().Split('\t')[1];
			Field<ComboBox>(pWindow, "Cbb_MNYZExpect2").Text = "最新一期";
			Field<CheckBox>(pWindow, "Ckb_MNYZ").Checked = true;
			AutoBets autoBets = (AutoBets)Call(pWindow, "GetAutoBets", "");
			Call(pWindow, "ToggleAutoBets", false);
			for (DateTime end = DateTime.Now.AddSeconds(60); autoBets.PlanRun && DateTime.Now < end; System.Threading.Thread.Sleep(10))
			{
				Application.DoEvents();
			}
			Assert.False(autoBets.PlanRun);
			return autoBets;
		}

		[Fact]
		public void BetList_RowsShowTheSchemesMissAndHitStreaksAsOfTheirPeriod()
		{
			AutoBetsWindow window = LoggedInWindow();
			// 万位 runs 5, 5, 1: 方案3 ("1 2 3") misses twice, then hits.
			AutoBets autoBets = Replay(window, new List<string> { "1,5,5,5,5\t20261218-0003", "5,5,5,5,5\t20261218-0002", "5,5,5,5,5\t20261218-0001" });
			Call(window, "ComputePlanView", autoBets);
			List<SCPlan> rows = autoBets.PlanViewList.Where(t => t.FNName == "方案3").ToList();
			Assert.Equal(new[] { "1/1", "2/2", "0/2" }, rows.Select(t => t.String_0));
			Assert.Equal(new[] { "0/0", "0/0", "1/1" }, rows.Select(t => t.String_1));
			WindowJobTests.Close(window);
		}

		[Fact]
		public void Simulation_ReplaysMadeDrawsWithPaperBetsAndNoPlatformBet()
		{
			AutoBetsWindow window = LoggedInWindow();
			LotteryType type = Class11.configurationStatus_0.Lottery.Type;
			int platformBets = Class11.ptbase_0.QueryBetRecords(type, DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1), null).Count;
			// Ten made draws, newest first; 万位 runs 9,8,...,0.
			AutoBets autoBets = Replay(window, Enumerable.Range(0, 10).Select(i => (9 - i) + ",5,5,5,5\t20261218-" + (10 - i).ToString("0000")).ToList());
			Assert.True(Field<CheckBox>(window, "Ckb_MNBets").Checked);
			// 方案3 bets "1 2 3" on 万位 every replayed period, on paper, and hits when 万位 is 1-3.
			List<SCPlan> plans = autoBets.PlanList.Where(t => t.FNName == "方案3").ToList();
			Assert.Equal(10, plans.Count);
			foreach (SCPlan plan in plans)
			{
				Assert.True(plan.IsMNBets);
				string wan = plan.Code.Split(',')[0];
				Assert.Equal(wan == "1" || wan == "2" || wan == "3" ? "中" : "挂", plan.State);
			}
			Assert.Equal(0.0, autoBets.Gain(false));
			Assert.NotEqual(0.0, autoBets.Gain(true));
			Assert.Equal(platformBets, Class11.ptbase_0.QueryBetRecords(type, DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1), null).Count);
			WindowJobTests.Close(window);
		}

		[Fact]
		public void Reconcile_F9RunMatchesTheBetListWithThePlatformRecordsAndWritesTheReport()
		{
			// u4 has this period's bets to itself (the other tests bet as u1 and u3).
			AutoBetsWindow window = LoggedInWindow("u4", "pass000");
			AutoBets autoBets = BetOnePeriod(window);
			// The stand-in draws the issue on the minute and settles the bets; the window gets the draw.
			LotteryType type = Class11.configurationStatus_0.Lottery.Type;
			List<string> draws = null;
			for (DateTime end = DateTime.Now.AddSeconds(75); DateTime.Now < end && (draws == null || !draws.Any(t => t.EndsWith("\t" + autoBets.Expect))); System.Threading.Thread.Sleep(1000))
			{
				draws = Class11.ptbase_0.GetOpenDataList(type, 5);
			}
			window.LoadDataList(draws);
			Call(window, "SettlePlans");
			Call(window, "ComputePlanView", autoBets);

			Message key = new Message();
			Assert.True((bool)Call(window, "ProcessCmdKey", key, Keys.F9));
			Form reconcile = (Form)typeof(FrmReconcile).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			ReconcileHooks.LastResult = null;
			Call(reconcile, "BtnRun_Click", null, EventArgs.Empty);
			for (DateTime end = DateTime.Now.AddSeconds(30); ReconcileHooks.LastResult == null && DateTime.Now < end; System.Threading.Thread.Sleep(10))
			{
				Application.DoEvents();
			}
			reconcile.Close();
			ReconcilePeriodResult period = ReconcileHooks.LastResult.Periods.Single(t => t.Expect == autoBets.Expect);
			Assert.Equal(ReconcilePeriodStatus.OK, period.Status);
			Assert.Equal(2, period.BetLines.Count(t => t.IsOk));
			Assert.Equal(autoBets.Gain(false), period.PtGain, 3);
			Assert.True(System.IO.File.Exists(ReconcileHooks.LastReportPath));
			WindowJobTests.Close(window);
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
