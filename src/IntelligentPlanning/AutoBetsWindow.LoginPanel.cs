/*
 * Runs the login panel of the main form. The login button handler method_47 either logs in or logs
 * out, depending on PTLoginStatus. Logging in validates the ID, password and platform, copies them
 * into the shared account data in Class11, picks a line and refreshes data. Logging out saves
 * plans, stops auto bets and blanks the expect labels. method_59 loads the encrypted platform line
 * table, either from disk or by download, into dictionary_0, fills the platform and lottery
 * combos, and rebuilds Class11.configurationStatus_0; method_60 writes the table back, and the add
 * and delete line handlers edit the table and the active platform's LineList together. method_53
 * and method_54 turn an auto-bet status into label text and colours.
 */
using IntelligentPlanning.CustomControls;
using IntelligentPlanning.Properties;
using Microsoft.VisualBasic.Devices;
using Microsoft.VisualBasic.FileIO;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Media;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Web;
using System.Windows.Forms;

namespace IntelligentPlanning
{
	public partial class AutoBetsWindow : System.Windows.Forms.Form
	{
		/// <summary>
		/// Acts as a toggle: when PTLoginStatus is false it runs the login path, otherwise the
		/// logout path. No await appears in the body, so the method runs to completion on the
		/// calling thread.
		/// </summary>
		private async System.Threading.Tasks.Task method_47()
		{
			// method_58(true) sets IsLoginRun, so a second click while a login is in progress
			// returns here and does nothing.
			if (Class11.ptbase_0.IsLoginRun)
			{
				return;
			}
			if (!Class11.ptbase_0.PTLoginStatus)
			{
				// Only an exact empty string is rejected; a field holding spaces passes this
				// check.
				if (this.Txt_ID.Text == "")
				{
					Class1.smethod_55("输入账号不能为空！", true, System.Windows.Forms.MessageBoxIcon.Asterisk, "");
					this.Txt_ID.Focus();
					return;
				}
				if (this.Txt_PW.Text == "")
				{
					Class1.smethod_55("输入密码不能为空！", true, System.Windows.Forms.MessageBoxIcon.Asterisk, "");
					this.Txt_PW.Focus();
					return;
				}
				// The platform name is checked against the loaded line table only when
				// Class11.IsCXGGJMode() holds. Otherwise free text in the combo is accepted.
				if (Class11.IsCXGGJMode() && !this.dictionary_0.ContainsKey(this.Cbb_LoginPT.Text))
				{
					Class1.smethod_55("平台名称输入错误！", true, System.Windows.Forms.MessageBoxIcon.Asterisk, "");
					this.Cbb_LoginPT.Focus();
					return;
				}
				// Marks the login as running before the credentials are copied. From here on the
				// login button is disabled and the refresh button acts as a cancel button.
				this.method_58(true, "");
				// The typed ID is stored as both ID and PTID; UserID is set from PTID further
				// down.
				Class11.scaccountData_0.ID = this.Txt_ID.Text;
				Class11.scaccountData_0.PTID = this.Txt_ID.Text;
				Class11.scaccountData_0.PTPW = this.Txt_PW.Text;
				Class11.scaccountData_0.PTName = this.Cbb_LoginPT.Text;
				// string_2 holds the current platform name used by the registry save and by
				// method_59. Any failure while saving is swallowed so that the login still goes
				// ahead.
				try
				{
					this.string_2 = this.Cbb_LoginPT.Text;
					this.SavePTInfoByReg();
				}
				catch
				{
				}
				// IsLoadBets is set back to true on logout, so plan files are loaded and settled
				// once per login and the flag is then cleared.
				if (Class11.ptbase_0.IsLoadBets)
				{
					this.LoadPlanFiles();
					this.SettlePlans();
					Class11.ptbase_0.IsLoadBets = false;
				}
				Class11.ptbase_0.UserID = Class11.scaccountData_0.PTID;
				// A LineIndex of -1 means no line was chosen yet, so the row selected in the line
				// grid is used, else the first line (the hidden grid has no selection).
				if (Class11.ptbase_0.LineIndex == -1)
				{
					Class11.ptbase_0.LineIndex = this.getLineSelectIndex() ?? 0;
				}
				Class11.ptbase_0.LoginUrl = Class11.ptbase_0.GetLine();
				this.method_68();
				// The share code is read with an empty default. When one is present, its encrypted
				// follow key is cached under that code; logout replaces the whole dictionary with
				// an empty one.
				string shareCode = Class1.smethod_10(this.string_6, "ShareCode", "");
				if (!string.IsNullOrEmpty(shareCode))
				{
					string cjEncrypt = Class21.getCJEncrypt(ConfigurationStatus.ShareBets.GetDecodeShareCode(shareCode));
					Class11.scaccountData_0.CJEncryptFollowDic[shareCode] = cjEncrypt;
				}
				this.method_147(BTFNPath);
				this.method_151();
				// Invoke runs method_3 on the UI thread and blocks until it returns, so
				// RefreshNewData starts only after it.
				this.Invoke(new System.Threading.ThreadStart(() =>
				{
					Class11.class24_0.class14_0.method_3();
				}));
                this.RefreshNewData();
                // For these result-style lottery groups, combined betting is hidden and unchecked.
                // For other groups it is shown only when the platform supports it, and is
                // otherwise left as method_59 set it.
                if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown || Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.LuckyHash || Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.LuckyBaccarat || Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.LuckyDragonTiger || Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.TailBigSmall || Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.TailSingleDouble || Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.SumSingleDouble || Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.Lucky28)
				{
					this.Ckb_CombinaBets.Visible = false;
					this.Ckb_CombinaBets.Checked = false;
				}
				else
				{
                    if (Class11.ptbase_0.IsCombinaBets)
					{
						this.Ckb_CombinaBets.Visible = true;
					}
				}
				// Both flags are raised only for platforms that use IsHTLoginMain and have not
				// loaded a web login.
				if (Class11.ptbase_0.IsHTLoginMain && !Class11.ptbase_0.IsLoadWebLogin)
				{
					Class11.ptbase_0.AnalysisVerifyCode = true;
					Class11.ptbase_0.LoginMain = true;
				}
			}
			else
			{
				// Logout path: the balance type state and the combo items are cleared first. A
				// failure while clearing the combo is ignored.
				AppStatus.BalanceType = "";
				AppStatus.BalanceTypeDic = new System.Collections.Generic.Dictionary<string, string>();
				try
				{
					this.Cbb_BalanceType.Items.Clear();
				}
				catch
				{
				}
				Class11.bool_12 = false;
				Class11.ptbase_0.PTLoginStatus = false;
				// Setting IsLoadBets here makes the next login reload and settle the plan files.
				Class11.ptbase_0.IsLoadBets = true;
				this.RefreshPTLogin();
				// Plans are saved before the auto bets are stopped and before dictionary_1 and
				// list_11 are cleared, so the saved files reflect the state at the moment of
				// logout.
				this.SavePlanFiles(true);
				// Interlocked makes the increment atomic when other threads also touch the
				// counter.
				System.Threading.Interlocked.Increment(ref this.planViewGeneration);
				this.StopAllAutoBets();
				this.dictionary_1.Clear();
				this.list_11.Clear();
				Class11.ptbase_0.DefaultOption();
				Class11.class24_0.class14_0.method_448();
				this.method_96(true);
				this.method_68();
                // The main tab stays disabled until the next login. The expect fields and labels
                // below are blanked so that no draw data from the old session stays on screen.
                this.Tab_Main.Enabled = false;
				this.ClearExpectState();
				Class11.class24_0.class14_0.ptbase_0.Expect = string.Empty;
				Class11.class24_0.class14_0.ptbase_0.ExpectID = string.Empty;
				this.Lbl_CurrentExpect.Text = string.Empty;
                this.Lbl_CurrentCode1.Text = string.Empty;
                this.Lbl_CurrentCode2.Text = string.Empty;
                this.Lbl_CurrentCode3.Text = string.Empty;
                this.Lbl_CurrentCode4.Text = string.Empty;
                this.Lbl_CurrentCode5.Text = string.Empty;
				this.Lbl_NextExpect.Text = string.Empty;
				Class11.scaccountData_0.CJEncryptFollowDic = new System.Collections.Generic.Dictionary<string, string>();
				this.Pnl_CurrentCode.Visible = false;
                this.Pnl_CurrentOpenCode.Visible = false;
                this.Pnl_CurrentCode2.Visible = false;
				this.method_147(BTFNPath);
				this.method_151();
			}
		}

