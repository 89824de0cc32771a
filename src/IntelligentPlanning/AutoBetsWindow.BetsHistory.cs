





















using System;


using System.Collections.Generic;

using System.Text;


using System.Linq;



using System.Windows.Forms;



using System.IO;


namespace IntelligentPlanning
{
	/// <summary>
	/// 彩种智能计划系统自动投注窗体
	/// </summary>
	public partial class AutoBetsWindow : Form
	{
		/// <summary>讀取介面上的投注設定填入 autoBets_0；自動測試(CaptureLog)時，無選中方案且彩種相符則推進下一批檔。</summary>
		private bool ReadBetsSettings(ConfigurationStatus.AutoBets autoBets_0)
		{
			try
			{
				if (CaptureLog.Enabled)
				{
					// 有方案被選中時先不推下一批檔；全無才推下一批檔投注
					bool noneSelected = true;
					foreach (KeyValuePair<string, ConfigurationStatus.Scheme> kv in Class11.scaccountData_0.SchemeDic)
						if (kv.Value != null && kv.Value.Selected) { noneSelected = false; break; }
					if (noneSelected)
					{
						System.IO.DirectoryInfo _nx = BatchQueue.Peek();
						if (_nx != null)
						{
							string _cn = "";
							string _kd = "";
							// The lottery name or type may be missing. In that case the empty
							// strings are passed to the match check.
							try { _cn = Class11.configurationStatus_0.Lottery.Name; _kd = Class11.configurationStatus_0.Lottery.Type.ToString(); } catch { }
							if (BatchQueue.MatchesLottery(_nx.Name, _cn, _kd))
							{
								AdvanceBatchUi(autoBets_0, _nx);
							}
							else if (_batchHoldLogged != _nx.Name) // 記一次，避免每秒刷屏
							{
								_batchHoldLogged = _nx.Name;
								WebLog.WebLogAgent.Info("[自動測試] 批次待接續：" + _nx.Name + " 指定其他彩種(目前 " + _cn + "), 切換彩種後會自動續跑");
							}
						}
					}
				}
			}
			catch { }
			autoBets_0.bool_0 = this.Ckb_SBStopBets.Checked;
			autoBets_0.bool_1 = this.Ckb_DQStopBets.Checked;
			// Under CaptureLog, combined betting is always off, even when it is checked.
			autoBets_0.IsCombinaBets = !CaptureLog.Enabled && Class11.ptbase_0.IsCombinaBets && this.Ckb_CombinaBets.Checked; // 自動測試時單支送單,方便完整記錄
			if (!Class11.bool_14 || this.Rdb_CGBets.Checked)
			{
				autoBets_0.ShareBetsInfo.BetsTypeInfo = ConfigurationStatus.BetsType.FNBets;
			}
			else if (this.Rdb_ShareBets.Text == "共享投注")
			{
				autoBets_0.ShareBetsInfo.BetsTypeInfo = ConfigurationStatus.BetsType.SendBets;
				if (Class11.scaccountData_0.Configuration.bool_5)
				{
					autoBets_0.ShareBetsInfo.JoinFNPH = Class1.smethod_8(this.string_6, "JoinFNPH", "False");
				}
			}
			else if (Class1.smethod_8(this.string_6, "FollowSelect", "True"))
			{
				// 跟单
				autoBets_0.ShareBetsInfo.BetsTypeInfo = ConfigurationStatus.BetsType.FollowBets;
				autoBets_0.ShareBetsInfo.ShareCode = Class1.smethod_10(this.string_6, "ShareCode", "");
				// The share code must be entered. ShareUser is checked next and must be filled in
				// for the code to count as valid.
				if (autoBets_0.ShareBetsInfo.ShareCode == "")
				{
					autoBets_0.ErrorState = "请输入上级发给你的共享码！";
					return false;
				}
				if (autoBets_0.ShareBetsInfo.ShareUser == "")
				{
					autoBets_0.ErrorState = "输入的共享码错误，请重新输入！";
					return false;
				}
			}
			else if (Class1.smethod_8(this.string_6, "FNPHSelect", "False"))
			{
				// 按方案排行跟单
				autoBets_0.ShareBetsInfo.BetsTypeInfo = ConfigurationStatus.BetsType.const_3;
				autoBets_0.ShareBetsInfo.FNPHKey = Class1.smethod_10(this.string_6, "FollowFNPHKey", "");
				if (Class1.smethod_8(this.string_6, "MaxBetsMoneySelect", "False"))
				{
					autoBets_0.ShareBetsInfo.MaxBetsMoney = Class1.smethod_10(this.string_6, "MaxBetsMoneyValue", "");
				}
				else
				{
					autoBets_0.ShareBetsInfo.MaxBetsMoney = "";
				}
				//按方案排行跟单，相关校验
				string string3 = "";
				if (autoBets_0.ShareBetsInfo.string_2 == "")
				{
					string3 = "上级为空，请在【方案排行】设置跟单的上级！";
				}
				else
				{
					if (!autoBets_0.ShareBetsInfo.Boolean_0)
					{
						if (autoBets_0.ShareBetsInfo.string_0 != Class11.scaccountData_0.AppName)
						{
							string3 = "平台不匹配，请在【方案排行】设置跟单的上级！";
						}
					}
					// A lottery mismatch is checked after the platform check and overwrites its
					// message, so the lottery error is the one shown.
					if (autoBets_0.ShareBetsInfo.FNPHLotteryID != autoBets_0.LotteryID)
					{
						string3 = "彩种不匹配，请在【方案排行】设置跟单的上级！";
					}
				}
				if (string3 != "")
				{
					autoBets_0.ErrorState = string3;
					return false;
				}
				// An empty limit means no limit. A non-empty limit must pass the smethod_182
				// check.
				if (autoBets_0.ShareBetsInfo.MaxBetsMoney != "" && !Class1.smethod_182(autoBets_0.ShareBetsInfo.MaxBetsMoney))
				{
					autoBets_0.ErrorState = "输入的投注金额上限错误，请重新输入！";
					return false;
				}
			}
			else
			{
				// 按单式单合排行跟单
				autoBets_0.ShareBetsInfo.BetsTypeInfo = ConfigurationStatus.BetsType.const_4;
				autoBets_0.ShareBetsInfo.FNDSKey = Class1.smethod_10(this.string_6, "FollowFNDSKey", "");
				if (Class1.smethod_8(this.string_6, "FNDSMaxBetsMoneySelect", "False"))
				{
					autoBets_0.ShareBetsInfo.FNDSMaxBetsMoney = Class1.smethod_10(this.string_6, "FNDSMaxBetsMoneyValue", "");
				}
				else
				{
					autoBets_0.ShareBetsInfo.FNDSMaxBetsMoney = "";
				}
				//按单式单合排行跟单，相关校验
				string string3 = "";
				if (autoBets_0.ShareBetsInfo.string_2 == "")
				{
					string3 = "没有发现跟单的用户，请重新设置！";
				}
				else
				{
					if (autoBets_0.ShareBetsInfo.FNPHLotteryID != autoBets_0.LotteryID)
					{
						string3 = "彩种不匹配，请重新设置！";
					}
				}
				if (string3 != "")
				{
					autoBets_0.ErrorState = string3;
					return false;
				}
				if (autoBets_0.ShareBetsInfo.FNDSMaxBetsMoney != "" && !Class1.smethod_182(autoBets_0.ShareBetsInfo.FNDSMaxBetsMoney))
				{
					autoBets_0.ErrorState = "输入的投注金额上限错误，请重新输入！";
					return false;
				}
			}

			// Follow modes take their numbers from the upstream account. Only the other modes load
			// local schemes and attach fresh LSData to each scheme.
			if ((autoBets_0.ShareBetsInfo.BetsTypeInfo != ConfigurationStatus.BetsType.FollowBets && autoBets_0.ShareBetsInfo.BetsTypeInfo != ConfigurationStatus.BetsType.const_3 && autoBets_0.ShareBetsInfo.BetsTypeInfo != ConfigurationStatus.BetsType.const_4))
			{
				if (!this.method_86(autoBets_0))
				{
					return false;
				}
				foreach (string key in autoBets_0.BetsSchemeDic.Keys)
				{
					var item = autoBets_0.BetsSchemeDic[key];
					ConfigurationStatus.LSData ls = this.method_128();
					ls.SchemeInfo = item.SchemeInfo;
					ls.RefreshControl = false;
					item.lsdata_0 = ls;
				}
			}
			if (autoBets_0.bool_1)
			{
				if (!autoBets_0.IsDQ && autoBets_0.GetLastPlan != null)
				{
					// A break in periods is flagged when the last plan's period or the next
					// expected period no longer matches the latest draw. IsDQ is never cleared
					// here, so once set it blocks betting from this point on.
					bool expectError1 = autoBets_0.GetLastPlan.CurrentExpect != this.GetOpenDataFirstExpectString;
					bool expectError2 = Class1.smethod_285(this.GetOpenDataFirstExpectString, "") != autoBets_0.Expect;
					if (expectError1 || expectError2)
					{
						autoBets_0.IsDQ = true;
					}
				}
				if (autoBets_0.IsDQ)
				{
					autoBets_0.ErrorState = this.GetOpenDataFirstExpectString + "期出现断期";
					return false;
				}
			}
			if (this.Ckb_BetsEndTime.Checked)
			{
				autoBets_0.EndTime = this.Dtp_BetsEndTime.Value.ToShortTimeString();
				autoBets_0.EndType = (ConfigurationStatus.StopBetsType)this.Cbb_BetsEndType.SelectedIndex;
			}
			autoBets_0.IsSelectMN = Class11.bool_19;
			if (!autoBets_0.IsSelectMN)
			{
				if (this.Ckb_MN1.Checked)
				{
					autoBets_0.ZSBetsMoney1 = this.Txt_MN1.Text;
				}
				if (this.Ckb_MN2.Checked)
				{
					autoBets_0.MNBetsMoney1 = this.Txt_MN2.Text;
				}
				if (this.Ckb_MN3.Checked)
				{
					autoBets_0.ZSBetsMoney2 = this.Txt_MN3.Text;
				}
				if (this.Ckb_MN4.Checked)
				{
					autoBets_0.MNBetsMoney2 = this.Txt_MN4.Text;
				}
				if (autoBets_0.FirstLoad)
				{
					bool flag = false;
					// Real-money betting is chosen when a real-money option is checked. If both
					// real-money and simulated options are checked, the combo box decides, and
					// index 0 means real money. The choice is applied only on the first load.
					if ((this.Ckb_MN1.Checked || this.Ckb_MN3.Checked) && (this.Ckb_MN2.Checked || this.Ckb_MN4.Checked))
					{
						flag = (this.Cbb_MNBets.SelectedIndex == 0);
					}
					else if (this.Ckb_MN1.Checked || this.Ckb_MN3.Checked)
					{
						flag = true;
					}
					foreach (string key in autoBets_0.BetsSchemeDic.Keys)
					{
						autoBets_0.BetsSchemeDic[key].IsMNBets = flag;
					}
				}
			}
			if (this.Ckb_ZTYLHT.Checked)
			{
				autoBets_0.string_2 = this.Txt_ZTYLHT.Text;
			}
			if (this.Ckb_ZTCJHT.Checked)
			{
				autoBets_0.string_3 = this.Txt_ZTCJHT.Text;
			}
			if (this.Ckb_FNZJHT.Checked)
			{
				autoBets_0.string_4 = this.Txt_FNZJHT.Text;
			}
			if (this.Ckb_SLTT.Checked)
			{
				try
				{
					autoBets_0.SLTTMoneyList = Class1.CoWiqOocMs(this.Txt_SLTT.Text, ";");
				}
				catch
				{
					autoBets_0.ErrorState = "刷量停投设置错误！";
					return false;
				}
			}
			if (this.Ckb_MTTZExpect.Checked)
			{
				autoBets_0.MTTZTimeString = this.Dtp_MTTZTime.Value.ToShortTimeString();
				autoBets_0.int_5 = Convert.ToInt32(this.Nm_MTTZExpect.Value);
			}
			if (this.Ckb_GBQKCK.Checked)
			{
				try
				{
					autoBets_0.GBQKCKMoneyList = Class1.CoWiqOocMs(this.Txt_GBQKCK.Text, ";");
				}
				catch
				{
					autoBets_0.ErrorState = "关闭清空重开设置错误！";
					return false;
				}
			}
			autoBets_0.LHBT = this.Ckb_LHBT.Checked;
			if (this.Ckb_DFNYLHT.Checked)
			{
				autoBets_0.DFNYLHTMoney = this.Txt_DFNYLHT.Text;
			}
			if (this.Ckb_DQYLHT.Checked)
			{
				try
				{
					autoBets_0.DQYLHTMoneyList = Class1.CoWiqOocMs(this.Txt_DQYLHT.Text, ";");
				}
				catch
				{
					autoBets_0.ErrorState = "单期盈亏回头设置错误！";
					return false;
				}
			}
			autoBets_0.BDHT = this.Ckb_BDHT.Checked;
			autoBets_0.BDQKCK = this.Ckb_BDQKCK.Checked;
			autoBets_0.string_0 = this.Txt_YLStopBets.Text;
			autoBets_0.string_1 = this.Txt_KSStopBets.Text;
			autoBets_0.YKZS = ConfigurationStatus.BetsYKZS.AppGain;
			bool result = true;
			DateTime now = DateTime.Now;
			if (autoBets_0.EndTime != "")
			{
				// A short time string parses to that time on today's date, so the end time is
				// compared within the current day.
				DateTime t = DateTime.Parse(autoBets_0.EndTime);
				if (now >= t)
				{
					if (autoBets_0.EndType == ConfigurationStatus.StopBetsType.AddFN)
					{
						autoBets_0.IsStopAddFN = true;
					}
				}
			}
			// result is always true at this point. Every failure before this returns false with
			// ErrorState set.
			autoBets_0.IsBetsTime = result;
			// FirstLoad is cleared, so the real-money or simulated choice above is applied only
			// once per AutoBets.
			autoBets_0.FirstLoad = false;
			return result;
		}

