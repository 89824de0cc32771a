using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace IntelligentPlanning
{
	/// <summary>
	/// The window's handlers and helpers that its other partial files call or bind to Class11.
	/// </summary>
	public partial class AutoBetsWindow : Form
	{
		private static readonly MethodInfo PlanCloneMethod = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		/// <summary>
		/// 窗体加载: grids first, then the saved settings (line table, lotteries, tabs), then the
		/// current lottery and the server configuration. The change handlers run only afterwards.
		/// </summary>
		private void AutoBetsWindow_Load(object sender, EventArgs e)
		{
			// Once, as on Windows: Mono raises Load again when the window is shown after HideToTray made its handle anew
			// (ShowInTaskbar), which would reload the settings, switch the lottery (ending the bet loop) and start a second draw monitor.
			if (this.bool_0)
			{
				return;
			}
			this.Text = Class11.AppCnName + "V" + Class11.AppVer;
			this.string_1 = this.Text;
			Class11.LoadAppConfiguration();
			this.AppConfig();
			this.PreInitConfiguration();
			this.SetControlInfoByReg();
			this.InitConfiguration();
			this.ThreadLoadConfiguration();
			// The page shown first, as Tab_Main_SelectedIndexChanged keeps it (the bet panel refreshes while it is 自动投注).
			this.string_0 = this.Tab_Main.SelectedTab.Text;
			this.bool_0 = true;
		}

		/// <summary>
		/// F9 opens the profit/loss reconcile window (盈亏对账) over the running tasks.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.F9)
			{
				FrmReconcile.ShowWindow(this.dictionary_1);
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// 登录: the login button toggles login and logout through method_47.
		/// </summary>
		private async Task LoginAction()
		{
			await this.method_47();
		}

		/// <summary>
		/// Shows the captcha image the platform saved to VerifyCodeFile and returns the code the user
		/// types, "" when the dialog is cancelled or there is no image.
		/// </summary>
		private string method_3()
		{
			if (base.InvokeRequired)
			{
				return (string)base.Invoke(new Func<string>(this.method_3));
			}
			if (!File.Exists(AutoBetsWindow.VerifyCodeFile))
			{
				return "";
			}
			using (Form form = new Form())
			{
				// The image is read from bytes, so the file stays free for SaveErrorVerifyCode.
				Image image = Image.FromStream(new MemoryStream(File.ReadAllBytes(AutoBetsWindow.VerifyCodeFile)));
				PictureBox pictureBox = new PictureBox
				{
					Image = image,
					SizeMode = PictureBoxSizeMode.AutoSize,
					Location = new Point(10, 10)
				};
				TextBox textBox = new TextBox
				{
					Location = new Point(10, pictureBox.Bottom + 10),
					Width = Math.Max(image.Width, 120)
				};
				Button button = new Button
				{
					Text = "确定",
					DialogResult = DialogResult.OK,
					Location = new Point(10, textBox.Bottom + 10)
				};
				form.Text = "请输入验证码";
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.StartPosition = FormStartPosition.CenterParent;
				form.MinimizeBox = form.MaximizeBox = false;
				form.ClientSize = new Size(textBox.Width + 20, button.Bottom + 10);
				form.Controls.AddRange(new Control[] { pictureBox, textBox, button });
				form.AcceptButton = button;
				return form.ShowDialog(this) == DialogResult.OK ? textBox.Text.Trim() : "";
			}
		}

		/// <summary>
		/// Asks the platform's security question and returns the answer, "" when cancelled.
		/// </summary>
		private string method_4(string pQuestion)
		{
			if (base.InvokeRequired)
			{
				return (string)base.Invoke(new Func<string, string>(this.method_4), pQuestion);
			}
			return Class1.smethod_57(pQuestion, "", "");
		}

		/// <summary>
		/// Shows a message the platform side sends while it works off the UI thread.
		/// </summary>
		private void method_5(string pHint)
		{
			if (base.InvokeRequired)
			{
				base.BeginInvoke(new Action<string>(this.method_5), pHint);
				return;
			}
			Class1.smethod_55(pHint, true, MessageBoxIcon.Asterisk, "");
		}

		/// <summary>
		/// The share panels follow the account data, which the login state reloads.
		/// </summary>
		private void method_6()
		{
			this.UpdateBetsTypePanel();
			this.UpdateShareSchemePanel();
		}

		private void method_7(string pHint)
		{
			if (base.InvokeRequired)
			{
				base.BeginInvoke(new Action<string>(this.method_7), pHint);
				return;
			}
			this.Lbl_LoginHint.Text = pHint;
		}

		/// <summary>
		/// Closes the program on the account side's order (for example an unauthorized or stopped
		/// account): the reason is shown, settings and bet lists are saved, and the app exits.
		/// </summary>
		private void method_8(string pMessage)
		{
			if (base.InvokeRequired)
			{
				base.Invoke(new Action<string>(this.method_8), pMessage);
				return;
			}
			if (!string.IsNullOrEmpty(pMessage))
			{
				Class1.smethod_55(pMessage, true, MessageBoxIcon.Asterisk, "");
			}
			this.ExitApplication(false, true);
		}

		/// <summary>
		/// A login that ended without success unlocks the login controls and shows why.
		/// </summary>
		private void method_12(string pHint)
		{
			if (base.InvokeRequired)
			{
				base.BeginInvoke(new Action<string>(this.method_12), pHint);
				return;
			}
			this.method_58(false, pHint);
		}

		/// <summary>
		/// The cancel button of the loading window sets the same cancel flag as the login cancel.
		/// </summary>
		private void method_28(object sender, EventArgs e)
		{
			Class11.bool_5 = true;
		}

		/// <summary>
		/// Splits a plan into one view row per group (GetPerZuKey) of its numbers, each with its own
		/// ZuKey, ZuKeyDic and gain. With a total, the win and loss streaks per scheme and group are
		/// counted in it and each row shows them as of its period.
		/// </summary>
		private void method_74(ConfigurationStatus.SCPlan plan, List<ConfigurationStatus.SCPlan> viewList, ConfigurationStatus.BetsFNTotal total = null)
		{
			Dictionary<string, Dictionary<string, List<string>>> groups = plan.Dictionary_0;
			if (groups.Count == 0)
			{
				groups["0"] = new Dictionary<string, List<string>>();
			}
			foreach (KeyValuePair<string, Dictionary<string, List<string>>> group in groups)
			{
				ConfigurationStatus.SCPlan view = (ConfigurationStatus.SCPlan)PlanCloneMethod.Invoke(plan, null);
				view.ZuKey = group.Key;
				view.ZuKeyDic = group.Value;
				if (groups.Count > 1)
				{
					double gain = 0.0;
					foreach (string zuKey in group.Value.Keys)
					{
						double value;
						if (plan.FNAutoGainDic.TryGetValue(zuKey, out value))
						{
							gain += value;
						}
					}
					view.Gain = gain;
				}
				string key = plan.FNName + "|" + group.Key;
				if (total != null && !plan.IsCancel && !plan.CheckPlanIsWait() && !plan.CheckPlanStringIsNoOpen())
				{
					// A group counts as won unless one of its keys settled as a miss.
					bool isWin = plan.CheckPlanStringIsWIn();
					foreach (string zuKey in group.Value.Keys)
					{
						if (plan.FNAutoStateDic.ContainsKey(zuKey))
						{
							isWin = !plan.FNAutoIsError(zuKey);
							if (!isWin)
							{
								break;
							}
						}
					}
					Dictionary<string, int> count = isWin ? total.LZDic : total.LGDic;
					Dictionary<string, int> max = isWin ? total.LZMaxDic : total.LGMaxDic;
					(isWin ? total.LGDic : total.LZDic)[key] = 0;
					count[key] = (count.ContainsKey(key) ? count[key] : 0) + 1;
					if (!max.ContainsKey(key) || max[key] < count[key])
					{
						max[key] = count[key];
					}
				}
				if (total != null)
				{
					total.LGDic.TryGetValue(key, out view.FNLG);
					total.LGMaxDic.TryGetValue(key, out view.FNLGMax);
					total.LZDic.TryGetValue(key, out view.FNLZ);
					total.LZMaxDic.TryGetValue(key, out view.FNLZMax);
				}
				viewList.Add(view);
			}
		}

		/// <summary>
		/// 倍投配置: the arithmetic of the multiplier batch edit starts at its first operator.
		/// </summary>
		private void InitBTFNConfiguration()
		{
			if (this.Cbb_BTFNEdit.Items.Count > 0 && this.Cbb_BTFNEdit.SelectedIndex == -1)
			{
				this.Cbb_BTFNEdit.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// 秒投验证: the simulation starts in real betting with an empty verify range.
		/// </summary>
		private void InitMNYZ()
		{
			if (this.Cbb_MNBets.Items.Count > 0 && this.Cbb_MNBets.SelectedIndex == -1)
			{
				this.Cbb_MNBets.SelectedIndex = 0;
			}
			this.ClearMNYZControl();
		}

		/// <summary>
		/// 输赢过滤: the grids of the recent and the ranged win/loss statistics.
		/// </summary>
		private void InitFN_BT_QS()
		{
			this.method_124();
			this.initTJControl1();
			this.initTJControl2();
			if (this.Cbb_TJPrize.Items.Count > 0 && this.Cbb_TJPrize.SelectedIndex == -1)
			{
				this.Cbb_TJPrize.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// 右侧操作区控件: the platform line list and the list of pages that can be shown.
		/// </summary>
		private void InitRightAreaControl()
		{
			this.method_63();
			this.method_158();
		}

		/// <summary>
		/// 趣味投注: the stop type of the timed stop starts at "停止投注".
		/// </summary>
		private void InitLongBet()
		{
			if (this.Cbb_BetsEndType.Items.Count > 0 && this.Cbb_BetsEndType.SelectedIndex == -1)
			{
				this.Cbb_BetsEndType.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// 初始化控件 of the current lottery: its play list.
		/// </summary>
		private void InitCBB()
		{
			this.method_107();
		}

		/// <summary>
		/// Starts (true) or stops (false) the auto betting on schedule, without the hint dialogs.
		/// </summary>
		private void ThreadSetBet(bool pStart)
		{
			if (this.GetAutoBets("").PlanRun != pStart)
			{
				this.ToggleAutoBets(false);
			}
		}

		/// <summary>
		/// The balance of the newly chosen type is reloaded by the caller; until then it shows as
		/// loading.
		/// </summary>
		private void ThreadSetBalanceType(bool pShowLoading)
		{
			if (pShowLoading)
			{
				this.ShowBalanceLoading();
			}
		}

		/// <summary>
		/// The user's close goes through the program's own exit (asked, settings saved, bet loop ended);
		/// with 关闭时最小化 it hides the window to the tray instead.
		/// </summary>
		private void AutoBetsWindow_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				if (Ckb_CloseMin.Checked)
				{
					HideToTray();
				}
				else
				{
					ExitApplication(true, true);
				}
			}
		}

		/// <summary>
		/// Asks the draw thread for the longer history; LoadDataList reports and clears it.
		/// </summary>
		private void SetIsDownMore(bool pIsDownMore)
		{
			Class11.bool_16 = pIsDownMore;
		}

		/// <summary>
		/// Imported draw lines ("codes\texpect"). Once logged in, the draw monitor hands them on after
		/// the platform's draws, newest first, and LoadDataList then reports the count and enables the
		/// import button again.
		/// </summary>
		private List<string> ImportOpenData
		{
			set
			{
				Class11.bool_17 = true;
				Class11.class24_0.class14_0.ImportList = value.OrderByDescending(t => t.Split('\t')[1], StringComparer.Ordinal).ToList();
			}
		}

		/// <summary>
		/// Seconds left on the countdown to the next draw.
		/// </summary>
		private int RemainSecNow()
		{
			return (int)Class11.dateTime_0.TimeOfDay.TotalSeconds;
		}

		/// <summary>
		/// Test runs only: moves on to the next queued batch when it is for the current lottery,
		/// otherwise switches the lottery to the one the batch names.
		/// </summary>
		private void TryAdvanceBatch(ConfigurationStatus.AutoBets autoBets_0)
		{
			if (this._batchAdvancing || this._autoSwitching)
			{
				return;
			}
			this._batchAdvancing = true;
			try
			{
				DirectoryInfo next = BatchQueue.Peek();
				if (next == null)
				{
					if (!this._batchDoneLogged)
					{
						this._batchDoneLogged = true;
						ProgressBoard.Event("批次佇列已空");
					}
					return;
				}
				string lotteryName = "";
				string lotteryType = "";
				try
				{
					lotteryName = Class11.configurationStatus_0.Lottery.Name;
					lotteryType = Class11.configurationStatus_0.Lottery.Type.ToString();
				}
				catch
				{
				}
				if (BatchQueue.MatchesLottery(next.Name, lotteryName, lotteryType))
				{
					base.Invoke(new Action(() => this.AdvanceBatchUi(autoBets_0, next)));
				}
				else
				{
					this._autoSwitching = true;
					ProgressBoard.AutoPilotBusy = true;
					base.BeginInvoke(new Action(() => this.BeginAutoSwitch(next.Name)));
				}
			}
			finally
			{
				this._batchAdvancing = false;
			}
		}

		/// <summary>
		/// A click in the content column of the plan list opens the plan's content like a
		/// double-click.
		/// </summary>
		private void PlanContentColumn_Click(object sender, DataGridViewCellEventArgs e)
		{
			this.Egv_PlanList_CellMouseDoubleClick(sender, new DataGridViewCellMouseEventArgs(e.ColumnIndex, e.RowIndex, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
		}

		/// <summary>
		/// The file picker of the draw import.
		/// </summary>
		private static class FileDialogs
		{
			public static bool SelectOpenFile(ref string pFilePath, string pFilter)
			{
				using (OpenFileDialog dialog = new OpenFileDialog())
				{
					dialog.Filter = pFilter;
					if (dialog.ShowDialog() != DialogResult.OK)
					{
						return false;
					}
					pFilePath = dialog.FileName;
					return true;
				}
			}
		}
	}
}