		/// <summary>
		/// Stores the checkbox state in Class11.bool_18 and then reloads the platform table. The
		/// empty argument makes method_59 choose the platform again from the saved value.
		/// </summary>
		private void Ckb_TJPT_CheckedChanged(object sender, System.EventArgs e)
		{
			Class11.bool_18 = this.Ckb_TJPT.Checked;
			this.method_59("");
		}

		private void Ckb_GFCP_CheckedChanged(object sender, System.EventArgs e)
		{
			this.method_49();
		}

		/// <summary>
		/// Filters the full lottery list for the lottery combo and keeps the original order. When
		/// Ckb_GFCP is checked, only names contained in Class11.list_5 remain. For example,
		/// lotteryNames [A, B, C] with list_5 holding only B gives [B]; when the box is unchecked,
		/// all three are kept.
		/// </summary>
		private void method_49()
		{
			bool officialOnly = this.Ckb_GFCP.Checked;
			System.Collections.Generic.List<string> lotteries = new System.Collections.Generic.List<string>();
			foreach (string lottery in this.lotteryNames)
			{
				if (!officialOnly || Class11.list_5.Contains(lottery))
				{
					lotteries.Add(lottery);
				}
			}
			Class1.smethod_386(this.Cbb_Lottery, lotteries);
		}

		private void Ckb_XYPT_Click(object sender, System.EventArgs e)
		{
		}

		private void Ckb_HMBG_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The caption decides the action. "刷新" refreshes both prize and account data. "取消", the
		/// caption method_58 sets while logging in, only sets Class11.bool_5. Any other caption
		/// does nothing.
		/// </summary>
		private void Ckb_RefreshUser_Click(object sender, System.EventArgs e)
		{
			string caption = this.Ckb_RefreshUser.Text;
			if (caption == "刷新")
			{
				this.method_50(true);
				return;
			}
			if (caption == "取消")
			{
				Class11.bool_5 = true;
			}
		}