		/// <summary>通知畫面刷新投注項目。</summary>
		private void RequestBetsUiRefresh()
		{
			RequestBetsUiRefreshCoalesced();
		}

		/// <summary>節流刷新請求:只允許同時存在一個待處理的 UI 刷新(pending→0)，並設 8 秒卡死逃生。</summary>
		private void RequestBetsUiRefreshCoalesced()
		{
			try
			{
				if (!this.IsHandleCreated || this.IsDisposed) return;

				// CompareExchange sets betsRefreshPending to 1 only when it is 0, so prev != 0
				// means a refresh is already queued or running, and this request does not queue a
				// second one.
				int prev = System.Threading.Interlocked.CompareExchange(ref betsRefreshPending, 1, 0);
				if (prev != 0)
				{
					// The subtraction stays correct when Environment.TickCount wraps past
					// int.MaxValue, because the int difference wraps too. Example: start tick
					// 2147483000, current tick -2147483000 after the wrap, elapsed 1296 ms.
					int elapsed = Environment.TickCount - betsRefreshStartTick;
					if (elapsed < 8000) return; // 仍在處理中 → 丟棄重複請求
					// 已超時視為卡死 → 繼續用新請求刷新
				}
				// The start tick is set before BeginInvoke so the 8-second timeout counts from the
				// time the refresh was posted.
				betsRefreshStartTick = Environment.TickCount;
				this.BeginInvoke(new EventHandler((sender, e) => // 非同步派發，避免UI/執行緒死鎖
					{
						try
						{
							// Today mode is on only while the window title text contains 自动投注; a
							// null or empty string_0 turns it off.
							bool today = !string.IsNullOrEmpty(string_0) && string_0.Contains("自动投注");
							method_96(today);
						}
						catch (Exception ee)
						{
							Class10.smethod_5(ee, "");
						}
						finally
						{
							// The flag is cleared in finally, so a refresh that throws does not
							// block all later refreshes until the 8-second timeout.
							System.Threading.Interlocked.Exchange(ref betsRefreshPending, 0);
						}
					}));
			}
			catch { System.Threading.Interlocked.Exchange(ref betsRefreshPending, 0); }
		}

