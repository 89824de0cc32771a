using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning.Tests
{
	/// <summary>
	/// The platform session against the DD stand-in test.sh starts: login, balance, draws, countdown,
	/// a bet and its record, and Class14's login thread.
	/// </summary>
	[Collection("Class11")]
	public class SessionTests
	{
		private static JALLAVIK NewPlatform(params string[] pLines)
		{
			Class11.scaccountData_0 = new SCAccountData();
			Class11.scaccountData_0.Configuration.LotteryPlatformMapping["TXFFC"] = "101";
			Class11.configurationStatus_0 = new ConfigurationStatus(new List<string> { "TXFFC" });
			Class11.configurationStatus_0.Lottery = Class11.configurationStatus_0.LotteryDic["TXFFC"];
			Class11.analysisVerifyCodeDelegate_0 = () => StandIn.LastCaptchaCode();
			Class11.gdelegate0_0 = question => "杭州";
			JALLAVIK pt = new JALLAVIK { LineList = (pLines.Length > 0 ? pLines : new[] { StandIn.PlatformUrl }).ToList() };
			Class11.ptbase_0 = pt;
			return pt;
		}

		private static JALLAVIK LoggedIn(string pID = "u1", string pPW = "pass123")
		{
			JALLAVIK pt = NewPlatform();
			string hint = "";
			Assert.True(pt.WebLoginMain(pID, pPW, ref hint), hint);
			pt.PTLoginStatus = true;
			return pt;
		}

		[Fact]
		public void Login_TakesTheRightAccountAndShowsThePlatformsMessageOtherwise()
		{
			JALLAVIK pt = NewPlatform();
			string hint = "";
			Assert.False(pt.WebLoginMain("u1", "wrong", ref hint));
			Assert.Contains("账号或密码错误", hint);
			Class11.analysisVerifyCodeDelegate_0 = () => "x";
			Assert.False(pt.WebLoginMain("u1", "pass123", ref hint));
			Assert.Contains("验证码错误", hint);
			// u2 logs in from another IP than its last: its security question is answered.
			Class11.analysisVerifyCodeDelegate_0 = () => StandIn.LastCaptchaCode();
			Class11.gdelegate0_0 = question => "上海";
			Assert.False(pt.WebLoginMain("u2", "pass456", ref hint));
			Assert.Contains("安全问题答案错误", hint);
			Class11.gdelegate0_0 = question => question == "您的出生地是？" ? "杭州" : "";
			Assert.True(pt.WebLoginMain("u2", "pass456", ref hint), hint);
			pt.GetAccountsMem(LotteryType.TXFFC, Class11.scaccountData_0);
			Assert.True(Class11.scaccountData_0.BankBalance > 0);
		}

		[Fact]
		public void Logout_EndsThePlatformSession()
		{
			JALLAVIK pt = LoggedIn();
			string token = HttpHelper.BetsTokenValue, text = "";
			pt.DefaultOption();
			Assert.Equal("", HttpHelper.BetsTokenValue);
			HttpHelper.BetsTokenKey = "Authorization";
			HttpHelper.BetsTokenValue = token;
			Assert.Equal(System.Net.HttpStatusCode.Unauthorized, HttpHelper.GetResponse1(ref text, pt.GetAccountsMemLine(LotteryType.TXFFC), "GET", "", ""));
			HttpHelper.BetsTokenValue = "";
		}

		[Fact]
		public void Draws_AndCountdown_FollowTheStandInsIssue()
		{
			JALLAVIK pt = LoggedIn();
			List<string> draws = pt.GetOpenDataList(LotteryType.TXFFC, 20);
			Assert.Equal(20, draws.Count);
			Assert.Matches(@"^\d(,\d){4}\t\d{8}-\d{4}$", draws[0]);
			Assert.True(string.CompareOrdinal(pt.Expect, draws[0].Split('\t')[1]) > 0);
			int sec = -1;
			for (int i = 0; i < 50 && !pt.CountdownProvider.TryGetRemainingSeconds(LotteryType.TXFFC, out sec); i++)
			{
				Thread.Sleep(100);
			}
			Assert.InRange(sec, 0, 60);
			Assert.Equal(pt.Expect, pt.CountdownProvider.CurrentCycleValue);
		}

		[Fact]
		public void Bet_DebitsTheBalance_AndItsRecordIsQueriedAndReconciled()
		{
			// u3 has its bets to itself (the other tests bet as u1 and u4).
			JALLAVIK pt = LoggedIn("u3", "pass789");
			pt.GetIssueInfo(LotteryType.TXFFC, 1);
			pt.GetAccountsMem(LotteryType.TXFFC, Class11.scaccountData_0);
			double before = Class11.scaccountData_0.BankBalance;
			SCPlan plan = new SCPlan { LotteryID = "TXFFC", PlayType = "五星", PlayName = "直选复式", BeginExpect = pt.Expect, Money = 2, UnitType = SCUnitType.Yuan, State = "" };
			// One entry per position (万..个), each "code|mode|group".
			plan.NumberList.AddRange(new[] { "1", "2", "3", "4", "5" }.Select(c => c + "|1|0"));
			plan.TimesDic["0"] = new List<double> { 1 };
			string hint = "";
			Assert.True(pt.BetsMain(new List<SCPlan> { plan }, ref hint), hint);
			pt.GetAccountsMem(LotteryType.TXFFC, Class11.scaccountData_0);
			Assert.Equal(before - 2, Class11.scaccountData_0.BankBalance, 3);

			List<PTBetRecord> records = pt.QueryBetRecords(LotteryType.TXFFC, DateTime.Now.AddMinutes(-5), DateTime.Now.AddMinutes(5), new List<string> { pt.Expect });
			PTBetRecord record = Assert.Single(records, r => r.Expect == pt.Expect);
			Assert.Equal(2, record.Amount, 3);
			ReconcilePlanRow row = new ReconcilePlanRow { Expect = pt.Expect, Money = 2, IsWait = true, UploadTime = DateTime.Now };
			ReconcileRunResult result = new ReconcileEngine().Run(new List<ReconcilePlanRow> { row }, null, pt, LotteryType.TXFFC, "示例平台18", "u3", "腾讯分分彩", null);
			// Until the issue draws the record is pending; then its gain is compared.
			Assert.Contains(result.Periods.Single().Status, new[] { ReconcilePeriodStatus.Pending, ReconcilePeriodStatus.OK, ReconcilePeriodStatus.Mismatch });
			Assert.Equal(0, result.Periods.Single().MoneyDiff, 3);
		}

		[Fact]
		public void Class14_LogsInOnTheNextLineWhenTheFirstDoesNotAnswer_AndHandsOnTheDraws()
		{
			JALLAVIK pt = NewPlatform("http://127.0.0.1:1", StandIn.PlatformUrl);
			pt.LineIndex = 0;
			Class11.scaccountData_0.PTID = "u1";
			Class11.scaccountData_0.PTPW = "pass123";
			Class14 session = new Class14("TXFFC", pt);
			List<string> draws = null;
			ManualResetEvent drawn = new ManualResetEvent(false);
			string failed = "";
			// As the window's SwitchNextLine: the next line, then login again.
			Class11.loginMainDelegate_0 = (pSwitch, pName) => { if (pSwitch) pt.SwitchNextLine(); session.method_3(); return Task.CompletedTask; };
			Class11.removeLoginLockDelegate_0 = pHint => failed += pHint;
			Class11.gdelegate1_0 = pMessage => pt.PTLoginStatus = true;
			Class11.refreshListDelegate_0 = (pList, pLottery, pCount) => { draws = pList; drawn.Set(); };
			session.method_3();
			Assert.True(drawn.WaitOne(20000), failed);
			Assert.Equal(1, pt.LineIndex);
			Assert.True(pt.PTLoginStatus);
			Assert.Equal(pt.GetOpenDataList(LotteryType.TXFFC, 200).First(), draws.First());
		}

		[Fact]
		public void Class14_HandsOnANewDrawOnceTheCountdownHasTheIssueNowOpen()
		{
			JALLAVIK pt = LoggedIn();
			Class14 session = new Class14("TXFFC", pt);
			string cycle = null;
			int sec = -1;
			ManualResetEvent drawn = new ManualResetEvent(false);
			// As the window's RefreshData: it sets the countdown from the platform's, and the bet loop it wakes skips the
			// issue as 封盘 at 0.
			Class11.refreshListDelegate_0 = (pList, pLottery, pCount) => { cycle = pt.CountdownProvider.CurrentCycleValue; pt.CountdownProvider.TryGetRemainingSeconds(pLottery, out sec); drawn.Set(); };
			// The countdown is read in an issue's last second; the draw monitor starts just after the issue is drawn.
			while (DateTime.Now.Second != 58)
			{
				Thread.Sleep(20);
			}
			while (DateTime.Now.Second != 59)
			{
				Thread.Sleep(20);
			}
			pt.CountdownProvider.Prime(LotteryType.TXFFC);
			Thread.Sleep(1600);
			new Thread(session.method_0) { IsBackground = true }.Start();
			Assert.True(drawn.WaitOne(10000));
			session.bool_0 = true;
			Assert.Equal(pt.Expect, cycle);
			Assert.InRange(sec, 1, 60);
		}

		[Fact]
		public void SecondCopyFromTheSameFolder_IsRefused_OneFromACopiedFolderIsNot()
		{
			string path = Path.Combine(Application.StartupPath, "running.pid");
			Process current = Process.GetCurrentProcess();
			// Live copies of the program, run by Mono as this process is: one from its folder, one from a copy of that folder.
			string program = typeof(CommonHelper).Assembly.Location;
			string folder = Path.GetDirectoryName(program), copy = folder + ".copy";
			Process.Start("cp", "-r \"" + folder + "\" \"" + copy + "\"").WaitForExit();
			Process other = Start(program), copied = Start(Path.Combine(copy, Path.GetFileName(program)));
			try
			{
				File.WriteAllText(path, other.Id.ToString());
				Assert.True(CommonHelper.IsAlreadyRunning());
				File.WriteAllText(path, copied.Id.ToString());
				Assert.False(CommonHelper.IsAlreadyRunning());
				// A pid file left by a copy that is gone does not count; this copy takes it over.
				File.WriteAllText(path, "999999");
				Assert.False(CommonHelper.IsAlreadyRunning());
				Assert.Equal(current.Id.ToString(), File.ReadAllText(path));
			}
			finally
			{
				other.Kill();
				copied.Kill();
				File.Delete(path);
				// The copy's own, in its folder.
				File.Delete(Path.Combine(folder, "running.pid"));
				Directory.Delete(copy, true);
			}
		}

		/// <summary>The program from pProgram, once it has started: it has written its id to its folder's running.pid.</summary>
		private static Process Start(string pProgram)
		{
			Process process = Process.Start(new ProcessStartInfo("mono", "\"" + pProgram + "\"") { UseShellExecute = false });
			string pid = Path.Combine(Path.GetDirectoryName(pProgram), "running.pid");
			for (int i = 0; i < 200 && !(File.Exists(pid) && File.ReadAllText(pid) == process.Id.ToString()); i++)
			{
				Thread.Sleep(50);
			}
			return process;
		}

		[Fact]
		public void RemoteLog_FailureIsSwallowed_AndServerTimeFollowsThePlatformsDateHeader()
		{
			Assert.False(WebLog.WebLogAgent.SendLogSync("info", "test", 2000));
			NewPlatform();
			ServerTime.Reset();
			string text = "";
			HttpHelper.GetResponse1(ref text, StandIn.PlatformUrl + "/", "GET", "", "");
			Assert.True(ServerTime.IsSynced && ServerTime.AnchorIsPlatform);
			Assert.InRange(ServerTime.OffsetSeconds, -2, 2);
		}
	}
}