		/// <summary>
		/// Flips the ID label's visibility and swaps the caption between the two states; any other
		/// caption leaves both unchanged.
		/// </summary>
		private void Ckb_ShowHideUser_Click(object sender, System.EventArgs e)
		{
			string caption = this.Ckb_ShowHideUser.Text;
			if (caption == "隐藏")
			{
				this.Lbl_IDValue.Visible = false;
				this.Ckb_ShowHideUser.Text = "显示";
				return;
			}
			if (caption == "显示")
			{
				this.Lbl_IDValue.Visible = true;
				this.Ckb_ShowHideUser.Text = "隐藏";
			}
		}

		/// <summary>
		/// The prize refresh always runs; the account and balance refresh runs only when
		/// refreshAccount is true.
		/// </summary>
		private void method_50(bool refreshAccount)
		{
			this.TJRefereshPrize();
			if (refreshAccount)
			{
				this.method_51();
			}
		}

		/// <summary>
		/// GetAccountsMem fills Class11.scaccountData_0 for the current lottery type, then
		/// bankRefreshDelegate_1 is invoked on the UI thread to show the result.
		/// </summary>
		private void method_51()
		{
			Class11.ptbase_0.GetAccountsMem(Class11.configurationStatus_0.Lottery.Type, Class11.scaccountData_0);
			this.Invoke(Class11.bankRefreshDelegate_1);
		}

		/// <summary>
		/// A balance of -1.0 is treated as "no value yet". For the sund_0 platform a placeholder
		/// text is shown; for other platforms the label keeps its old text. Any other value, for
		/// example 12.5, is formatted by smethod_254.
		/// </summary>
		private void method_52()
		{
			double balance = Class11.scaccountData_0.BankBalance;
			if (Class11.ptbase_0 == Class11.sund_0 && balance == -1.0)
			{
				this.Lbl_BankBalanceValue.Text = "投注之后显示余额";
			}
			else if (balance != -1.0)
			{
				this.Lbl_BankBalanceValue.Text = Class1.smethod_254(Class11.scaccountData_0.BankBalance, true);
			}
		}

		/// <summary>
		/// Chooses one status line by priority. A real ErrorState, meaning neither "" nor "无",
		/// comes first, then a platform reply in PTState, then a running plan that placed zero
		/// bets, then "无". The ErrorState is sent to the web log first, and logging errors are
		/// ignored.
		/// </summary>
		private void method_53(ConfigurationStatus.AutoBets autoBets)
		{
			try
			{
				WebLog.WebLogAgent.State("停投原因", (autoBets.ErrorState != "" && autoBets.ErrorState != "无") ? autoBets.ErrorState : "");
			}
			catch { }
			if (autoBets.ErrorState != "" && autoBets.ErrorState != "无")
			{
				Lbl_BetsValue.Text = string.Format("{0}{1}", "投注失败-", autoBets.ErrorState);
				this.Lbl_BetsValue.ForeColor = Class11.GetForeColor();
			}
			else if (autoBets.PTState != "")
			{
				// vmethod_3 maps the raw platform reply to a display state.
				string state = Class11.ptbase_0.vmethod_3(autoBets.PTState);
				// When the server message couldn't be classified into one of the known
				// states, the lookup returns "". Show a friendly marker and log the
				// server message so the keyword list can grow.
				if (string.IsNullOrEmpty(state))
				{
					WebLog.WebLogAgent.Warn("发生未知错误, autoBets_0.PTState: " + autoBets.PTState);
					state = "未知错误";
				}
				// Any state without the success text gets a failure prefix, for example "X"
				// becomes "投注失败-X". With Expect "123", the ticker then shows "第123期投注失败-X".
				if (!state.Contains("投注成功"))
				{
					state = "投注失败-" + state;
				}
				// Surface bet failures through the notice ticker.
				if (!state.Contains("投注成功"))
				{
					// The warning is stored in AppStatus.WarnMessage even if setting the ticker
					// control throws.
					string tickerText = string.IsNullOrEmpty(autoBets.Expect)
						? state
						: "第" + autoBets.Expect + "期" + state;
					AppStatus.WarnMessage = tickerText;
					try
					{
						Sct_Notice.ScrollText = tickerText;
						Sct_Notice.ForeColor = System.Drawing.Color.Red;
					}
					catch { }
				}
				Lbl_BetsValue.Text = state;
				// The colour follows CheckReturn on the raw reply, not the mapped text. True gives
				// the smethod_1 colour, false gives GetForeColor.
				Lbl_BetsValue.ForeColor = Class11.ptbase_0.CheckReturn(autoBets.PTState, false) ? Class11.smethod_1() : Class11.GetForeColor();
			}
			else if (autoBets.PlanRun && autoBets.BetsNumber == 0)
			{
				Lbl_BetsValue.Text = autoBets.Expect + "期没有符合条件的投注";
				Lbl_BetsValue.ForeColor = Class11.GetForeColor();
			}
            else
            {
                Lbl_BetsValue.Text = "无";
                Lbl_BetsValue.ForeColor = Class11.color_2;
            }
        }

