using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace IntelligentPlanning
{
	public partial class AutoBetsWindow : Form
	{
		private String GetReconcileCellText(ConfigurationStatus.SCPlan pPlan, int pOffset, DataGridViewCell pCell)
		{
			try
			{
				ReconcileCell rc = GetReconcileCached(pPlan);
				if (rc == null) return ReconcileDash;
				// 盤口未出時只顯示投注量 (offset 1), 其餘欄位顯示橫線。
				if (rc.Pending && pOffset != 1) return ReconcileDash;
				double v;
				switch (pOffset)
				{
					case 0: v = rc.PtPayout; break;
					case 1: v = rc.PtAmount; break;
					case 2: v = rc.PtGain; break;
					default: v = rc.GainDiff; break;
				}
				if (pOffset == 3)
				{
					// GainDiff: 5 位精度, |diff|>tol 與否決定前景色
					double r6 = Math.Round(v, 5, MidpointRounding.AwayFromZero);
					if (pCell != null)
					{
						var c = Math.Abs(v) > ReconcileHooks.Tolerance ? Class11.smethod_0() : Class11.smethod_4();
						pCell.Style.ForeColor = c;
						pCell.Style.SelectionForeColor = c;
					}
					return r6 == 0.0 ? "0" : r6.ToString("0.00000");
				}
				return v.ToString("0.###");
			}
			catch { return ReconcileDash; }
		}

		private void Egv_PlanList_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (this.Egv_PlanList.RowCount != 0)
			{
				ConfigurationStatus.AutoBets currAutoBets = this.GetAutoBets("");
				List<ConfigurationStatus.SCPlan> planViewList = currAutoBets.PlanViewList;
				if (planViewList.Count != 0)
				{
					int rowCount = this.Egv_PlanList.RowCount;
					int count = planViewList.Count;
					// PlanViewList is indexed by row, so this only works while the grid rows match
					// it one to one; on a count mismatch the double-click is ignored. Header
					// clicks give RowIndex -1.
					if (rowCount == count && e.RowIndex >= 0)
					{
						ConfigurationStatus.SCPlan tagPlan = planViewList[e.RowIndex];
						// An encrypted view is shown only when ComputePlanEncrypt returns false.
						if (!(tagPlan.IsViewFNEncrypt && this.ComputePlanEncrypt()))
						{
							String ViewFN = tagPlan.ViewFNNumberString;
							FrmViewValue formPlayValue = new FrmViewValue(ViewFN, tagPlan.PlayInfo);
							formPlayValue.ShowDialog();
						}
					}
				}
			}
		}

		private void Ckb_PlanShowHide_CheckedChanged(object sender, EventArgs e)
		{
			List<int> num = new List<int>();
			num.Add(0);
			num.Add(1);
			num.Add(4);
			List<int> list = num;
			for (int i = 0; i < list.Count; i++)
			{
				int item = list[i];
				this.Egv_PlanList.Columns[item].Visible = !this.Ckb_PlanShowHide.Checked;
			}
		}

		private void Ckb_BetsSort_CheckedChanged(object sender, EventArgs e)
		{
			this.RefreshPlanView();
		}

		/// <summary>當前彩種 ID; 取不到時回傳空字串。</summary>
		private static string GetCurrentLotteryId()
		{
			try
			{
				ConfigurationStatus cfg = Class11.configurationStatus_0;
				return (cfg != null && cfg.Lottery != null) ? (cfg.Lottery.ID ?? "") : "";
			}
			catch { return ""; }
		}

		private static void PlanViewLog(string msg)
		{
			// Timing/debug logging gated behind AppInfo.PlanViewProfile.
			if (!AppInfo.PlanViewProfile) return;
			try { WebLog.WebLogAgent.Info("[PlanView] " + msg); } catch { }
			try { Console.WriteLine("[PlanView] " + msg); } catch { }
		}

		private void RefreshPlanView()
		{
			ConfigurationStatus.AutoBets autoBets = this.GetAutoBets("");
			// With no plans the rebuild costs almost nothing, so it runs inline and bypasses the
			// latch entirely.
			if (autoBets.PlanList.Count == 0)
			{
				// Empty plan: fast path, keep synchronous (cheap).
				this.ComputePlanView(autoBets);
				this.ApplyPlanViewToGrid(autoBets);
			}
			else
			{
				// ---- HEAVY path: rebuild on a background thread, apply on UI thread ----
				if (Interlocked.CompareExchange(ref _planViewRebuilding, 1, 0) != 0)
				{
					// A rebuild still in flight after 8 seconds is treated as stalled and
					// restarted; otherwise the request is deferred until it applies.
					int runMs = Environment.TickCount - _planViewStartTick;
					// TickCount is a wrapping int, but the subtraction still gives the right
					// elapsed time across the wrap. After 8000 ms the stalled run is abandoned
					// without clearing its latch, and a new thread starts alongside it. The older
					// result is later discarded only if the generation, lottery or AutoBets
					// changed.
					if (runMs >= 8000)
					{
						PlanViewLog($"WARN 上一輪重算逾時 {runMs}ms 未回, 強制重啟");
					}
					else { _planViewPending = true; return; }
				}
				// Restarted on every start, including a forced restart, so the 8-second stall
				// check measures the newest run.
				_planViewStartTick = Environment.TickCount;
				this.StartPlanViewRebuild(autoBets);
			}
		}

		/// <summary>Snapshots the plan list and sort mode, runs BuildPlanView on a background
		/// thread and applies the result on the UI thread via BeginInvoke. The result is
		/// dropped when the generation token, the current lottery or the current AutoBets
		/// changed in the meantime, or when the window handle is gone.</summary>
		/// <param name="autoBets">The active AutoBets to rebuild and apply onto.</param>
		private void StartPlanViewRebuild(ConfigurationStatus.AutoBets autoBets)
		{
			// Snapshot UI-bound inputs before spawning.
			List<ConfigurationStatus.SCPlan> snapshot = null;
			bool betsSort = false;
			int startGeneration = this.planViewGeneration;
			string startLotteryId = GetCurrentLotteryId();
			try
			{
				// Copied on the UI thread so the worker never enumerates PlanList while the UI
				// modifies it. On failure the latch taken by RefreshPlanView is released here,
				// because no thread will release it.
				snapshot = autoBets.PlanList.ToList();
				betsSort = this.Ckb_BetsSort.Checked;
			}
			catch (Exception)
			{
				Interlocked.Exchange(ref _planViewRebuilding, 0);
				return;
			}
			int planCount = snapshot.Count;
			var bgThread = new Thread(() =>
			{
				List<ConfigurationStatus.SCPlan> viewResult = null;
				Dictionary<string, Color> colorResult = null;
				long bgMs = 0;
				bool applySpawned = false;
				try
				{
					{
						try
						{
							var swBg = System.Diagnostics.Stopwatch.StartNew();
							try
							{
								// Thread-static read-only prize mode for the whole BuildPlanView call.
								PlanViewReadOnlyPrize = true;
								this.BuildPlanView(snapshot, betsSort,
									out viewResult, out colorResult);
							}
							catch (Exception ej)
							{
								PlanViewLog("ERROR BuildPlanView: " + ej.Message);
								Class10.smethod_5(ej, "");
								viewResult = null;
							}
							finally
							{
								// Reset in finally so the thread-static flag cannot leak into
								// later work on this thread if BuildPlanView throws.
								PlanViewReadOnlyPrize = false;
							}
							swBg.Stop();
							bgMs = swBg.ElapsedMilliseconds;

							// BeginInvoke needs a live handle. Without this check the worker would
							// throw and the rebuild would stop here.
							if (!IsHandleCreated || IsDisposed)
							{
								PlanViewLog("SKIP handle 未建立或視窗已釋放");
								return;
							}
							var captured = viewResult;
							var capturedColors = colorResult;
							long capturedMs = bgMs;
							BeginInvoke(new EventHandler((s, e) =>
							{
								var swUi = System.Diagnostics.Stopwatch.StartNew();
								try
								{
									// The result was built from a snapshot taken on another
									// thread. It is applied only when generation, lottery ID and
									// AutoBets instance all still match the values captured at
									// start; otherwise it is dropped, though any pending refresh
									// is still drained below.
									if (this.planViewGeneration != startGeneration)
									{
										PlanViewLog("SKIP 世代已變 (切彩種/停止投注), 丟棄這輪結果");
									}
									else if (GetCurrentLotteryId() != startLotteryId)
									{
										PlanViewLog("SKIP 彩種已切換, 丟棄這輪結果");
									}
									else if (!ReferenceEquals(autoBets, this.GetAutoBets("")))
									{
										PlanViewLog("SKIP AutoBets 已不是當前物件, 丟棄這輪結果");
									}
									else if (captured != null)
									{
										autoBets.PlanViewList = captured;
										autoBets.ExpectBackColorDic = capturedColors;
										this.ApplyPlanViewToGrid(autoBets);
										// Refresh the panel total labels and the bets count label.
										try
										{
											int expectCount = this.UpdatePanelTotalLabels(autoBets);
											if (autoBets.PlanList.Count != 0)
											{
												this.Lbl_BetsCountValue.Text = $"{autoBets.PlanList.Count}/{expectCount}期";
											}
										}
										catch { }
									}
								}
								catch (Exception ea)
								{
									PlanViewLog("ERROR ApplyPlanViewToGrid: " + ea.Message);
									Class10.smethod_5(ea, "");
								}
								finally
								{
									swUi.Stop();
									PlanViewLog($"n={planCount} view={(captured == null ? -1 : captured.Count)} rebuild={capturedMs}ms(bg) uiSwap={swUi.ElapsedMilliseconds}ms");
									// Clear rebuilding flag FIRST, then drain pending — otherwise
									// a recursive RefreshPlanView would see Rebuilding==1 and skip.
									Interlocked.Exchange(ref _planViewRebuilding, 0);
									if (_planViewPending)
									{
										_planViewPending = false;
										RefreshPlanView();
									}
								}
							}));
							// Set only once BeginInvoke has queued the apply, which from then on
							// owns clearing _planViewRebuilding. An exception before this point
							// leaves the flag false, so the outer finally releases the latch.
							applySpawned = true;
						}
						catch (Exception ex)
						{
							PlanViewLog("ERROR worker: " + ex.Message);
						}
					}
				}
				finally
				{
					// The queued UI apply clears the latch itself; clear it here only
					// when no apply was queued.
					if (!applySpawned)
					{
						// Also reached by the early return when the handle is gone, so a disposed
						// window never leaves the latch stuck at 1.
						Interlocked.Exchange(ref _planViewRebuilding, 0);
					}
				}
			});
			bgThread.IsBackground = true;
			bgThread.Name = "PlanViewRebuild";
			bgThread.Start();
		}

		/// <summary>Applies PlanViewList to the grid: a full rebuild when the row count
		/// differs or the first open-data expect is not yet known in dictionary_3 (which
		/// then records it); otherwise only the cell values are updated. The grid is
		/// invalidated and updated afterwards.</summary>
		/// <param name="autoBets">AutoBets whose PlanViewList is applied to the grid.</param>
		private void ApplyPlanViewToGrid(ConfigurationStatus.AutoBets autoBets)
		{
			int rowCount = autoBets.PlanViewList.Count;
			string expect0 = this.GetOpenDataFirstExpectString;
			// A rebuild is forced when the row count changes, or when a new first expect appears.
			// Each expect triggers only one full rebuild, because it is recorded below; an empty
			// expect never forces one.
			bool needsFullRebuild = this.Egv_PlanList.RowCount != rowCount
				|| (!(expect0 == "") && !this.dictionary_3.ContainsKey(expect0));
			if (needsFullRebuild)
			{
				Class1.smethod_398(this.Egv_PlanList, rowCount, this.Ckb_BetsSort.Checked);
				if (!(expect0 == ""))
				{
					this.dictionary_3[expect0] = expect0;
				}
			}
			else
			{
				Class1.smethod_397(this.Egv_PlanList, rowCount);
			}
			this.Egv_PlanList.Invalidate();
			this.Egv_PlanList.Update();
		}

		/// <summary>Runs BuildPlanView synchronously and assigns its PlanViewList +
		/// ExpectBackColorDic onto autoBets.</summary>
		/// <param name="autoBets_0">AutoBets to recompute.</param>
		private void ComputePlanView(ConfigurationStatus.AutoBets autoBets_0)
		{
			List<ConfigurationStatus.SCPlan> tmpView;
			Dictionary<string, Color> tmpColor;
			BuildPlanView(autoBets_0.PlanList, this.Ckb_BetsSort.Checked, out tmpView, out tmpColor);
			autoBets_0.PlanViewList = tmpView;
			autoBets_0.ExpectBackColorDic = tmpColor;
		}

		/// <summary>Groups the plans by current expect, builds the view list through
		/// method_74 and assigns alternating background colors per expect.</summary>
		/// <param name="planList">Source plan list.</param>
		/// <param name="betsSort">True if user picked newest-first sort mode.</param>
		/// <param name="viewList">Out: view list for the grid, reversed when sorted.</param>
		/// <param name="colorDic">Out: background color per expect.</param>
		private void BuildPlanView(
			List<ConfigurationStatus.SCPlan> planList,
			bool betsSort,
			out List<ConfigurationStatus.SCPlan> viewList,
			out Dictionary<string, Color> colorDic
		)
		{
			Dictionary<string, Color> tmpColorDic = new Dictionary<string, Color>();
			colorDic = tmpColorDic;
			List<string> list = new List<string>();
			List<ConfigurationStatus.SCPlan> tmpView = new List<ConfigurationStatus.SCPlan>();
			Dictionary<string, List<ConfigurationStatus.SCPlan>> dictionary = new Dictionary<string, List<ConfigurationStatus.SCPlan>>();
			foreach (ConfigurationStatus.SCPlan plan in planList)
			{
				string currentExpect = plan.CurrentExpect;
				// Plans with the same CurrentExpect are grouped even when not adjacent. The list
				// records first-appearance order for the colouring below.
				if (!dictionary.ContainsKey(currentExpect))
				{
					dictionary[currentExpect] = new List<ConfigurationStatus.SCPlan>{plan};
					list.Add(currentExpect);
				}
				else
				{
					dictionary[currentExpect].Add(plan);
				}
			}
			ConfigurationStatus.BetsFNTotal betsFNTotal = new ConfigurationStatus.BetsFNTotal();
			// Each plan is fed to method_74 with all plans of its expect next to each other,
			// sharing one BetsFNTotal across the whole build.
			foreach (string key in dictionary.Keys)
			{
				List<ConfigurationStatus.SCPlan> list2 = dictionary[key];
				foreach (ConfigurationStatus.SCPlan plan in list2)
				{
					this.method_74(plan, tmpView, betsFNTotal);
				}
			}
			List<Color> list4 = new List<Color>();
			list4.Add(Class11.color_13);
			list4.Add(Class11.color_14);
			list4.Add(Class11.color_15);
			List<Color> backgroundColorList = list4;
			int num = 0;
			// Colours are assigned from the last distinct expect backwards, so the most recently
			// added expect always gets color_13, then color_14, color_15, and the cycle repeats.
			// With 4 expects, index 3 gets color_13 and index 0 wraps back to color_13.
			for (int i = list.Count - 1; i >= 0; i--)
			{
				int num2 = num++ % backgroundColorList.Count;
				Color value = backgroundColorList[num2];
				tmpColorDic[list[i]] = value;
			}
			if (betsSort)
			{
				tmpView.Reverse();
			}
			viewList = tmpView;
		}

		// is the current drawing a VS-family one whose prizes keep full precision?
		private static bool VsFullPrecision
		{
			get
			{
				String b = AppInfo.Biaoshi;
				return b == "VALVOLIA" || b == "TORDALIX" || b == "LORNETIX";
			}
		}
		// 3-decimal floor; VS drawings pass through unchanged.
		private static double TruncPrize3(double v)
		{
			// Truncates toward zero, so negatives move up: 1.23456 becomes 1.234 and -1.23456
			// becomes -1.234.
			return VsFullPrecision ? v : Math.Truncate(v * 1000.0) / 1000.0;
		}

		// 4-decimal floor; VS drawings pass through unchanged.
		private static double TruncPrize4(double v)
		{
			return VsFullPrecision ? v : Math.Truncate(v * 10000.0) / 10000.0;
		}

		// Payout of one bet, prize * times: truncated at 3 decimals in TORDALIX only;
		// other drawings keep the full product.
		private static double PerBetPayout(double prizePerUnit, double times)
		{
			double gain = prizePerUnit * times;
			// Truncates to 3 decimals: prize 1.9583 × 3 = 5.8749 gives 5.874. Floating-point error
			// in the product can occasionally drop one more thousandth.
			return AppInfo.Biaoshi == "TORDALIX" ? Math.Truncate(gain * 1000.0) / 1000.0 : gain;
		}

		// Forwards to FeePolicy.TdylFee.
		private double tdylFee(double bet, double gain)
		{
			return FeePolicy.TdylFee(bet, gain);
		}

		// Forwards to FeePolicy.YdylFee with the current dual mode type.
		private double ydylFee(double bet, double gain)
		{
			return FeePolicy.YdylFee(bet, gain, Class11.ptbase_0.DualModeType);
		}

		// Parses a comma-separated list of failed sub-index positions.
		// Returns the positions as a HashSet<int>, or null when there are none.
		internal static HashSet<int> ParseFailedSubIndices(string failuresCsv)
		{
			// Returns null for both empty input and input with no parseable integer, so callers
			// test for null rather than for an empty set. Duplicates collapse and non-numeric
			// tokens are skipped.
			if (string.IsNullOrEmpty(failuresCsv)) return null;
			var set = new HashSet<int>();
			foreach (string tok in failuresCsv.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int x;
				if (int.TryParse(tok.Trim(), out x)) set.Add(x);
			}
			return set.Count > 0 ? set : null;
		}

	}
}
