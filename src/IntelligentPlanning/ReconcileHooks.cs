/*
 * Reconciles locally tracked plan bets against platform records and keeps a running balance trail
 * for the current platform and account. OnDataRefreshed is the entry point: it loads settings
 * once, flattens the task dictionary into rows, records a balance point, and may start RunAsync
 * when a new expect arrives or the interval has passed. RunAsync snapshots shared state under
 * locks, then runs ReconcileEngine on the thread pool, writes results back onto plans through the
 * UI thread, records OK expects to a file and publishes the Last* fields. All state is static:
 * lockObj guards the running flag, and each collection is locked on itself. ResetAll clears this
 * state, and settings persist as key=value lines.
 */
using static IntelligentPlanning.ConfigurationStatus;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using WebLog;

namespace IntelligentPlanning
{
	public static class ReconcileHooks
	{
		/// <summary>
		/// Called on each data refresh. An empty pNewestExpect never triggers a run by itself, only
		/// the interval can. Exceptions are logged to RecentLog and not rethrown.
		/// </summary>
		public static void OnDataRefreshed(Dictionary<string, ConfigurationStatus.AutoBets> dict, string pNewestExpect = "")
		{
			if (!AppInfo.IsReconcileEnabled)
			{
				return;
			}
			try
			{
				ReconcileHooks.EnsureConfig();
				List<ReconcilePlanRow> list = ReconcileHooks.SnapshotRows(dict);
				// Counts every snapshot row, including waiting and cancelled ones.
				ReconcileHooks.LastRealBetRows = list.Count;
				// A balance point is taken on every refresh, even when auto runs are off or a run
				// is in progress.
				ReconcileHooks.TakeBalancePoint(list);
				if (ReconcileHooks.AutoEnabled && !ReconcileHooks.running)
				{
					bool flag = false;
					// Example: refreshes with "101", "101", "102" set the trigger on the first and
					// third calls only.
					if (!string.IsNullOrEmpty(pNewestExpect) && pNewestExpect != ReconcileHooks.lastTriggerExpect)
					{
						ReconcileHooks.lastTriggerExpect = pNewestExpect;
						flag = true;
					}
					// lastAutoRun starts at DateTime.MinValue, so the interval test passes on the
					// first call and after ResetAll.
					bool flag2 = (DateTime.Now - ReconcileHooks.lastAutoRun).TotalMinutes >= (double)ReconcileHooks.IntervalMinutes;
					if (!flag && !flag2)
					{
						return;
					}
					// A trigger that arrives within MinRunGapSeconds of the last start is dropped.
					// Its expect is already stored in lastTriggerExpect, so the same expect will
					// not trigger again, and only the interval can start the next run.
					if ((DateTime.Now - ReconcileHooks.lastAutoRun).TotalSeconds >= (double)ReconcileHooks.MinRunGapSeconds)
					{
						ReconcileHooks.lastAutoRun = DateTime.Now;
						// lastAutoRun is stamped before the run starts. The bool returned by
						// RunAsync is ignored here.
						ReconcileHooks.RunAsync(list, null);
					}
				}
			}
			catch (Exception ex)
			{
				ReconcileHooks.Log("OnDataRefreshed 例外: " + ex.Message);
			}
		}