		/// <summary>
		/// Builds the share-bets hint. The label is cleared when there is no share info, when the
		/// type is FNBets, or when the plan is not running. For a running plan with a type other
		/// than the send or follow types handled below, the label keeps its previous text.
		/// </summary>
		private void method_54(ConfigurationStatus.AutoBets autoBets)
		{
			System.Windows.Forms.Label label = this.Lbl_ShareBetsHint;
			if (autoBets.ShareBetsInfo == null || autoBets.ShareBetsInfo.BetsTypeInfo == ConfigurationStatus.BetsType.FNBets)
			{
				label.Text = "";
				return;
			}
			if (autoBets.PlanRun)
			{
				string expect = autoBets.Expect;
				// Send mode: once a count is recorded for this expect, the success count is shown.
				// Before that, the hint shows, in order, that the send list is empty, any
				// SendErrorHint, or the number of plans being uploaded.
				if (autoBets.ShareBetsInfo.BetsTypeInfo == ConfigurationStatus.BetsType.SendBets)
				{
					if (!autoBets.ShareBetsInfo.SendPlanCountDic.ContainsKey(expect))
					{
						if (autoBets.ShareBetsInfo.SendPlanList.Count == 0)
						{
							label.Text = autoBets.Expect + "期没有成功共享的投注计划";
							label.ForeColor = Class11.GetForeColor();
							return;
						}
						if (autoBets.ShareBetsInfo.SendErrorHint != "")
						{
							label.Text = autoBets.ShareBetsInfo.SendErrorHint;
							label.ForeColor = Class11.GetForeColor();
							return;
						}
						label.Text = string.Format("{0}期正在上传【{1}】条投注计划", autoBets.Expect, autoBets.ShareBetsInfo.SendPlanList.Count);
						label.ForeColor = Class11.GetForeColor();
						return;
					}
					else
					{
					int sendCount = autoBets.ShareBetsInfo.SendPlanCountDic[expect];
					label.Text = string.Format("{0}期成功共享【{1}】条投注计划", autoBets.Expect, sendCount);
					label.ForeColor = Class11.smethod_1();
					return;
					}
				}
				// The two const types differ from FollowBets only in the source tag added to the
				// text; FollowBets uses an empty tag.
				if (autoBets.ShareBetsInfo.BetsTypeInfo == ConfigurationStatus.BetsType.FollowBets || autoBets.ShareBetsInfo.BetsTypeInfo == ConfigurationStatus.BetsType.const_3 || autoBets.ShareBetsInfo.BetsTypeInfo == ConfigurationStatus.BetsType.const_4)
				{
					string source = "";
					if (autoBets.ShareBetsInfo.BetsTypeInfo == ConfigurationStatus.BetsType.const_3)
					{
						source = "【方案排行】";
					}
					else if (autoBets.ShareBetsInfo.BetsTypeInfo == ConfigurationStatus.BetsType.const_4)
					{
						source = "【方案大师】";
					}
					if (!autoBets.ShareBetsInfo.FollowPlanCountDic.ContainsKey(expect))
					{
						// With an empty follow list, FollowErrorHint is shown exactly as stored,
						// which may be an empty string.
						if (autoBets.ShareBetsInfo.FollowPlanList.Count == 0)
						{
							label.Text = autoBets.ShareBetsInfo.FollowErrorHint;
							label.ForeColor = Class11.GetForeColor();
							return;
						}
						label.Text = string.Format("{0}期正在跟随{1}【{2}】条计划投注", autoBets.Expect, source, autoBets.ShareBetsInfo.FollowPlanList.Count);
						label.ForeColor = Class11.GetForeColor();
						return;
					}
					else
					{
					int followCount = autoBets.ShareBetsInfo.FollowPlanCountDic[expect];
					label.Text = string.Format("{0}期成功跟随{1}【{2}】条投注计划", autoBets.Expect, source, followCount);
					label.ForeColor = Class11.smethod_1();
					return;
					}
				}
			}
			else
			{
				label.Text = "";
			}
		}

		private void Ckb_PWPaste_Click(object sender, System.EventArgs e)
		{
			// Passes the password box to smethod_180; nothing else happens here.
			Class1.smethod_180(this.Txt_PW);
		}

		private void Ckb_PWClear_Click(object sender, System.EventArgs e)
		{
			this.Txt_PW.Text = "";
			this.Txt_PW.Focus();
		}

		/// <summary>
		/// Switches the panel between the logging-in and the idle state. While logging in, the
		/// refresh panel is disabled and the refresh button becomes the cancel button. When leaving
		/// that state, hint is shown and the login button is enabled again. The refresh panel and
		/// button are reset only if the login did not succeed.
		/// </summary>
		private void method_58(bool isLoggingIn, string hint = "")
		{
			Class11.ptbase_0.IsLoginRun = isLoggingIn;
			this.Ckb_Login.Enabled = !isLoggingIn;
			this.Lbl_LoginHint.Text = (isLoggingIn ? "正在登录中..." : hint);
			if (isLoggingIn)
			{
				this.Pnl_RrfreshPT.Enabled = false;
				this.Ckb_RefreshUser.Text = "取消";
				this.Ckb_RefreshUser.Image = Resources.CancelRound;
				this.Ckb_RefreshUser.Visible = true;
				return;
			}
			if (!Class11.ptbase_0.PTLoginStatus)
			{
				this.Pnl_RrfreshPT.Enabled = true;
				this.Ckb_RefreshUser.Visible = false;
			}
		}