		/// <summary>方案間投注間隔:先通知刷新投注項目，再依設定的間隔等待。</summary>
		private void SchemeBetSleep()
		{
			// When Class11.bool_20 is set, there is no UI refresh and no wait between schemes.
			if (Class11.bool_20) return;
			RequestBetsUiRefresh();
			int ms = AppInfo.SchemeBetInterval;
			// A zero or negative interval sends schemes back to back. A positive one blocks this
			// thread for that many milliseconds.
			if (ms > 0) System.Threading.Thread.Sleep(ms);
		}

		/// <summary>現行彩種期間週期(秒);讀不到回 0。</summary>
		private double PeriodSeconds()
		{
			try
			{
				ConfigurationStatus.LotteryConfig lc = Class11.configurationStatus_0.Lottery;
				// OpenInterval and GetInterval are in minutes. Example: OpenInterval 1 gives 60 s.
				// GetInterval is used only when OpenInterval is 0 or less.
				if (lc.OpenInterval > 0) return lc.OpenInterval * 60;
				return lc.GetInterval * 60;
			}
			catch { return 0; }
		}

		/// <summary>結合時序推估為何上一期跳期(一個都沒投成)的原因。</summary>
		private string DiagnoseExpectGap(string prev, string curr, long gap)
		{
			List<string> reasons = new List<string>();
			try
			{
				double period = PeriodSeconds();
				// -1 means the round start or end was not recorded, and the reason list then shows
				// "?" for it.
				double roundSec = (diagRoundStart != DateTime.MinValue && diagRoundEnd > diagRoundStart) ? (diagRoundEnd - diagRoundStart).TotalSeconds : -1;
				double drawWait = (diagDrawArrival != DateTime.MinValue && diagRoundEnd != DateTime.MinValue && diagDrawArrival > diagRoundEnd)
					? (diagDrawArrival - diagRoundEnd).TotalSeconds : -1;
				// CompareOrdinal orders period numbers correctly only when they have the same
				// length. The check is true when the guard-skipped period falls strictly between
				// prev and curr.
				bool guardSkip = !string.IsNullOrEmpty(diagGuardSkipExpect)
					&& string.CompareOrdinal(diagGuardSkipExpect, prev) > 0
					&& string.CompareOrdinal(diagGuardSkipExpect, curr) < 0;
				bool failCoveredPrev = !string.IsNullOrEmpty(diagLastFailExpect)
					&& string.CompareOrdinal(diagLastFailExpect, prev) > 0
					&& string.CompareOrdinal(diagLastFailExpect, curr) < 0;
				// A total send failure in a middle period is the most specific cause, so it is
				// reported first. It also absorbs the guard-skip reason so the same period is not
				// explained twice.
				if (failCoveredPrev)
				{
					// 中間那一期方案全部投注失敗 → 說明失敗原因
					string failDesc = diagLastFailSummary;
					bool extDominant = failDesc.Contains("产号失败") && failDesc.Contains("外接");
					if (extDominant) failDesc += "（外接计划窗口在读取时间内没有该期的新号码）";
					else if (failDesc.Contains("产号失败")) failDesc += "（方案在该期没有产生出可投的号码）";
					reasons.Add("第" + diagLastFailExpect + "期方案全部投注失败：" + failDesc + (guardSkip ? "，之后重试时本地倒数已归零（封盘）" : ""));
					// The guard skip is folded into the failure line above, so it is not listed
					// again below.
					guardSkip = false; // 已說明原因，避免再重複
				}
				// The round took at least 80% of the period length. Example: with a 60 s period, a
				// round of 48 s or longer is reported as the cause.
				if (roundSec >= 0 && period > 0 && roundSec >= period * 0.8)
				{
					reasons.Add(string.Format("上一期(第{0}期)投注耗时 {1:F0}s，已接近/超过期长 {2:F0}s，投完时中间那一期已封盘",
						prev, roundSec, period) + (diagRoundAbandoned ? "（且上一期本身已封盘弃投）" : ""));
				}
				if (guardSkip)
				{
					reasons.Add("进入第" + diagGuardSkipExpect + "期时本地倒数已归零（封盘），该期未投");
				}
				// The draw arrived at least one full period after the round ended. Example: with a
				// 60 s period, a 60 s wait is reported.
				if (drawWait >= 0 && period > 0 && drawWait >= period)
				{
					reasons.Add(string.Format("第{0}期开奖号延迟 {1:F0}s 才取得（≥ 期长 {2:F0}s），等待期间中间那一期已封盘 → 平台开奖/网络较慢",
						prev, drawWait, period));
				}
				// 無法判定時列出各項數值
				if (reasons.Count == 0)
				{
					reasons.Add(string.Format("原因未知（上一期耗时 {0}s、开奖等待 {1}s、期长 {2:F0}s）",
						roundSec < 0 ? "?" : roundSec.ToString("F0"), drawWait < 0 ? "?" : drawWait.ToString("F0"), period));
				}
			}
			catch { reasons.Add("原因未知（诊断时发生例外）"); }
			return string.Join("；", reasons);
		}

