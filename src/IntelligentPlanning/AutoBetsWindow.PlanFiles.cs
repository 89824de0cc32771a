/*
 * Loads and saves each set's plan records as text files, settles waiting plans against opened draw
 * data, and after each settlement pass applies the set-level reset and stop rules; the rest are
 * form event handlers plus play-list and scheme setup helpers. LoadPlanFiles fills dictionary_1
 * from files in BetsPlanListPath, keyed by file name, and SavePlanFiles writes dictionary_1 back
 * with one line per plan. SettlePlans walks every set, calls SettlePlan for each waiting plan,
 * then runs the ZHFN, ZTYLHT, FNZJ, DQYLHT, DFNYLHT, BD, trimming and GBQKCK checks in that order.
 * SettlePlan writes each plan's gain and stake and adds them into the last plan's per-scheme
 * dictionaries, which the DFNYLHT check later reads.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using System.Xml;

namespace IntelligentPlanning
{
	public partial class AutoBetsWindow : Form
	{
		/// <summary>
		/// Rebuilds sets in dictionary_1 from the .txt files under BetsPlanListPath whose names
		/// contain the marker string. Entries are replaced by file name, so a set with no file
		/// keeps whatever dictionary_1 already held for it. A missing directory leaves dictionary_1
		/// unchanged.
		/// </summary>
		private void LoadPlanFiles()
		{
			// The configuration is initialised before any plan line is read.
			if (Class11.configurationStatus_0.Lottery == null)
			{
				this.InitConfiguration();
			}
			string betsPlanListPath = this.BetsPlanListPath;
			bool noDirectory = !Directory.Exists(betsPlanListPath);
			if (!noDirectory)
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(betsPlanListPath);
				FileInfo[] files = directoryInfo.GetFiles("*.txt");
				FileInfo[] planFiles = files;
				for (int i = 0; i < planFiles.Length; i++)
				{
					FileInfo fileInfo = planFiles[i];
					string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(fileInfo.FullName);
					// Files whose names lack the marker string are skipped. The file name without
					// extension becomes both the AutoBets name and its dictionary key.
					bool notBetsFile = !fileNameWithoutExtension.Contains("投注");
					if (notBetsFile)
					{
						continue;
					}
					ConfigurationStatus.AutoBets autoBets = new ConfigurationStatus.AutoBets(fileNameWithoutExtension);
					// Each line holds one plan, and blank lines are ignored.
					List<string> lines = Class1.smethod_41(fileInfo.FullName);
					foreach (string line in lines)
					{
						// A line that throws while being read or parsed is dropped silently, so
						// one bad line does not stop the rest of the file from loading.
						try
						{
							bool notEmpty = line != "";
							if (notEmpty)
							{
								// Lines are read through smethod_209 with the same FNEncryptKey
								// that SavePlanFiles passes to smethod_208, so both sides must use
								// the same key.
								string charStr = Class1.smethod_209(line, Class11.scaccountData_0.Configuration.FNEncryptKey);
								ConfigurationStatus.SCPlan plan = new ConfigurationStatus.SCPlan();
								plan.LoadPlanListData = charStr;
								// Plans whose parsed data leave LotteryName null are not added to
								// the set.
								bool hasLottery = plan.LotteryName != null;
								if (hasLottery)
								{
									// The stake of a settled plan is not in the record; it is
									// counted again from its numbers and multipliers, as SettlePlan does.
									if (!plan.CheckPlanIsWait())
									{
										List<ConfigurationStatus.SCPlan> views = new List<ConfigurationStatus.SCPlan>();
										this.method_74(plan, views, null);
										// Example: if method_74 fills views with two entries whose
										// FNAutoTotalMoney values are 2 and 4, the stored
										// TotalMoney becomes 6.
										plan.TotalMoney = views.Sum((ConfigurationStatus.SCPlan t) => t.FNAutoTotalMoney);
									}
									autoBets.PlanList.Add(plan);
								}
							}
						}
						catch
						{
						}
					}
					// Assigning by key overwrites any set already in memory under the same name,
					// including its in-memory plans.
					this.dictionary_1[fileNameWithoutExtension] = autoBets;
				}
			}
		}

		/// <summary>
		/// Writes each set in dictionary_1 to BetsPlanListPath + Name + ".txt", one line per plan
		/// in PlanList order, each line passed through smethod_208. By default only sets with
		/// PlanRun true are written; saveAll also writes sets that are not running.
		/// </summary>
		private void SavePlanFiles(bool saveAll = false)
		{
			string betsPlanListPath = this.BetsPlanListPath;
			Class1.smethod_129(betsPlanListPath);
			Dictionary<string, ConfigurationStatus.AutoBets>.KeyCollection keys = this.dictionary_1.Keys;
			foreach (string name in keys)
			{
				ConfigurationStatus.AutoBets autoBets = this.dictionary_1[name];
				if (!saveAll && !autoBets.PlanRun)
				{
					continue;
				}
				// The path is built by plain concatenation, so BetsPlanListPath must already end
				// with a separator. The file name comes from autoBets.Name rather than the
				// dictionary key, so the two must match for LoadPlanFiles to map the file back to
				// the same key.
				string path = betsPlanListPath + autoBets.Name + ".txt";
				List<string> lines = new List<string>();
				foreach (ConfigurationStatus.SCPlan plan in autoBets.PlanList)
				{
					string text = plan.LoadPlanListData;
					text = Class1.smethod_208(text, Class11.scaccountData_0.Configuration.FNEncryptKey);
					lines.Add(text);
				}
				Class1.smethod_47(path, lines);
			}
		}

		/// <summary>
		/// Runs one settlement pass over every set, and only when CheckLoginStatus1(false) is true.
		/// For each set it settles the waiting plans, then evaluates the rules in a fixed order. A
		/// GBQKCK or BDQKCK hit ends the set loop early, and the current set is reset after the
		/// loop.
		/// </summary>
		private void SettlePlans()
		{
			if (this.CheckLoginStatus1(false))
			{
				// totalGain is written only by the GBQKCK check, so when stopByGBQKCK is set it
				// holds the gain of the set that stopped the loop.
				double totalGain = 0.0;
				bool stopByGBQKCK = false;
				bool stopByBD = false;
				List<string> autoBetsNames = Class1.smethod_187<ConfigurationStatus.AutoBets>(this.dictionary_1);
				foreach (string autoBetsName in autoBetsNames)
				{
					ConfigurationStatus.AutoBets autoBets = this.dictionary_1[autoBetsName];
					// Per-pass counters are zeroed here, before SettlePlan adds this pass's hits
					// and period gain to them.
					autoBets.LastExpectFNZJCount = 0;
					autoBets.double_0 = 0.0;
					for (int i = 0; i < autoBets.PlanList.Count; i++)
					{
						ConfigurationStatus.SCPlan plan = autoBets.PlanList[i];
						string fNName = plan.FNName;
						// A plan whose FNName is null or missing from BetsSchemeDic is settled
						// with a null scheme.
						ConfigurationStatus.BetsScheme betsScheme = fNName == null || !autoBets.BetsSchemeDic.ContainsKey(fNName) ? null : autoBets.BetsSchemeDic[fNName];
						bool notWaiting = !plan.CheckPlanIsWait();
						if (!notWaiting)
						{
							// A plan counts toward CountAutoTimes only if SettlePlan returned true
							// and the plan then fails both the not-open and the TXFFCCH string
							// checks. A false return, such as no code yet, a deferral or retries
							// remaining, leaves the plan waiting for the next pass.
							bool notSettled = !this.SettlePlan(autoBets, betsScheme, plan, false) || plan.CheckPlanStringIsNoOpen() || plan.CheckPlanStringIsTXFFCCH();
							if (!notSettled)
							{
								autoBets.CountAutoTimes(plan);
							}
						}
					}
					// Each ZHFN parent is counted at most once per newest period. ExpectCountDic
					// flags the period once it has been counted, and dictionary_0 holds the number
					// of winning child plans that SettlePlan recorded for that period.
					List<string> zhfnNames = Class1.smethod_187<ConfigurationStatus.BetsScheme>(autoBets.BetsZHFNSchemeDic);
					foreach (string zhfnName in zhfnNames)
					{
						ConfigurationStatus.BetsScheme zhfnScheme = autoBets.BetsZHFNSchemeDic[zhfnName];
						bool isNull = zhfnScheme == null;
						if (!isNull)
						{
							string firstExpect = this.GetOpenDataFirstExpectString;
							bool counted;
							// TryGetValue leaves counted false when the period has no flag yet.
							zhfnScheme.ExpectCountDic.TryGetValue(firstExpect, out counted);
							bool toCount = zhfnScheme.dictionary_0.ContainsKey(firstExpect) && !counted;
							if (toCount)
							{
								zhfnScheme.ExpectCountDic[firstExpect] = true;
								int winCount = zhfnScheme.dictionary_0[firstExpect];
								// Example: if GetZHFNZJList returns {2,3} and two children won,
								// LastExpectFNZJCount goes up by one and CountAutoTimes is told
								// the scheme won.
								List<int> zhfnWinList = zhfnScheme.SchemeInfo.fnbase_0.GetZHFNZJList(zhfnScheme);
								bool isWin = zhfnWinList.Contains(winCount);
								bool hit = zhfnWinList.Contains(winCount);
								if (hit)
								{
									autoBets.LastExpectFNZJCount++;
								}
								zhfnScheme.CountAutoTimes(autoBets, isWin);
								// If BetsZHFNSchemeDic is empty after CountAutoTimes, the
								// remaining names are skipped.
								bool noneLeft = autoBets.BetsZHFNSchemeDic.Count == 0;
								if (noneLeft)
								{
									break;
								}
							}
						}
					}
					// YLHTMain runs for each scheme in BetsSchemeDic that is not a ZHFN child,
					// then for each ZHFN parent, so children are covered only through their
					// parent.
					List<string> schemeNames = Class1.smethod_187<ConfigurationStatus.BetsScheme>(autoBets.BetsSchemeDic);
					foreach (string schemeName in schemeNames)
					{
						ConfigurationStatus.BetsScheme scheme = autoBets.BetsSchemeDic[schemeName];
						bool isOwnScheme = !scheme.IsZHFNChildren;
						if (isOwnScheme)
						{
							autoBets.YLHTMain(scheme, schemeName);
						}
					}
					List<string> zhfnSchemeNames = Class1.smethod_187<ConfigurationStatus.BetsScheme>(autoBets.BetsZHFNSchemeDic);
					foreach (string zhfnSchemeName in zhfnSchemeNames)
					{
						ConfigurationStatus.BetsScheme zhfnSchemeItem = autoBets.BetsZHFNSchemeDic[zhfnSchemeName];
						autoBets.YLHTMain(zhfnSchemeItem, zhfnSchemeName);
					}
					// Compares the set's whole gain, rounded to three decimals, with
					// NextZTYLHTGain. A profit target is reached when gain and the configured
					// money are both non-negative and gain >= next; a loss target is reached when
					// both are negative and |gain| >= |next|. Example: with money -100 and next
					// -100, a gain of -120.5 is reached and -80 is not.
					bool hasZTYLHT = Class1.smethod_182(autoBets.string_2);
					if (hasZTYLHT)
					{
						double ztylhtmoney = autoBets.GetZTYLHTMoney;
						// Formatting with "0.000" and parsing back rounds to three decimals, so
						// 12.34567 becomes 12.346.
						double gain = double.Parse(autoBets.Gain(Class11.bool_19).ToString("0.000"));
						bool reached = false;
						double nextGain = double.Parse(autoBets.NextZTYLHTGain.ToString("0.000"));
						bool profitReached = gain >= 0.0 && ztylhtmoney >= 0.0 && gain >= nextGain;
						if (profitReached)
						{
							reached = true;
						}
						bool lossReached = gain < 0.0 && ztylhtmoney < 0.0 && Math.Abs(gain) >= Math.Abs(nextGain);
						if (lossReached)
						{
							reached = true;
						}
						bool resetZT = reached;
						if (resetZT)
						{
							// On a hit, method_1 runs, the reached gain is stored as
							// ZTYLHTGainSave and int_0 counts the hit.
							autoBets.method_1();
							autoBets.ZTYLHTGainSave = gain;
							autoBets.int_0++;
						}
						else
						{
							// The ZTCJHT check runs only when ZTYLHT was not reached this pass,
							// string_3 passes smethod_182 and the Ckb_ZTCJHT box is checked.
							bool checkZTCJHT = Class1.smethod_182(autoBets.string_3) && Ckb_ZTCJHT.Checked;
							if (checkZTCJHT)
							{
								double ztcjhtmoney = autoBets.GetZTCJHTMoney;
								// The distance is |nextGain - gain| whichever sign nextGain has.
								// Example: next 100 and gain 40 give 60, and with a ZTCJHT money
								// of 50 that runs method_1, zeroes ZTYLHTGainSave and increments
								// int_1.
								double difference = 0.0;
								bool nextPositive = nextGain >= 0.0;
								if (nextPositive)
								{
									difference = Math.Abs(nextGain - gain);
								}
								else
								{
									difference = Math.Abs(gain - nextGain);
								}
								bool differenceReached = difference >= ztcjhtmoney;
								if (differenceReached)
								{
									autoBets.method_1();
									autoBets.ZTYLHTGainSave = 0.0;
									autoBets.int_1++;
								}
							}
						}
					}
					// Fires only when List_0 contains this pass's LastExpectFNZJCount exactly; for
					// example, a list of {3} fires on 3 hits but not on 4.
					bool fnzjReached = autoBets.List_0 != null && autoBets.List_0.Contains(autoBets.LastExpectFNZJCount);
					if (fnzjReached)
					{
						autoBets.method_1();
						autoBets.int_2++;
					}
					// double_0 is the newest-period gain that SettlePlan added this pass, counting
					// only plans whose method_0 result matches Class11.bool_19. Any limit with the
					// same sign and a magnitude no larger than that gain fires. Example: a gain of
					// 55 against {-30, 50} fires on 50, while -20 against the same list does not.
					bool hasDQYLHT = autoBets.DQYLHTMoneyList.Count > 0;
					if (hasDQYLHT)
					{
						bool dqReached = false;
						double expectGain = autoBets.double_0;
						foreach (double limit in autoBets.DQYLHTMoneyList)
						{
							bool bothPositive = expectGain >= 0.0 && limit >= 0.0;
							if (bothPositive)
							{
								double profitLimit = limit;
								bool profitHit = expectGain >= profitLimit;
								if (profitHit)
								{
									dqReached = true;
									break;
								}
							}
							bool bothNegative = expectGain < 0.0 && limit < 0.0;
							if (bothNegative)
							{
								double lossLimit = limit;
								bool lossHit = Math.Abs(expectGain) >= Math.Abs(lossLimit);
								if (lossHit)
								{
									dqReached = true;
									break;
								}
							}
						}
						bool resetDQ = dqReached;
						if (resetDQ)
						{
							autoBets.method_1();
							autoBets.int_6++;
						}
					}
					// Per-scheme gains come from the last plan's dictionary for the current mode.
					// Gains of ZHFN children are summed under their ParentFNName, and each
					// resulting name is checked against its own NextDFNYLHTGain. Example: children
					// with gains 10 and -3 give their parent a total of 7.
					bool hasDFNYLHT = Class1.smethod_182(autoBets.DFNYLHTMoney);
					if (hasDFNYLHT)
					{
						Dictionary<string, double> gainDic = Class11.bool_19 ? autoBets.GetLastPlan.dictionary_1 : autoBets.GetLastPlan.dictionary_0;
						Dictionary<string, double> dictionary = new Dictionary<string, double>();
						foreach (string fnKey in autoBets.BetsSchemeDic.Keys)
						{
							ConfigurationStatus.BetsScheme fnScheme = autoBets.BetsSchemeDic[fnKey];
							// A scheme with no entry in the gain dictionary counts as 0.
							double fnGain = gainDic.ContainsKey(fnKey) ? gainDic[fnKey] : 0.0;
							if (fnScheme.IsZHFNChildren)
							{
								string parentFNName = fnScheme.ParentFNName;
								if (!dictionary.ContainsKey(parentFNName))
								{
									dictionary[parentFNName] = fnGain;
								}
								else
								{
									dictionary[parentFNName] += fnGain;
								}
							}
							else
							{
								dictionary[fnKey] = fnGain;
							}
						}
						foreach (string fnKey2 in dictionary.Keys)
						{
							bool dfnReached = false;
							// Uses the same sign rule as DQYLHT, but per name: the total and
							// GetDFNYLHTMoney must share a sign, and the total must reach
							// NextDFNYLHTGain in magnitude.
							double dfnylhtmoney = autoBets.GetDFNYLHTMoney;
							double fnTotal = dictionary[fnKey2];
							bool fnPositive = fnTotal >= 0.0 && dfnylhtmoney >= 0.0;
							if (fnPositive)
							{
								double nextProfit = autoBets.NextDFNYLHTGain(fnKey2);
								bool profitHit2 = fnTotal >= nextProfit;
								if (profitHit2)
								{
									dfnReached = true;
								}
							}
							bool fnNegative = fnTotal < 0.0 && dfnylhtmoney < 0.0;
							if (fnNegative)
							{
								double nextLoss = autoBets.NextDFNYLHTGain(fnKey2);
								bool lossHit2 = Math.Abs(fnTotal) >= Math.Abs(nextLoss);
								if (lossHit2)
								{
									dfnReached = true;
								}
							}
							bool resetDFN = dfnReached;
							if (resetDFN)
							{
								// A hit runs method_0 for that name only, records the total in
								// DFNYLHTGainSaveDic and increments DFNYLHTCount.
								autoBets.method_0(fnKey2);
								autoBets.DFNYLHTGainSaveDic[fnKey2] = fnTotal;
								autoBets.DFNYLHTCount++;
							}
						}
					}
					// Looks for IsBD first on any non-child scheme, then on any ZHFN parent.
					// BDQKCK takes precedence: it flags a stop and leaves the set loop before
					// trimming and GBQKCK run. Otherwise BDHT runs method_1 and increments int_7.
					bool checkBD = autoBets.BDHT || autoBets.BDQKCK;
					if (checkBD)
					{
						bool hasBD = false;
						List<string> bdSchemeNames = Class1.smethod_187<ConfigurationStatus.BetsScheme>(autoBets.BetsSchemeDic);
						foreach (string bdSchemeName in bdSchemeNames)
						{
							ConfigurationStatus.BetsScheme bdScheme = autoBets.BetsSchemeDic[bdSchemeName];
							bool isBDScheme = !bdScheme.IsZHFNChildren && bdScheme.IsBD;
							if (isBDScheme)
							{
								hasBD = true;
								break;
							}
						}
						bool noBD = !hasBD;
						if (noBD)
						{
							List<string> bdZHFNNames = Class1.smethod_187<ConfigurationStatus.BetsScheme>(autoBets.BetsZHFNSchemeDic);
							foreach (string bdZHFNName in bdZHFNNames)
							{
								ConfigurationStatus.BetsScheme bdZHFNScheme = autoBets.BetsZHFNSchemeDic[bdZHFNName];
								bool isBD = bdZHFNScheme.IsBD;
								if (isBD)
								{
									hasBD = true;
									break;
								}
							}
						}
						bool bdReached = hasBD;
						if (bdReached)
						{
							bool bDQKCK = autoBets.BDQKCK;
							if (bDQKCK)
							{
								stopByBD = true;
								break;
							}
							bool bDHT = autoBets.BDHT;
							if (bDHT)
							{
								autoBets.method_1();
								autoBets.int_7++;
							}
						}
					}
					// Walks PlanList from the end and counts distinct CurrentExpect values. Once
					// more than Nm_DeleteExpect periods have been seen, every plan reached after
					// that point is removed, even one whose period was already seen. Example:
					// keeping 2 with periods 5,5,4,3,3 read from the end removes both plans of
					// period 3. Removing at j while counting down keeps the indices still to be
					// visited valid.
					bool @checked = Ckb_DeleteExpect.Checked;
					if (@checked)
					{
						int keepExpectCount = Convert.ToInt32(Nm_DeleteExpect.Value);
						List<string> expects = new List<string>();
						for (int j = autoBets.PlanList.Count - 1; j >= 0; j--)
						{
							string currentExpect = autoBets.PlanList[j].CurrentExpect;
							bool isNewExpect = !expects.Contains(currentExpect);
							if (isNewExpect)
							{
								expects.Add(currentExpect);
							}
							bool tooMany = expects.Count > keepExpectCount;
							if (tooMany)
							{
								autoBets.PlanList.RemoveAt(j);
							}
						}
					}
					// Uses the set's whole Gain for the current mode with the same sign rule. The
					// first hit ends both the limit loop and the set loop, so later sets are not
					// processed in this pass.
					if (autoBets.GBQKCKMoneyList.Count > 0)
					{
						totalGain = autoBets.Gain(Class11.bool_19);
						foreach (double stopMoney in autoBets.GBQKCKMoneyList)
						{
							bool stopPositive = totalGain >= 0.0 && stopMoney >= 0.0;
							double stopLimit;
							if (stopPositive)
							{
								stopLimit = stopMoney;
								bool stopProfitHit = totalGain >= stopLimit;
								if (stopProfitHit)
								{
									stopByGBQKCK = true;
									break;
								}
							}
							bool stopNegative = totalGain < 0.0 && stopMoney < 0.0;
							if (stopNegative)
							{
								stopLimit = stopMoney;
								bool stopLossHit = Math.Abs(totalGain) >= Math.Abs(stopLimit);
								if (stopLossHit)
								{
									stopByGBQKCK = true;
									break;
								}
							}
						}
						if (stopByGBQKCK)
						{
							break;
						}
					}
				}
				// The stop resets the set returned by GetAutoBets(""), not necessarily the one that
				// hit the limit. bool_3 is set around the reset and cleared afterwards.
				bool resetAll = stopByGBQKCK || stopByBD;
				if (resetAll)
				{
					ConfigurationStatus.AutoBets currentAutoBets = this.GetAutoBets("");
					currentAutoBets.bool_3 = true;
					currentAutoBets.DefaultOption(true);
					currentAutoBets.PlanList.Clear();
					currentAutoBets.PlanViewList.Clear();
					bool saveGain = stopByGBQKCK;
					if (saveGain)
					{
						// Only a GBQKCK stop saves totalGain and increments int_4; a BD stop only
						// runs DefaultOption and clears the lists.
						currentAutoBets.GBQKCKGainSave = totalGain;
						currentAutoBets.int_4++;
					}
					currentAutoBets.bool_3 = false;
				}
			}
		}

		/// <summary>
		/// Returns true once the plan has a final result and false while it should stay waiting.
		/// CurrentExpect is the same in every iteration. With no code, the loop either breaks
		/// because the newest opened period sorts after CurrentExpect, or runs through the
		/// remaining cycles. If CurrentCycle already exceeds Cycle, the loop body never runs and
		/// false is returned.
		/// </summary>
		private bool SettlePlan(ConfigurationStatus.AutoBets autoBets, ConfigurationStatus.BetsScheme betsScheme, ConfigurationStatus.SCPlan plan, bool force)
		{
			ConfigurationStatus.SCPlan lastPlan = autoBets.GetLastPlan;
			int cycle = plan.CurrentCycle;
			for (; cycle <= plan.Cycle; cycle++)
			{
				string currentExpect = plan.CurrentExpect;
				ConfigurationStatus.OpenData openDataByExpect = this.GetOpenDataByExpect(currentExpect, null);
				string code = (openDataByExpect == null) ? "" : openDataByExpect.Code;
				bool notTXFFCCH = !this.CheckTXFFCIsCH(currentExpect, null);
				if (notTXFFCCH)
				{
					bool noCode = code == "";
					if (noCode)
					{
						// With no opened data at all, the plan stays waiting.
						if (this.GetOpenDataFirstExpect == null)
						{
							return false;
						}
						// string.Compare orders periods as text, so period strings must share
						// length and format; for example, "1002" sorts after "0999".
						if (string.Compare(this.GetOpenDataFirstExpect.Expect, currentExpect) > 0)
						{
							break;
						}
						continue;
					}
					// smethod_295 receives the scheme, which may be null, together with the plan
					// and the opened numbers. method_74 then fills list from the plan, and the
					// entries' Gain and FNAutoTotalMoney are summed.
					Class1.smethod_295(betsScheme, plan, openDataByExpect.CodeList);
					List<ConfigurationStatus.SCPlan> list = new List<ConfigurationStatus.SCPlan>();
					plan.Code = code;
					this.method_74(plan, list, null);
					double gainSum = 0.0;
					foreach (ConfigurationStatus.SCPlan current in list)
					{
						gainSum += current.Gain;
					}
					double moneySum = 0.0;
					foreach (ConfigurationStatus.SCPlan current2 in list)
					{
						moneySum += current2.FNAutoTotalMoney;
					}
					// When CaptureLog is enabled, a zero stake combined with a non-empty number
					// list defers settlement. SettleDeferCount goes up, the plan returns to
					// WaitLottery and false is returned; after three deferrals the fourth try
					// settles with a stake of 0. An exception from GetPTNumberList counts as
					// having no numbers.
					if (CaptureLog.Enabled && moneySum == 0 && plan.SettleDeferCount < 3)
					{
						bool hasNums = false;
						try
						{
							List<string> numbers = plan.GetPTNumberList(null);
							hasNums = numbers != null && numbers.Count > 0;
						}
						catch { }
						if (hasNums)
						{
							plan.SettleDeferCount++;
							try { TestSkip.Trace(currentExpect, plan.FNName, "延後結算", "money=0但有投注號碼, 第" + plan.SettleDeferCount + "次延後(ZuKeyDic未就緒)"); } catch { }
							plan.State = plan.WaitLottery;
							return false;
						}
					}
					// The defer counter is cleared on every settlement that gets past the deferral
					// check.
					plan.SettleDeferCount = 0;
					// Hit counts and double_0 include only plans of the newest opened period, so
					// settling an older plan that arrives late leaves this pass's counters alone.
					bool isFirstExpect = currentExpect == this.GetOpenDataFirstExpectString;
					if (isFirstExpect)
					{
						string parentFNName = plan.ParentFNName;
						bool hasParent = plan.IsZHFNChildren && autoBets.BetsZHFNSchemeDic.ContainsKey(parentFNName);
						if (hasParent)
						{
							ConfigurationStatus.BetsScheme parentScheme = autoBets.BetsZHFNSchemeDic[parentFNName];
							// The parent's entry is created at 0 before any increment, so even a
							// losing child registers the period for the ZHFN check in SettlePlans.
							bool noExpectEntry = !parentScheme.dictionary_0.ContainsKey(currentExpect);
							if (noExpectEntry)
							{
								parentScheme.dictionary_0[currentExpect] = 0;
							}
						}
						// Cancelled winning plans are not counted. A winning child increments its
						// parent's count for this period, and a winning non-child increments
						// LastExpectFNZJCount directly.
						if (plan.IsWin && !plan.IsCancel)
						{
							if (plan.IsZHFNChildren)
							{
								if (autoBets.BetsZHFNSchemeDic.ContainsKey(parentFNName))
								{
									ConfigurationStatus.BetsScheme winScheme = autoBets.BetsZHFNSchemeDic[parentFNName];
									winScheme.dictionary_0[currentExpect]++;
								}
							}
							else
							{
								autoBets.LastExpectFNZJCount++;
							}
						}
						// Only plans whose method_0("", true) result matches Class11.bool_19 add
						// to double_0, which keeps the DQYLHT figure to one mode. double_0
						// receives the sum before truncation.
						bool isMNBets = Class11.bool_19;
						if (isMNBets)
						{
							bool isMNPlan = plan.method_0("", true);
							if (isMNPlan)
							{
								autoBets.double_0 += gainSum;
							}
						}
						else
						{
							bool isRealPlan = !plan.method_0("", true);
							if (isRealPlan)
							{
								autoBets.double_0 += gainSum;
							}
						}
					}
					// Truncates toward zero at three decimals: 1.23459 becomes 1.234 and -1.23459
					// becomes -1.234.
					gainSum = Math.Truncate(gainSum * 1000.0) / 1000.0;
					plan.Gain = gainSum;
					plan.TotalMoney = moneySum;
					// The logging and TestSkip calls each sit in an empty catch, so a failure
					// there never stops settlement.
					try
					{
						CaptureLog.SettleSample(new
						{
							Time = ServerTime.Now.ToString("o"),
							AppInfo.Biaoshi,
							Expect = plan.CurrentExpect,
							plan.Play,
							plan.FNName,
							plan.Gain,
							plan.TotalMoney,
							plan.AutoTotalMode,
							plan.FNAutoGainDic
						});
					}
					catch {}
					try { TestSkip.MarkWon(plan.FNName, plan.AutoTotalMode > 0 ? plan.AutoTotalMode : plan.Gain, plan.IsMNBets); } catch {}
					string fNName = plan.FNName;
					double gain = plan.Gain;
					double totalMoney = plan.TotalMoney;
					// Gain and stake accumulate per FNName on the set's last plan, in dictionary_1
					// and FNMNMoneyDic when method_0 is true and in dictionary_0 and dictionary_2
					// otherwise. The DFNYLHT check reads these totals, and the last plan's
					// formatted strings are then copied onto this plan.
					bool hasLastPlan = lastPlan != null;
					if (hasLastPlan)
					{
						bool isMN = plan.method_0("", true);
						if (isMN)
						{
							bool noMNGain = !lastPlan.dictionary_1.ContainsKey(fNName);
							if (noMNGain)
							{
								lastPlan.dictionary_1[fNName] = gain;
							}
							else
							{
								lastPlan.dictionary_1[fNName] += gain;
							}
							bool noMNMoney = !lastPlan.FNMNMoneyDic.ContainsKey(fNName);
							if (noMNMoney)
							{
								lastPlan.FNMNMoneyDic[fNName] = totalMoney;
							}
							else
							{
								lastPlan.FNMNMoneyDic[fNName] += totalMoney;
							}
						}
						else
						{
							bool noGain = !lastPlan.dictionary_0.ContainsKey(fNName);
							if (noGain)
							{
								lastPlan.dictionary_0[fNName] = gain;
							}
							else
							{
								lastPlan.dictionary_0[fNName] += gain;
							}
							bool noMoney = !lastPlan.dictionary_2.ContainsKey(fNName);
							if (noMoney)
							{
								lastPlan.dictionary_2[fNName] = totalMoney;
							}
							else
							{
								lastPlan.dictionary_2[fNName] += totalMoney;
							}
						}
						plan.FNGainString = lastPlan.FNGainString;
						plan.FNMNGainString = lastPlan.FNMNGainString;
						plan.FNMoneyString = lastPlan.FNMoneyString;
						plan.FNMNMoneyString = lastPlan.FNMNMoneyString;
					}
					return true;
				}
				// In a TXFFC CH period, the plan closes at once with zero gain and money and keeps
				// whatever code was found.
				plan.IsTXFFCCH = true;
				double money = 0.0;
				plan.Gain = 0.0;
				plan.Money = money;
				plan.State = plan.AlreadLottery;
				plan.Code = code;
				return true;
			}
			bool expired = cycle <= plan.Cycle;
			if (!expired)
			{
				return false;
			}
			// Reached only after a break, meaning the period should already have opened but has no
			// code. After the tenth such pass, the plan is closed as not opened with a gain of
			// zero.
			plan.NoOpenRetryCount++;
			bool retryExhausted = plan.NoOpenRetryCount >= 10;
			bool result;
			if (retryExhausted)
			{
				plan.IsNoOpen = true;
				plan.Gain = 0.0;
				plan.State = plan.AlreadLottery;
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		private void Ckb_ClearBetsList_Click(object sender, EventArgs e)
		{
			this.ClearBetsList(true);
		}

		private void Ckb_QSGain_Click(object sender, EventArgs e)
		{
			this.RefreshQSGain(false);
		}

		/// <summary>
		/// Removes the set returned by GetAutoBets("") from dictionary_1 and deletes its file,
		/// after a confirmation prompt unless confirm is false, and returns whether it cleared.
		/// File.Delete ignores a missing file but throws DirectoryNotFoundException for a missing
		/// directory, which is why the directory is checked first.
		/// </summary>
		private bool ClearBetsList(bool confirm = true)
		{
			string text = "";
			ConfigurationStatus.AutoBets autoBets = this.GetAutoBets(text);
			bool clear = !confirm || Class1.smethod_56("是否清空【" + autoBets.Name + "】的投注记录？", true, MessageBoxIcon.Asterisk, "");
			bool result;
			if (clear)
			{
				this.dictionary_1.Remove(autoBets.Name);
				string betsPlanListPath = this.BetsPlanListPath;
				bool directoryExists = Directory.Exists(betsPlanListPath);
				if (directoryExists)
				{
					string filePath = betsPlanListPath + autoBets.Name + ".txt";
					File.Delete(filePath);
				}
				this.method_96(true);
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		private void Ckb_MNBets_CheckedChanged(object sender, EventArgs e)
		{
			// Class11.bool_19 mirrors the checkbox and selects which plans and gain dictionaries
			// the settlement rules use, so the plan view is refreshed right after it changes.
			this.Pnl_BetsInfoMNRight.Enabled = !this.Ckb_MNBets.Checked;
			Class11.bool_19 = this.Ckb_MNBets.Checked;
			this.RefreshPlanView();
		}

		private void Ckb_MN1_CheckedChanged(object sender, EventArgs e)
		{
			this.Txt_MN1.Enabled = this.Ckb_MN1.Checked;
			this.method_106();
		}

		private void Ckb_MN2_CheckedChanged(object sender, EventArgs e)
		{
			this.Txt_MN2.Enabled = this.Ckb_MN2.Checked;
			this.method_106();
		}

		private void Ckb_MN3_CheckedChanged(object sender, EventArgs e)
		{
			this.Txt_MN3.Enabled = this.Ckb_MN3.Checked;
			this.method_106();
		}

		private void Ckb_MN4_CheckedChanged(object sender, EventArgs e)
		{
			this.Txt_MN4.Enabled = this.Ckb_MN4.Checked;
			this.method_106();
		}

		private void method_106()
		{
			// Enabled only when at least one of MN1 and MN3 and at least one of MN2 and MN4 are
			// checked; for example, MN1 with MN4 enables it, while MN1 with MN3 does not.
			this.Cbb_MNBets.Enabled = ((this.Ckb_MN1.Checked || this.Ckb_MN3.Checked) && (this.Ckb_MN2.Checked || this.Ckb_MN4.Checked));
		}

		private void Ckb_PlaySound_CheckedChanged(object sender, EventArgs e)
		{
			Class11.bool_0 = this.Ckb_PlaySound.Checked;
		}

		private void Ckb_SaveLog_CheckedChanged(object sender, EventArgs e)
		{
			Class11.bool_1 = this.Ckb_SaveLog.Checked;
		}

		private void Ckb_BQKJ_CheckedChanged(object sender, EventArgs e)
		{
			Class11.bool_2 = this.Ckb_BQKJ.Checked;
		}

		private void Ckb_MultiDevice_CheckedChanged(object sender, EventArgs e)
		{
			// This static Class11.bool_3 is separate from the AutoBets.bool_3 that SettlePlans
			// sets around a reset.
			Class11.bool_3 = this.Ckb_MultiDevice.Checked;
		}

		private void Rdb_ShareBets_CheckedChanged(object sender, EventArgs e)
		{
			this.Ckb_ShareBetsManage.Enabled = this.Rdb_ShareBets.Checked;
		}

		private void Ckb_ZTYLHT_CheckedChanged(object sender, EventArgs e)
		{
			// The ZTCJHT handler is called with null arguments so its labels follow this box as
			// well; they show only when both boxes are checked.
			bool @checked = this.Ckb_ZTYLHT.Checked;
			this.Lbl_ZTYLHTKey.Visible = (this.Lbl_ZTYLHTValue.Visible = @checked);
			@checked = this.Ckb_ZTYLHT.Checked;
			this.Lbl_ZTYLHTGainKey.Visible = (this.Lbl_ZTYLHTGainValue.Visible = @checked);
			@checked = this.Ckb_ZTYLHT.Checked;
			this.Ckb_ZTCJHT.Visible = (this.Pnl_ZTCJHT.Visible = @checked);
			this.Ckb_ZTCJHT_CheckedChanged(null, null);
		}

		private void Ckb_ZTCJHT_CheckedChanged(object sender, EventArgs e)
		{
			this.Lbl_ZTCJHTKey.Visible = (this.Lbl_ZTCJHTValue.Visible = (this.Ckb_ZTYLHT.Checked && this.Ckb_ZTCJHT.Checked));
		}

		private void Ckb_ZTTimes_CheckedChanged(object sender, EventArgs e)
		{
			this.GetZTTimesInfo();
		}

		private void Nm_ZTTimes_ValueChanged(object sender, EventArgs e)
		{
			this.GetZTTimesInfo();
		}

		private void Cbb_ZTTimes_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.GetZTTimesInfo();
		}

		private void Ckb_FNZJHT_CheckedChanged(object sender, EventArgs e)
		{
			this.Lbl_FNZJHTKey.Visible = (this.Lbl_FNZJHTValue.Visible = this.Ckb_FNZJHT.Checked);
		}

		private void Ckb_GBQKCK_CheckedChanged(object sender, EventArgs e)
		{
			bool @checked = this.Ckb_GBQKCK.Checked;
			this.Lbl_GBQKCKKey.Visible = (this.Lbl_GBQKCKValue.Visible = @checked);
			@checked = this.Ckb_GBQKCK.Checked;
			this.Lbl_GBQKCKGainKey.Visible = (this.Lbl_GBQKCKGainValue.Visible = @checked);
		}

		private void Ckb_DFNYLHT_CheckedChanged(object sender, EventArgs e)
		{
			this.Lbl_DFNYLHTKey.Visible = (this.Lbl_DFNYLHTValue.Visible = this.Ckb_DFNYLHT.Checked);
		}

		private void Ckb_DQYLHT_CheckedChanged(object sender, EventArgs e)
		{
			this.Lbl_DQYLHTKey.Visible = (this.Lbl_DQYLHTValue.Visible = this.Ckb_DQYLHT.Checked);
		}

		private void Ckb_BDHT_CheckedChanged(object sender, EventArgs e)
		{
			this.Lbl_BDHTKey.Visible = (this.Lbl_BDHTValue.Visible = this.Ckb_BDHT.Checked);
		}

		/// <summary>
		/// Rebuilds Class11.dictionary_14, mapping each play type under the lottery's play node to
		/// PlayBase entries read from the child attributes Name, Code and Index. Play types where
		/// smethod_260 holds while IsSkipRX is set, as well as multi-position play types, are left
		/// out entirely. Two plays with fixed names are dropped from every list, and a missing play
		/// node leaves the dictionary empty.
		/// </summary>
		private void method_107()
		{
			Class11.dictionary_14.Clear();
			XmlNode xmlPlayNode = Class11.configurationStatus_0.Lottery.XmlPlayNode;
			bool noPlayNode = xmlPlayNode == null;
			if (!noPlayNode)
			{
				foreach (XmlNode node in xmlPlayNode)
				{
					string playType = Class1.smethod_162(node, "Name", "");
					bool skipRX = Class1.smethod_260(playType) && Class11.ptbase_0.IsSkipRX;
					if (!skipRX)
					{
						if (MultiPositionExpander.IsMultiPositionPlayType(playType))
							continue;
						List<ConfigurationStatus.PlayBase> plays = new List<ConfigurationStatus.PlayBase>();
						foreach (XmlNode xmlNode in node.ChildNodes)
						{
							ConfigurationStatus.PlayBase play = new ConfigurationStatus.PlayBase();
							play.LotGroup = Class11.configurationStatus_0.Lottery.Group;
							play.PlayType = playType;
							play.PlayName = Class1.smethod_162(xmlNode, "Name", "");
							play.CodeCount = Class1.smethod_164(xmlNode, "Code", 0);
							play.IndexList = Class1.smethod_88(Class1.smethod_162(xmlNode, "Index", ""), ",");
							bool excluded = play.PlayName.Equals("斗牛大小单双") || play.PlayName.Equals("牛牛梭哈");
							if (!excluded)
							{
								plays.Add(play);
							}
						}
						Class11.dictionary_14[playType] = plays;
					}
				}
				// The condition holds only when Group is GPPK10, and only then is dictionary_7
				// reset to two entries built by smethod_75 from "3-19" and "6-27".
				bool isPK10 = Class11.configurationStatus_0.Lottery.Group != ConfigurationStatus.LotteryGroup.None && Class11.configurationStatus_0.Lottery.Group != ConfigurationStatus.LotteryGroup.GP11X5 && Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10;
				if (isPK10)
				{
					Class11.dictionary_7.Clear();
					Class11.dictionary_7["和值2"] = Class1.smethod_75("3-19");
					Class11.dictionary_7["和值3"] = Class1.smethod_75("6-27");
				}
			}
		}

		/// <summary>
		/// Reads the settings control that matches scheme.FNCHType and stores its value in
		/// scheme.fnbase_0. A null value leaves fnbase_0 unchanged, and a type with no branch
		/// changes nothing. The scheme is passed by ref, but only its field is assigned.
		/// </summary>
		private bool method_108(ref ConfigurationStatus.Scheme scheme)
		{
			string error = "";
			bool isDMLH = scheme.FNCHType == ConfigurationStatus.SchemeCHType.DMLH;
			if (isDMLH)
			{
				ConfigurationStatus.FNDMLH fnDMLH = this.FN_DMLH.GetControlValue(ref error);
				bool hasDMLH = fnDMLH != null;
				if (hasDMLH)
				{
					scheme.fnbase_0 = fnDMLH;
				}
			}
			else
			{
				bool isGJDMLH = scheme.FNCHType == ConfigurationStatus.SchemeCHType.GJDMLH;
				if (isGJDMLH)
				{
					ConfigurationStatus.FNGJDMLH fnGJDMLH = this.FN_GJDMLH.GetControlValue(ref error);
					bool hasGJDMLH = fnGJDMLH != null;
					if (hasGJDMLH)
					{
						scheme.fnbase_0 = fnGJDMLH;
					}
				}
				else
				{
					bool isGJKMTM = scheme.FNCHType == ConfigurationStatus.SchemeCHType.GJKMTM;
					if (isGJKMTM)
					{
						ConfigurationStatus.FNGJKMTM fnGJKMTM = this.FN_GJKMTM.GetControlValue(ref error);
						bool hasGJKMTM = fnGJKMTM != null;
						if (hasGJKMTM)
						{
							scheme.fnbase_0 = fnGJKMTM;
						}
					}
					else
					{
						bool isLRWCH = scheme.FNCHType == ConfigurationStatus.SchemeCHType.LRWCH;
						if (isLRWCH)
						{
							ConfigurationStatus.FNLRWCH fnLRWCH = this.FN_LRWCH.GetControlValue(ref error);
							bool hasLRWCH = fnLRWCH != null;
							if (hasLRWCH)
							{
								scheme.fnbase_0 = fnLRWCH;
							}
						}
						else
						{
							bool isWJJH = scheme.FNCHType == ConfigurationStatus.SchemeCHType.WJJH;
							if (isWJJH)
							{
								ConfigurationStatus.FNWJJH fnWJJH = this.FN_WJJH.GetControlValue(ref error);
								bool hasWJJH = fnWJJH != null;
								if (hasWJJH)
								{
									scheme.fnbase_0 = fnWJJH;
								}
							}
							else
							{
								bool isSJCH = scheme.FNCHType == ConfigurationStatus.SchemeCHType.SJCH;
								if (isSJCH)
								{
									ConfigurationStatus.FNSJCH fnSJCH = this.FN_SJCH.GetControlValue(ref error);
									bool hasSJCH = fnSJCH != null;
									if (hasSJCH)
									{
										scheme.fnbase_0 = fnSJCH;
									}
								}
								else
								{
									bool isYLCH = scheme.FNCHType == ConfigurationStatus.SchemeCHType.YLCH;
									if (isYLCH)
									{
										ConfigurationStatus.FNYLCH fnYLCH = this.FN_YLCH.GetControlValue(ref error);
										bool hasYLCH = fnYLCH != null;
										if (hasYLCH)
										{
											scheme.fnbase_0 = fnYLCH;
										}
									}
									else
									{
										bool isKMTM = scheme.FNCHType == ConfigurationStatus.SchemeCHType.KMTM;
										if (isKMTM)
										{
											ConfigurationStatus.FNKMTM fnKMTM = this.FN_KMTM.GetControlValue(ref error);
											bool hasKMTM = fnKMTM != null;
											if (hasKMTM)
											{
												scheme.fnbase_0 = fnKMTM;
											}
										}
										else
										{
											bool isGDQM = scheme.FNCHType == ConfigurationStatus.SchemeCHType.GDQM;
											if (isGDQM)
											{
												ConfigurationStatus.FNGDQM fnGDQM = this.FN_GDQM.GetControlValue(ref error);
												bool hasGDQM = fnGDQM != null;
												if (hasGDQM)
												{
													scheme.fnbase_0 = fnGDQM;
												}
											}
											else
											{
												bool isLHKMTM = scheme.FNCHType == ConfigurationStatus.SchemeCHType.LHKMTM;
												if (isLHKMTM)
												{
													ConfigurationStatus.FNLHKMTM fnLHKMTM = this.FN_LHKMTM.GetControlValue(ref error);
													bool hasLHKMTM = fnLHKMTM != null;
													if (hasLHKMTM)
													{
														scheme.fnbase_0 = fnLHKMTM;
													}
												}
												else
												{
													bool isCJKMTM = scheme.FNCHType == ConfigurationStatus.SchemeCHType.CJKMTM;
													if (isCJKMTM)
													{
														ConfigurationStatus.FNCJKMTM fnCJKMTM = this.FN_CJKMTM.GetControlValue(ref error);
														bool hasCJKMTM = fnCJKMTM != null;
														if (hasCJKMTM)
														{
															scheme.fnbase_0 = fnCJKMTM;
														}
													}
													else
													{
														bool isZHFNCH = scheme.FNCHType == ConfigurationStatus.SchemeCHType.ZHFNCH;
														if (isZHFNCH)
														{
															ConfigurationStatus.FNZHFNCH fnZHFNCH = this.FN_ZHFNCH.GetControlValue(ref error);
															bool hasZHFNCH = fnZHFNCH != null;
															if (hasZHFNCH)
															{
																scheme.fnbase_0 = fnZHFNCH;
															}
														}
														else
														{
															bool isZHFNLT = scheme.FNCHType == ConfigurationStatus.SchemeCHType.ZHFNLT;
															if (isZHFNLT)
															{
																ConfigurationStatus.FNZHFNLT fnZHFNLT = this.FN_ZHFNLT.GetControlValue(ref error);
																bool hasZHFNLT = fnZHFNLT != null;
																if (hasZHFNLT)
																{
																	scheme.fnbase_0 = fnZHFNLT;
																}
															}
															else
															{
																bool isJKKMTM = scheme.FNCHType == ConfigurationStatus.SchemeCHType.JKKMTM;
																if (isJKKMTM)
																{
																	ConfigurationStatus.FNJKKMTM fnJKKMTM = this.FN_JKKMTM.GetControlValue(ref error);
																	bool hasJKKMTM = fnJKKMTM != null;
																	if (hasJKKMTM)
																	{
																		scheme.fnbase_0 = fnJKKMTM;
																	}
																}
																else
																{
																	bool isZGCH = scheme.FNCHType == ConfigurationStatus.SchemeCHType.ZGCH;
																	if (isZGCH)
																	{
																		ConfigurationStatus.FNZGCH fnZGCH = this.fNZGCHLine.GetControlValue(ref error);
																		bool hasZGCH = fnZGCH != null;
																		if (hasZGCH)
																		{
																			scheme.fnbase_0 = fnZGCH;
																		}
																	}
																	else
																	{
																		bool isZJCH = scheme.FNCHType == ConfigurationStatus.SchemeCHType.ZJCH;
																		if (isZJCH)
																		{
																			ConfigurationStatus.FNBase fnZJCH = this.FN_ZJCH.GetControlValue(ref error);
																			bool hasZJCH = fnZJCH != null;
																			if (hasZJCH)
																			{
																				scheme.fnbase_0 = fnZJCH;
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// Any error text from GetControlValue is shown through smethod_55 and makes the result
			// false; an empty error string gives true even when the control returned null.
			bool hasError = error != "";
			bool result;
			if (hasError)
			{
				Class1.smethod_55(error, true, MessageBoxIcon.Asterisk, "");
				result = false;
			}
			else
			{
				result = true;
			}
			return result;
		}
	}
}