		/// <summary>
		/// Loads the line table from the encrypted file at smethod_20. If the file is missing, or
		/// decrypts to an empty string, a fresh copy is downloaded from smethod_18. The
		/// still-encrypted download is saved to disk and then decrypted, so the file always holds
		/// ciphertext, matching what method_60 writes.
		/// </summary>
		private void method_59(string ptName = "")
		{
			string linePath = Class11.smethod_20();
			string lineData = "";
			if (System.IO.File.Exists(linePath))
			{
				lineData = Class1.smethod_40(linePath);
				lineData = Class1.Decrypt(lineData, AppInfo.PtKey);
				if (string.IsNullOrEmpty(lineData))
				{
					System.IO.File.Delete(linePath);
					lineData = HttpHelper.GetWebData(Class11.smethod_18(""), "");
					Class1.smethod_49(linePath, lineData);
					lineData = Class1.Decrypt(lineData, AppInfo.PtKey);
				}
			}
			else
			{
				lineData = HttpHelper.GetWebData(Class11.smethod_18(""), "");
				Class1.smethod_49(linePath, lineData);
				lineData = Class1.Decrypt(lineData, AppInfo.PtKey);
			}
			// smethod_315 fills dictionary_0 through ref and returns the platform names offered in
			// the combo.
			var ptNames = Class1.smethod_315(ref this.dictionary_0, lineData);
			// Saves the settings of the platform that was current before the combo is refilled.
			if (this.string_2 != "")
			{
				this.SavePTInfoByReg();
			}
			if (ptName == "")
			{
				// Platforms are filtered by login count only while Class11.dictionary_10 is empty.
				// Later calls reuse the filled dictionary and remove nothing here. The loop runs
				// backwards so that RemoveAt does not skip entries. For example, with
				// HidePTLoginCount 0, a platform with no recorded count gets 0 and is removed.
				if (Class11.scaccountData_0.Configuration.PTLoginCountSort)
				{
					if (Class11.dictionary_10.Count == 0)
					{
						Class11.dictionary_10 = Class21.smethod_48();
						for (int i = ptNames.Count - 1; i >= 0; i--)
						{
							string countedName = ptNames[i];
							if (!Class11.dictionary_10.ContainsKey(countedName))
							{
								Class11.dictionary_10[countedName] = 0;
							}
							if (Class11.dictionary_10[countedName] <= Class11.scaccountData_0.Configuration.HidePTLoginCount)
							{
								ptNames.RemoveAt(i);
							}
						}
					}
					this.method_69(ptNames);
				}
				Class1.smethod_386(this.Cbb_LoginPT, ptNames);
				// Preference order for the selected platform: a pending string_4, which is used
				// once and then cleared, then the saved "PTNameValue". A name missing from the
				// list falls back to the first combo item, or to "" when the combo is empty.
				ptName = Class1.smethod_10(this.string_6, "PTNameValue", "");
				if (this.string_4 != "")
				{
					ptName = this.string_4;
					this.string_4 = "";
				}
				if (ptName == "" || !ptNames.Contains(ptName))
				{
					ptName = this.Cbb_LoginPT.Items.Count > 0 ? this.Cbb_LoginPT.Items[0]?.ToString() : "";
				}
				Class1.smethod_385(this.Cbb_LoginPT, ptName);
				this.string_2 = ptName;
			}
			else
			{
				// A non-empty ptName is not used for the selection itself; the current combo text
				// becomes the platform.
				this.string_2 = this.Cbb_LoginPT.Text;
			}
			this.SetPTInfoByReg();
			this.Cbb_Lottery.Items.Clear();
			System.Collections.Generic.List<string> lotteryList = new System.Collections.Generic.List<string>();
			// The configured list is used only when it has entries; otherwise lotteryList stays
			// empty.
			if (Class11.scaccountData_0.Configuration.LotteryList?.Count() > 0)
			{
				lotteryList = Class11.scaccountData_0.Configuration.LotteryList;
			}
            // The JSON round-trip gives a separate list to enumerate, so removing from lotteryList
            // inside ForEach does not change the list being walked. Names that are not members of
            // LotteryType are dropped.
            var lotteryCopy = JsonConvert.DeserializeObject<System.Collections.Generic.List<string>>(JsonConvert.SerializeObject(lotteryList));
			lotteryCopy.ForEach(delegate(string t)
			{
				if (!Enum.IsDefined(typeof(ConfigurationStatus.LotteryType), t))
				{
					lotteryList.Remove(t);
				}
			});
			this.method_64();
			// When the account data binds an ID to this platform's PTID, that ID is filled in and
			// locked, and a hint is shown.
			if (Class11.scaccountData_0.Dictionary_0.ContainsKey(Class11.ptbase_0.PTID))
			{
				string boundId = Class11.scaccountData_0.Dictionary_0[Class11.ptbase_0.PTID];
				this.Txt_ID.Text = boundId;
				this.Txt_ID.ReadOnly = true;
				this.Lbl_IDHint.Visible = true;
			}
			else
			{
				this.Txt_ID.ReadOnly = false;
				this.Lbl_IDHint.Visible = false;
			}
			// For the sund_0 platform the password field is relabelled as a token field, with an
			// error-provider hint and the paste and clear buttons. Other platforms get the normal
			// label and lose the hint and the buttons.
			if (Class11.ptbase_0 == Class11.sund_0)
			{
				this.Lbl_PW.Text = "挂机令牌：";
				string errorString = "先去平台申请挂机令牌，以后就可以直接使用挂机";
				Class1.smethod_142(this.errorProvider_0, this.Lbl_PW, errorString);
				System.Windows.Forms.CheckBox pasteButton = this.Ckb_PWPaste;
				this.Ckb_PWClear.Visible = true;
				pasteButton.Visible = true;
			}
			else
			{
				this.Lbl_PW.Text = "会员密码：";
				Class1.smethod_142(this.errorProvider_0, this.Lbl_PW, "");
				System.Windows.Forms.CheckBox pasteButton2 = this.Ckb_PWPaste;
				this.Ckb_PWClear.Visible = false;
				pasteButton2.Visible = false;
			}
			this.Ckb_CombinaBets.Visible = Class11.ptbase_0.IsCombinaBets;
            // Capture mode forces combined betting off and locks the bet time at 2. Otherwise
            // combined betting is checked and enabled when the platform supports it.
            if (CaptureLog.Enabled) { this.Ckb_CombinaBets.Checked = false; this.Ckb_CombinaBets.Enabled = false; this.Nm_BetsTime.Value = new decimal(2); this.Nm_BetsTime.Enabled = false; }
            else if (Class11.ptbase_0.IsCombinaBets) { this.Ckb_CombinaBets.Checked = true; this.Ckb_CombinaBets.Enabled = true; }
			if (Class11.scaccountData_0.Configuration.SkipLotteryNameList.Count > 0)
			{
				foreach (string skipName in Class11.scaccountData_0.Configuration.SkipLotteryNameList)
				{
					// Skipped names are removed before the configuration is built, so they never
					// reach LotteryDic or the lottery combo.
					lotteryList.Remove(skipName);
				}
			}
			// Replaces the shared configuration. The capture report below reads its LotteryDic, so
			// it has to come after this line.
			Class11.configurationStatus_0 = new ConfigurationStatus(lotteryList);
			// ---- 待測彩種 (Wanted lottery session) ----
			// In capture mode, list the wanted lotteries and how they resolve on this
			// platform; with an empty queue, dump the platform's lottery list instead.
			try
			{
				if (CaptureLog.Enabled)
				{
					// Each wanted tag is matched first as a LotteryDic key, then as a
					// case-insensitive substring of a lottery name. The first name hit in
					// dictionary order wins. Lookup errors are swallowed so that reporting never
					// stops the load.
					List<string> wanted = BatchQueue.WantedLotteryTags();
					if (wanted != null && wanted.Count > 0)
					{
						ProgressBoard.Event("===== 待測彩種 (佇列 " + wanted.Count + " 個彩系) =====");
						foreach (string w in wanted)
						{
							// Resolve by code key first, then fall back to a match on the
							// display name.
							string display = null;
							try
							{
								if (Class11.configurationStatus_0.LotteryDic.ContainsKey(w))
									display = Class11.configurationStatus_0.LotteryDic[w].Name;
							}
							catch {}
							if (display == null)
							{
								try
								{
									foreach (var kv in Class11.configurationStatus_0.LotteryDic)
										if (kv.Value != null && kv.Value.Name != null &&
										    kv.Value.Name.IndexOf(w, System.StringComparison.OrdinalIgnoreCase) >= 0)
										{
											display = kv.Value.Name + " (" + kv.Key + ")";
											break;
										}
								}
								catch {}
							}
							ProgressBoard.Event(display != null
								? "待測  " + w + "  → " + display + "  ✓平台有"
								: "待測  " + w + "  → ⚠ 本平台無此彩種, 該批會停下等待");
						}
						ProgressBoard.Event("===== 待測彩種結束 =====");
					}
					else
					{
						// With an empty queue, every code and its display name are written to a
						// tab-separated lottery_list.tsv under the _capture folder. When a code
						// has no LotteryDic entry, the code itself is used as the name.
						ProgressBoard.Event("佇列為空 · 本平台共 " + lotteryList.Count + " 個彩種 (需查代碼見 _capture\\lottery_list.tsv)");
						// No wanted lotteries: dump the platform roster so the run still
						// yields a code map.
						try
						{
							var listBuilder = new System.Text.StringBuilder("代碼\t顯示名\r\n");
							foreach (string code in lotteryList)
							{
								string disp = code;
								try { if (Class11.configurationStatus_0.LotteryDic.ContainsKey(code)) disp = Class11.configurationStatus_0.LotteryDic[code].Name; } catch {}
								listBuilder.Append(code).Append('\t').Append(disp).Append("\r\n");
							}
							System.IO.File.WriteAllText(System.IO.Path.Combine(Class1.smethod_58(), "_capture", "lottery_list.tsv"), listBuilder.ToString(), System.Text.Encoding.UTF8);
						}
						catch {}
					}
					// Report the lottery list step to the progress board.
					try { ProgressBoard.Write("(彩種清單)", 0, 0, null); } catch {}
				}
			}
			catch {}
			// ---- /待測彩種 ----
			this.lotteryNames = Class1.smethod_325(lotteryList);
			// Weights give earlier names larger numbers; for three names they are 3, 2 and 1.
			// Class11.dictionary_11 is loaded for the platform in string_2 only while it is empty.
			if (Class11.scaccountData_0.Configuration.LotteryLoginCountSort)
			{
				if (Class11.dictionary_11.Count == 0)
				{
					Class11.dictionary_11 = Class21.smethod_50(this.string_2);
				}
				System.Collections.Generic.Dictionary<string, int> sortWeights = new System.Collections.Generic.Dictionary<string, int>();
				for (int j = 0; j < this.lotteryNames.Count; j++)
				{
					sortWeights[this.lotteryNames[j]] = this.lotteryNames.Count - j;
				}
				this.method_70(this.lotteryNames, sortWeights);
			}
			// Fills the lottery combo last, applying the Ckb_GFCP filter to the final name list.
			this.method_49();
		}