		/// <summary>把本期開獎號的到達時間、與上一次開獎間隔(若延遲)記下來，
		/// 這樣在「操作歷史 / 統計」裡都看得到開獎號碼有沒有順利取得。</summary>
		private void WriteDrawArrivalHistory()
		{
			try
			{
				ConfigurationStatus.OpenData od = this.GetOpenDataFirstExpect;
				if (od == null || string.IsNullOrEmpty(od.Expect)) return;
				// Each draw period is written once. diagLastDrawExpect is updated before the
				// history write, so a later call for the same period returns here.
				if (od.Expect == diagLastDrawExpect) return; // 這期已寫過
				DateTime now = DateTime.Now;
				double period = PeriodSeconds();
				double gapToPrev = diagLastDrawTime == DateTime.MinValue
					? -1 : (now - diagLastDrawTime).TotalSeconds;
				string gapDesc = gapToPrev < 0 ? "-" : string.Format("{0:F0}s", gapToPrev);
				// The delay flag appears when the gap since the last draw is more than 1.5
				// periods. Example: with a 60 s period, a gap over 90 s is flagged. It never
				// appears for the first draw, because the gap is then -1.
				string delayFlag = (gapToPrev > 0 && period > 0 && gapToPrev > period * 1.5) ? " ⚠ 开奖延迟" : "";
				string msg = string.Format("第{0}期开奖号 {1} 于 {2:HH:mm:ss} 到达（距上次开奖 {3}，期长 {4:F0}s，下一期封盘倒数 {5}s）{6}",
					od.Expect, od.Code, now, gapDesc, period, RemainSecNow(), delayFlag);
				diagLastDrawExpect = od.Expect;
				diagLastDrawTime = now;
				if (AppStatus.AddErrorMessageDedup(new global::Models.ExecutionHistory()
				{
					Type = "开奖",
					Message = msg,
				}))
				{
					try
					{
						// Invoke blocks this worker thread until the grid refresh finishes on the
						// UI thread. A failure is swallowed so the draw record stays written.
						this.Invoke(new EventHandler((sender, e) => this.RefreshHistoryGrid()));
					}
					catch { }
				}
			}
			catch { }
		}

