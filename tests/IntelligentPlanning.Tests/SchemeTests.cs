using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IntelligentPlanning.CustomControls;
using Xunit;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning.Tests
{
	/// <summary>
	/// The scheme tab, the times-scheme tab, the tool tabs and the statistics views, driven through the
	/// main window's own handlers the way a user's clicks reach them.
	/// </summary>
	[Collection("Class11")]
	public class SchemeTests
	{
		private static AutoBetsWindow window;

		/// <summary>
		/// The main window as the program opens it (its Load), with the tabs open as after login and
		/// no schemes; disposing it ends its draw monitor. pShown shows it, which runs that Load.
		/// </summary>
		private static IDisposable Open(bool pShown = false)
		{
			window = WindowJobTests.Open(pShown);
			Get<Control>(window, "Tab_Main").Enabled = true;
			Class11.list_0 = new List<OpenData>();
			Call("ClearAllSchemes");
			return new Closer();
		}

		private sealed class Closer : IDisposable
		{
			public void Dispose()
			{
				WindowJobTests.Close(window);
			}
		}

		private static object Call(string pName, params object[] pArgs)
		{
			return typeof(AutoBetsWindow).GetMethod(pName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(window, pArgs);
		}

		private static void Click(string pHandler)
		{
			Call(pHandler, null, EventArgs.Empty);
		}

		private static T Get<T>(object pOwner, string pField)
		{
			return (T)pOwner.GetType().GetField(pField, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(pOwner);
		}

		/// <summary>
		/// Runs a click that opens modal dialogs: each one opened gets pFill (if any), then OK.
		/// </summary>
		private static void Answer(Action pClick, Action<Form> pFill = null)
		{
			using (var timer = new System.Windows.Forms.Timer { Interval = 200 })
			{
				timer.Tick += delegate
				{
					Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
					if (dialog != null)
					{
						pFill?.Invoke(dialog);
						dialog.DialogResult = DialogResult.OK;
					}
				};
				timer.Start();
				pClick();
			}
		}

		private static void AddScheme(string pName, string pKind)
		{
			Get<ComboBox>(window, "Cbb_FNCHType").SelectedItem = pKind;
			Answer(() => Click("Ckb_AddScheme_Click"), f => f.Controls.OfType<TextBox>().First().Text = pName);
		}

		[Fact]
		public void Scheme_AddedEditedAndSaved_LoadsBackFromItsFile()
		{
			using (Open())
			{
				AddScheme("测试", "遗漏出号");
				string file = window.SchemePath + "测试-遗漏出号.txt";
				Assert.True(File.Exists(file));
				Click("Ckb_EditScheme_Click");
				// While editing, save is at hand and the list's import/export are not.
				Assert.True(Get<Control>(window, "Ckb_SaveScheme").Enabled);
				Assert.False(Get<Control>(window, "Ckb_ExportScheme").Enabled);
				Get<TextBox>(Get<FNYLCHLine>(window, "FN_YLCH"), "Txt_YLValue").Text = "7";
				Click("Ckb_SaveScheme_Click");
				Assert.False(Get<Control>(window, "Ckb_SaveScheme").Enabled);
				Assert.True(Get<Control>(window, "Ckb_ExportScheme").Enabled);
				Assert.Contains("遗漏出号期数=7", File.ReadAllText(file));
				Call("LoadSchemes", window.SchemePath, true);
				Assert.Equal("7", ((FNYLCH)Class11.scaccountData_0.SchemeDic["测试"].fnbase_0).YLValue);
				Answer(() => Click("Ckb_DeleteScheme_Click"));
				Assert.False(File.Exists(file));
				Assert.DoesNotContain("测试", Class11.list_8);
			}
		}

		[Fact]
		public void Schemes_OfEveryKindOpenedAndSavedUnchanged_KeepTheirFileText()
		{
			using (Open(true))
			{
				List<string> kinds = Get<ComboBox>(window, "Cbb_FNCHType").Items.Cast<string>().ToList();
				foreach (string kind in kinds)
				{
					AddScheme(kind, kind);
					Scheme scheme = Class11.scaccountData_0.SchemeDic[kind];
					// The range and the countdown each end with their own action.
					scheme.fnbase_0.FWEndType = StopBetsType.AddFN;
					switch (scheme.fnbase_0)
					{
						case FNZHFNCH f: f.ZHFNName = "定码轮换,随机出号"; break;
						case FNZHFNLT f: f.ZHFNLTValue = "1|定码轮换|1-10|1|1"; break;
						case FNWJJH f: f.HWND = new IntPtr(1234); break;
						// Bets of two lines, as the box gives them.
						case FNCJKMTM f: f.cjkmtm.CJKMTMBetsValue = "1 2 3\n4 5"; break;
						// High to low, as its own (first-commit) change handler sorts them on load.
						case FNJKKMTM f: f.jKKMTK.JKKMMTBetsValue = "3 2 1\n5 4"; break;
						// Its (first-commit) editor keeps no 固定取号 for 最近开出 and loads none.
						case FNZGCH f: f.BetCode = ""; break;
					}
					Call("SaveScheme", kind, "");
				}
				Call("LoadSchemes", window.SchemePath, true);
				Call("RefreshSchemeViews");
				DataGridView grid = Get<DataGridView>(window, "Egv_SchemeList");
				foreach (string kind in kinds)
				{
					string file = window.SchemePath + kind + "-" + kind + ".txt";
					string text = File.ReadAllText(file);
					int row = Class11.list_8.IndexOf(kind);
					grid.ClearSelection();
					grid.Rows[row].Selected = true;
					Call("Egv_SchemeList_CellClick", grid, new DataGridViewCellEventArgs(1, row));
					Click("Ckb_EditScheme_Click");
					Answer(() => Click("Ckb_SaveScheme_Click"));
					Assert.False(Get<Control>(window, "Ckb_SaveScheme").Enabled);
					Assert.Equal(text, File.ReadAllText(file));
				}
			}
		}

		[Fact]
		public void SchemeList_ClickAndTick_ActOnTheRowClicked()
		{
			using (Open(true))
			{
				AddScheme("丙", "定码轮换");
				AddScheme("丁", "遗漏出号");
				Get<TabControl>(window, "Tab_Main").SelectedTab = Get<TabPage>(window, "Tap_Scheme");
				Application.DoEvents();
				EgvGridView grid = Get<EgvGridView>(window, "Egv_SchemeList");
				int row = Class11.list_8.IndexOf("丙");
				MethodInfo raise(string pName) => typeof(DataGridView).GetMethod(pName, BindingFlags.Instance | BindingFlags.NonPublic);
				// Mono raises CellClick on the mouse-down, before that click selects the row.
				raise("OnCellClick").Invoke(grid, new object[] { new DataGridViewCellEventArgs(1, row) });
				grid.ClearSelection();
				grid.Rows[row].Selected = true;
				Application.DoEvents();
				Assert.Equal("丙", Get<TextBox>(window, "Txt_FNName").Text);
				// Ticking a scheme selects it for betting and saves it at once.
				grid.CurrentCell = grid.Rows[row].Cells[0];
				raise("OnCellContentClick").Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, row) });
				Assert.True(Class11.scaccountData_0.SchemeDic["丙"].Selected);
				Assert.Contains("方案选择=True", File.ReadAllText(window.SchemePath + "丙-定码轮换.txt"));
			}
		}

		[Fact]
		public void TimesCalculator_FromTheEditor_PutsItsTimesIntoTheScheme()
		{
			using (Open())
			{
				AddScheme("乙", "定码轮换");
				// 计算倍投 in the editor opens the calculator on the scheme's plan.
				Call("method_39", "1,3,9");
				BTMain calculator = Get<BTMain>(window, "BT_Main");
				DataGridViewRow last = Get<EgvGridView>(calculator, "Egv_TimesList").Rows.Cast<DataGridViewRow>().Last();
				Assert.Equal(new object[] { "3", 9.0, "18", "26" }, last.Cells.Cast<DataGridViewCell>().Take(4).Select(c => c.Value));
				calculator.Invoke(new Action(() => Answer(() => typeof(BTMain).GetMethod("Btn_ImportScheme_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(calculator, new object[] { null, EventArgs.Empty }))));
				Assert.Equal(new[] { "1", "3", "9" }, Class11.scaccountData_0.SchemeDic["乙"].fnbase_0.BTPlanList);
				Assert.Contains("倍投计划=1,3,9", File.ReadAllText(window.SchemePath + "乙-定码轮换.txt"));
			}
		}

		[Fact]
		public void Schemes_ExportedToAFolder_ImportBackWithTheirTimesSchemes()
		{
			using (Open())
			{
				AddScheme("甲", "定码轮换");
				Class11.dictionary_15["倍投1"] = new GJBTScheme(new List<TimesScheme> { new TimesScheme(1) { Times = 3, YesAfter = 1, NoAfter = 1 } });
				string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "schemes-" + Guid.NewGuid().ToString("N"))).FullName + "\\";
				Call("ExportAllSchemes", folder);
				Call("method_149", false, folder + "GJBTScheme\\");
				Call("ClearAllSchemes");
				Assert.Empty(Class11.scaccountData_0.SchemeDic);
				Assert.Equal(1, Call("LoadSchemes", folder, false));
				Assert.Equal(1, Call("method_147", folder + "GJBTScheme\\"));
				Assert.Equal(SchemeCHType.DMLH, Class11.scaccountData_0.SchemeDic["甲"].FNCHType);
				Assert.Equal(3, Class11.dictionary_15["倍投1"].TimesSchemeList[0].Times);
			}
		}

		[Fact]
		public void TimesScheme_BatchArithmetic_SkipsZeroRowsWhenAsked()
		{
			using (Open())
			{
				Answer(() => Click("Ckb_AddBTFN_Click"), f => f.Controls.OfType<TextBox>().First().Text = "倍投2");
				List<TimesScheme> rows = Class11.dictionary_15["倍投2"].TimesSchemeList;
				rows.Clear();
				rows.Add(new TimesScheme(1) { Times = 3, YesAfter = 1, NoAfter = 2 });
				rows.Add(new TimesScheme(2) { Times = 0, YesAfter = 1, NoAfter = 1 });
				Get<ComboBox>(window, "Cbb_BTFNEdit").SelectedItem = "*";
				Get<NumericUpDown>(window, "Nm_BTFNEdit").Value = 4;
				Get<CheckBox>(window, "Ckb_BTFNEditSkip").Checked = true;
				Answer(() => Click("Ckb_BTFNEdit_Click"));
				Assert.Equal(new[] { 12, 0 }, rows.Select(r => r.Times));
				Get<ComboBox>(window, "Cbb_BTFNEdit").SelectedItem = "-";
				Get<NumericUpDown>(window, "Nm_BTFNEdit").Value = 20;
				Get<CheckBox>(window, "Ckb_BTFNEditSkip").Checked = false;
				Answer(() => Click("Ckb_BTFNEdit_Click"));
				Assert.Equal(new[] { 0, 0 }, rows.Select(r => r.Times));
				Answer(() => Click("Ckb_SaveTimes_Click"));
				Assert.True(File.Exists(AutoBetsWindow.BTFNPath + "倍投2.txt"));
			}
		}

		/// <summary>
		/// Draws of today, newest first, no two alike; each shows a 0 (the 固定取码 default trigger), and 万位 is pTops[i].
		/// </summary>
		private static List<OpenData> Draws(params int[] pTops)
		{
			DateTime day = DateTime.Today;
			return pTops.Select((top, i) =>
			{
				string code = top + "," + i + ",5,5,0";
				int number = pTops.Length - i;
				return new OpenData { Expect = day.ToString("yyyyMMdd") + "-" + number.ToString("0000"), Code = code, CodeList = code.Split(',').ToList(), Time = day.AddMinutes(number) };
			}).ToList();
		}

		private static void WaitFor(Thread pThread)
		{
			while (pThread.IsAlive)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
			Application.DoEvents();
		}

		[Fact]
		public void Statistics_ReplayTheSchemeOverTheDraws()
		{
			using (Open())
			{
				AddScheme("统计", "固定取码");
				// The default bets 1 2 3 on 万位: hits on the draws whose 万位 is 1 (newest first).
				Class11.list_0 = Draws(5, 5, 1, 5, 5, 1, 5, 5, 1, 5);
				Call("RefreshSchemeViews");
				Get<ComboBox>(window, "Cbb_LSFN").SelectedItem = "统计";
				Click("Btn_LSRefresh_Click");
				WaitFor(Class11.class24_0.thread_6);
				LSDataView ls = Get<List<LSDataView>>(window, "list_8").Single();
				Assert.Equal("2", ls.LGExpect);
				Assert.Equal("1,2,3", ls.Value);
				Get<ComboBox>(window, "Cbb_TJFN").SelectedItem = "统计";
				Get<TextBox>(window, "Txt_TJPrize").Text = "19.6";
				Click("Btn_TJRefresh_Click");
				WaitFor(Class11.class24_0.thread_7);
				TJDataView1 total = Get<List<TJDataView1>>(window, "tjdataList1").Last();
				Assert.Equal("合计", total.Date);
				Assert.Equal(new[] { 9, 3, 6 }, new[] { total.BetsCount, total.YesCount, total.NoCount });
				// A hit on the oldest draw replayed alone: there is no earlier streak, so that hit took one draw.
				Class11.list_0 = Draws(5, 5, 5, 5, 5, 5, 5, 5, 1, 5);
				Click("Btn_LSRefresh_Click");
				WaitFor(Class11.class24_0.thread_6);
				Assert.Equal("1", Get<List<LSDataView>>(window, "list_8").Single().PerExpect);
			}
		}
	}
}