		/// <summary>
		/// Writes dictionary_0 back to the file method_59 reads. Each platform becomes an "ID Name"
		/// line followed by its lines and a blank separator, and the last separator is dropped. For
		/// example, platform 5 named P with lines a and b gives "5 P\r\na\r\nb\r\n". An empty table
		/// returns without writing, so the old file is kept.
		/// </summary>
		private void method_60()
		{
			string linePath = Class11.smethod_20();
			System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
			if (this.dictionary_0.Count == 0)
			{
				return;
			}
			foreach (string key in this.dictionary_0.Keys)
			{
				ConfigurationStatus.PTLine pTLine = this.dictionary_0[key];
				string item = pTLine.ID + " " + pTLine.Name;
				list.Add(item);
				foreach (string item2 in pTLine.LineList)
				{
					list.Add(item2);
				}
				list.Add("");
			}
			if (list.Count > 0)
			{
				list.RemoveAt(list.Count - 1);
			}
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			foreach (string value in list)
			{
				stringBuilder.Append(value);
				stringBuilder.Append("\r\n");
			}
			string encrypted = Class1.Encrypt(stringBuilder.ToString(), AppInfo.PtKey);
			Class1.smethod_49(linePath, encrypted);
		}

		private void Ckb_RrfreshPTLine_Click(object sender, System.EventArgs e)
		{
			this.method_61(true);
		}

