/*
 * Switches automatic betting on and off, runs the worker loop that places each round of bets, and
 * builds the text snapshots written to the web log. ToggleAutoBets reads PlanRun on the default
 * task from GetAutoBets and then either starts it or stops it. Stopping goes through StopAutoBets
 * and StopBetsThread, which find the worker thread and its stop flag by task name in
 * Class11.class24_0. method_97 is the thread body. Each round it picks an issue number, checks it,
 * asks the UI thread whether to bet, records success or failure, forwards share plans and sleeps.
 * BuildGlobalBetsState, the EnvG helpers and GCell build a space-separated line of name=value
 * pairs; DiffGlobalState compares two such lines and BuildSchemeDetail appends a scheme's times
 * table.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace IntelligentPlanning
{
	public partial class AutoBetsWindow : Form
	{
		/// <summary>
		/// Passing false for showHint skips the confirmation step for both the begin hint and the
		/// end hint, so the toggle proceeds at once.
		/// </summary>
		private void ToggleAutoBets(bool showHint = true)
		{
			// The direction of the toggle comes only from PlanRun on the default task; the
			// button's text plays no part.
			ConfigurationStatus.AutoBets autoBets = this.GetAutoBets("");
			string logText = "开启自动投注";
			// The currency box starts disabled for a start request and is re-enabled for a stop
			// request. A start that does not begin turns it back on further down.
			this.gb_currency.Enabled = false;
			bool planRun = autoBets.PlanRun;
			if (planRun)
			{
				logText = "关闭自动投注";
				this.gb_currency.Enabled = true;
			}
			AppStatus.AddErrorMessage(new global::Models.ExecutionHistory
			{
				Type = AppStatus.ProcessLogText,
				Message = logText
			});
			// Expect tracking is reset on both start and stop, before either branch runs.
			this.ResetExpectTracking();
			// Web log failures are swallowed so that logging can never block the toggle.
			// Throttling is reset only when betting is being switched off.
			try
			{
				if (autoBets.PlanRun)
				{
					WebLog.WebLogAgent.Info("关闭自动投注 " + this.BuildGlobalBetsState(autoBets));
					WebLog.WebLogAgent.ResetThrottle();
				}
				else
				{
					WebLog.WebLogAgent.Info("开启自动投注 " + this.BuildGlobalBetsState(autoBets));
				}
			}
			catch
			{
			}
			// Start path. The simulation checkbox is locked first and unlocked again if betting
			// does not begin.
			if (!autoBets.PlanRun)
			{
				this.Ckb_MNBets.Enabled = false;
				bool begun = false;
				string beginHint = "";
				// A configured begin hint replaces the empty default. An empty hint means no
				// confirmation is asked for.
				bool hasBeginHint = Class11.scaccountData_0.Configuration.BetsBeginHint != "";
				if (hasBeginHint)
				{
					beginHint = Class11.scaccountData_0.Configuration.BetsBeginHint;
				}
				// The condition short-circuits, so Class1.smethod_56 is consulted only when a hint
				// is wanted and a hint text exists; betting continues only if it returns true.
				if (!showHint || beginHint == "" || Class1.smethod_56(beginHint, false, MessageBoxIcon.Asterisk, ""))
				{
					// begun is set as soon as login succeeds, even if PrepareAutoBets later fails.
					// Because of that, the UI unlock below is skipped in that case.
					bool ready = this.CheckLoginStatus(true);
					if (ready)
					{
						begun = true;
						this.Cbb_BalanceType.Enabled = false;
						autoBets.DefaultOption(true);
						// Only a successful PrepareAutoBets disables the bet button and hands the
						// task to method_84.
						bool started = this.PrepareAutoBets(autoBets);
						if (started)
						{
							this.Btn_Bets.Enabled = false;
							this.method_84(autoBets);
						}
						// One global snapshot is built and reused on every per-scheme log line, so
						// all lines for this start show the same settings.
						string globalSnapshot = this.BuildGlobalBetsState(autoBets);
						IEnumerable<KeyValuePair<string, ConfigurationStatus.Scheme>> selectedSchemes = from t in Class11.scaccountData_0.SchemeDic
						where t.Value.Selected
						select t;
						// The selected schemes are copied into a new dictionary before the loop,
						// so the log lines are written from that copy.
						foreach (KeyValuePair<string, ConfigurationStatus.Scheme> item in selectedSchemes.ToDictionary((KeyValuePair<string, ConfigurationStatus.Scheme> x) => x.Key, (KeyValuePair<string, ConfigurationStatus.Scheme> y) => y.Value))
						{
							string betsName = item.Key.ToString();
							string detail = this.BuildSchemeDetail(item.Value);
							WebLog.WebLogAgent.Info("開始投注 -> " + betsName + " " + detail + "  ||全局|| " + globalSnapshot);
						}
					}
				}
				// Reached when the hint was declined or the login check failed. This restores the
				// controls that were locked at the start.
				if (!begun)
				{
					this.Ckb_MNBets.Enabled = true;
					this.gb_currency.Enabled = true;
				}
			}
			else
			{
				// The built-in end warning is used unless the configuration supplies a non-empty
				// replacement.
				string endHint = "注意：关闭自动投注隔期再次开启时软件将重置之前的方案！";
				bool hasEndHint = Class11.scaccountData_0.Configuration.BetsEndHint != "";
				if (hasEndHint)
				{
					endHint = Class11.scaccountData_0.Configuration.BetsEndHint;
				}
				// The stop sequence is: StopAutoBets halts the thread and clears PlanRun, plan
				// files are saved, and then method_96(true) redraws the controls from the
				// now-stopped state.
				if (!showHint || Class1.smethod_56(endHint, false, MessageBoxIcon.Asterisk, ""))
				{
					this.Ckb_MNBets.Enabled = true;
					WebLog.WebLogAgent.Info(string.Format("停止自動投注 (MN: {0})", this.Ckb_MNBets.Checked));
					this.Cbb_BalanceType.Enabled = true;
					this.StopAutoBets(autoBets);
					this.SavePlanFiles(true);
					this.method_96(true);
				}
			}
		}

		/// <summary>
		/// StopAutoBets only changes fields on each task and never adds or removes keys, so
		/// enumerating dictionary_1 directly is safe here.
		/// </summary>
		private void StopAllAutoBets()
		{
			foreach (string key in this.dictionary_1.Keys)
			{
				ConfigurationStatus.AutoBets autoBets = this.dictionary_1[key];
				this.StopAutoBets(autoBets);
			}
		}

		/// <summary>
		/// The stack trace in the log records which caller requested the stop. A failure in the log
		/// call is ignored so that the stop still goes ahead.
		/// </summary>
		private void StopAutoBets(ConfigurationStatus.AutoBets autoBets)
		{
			try
			{
				string taskName = autoBets.Name;
				try
				{
					WebLog.WebLogAgent.Info("[自動投注] 停止(PlanRun→false) 任务=" + taskName + "\n" + Environment.StackTrace);
				}
				catch
				{
				}
				// The thread is stopped before PlanRun is cleared. The loop body sets PlanRun back
				// to true after every round, so clearing it first could be undone by a round still
				// in progress.
				this.StopBetsThread(taskName);
				autoBets.PlanRun = false;
				autoBets.DefaultOption(true);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		/// <summary>
		/// Stops the worker registered under taskName. If its stop flag is already set, the thread
		/// is left untouched.
		/// </summary>
		private void StopBetsThread(string taskName)
		{
			Thread thread;
			// If there is no thread registered under this name, nothing can be stopped; a skip
			// record is written instead.
			if (!Class11.class24_0.dictionary_0.TryGetValue(taskName, out thread) || thread == null)
			{
				this.WriteBetsSkipHistory("停止投注", "找不到任务【" + taskName + "】的投注线程（可能已被切换彩种/登出重建），未能主动停止");
				return;
			}
			Utility.StopFlag stopFlag;
			// If there is a thread but no stop flag, the thread is aborted and awaited for up to
			// 3000 ms. Each of those calls is guarded separately so that one failure does not
			// prevent the other.
			if (!Class11.class24_0.StopFlagDic.TryGetValue(taskName, out stopFlag) || stopFlag == null)
			{
				try
				{
					thread.Abort();
				}
				catch
				{
				}
				try
				{
					thread.Join(3000);
				}
				catch
				{
				}
				this.WriteBetsSkipHistory("停止投注", "任务【" + taskName + "】的停止旗标不存在（class24 已被重建），已直接中止线程");
				return;
			}
			// The body sets ShouldStop itself, so this loop runs at most one pass. A Join that
			// times out is only recorded; the method does not retry.
			while (!stopFlag.ShouldStop)
			{
				thread.Abort();
				stopFlag.ShouldStop = true;
				bool timedOut = !thread.Join(3000);
				if (timedOut)
				{
					this.WriteBetsSkipHistory("停止投注", "任务【" + taskName + "】的投注线程 3 秒内未结束，已放弃等待");
				}
			}
		}

		/// <summary>
		/// Empty names map to a fixed default key. A missing entry is created and stored, so every
		/// later call with the same name returns the same instance.
		/// </summary>
		private ConfigurationStatus.AutoBets GetAutoBets(string taskName = "")
		{
			ConfigurationStatus.AutoBets result = null;
			bool isDefault = taskName == "";
			if (isDefault)
			{
				taskName = "自动投注";
			}
			bool missing = !this.dictionary_1.TryGetValue(taskName, out result);
			if (missing)
			{
				result = new ConfigurationStatus.AutoBets(taskName);
				this.dictionary_1[taskName] = result;
			}
			return result;
		}

		/// <summary>
		/// Routes every UI refresh request from the betting loop through the coalescing refresh.
		/// </summary>
		private void method_95(ConfigurationStatus.AutoBets autoBets)
		{
			this.RequestBetsUiRefreshCoalesced();
		}

		/// <summary>
		/// Writes the real and simulated planned money totals into their labels and returns the
		/// third value from GetPanelTotals. method_96 shows that value as the issue count.
		/// </summary>
		private int UpdatePanelTotalLabels(ConfigurationStatus.AutoBets autoBets)
		{
			double val;
			double val2;
			int result;
			autoBets.GetPanelTotals(out val, out val2, out result);
			this.Lbl_BetsMoneyPlanValue.Text = Class1.smethod_254(val, true);
			this.Lbl_MNBetsMoneyPlanValue.Text = Class1.smethod_254(val2, true);
			return result;
		}

		/// <summary>
		/// Always re-enables the bet button. With refreshLabels set, it also rebuilds every counter
		/// label and control state from the default task.
		/// </summary>
		private void method_96(bool refreshLabels)
		{
			try
			{
				if (!this.Btn_Bets.Enabled)
				{
					this.Btn_Bets.Enabled = true;
				}
				if (refreshLabels)
				{
					ConfigurationStatus.AutoBets autoBets = this.GetAutoBets("");
					this.Btn_Bets.Enabled = true;
					bool planRun = autoBets.PlanRun;
					// While running, the simulation-verify panel and both bet-type radio buttons
					// are locked. Clearing the list is allowed only when betting is stopped and
					// the plan list has entries.
					this.Pnl_MNYZ.Enabled = !planRun;
					this.Btn_Bets.ForeColor = (planRun ? Class11.color_1 : Class11.color_1);
					this.Btn_Bets.BackColor = (planRun ? Class11.color_6 : Class11.GetBackColor());
					this.Btn_Bets.Text = (planRun ? "关闭\r\n自动投注" : "开启\r\n自动投注");
					this.Ckb_ClearBetsList.Enabled = (!planRun && autoBets.PlanList.Count > 0);
					this.Rdb_CGBets.Enabled = (this.Rdb_ShareBets.Enabled = !planRun);
					this.method_53(autoBets);
					this.method_54(autoBets);
					this.RefreshPlanView();
					this.Lbl_BetsGainPlanValue.Text = Class1.smethod_254(autoBets.Gain(false), true);
					this.Lbl_MNBetsGainPlanValue.Text = Class1.smethod_254(autoBets.Gain(true), true);
					// Must run before the count text below is built, because its return value
					// supplies the "/N期" suffix.
					int expectCount = UpdatePanelTotalLabels(autoBets);
					this.Lbl_ZTYLHTValue.Text = autoBets.int_0.ToString();
					this.Lbl_ZTYLHTGainValue.Text = Class1.smethod_254(autoBets.NextZTYLHTGain, true);
					this.Lbl_ZTCJHTValue.Text = autoBets.int_1.ToString();
					this.Lbl_GBQKCKValue.Text = autoBets.int_4.ToString();
					this.Lbl_GBQKCKGainValue.Text = Class1.smethod_254(autoBets.GBQKCKGainSave, true);
					this.Lbl_FNZJHTValue.Text = autoBets.int_2.ToString();
					this.Lbl_DFNYLHTValue.Text = autoBets.DFNYLHTCount.ToString();
					this.Lbl_DQYLHTValue.Text = autoBets.int_6.ToString();
					this.Lbl_BDHTValue.Text = autoBets.int_7.ToString();
					this.Lbl_LZMaxValue.Text = autoBets.Int32_0.ToString();
					this.Lbl_LGMaxValue.Text = autoBets.Int32_1.ToString();
					this.Lbl_ZQLValue.Text = autoBets.ZQL;
					// For example, 3 plans with an expect count of 2 produce "3/2期"; an empty plan
					// list shows just "0".
					string countText = autoBets.PlanList.Count.ToString();
					if (autoBets.PlanList.Count != 0)
					{
						countText += string.Format("/{0}期", expectCount);
					}
					this.Lbl_BetsCountValue.Text = countText;
				}
			}
			catch (Exception ex)
			{
				Class10.smethod_5(ex, "");
			}
		}

		/// <summary>
		/// Worker thread body; state must be the task's AutoBets. The loop has no exit condition of
		/// its own and ends only through IsOutLoop or an exception.
		/// </summary>
		private void method_97(object state)
		{
			try
			{
				ConfigurationStatus.AutoBets autoBets = state as ConfigurationStatus.AutoBets;
				// One round per pass. The betting steps run only while StartBets is set, but the
				// share-sending step and the closing sleep run on every pass.
				for (;;)
				{
					if (autoBets.StartBets)
					{
						Class11.ptbase_0.DoRefreshToken();
						// A fixed delay of 2 is used when CaptureLog is enabled; otherwise the
						// value comes from the delay field.
						autoBets.BetsTime = (CaptureLog.Enabled ? 2 : Convert.ToInt32(this.Nm_BetsTime.Value));
						bool fastDraw = Class11.configurationStatus_0.Lottery.OpenInterval <= 0.5;
						// The pre-bet wait is BetsTime multiples of PlanEncryptCacheMs. It is
						// skipped when BetsTime is -1, when Class11.bool_20 is set, or for
						// lotteries that draw every 0.5 or less of OpenInterval. IsSleepTime is
						// cleared in every case, so the wait happens at most once per request.
						if (!Class11.bool_20 && autoBets.IsSleepTime && autoBets.BetsTime != -1 && !fastDraw)
						{
							Thread.Sleep(PlanEncryptCacheMs * autoBets.BetsTime);
							autoBets.IsSleepTime = false;
						}
						else if (autoBets.IsSleepTime)
						{
							autoBets.IsSleepTime = false;
						}
						// Issue number priority: the window's value, then Class1.NextExpect if it
						// is non-empty, then the platform's own Expect, which wins whenever it
						// differs. With Class11.bool_20 set, only the window's value is used.
						autoBets.Expect = this.NextExpect;
						if (!Class11.bool_20 && !string.IsNullOrEmpty(Class1.NextExpect))
						{
							autoBets.Expect = Class1.NextExpect;
						}
						if (!Class11.bool_20 && !string.IsNullOrEmpty(Class11.ptbase_0.Expect) && autoBets.Expect != Class11.ptbase_0.Expect)
						{
							this.WriteBetsSkipHistory("期号校正", "期号来源不一致，已改用平台期号（原" + (string.IsNullOrEmpty(autoBets.Expect) ? "空" : autoBets.Expect) + " / 平台" + Class11.ptbase_0.Expect + "）");
							autoBets.Expect = Class11.ptbase_0.Expect;
						}
						string expect = autoBets.Expect;
						// The issue being processed is kept so that, after a successful bet, the
						// code can tell whether the platform has already moved past it.
						string valueAtEntry = expect;
						this.TrackExpectOutcome(expect);
						// Three guards are checked in order: no issue number yet, the issue
						// already closed by isTimeout, or an issue behind the platform. The last
						// two clear StartBets.
						if (!Class11.bool_20 && string.IsNullOrEmpty(expect))
						{
							autoBets.ErrorState = "等待期号刷新";
							this.WriteBetsSkipHistory("暂停投注", "期号尚未刷新，本轮跳过投注");
						}
						else if (!Class11.bool_20 && this.isTimeout())
						{
							autoBets.ErrorState = expect + "期已进入开奖，等待新期号";
							this.diagGuardSkipExpect = expect;
							this.WriteBetsSkipHistory("跳过本期", "第" + expect + "期已进入开奖（封盘），本期不再尝试，等待开奖后投下一期");
							autoBets.StartBets = false;
						}
						else if (!Class11.bool_20 && Class11.ptbase_0.Expect != "" && string.Compare(expect, Class11.ptbase_0.Expect) < 0)
						{
							// The comparison is by string, so it matches numeric order only for
							// numbers of equal length, for example "1050" before "1051".
							autoBets.ErrorState = expect + "期投注时间已过";
							this.WriteBetsSkipHistory("停止投注", "第" + expect + "期投注时间已过（平台已到" + Class11.ptbase_0.Expect + "期），已停止自动投注");
							autoBets.StartBets = false;
						}
						else
						{
							// The UI-side check runs through Invoke, which blocks this thread
							// until the delegate returns. BetPeriod runs only when it returns
							// true.
							autoBets.DefaultOption(false);
							bool betsReady = Convert.ToBoolean(this.Invoke(Class11.betsMainDelegate_0, new object[]
							{
								autoBets
							}));
							if (betsReady)
							{
								this.BetPeriod(autoBets);
							}
						}
						// The last meaningful error is kept for outcome tracking. An empty value
						// or "无" leaves the previous reason in place.
						if (!string.IsNullOrEmpty(autoBets.ErrorState) && autoBets.ErrorState != "无")
						{
							this.outcomeLastReason = autoBets.ErrorState;
						}
						// IsOutLoop is the only normal way out of the loop.
						if (autoBets.IsOutLoop)
						{
							break;
						}
						// On success, StartBets is cleared to wait for the next draw, unless the
						// platform has already moved past the entry issue. In that case StartBets
						// stays set and the next issue is bet at once.
						if (autoBets.IsBetsYes)
						{
							autoBets.PlanRun = true;
							this.method_95(autoBets);
							if (string.IsNullOrEmpty(Class11.ptbase_0.Expect) || Class11.ptbase_0.Expect == valueAtEntry)
							{
								autoBets.StartBets = false;
							}
							else
							{
								this.WriteBetsSkipHistory("接续投注", "第" + valueAtEntry + "期处理完成时已开奖到第" + Class11.ptbase_0.Expect + "期，直接接续投注不等待");
							}
							if (!Class11.bool_20)
							{
								this.method_51();
							}
							string key = autoBets.GetKey;
							// Removing the key re-arms the failure notice, so the next failure of
							// this task is announced again.
							this.list_11.Remove(key);
							if (autoBets.BetsNumber > 0)
							{
								Class1.smethod_168("投注成功");
							}
						}
						else
						{
							// On failure, list_11 makes the notice fire only on the first failure
							// per key until a success removes the key. The notice also needs
							// IsBetsTime and a real error.
							Class10.smethod_2(autoBets);
							autoBets.PlanRun = true;
							this.method_95(autoBets);
							string failedKey = autoBets.GetKey;
							if (!this.list_11.Contains(failedKey))
							{
								this.list_11.Add(failedKey);
								if (autoBets.IsBetsTime && autoBets.ErrorState != "无")
								{
									Class1.smethod_168("投注失败");
								}
							}
							// When bool_0 is set, retries stop until StartBets is set again. A
							// failed round also passes through BetsLoopSleep twice, here and at
							// the end of the pass.
							if (autoBets.bool_0)
							{
								autoBets.StartBets = false;
							}
							if (!Class11.bool_20)
							{
								this.BetsLoopSleep(autoBets, AppInfo.BetInterval);
							}
						}
						// With Class11.bool_20 set, each round settles plans and advances
						// Class11.mnyz_0 one issue. On reaching EndExpect, the main delegate is
						// invoked with false instead.
						if (Class11.bool_20)
						{
							this.SettlePlans();
							this.LoadBetsTime();
							if (Class11.mnyz_0.CurrentExpect == Class11.mnyz_0.EndExpect)
							{
								this.Invoke(Class11.autoBetsMainDelegate_0, new object[]
								{
									false
								});
							}
							else
							{
								Class11.mnyz_0.CountNextExpect();
							}
							Thread.Sleep(20);
						}
					}
					// Pending share plans are sent whenever the task is in SendBets mode, whether
					// or not a bet was placed this round.
					if (autoBets.ShareBetsInfo.BetsTypeInfo == ConfigurationStatus.BetsType.SendBets && autoBets.ShareBetsInfo.SendPlanList.Count > 0)
					{
						int sentCount = 0;
						double sentMoney = 0.0;
						autoBets.ShareBetsInfo.SendErrorHint = "";
						// SendErrorHint is cleared first and passed by ref, so it holds only this
						// attempt's error.
						bool sent = Class21.smethod_31(autoBets, autoBets.ShareBetsInfo.SendPlanList, ref autoBets.ShareBetsInfo.SendErrorHint);
						if (sent)
						{
							// The list is walked backwards so that RemoveAt never shifts entries
							// not yet visited. For example, [A sent, B not, C sent] leaves [B]
							// with sentCount 2.
							int index = autoBets.ShareBetsInfo.SendPlanList.Count - 1;
							while (index >= 0 && autoBets.ShareBetsInfo.SendPlanList.Count != 0)
							{
								ConfigurationStatus.SCPlan plan = autoBets.ShareBetsInfo.SendPlanList[index];
								if (plan.addShare)
								{
									string currentExpect = plan.CurrentExpect;
									if (!autoBets.ShareBetsInfo.SendPlanCountDic.ContainsKey(currentExpect))
									{
										autoBets.ShareBetsInfo.SendPlanCountDic[currentExpect] = 1;
									}
									else
									{
										autoBets.ShareBetsInfo.SendPlanCountDic[currentExpect]++;
									}
									if (autoBets.ShareBetsInfo.SendPlanList.Count > index)
									{
										autoBets.ShareBetsInfo.SendPlanList.RemoveAt(index);
									}
									sentCount++;
									sentMoney += Convert.ToDouble(plan.AutoTotalMoney("0", true));
								}
								index--;
							}
						}
						// If plans were already recorded for this issue, their count and money are
						// added into the new range. For example, a previous 3/30 plus 2/20 now
						// gives the analysis 5 and 50.
						if (sentCount > 0)
						{
							Class21.smethod_32(autoBets, sentCount, autoBets.IsBetsYes);
							string rangeExpect = autoBets.Expect;
							ConfigurationStatus.FNPHRange range = new ConfigurationStatus.FNPHRange(sentCount, sentMoney);
							if (!autoBets.dictionary_0.ContainsKey(rangeExpect))
							{
								autoBets.dictionary_0[rangeExpect] = range;
							}
							else
							{
								ConfigurationStatus.FNPHRange previousRange = autoBets.dictionary_0[rangeExpect];
								range.FNCount += previousRange.FNCount;
								range.BetsMoney += previousRange.BetsMoney;
							}
							autoBets.AnalysisFNPHFNCount(range.FNCount);
							autoBets.AnalysisFNPHBetsMoney(range.BetsMoney);
							if (autoBets.ShareBetsInfo.JoinFNPH)
							{
								ConfigurationStatus.FNPH fnph = new ConfigurationStatus.FNPH(autoBets);
								Class21.smethod_45(fnph);
							}
						}
						this.method_95(autoBets);
					}
					// With Class11.bool_20 set there is no pause between passes, apart from the 20
					// ms sleep in that branch.
					if (!Class11.bool_20)
					{
						this.BetsLoopSleep(autoBets, AppInfo.BetInterval);
					}
				}
			}
			catch (Exception ex)
			{
				// Every exception ends the thread, including the abort raised by StopBetsThread,
				// so a normal stop also writes these records.
				Class10.smethod_5(ex, "");
				try
				{
					TestSkip.Trace("-", "(執行緒)", "執行緒例外", ex.GetType().Name + ": " + ex.Message);
					WebLog.WebLogAgent.Info("[自動投注] 投注執行緒因例外結束: " + (ex?.ToString()));
					this.WriteBetsSkipHistory("停止投注", "投注线程发生例外已结束（自动投注中断）：" + ex.Message);
					try
					{
						// This code runs off the UI thread, so the bet button is re-enabled
						// through BeginInvoke. Any failure there is ignored.
						this.BeginInvoke(new EventHandler(delegate(object sender, EventArgs e)
						{
							try
							{
								this.Btn_Bets.Enabled = true;
							}
							catch
							{
							}
						}));
					}
					catch
					{
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Appends "name=True" or "name=False", preceded by a single space unless the builder is
		/// empty, so entries never start with a separator.
		/// </summary>
		private static void EnvG(StringBuilder pSb, string pName, bool pOn)
		{
			if (pSb.Length > 0)
			{
				pSb.Append(" ");
			}
			pSb.Append(pName).Append('=').Append(pOn ? "True" : "False");
		}

		/// <summary>
		/// Adds one value after a '-', for example "X=True-5"; an empty value gives "X=True-nil".
		/// </summary>
		private static void EnvG(StringBuilder pSb, string pName, bool pOn, string pVal)
		{
			if (pSb.Length > 0)
			{
				pSb.Append(" ");
			}
			pSb.Append(pName).Append('=').Append(pOn ? "True" : "False").Append('-')
				.Append(AutoBetsWindow.GCell(pVal));
		}

		/// <summary>
		/// Adds two '-'-separated values, for example "每天=False-08:30-3".
		/// </summary>
		private static void EnvG(StringBuilder pSb, string pName, bool pOn, string pVal1, string pVal2)
		{
			if (pSb.Length > 0)
			{
				pSb.Append(" ");
			}
			pSb.Append(pName).Append('=').Append(pOn ? "True" : "False").Append('-')
				.Append(AutoBetsWindow.GCell(pVal1))
				.Append('-')
				.Append(AutoBetsWindow.GCell(pVal2));
		}

		/// <summary>
		/// Text-only entry with no flag, for example "盈利停止=100".
		/// </summary>
		private static void EnvGText(StringBuilder pSb, string pName, string pVal)
		{
			if (pSb.Length > 0)
			{
				pSb.Append(" ");
			}
			pSb.Append(pName).Append('=').Append(AutoBetsWindow.GCell(pVal));
		}

		/// <summary>
		/// Null or empty becomes "nil", and spaces, tabs, CR and LF become '_'. For example, "a b"
		/// becomes "a_b". Because of this, no value contains the space that DiffGlobalState splits
		/// on.
		/// </summary>
		private static string GCell(string s)
		{
			if (string.IsNullOrEmpty(s))
			{
				return "nil";
			}
			StringBuilder stringBuilder = new StringBuilder(s.Length);
			for (int i = 0; i < s.Length; i++)
			{
				char c = s[i];
				switch (c)
				{
				case ' ':
				case '\t':
				case '\r':
				case '\n':
					stringBuilder.Append('_');
					break;
				default:
					stringBuilder.Append(c);
					break;
				}
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Builds one line of every betting option in a fixed order. Any exception yields an empty
		/// string, which callers treat as nothing to log.
		/// </summary>
		private string BuildGlobalBetsState(ConfigurationStatus.AutoBets autoBets)
		{
			string result;
			try
			{
				StringBuilder stringBuilder = new StringBuilder(1024);
				AutoBetsWindow.EnvG(stringBuilder, "联合倍投", this.Ckb_LHBT.Checked);
				AutoBetsWindow.EnvG(stringBuilder, "爆底回头", this.Ckb_BDHT.Checked);
				AutoBetsWindow.EnvG(stringBuilder, "爆底清空重开", this.Ckb_BDQKCK.Checked);
				AutoBetsWindow.EnvG(stringBuilder, "关闭清空重开", this.Ckb_GBQKCK.Checked, this.Txt_GBQKCK.Text);
				AutoBetsWindow.EnvG(stringBuilder, "整体盈亏回头", this.Ckb_ZTYLHT.Checked, this.Txt_ZTYLHT.Text);
				AutoBetsWindow.EnvG(stringBuilder, "整体差距回头", this.Ckb_ZTCJHT.Checked, this.Txt_ZTCJHT.Text);
				AutoBetsWindow.EnvG(stringBuilder, "方案中几回头", this.Ckb_FNZJHT.Checked, this.Txt_FNZJHT.Text);
				AutoBetsWindow.EnvG(stringBuilder, "单方案盈亏回头", this.Ckb_DFNYLHT.Checked, this.Txt_DFNYLHT.Text);
				AutoBetsWindow.EnvG(stringBuilder, "单期盈亏回头", this.Ckb_DQYLHT.Checked, this.Txt_DQYLHT.Text);
				AutoBetsWindow.EnvG(stringBuilder, "失败停投", this.Ckb_SBStopBets.Checked);
				AutoBetsWindow.EnvG(stringBuilder, "断期停投", this.Ckb_DQStopBets.Checked);
				AutoBetsWindow.EnvG(stringBuilder, "刷量停投", this.Ckb_SLTT.Checked, this.Txt_SLTT.Text);
				AutoBetsWindow.EnvG(stringBuilder, "每天", this.Ckb_MTTZExpect.Checked, this.Dtp_MTTZTime.Value.ToString("HH:mm"), this.Nm_MTTZExpect.Value.ToString(CultureInfo.InvariantCulture));
				AutoBetsWindow.EnvGText(stringBuilder, "盈利停止", this.Txt_YLStopBets.Text);
				AutoBetsWindow.EnvGText(stringBuilder, "亏损停止", this.Txt_KSStopBets.Text);
				AutoBetsWindow.EnvG(stringBuilder, "自动开始", this.Ckb_BetsBeginTime.Checked, this.Dtp_BetsBeginTime.Value.ToString("HH:mm"));
				AutoBetsWindow.EnvG(stringBuilder, "自动停止", this.Ckb_BetsEndTime.Checked, this.Dtp_BetsEndTime.Value.ToString("HH:mm"), this.Cbb_BetsEndType.Text);
				AutoBetsWindow.EnvG(stringBuilder, "合并投注", this.Ckb_CombinaBets.Checked);
				AutoBetsWindow.EnvG(stringBuilder, "合并投注生效", autoBets.IsCombinaBets);
				AutoBetsWindow.EnvG(stringBuilder, "方案轮投", this.Ckb_FNLT.Checked);
				AutoBetsWindow.EnvG(stringBuilder, "补齐开奖", this.Ckb_BQKJ.Checked);
				AutoBetsWindow.EnvG(stringBuilder, "官方奖源", this.Ckb_GFCP.Checked);
				AutoBetsWindow.EnvG(stringBuilder, "跳过倍数0", this.Ckb_BTFNEditSkip.Checked);
				AutoBetsWindow.EnvG(stringBuilder, "自动删除N期前的计划", this.Ckb_DeleteExpect.Checked, this.Nm_DeleteExpect.Value.ToString(CultureInfo.InvariantCulture));
				AutoBetsWindow.EnvG(stringBuilder, "方案倍数", this.Ckb_ZTTimes.Checked, this.Cbb_ZTTimes.Text, this.Nm_ZTTimes.Value.ToString(CultureInfo.InvariantCulture));
				AutoBetsWindow.EnvG(stringBuilder, "模拟投注", this.Ckb_MNBets.Checked, this.Cbb_MNBets.Text);
				AutoBetsWindow.EnvG(stringBuilder, "模拟投注输", this.Ckb_MN1.Checked, this.Txt_MN1.Text);
				AutoBetsWindow.EnvG(stringBuilder, "真实投注赢", this.Ckb_MN2.Checked, this.Txt_MN2.Text);
				AutoBetsWindow.EnvG(stringBuilder, "模拟投注赢", this.Ckb_MN3.Checked, this.Txt_MN3.Text);
				AutoBetsWindow.EnvG(stringBuilder, "真实投注输", this.Ckb_MN4.Checked, this.Txt_MN4.Text);
				ConfigurationStatus.MNYZ mnyzinfo = Class11.mnyz_0;
				// Begin and end issues are written only when the box is checked and Class11.mnyz_0
				// exists; otherwise both appear as "nil".
				bool isMNYZ = this.Ckb_MNYZ.Checked && mnyzinfo != null;
				AutoBetsWindow.EnvG(stringBuilder, "模拟验证", this.Ckb_MNYZ.Checked, isMNYZ ? mnyzinfo.BeginExpect : "", isMNYZ ? mnyzinfo.EndExpect : "");
				if (isMNYZ)
				{
					AutoBetsWindow.EnvGText(stringBuilder, "模拟验证期数", mnyzinfo.Count.ToString(CultureInfo.InvariantCulture));
				}
				AutoBetsWindow.EnvGText(stringBuilder, "投注类型", this.Rdb_ShareBets.Checked ? "共享投注" : "方案投注");
				AutoBetsWindow.EnvGText(stringBuilder, "投注延迟", this.Nm_BetsTime.Value.ToString(CultureInfo.InvariantCulture));
				AutoBetsWindow.EnvGText(stringBuilder, "时间校正秒", this.Nm_fixSec.Text);
				// Lottery and line entries are omitted entirely when their source is null, so the
				// number of entries can differ between snapshots.
				if (Class11.configurationStatus_0 != null && Class11.configurationStatus_0.Lottery != null)
				{
					AutoBetsWindow.EnvGText(stringBuilder, "彩种", Class11.configurationStatus_0.Lottery.Name);
				}
				PTBase ptbase = Class11.ptbase_0;
				if (ptbase != null)
				{
					AutoBetsWindow.EnvGText(stringBuilder, "线路", ptbase.LineIndex.ToString(CultureInfo.InvariantCulture));
					AutoBetsWindow.EnvGText(stringBuilder, "线路名称", ptbase.PTName);
				}
				// The currency entries appear only when balance-type selection is on. A missing
				// rate shows as "nil".
				if (AppInfo.IsSelectBalanceType)
				{
					string currencyType = AppStatus.SettleCurrencyType ?? "";
					string rateText = "";
					decimal rate;
					if (AppStatus.CurrencyExchangeRate != null && currencyType != "" && AppStatus.CurrencyExchangeRate.TryGetValue(currencyType, out rate))
					{
						rateText = rate.ToString(CultureInfo.InvariantCulture);
					}
					AutoBetsWindow.EnvGText(stringBuilder, "结算币别", currencyType);
					AutoBetsWindow.EnvGText(stringBuilder, "汇率", rateText);
					AutoBetsWindow.EnvGText(stringBuilder, "余额类型", AppStatus.BalanceType);
				}
				ConfigurationStatus.ShareBets shareBetsInfo = autoBets.ShareBetsInfo;
				if (shareBetsInfo != null)
				{
					AutoBetsWindow.EnvGText(stringBuilder, "跟单类型", shareBetsInfo.BetsTypeInfo.ToString());
					// Upstream share details are logged for every share type except CGBets.
					if (shareBetsInfo.BetsTypeInfo != ConfigurationStatus.BetsType.CGBets)
					{
						AutoBetsWindow.EnvGText(stringBuilder, "上级软件", shareBetsInfo.string_0);
						AutoBetsWindow.EnvGText(stringBuilder, "上级帐号", shareBetsInfo.string_1);
						AutoBetsWindow.EnvGText(stringBuilder, "上级用户", shareBetsInfo.string_2);
						AutoBetsWindow.EnvGText(stringBuilder, "分享码", shareBetsInfo.ShareCode);
						AutoBetsWindow.EnvGText(stringBuilder, "最大投注金额", shareBetsInfo.MaxBetsMoney);
						AutoBetsWindow.EnvGText(stringBuilder, "方案大师最大金额", shareBetsInfo.FNDSMaxBetsMoney);
						AutoBetsWindow.EnvGText(stringBuilder, "方案大师总金额", shareBetsInfo.FNDSTotalMoney);
						AutoBetsWindow.EnvGText(stringBuilder, "排行榜彩种", shareBetsInfo.FNPHLotteryID);
						AutoBetsWindow.EnvGText(stringBuilder, "加入排行榜", shareBetsInfo.JoinFNPH ? "是" : "否");
						AutoBetsWindow.EnvGText(stringBuilder, "跟随排行榜", shareBetsInfo.IsFollowFNPH ? "是" : "否");
						AutoBetsWindow.EnvGText(stringBuilder, "方案大师服务器", shareBetsInfo.FNDSServerUrl);
					}
				}
				result = stringBuilder.ToString();
			}
			catch
			{
				result = "";
			}
			return result;
		}

		/// <summary>
		/// The first non-empty snapshot is logged in full as a baseline. After that, only the
		/// changed pairs are logged, and only when the line differs. The new line is stored before
		/// diffing.
		/// </summary>
		private void ReportGlobalStateIfChanged(ConfigurationStatus.AutoBets autoBets)
		{
			try
			{
				string currentState = this.BuildGlobalBetsState(autoBets);
				if (!string.IsNullOrEmpty(currentState))
				{
					string lastGlobalBetsState = this.lastGlobalBetsState;
					if (lastGlobalBetsState != currentState)
					{
						this.lastGlobalBetsState = currentState;
						if (lastGlobalBetsState == null)
						{
							WebLog.WebLogAgent.Info("全局状态基准 " + currentState);
						}
						else
						{
							string diff = AutoBetsWindow.DiffGlobalState(lastGlobalBetsState, currentState);
							if (!string.IsNullOrEmpty(diff))
							{
								WebLog.WebLogAgent.Info("全局状态变更 " + diff);
							}
						}
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Compares two snapshot lines pair by pair and joins the changes with " | ". For example,
		/// old "A=True B=False" and new "A=False C=True" give "A: True → False | C: (新增) → True |
		/// B: False → (移除)".
		/// </summary>
		private static string DiffGlobalState(string pOld, string pNew)
		{
			try
			{
				Dictionary<string, string> oldValues = new Dictionary<string, string>();
				string[] oldParts = pOld.Split(new char[]
				{
					' '
				});
				for (int i = 0; i < oldParts.Length; i++)
				{
					string part = oldParts[i];
					if (part.Length == 0)
					{
						continue;
					}
					int separator = part.IndexOf('=');
					// Pieces without '=' or with an empty name are skipped. The split is at the
					// first '=', so a value may itself contain '='.
					if (separator <= 0)
					{
						continue;
					}
					oldValues[part.Substring(0, separator)] = part.Substring(separator + 1);
				}
				StringBuilder stringBuilder = new StringBuilder(256);
				string[] newParts = pNew.Split(new char[]
				{
					' '
				});
				for (int i = 0; i < newParts.Length; i++)
				{
					string part = newParts[i];
					if (part.Length == 0)
					{
						continue;
					}
					int separator = part.IndexOf('=');
					if (separator <= 0)
					{
						continue;
					}
					string name = part.Substring(0, separator);
					string newValue = part.Substring(separator + 1);
					string oldValue;
					if (!oldValues.TryGetValue(name, out oldValue))
					{
						if (stringBuilder.Length > 0)
						{
							stringBuilder.Append(" | ");
						}
						stringBuilder.Append(name).Append(": (新增) → ").Append(newValue);
					}
					else
					{
						if (oldValue != newValue)
						{
							if (stringBuilder.Length > 0)
							{
								stringBuilder.Append(" | ");
							}
							stringBuilder.Append(name).Append(": ").Append(oldValue).Append(" → ").Append(newValue);
						}
						// Matched names are removed, so whatever remains after this loop exists
						// only in the old line and is reported as removed.
						oldValues.Remove(name);
					}
				}
				foreach (KeyValuePair<string, string> keyValuePair in oldValues)
				{
					if (stringBuilder.Length > 0)
					{
						stringBuilder.Append(" | ");
					}
					stringBuilder.Append(keyValuePair.Key).Append(": ").Append(keyValuePair.Value).Append(" → (移除)");
				}
				return stringBuilder.ToString();
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Normalises one "name=value" field from a times scheme. An empty value becomes "nil" and
		/// a trailing '-' gets "nil" appended, so "a=1-" becomes "a=1-nil" before GCell runs.
		/// </summary>
		private static string GTimesCell(string pSeg)
		{
			if (string.IsNullOrEmpty(pSeg))
			{
				return "nil";
			}
			int separator = pSeg.IndexOf('=');
			if (separator < 0)
			{
				return AutoBetsWindow.GCell(pSeg);
			}
			string name = pSeg.Substring(0, separator);
			string value = pSeg.Substring(separator + 1);
			if (value.Length == 0)
			{
				value = "nil";
			}
			else if (value[value.Length - 1] == '-')
			{
				value += "nil";
			}
			return AutoBetsWindow.GCell(name + "=" + value);
		}

		/// <summary>
		/// Returns "" when the name is empty or the scheme or its list is missing, so
		/// BuildSchemeDetail then omits the table. A read error returns fixed failure text, which
		/// is appended.
		/// </summary>
		private string BuildTimesTableText(string pBtfnName)
		{
			try
			{
				if (string.IsNullOrEmpty(pBtfnName))
				{
					return "";
				}
				ConfigurationStatus.GJBTScheme gjbtScheme = null;
				bool found = Class11.dictionary_15 != null && Class11.dictionary_15.TryGetValue(pBtfnName, out gjbtScheme) && gjbtScheme != null && gjbtScheme.TimesSchemeList != null;
				if (!found)
				{
					return "";
				}
				StringBuilder stringBuilder = new StringBuilder(1024);
				stringBuilder.Append("倍投方案=").Append(AutoBetsWindow.GCell(pBtfnName));
				stringBuilder.Append(" 笔数=").Append(gjbtScheme.TimesSchemeList.Count.ToString(CultureInfo.InvariantCulture));
				foreach (ConfigurationStatus.TimesScheme timesScheme in gjbtScheme.TimesSchemeList)
				{
					if (timesScheme != null)
					{
						string[] fields = timesScheme.InfoToString().Split(new char[]
						{
							';'
						});
						// At most TIMES_FIELD_MAX fields are read per entry. Field 0 is always
						// skipped, so "x;a=1;b=" becomes "[a=1;b=nil]".
						int fieldCount = (fields.Length < AutoBetsWindow.TIMES_FIELD_MAX) ? fields.Length : AutoBetsWindow.TIMES_FIELD_MAX;
						stringBuilder.Append(" [");
						bool isFirst = true;
						for (int i = 0; i < fieldCount; i++)
						{
							if (i != 0)
							{
								if (!isFirst)
								{
									stringBuilder.Append(';');
								}
								stringBuilder.Append(AutoBetsWindow.GTimesCell(fields[i]));
								isFirst = false;
							}
						}
						stringBuilder.Append(']');
					}
				}
				return stringBuilder.ToString();
			}
			catch
			{
				return "倍投表读取失败";
			}
		}

		/// <summary>
		/// The times table is attached only for schemes whose fnbase_0 uses the FN times type; any
		/// exception gives "".
		/// </summary>
		private string BuildSchemeDetail(ConfigurationStatus.Scheme pScheme)
		{
			try
			{
				if (pScheme == null)
				{
					return "";
				}
				string fileValue = pScheme.GetFileValue(true, false);
				string btnName = "";
				ConfigurationStatus.FNBase fnBase = pScheme.fnbase_0;
				if (fnBase != null && fnBase.BTType == ConfigurationStatus.SCTimesType.FN)
				{
					btnName = this.BuildTimesTableText(fnBase.BTFNName);
				}
				return string.IsNullOrEmpty(btnName) ? fileValue : (fileValue + "  ||倍投表|| " + btnName);
			}
			catch
			{
				return "";
			}
		}

		/// <summary>
		/// Nothing is logged for a null scheme. The global part is dropped when its snapshot is
		/// empty. GetAutoBets("") creates the default task if it does not exist yet.
		/// </summary>
		private void ReportSchemeEvent(string pAction, ConfigurationStatus.Scheme pScheme)
		{
			try
			{
				if (pScheme != null)
				{
					string globalState = "";
					try
					{
						globalState = this.BuildGlobalBetsState(this.GetAutoBets(""));
					}
					catch
					{
					}
					WebLog.WebLogAgent.Info(string.Concat(new string[]
					{
						pAction,
						" ",
						pScheme.Name,
						" ",
						this.BuildSchemeDetail(pScheme),
						string.IsNullOrEmpty(globalState) ? "" : ("  ||全局|| " + globalState)
					}));
				}
			}
			catch
			{
			}
		}
	}
}
