using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace IntelligentPlanning.Tests
{
	/// <summary>
	/// The window's small jobs (exit, settings, lines, lottery choice, history, tray and title), driven
	/// through its own handlers the way a user's clicks reach them.
	/// </summary>
	[Collection("Class11")]
	public class WindowJobTests
	{
		private const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		/// <summary>The main window after its Load; pShown shows it, which runs that Load (a second Load would start a second draw monitor).</summary>
		internal static AutoBetsWindow Open(bool pShown = false)
		{
			AutoBetsWindow window = new AutoBetsWindow(new string[0]);
			// As Program.Main has it: the draw monitor posts to the main window's thread.
			Program.MainForm = window;
			IntPtr handle = window.Handle;
			if (pShown)
			{
				window.Show();
			}
			else
			{
				Call(window, "AutoBetsWindow_Load", null, EventArgs.Empty);
			}
			Wait();
			return window;
		}

		/// <summary>Until the configuration thread (run again by Load when a window is first shown) has posted back.</summary>
		internal static void Wait()
		{
			while (Class11.class24_0.thread_5?.IsAlive == true)
			{
				Application.DoEvents();
			}
		}

		internal static void Close(AutoBetsWindow pWindow)
		{
			Wait();
			Class11.class24_0.method_1();
			EndDrawMonitor();
			Program.MainForm = null;
			pWindow.Dispose();
		}

		/// <summary>The window's draw monitor leaves, and what it posted to the window has run.</summary>
		internal static void EndDrawMonitor()
		{
			Class11.class24_0.class14_0.bool_0 = true;
			Class11.class24_0.thread_0?.Join(5000);
			Application.DoEvents();
		}

		private static object Call(AutoBetsWindow pWindow, string pName, params object[] pArgs) => typeof(AutoBetsWindow).GetMethod(pName, All).Invoke(pWindow, pArgs);

		private static void Click(AutoBetsWindow pWindow, string pHandler) => Call(pWindow, pHandler, null, EventArgs.Empty);

		private static T Get<T>(object pOwner, string pField) => (T)pOwner.GetType().GetField(pField, All).GetValue(pOwner);

		/// <summary>Runs a click that opens modal dialogs: each one gets pFill (if any), then OK (or pResult).</summary>
		internal static void Answer(Action pClick, Action<Form> pFill = null, DialogResult pResult = DialogResult.OK)
		{
			using (var timer = new Timer { Interval = 200 })
			{
				timer.Tick += delegate
				{
					Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && !f.IsDisposed);
					if (dialog != null)
					{
						pFill?.Invoke(dialog);
						dialog.DialogResult = pResult;
					}
				};
				timer.Start();
				pClick();
			}
		}

		private static IEnumerable<Control> Descendants(Control pControl) => pControl.Controls.Cast<Control>().SelectMany(t => new[] { t }.Concat(Descendants(t)));

		private static void Type(Form pDialog, string pText) => pDialog.Controls.OfType<TextBox>().ToList().ForEach(t => t.Text = pText);

		[Fact]
		public void TrayExit_EndsTheLoopAndSavesTheSettings_TheNextStartRestoresThem()
		{
			AutoBetsWindow window = Open();
			NumericUpDown delay = Get<NumericUpDown>(window, "Nm_BetsTime");
			decimal oldDelay = delay.Value;
			delay.Value = oldDelay + 1;
			Get<TextBox>(window, "Txt_KSStopBets").Text = "321";
			bool hint = Get<CheckBox>(window, "Ckb_OpenHint").Checked = !Get<CheckBox>(window, "Ckb_OpenHint").Checked;
			Answer(() => Click(window, "Tsm_Colse_Click"));
			Application.DoEvents();
			Assert.True(window.IsDisposed);
			Assert.True(Class11.class24_0.class14_0.bool_0);
			window = Open();
			try
			{
				Assert.Equal(oldDelay + 1, Get<NumericUpDown>(window, "Nm_BetsTime").Value);
				Assert.Equal("321", Get<TextBox>(window, "Txt_KSStopBets").Text);
				Assert.Equal(hint, Get<CheckBox>(window, "Ckb_OpenHint").Checked);
				Get<NumericUpDown>(window, "Nm_BetsTime").Value = oldDelay;
				Get<TextBox>(window, "Txt_KSStopBets").Text = "";
				Get<CheckBox>(window, "Ckb_OpenHint").Checked = !hint;
				window.SaveControlInfoByReg();
			}
			finally
			{
				Close(window);
			}
		}

		[Fact]
		public void CloseBox_AsksFirst_NoKeepsTheWindow_YesSavesTheSettingsAndExitsEndingTheLoopAndTheTrayIcon()
		{
			AutoBetsWindow window = Open(true);
			bool hint = Get<CheckBox>(window, "Ckb_OpenHint").Checked = !Get<CheckBox>(window, "Ckb_OpenHint").Checked;
			Answer(() => window.Close(), null, DialogResult.Cancel);
			Application.DoEvents();
			Assert.False(window.IsDisposed);
			Answer(() => window.Close());
			Application.DoEvents();
			Assert.True(window.IsDisposed);
			Assert.True(Class11.class24_0.class14_0.bool_0);
			// The tray icon went with the window (its finalizer would run after the window's thread has gone).
			Assert.Null(Get<NotifyIcon>(window, "notifyIcon_0").Icon);
			// The settings were saved: the next start has them.
			window = Open();
			try
			{
				Assert.Equal(hint, Get<CheckBox>(window, "Ckb_OpenHint").Checked);
				Get<CheckBox>(window, "Ckb_OpenHint").Checked = !hint;
				window.SaveControlInfoByReg();
			}
			finally
			{
				Close(window);
			}
		}

		[Fact]
		public void StartBets_OnTheTabShownFirst_TheBetPanelFollowsAtOnce()
		{
			AutoBetsWindow window = BettingTests.LoggedInWindow();
			ConfigurationStatus.AutoBets autoBets = (ConfigurationStatus.AutoBets)Call(window, "GetAutoBets", "");
			try
			{
				Answer(() => Click(window, "Btn_Bets_Click"));
				// The refresh the start posts to the window has run (the draw monitor's own comes later).
				for (DateTime end = DateTime.Now.AddSeconds(10); Get<int>(window, "betsRefreshPending") != 0 && DateTime.Now < end;)
				{
					Application.DoEvents();
				}
				Assert.Equal("关闭\r\n自动投注", Get<Button>(window, "Btn_Bets").Text);
			}
			finally
			{
				Call(window, "StopAutoBets", autoBets);
				Close(window);
			}
		}

		[Fact]
		public void VisibleTabsList_ShowsAndHidesATabAndRenumbersThem()
		{
			AutoBetsWindow window = Open();
			try
			{
				TabControl tabs = Get<TabControl>(window, "Tab_Main");
				DataGridView list = Get<DataGridView>(window, "Egv_ShowTapList");
				TabPage history = Get<TabPage>(window, "Tap_ExecutionHistory");
				// Every page but 软件设置 (always shown) is listed.
				Assert.Equal(9, list.RowCount);
				int row = Enumerable.Range(0, list.RowCount).First(t => (string)list[1, t].Value == "执行历程");
				bool shown = history.Parent == tabs;
				Call(window, "Egv_ShowTapList_CellValuePushed", list, new DataGridViewCellValueEventArgs(0, row) { Value = !shown });
				Assert.Equal(!shown, history.Parent == tabs);
				Assert.Equal(tabs.TabPages.Count + "-软件设置", Get<TabPage>(window, "Tap_Setting").Text);
				Call(window, "Egv_ShowTapList_CellValuePushed", list, new DataGridViewCellValueEventArgs(0, row) { Value = shown });
				Assert.Equal(shown, history.Parent == tabs);
			}
			finally
			{
				Close(window);
			}
		}

		[Fact]
		public void Lines_AddedKeepTheirPortDeletedGo_SpeedTestPutsTheLiveLineFirst()
		{
			AutoBetsWindow window = Open();
			PTBase pt = Class11.ptbase_0;
			try
			{
				string dead = "http://127.0.0.1:" + new Random().Next(2, 1000);
				Answer(() => Click(window, "Ckb_AddLine_Click"), f => Type(f, dead + "/path"));
				Assert.Equal(dead, pt.LineList[0]);
				Class11.scaccountData_0.Configuration.IsSpeedLine = true;
				Call(window, "method_64");
				DateTime end = DateTime.Now.AddSeconds(20);
				while (pt.LineList.Last() != dead && DateTime.Now < end)
				{
					Application.DoEvents();
				}
				Assert.Equal(dead, pt.LineList.Last());
				// The grid's row is read as the index in the platform's own (unsorted) list, where it is first.
				DataGridView grid = Get<DataGridView>(window, "Egv_PTLineList");
				grid.ClearSelection();
				grid.Rows[0].Selected = true;
				Answer(() => Click(window, "Ckb_DeleteLine_Click"));
				Assert.DoesNotContain(dead, pt.LineList);
			}
			finally
			{
				Class11.scaccountData_0.Configuration.IsSpeedLine = false;
				Close(window);
			}
		}

		[Fact]
		public void LotterySelected_SchemeKindsFollowItsGroup()
		{
			AutoBetsWindow window = Open();
			try
			{
				ComboBox lottery = Get<ComboBox>(window, "Cbb_Lottery");
				ComboBox kinds = Get<ComboBox>(window, "Cbb_FNCHType");
				foreach (var item in new[] { ("腾讯分分彩", 15), ("上海1分11选5", 7), ("幸运飞艇", 11) })
				{
					lottery.SelectedItem = lottery.Items.Cast<object>().First(t => t.ToString() == item.Item1);
					Assert.Equal(item.Item1, Class11.configurationStatus_0.Lottery.Name);
					Assert.Equal(item.Item2, kinds.Items.Count);
				}
			}
			finally
			{
				Get<ComboBox>(window, "Cbb_Lottery").SelectedIndex = 0;
				Close(window);
			}
		}

		[Fact]
		public void DownMore_LoggedIn_TheDrawMonitorFetchesTheLongerHistory_AndSaysSoOnce()
		{
			AutoBetsWindow window = BettingTests.LoggedInWindow();
			try
			{
				CheckBox button = Get<CheckBox>(window, "Ckb_DownMore");
				Answer(() => Click(window, "Ckb_DownMore_Click"));
				Assert.False(button.Enabled);
				// The draw monitor fetches the longer history; the window says so once and enables the button again.
				HashSet<Form> messages = new HashSet<Form>();
				// Past the draw monitor's next ordinary fetch, which keeps that history, so that a second message would have come too.
				DateTime quiet = DateTime.Now.AddMilliseconds(AppInfo.OpenCodeInterval + 3000), end = quiet.AddSeconds(15);
				Answer(delegate
				{
					while (DateTime.Now < end && (!button.Enabled || DateTime.Now < quiet))
					{
						Application.DoEvents();
					}
				}, f => messages.Add(f));
				Assert.Single(messages);
				Assert.True(Class11.list_0.Count > 200);
			}
			finally
			{
				Close(window);
			}
		}

		[Fact]
		public void BatchEdit_WithNoSchemeRowSelected_OpensTheDialog()
		{
			AutoBetsWindow window = Open(true);
			try
			{
				// The scheme tab clears the scheme list's selection.
				Get<TabControl>(window, "Tab_Main").SelectedTab = Get<TabPage>(window, "Tap_Scheme");
				Form dialog = null;
				Answer(() => Click(window, "Ckb_BatchEdit_Click"), t => dialog = t, DialogResult.Cancel);
				Assert.IsType<FrmBatchEdit>(dialog);
			}
			finally
			{
				Close(window);
			}
		}

		[Fact]
		public void ImportDrawFile_LoggedOut_JoinsThePlatformsDrawsAtLogin_AndStatisticsCountThem()
		{
			string file = Path.GetFullPath("import-draws.txt");
			File.WriteAllLines(file, new[] { "TXFFC\t1,2,3,4,5\t20240101-0001", "TXFFC\t6,7,8,9,0\t20240101-0003", "TXFFC\t2,2,2,2,2\t20240101-0002", "end" });
			// The program starts logged out (an earlier test left the platform logged in).
			Class11.jallavik.PTLoginStatus = false;
			AutoBetsWindow window = Open();
			try
			{
				PTBase pt = Class11.ptbase_0;
				// The open-file dialog takes the file's name and opens it.
				Answer(() => Click(window, "Ckb_ImportCXG_Click"), delegate (Form f)
				{
					List<Control> controls = Descendants(f).ToList();
					controls.OfType<ComboBox>().First(t => t.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
					controls.OfType<Button>().First(t => t.Text == "Open").PerformClick();
				});
				// 平台登录 as u1: the login thread hands on the platform's draws.
				pt.LineList = new List<string> { StandIn.PlatformUrl };
				pt.LineIndex = 0;
				Class11.analysisVerifyCodeDelegate_0 = () => StandIn.LastCaptchaCode();
				Class11.scaccountData_0.PTID = "u1";
				Class11.scaccountData_0.PTPW = "pass123";
				Class11.class24_0.class14_0.method_3();
				HashSet<Form> messages = new HashSet<Form>();
				DateTime end = DateTime.Now.AddSeconds(20);
				Answer(delegate
				{
					while (DateTime.Now < end && messages.Count == 0)
					{
						Application.DoEvents();
					}
				}, f => messages.Add(f));
				Assert.Single(messages);
				// The platform's 200 draws, then the imported ones, newest first.
				Assert.Equal(203, Class11.list_0.Count);
				Assert.Equal(new[] { "20240101-0003", "20240101-0002", "20240101-0001" }, Class11.list_0.Skip(200).Select(t => t.Expect));
				ConfigurationStatus.TJData day = new ConfigurationStatus.TJData { StartDate = new DateTime(2024, 1, 1), EndDate = new DateTime(2024, 1, 1) };
				Assert.Equal(3, ((List<ConfigurationStatus.OpenData>)Call(window, "GetTJOpenDataList", day)).Count);
			}
			finally
			{
				Close(window);
			}
		}

		[Fact]
		public void ExecutionHistory_ShowsBetAndSkipEntries_TheTypeFilterCountsItsOwn()
		{
			AutoBetsWindow window = Open();
			try
			{
				// Only this test's entries: the draw monitor (still logged in through an earlier test's platform) would add a draw's.
				EndDrawMonitor();
				AppStatus.ErrorMessage.Clear();
				Call(window, "WritePeriodStartHistory", "20261218-0001", 2, false);
				Call(window, "WriteBetsSkipHistory", "未投注", "第20261218-0002期未投注 - 测试");
				Application.DoEvents();
				Assert.Equal(2, Get<DataGridView>(window, "egv_ExecutionHistory").RowCount);
				ComboBox type = Get<ComboBox>(window, "Cbb_HistType");
				type.Items.Add("未投注");
				type.SelectedItem = "未投注";
				Assert.Equal("符合 1 笔 / 共 2 笔", Get<Label>(window, "Lbl_HistCount").Text);
			}
			finally
			{
				Close(window);
			}
		}

		[Fact]
		public void TitleRenamePasswordPasteTrayShowAndLinks()
		{
			AutoBetsWindow window = Open(true);
			try
			{
				string title = window.Text;
				Get<TextBox>(window, "Txt_AppName").Text = "我的挂机";
				Click(window, "Ckb_AppName_Click");
				Assert.Equal("我的挂机", window.Text);
				Get<TextBox>(window, "Txt_AppName").Text = "";
				Click(window, "Ckb_AppName_Click");
				Assert.Equal(Get<string>(window, "string_1"), window.Text);
				Clipboard.SetText(" pw123 ");
				Click(window, "Ckb_PWPaste_Click");
				Assert.Equal("pw123", Get<TextBox>(window, "Txt_PW").Text);
				// 关闭时最小化: the user's close hides the window to the tray; the tray menu's 显示窗口 shows it again.
				Get<CheckBox>(window, "Ckb_CloseMin").Checked = true;
				window.Close();
				Assert.False(window.IsDisposed || window.Visible);
				Get<CheckBox>(window, "Ckb_CloseMin").Checked = false;
				Class24 worker = Class11.class24_0;
				Click(window, "Tsm_Vis_Click");
				Assert.True(window.Visible);
				// Shown again, it keeps its lottery's worker (draw monitor and bet loop) and loads nothing anew.
				Assert.Same(worker, Class11.class24_0);
				Call(window, "Lbl_Web_LinkClicked", null, null);
				Click(window, "Tsp_QQValue_Click");
			}
			finally
			{
				Close(window);
			}
		}
	}
}