		/// <summary>重設期別追蹤(含 lastBetExpect/gapReportedExpect)、診斷緩衝與方案來源緩衝。</summary>
		private void ResetExpectTracking()
		{
			lastBetExpect = string.Empty;
			gapReportedExpect = string.Empty;
			outcomeExpect = string.Empty;
			outcomeBetPlaced = false;
			outcomeSummaryWritten = false;
			outcomeLastReason = string.Empty;
			// 診斷緩衝一併重置
			diagRoundStart = DateTime.MinValue;
			diagRoundEnd = DateTime.MinValue;
			diagRoundAbandoned = false;
			diagDrawArrival = DateTime.MinValue;
			diagGuardSkipExpect = string.Empty;
			diagLastFailExpect = string.Empty;
			diagLastFailSummary = string.Empty;
			diagLastDrawExpect = string.Empty;
			diagLastDrawTime = DateTime.MinValue;
			// The source buffers are cleared under the same lock that WritePlanSourceHistory and
			// FlushPlanSourceHistory use.
			lock (_srcShort) { _srcShort.Clear(); _srcDetail.Clear(); _srcExpect = string.Empty; }
		}

		/// <summary>換期時判定上一期的投注結果：上一期沒有方案投注成功且未寫過摘要時，記一筆「未投注」及原因。</summary>
		private void TrackExpectOutcome(string expect)
		{
			try
			{
				if (expect == outcomeExpect) return; // 同一期，不處理
				// A period is reported as not bet only if it was tracked, no scheme succeeded in
				// it, and no period summary was written for it. The first call after a reset has
				// an empty outcomeExpect and writes nothing.
				if (!string.IsNullOrEmpty(outcomeExpect) && !outcomeBetPlaced && !outcomeSummaryWritten)
				{
					// 上一期整期略過 → 記一筆說明
					string why = outcomeLastReason;
					if (string.IsNullOrEmpty(why) || why == "无") why = "未进入投注流程（原因未记录）";
					this.WriteBetsSkipHistory("未投注", "第" + outcomeExpect + "期未投注 - " + why);
				}
				outcomeExpect = expect;
				outcomeBetPlaced = false;
				outcomeSummaryWritten = false;
				outcomeLastReason = "";
			}
			catch { }
		}