		/// <summary>
		/// Flattens every task's plans into rows. A task's PlanViewList is used when it is
		/// non-empty, otherwise its PlanList. A null dict gives an empty list.
		/// </summary>
		public static List<ReconcilePlanRow> SnapshotRows(Dictionary<string, ConfigurationStatus.AutoBets> dict)
		{
			List<ReconcilePlanRow> list = new List<ReconcilePlanRow>();
			if (dict == null)
			{
				return list;
			}
			foreach (KeyValuePair<string, ConfigurationStatus.AutoBets> pair in dict)
			{
				ConfigurationStatus.AutoBets autoBets = pair.Value;
				if (autoBets == null)
				{
					continue;
				}
				List<SCPlan> plans = (autoBets.PlanViewList != null && autoBets.PlanViewList.Count > 0) ? autoBets.PlanViewList : autoBets.PlanList;
				if (plans == null)
				{
					continue;
				}
				foreach (SCPlan plan in plans)
				{
					if (plan == null || plan.IsNull)
					{
						continue;
					}
					double money = autoBets.PlanMoney(false, plan);
					double gain = autoBets.PlanGain(false, plan);
					// Plans with both zero money and zero gain produce no row.
					if (money == 0.0 && gain == 0.0)
					{
						continue;
					}
					ReconcilePlanRow row = new ReconcilePlanRow();
					row.TaskName = autoBets.Name;
					row.Expect = plan.CurrentExpect;
					row.FNName = plan.FNName ?? "";
					row.Play = plan.Play;
					row.State = plan.State ?? "";
					row.IsCancel = plan.IsCancel;
					row.IsWait = plan.CheckPlanIsWait();
					row.Money = money;
					// A waiting plan's gain is forced to 0 so an unsettled result never enters the
					// period gain that TakeBalancePoint sums.
					row.Gain = row.IsWait ? 0.0 : gain;
					row.OrderIds = plan.OrderIds ?? "";
					row.Content = (plan.NumberList != null) ? string.Join(";", plan.NumberList) : "";
					row.UploadTime = plan.UploadTime;
					// Points at SourcePlan when one exists, so ApplyResultToPlans writes reconcile
					// data onto that object.
					row.Plan = (plan.SourcePlan != null) ? plan.SourcePlan : plan;
					row.ZuKey = plan.ZuKey ?? "";
					row.PlayMethodIds = ReconcileHooks.BuildPlayMethodIds(plan);
					list.Add(row);
				}
			}
			return list;
		}

		/// <summary>
		/// Maps the plan's play to platform play-method IDs. A multi-position play is expanded into
		/// its sub-plays, and empty or duplicate IDs are dropped. With no platform or an empty Play
		/// the list is empty, and an exception returns whatever was collected so far.
		/// </summary>
		private static List<string> BuildPlayMethodIds(SCPlan plan)
		{
			List<string> list = new List<string>();
			try
			{
				PTBase ptbase = AppData.CurrentPlatform;
				if (ptbase != null && plan != null && !string.IsNullOrEmpty(plan.Play))
				{
					if (MultiPositionExpander.IsMultiPosition(plan.Play))
					{
						foreach (string subPlay in MultiPositionExpander.GetSubPlayNames(plan.Play))
						{
							string playMethodID = ptbase.GetPlayMethodID(plan.Type, subPlay);
							if (!string.IsNullOrEmpty(playMethodID) && !list.Contains(playMethodID))
							{
								list.Add(playMethodID);
							}
						}
					}
					else
					{
						string playMethodID2 = ptbase.GetPlayMethodID(plan.Type, plan.Play);
						if (!string.IsNullOrEmpty(playMethodID2))
						{
							list.Add(playMethodID2);
						}
					}
				}
			}
			catch
			{
			}
			return list;
		}