		/// <summary>
		/// Forces a fresh download: deleting the cached line file and newlines.txt and clearing
		/// NewLines makes method_59 fetch the table again. bool_0 is cleared during the refresh and
		/// restored at the end. The lottery selection is put back after the combo is rebuilt. With
		/// askUser false there is no prompt and no success message.
		/// </summary>
		private void method_61(bool askUser)
		{
			if (!askUser || Class1.smethod_56("是否要更新所有平台的线路？", true, System.Windows.Forms.MessageBoxIcon.Asterisk, ""))
			{
				bool savedFlag = this.bool_0;
				this.bool_0 = false;
				string lotteryText = this.Cbb_Lottery.Text;
				string linePath = Class11.smethod_20();
				string newLinesPath = Class11.smethod_19() + "\\newlines.txt";
				try
				{
					System.IO.File.Delete(linePath);
					System.IO.File.Delete(newLinesPath);
					AppStatus.NewLines.Clear();
				}
				catch
				{
				}
				// Passing string_2 keeps the current combo platform when string_2 is non-empty; an
				// empty string_2 makes method_59 choose the platform again.
				this.method_59(this.string_2);
				Class1.smethod_385(this.Cbb_Lottery, lotteryText);
				this.InitConfiguration();
				if (askUser)
				{
					Class1.smethod_55("平台线路更新成功！", true, System.Windows.Forms.MessageBoxIcon.Asterisk, "");
				}
				this.bool_0 = savedFlag;
			}
		}

		private void Ckb_AddLine_Click(object sender, System.EventArgs e)
		{
			string line;
			while (true)
			{
				line = Class1.smethod_57("请输入添加平台线路", "http://", "", false, "", false);
				if (line == "")
				{
					return;
				}
				Uri uri;
				if (!Uri.TryCreate(line, UriKind.Absolute, out uri))
				{
					Class1.smethod_55("线路格式错误，请重新输入！", true, System.Windows.Forms.MessageBoxIcon.Asterisk, "");
					continue;
				}
				line = uri.Scheme + "://" + uri.Authority;
				if (!Class11.ptbase_0.LineList.Contains(line))
				{
					break;
				}
				Class1.smethod_55("线路【" + line + "】已存在，请重新输入！", true, System.Windows.Forms.MessageBoxIcon.Asterisk, "");
			}
			// Cbb_LoginPT.Text must be a key of dictionary_0, or the indexer throws. The new line
			// goes to the front of both the table entry and the active LineList. It is also
			// recorded in NewLines, written as JSON to PTLine/newlines.txt, and the table is saved
			// through method_60.
			string key = this.Cbb_LoginPT.Text;
			ConfigurationStatus.PTLine pTLine = this.dictionary_0[key];
			pTLine.LineList.Insert(0, line);
			AppStatus.NewLines.Add(line);
			this.Invoke(new System.Threading.ThreadStart(() =>
			{
				Class1.smethod_49("PTLine/newlines.txt", Newtonsoft.Json.JsonConvert.SerializeObject(AppStatus.NewLines));
			}));
			Class11.ptbase_0.LineList.Insert(0, line);
			this.method_68();
			this.method_60();
		}