		/// <summary>比對傳入的現行期號與上次投注成功(或已報過缺口)的期號；
		///      同一天且相差超過 1 期時寫一筆「跳期」，帶起迄期號與跳過的期數。</summary>
		private void CheckExpectGap(string exepect)
		{
			try
			{
				// 比較基準取 lastBetExpect 與 gapReportedExpect 較大者
				string cmp = lastBetExpect;
				// The larger of the two baselines is used only when the lengths match, so the
				// ordinal comparison agrees with the numeric order. This keeps a gap that was
				// already reported from being reported again.
				if (!string.IsNullOrEmpty(gapReportedExpect) && !string.IsNullOrEmpty(cmp)
						&& gapReportedExpect.Length == cmp.Length && string.CompareOrdinal(gapReportedExpect, cmp) > 0)
					cmp = gapReportedExpect;
				if (string.IsNullOrEmpty(cmp) || string.IsNullOrEmpty(exepect)) return;
				// Period numbers must be longer than 8 characters, with an 8-digit date prefix
				// followed by a sequence part. Period numbers that differ in length are not
				// compared.
				if (cmp.Length != exepect.Length || cmp.Length <= 8) return;
				// 需同天(前 8 碼 YYYYMMDD 相同)
				if (cmp.Substring(0, 8) != exepect.Substring(0, 8)) return;
				long last, now;
				if (!long.TryParse(cmp, out last) || !long.TryParse(exepect, out now)) return;
				// Example: if the baseline ends in 017 and the current period ends in 020, gap is
				// 3 and 2 skipped periods are reported. A gap of 1 or less is normal and writes
				// nothing.
				long gap = now - last;
				if (gap > 1)
				{
					// 跳了 gap-1 期 → 寫一筆「跳期」只帶總跳數與起迄期號
					this.WriteBetsSkipHistory("⚠ 跳期", string.Format(
						"第{0}期之后到第{1}期，中间 {2} 期没有任何方案投注成功。原因：{3}",
						cmp, exepect, gap - 1, DiagnoseExpectGap(cmp, exepect, gap)));
					// Storing this period as the reported gap makes it the baseline for the next
					// check, even if no bet succeeds in it.
					gapReportedExpect = exepect; // 這個缺口已報
				}
			}
			catch { }
		}

		/// <summary>每期第一次投注確實執行時寫一筆「投注啟動」歷史(顯示在歷史記錄：自動投注)。</summary>
		private void WritePeriodStartHistory(string exepect, int schemeCount, bool isCombina)
		{
			// The gap check must run before diagRoundStart is overwritten, because
			// DiagnoseExpectGap reads the timings of the previous round.
			CheckExpectGap(exepect); // 補跳期歷史(若中間跳期)
			diagRoundStart = DateTime.Now; diagRoundAbandoned = false;
			string msg = "第" + exepect + "期开始：" + schemeCount + " 支方案" + (isCombina ? "（合并投注）" : "");
			if (AppStatus.AddErrorMessageDedup(new global::Models.ExecutionHistory()
			{
				Type = "自动投注",
				Message = msg,
			}))
			{
				this.Invoke(new EventHandler((sender, e) => this.RefreshHistoryGrid()));
			}
		}

		/// <summary>每期投完後寫一筆本期摘要：成功/失敗支數、失敗原因、封盤棄投支數與處置提示。</summary>
		/// <param name="hint">全期失敗時的簡短處置提示；null/空白 → 無提示。</param>
		private void WritePeriodSummaryHistory(string roundExpect, int ok, int fail, Dictionary<string, int> failReasons, string abandonReason, int unsent, string hint)
		{
			// Source lines for the period are flushed before the summary, so they appear in the
			// history ahead of the summary.
			FlushPlanSourceHistory(); // 方案來源逐期一筆
			// An all-zero call is still written when it is the first summary for the currently
			// tracked period, so that period is not later reported as never entering betting.
			if (ok == 0 && fail == 0 && unsent == 0)
			{
				// 全0 = 本輪只是「同期後續一輪再呼叫」 → 不單獨寫一筆「失敗0支」假摘要
				if (outcomeSummaryWritten || outcomeExpect != roundExpect) return;
			}
			diagRoundEnd = DateTime.Now; diagRoundAbandoned = !string.IsNullOrEmpty(abandonReason);
			// The failure details are kept only when every scheme failed. DiagnoseExpectGap uses
			// them if the following periods are skipped.
			if (ok == 0 && fail > 0)
			{
				diagLastFailExpect = roundExpect; // 本期全部送單失敗 → 供跳期診斷使用
				List<string> dkeys = new List<string>();
				if (failReasons != null) foreach (KeyValuePair<string, int> kv in failReasons) dkeys.Add(kv.Key + "×" + kv.Value);
				diagLastFailSummary = string.Join("；", dkeys);
			}

			// 只有 ok > 0 才算本期有投出
			outcomeSummaryWritten = true;
			// Only a successful send advances lastBetExpect, which is the baseline CheckExpectGap
			// uses.
			if (ok > 0) { outcomeBetPlaced = true; lastBetExpect = roundExpect; }

			var sb = new System.Text.StringBuilder();
			sb.Append("第").Append(roundExpect).Append("期结束：成功 ").Append(ok).Append(" 支");
			if (fail > 0)
			{
				sb.Append("、失败 ").Append(fail).Append(" 支");
				if (failReasons != null && failReasons.Count > 0)
				{
					var parts = new List<string>();
					foreach (KeyValuePair<string, int> kv in failReasons) parts.Add(kv.Key + "×" + kv.Value);
					sb.Append("（").Append(string.Join("；", parts)).Append("）");
				}
			}
			if (!string.IsNullOrEmpty(abandonReason))
			{
				// 封盤/截止:不重試，下一期正常投
				sb.Append("、本期封盘弃投 ").Append(unsent).Append(" 支（").Append(abandonReason).Append("，不重试、下一期正常投）");
			}
			if (ok == 0) sb.Append("\u3000⚠ 本期无任何方案投注成功");
			if (!string.IsNullOrEmpty(hint)) sb.Append("\u3000→ ").Append(hint);
			if (AppStatus.AddErrorMessageDedup(new global::Models.ExecutionHistory()
			{
				Type = ok > 0 ? "投注结束" : "投注失败",
				Message = sb.ToString(),
				DateTime = DateTime.Now,
			}))
			{
				this.Invoke(new EventHandler((sender, e) => this.RefreshHistoryGrid()));
			}
		}

