/*
 * Turns the downloaded draw list kept in Class11.list_0 into screen state, and gates each
 * automatic bet before it reaches the platform. LoadDataList parses raw lines into list_0, with
 * index 0 treated as the current draw. When the platform session is logged in, it then runs
 * FilterOpenData, RefreshNewData and RefreshMNYZControl in that order. RefreshData wraps that load
 * and, unless Class11.bool_20 is set, settles plans, resets running bets and refreshes the
 * dependent views. BetPlan applies a chain of limit checks before calling the platform's BetsMain
 * and writing a log line. The remaining helpers persist login-count keys, build the countdown, and
 * generate unused scheme names and IDs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace IntelligentPlanning;

public partial class AutoBetsWindow : Form
{
	public void RefreshNewData()
	{
		// Only an empty list returns early here; every branch below reads list_0[0] as the draw to
		// display.
		if (Class11.list_0?.Count == 0)
		{
			return;
		}
		// Hidden first so that only the PK6 branch turns this panel back on.
		Pnl_PK6OpenCode.Visible = false;
		ConfigurationStatus.OpenData openData_ = Class11.list_0[0];
		Console.WriteLine("RefreshNewData " + Newtonsoft.Json.JsonConvert.SerializeObject((object)Class11.list_0));
		// Longer period strings get an 8-point font so the label still fits.
		if (openData_.Expect.Length > 10)
		{
			Lbl_CurrentExpect.Font = new Font(Lbl_CurrentExpect.Font.FontFamily, 8f);
		}
		Lbl_CurrentExpect.Text = Class11.configurationStatus_0.Lottery.Name + " 第 " + openData_.Expect + " 期开奖号码";
		List<string> codeList = openData_.CodeList;
		// Each lottery group shows its code in a different panel. Every branch swallows
		// exceptions, so a code list shorter than a branch expects leaves the labels partly
		// updated instead of failing the refresh.
		if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
		{
			try
			{
				Pnl_CurrentCode.Visible = false;
				Pnl_CurrentOpenCode.Visible = false;
				Pnl_CurrentCode2.Visible = true;
				PK_CodeSmall.LoadOpenData(codeList);
			}
			catch
			{
			}
		}
		else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
		{
			try
			{
				Pnl_CurrentCode.Visible = false;
				Pnl_CurrentOpenCode.Visible = false;
				Pnl_CurrentCode2.Visible = false;
				Pnl_PK6OpenCode.Visible = true;
				PK6CodeSmall.LoadOpenData(codeList);
			}
			catch
			{
			}
		}
		else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
		{
			try
			{
				Pnl_CurrentOpenCode.Visible = true;
				// The prefix character and colour follow the sign in Code: a '+' gives green, a
				// '-' gives red, and anything else gives black.
				if (openData_.Code.Contains("+"))
				{
					lbl_currentOpenCode.Text = "上" + openData_.Code;
					lbl_currentOpenCode.ForeColor = Color.Green;
				}
				else if (openData_.Code.Contains("-"))
				{
					lbl_currentOpenCode.Text = "下" + openData_.Code;
					lbl_currentOpenCode.ForeColor = Color.Red;
				}
				else
				{
					lbl_currentOpenCode.Text = "持" + openData_.Code;
					lbl_currentOpenCode.ForeColor = Color.Black;
				}
			}
			catch
			{
			}
		}
		else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.LuckyHash || Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.LuckyDragonTiger || Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.TailBigSmall || Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.TailSingleDouble)
		{
			try
			{
				Pnl_CurrentOpenCode.Visible = true;
				lbl_currentOpenCode.Text = openData_.Code;
			}
			catch
			{
			}
		}
		else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D || Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.SumSingleDouble || Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.Lucky28 || Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPTD || Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPC28)
		{
			// These groups show three digits, so the fourth and fifth labels are hidden. The final
			// branch makes them visible again.
			try
			{
				Pnl_CurrentCode.Visible = true;
				Pnl_CurrentOpenCode.Visible = false;
				Pnl_CurrentCode2.Visible = false;
				Lbl_CurrentCode1.Text = codeList[0];
				Lbl_CurrentCode2.Text = codeList[1];
				Lbl_CurrentCode3.Text = codeList[2];
				Lbl_CurrentCode4.Visible = false;
				Lbl_CurrentCode5.Visible = false;
			}
			catch
			{
			}
		}
		else
		{
			try
			{
				Lbl_CurrentCode4.Visible = true;
				Lbl_CurrentCode5.Visible = true;
				Pnl_CurrentCode.Visible = true;
				Pnl_CurrentOpenCode.Visible = false;
				Pnl_CurrentCode2.Visible = false;
				Lbl_CurrentCode1.Text = codeList[0];
				Lbl_CurrentCode2.Text = codeList[1];
				Lbl_CurrentCode3.Text = codeList[2];
				Lbl_CurrentCode4.Text = codeList[3];
				Lbl_CurrentCode5.Text = codeList[4];
			}
			catch
			{
			}
		}
		// These steps run whichever branch was taken, so the countdown, load flag, notice and
		// history grid are refreshed even after a display exception.
		SetLeftInfo(openData_.Expect, true);
		ResetTime();
		Class11.configurationStatus_0.Lottery.IsLoadServerData = true;
		// A non-empty warning message takes precedence over the configured scroll text and is
		// shown in red.
		if (!string.IsNullOrEmpty(AppStatus.WarnMessage))
		{
			Sct_Notice.ScrollText = AppStatus.WarnMessage;
			Sct_Notice.ForeColor = Color.Red;
		}
		else
		{
			Sct_Notice.ScrollText = Class11.scaccountData_0.Configuration.ScrollText;
			Sct_Notice.ForeColor = Class11.GetForeColor();
		}
		RefreshHistoryGrid();
	}

	public string GetSelectLotteryID()
	{
		// Maps the combo text to an ID. An unknown name throws KeyNotFoundException, which falls
		// back to the first entry's value, or to null when the dictionary is empty.
		string text = Cbb_Lottery.Text;
		try
		{
			return Class11.dictionary_8[text];
		}
		catch (Exception value)
		{
			Console.WriteLine($"{text} {value.Message}");
			return Class11.dictionary_8.FirstOrDefault().Value;
		}
	}

	public void FilterOpenData()
	{
		// Rebuilds list_1 from the first 20 entries of list_0, or all of them when there are
		// fewer. For example, 35 draws give 20 rows and 7 draws give 7; the grid row count is then
		// set to match.
		Class11.list_1.Clear();
		int num = 20;
		if (num > Class11.list_0.Count)
		{
			num = Class11.list_0.Count;
		}
		for (int i = 0; i < num; i++)
		{
			Class11.list_1.Add(Class11.list_0[i]);
		}
		int count = Class11.list_1.Count;
		Class1.smethod_397(Egv_DataList, count);
	}

	public void RefreshData(List<string> pList, ConfigurationStatus.LotteryType pLottery, int pDataCount)
	{
		try
		{
			LoadDataList(pList);
			// Nothing after loading runs when bool_20 is set or no draws were parsed, so plans are
			// settled only against real data.
			if (!Class11.bool_20 && Class11.list_0.Count > 0)
			{
				if (Ckb_OpenHint.Checked)
				{
					ShowOpenDataTip(GetOpenDataFirstExpect);
				}
				SettlePlans();
				WriteDrawArrivalHistory();
				LoadBetsTime();
				// Called with null arguments to re-run the trend grid's click handling against the
				// new data.
				TV_Main.Tgv_TrendList_CellMouseClick(null, null);
				method_96(refreshLabels: true);
				RefreshQSGain(pAutoRefresh: true);
				ReconcileHooks.OnDataRefreshed(dictionary_1, GetOpenDataFirstExpectString);
			}
		}
		catch (Exception pException)
		{
			Class10.smethod_5(pException);
		}
	}

	public void LoadDataList(List<string> pList)
	{
		// Parsed draws are collected in a new list and assigned at the end, so readers never see a
		// half-filled list_0.
		List<ConfigurationStatus.OpenData> list = new List<ConfigurationStatus.OpenData>();
		int count = pList.Count;
		// Cleared before parsing because smethod_320 receives it by ref for every line.
		Class11.dictionary_6.Clear();
		for (int i = 0; i < count; i++)
		{
			// Blank lines are skipped, and lines that parse to null are dropped.
			if (pList[i] == "")
			{
				continue;
			}
			string value = pList[i];
			ConfigurationStatus.OpenData openData = Class1.smethod_320(value, Class11.configurationStatus_0.Lottery.ID, ref Class11.dictionary_6);
			if (openData != null)
			{
				list.Add(openData);
			}
		}
		Class11.list_0 = list;
		// Grid, current-draw display and simulation pickers are refreshed only while the platform
		// login is active.
		if (Class11.list_0.Count > 0 && Class11.ptbase_0.PTLoginStatus)
		{
			FilterOpenData();
			RefreshNewData();
			RefreshMNYZControl();
		}
		if (!Class11.bool_7)
		{
			Ckb_Login.Enabled = true;
		}
		// Both download checkboxes share one visibility flag taken from the account configuration.
		bool visible = (Ckb_DownMore1.Visible = (Ckb_DownMore.Visible = Class11.scaccountData_0.Configuration.DownMore));
		if (Class11.bool_16)
		{
			// Cleared before the message: the draw monitor fetches more while it is set.
			Class11.bool_16 = false;
			Ckb_DownMore.Enabled = (Ckb_DownMore1.Enabled = true);
			// The message quotes the Expect of the last list element, or an empty string when
			// nothing was parsed.
			string arg = ((Class11.list_0.Count > 0) ? Class11.list_0[Class11.list_0.Count - 1].Expect : "");
			Class1.smethod_55($"下载历史开奖号码成功！\r\n最后一期的期号为【{arg}】。", bool_2: true, MessageBoxIcon.Asterisk);
		}
		// Set by a data import; the flag is cleared after the message so the notice appears once
		// per import.
		if (Class11.bool_17)
		{
			Ckb_ImportCXG.Enabled = true;
			string arg2 = ((Class11.list_0.Count > 0) ? Class11.list_0[Class11.list_0.Count - 1].Expect : "");
			Class1.smethod_55($"成功导入开奖数据【{Class11.list_0.Count}】条！\r\n最后一期的期号为【{arg2}】。", bool_2: true, MessageBoxIcon.Asterisk);
			Class11.bool_17 = false;
		}
	}

	public void RefreshMNYZControl()
	{
		List<string> list = new List<string>();
		List<string> list2 = new List<string>();
		// The period-to-index map is rebuilt on every call, even when bool_20 makes the method
		// return before touching the combo boxes.
		Class11.dictionary_12.Clear();
		for (int i = 0; i < Class11.list_0.Count; i++)
		{
			ConfigurationStatus.OpenData openData = Class11.list_0[i];
			string expect = openData.Expect;
			// list2 takes the first nine periods, which are the newest, and list takes the last
			// ten, which are the oldest.
			if (i < 9)
			{
				list2.Add(expect);
			}
			if (i >= Class11.list_0.Count - 10)
			{
				list.Add(expect);
			}
			Class11.dictionary_12[expect] = i;
		}
		if (Class11.bool_20)
		{
			return;
		}
		bool flag = false;
		// The first item of Cbb_MNYZExpect1 is the oldest period from the previous fill. A
		// different oldest period in list_0 means the history changed and the lists are rebuilt.
		if (Cbb_MNYZExpect1.Items.Count != 0)
		{
			string text = Cbb_MNYZExpect1.Items[0].ToString();
			if (text != Class11.list_0[Class11.list_0.Count - 1].Expect)
			{
				flag = true;
			}
		}
		if (flag || Cbb_MNYZExpect1.Items.Count == 0 || Cbb_MNYZExpect2.Items.Count == 0)
		{
			// Reversing puts the last list_0 element first, which is the item the check above
			// compares against. The latest-period marker is inserted at the top of the second
			// list.
			list.Reverse();
			list2.Insert(0, "最新一期");
			Class1.smethod_386(Cbb_MNYZExpect1, list);
			Class1.smethod_386(Cbb_MNYZExpect2, list2);
			// The start picker defaults to the first period of the current day only when that
			// period is among the loaded draws.
			string text2 = Class1.GetFirstExpectOfDay(GetOpenDataFirstExpectString);
			if (Class11.dictionary_12.ContainsKey(text2))
			{
				Cbb_MNYZExpect1.Text = text2;
			}
		}
		CountMNYZExpect();
	}

	public ConfigurationStatus.MNYZ CountMNYZExpect()
	{
		ConfigurationStatus.MNYZ result = null;
		string text = Cbb_MNYZExpect1.Text;
		string text2 = Cbb_MNYZExpect2.Text;
		// The latest-period marker is resolved to the real current period before it is looked up.
		if (text2 == "最新一期")
		{
			text2 = GetOpenDataFirstExpectString;
		}
		if (Class11.dictionary_12.ContainsKey(text) && Class11.dictionary_12.ContainsKey(text2))
		{
			int num = Class11.dictionary_12[text];
			int num2 = Class11.dictionary_12[text2];
			// Counts the periods inclusively from the start index down to the end index. With the
			// start at index 9 and the end at index 0, the count is 9 - 0 + 1 = 10 periods. The
			// result stays null when either period is not loaded.
			int num3 = num - num2 + 1;
			Lbl_MNYZCountValue.Text = $"{num3}期";
			result = new ConfigurationStatus.MNYZ(text, text2, num3);
		}
		return result;
	}

	public void ClearMNYZControl()
	{
		Class11.dictionary_12.Clear();
		Cbb_MNYZExpect1.Items.Clear();
		Cbb_MNYZExpect2.Items.Clear();
	}

	public void ThreadStart()
	{
		// Any previous progress window is closed first so that only one is ever open.
		runProgress?.Close();
		runProgress = new FrmRunProgress("加载中...");
		runProgress.ButtonClick += method_28;
		runProgress.Show(new WindowWrap(Handle));
	}

	public void ThreadEnd()
	{
		runProgress?.Close();
		Class1.smethod_167();
		Class1.SetForegroundWindow(Handle);
	}

	public void method_39(string pValue)
	{
		ConfigurationStatus.Scheme scheme = GetScheme();
		// Nothing happens when no scheme is selected. Otherwise the scheme's name is passed so the
		// BT tab can select it alongside pValue.
		if (scheme != null)
		{
			string name = scheme.Name;
			method_162(Tap_BTCount.Tag.ToString(), selected: true);
			Class1.smethod_403(Tab_Main, Tap_BTCount.Text);
			BT_Main.SetSelectBTFN(name, pValue);
		}
	}

	public void SetFNPHUserID(string pValue)
	{
		ConfigurationStatus.AutoBets bets = GetAutoBets();
		// Changing the follow target is refused while a plan is running.
		if (bets.PlanRun)
		{
			Class1.smethod_55("投注正在进行中，无法设置！");
			return;
		}
		method_162(Tap_ZDBets.Tag.ToString(), selected: true);
		Class1.smethod_403(Tab_Main, Tap_ZDBets.Text);
		// The follow dialog opens only when the radio button's caption matches; otherwise only the
		// tab switch happens.
		if (Rdb_ShareBets.Text == "跟单投注")
		{
			Rdb_ShareBets.Checked = true;
			new FrmFollowBets(string_6, pValue).ShowDialog();
		}
	}

	public void ResetTime()
	{
		try
		{

			// 优先使用 PT 主机推的倒计时
			try {
				if (Class11.ptbase_0 != null && Class11.ptbase_0.PTLoginStatus
				    && Class11.configurationStatus_0 != null && Class11.configurationStatus_0.Lottery != null) {
					var provider = Class11.ptbase_0.CountdownProvider;
					if (provider != null) {
						int remainSeconds;
						// The remaining seconds are stored as a time of day on today's date, so
						// 125 seconds becomes 00:02:05. When the push value is available, the
						// local schedule below is skipped.
						if (provider.TryGetRemainingSeconds(Class11.configurationStatus_0.Lottery.Type, out remainSeconds)) {
							var tsRemain = TimeSpan.FromSeconds(remainSeconds);
							var now = DateTime.Now;
							Class11.dateTime_0 = new DateTime(now.Year, now.Month, now.Day, tsRemain.Hours, tsRemain.Minutes, tsRemain.Seconds);
							return; // PT 推送优先，直接返回
						}
					}
				}
			} catch {}

			int int_ = 0;
			// Non-numeric text in Nm_fixSec counts as 0 seconds of correction.
			var text1 = int.TryParse(Nm_fixSec.Text, out int result) ? result : 0;
			string timeInOpenTime = Class11.configurationStatus_0.CheckTimeInOpenTime(ref int_, text1);
			// CheckTimeInOpenTime returns an "H:M:S" string that is split into today's clock time.
			// Any parse failure is swallowed and leaves dateTime_0 unchanged.
			int day_hour = Convert.ToInt32(timeInOpenTime.Split(':')[0]);
			int day_min = Convert.ToInt32(timeInOpenTime.Split(':')[1]);
			int day_sec = Convert.ToInt32(timeInOpenTime.Split(':')[2]);
			Class11.dateTime_0 = new DateTime(DateTime.Now.Year, DateTime.Now.Month,
				DateTime.Now.Day, day_hour, day_min, day_sec);
		}
		catch (Exception)
		{
			return;
		}
	}

	public void LoadTime()
	{
		ResetTime();
		UpdateCloseTime();
		// The Tick handler is attached only when the timer is not yet running, so repeated calls
		// do not stack handlers.
		if (!timer_0.Enabled)
		{
			timer_0.Start();
			timer_0.Tick += timer_0_Tick;
		}
	}

	public void LoadBetsTime()
	{
		// Records when this draw arrival reset the running bets.
		diagDrawArrival = DateTime.Now;
		foreach (string key in dictionary_1.Keys)
		{
			ConfigurationStatus.AutoBets value = dictionary_1[key];
			// Only running bets are reset: they are flagged to start and to sleep, their
			// share-bets lists are emptied, and their per-draw bet total goes back to 0.
			if (value.PlanRun)
			{
				value.StartBets = true;
				value.IsSleepTime = true;
				value.ShareBetsInfo.SendPlanList.Clear();
				value.ShareBetsInfo.FollowPlanList.Clear();
				value.ShareBetsInfo.FollowErrorIndexList.Clear();
				value.ShareBetsInfo.ResetFollowDone();
				value.ShareBetsInfo.CurrentBetsMoney = 0.0;
			}
		}
	}

	public bool WebLoginMain()
	{
		// Acts as a toggle. A logged-in account is logged out and all auto bets are stopped.
		// Otherwise login succeeds only when Configuration.bool_0 is set, and the status strip
		// swaps the login items for the hint items. The return value is the resulting state.
		if (Class11.scaccountData_0.LoginStatus)
		{
			Class11.scaccountData_0.LoginStatus = false;
			StopAllAutoBets();
			method_96(refreshLabels: true);
		}
		else if (Class11.scaccountData_0.Configuration.bool_0)
		{
			Class11.scaccountData_0.LoginStatus = true;
			Tsp_LoginKey.Visible = (Tsp_LoginValue.Visible = false);
			Tsp_HintKey.Visible = (Tsp_HintValue.Visible = true);
		}
		return Class11.scaccountData_0.LoginStatus;
	}

	public async Task SwitchNextLine(bool pSwitch, string pName = "")
	{
		// Ignored while a platform login is already in progress. pSwitch chooses whether to move
		// to the next line before method_47 runs.
		if (!Class11.ptbase_0.IsLoginRun)
		{
			if (pSwitch)
			{
				Class11.ptbase_0.SwitchNextLine();
			}
			await method_47();
		}
	}

	public void SavePTLoginCountInfo()
	{
		string pDirPath = string_6 + "\\PTLoginCount";
		// Each key is written into the folder under its own name, with the key as its content.
		Class1.smethod_11(pDirPath);
		foreach (string item in Class11.list_3)
		{
			Class1.smethod_13(pDirPath, item, item);
		}
	}

	public void SetPTLoginCountInfo()
	{
		string pDirPath = string_6 + "\\PTLoginCount";
		// Cleared first, so the folder's contents replace the keys held in memory instead of being
		// appended to them.
		Class11.list_3.Clear();
		Class1.smethod_12(pDirPath, ref Class11.list_3);
	}

	public void SetPTLoginCountData()
	{
		// The key joins app name, platform name and platform ID with dashes, and is added only
		// once.
		string text = Class11.scaccountData_0.AppName + "-" + Class11.ptbase_0.PTName + "-" + Class11.scaccountData_0.PTID;
		if (!Class11.list_3.Contains(text))
		{
			Class11.list_3.Add(text);
		}
		Class21.smethod_49(Class11.ptbase_0.UserID);
	}

	public void SaveLotteryLoginCountInfo()
	{
		string pDirPath = string_6 + "\\LotteryLoginCount";
		Class1.smethod_11(pDirPath);
		foreach (string item in Class11.list_4)
		{
			Class1.smethod_13(pDirPath, item, item);
		}
	}

	public void SetLotteryLoginCountInfo()
	{
		string pDirPath = string_6 + "\\LotteryLoginCount";
		Class11.list_4.Clear();
		Class1.smethod_12(pDirPath, ref Class11.list_4);
	}

	public void SetLotteryLoginCountData()
	{
		string name = Class11.configurationStatus_0.Lottery.Name;
		// Same scheme as the platform key, with the lottery name inserted before the platform ID.
		string item = Class11.scaccountData_0.AppName + "-" + Class11.ptbase_0.PTName + "-" + name + "-" + Class11.scaccountData_0.PTID;
		if (!Class11.list_4.Contains(item))
		{
			Class11.list_4.Add(item);
		}
	}

	public decimal GetBetMoney(ConfigurationStatus.SCUnitType pUnitType)
	{
		decimal num = 0.0m;
		// Each unit is a tenth of the one before: Yuan 2, Jiao 0.2, Fen 0.02, Li 0.002, Hao
		// 0.0002. Any other unit stays 0.
		switch (pUnitType)
		{
		case ConfigurationStatus.SCUnitType.Yuan:
			num = 2.0m;
			break;
		case ConfigurationStatus.SCUnitType.Jiao:
			num = 0.2m;
			break;
		case ConfigurationStatus.SCUnitType.Fen:
			num = 0.02m;
			break;
		case ConfigurationStatus.SCUnitType.Li:
			num = 0.002m;
			break;
		case ConfigurationStatus.SCUnitType.Hao:
			num = 0.0002m;
			break;
		}
		// Platforms that report this unit as money type 1 use half the price, so Jiao becomes 0.1.
		if (Class11.ptbase_0.IsBetsMoney1(pUnitType))
		{
			num /= 2.0m;
		}
		if (!(Class11.ptbase_0 is VELTERIX) && AppInfo.IsSelectBalanceType)
		{
			// Converts the unit price into the settle currency, for example 0.2 × rate. VELTERIX
			// platforms always keep the raw amount.
			decimal result = AppStatus.CurrencyExchangeRate[AppStatus.SettleCurrencyType];
			return num * result;
		}
		return num;
	}

	public bool SetBetsSchemeInfo(ConfigurationStatus.AutoBets pBets, ConfigurationStatus.BetsScheme pBetsInfo)
	{
		// The three checks run in order and stop at the first failure, which leaves its reason in
		// pBets.ErrorState.
		if (!method_87(pBetsInfo, ref pBets.ErrorState))
		{
			return false;
		}
		if (!method_88(pBetsInfo, ref pBets.ErrorState))
		{
			return false;
		}
		if (!pBetsInfo.SchemeInfo.fnbase_0.CheckCount(pBetsInfo, ref pBets.ErrorState))
		{
			return false;
		}
		return true;
	}

	public bool BetPlan(ConfigurationStatus.AutoBets pBets, ConfigurationStatus.SCPlan plan, ConfigurationStatus.BetsScheme pScheme)
	{
		// A skipped plan counts as placed without touching the platform.
		if (TestSkip.ShouldSkip(plan.FNName))
		{
			pScheme.IsBetsYes = true;
			return true;
		}
		if (Class11.ptbase_0.bool_0)
		{
			return false;
		}
		// When an earlier waiting plan with numbers and the same BetsKey exists, the scheme is
		// marked as already placed instead of being bet a second time.
		if (pBets.ShareBetsInfo.BetsTypeInfo == ConfigurationStatus.BetsType.FNBets)
		{
			for (int num = pBets.PlanList.Count - 1; num >= 0; num--)
			{
				ConfigurationStatus.SCPlan sCPlan = pBets.PlanList[num];
				if (sCPlan.CheckPlanIsWait() && sCPlan.NumberList.Count > 0 && sCPlan.BetsKey == plan.BetsKey)
				{
					pScheme.IsBetsYes = true;
					return true;
				}
			}
		}
		// int_5 caps the number of periods bet per day, keyed by the plan's upload date. With a
		// cap of 5 and five periods already listed, a sixth period is refused, while a period
		// already in the list passes.
		if (pBets.int_5 != -1)
		{
			string dateValue = plan.UploadTime.ToString("yyyy-MM-dd");
			string currentExpect = plan.CurrentExpect;
			if (pBets.MTTZExpectDic.ContainsKey(dateValue))
			{
				List<string> list = pBets.MTTZExpectDic[dateValue];
				if (list.Count >= pBets.int_5 && !list.Contains(plan.CurrentExpect))
				{
					pBets.ErrorState = $"今天的投注期数已达到【{pBets.int_5}】期";
					return false;
				}
			}
		}
		bool flag = plan.IsMNBets;
		// string_0 is a profit ceiling: with a ceiling of 100, a total gain of 100 or more stops
		// betting.
		if (pBets.string_0 != "")
		{
			double num2 = pBets.Gain(flag);
			double num3 = Convert.ToDouble(pBets.string_0);
			if (num2 >= 0.0 && num2 >= num3)
			{
				pBets.ErrorState = "目前总盈利不在设定的投注范围内";
				return false;
			}
		}
		// string_1 is a loss ceiling, compared against the absolute loss. With a ceiling of 50, a
		// gain of -50 or lower stops betting.
		if (pBets.string_1 != "")
		{
			double num4 = pBets.Gain(flag);
			double num5 = Convert.ToDouble(pBets.string_1);
			if (num4 < 0.0 && Math.Abs(num4) >= num5)
			{
				pBets.ErrorState = "目前总亏损不在设定的投注范围内";
				return false;
			}
		}
		if (pBets.SLTTMoneyList.Count > 0)
		{
			double num6 = pBets.Gain(flag);
			// A positive entry stops betting when the gain is above zero and int_3 has reached the
			// entry. A negative entry does the same for a loss, using its absolute value. For
			// example, with entry -30, gain -10 and int_3 at 30, betting stops. Entries of 0 never
			// match.
			foreach (double sLTTMoney in pBets.SLTTMoneyList)
			{
				double num7 = sLTTMoney;
				if (num7 > 0.0)
				{
					if (!(num6 > 0.0) || !((double)pBets.int_3 >= Math.Abs(num7)))
					{
						continue;
					}
					pBets.ErrorState = "已达盈利刷量停投条件";
				}
				else
				{
					if (!(num7 < 0.0) || !(num6 < 0.0) || !((double)pBets.int_3 >= Math.Abs(num7)))
					{
						continue;
					}
					pBets.ErrorState = "已达亏损刷量停投条件";
				}
				return false;
			}
		}
		if (pBets.ShareBetsInfo.BetsTypeInfo == ConfigurationStatus.BetsType.const_3 || pBets.ShareBetsInfo.BetsTypeInfo == ConfigurationStatus.BetsType.const_4)
		{
			double num8 = Convert.ToDouble(plan.AutoTotalMoney());
			string text = ((pBets.ShareBetsInfo.BetsTypeInfo == ConfigurationStatus.BetsType.const_3) ? pBets.ShareBetsInfo.MaxBetsMoney : pBets.ShareBetsInfo.FNDSMaxBetsMoney);
			if (text != "")
			{
				double num9 = Convert.ToDouble(text);
				// The check is on the total after this plan: with 80 already bet, a plan of 20 and
				// an upper limit of 100, the sum of 100 is refused.
				double num10 = pBets.ShareBetsInfo.CurrentBetsMoney + num8;
				if (num10 >= num9)
				{
					pBets.ErrorState = $"目前累计投注金额即将大于上限【{num9}】";
					return false;
				}
			}
		}
		string currentExpect2 = plan.CurrentExpect;
		// Period strings are compared lexically, so a plan period that sorts before the platform's
		// current period counts as past its betting time.
		if (!Class11.bool_20 && Class11.ptbase_0.Expect != "" && string.Compare(currentExpect2, Class11.ptbase_0.Expect) < 0)
		{
			pBets.ErrorState = currentExpect2 + "期投注时间已过";
			return false;
		}
		// Simulated bets succeed here without reaching the platform.
		if (flag)
		{
			pBets.PTState = "投注成功";
			return true;
		}
		if (pBets.IsCombinaBets)
		{
			return true;
		}
		// A waiting plan of the same scheme blocks another bet from that scheme.
		if (pBets.PlanList.Exists((ConfigurationStatus.SCPlan t) => t.FNName.Equals(plan.FNName) && t.IsWait))
		{
			return false;
		}
		if (!Class11.ptbase_0.BetsMain(plan, ref pBets.PTState))
		{
			// The failure reason is the platform's text for PTState, as filled in by BetsMain.
			string failText = "方案【" + plan.FNName + "】第" + plan.CurrentExpect + "期投注失败 (" + Class11.ptbase_0.vmethod_3(pBets.PTState) + ")";
			try {
				WebLog.WebLogAgent.Repeat("info", "[投注失败] " + failText);
			} catch {}
			return false;
		}
		// On success one comma-separated line with the plan's scheme, period, money, unit, times
		// and win and loss counts is sent to the log.
		string text2 = "FnName:" + plan.FNName + ",LotteryName:" + plan.LotteryName + ",PlayName:" + plan.ViewPlay;
		string oldValue = text2 + ",Expect:" + plan.CurrentExpect;
		oldValue = $"{oldValue},BetTime:{plan.UploadTime:HH:mm:ss},Cycle:{plan.Cycle},Money:{plan.Money * (plan.Number)}";
		string arg = plan.UnitZWString;
		int num11 = plan.FNNumber("");
		double num12 = plan.AutoTimes();
		oldValue = $"{oldValue},Number:{num11},Unit:{arg},Times:{num12}";
		if (!string.IsNullOrEmpty(plan.BTFNName))
		{
			oldValue += ",BTFN:" + plan.BTFNName;
		}
		oldValue = oldValue + ",WinCount:" + plan.String_0 + ",LoseCount:" + plan.String_1;
		WebLog.WebLogAgent.Info(oldValue);
		return true;
	}

	public ConfigurationStatus.OpenData GetOpenDataByExpect(string pExpect, List<ConfigurationStatus.OpenData> pDataList = null)
	{
		ConfigurationStatus.OpenData result = null;
		// Both lookups default to the global draw list and return the first match: null from this
		// one, and -1 from the index lookup below.
		if (pDataList == null)
		{
			pDataList = Class11.list_0;
		}
		for (int i = 0; i < pDataList.Count; i++)
		{
			ConfigurationStatus.OpenData openData = pDataList[i];
			if (openData.Expect == pExpect)
			{
				result = openData;
				break;
			}
		}
		return result;
	}

	public bool CheckTXFFCIsCH(string pExpect, List<ConfigurationStatus.OpenData> pDataList = null)
	{
		if (!CheckNeedTXFFCIsCH())
		{
			return false;
		}
		bool result = false;
		try
		{
			if (pDataList == null)
			{
				pDataList = Class11.list_0;
			}
			// Compares a period's code with the next entry in the list. The loop stops one short
			// of the end, so the last entry never matches and the result is false. Any exception
			// also gives false.
			for (int i = 0; i < pDataList.Count - 1; i++)
			{
				ConfigurationStatus.OpenData openData = pDataList[i];
				if (openData.Expect == pExpect)
				{
					ConfigurationStatus.OpenData openData2 = pDataList[i + 1];
					result = openData.Code == openData2.Code;
					break;
				}
			}
		}
		catch
		{
		}
		return result;
	}

	public bool CheckNeedTXFFCIsCH()
	{
		try
		{
			// The repeat check applies only to the two TXFFC lottery types, and only while bool_10
			// is set.
			if (Class11.configurationStatus_0.Lottery.Type != ConfigurationStatus.LotteryType.TXFFC && Class11.configurationStatus_0.Lottery.Type != ConfigurationStatus.LotteryType.LSWJSOTXFFC)
			{
				return false;
			}
			if (!Class11.bool_10)
			{
				return false;
			}
			return true;
		}
		catch
		{
		}
		return false;
	}

	public int GetOpenDataIndexByExpect(string pExpect, List<ConfigurationStatus.OpenData> pDataList = null)
	{
		int result = -1;
		if (pDataList == null)
		{
			pDataList = Class11.list_0;
		}
		for (int i = 0; i < pDataList.Count; i++)
		{
			if (pDataList[i].Expect == pExpect)
			{
				result = i;
				break;
			}
		}
		return result;
	}

	public void RefreshQSGain(bool pAutoRefresh)
	{
		// An automatic refresh does nothing unless the gain window is already open. A manual call
		// opens the window when needed.
		if (pAutoRefresh && Class11.frmQSGain_0 == null)
		{
			return;
		}
		ConfigurationStatus.AutoBets autoBets = GetAutoBets();
		List<ConfigurationStatus.SCPlan> planViewList = autoBets.PlanViewList;
		Class11.dictionary_13.Clear();
		bool pIgnoreLock = Class11.bool_19;
		for (int i = 0; i < planViewList.Count; i++)
		{
			ConfigurationStatus.SCPlan sCPlan = planViewList[i];
			// Empty plans and plans still waiting for a draw add nothing to the per-period totals.
			if (sCPlan.IsNull || sCPlan.CheckPlanIsWait())
			{
				continue;
			}
			string currentExpect = sCPlan.CurrentExpect;
			double num = autoBets.PlanGain(pIgnoreLock, sCPlan);
			double num2 = autoBets.PlanMoney(pIgnoreLock, sCPlan);
			// The first plan seen for a period sets the totals. Later plans for the same period
			// add to Gain, Money and FNCount; in the oldest-first view a later plan settled later,
			// so its running totals (all schemes up to this period) replace the first one's.
			if (!Class11.dictionary_13.ContainsKey(currentExpect))
			{
				ConfigurationStatus.QSGain qSGain = new ConfigurationStatus.QSGain();
				Class11.dictionary_13[currentExpect] = qSGain;
				qSGain.TotalGain = sCPlan.GetTotalFNGain(pIgnoreLock);
				qSGain.TotalMoney = sCPlan.GetTotalFNMoney(pIgnoreLock);
				qSGain.Gain = num;
				qSGain.Money = num2;
				qSGain.FNCount = 1;
				continue;
			}
			ConfigurationStatus.QSGain qSGain2 = Class11.dictionary_13[currentExpect];
			qSGain2.Gain += num;
			qSGain2.Money += num2;
			qSGain2.FNCount++;
			// With sorting checked, the first plan's totals are kept for each period.
			if (!Ckb_BetsSort.Checked)
			{
				qSGain2.TotalGain = sCPlan.GetTotalFNGain(pIgnoreLock);
				qSGain2.TotalMoney = sCPlan.GetTotalFNMoney(pIgnoreLock);
			}
		}
		if (Class11.frmQSGain_0 == null)
		{
			Class11.frmQSGain_0 = new FrmQSGain();
			Class11.frmQSGain_0.Show();
		}
		else
		{
			// Only a manual refresh brings the existing window to the front.
			Class11.frmQSGain_0.RefreshAllData(pAutoRefresh);
			if (!pAutoRefresh)
			{
				Class11.frmQSGain_0.Activate();
			}
		}
	}

	public void GetZTTimesInfo()
	{
		// -1 marks this setting as off when the checkbox is unchecked.
		Class11.int_10 = (Ckb_ZTTimes.Checked ? Convert.ToInt32(Nm_ZTTimes.Value) : (-1));
		Class11.int_11 = Cbb_ZTTimes.SelectedIndex;
	}

	public string GetDefultSchemeName()
	{
		string result = "";
		int num = 1;
		// Returns the smallest numbered name not in list_8. When names 1 and 2 are taken, the
		// result uses 3. The same scheme applies to list_7 below.
		while (true)
		{
			result = $"方案{num}";
			if (!Class11.list_8.Contains(result))
			{
				break;
			}
			num++;
		}
		return result;
	}

	public string GetSelectLSFN()
	{
		return Cbb_LSFN.Text;
	}

	public string GetSelectTJFN()
	{
		return Cbb_TJFN.Text;
	}

	public string GetDefultBTFNName()
	{
		string result = "";
		int num = 1;
		while (true)
		{
			result = $"方案{num}";
			if (!Class11.list_7.Contains(result))
			{
				break;
			}
			num++;
		}
		return result;
	}

	public string method_148()
	{
		string text;
		while (true)
		{
			// An empty input cancels and returns "". A duplicate name shows a message and asks
			// again. A new name is registered in list_7 and dictionary_15 with a default scheme,
			// and the list is refreshed with the new entry selected.
			text = Class1.smethod_57("请输入方案的名称", GetDefultBTFNName(), "");
			if (text == "")
			{
				return "";
			}
			if (!Class11.list_7.Contains(text))
			{
				break;
			}
			Class1.smethod_55("方案名【" + text + "】已存在，请重新输入？");
		}
		Class11.list_7.Add(text);
		Class11.dictionary_15[text] = new ConfigurationStatus.GJBTScheme(null, false, false, "");
		method_150(true, selectLast: true);
		return text;
	}

	public int GetDefultTimesID(List<int> pIDList)
	{
		int num;
		// Finds the smallest positive ID not in the list: {1, 2, 4} gives 3, and an empty list
		// gives 1.
		for (num = 1; pIDList.Contains(num); num++)
		{
		}
		return num;
	}
}