		/// <summary>
		/// Returns false and does nothing if a run is already active, otherwise queues the work and
		/// returns true. onDone runs on the pool thread with the result and report path, which are
		/// null and "" if the run failed.
		/// </summary>
		public static bool RunAsync(List<ReconcilePlanRow> rows, ReconcileDoneHandler onDone)
		{
			object obj = ReconcileHooks.lockObj;
			lock (obj)
			{
				if (ReconcileHooks.running)
				{
					return false;
				}
				ReconcileHooks.running = true;
			}
			// Context is read on the calling thread. The lottery type falls back to CQSSC and the
			// name to "" when no config is loaded.
			PTBase pt = AppData.CurrentPlatform;
			LotteryType lotType = LotteryType.CQSSC;
			string lotName = "";
			try
			{
				if (AppData.CurrentConfig != null && AppData.CurrentConfig.Lottery != null)
				{
					lotType = AppData.CurrentConfig.Lottery.Type;
					lotName = AppData.CurrentConfig.Lottery.Name;
				}
			}
			catch
			{
			}
			string pName = (pt != null) ? pt.PTName : "";
			string account = (AppData.CurrentAccount != null) ? AppData.CurrentAccount.ID : "";
			List<ReconcileBalancePoint> bpCopy;
			lock (ReconcileHooks.balancePoints)
			{
				bpCopy = new List<ReconcileBalancePoint>(ReconcileHooks.balancePoints);
			}
			// Loads the confirmed set for this platform/account scope before copying it, so the
			// engine sees that scope's expects.
			ReconcileHooks.LoadConfirmed(pName, account);
			HashSet<string> confirmedCopy;
			lock (ReconcileHooks.confirmedExpects)
			{
				confirmedCopy = new HashSet<string>(ReconcileHooks.confirmedExpects);
			}
			// The worker uses only the copies made above, so later balance points or confirmed
			// entries do not change this run.
			ThreadPool.QueueUserWorkItem(delegate
			{
				string text = "";
				ReconcileRunResult result = null;
				try
				{
					ReconcileEngine reconcileEngine = new ReconcileEngine();
					reconcileEngine.Tolerance = ReconcileHooks.Tolerance;
					result = reconcileEngine.Run(rows, bpCopy, pt, lotType, pName, account, lotName, confirmedCopy);
					// Order matters: plans are updated and OK expects recorded before the report
					// is written. LastReportPath is set before CheckVerifyMode so its message can
					// include the path.
					ReconcileHooks.ApplyResultToPlans(result);
					ReconcileHooks.AddConfirmed(pName, account, result);
					text = ReconcileReportWriter.Write(result);
					ReconcileHooks.LastResult = result;
					ReconcileHooks.LastReportPath = text;
					ReconcileHooks.LastSummary = result.Summary;
					ReconcileHooks.Log(result.Summary);
					try
					{
						if (result.PlatformSupported && result.MismatchCount > 0)
						{
							WebLogAgent.Warn("对账差异 " + result.Summary);
						}
					}
					catch
					{
					}
					ReconcileHooks.CheckVerifyMode(result);
				}
				catch (Exception ex)
				{
					ReconcileHooks.LastSummary = "對帳失敗: " + ex.Message;
					ReconcileHooks.Log(ReconcileHooks.LastSummary);
				}
				finally
				{
					// running is cleared in finally so a failed run never blocks later ones. It is
					// cleared before onDone, so the callback may start another run.
					object obj3 = ReconcileHooks.lockObj;
					lock (obj3)
					{
						ReconcileHooks.running = false;
					}
					if (onDone != null)
					{
						try
						{
							onDone(result, text);
						}
						catch
						{
						}
					}
				}
			});
			return true;
		}