		private void Ckb_DeleteLine_Click(object sender, System.EventArgs e)
		{
			// Nothing happens when no grid row is selected.
			int? selectedIndex = this.getLineSelectIndex();
			if (selectedIndex == null)
			{
				return;
			}
			if (Class1.smethod_56("是否要删除当前选中服务器？", true, System.Windows.Forms.MessageBoxIcon.Asterisk, ""))
			{
				string key = this.Cbb_LoginPT.Text;
				ConfigurationStatus.PTLine pTLine = this.dictionary_0[key];
				// The selected row index is used as a position in the table entry's LineList. The
				// line is removed from both lists, the table is saved, and the line is also
				// dropped from newlines.txt when it was added by hand.
				string line = pTLine.LineList.ElementAt(selectedIndex.GetValueOrDefault());
				pTLine.LineList.Remove(line);
				Class11.ptbase_0.LineList.Remove(line);
				this.method_68();
				this.method_60();
				if (AppStatus.NewLines.Contains(line))
				{
					AppStatus.NewLines.Remove(line);
					this.Invoke(new System.Threading.ThreadStart(() =>
					{
						Class1.smethod_49("PTLine/newlines.txt", Newtonsoft.Json.JsonConvert.SerializeObject(AppStatus.NewLines));
					}));
				}
			}
		}

		/// <summary>
		/// Returns the row index of the first selected row in the line grid, or null when no row is
		/// selected.
		/// </summary>
		private int? getLineSelectIndex()
		{
			if (this.Egv_PTLineList.SelectedRows.Count > 0)
			{
				return new int?(this.Egv_PTLineList.SelectedRows[0].Cells[0].RowIndex);
			}
			return null;
		}

		/// <summary>
		/// Returns the first-cell text of the selected line row, or an empty string when no row is
		/// selected.
		/// </summary>
		private string method_62()
		{
			string result = "";
			if (this.Egv_PTLineList.SelectedRows.Count > 0)
			{
				result = this.Egv_PTLineList.SelectedRows[0].Cells[0].Value.ToString();
			}
			return result;
		}

		/// <summary>
		/// Sets up the history grid in virtual mode, so CellValueNeeded supplies cell text on
		/// demand. Type and time columns have fixed widths; the message column fills the rest, with
		/// a 200 minimum and word wrap. The tooltip prefers Detail over Message and ignores lookup
		/// errors. Sorting is turned off on every column, and the filter bar is built last.
		/// </summary>
		private void executionHistory_init()
		{
			var widths = new System.Collections.Generic.List<int>() { 1, 1, 1 };
			var columnHeaders = new System.Collections.Generic.List<string>() { "类型", "讯息", "时间" };
			var columnWidth = new System.Collections.Generic.List<int>() { 60, 600, 200 };
			var visible = new System.Collections.Generic.List<bool>() { true, true, true };
			var allowResize = new System.Collections.Generic.List<bool>() { true, true, true };
			this.egv_ExecutionHistory.method_0(widths, columnHeaders, columnWidth, visible, allowResize, null);
			this.egv_ExecutionHistory.MultiSelect = false;
			this.egv_ExecutionHistory.VirtualMode = true;
			Class1.smethod_395(this.egv_ExecutionHistory, 9);
			this.egv_ExecutionHistory.Columns[0].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.egv_ExecutionHistory.Columns[0].Width = 70;
			this.egv_ExecutionHistory.Columns[1].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.egv_ExecutionHistory.Columns[1].MinimumWidth = 200;
			this.egv_ExecutionHistory.Columns[1].DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.egv_ExecutionHistory.Columns[2].AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.egv_ExecutionHistory.Columns[2].Width = 140;
			this.egv_ExecutionHistory.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
			// Virtual mode: cell values are supplied on demand.
			this.egv_ExecutionHistory.CellValueNeeded += new System.Windows.Forms.DataGridViewCellValueEventHandler(this.egv_ExecutionHistory_CellValueNeeded);
			// Show the full message on hover.
			this.egv_ExecutionHistory.ShowCellToolTips = true;
			this.egv_ExecutionHistory.CellToolTipTextNeeded += (object sd, System.Windows.Forms.DataGridViewCellToolTipTextNeededEventArgs ev) =>
			{
				try {
					var h = this.GetHistoryItem(ev.RowIndex);
					if (h != null) ev.ToolTipText = string.IsNullOrEmpty(h.Detail) ? h.Message : h.Detail;
				} catch {}
			};
			this.egv_ExecutionHistory.CellFormatting += this.egv_ExecutionHistory_CellFormatting;
			for (int i = 0; i < this.egv_ExecutionHistory.ColumnCount; i = i + 1)
			{
				this.egv_ExecutionHistory.Columns[i].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			}
			this.egv_ExecutionHistory.Columns[0].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.egv_ExecutionHistory.Columns[1].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.BuildHistoryFilterBar();
		}
	}
}