		/// <summary>「非合併投注」提示尾句:非自動測試、平台支援合併投注而操作者未勾選【合併投注】時回傳提示，否則回 null。</summary>
		private string CombinaHintSuffix(ConfigurationStatus.AutoBets autoBets_0)
		{
			try
			{
				if (CaptureLog.Enabled) return null; // 自動測試(CaptureLog):故意單支送單，不提示
				if (autoBets_0 == null || autoBets_0.IsCombinaBets) return null;
				if (Class11.ptbase_0 == null || !Class11.ptbase_0.IsCombinaBets) return null;
				bool chosen = false; // 操作者有無主動勾「合併投注」
				try { chosen = Ckb_CombinaBets.Checked && Ckb_CombinaBets.Enabled; } catch { }
				if (chosen) return null;

				return "您使用的是「非合并投注」（逐支送单较慢），建议勾选【合并投注】整批一次送出，可减少封盘弃投（下一期生效）";
			}
			catch { return null; }
		}

		/// <summary>方案來源紀錄：每期每方案一行，記下取得號碼的時間、送單時間、剩餘秒數與注數；
		/// 跟單方案與外接計劃方案分別記錄。</summary>
		private void WritePlanSourceHistory(string expect, ConfigurationStatus.SCPlan plan, ConfigurationStatus.BetsScheme scheme, bool isFollow)
		{
			try
			{
				if (plan == null) return;
				string sendTime = DateTime.Now.ToString("mm:ss.fff");
				int remainSec = 0;
				int betCount = 0;
				try { remainSec = RemainSecNow(); } catch { }
				try { List<string> nums = plan.GetPTNumberList(null); betCount = nums == null ? 0 : nums.Count; } catch { }
				string shortS, detailS;
				if (isFollow)
				{
					// 跟單:上級上傳時間與本機取得時間
					string uploadTime = plan.FollowSrcUploadTime != DateTime.MinValue ? plan.FollowSrcUploadTime.ToString("HH:mm:ss") : "?";
					string fetchTime = plan.FollowFetchTime != DateTime.MinValue ? plan.FollowFetchTime.ToString("mm:ss.fff") : "?";
					shortS = string.Format("【{0}】跟单 上传{1} 取{2} 送{3} 剩{4}s {5}注", plan.FNName, uploadTime, fetchTime, sendTime, remainSec, betCount);
					detailS = string.Format("跟单方案【{0}】{1}：上级上传 {2} → 本机取得 {3} → 送单 {4}，剩 {5}s，号码 {6}",
						plan.FNName, plan.Play, uploadTime, fetchTime, sendTime, remainSec, SafeNumberText(plan));
				}
				else // 外接計劃:scheme.SchemeInfo.fnbase_0
				{
					ConfigurationStatus.FNWJJH wjjh = scheme == null || scheme.SchemeInfo == null ? null : scheme.SchemeInfo.fnbase_0 as ConfigurationStatus.FNWJJH;
					if (wjjh == null) return;
					string readTime = wjjh.LastFetchTime != DateTime.MinValue ? wjjh.LastFetchTime.ToString("mm:ss.fff") : "?";
					string content = wjjh.LastFetchValue ?? "";
					// Long text read from the external window is cut to 80 characters plus an
					// ellipsis, to keep the history row readable.
					if (content.Length > 80) content = content.Substring(0, 80) + "…";
					shortS = string.Format("【{0}】外接 读{1} 送{2} 剩{3}s {4}注", plan.FNName, readTime, sendTime, remainSec, betCount);
					detailS = string.Format("外接计划方案【{0}】{1}：读取外接窗口 {2} 内容「{3}」→ 送单 {4}，剩 {5}s，号码 {6}",
						plan.FNName, plan.Play, readTime, content, sendTime, remainSec, SafeNumberText(plan));
				}
				// 依期緩衝：期別變更時先送出上期的來源紀錄
				if (_srcExpect != expect) FlushPlanSourceHistory();
				lock (_srcShort) { _srcExpect = expect; _srcShort.Add(shortS); _srcDetail.Add(detailS); }
			}
			catch { }
		}

		private void FlushPlanSourceHistory()
		{
			try
			{
				string summary = null;
				string detail = null;
				lock (_srcShort)
				{
					// With nothing buffered, the method returns and writes no empty record, so
					// repeated flushes are harmless.
					if (_srcShort.Count == 0) return;
					summary = "第" + _srcExpect + "期方案来源：" + Environment.NewLine + string.Join(Environment.NewLine, _srcShort);
					detail = "第" + _srcExpect + "期方案来源 (取得 → 送单)：" + Environment.NewLine + string.Join(Environment.NewLine, _srcDetail);
					_srcShort.Clear();
					_srcDetail.Clear();
				}
				if (AppStatus.AddErrorMessageDedup(new global::Models.ExecutionHistory()
				{
					Type = "方案来源",
					Message = summary,
					Detail = detail,
					DateTime = DateTime.Now,
				}))
				{
					this.Invoke(new EventHandler((sender, e) => this.RefreshHistoryGrid()));
				}
			}
			catch { }
		}