		/// <summary>
		/// Marshals onto the main form's UI thread with BeginInvoke. Nothing happens if the form is
		/// missing, disposed or has no handle, or if the platform is unsupported. Lines with no
		/// platform match have their reconcile data cleared for that ZuKey.
		/// </summary>
		private static void ApplyResultToPlans(ReconcileRunResult r)
		{
			if (r == null || !AppInfo.IsReconcileEnabled || !r.PlatformSupported)
			{
				return;
			}
			try
			{
				Form form0 = MainHost.MainForm;
				if (form0 == null || form0.IsDisposed || !form0.IsHandleCreated)
				{
					return;
				}
				form0.BeginInvoke(new MethodInvoker(delegate()
				{
					try
					{
						foreach (ReconcilePeriodResult reconcilePeriodResult in r.Periods)
						{
							foreach (ReconcileBetLine reconcileBetLine in reconcilePeriodResult.BetLines)
							{
								ReconcilePlanRow sourceRow = reconcileBetLine.SourceRow;
								if (sourceRow != null && sourceRow.Plan != null)
								{
									if (!reconcileBetLine.HasPt)
									{
										sourceRow.Plan.ClearReconcile(sourceRow.ZuKey);
									}
									else
									{
										// A local wait or a platform-side pending order is both
										// passed as the cancel flag.
										bool isCancel = reconcileBetLine.IsWait || reconcileBetLine.PtPending;
										// The fifth value is the gain difference. Example: PtGain
										// 15 and LocalGain 12 give 3.
										sourceRow.Plan.SetReconcile(sourceRow.ZuKey, isCancel, reconcileBetLine.PtPayout, reconcileBetLine.PtMoney, reconcileBetLine.PtGain, reconcileBetLine.PtGain - reconcileBetLine.LocalGain, reconcileBetLine.OrderId);
									}
								}
							}
						}
						AutoBetsWindow autoBetsWindow = MainHost.MainForm as AutoBetsWindow;
						if (autoBetsWindow != null)
						{
							autoBetsWindow.RefreshReconcileColumns();
						}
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

		/// <summary>
		/// Notifies once per verify cycle when the platform is supported, has no error, shows zero
		/// mismatches and OkCount reaches VerifyExpects. Example with VerifyExpects 30: OkCount 29
		/// stays silent and 30 shows the message. verifyNotified stays set until ResetVerify or
		/// ResetAll.
		/// </summary>
		private static void CheckVerifyMode(ReconcileRunResult r)
		{
			if (!ReconcileHooks.VerifyMode || ReconcileHooks.verifyNotified || r == null)
			{
				return;
			}
			if (r.PlatformSupported && r.PlatformError == "" && r.MismatchCount == 0 && r.OkCount >= ReconcileHooks.VerifyExpects)
			{
				ReconcileHooks.verifyNotified = true;
				string msg = string.Format("【新平台驗證通過】連續 {0} 期對帳全部一致！\r\n平台: {1}  帳號: {2}\r\n報表: {3}", new object[]
				{
					r.OkCount,
					r.PTName,
					r.Account,
					ReconcileHooks.LastReportPath
				});
				// The log entry is flattened to one line, and the dialog keeps the line breaks.
				ReconcileHooks.Log(msg.Replace("\r\n", " "));
				try
				{
					if (MainHost.MainForm != null)
					{
						MainHost.MainForm.BeginInvoke(new MethodInvoker(delegate()
						{
							try
							{
								CommonHelper.ShowMessage(msg, true, MessageBoxIcon.Asterisk, "");
							}
							catch
							{
							}
						}));
					}
				}
				catch
				{
				}
			}
		}

		private static string ConfirmedPath(string ptName, string account)
		{
			string reportDir = ReconcileReportWriter.GetReportDir(ptName, account);
			return Path.Combine(reportDir, "confirmed.txt");
		}

		/// <summary>
		/// The set is cached per "platform/account" scope and reloaded only when the scope changes.
		/// A scope change clears the set first. Blank lines are skipped. A read failure leaves the
		/// set empty but marked loaded, so it is not retried for that scope.
		/// </summary>
		private static void LoadConfirmed(string ptName, string account)
		{
			string scope = ptName + "/" + account;
			lock (ReconcileHooks.confirmedExpects)
			{
				if (ReconcileHooks.confirmedLoaded && ReconcileHooks.confirmedScope == scope)
				{
					return;
				}
				ReconcileHooks.confirmedExpects.Clear();
				ReconcileHooks.confirmedScope = scope;
				ReconcileHooks.confirmedLoaded = true;
				try
				{
					string text = ReconcileHooks.ConfirmedPath(ptName, account);
					if (File.Exists(text))
					{
						foreach (string line in File.ReadAllLines(text))
						{
							string expect = line.Trim();
							if (expect != "")
							{
								ReconcileHooks.confirmedExpects.Add(expect);
							}
						}
					}
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Adds only OK periods not already in the set and appends them to the file one per line.
		/// If the file write fails, the in-memory set still holds the new expects.
		/// </summary>
		private static void AddConfirmed(string ptName, string account, ReconcileRunResult r)
		{
			if (r == null || r.Periods == null)
			{
				return;
			}
			List<string> added = new List<string>();
			lock (ReconcileHooks.confirmedExpects)
			{
				foreach (ReconcilePeriodResult period in r.Periods)
				{
					if (period.Status == ReconcilePeriodStatus.OK && !ReconcileHooks.confirmedExpects.Contains(period.Expect))
					{
						ReconcileHooks.confirmedExpects.Add(period.Expect);
						added.Add(period.Expect);
					}
				}
			}
			if (added.Count > 0)
			{
				try
				{
					File.AppendAllText(ReconcileHooks.ConfirmedPath(ptName, account), string.Join("\r\n", added.ToArray()) + "\r\n", Encoding.UTF8);
				}
				catch
				{
				}
			}
		}

		/// <summary>
		/// Needs a current account. Only settled rows (not waiting, not cancelled) count. Each
		/// expect is counted once through countedExpects, and an expect that still has any waiting
		/// row is held back until it has none.
		/// </summary>
		private static void TakeBalancePoint(List<ReconcilePlanRow> rows)
		{
			if (AppData.CurrentAccount == null || rows == null)
			{
				return;
			}
			List<ReconcilePlanRow> list = (from r in rows
			where !r.IsWait && !r.IsCancel
			select r).ToList<ReconcilePlanRow>();
			if (list.Count == 0)
			{
				return;
			}
			HashSet<string> waitExpects = new HashSet<string>((from r in rows
			where r.IsWait && !r.IsCancel
			select r.Expect).ToList<string>());
			// Example: expect 101 fully settled and expect 102 with one waiting row gives only 101
			// as new.
			List<string> list2 = (from e in (from r in list
			select r.Expect).Distinct<string>()
			where !ReconcileHooks.countedExpects.Contains(e) && !waitExpects.Contains(e)
			select e).ToList<string>();
			if (list2.Count == 0)
			{
				return;
			}
			// Sorted with ReconcileEngine.CompareExpect so the last element is the latest expect,
			// which becomes the point's Expect.
			list2.Sort(new Comparison<string>(ReconcileEngine.CompareExpect));
			HashSet<string> newSet = new HashSet<string>(list2);
			double periodGain = (from r in list
			where newSet.Contains(r.Expect)
			select r).Sum((ReconcilePlanRow r) => r.Gain);
			using (List<string>.Enumerator enumerator = list2.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					string item = enumerator.Current;
					ReconcileHooks.countedExpects.Add(item);
				}
			}
			// Pending is the total money of all waiting, non-cancelled rows, across every expect.
			double pending = rows.Where((ReconcilePlanRow r) => r.IsWait && !r.IsCancel).Sum((ReconcilePlanRow r) => r.Money);
			ReconcileBalancePoint reconcileBalancePoint = new ReconcileBalancePoint();
			reconcileBalancePoint.Time = DateTime.Now;
			reconcileBalancePoint.Expect = list2[list2.Count - 1];
			reconcileBalancePoint.Actual = AppData.CurrentAccount.BankBalance;
			reconcileBalancePoint.PeriodGain = periodGain;
			reconcileBalancePoint.PendingMoney = pending;
			ReconcileBalancePoint bp = reconcileBalancePoint;
			object obj = ReconcileHooks.balancePoints;
			lock (obj)
			{
				if (ReconcileHooks.balancePoints.Count > 0)
				{
					ReconcileBalancePoint reconcileBalancePoint2 = ReconcileHooks.balancePoints[ReconcileHooks.balancePoints.Count - 1];
					// Expected = previous Actual + new settled gain − change in pending. Example:
					// previous Actual 1000 and pending 50, now gain 20 and pending 80, gives 1000
					// + 20 − 30 = 990. The first point has no Expected.
					bp.Expected = reconcileBalancePoint2.Actual + periodGain - (pending - reconcileBalancePoint2.PendingMoney);
					bp.HasExpected = true;
				}
				ReconcileHooks.balancePoints.Add(bp);
				// The trail holds at most 2000 points, and the oldest is dropped.
				if (ReconcileHooks.balancePoints.Count > 2000)
				{
					ReconcileHooks.balancePoints.RemoveAt(0);
				}
			}
			ReconcileHooks.AppendBalanceCsv(bp);
		}

		/// <summary>
		/// Writes one CSV per day in the report directory. The header and UTF-8 BOM are written
		/// only when the file is created, and the deviation column is Actual − Expected. Failures
		/// are swallowed.
		/// </summary>
		private static void AppendBalanceCsv(ReconcileBalancePoint bp)
		{
			try
			{
				PTBase ptbase = AppData.CurrentPlatform;
				string reportDir = ReconcileReportWriter.GetReportDir((ptbase != null) ? ptbase.PTName : "", (AppData.CurrentAccount != null) ? AppData.CurrentAccount.ID : "");
				string text = Path.Combine(reportDir, "balance-" + DateTime.Now.ToString("yyyyMMdd") + ".csv");
				bool flag = File.Exists(text);
				StringBuilder stringBuilder = new StringBuilder();
				if (!flag)
				{
					stringBuilder.AppendLine("时间,期号,实际馀额,期望馀额,偏差,该期盈亏");
				}
				stringBuilder.AppendLine(string.Join(",", new string[]
				{
					bp.Time.ToString("yyyy-MM-dd HH:mm:ss"),
					bp.Expect,
					bp.Actual.ToString("0.###"),
					bp.HasExpected ? bp.Expected.ToString("0.###") : "",
					bp.HasExpected ? (bp.Actual - bp.Expected).ToString("0.###") : "",
					bp.PeriodGain.ToString("0.###")
				}));
				File.AppendAllText(text, stringBuilder.ToString(), new UTF8Encoding(!flag));
			}
			catch
			{
			}
		}

		/// <summary>
		/// Clears only the notified flag, so the next qualifying run can notify again.
		/// </summary>
		public static void ResetVerify()
		{
			ReconcileHooks.verifyNotified = false;
		}

		/// <summary>
		/// Clears the log, the balance trail, the counted expects and the confirmed set, and
		/// deletes the current scope's confirmed file. It also resets the trigger so the next
		/// refresh passes the interval test. The config and the running flag are left untouched.
		/// </summary>
		public static void ResetAll()
		{
			List<string> recentLog = ReconcileHooks.RecentLog;
			lock (recentLog)
			{
				ReconcileHooks.RecentLog.Clear();
			}
			object obj = ReconcileHooks.balancePoints;
			lock (obj)
			{
				ReconcileHooks.balancePoints.Clear();
			}
			ReconcileHooks.countedExpects.Clear();
			object obj2 = ReconcileHooks.confirmedExpects;
			lock (obj2)
			{
				try
				{
					PTBase ptbase = AppData.CurrentPlatform;
					string text = ReconcileHooks.ConfirmedPath((ptbase != null) ? ptbase.PTName : "", (AppData.CurrentAccount != null) ? AppData.CurrentAccount.ID : "");
					if (File.Exists(text))
					{
						File.Delete(text);
					}
				}
				catch
				{
				}
				ReconcileHooks.confirmedExpects.Clear();
				// Forces LoadConfirmed to reload on the next run. With the file deleted, it starts
				// empty.
				ReconcileHooks.confirmedLoaded = false;
				ReconcileHooks.confirmedScope = "";
			}
			ReconcileHooks.verifyNotified = false;
			ReconcileHooks.lastAutoRun = DateTime.MinValue;
			ReconcileHooks.lastTriggerExpect = "";
			ReconcileHooks.LastResult = null;
			ReconcileHooks.LastReportPath = "";
			ReconcileHooks.LastSummary = "已重置, 尚未執行過對帳";
			ReconcileHooks.Log("對帳狀態已重置 (餘額軌跡/已計期號/已核對正確/驗證進度已清空)");
		}

		/// <summary>
		/// Adds a HH:mm:ss prefix unless the message already starts with '['. Only the latest 200
		/// entries are kept.
		/// </summary>
		private static void Log(string msg)
		{
			List<string> recentLog = ReconcileHooks.RecentLog;
			lock (recentLog)
			{
				string item = msg.StartsWith("[") ? msg : ("[" + DateTime.Now.ToString("HH:mm:ss") + "] " + msg);
				ReconcileHooks.RecentLog.Add(item);
				if (ReconcileHooks.RecentLog.Count > 200)
				{
					ReconcileHooks.RecentLog.RemoveAt(0);
				}
			}
		}

		/// <summary>
		/// Runs once per process, because configLoaded is set before reading, even if the read
		/// fails. If the file is missing, the defaults are written. The key is the text before the
		/// first '=' and must be non-empty, unknown keys are ignored, and later duplicates override
		/// earlier ones.
		/// </summary>
		public static void EnsureConfig()
		{
			if (ReconcileHooks.configLoaded)
			{
				return;
			}
			ReconcileHooks.configLoaded = true;
			try
			{
				if (!File.Exists(ReconcileHooks.ConfigPath))
				{
					ReconcileHooks.SaveConfig();
				}
				else
				{
					string[] array = File.ReadAllLines(ReconcileHooks.ConfigPath);
					for (int i = 0; i < array.Length; i++)
					{
						string text = array[i];
						int num = text.IndexOf('=');
						if (num > 0)
						{
							string a = text.Substring(0, num).Trim();
							string text2 = text.Substring(num + 1).Trim();
							if (!(a == "AutoEnabled"))
							{
								if (!(a == "IntervalMinutes"))
								{
									if (!(a == "Tolerance"))
									{
										if (!(a == "VerifyMode"))
										{
											if (!(a == "VerifyExpects"))
											{
												if (a == "UseServerTimeForCountdown")
												{
													ServerTime.UseForCountdown = (text2 == "1");
												}
											}
											else
											{
												// A failed int.TryParse stores 0, which the clamp
												// below turns into 30. IntervalMinutes works the
												// same way and is clamped to 1.
												int.TryParse(text2, out ReconcileHooks.VerifyExpects);
											}
										}
										else
										{
											ReconcileHooks.VerifyMode = (text2 == "1");
										}
									}
									else
									{
										double val;
										// Accepts only a positive invariant-culture number,
										// otherwise the previous Tolerance is kept.
										if (double.TryParse(text2, NumberStyles.Float, CultureInfo.InvariantCulture, out val) && val > 0.0)
										{
											ReconcileHooks.Tolerance = val;
										}
									}
								}
								else
								{
									int.TryParse(text2, out ReconcileHooks.IntervalMinutes);
								}
							}
							else
							{
								ReconcileHooks.AutoEnabled = (text2 == "1");
							}
						}
					}
					// These clamps run only when the file existed and was read.
					if (ReconcileHooks.IntervalMinutes < 1)
					{
						ReconcileHooks.IntervalMinutes = 1;
					}
					if (ReconcileHooks.Tolerance <= 0.0)
					{
						ReconcileHooks.Tolerance = 0.001;
					}
					if (ReconcileHooks.VerifyExpects < 1)
					{
						ReconcileHooks.VerifyExpects = 30;
					}
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Writes all six keys in the key=value form EnsureConfig reads. Tolerance uses the
		/// invariant culture so the decimal point round-trips. Errors are swallowed.
		/// </summary>
		public static void SaveConfig()
		{
			try
			{
				StringBuilder stringBuilder = new StringBuilder();
				stringBuilder.AppendLine("AutoEnabled=" + (ReconcileHooks.AutoEnabled ? "1" : "0"));
				stringBuilder.AppendLine("IntervalMinutes=" + ReconcileHooks.IntervalMinutes.ToString());
				stringBuilder.AppendLine("Tolerance=" + ReconcileHooks.Tolerance.ToString(CultureInfo.InvariantCulture));
				stringBuilder.AppendLine("VerifyMode=" + (ReconcileHooks.VerifyMode ? "1" : "0"));
				stringBuilder.AppendLine("VerifyExpects=" + ReconcileHooks.VerifyExpects.ToString());
				stringBuilder.AppendLine("UseServerTimeForCountdown=" + (ServerTime.UseForCountdown ? "1" : "0"));
				File.WriteAllText(ReconcileHooks.ConfigPath, stringBuilder.ToString(), Encoding.UTF8);
			}
			catch
			{
			}
		}

		private static string ConfigPath
		{
			get
			{
				return Path.Combine(CommonHelper.GetDataDirectory(), "Reconcile.ini");
			}
		}

		public static bool AutoEnabled = true;

		/// <summary>
		/// At least 1 after a config load.
		/// </summary>
		public static int IntervalMinutes = 10;

		/// <summary>
		/// Not read from or written to the config file.
		/// </summary>
		public static int MinRunGapSeconds = 60;

		public static double Tolerance = 0.001;

		public static bool VerifyMode = false;

		public static int VerifyExpects = 30;

		public static string LastSummary = "尚未執行過對帳";

		public static string LastReportPath = "";

		public static ReconcileRunResult LastResult = null;

		/// <summary>
		/// Changed only under a lock on the list itself, by Log and ResetAll.
		/// </summary>
		public static readonly List<string> RecentLog = new List<string>();

		/// <summary>
		/// Guards only the running flag.
		/// </summary>
		private static readonly object lockObj = new object();

		/// <summary>
		/// True from the start of RunAsync until the worker's finally block.
		/// </summary>
		private static bool running = false;

		private static bool configLoaded = false;

		private static DateTime lastAutoRun = DateTime.MinValue;

		private static bool verifyNotified = false;

		private static readonly List<ReconcileBalancePoint> balancePoints = new List<ReconcileBalancePoint>();

		/// <summary>
		/// Expects already included in a balance point. This set is in memory only, so it empties
		/// on restart.
		/// </summary>
		private static readonly HashSet<string> countedExpects = new HashSet<string>();

		/// <summary>
		/// Also serves as the lock for confirmedLoaded and confirmedScope.
		/// </summary>
		private static readonly HashSet<string> confirmedExpects = new HashSet<string>();

		private static bool confirmedLoaded = false;

		private static string confirmedScope = "";

		public static int LastRealBetRows = 0;

		/// <summary>
		/// The last expect that triggered an auto run, compared against pNewestExpect.
		/// </summary>
		private static string lastTriggerExpect = "";
	}
}
