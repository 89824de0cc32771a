/*
 * Drives the automated-betting form through unattended batch runs. BeginAutoSwitch matches a
 * batch's lottery tag to a dropdown item, stops any running plan, selects that item and starts a
 * two-second timer. PilotTimer_Tick then polls until the selected lottery matches the tag and the
 * platform shows a logged-in, non-empty period, and then starts betting. AdvanceBatchUi swaps in
 * the next batch's schemes without changing lottery. The rest derives paths and period values from
 * shared Class11 state and loads or saves control values and member credentials through registry
 * helpers keyed by string_6. SetControlInfoByReg builds string_6 and the control lists, so it must
 * run before the save and credential methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using WebLog;

namespace IntelligentPlanning
{
	public partial class AutoBetsWindow : Form
	{
		// 自動切換到批次指定的彩種 -> 彩種就緒(期號已刷新) -> 自動開啟投注。
		private void BeginAutoSwitch(string batchName)
		{
			// The tag is the text after the last '@' in the batch name, trimmed, so "B1@ABC" gives
			// "ABC". A name with no '@', or one ending in '@', gives an empty tag. The method then
			// returns without switching and clears both busy flags so the queue is not left
			// blocked.
			try
			{
				int at = batchName.LastIndexOf('@');
				string tag = (at >= 0 && at < batchName.Length - 1) ? batchName.Substring(at + 1).Trim() : "";
				if (tag == "") { ProgressBoard.Event("批次未指定彩種, 取消自動切換"); _autoSwitching = false; ProgressBoard.AutoPilotBusy = false; return; }

				// 解析彩種: 優先用彩種資料庫以代碼精確對應下拉項
				string target = null;
				// First match looks for the LotteryDic key equal to the tag, ignoring case, and
				// then the dropdown item whose text equals that entry's Name. Only the first
				// matching key is tried. If its name has no dropdown item, target stays null.
				// Exceptions are swallowed so the fallbacks below still run.
				try
				{
					if (Class11.configurationStatus_0 != null && Class11.configurationStatus_0.LotteryDic != null)
					{
						foreach (KeyValuePair<string, ConfigurationStatus.LotteryConfig> kv in Class11.configurationStatus_0.LotteryDic)
						{
							if (string.Equals(kv.Key, tag, StringComparison.OrdinalIgnoreCase))
							{
								string n = kv.Value != null ? kv.Value.Name : null;
								foreach (object item in Cbb_Lottery.Items)
									if (string.Equals(item.ToString(), n, StringComparison.OrdinalIgnoreCase)) { target = item.ToString(); break; }
								break;
							}
						}
					}
				}
				catch { }
				// 再退: 以彩種代碼精確比對(名稱正好等於tag)
				if (target == null)
				{
					// Second match is a dropdown item whose own text equals the tag, ignoring
					// case.
					foreach (object item in Cbb_Lottery.Items)
					{
						string n0 = item.ToString();
						if (string.Equals(n0, tag, StringComparison.OrdinalIgnoreCase)) { target = n0; break; }
					}
				}
				// 再退: 中文代碼不精確比對(名稱包含, 大小寫不分), 取第一個符合者
				bool tagAscii = true;
				// The containment fallback runs only when the tag has at least one character above
				// 127. An ASCII code such as "ABC" is therefore never matched by substring, and
				// the first item containing a non-ASCII tag wins.
				foreach (char tc in tag) { if (tc > 127) { tagAscii = false; break; } }
				if (target == null && !tagAscii)
				{
					foreach (object item in Cbb_Lottery.Items)
					{
						string n = item.ToString();
						if (n.IndexOf(tag, StringComparison.OrdinalIgnoreCase) < 0) continue;
						target = n;
						break;
					}
				}
				// With no match, the busy flags are released and the switch stops. Nothing else is
				// changed.
				if (target == null) { ProgressBoard.Event("彩種下拉找不到「" + tag + "」→ 佇列暫停, 等待人工切換"); _autoSwitching = false; ProgressBoard.AutoPilotBusy = false; return; }

				// If the target is already selected, the flags are released and the method returns
				// without starting the pilot timer.
				if (Cbb_Lottery.Text == target) { _autoSwitching = false; ProgressBoard.AutoPilotBusy = false; return; }

				// ToggleAutoBets(false) acts as a toggle. Here it runs only when PlanRun is true,
				// to stop the current plan. In PilotTimer_Tick it runs only when PlanRun is false,
				// to start one.
				ConfigurationStatus.AutoBets ab = GetAutoBets("");
				if (ab != null && ab.PlanRun) { ProgressBoard.Event("停止目前彩種的自動投注"); ToggleAutoBets(false); }

				ProgressBoard.Event("切換彩種 → " + target);
				// The tag is kept for PilotTimer_Tick to compare against the newly selected
				// lottery. It is cleared there once betting is started.
				_autoSwitchTag = tag;
				Class1.smethod_385(Cbb_Lottery, target);

				// Resetting _pilotTicks restarts the 300-tick limit for each switch. The timer and
				// its Tick handler are set up only on first use, so repeated switches reuse one
				// subscription.
				_pilotTicks = 0;
				if (_pilotTimer == null)
				{
					_pilotTimer = new System.Windows.Forms.Timer();
					_pilotTimer.Interval = 2000;
					_pilotTimer.Tick += new EventHandler(PilotTimer_Tick);
				}
				_pilotTimer.Start();
			}
			catch (Exception ex)
			{
				// Any failure before the timer starts releases both flags so the queue can
				// continue or wait for manual action.
				ProgressBoard.Event("自動切換失敗: " + ex.Message);
				_autoSwitching = false; ProgressBoard.AutoPilotBusy = false;
			}
		}
		private void PilotTimer_Tick(object sender, EventArgs e)
		{
			try
			{
				// Each tick stands for 2000 ms, so the tick count times 2 is the elapsed time in
				// seconds.
				_pilotTicks++;
				try { ProgressBoard.Write("(切換彩種中)", 0, 0, null); } catch { }

				string name = "", tp = "";
				// If reading the current lottery fails, name and tp stay empty. For a non-empty
				// tag this keeps tgtMatch false.
				try { name = Class11.configurationStatus_0.Lottery.Name; tp = Class11.configurationStatus_0.Lottery.Type.ToString(); } catch { }
				// The lottery counts as ready if its name contains the tag or its Type string
				// equals the tag, both ignoring case. A null _autoSwitchTag never matches.
				bool tgtMatch = _autoSwitchTag != null && (name.IndexOf(_autoSwitchTag, StringComparison.OrdinalIgnoreCase) >= 0 || string.Equals(tp, _autoSwitchTag, StringComparison.OrdinalIgnoreCase));
				bool expectOk = false;
				// expectOk needs a platform object that reports logged in and a non-empty current
				// period. This shows the period has refreshed after the switch.
				try { expectOk = Class11.ptbase_0 != null && Class11.ptbase_0.PTLoginStatus && !string.IsNullOrEmpty(Class11.ptbase_0.Expect); } catch { }

				ConfigurationStatus.AutoBets ab = GetAutoBets("");
				// All three conditions must hold and the plan must not be running yet. The timer
				// is stopped first so the start happens once.
				if (tgtMatch && expectOk && ab != null && !ab.PlanRun)
				{
					_pilotTimer.Stop();
					_autoSwitching = false;  ProgressBoard.AutoPilotBusy = false; // 解除封鎖後開始投注
				    _autoSwitchTag = null;
					ProgressBoard.Event("彩種就緒(" + name + " 期號已刷新) → 自動開啟投注, 冷啟動將匯入下一批");
					ToggleAutoBets(false);
					return;
				}
				// 投注已啟動, 停止引導計時器。
				if (ab != null && ab.PlanRun) { _pilotTimer.Stop(); _autoSwitching = false; ProgressBoard.AutoPilotBusy = false; return; }
				// A progress line is logged every 30 ticks, which is 60 seconds. For example, tick
				// 90 reports 180s and whether the period has refreshed.
				if (_pilotTicks % 30 == 0) ProgressBoard.Event(string.Format("等待彩種就緒中… 目前 {0} / 期號{1} ({2}s)", name, expectOk ? "已刷新" : "未刷新", _pilotTicks * 2));
				// 300 ticks at 2 seconds each is 600 seconds. After that the timer stops and the
				// flags are released for manual handling.
				if (_pilotTicks >= 300) // 10分鐘逾時
				{
					_pilotTimer.Stop();
					_autoSwitching = false;  ProgressBoard.AutoPilotBusy = false; // 解除封鎖
					ProgressBoard.Event("切換彩種逾時(10分鐘), 停止自動導航, 等待人工處理");
				}
			}
			catch { }
		}

		// 批次接續換批(不改彩種): 歸檔上一批並換進下一批方案。
		private void AdvanceBatchUi(ConfigurationStatus.AutoBets autoBets_0, System.IO.DirectoryInfo dir)
		{
			// TestSkip is reset with the previous batch name, or the start label when there is
			// none, before CurrentBatch is overwritten below. The grid and both scheme
			// dictionaries of autoBets_0 are then emptied so old and new schemes do not mix.
			try
			{
				TestSkip.ResetForNextBatch(string.IsNullOrEmpty(ProgressBoard.CurrentBatch) ? "起始" : ProgressBoard.CurrentBatch);
				ClearAllSchemes();
				try { autoBets_0.BetsSchemeDic.Clear(); autoBets_0.BetsZHFNSchemeDic.Clear(); } catch { }
				// LoadSchemes returns the count shown in the log lines. Schemes are exported right
				// after loading and again if auto-selection changes them.
				int ndata = LoadSchemes(dir.FullName, false);
				ExportAllSchemes("");
				// 若剛載入的整批方案全為未勾選, 自動全部勾選。僅在完全無勾選時觸發。
				try
				{
					// Null entries are skipped both when counting and when selecting. An empty
					// dictionary skips the auto-selection step entirely.
					int selN = 0; foreach (KeyValuePair<string, ConfigurationStatus.Scheme> kv in Class11.scaccountData_0.SchemeDic) if (kv.Value != null && kv.Value.Selected) selN++;
					if (selN == 0 && Class11.scaccountData_0.SchemeDic.Count > 0)
					{
						foreach (KeyValuePair<string, ConfigurationStatus.Scheme> kv in Class11.scaccountData_0.SchemeDic) if (kv.Value != null) kv.Value.Selected = true;
						RefreshSchemeGrid();
					    ExportAllSchemes("");
						WebLog.WebLogAgent.Info(string.Format("[自動測試] 批次方案未帶勾選狀態, 已自動全選 {0} 支", Class11.scaccountData_0.SchemeDic.Count));
					}
				}
				catch { }
				BatchQueue.MarkDone(dir);                       // 上一批歸檔
				// The new directory name becomes CurrentBatch. The next call to this method passes
				// it to TestSkip.ResetForNextBatch.
				ProgressBoard.CurrentBatch = dir.Name;
				// TestSkip is given the keys of the newly loaded schemes as the active set.
				try { TestSkip.SetActive(Class11.scaccountData_0.SchemeDic.Keys); } catch { }
				_rotateOffset = 0;                               // 新批次從第一支方案起算
				_batchDoneLogged = false;
				_lastLeftLogged = -1;                            // 換批後強制重記新批剩餘方案數
				_batchHoldLogged = null;                         // 新批可重行停止條件檢查
				WebLog.WebLogAgent.Info(string.Format("[自動測試] 批次接續：{0} 匯入 {1} 支方案, 佇列剩 {2} 批", dir.Name, ndata, BatchQueue.Count()));
				TestSkip.Trace("(批次)", dir.Name, "批次接續", "匯入"+ndata+"支, 佇列剩"+BatchQueue.Count()+"批");
				ProgressBoard.Event("批次接續: " + dir.Name + " 匯入 " + ndata + " 支 (上一批紀錄已歸檔), 佇列剩 " + BatchQueue.Count() + " 批");
			}
			catch (Exception ex) { WebLog.WebLogAgent.Info("[自動測試] 批次接續失敗: " + ex.Message); }
		}
		/// <summary>
		/// 驗證碼圖片目錄
		/// </summary>
		public static string VerifyCodePath
		{
			// VerifyCodePath ends in a backslash, so file names can be appended to it directly, as
			// VerifyCodeFile does.
			get { return Class1.smethod_58() + "\\VerifyCode\\"; }
		}

		/// <summary>
		/// 驗證碼圖片路徑
		/// </summary>
		public static string VerifyCodeFile
		{
			get { return VerifyCodePath + "VerifyCode.png"; }
		}

		/// <summary>
		/// 辨識錯誤截圖目錄
		/// </summary>
		public static string VerifyCodeErrorPath
		{
			get { return VerifyCodePath + "\\ErrorList\\"; }
		}

		/// <summary>
		/// 倍投方案目錄
		/// </summary>
		public static string BTFNPath
		{
			get { return Class1.smethod_58() + "\\GJBTScheme\\"; }
		}

		/// <summary>
		/// 下期下注期號
		/// </summary>
		public string NextExpect
		{
			// When Class11.bool_20 is set, the period comes from Class11.mnyz_0.CurrentExpect.
			// Otherwise it is the second space-separated token of the Lbl_NextExpect label, so
			// "Next 001" gives "001". An empty label returns "". A label with no space throws
			// IndexOutOfRangeException.
			get
			{
				string result;
				string nextExpect = "";
				result = nextExpect;
				if (Class11.bool_20)
				{
					nextExpect = Class11.mnyz_0.CurrentExpect;
				}
				else
				{
					nextExpect = Lbl_NextExpect.Text;
					if (nextExpect != "")
					{
						nextExpect = nextExpect.Split(new char[]
						{
							' '
						})[1];
					}
				}
				result = nextExpect;
				return result;
			}
		}
		/// <summary>
		/// 开奖时间集合第一期的期號
		/// </summary>
		public string GetOpenDataFirstExpectString
		{
			get
			{
				// Returns "" rather than null when there is no first entry.
				ConfigurationStatus.OpenData openDataFirstExpect = this.GetOpenDataFirstExpect;
				string result;
				if (openDataFirstExpect != null)
				{
					result = openDataFirstExpect.Expect;
				}
				else
				{
					result = "";
				}
				return result;
			}
		}
		/// <summary>
		/// 开奖时间集合第一期
		/// 儅模擬的時候, 從指定的值開始
		/// </summary>
		public ConfigurationStatus.OpenData GetOpenDataFirstExpect
		{
			get
			{
				// Returns null when list_0 has no element at the index, for example when the list
				// is empty or CurrentIndex is past its end.
				int getOpenDataFirstExpectIndex = this.GetOpenDataFirstExpectIndex;
				ConfigurationStatus.OpenData result;
				if (Class11.list_0.Count > getOpenDataFirstExpectIndex)
				{
					result = Class11.list_0[getOpenDataFirstExpectIndex];
				}
				else
				{
					result = null;
				}
				return result;
			}
		}
		/// <summary>
		/// 开奖时间集合第一期的索引
		/// 儅模擬的時候, 從指定的值開始
		/// </summary>
		public int GetOpenDataFirstExpectIndex
		{
			get
			{
				int result;
				int num = 0;
				// The index is 0 unless bool_20 is set, mnyz_0 exists and its CurrentIndex is not
				// -1. In that case CurrentIndex is used.
				if (Class11.bool_20 && Class11.mnyz_0 != null && Class11.mnyz_0.CurrentIndex != -1)
				{
					num = Class11.mnyz_0.CurrentIndex;
				}
				result = num;
				return result;
			}
		}

		public string BetsPlanListPath
		{
			get
			{
				// The path nests the platform ID, lottery ID and account ID as separate folders
				// and ends in a backslash. Reading it needs ptbase_0, the current lottery and
				// scaccountData_0 to be non-null.
				return Class1.smethod_58() + "\\BetsPlanList\\" + Class11.ptbase_0.PTID + "\\" + Class11.configurationStatus_0.Lottery.ID + "\\" + Class11.scaccountData_0.ID + "\\";
			}
		}

		/// <summary>
		/// 方案目录
		/// </summary>
		public string SchemeOldPath
		{
			get
			{
				return Class1.smethod_58() + "\\Scheme\\";
			}
		}

		/// <summary>
		/// 方案目录
		/// </summary>
		public string SchemePath
		{
			get
			{
				// Unlike SchemeOldPath, this adds a subfolder named by the current lottery's
				// GroupString.
				return Class1.smethod_58() + "\\Scheme\\" + Class11.configurationStatus_0.Lottery.GroupString + "\\";
			}
		}

		public void SaveErrorVerifyCode(string pFile)
		{
			// The file name uses DateTime.Now as an OLE Automation date, which is a double, so
			// each capture gets a time-based name. File.Move throws if the source is missing or
			// the destination already exists.
			string text = AutoBetsWindow.VerifyCodeErrorPath;
			string string_ = text + string.Format("VerifyCode_{0}.png", DateTime.Now.ToOADate());
			Class1.smethod_129(text);
			File.Move(pFile, string_);
		}

		/// <summary>
		/// APP配置
		/// </summary>
		public void AppConfig()
		{
			// bool_8 is cleared when QuickOpen is set or the app type is in this list. SYAOGJ sits
			// outside the parentheses, but under || the effect is the same. bool_10 is set
			// regardless.
			if ((Class11.scaccountData_0.Configuration.QuickOpen || Class11.appType_0 == ConfigurationStatus.AppType.CXGGJ || Class11.appType_0 == ConfigurationStatus.AppType.YFENG || Class11.appType_0 == ConfigurationStatus.AppType.DPCGJ || Class11.appType_0 == ConfigurationStatus.AppType.BNGJ || Class11.appType_0 == ConfigurationStatus.AppType.BMGJ || Class11.appType_0 == ConfigurationStatus.AppType.QQTGJ || Class11.appType_0 == ConfigurationStatus.AppType.NBGJ || Class11.appType_0 == ConfigurationStatus.AppType.YSENGJ || Class11.appType_0 == ConfigurationStatus.AppType.NRLM || Class11.appType_0 == ConfigurationStatus.AppType.YRYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.TAGJ || Class11.appType_0 == ConfigurationStatus.AppType.YDGJ || Class11.appType_0 == ConfigurationStatus.AppType.BKCGJ || Class11.appType_0 == ConfigurationStatus.AppType.HZGJ || Class11.appType_0 == ConfigurationStatus.AppType.ZXGJ || Class11.appType_0 == ConfigurationStatus.AppType.UT8GJ || Class11.appType_0 == ConfigurationStatus.AppType.MZCGJ || Class11.appType_0 == ConfigurationStatus.AppType.DQGJ || Class11.appType_0 == ConfigurationStatus.AppType.FEICGJ || Class11.appType_0 == ConfigurationStatus.AppType.OEGJ || Class11.appType_0 == ConfigurationStatus.AppType.LMHGJ || Class11.appType_0 == ConfigurationStatus.AppType.HANYGJ || Class11.appType_0 == ConfigurationStatus.AppType.HUIY2GJ || Class11.appType_0 == ConfigurationStatus.AppType.CAIHGJ || Class11.appType_0 == ConfigurationStatus.AppType.SLTHGJ || Class11.appType_0 == ConfigurationStatus.AppType.LYSGJ || Class11.appType_0 == ConfigurationStatus.AppType.HENRGJ || Class11.appType_0 == ConfigurationStatus.AppType.RDYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.FLCGJ || Class11.appType_0 == ConfigurationStatus.AppType.CAITTGJ || Class11.appType_0 == ConfigurationStatus.AppType.QJCGJ || Class11.appType_0 == ConfigurationStatus.AppType.BWTGJ || Class11.appType_0 == ConfigurationStatus.AppType.WHCGJ || Class11.appType_0 == ConfigurationStatus.AppType.ZYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.CBLGJ || Class11.appType_0 == ConfigurationStatus.AppType.CLYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.LDYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.HKCGJ || Class11.appType_0 == ConfigurationStatus.AppType.SYYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.MTYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.DAZGJ || Class11.appType_0 == ConfigurationStatus.AppType.HDYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.ALGJGJ || Class11.appType_0 == ConfigurationStatus.AppType.KYYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.GJYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.CTXGJ || Class11.appType_0 == ConfigurationStatus.AppType.KXYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.JCXGJ || Class11.appType_0 == ConfigurationStatus.AppType.ZLJGJ || Class11.appType_0 == ConfigurationStatus.AppType.HCYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.SSHCGJ || Class11.appType_0 == ConfigurationStatus.AppType.HCZXGJ || Class11.appType_0 == ConfigurationStatus.AppType.BHGJ || Class11.appType_0 == ConfigurationStatus.AppType.XDBGJ || Class11.appType_0 == ConfigurationStatus.AppType.DYGJ || Class11.appType_0 == ConfigurationStatus.AppType.HONDGJ || Class11.appType_0 == ConfigurationStatus.AppType.QFGJ || Class11.appType_0 == ConfigurationStatus.AppType.XINCGJ || Class11.appType_0 == ConfigurationStatus.AppType.CYYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.BLGJ || Class11.appType_0 == ConfigurationStatus.AppType.WCGJ || Class11.appType_0 == ConfigurationStatus.AppType.XHHCGJ || Class11.appType_0 == ConfigurationStatus.AppType.MCGJ || Class11.appType_0 == ConfigurationStatus.AppType.YHSGGJ || Class11.appType_0 == ConfigurationStatus.AppType.QQGJ || Class11.appType_0 == ConfigurationStatus.AppType.XGLLGJ || Class11.appType_0 == ConfigurationStatus.AppType.HENDGJ || Class11.appType_0 == ConfigurationStatus.AppType.XTYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.TYGJ || Class11.appType_0 == ConfigurationStatus.AppType.XWYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.TIYUGJ || Class11.appType_0 == ConfigurationStatus.AppType.ZBYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.FNYXGJ || Class11.appType_0 == ConfigurationStatus.AppType.QFZXGJ || Class11.appType_0 == ConfigurationStatus.AppType.ZBEIGJ || Class11.appType_0 == ConfigurationStatus.AppType.JXINGJ || Class11.appType_0 == ConfigurationStatus.AppType.XQYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.JLGJ || Class11.appType_0 == ConfigurationStatus.AppType.VBYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.DF2GJ || Class11.appType_0 == ConfigurationStatus.AppType.HTXGJ || Class11.appType_0 == ConfigurationStatus.AppType.FXYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.NHMEIGJ || Class11.appType_0 == ConfigurationStatus.AppType.MSYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.FCGJ || Class11.appType_0 == ConfigurationStatus.AppType.TTYGJ || Class11.appType_0 == ConfigurationStatus.AppType.GNYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.BHYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.JDYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.CHYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.BYYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.HHYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.JCZXGJ || Class11.appType_0 == ConfigurationStatus.AppType.GJUEGJ || Class11.appType_0 == ConfigurationStatus.AppType.ZDZXGJ || Class11.appType_0 == ConfigurationStatus.AppType.HYUNGJ || Class11.appType_0 == ConfigurationStatus.AppType.HMEIGJ || Class11.appType_0 == ConfigurationStatus.AppType.TAIYGJ || Class11.appType_0 == ConfigurationStatus.AppType.CXCPGJ || Class11.appType_0 == ConfigurationStatus.AppType.LYYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.LINDGJ || Class11.appType_0 == ConfigurationStatus.AppType.XGANGJ || Class11.appType_0 == ConfigurationStatus.AppType.JBPGJ || Class11.appType_0 == ConfigurationStatus.AppType.JINDGJ || Class11.appType_0 == ConfigurationStatus.AppType.HCAIGJ || Class11.appType_0 == ConfigurationStatus.AppType.BLMGJ || Class11.appType_0 == ConfigurationStatus.AppType.YGYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.EHZGJ || Class11.appType_0 == ConfigurationStatus.AppType.BMYXGJ || Class11.appType_0 == ConfigurationStatus.AppType.FHYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.HMIGJ || Class11.appType_0 == ConfigurationStatus.AppType.MJYLGJ || Class11.appType_0 == ConfigurationStatus.AppType.WFYLGJ) || Class11.appType_0 == ConfigurationStatus.AppType.SYAOGJ)
			{
				Class11.bool_8 = false;
			}
			Class11.bool_10 = true;
			// bool_9 is only ever set to true here and never cleared, so an earlier true value is
			// kept.
			if (Class11.appType_0 == ConfigurationStatus.AppType.CSCGJ || Class11.appType_0 == ConfigurationStatus.AppType.ZZJT || Class11.appType_0 == ConfigurationStatus.AppType.LHLM || Class11.appType_0 == ConfigurationStatus.AppType.NRLM || Class11.appType_0 == ConfigurationStatus.AppType.HRCP || Class11.appType_0 == ConfigurationStatus.AppType.MDLM || Class11.appType_0 == ConfigurationStatus.AppType.JDGJ || Class11.appType_0 == ConfigurationStatus.AppType.SIJIGJ || Class11.appType_0 == ConfigurationStatus.AppType.JCLM3 || Class11.appType_0 == ConfigurationStatus.AppType.YDGJ || Class11.appType_0 == ConfigurationStatus.AppType.BNGJ || Class11.appType_0 == ConfigurationStatus.AppType.BMGJ || Class11.appType_0 == ConfigurationStatus.AppType.YFENG || Class11.appType_0 == ConfigurationStatus.AppType.DPCGJ)
			{
				Class11.bool_9 = true;
			}
			// For a non-DL account in CXGGJ mode, list_0 is rebuilt with LotteryPT as its only
			// entry. Names in SkipPTNameList are then removed, which can leave the list empty.
			// List.Remove ignores names that are not present.
			if (Class11.IsCXGGJMode() && !Class11.scaccountData_0.IsDL)
			{
				Class11.scaccountData_0.Configuration.list_0 = new List<string>
				{
					this.LotteryPT
				};
				if (Class11.scaccountData_0.Configuration.SkipPTNameList.Count > 0)
				{
					foreach (string text in Class11.scaccountData_0.Configuration.SkipPTNameList)
					{
                        Class11.scaccountData_0.Configuration.list_0.Remove(text);
                    }
				}
			}
		}

		/// <summary>
		/// 從註冊表設置控制項
		/// </summary>
		public void SetControlInfoByReg()
		{
			// The registry key is a fixed prefix, the app's Chinese name and the window title up
			// to its first 'V'. A title of "Tool V1.2" gives "Tool " with its trailing space. A
			// title with no 'V' is used whole.
			this.string_6 = "software\\GARVERIA\\CXGGJ\\DlgConfig\\" + Class11.AppCnName + "\\" + this.Text.Split(new char[]
			{
				'V'
			})[0];
			// The controls in list_17 are restored by smethod_1 and saved by smethod_0. The combo
			// boxes in list_18 use smethod_3 and smethod_2.
			this.list_17 = new List<Control>
			{
				this,
				this.Txt_KSStopBets,
				this.Txt_YLStopBets,
				this.Dtp_BetsBeginTime,
				this.Dtp_BetsEndTime,
				this.Ckb_MN1,
				this.Ckb_MN2,
				this.Ckb_MN3,
				this.Ckb_MN4,
				this.Txt_MN1,
				this.Txt_MN2,
				this.Txt_MN3,
				this.Txt_MN4,
				this.Ckb_PlaySound,
				this.Ckb_LSBJ,
				this.Rdb_LSBJType,
				this.Rdb_LSBJExpect,
				this.Nm_LSBJExpect,
				this.Ckb_LSAutoRefresh,
				this.Nm_BetsTime,
				this.Txt_TJPrize,
				this.Ckb_TJReset,
				this.Ckb_TJTimeRange,
				this.Dtp_TJTimeRange1,
				this.Dtp_TJTimeRange2,
				this.Nm_TJFindXS,
				this.Ckb_PlanShowHide,
				this.Ckb_BetsSort,
				this.Ckb_RrfreshPT,
				this.Ckb_Data,
				this.Ckb_OpenHint,
				this.Ckb_CloseMin,
				this.Nm_BTFNEdit,
				this.Ckb_BTFNEditSkip,
				this.Ckb_FNLT,
				this.Ckb_DQStopBets,
				this.Ckb_SBStopBets,
				this.Ckb_DeleteExpect,
				this.Nm_DeleteExpect,
				this.Rdb_ShareBets,
				this.Rdb_CGBets,
				this.Ckb_ZTTimes,
				this.Nm_ZTTimes,
				this.Ckb_ZTYLHT,
				this.Txt_ZTYLHT,
				this.Ckb_SLTT,
				this.Txt_SLTT,
				this.Ckb_FNZJHT,
				this.Txt_FNZJHT,
				this.Ckb_GBQKCK,
				this.Txt_GBQKCK,
				this.Ckb_ZTCJHT,
				this.Txt_ZTCJHT,
				this.Ckb_CombinaBets,
				this.Nm_MTTZExpect,
				this.Ckb_MTTZExpect,
				this.Dtp_MTTZTime,
				this.Ckb_SaveLog,
				this.Tab_PlanListExTop,
                this.Ckb_LHBT,
                this.Ckb_DFNYLHT,
				this.Ckb_DQYLHT,
                this.Ckb_BDHT,
                this.Txt_DFNYLHT,  
				this.Txt_DQYLHT,
				this.Ckb_BQKJ,
				this.Ckb_BDQKCK,
				this.Ckb_MultiDevice,
				this.rb_currency_rmb, 
				this.rb_currency_usd 
			};
			this.list_18 = new List<Control>
			{
				this.Cbb_Lottery,
				this.Cbb_LSBJType,
				this.Cbb_BetsEndType,
				this.Cbb_TJPrize,
				this.Cbb_BTFNEdit,
				this.Cbb_ZTTimes,
				this.Cbb_MNBets
			};
			// These setup calls and the tab list are in place before saved values are restored on
			// the next lines.
			Class1.smethod_116();
			this.method_59("");
			this.list_16 = new List<TabPage> { this.Tap_BTCount, this.Tap_TBCount, this.Tap_LSData, this.Tap_TJData, this.Tap_TrendView, this.Tap_HJFG, this.Tap_SKEX, this.Tap_SKSX, this.Tap_ExecutionHistory, this.Tap_Setting };
			this.method_159();
			Class1.smethod_1(this.list_17, this.string_6);
			// While CaptureLog.Enabled is set, the restored combined-bets and bet-time values are
			// overridden with unchecked and 2, and both controls are disabled.
			if (CaptureLog.Enabled)
			{
				Ckb_CombinaBets.Checked = false;
                Ckb_CombinaBets.Enabled = false;
                Nm_BetsTime.Value = 2;
                Nm_BetsTime.Enabled = false;
			}
			// Defaults run after the restore, so a missing saved choice still leaves one radio
			// button checked in each pair.
			if (!this.Rdb_CGBets.Checked && !this.Rdb_ShareBets.Checked)
			{
                Rdb_CGBets.Checked = true;
            }
			if (!rb_currency_rmb.Checked && !rb_currency_usd.Checked) //給出預設值
			{
				rb_currency_usd.Checked = true;
			}
			// Combo boxes are restored after the other controls. A lottery or ZTTimes combo left
			// unselected falls back to index 0.
			Class1.smethod_3(this.list_18, this.string_6);
			this.SetPTLoginCountInfo();
			this.SetLotteryLoginCountInfo();
			if (this.Cbb_Lottery.SelectedIndex == -1)
			{
                Cbb_Lottery.SelectedIndex = 0;
            }
			if (this.Cbb_ZTTimes.SelectedIndex == -1)
			{
                Cbb_ZTTimes.SelectedIndex = 0;
            }
			// For YHGJ and YBGJ the bet time is forced to 2 and the stop option is unchecked. YBGJ
			// also selects the "TXFFC" lottery's name, and the indexer throws KeyNotFoundException
			// if that key is absent.
			if (Class11.appType_0 == ConfigurationStatus.AppType.YHGJ || Class11.appType_0 == ConfigurationStatus.AppType.YBGJ)
			{
				Nm_BetsTime.Value = 2;
				Ckb_DQStopBets.Checked = false;
				if (Class11.appType_0 == ConfigurationStatus.AppType.YBGJ)
				{
					Class1.smethod_385(Cbb_Lottery, Class11.configurationStatus_0.LotteryDic["TXFFC"].Name);
				}
			}
			// These run after the restore, so the LSBJ type is always index 4 and the date pickers
			// always start at the current time, whatever was saved.
			Cbb_LSBJType.SelectedIndex = 4;
			Dtp_LSDataRange.Value = DateTime.Now;
			Dtp_TJDataRange1.Value = (Dtp_TJDataRange2.Value = DateTime.Now);
        }

        /// <summary>
        /// 保存注册表里的控件信息
        /// </summary>
        public void SaveControlInfoByReg()
        {
            // Uses the same string_6 key that SetControlInfoByReg built. It also stores the login
            // platform text under "PTNameValue", has each child panel save itself, exports the
            // schemes and saves the login counts.
            Class1.smethod_0(this.list_17, this.string_6);
			Class1.smethod_2(this.list_18, this.string_6);
			Class1.smethod_13(this.string_6, "PTNameValue", this.Cbb_LoginPT.Text);
			this.BT_Main.SaveControlInfoByReg();
			this.TB_Main.SaveControlInfoByReg();
			this.HJFG_Main.SaveControlInfoByReg();
			this.TV_Main.SaveControlInfoByReg();
			this.SK_EX.SaveControlInfoByReg();
			this.SK_SX.SaveControlInfoByReg();
			this.method_60();
			this.ExportAllSchemes("");
			this.method_161();
			this.SavePTLoginCountInfo();
			this.SaveLotteryLoginCountInfo();
		}

		/// <summary>
		/// 從註冊表讀取會員帳號密碼
		/// </summary>
		public void SetPTInfoByReg()
		{
            // Each value name is string_2 followed by the control's Name under key string_6. An
            // absent value loads as "".
            Txt_ID.Text = Class1.smethod_10(this.string_6, this.string_2 + this.Txt_ID.Name, "");
			Txt_PW.Text = Class1.smethod_10(this.string_6, this.string_2 + this.Txt_PW.Name, "");
		}

		/// <summary>
		/// 保存會員帳號密碼到註冊表
		/// </summary>
		public void SavePTInfoByReg()
		{
			// Writes the current ID and password text under the same value names that
			// SetPTInfoByReg reads.
			Class1.smethod_13(this.string_6, this.string_2 + this.Txt_ID.Name, this.Txt_ID.Text);
			Class1.smethod_13(this.string_6, this.string_2 + this.Txt_PW.Name, this.Txt_PW.Text);
		}
	}
}