		/// <summary>取用號碼(投注值) → 簡要字串；無取用號碼(空值)給「(空)」</summary>
		private static string SafeNumberText(ConfigurationStatus.SCPlan plan)
		{
			try
			{
				List<string> nums = plan.GetPTNumberList(null);
				if (nums == null || nums.Count == 0) return "(空)";
				string joined = string.Join(" ", nums);
				// Numbers longer than 60 characters are cut and followed by the total count of
				// bets. Example: 30 bets give the first 60 characters, then "…(30注)".
				return joined.Length > 60 ? joined.Substring(0, 60) + "…(" + nums.Count + "注)" : joined;
			}
			catch { return "?"; }
		}
		/// <summary>
		/// A period-closed error is a non-retryable error that is not a play-level stop. Closing or
		/// deadline errors for the period therefore end only this period, while a closed play type
		/// is handled separately.
		/// </summary>
		private bool IsPeriodClosedError(string ptState)
		{
			// 封盤/期號截止類錯誤:不重試的錯誤中排除玩法層級停售者
			return IsPermanentBetError(ptState) && !IsPlayClosedError(ptState);
		}

		/// <summary>本期投注成功時寫一筆「第XXX期投注成功」歷史。</summary>
		private void WritePeriodSuccessHistory(string exepect)
		{
			string msg = "第" + exepect + "期投注成功";
			if (AppStatus.AddErrorMessageDedup(new global::Models.ExecutionHistory()
			{
				Type = "自动投注",
				Message = msg,
				DateTime = DateTime.Now,
			}))
			{
				this.Invoke(new EventHandler((sender, e) => this.RefreshHistoryGrid()));
			}
		}
		/// <summary>平台錯誤是否屬於不必重試的錯誤:維護、玩法關閉、封盤、此玩法無法投注，
		/// 或獎期/期號無法投注、已過、截止、結束。</summary>
		private bool IsPermanentBetError(string ptState)
		{
			if (string.IsNullOrEmpty(ptState)) return false;
			// 訊息可能是底層內碼，經 vmethod_3 轉成正規訊息
			string r = Class11.ptbase_0.vmethod_3(ptState);
			if (string.IsNullOrEmpty(r)) r = ptState;
			if (r.Contains("维护") || r.Contains("維護")) return true;
			if (r.Contains("玩法") && (r.Contains("关闭") || r.Contains("關閉"))) return true;
			if (r.Contains("封盘") || r.Contains("封盤")) return true;
			if (r.Contains("此玩法") && (r.Contains("无法") || r.Contains("無法"))) return true;
			if ((r.Contains("奖期") || r.Contains("獎期") || r.Contains("期号") || r.Contains("期號"))
				&& (r.Contains("无法") || r.Contains("無法") || r.Contains("已过") || r.Contains("已過") || r.Contains("截止") || r.Contains("结束") || r.Contains("結束"))) return true;
			return false;
		}

		/// <summary>平台錯誤是否屬於玩法層級的停售(維護、玩法關閉、此玩法無法投注)。</summary>
		private bool IsPlayClosedError(string ptState)
		{
			if (string.IsNullOrEmpty(ptState)) return false;
			string r = Class11.ptbase_0.vmethod_3(ptState);
			if (string.IsNullOrEmpty(r)) r = ptState;
			if (r.Contains("维护") || r.Contains("維護")) return true;
			if (r.Contains("玩法") && (r.Contains("关闭") || r.Contains("關閉"))) return true;
			if (r.Contains("此玩法") && (r.Contains("无法") || r.Contains("無法"))) return true;
			return false;
		}

		/// <summary>寫一筆投注略過/跳期等歷史，寫入成功時非同步刷新歷史表格。</summary>
		/// <param name="type">歷史類型，如「未投注」「⚠ 跳期」。</param>
		/// <param name="message">原因說明。</param>
		private void WriteBetsSkipHistory(string type, string message)
		{
			try
			{
				if (!AppStatus.AddErrorMessageDedup(new global::Models.ExecutionHistory()
				{
					Type = type,
					Message = message,
					DateTime = DateTime.Now,
				}))
				{
					return;
				}

				// BeginInvoke throws when the form has no handle or has been disposed, so the
				// refresh is skipped then. The history record is already stored by that point.
				if (!this.IsHandleCreated || this.IsDisposed) return;
				this.BeginInvoke((EventHandler)delegate(object sender, EventArgs e)
				{
					try { this.RefreshHistoryGrid(); }
					catch { }
				});
			}
			catch { }
		}

		/// <summary>方案投注失敗時寫一筆日誌。</summary>
		private void WriteSchemeFailHistory(string fnName, string expect, string ptState)
		{
			// An empty mapped reason is logged as 未知错误 so the log line always states some reason.
			string reason = Class11.ptbase_0.vmethod_3(ptState);
			if (string.IsNullOrEmpty(reason)) reason = "未知错误";
			string message = "第" + expect + "期方案【" + fnName + "】投注失败-" + reason;
			try { WebLog.WebLogAgent.Repeat("info", "[投注失败] " + message); }
			catch { }
		}
	}
}
