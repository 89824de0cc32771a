using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace IntelligentPlanning
{
	public partial class ConfigurationStatus
	{
		/// <summary>
		/// 一组自动投注: its plans, the schemes it bets, its stop and restart (回头) settings and
		/// their counters. The window fills the settings before every pass.
		/// </summary>
		public class AutoBets
		{
			public string Name;

			public string LotteryName;

			public string LotteryID;

			public string Expect = "";

			public string ErrorState = "";

			public string PTState = "";

			/// <summary>
			/// 投注方案: the times scheme the set currently runs (switched by 倍投 jumps).
			/// </summary>
			public string TZFNName = "";

			public List<ConfigurationStatus.SCPlan> PlanList = new List<ConfigurationStatus.SCPlan>();

			public List<ConfigurationStatus.SCPlan> PlanViewList = new List<ConfigurationStatus.SCPlan>();

			public Dictionary<string, ConfigurationStatus.BetsScheme> BetsSchemeDic = new Dictionary<string, ConfigurationStatus.BetsScheme>();

			public Dictionary<string, ConfigurationStatus.BetsScheme> BetsZHFNSchemeDic = new Dictionary<string, ConfigurationStatus.BetsScheme>();

			public ConfigurationStatus.ShareBets ShareBetsInfo = new ConfigurationStatus.ShareBets();

			public Dictionary<string, Color> ExpectBackColorDic = new Dictionary<string, Color>();

			/// <summary>
			/// 方案排行: what was sent per draw.
			/// </summary>
			public Dictionary<string, ConfigurationStatus.FNPHRange> dictionary_0 = new Dictionary<string, ConfigurationStatus.FNPHRange>();

			public bool PlanRun = false;

			public bool StartBets = false;

			public bool IsSleepTime = false;

			public bool IsDQ = false;

			public bool IsBetsTime = false;

			public bool IsBetsYes = false;

			public bool IsOutLoop = false;

			public bool IsStopAddFN = false;

			public bool FirstLoad = true;

			public bool IsSelectMN = false;

			public bool IsCombinaBets = false;

			/// <summary>
			/// 失败停投.
			/// </summary>
			public bool bool_0 = false;

			/// <summary>
			/// 断期停投.
			/// </summary>
			public bool bool_1 = false;

			/// <summary>
			/// Set while a 关闭清空重开 reset runs; the reset then keeps the set's counters.
			/// </summary>
			public bool bool_3 = false;

			public int BetsNumber = 0;

			/// <summary>
			/// Seconds to wait before betting a new draw; -1 = no wait.
			/// </summary>
			public int BetsTime = 0;

			public string EndTime = "";

			public ConfigurationStatus.StopBetsType EndType = ConfigurationStatus.StopBetsType.Bets;

			public string ZSBetsMoney1 = "";

			public string ZSBetsMoney2 = "";

			public string MNBetsMoney1 = "";

			public string MNBetsMoney2 = "";

			/// <summary>
			/// 盈利停投 / 亏损停投 limits.
			/// </summary>
			public string string_0 = "";

			public string string_1 = "";

			/// <summary>
			/// 整体盈亏回头 / 整体差额回头 / 方案中奖回头 settings.
			/// </summary>
			public string string_2 = "";

			public string string_3 = "";

			public string string_4 = "";

			public List<double> SLTTMoneyList = new List<double>();

			public List<double> GBQKCKMoneyList = new List<double>();

			public List<double> DQYLHTMoneyList = new List<double>();

			public string DFNYLHTMoney = "";

			public Dictionary<string, double> DFNYLHTGainSaveDic = new Dictionary<string, double>();

			public int DFNYLHTCount = 0;

			public double ZTYLHTGainSave = 0.0;

			/// <summary>
			/// Each scheme's gain at its last 盈利/亏损跳转.
			/// </summary>
			private Dictionary<string, double> ylhtGainSaveDic = new Dictionary<string, double>();

			public double GBQKCKGainSave = 0.0;

			public string MTTZTimeString = "";

			/// <summary>
			/// 每天投注期数 cap; -1 = none.
			/// </summary>
			public int int_5 = -1;

			public Dictionary<string, List<string>> MTTZExpectDic = new Dictionary<string, List<string>>();

			public bool LHBT = false;

			public bool BDHT = false;

			public bool BDQKCK = false;

			public ConfigurationStatus.BetsYKZS YKZS = ConfigurationStatus.BetsYKZS.AppGain;

			/// <summary>
			/// Wins of this pass, and this pass's gain.
			/// </summary>
			public int LastExpectFNZJCount = 0;

			public double double_0 = 0.0;

			/// <summary>
			/// Restart counters: 整体盈亏, 整体差额, 方案中奖, plans bet, 关闭清空重开, -, 单期盈亏, 不中回头.
			/// </summary>
			public int int_0 = 0;

			public int int_1 = 0;

			public int int_2 = 0;

			public int int_3 = 0;

			public int int_4 = 0;

			public int int_6 = 0;

			public int int_7 = 0;

			private int fnphMinFNCount = -1;

			private int fnphMaxFNCount = -1;

			private double fnphMinBetsMoney = -1.0;

			private double fnphMaxBetsMoney = -1.0;

			public AutoBets(string pName = "")
			{
				this.Name = pName;
			}

			public ConfigurationStatus.SCPlan GetLastPlan
			{
				get
				{
					return (this.PlanList.Count == 0) ? null : this.PlanList[this.PlanList.Count - 1];
				}
			}

			public string GetKey
			{
				get
				{
					return this.Name + "-" + this.Expect;
				}
			}

			/// <summary>
			/// Gain of one settled plan when the plan is of the asked kind (simulated or real).
			/// </summary>
			public double PlanGain(bool pIsMN, ConfigurationStatus.SCPlan plan)
			{
				if (plan.IsNull || plan.CheckPlanIsWait() || plan.method_0("", true) != pIsMN)
				{
					return 0.0;
				}
				return plan.Gain;
			}

			public double PlanMoney(bool pIsMN, ConfigurationStatus.SCPlan plan)
			{
				if (plan.IsNull || plan.IsCancel || plan.method_0("", true) != pIsMN)
				{
					return 0.0;
				}
				return plan.TotalMoney;
			}

			public double Gain(bool pIsMN)
			{
				double num = 0.0;
				foreach (ConfigurationStatus.SCPlan plan in this.PlanList)
				{
					num += this.PlanGain(pIsMN, plan);
				}
				return num;
			}

			public double Money(bool pIsMN)
			{
				double num = 0.0;
				foreach (ConfigurationStatus.SCPlan plan in this.PlanList)
				{
					num += this.PlanMoney(pIsMN, plan);
				}
				return num;
			}

			/// <summary>
			/// Real and simulated money, and the number of draws the plans cover.
			/// </summary>
			public void GetPanelTotals(out double pMoney, out double pMNMoney, out int pExpectCount)
			{
				pMoney = this.Money(false);
				pMNMoney = this.Money(true);
				pExpectCount = this.PlanList.Select((ConfigurationStatus.SCPlan t) => t.CurrentExpect).Distinct().Count();
			}

			private List<ConfigurationStatus.SCPlan> SettledPlanList
			{
				get
				{
					return this.PlanList.Where((ConfigurationStatus.SCPlan t) => !t.IsNull && !t.IsCancel && !t.CheckPlanIsWait() && !t.CheckPlanStringIsNoOpen()).ToList();
				}
			}

			public int BetsCount
			{
				get
				{
					return this.SettledPlanList.Count;
				}
			}

			/// <summary>
			/// Longest run of winning (MaxLZ) and losing (MaxLG) settled plans.
			/// </summary>
			public int MaxLZ
			{
				get
				{
					return this.MaxRun(true);
				}
			}

			public int MaxLG
			{
				get
				{
					return this.MaxRun(false);
				}
			}

			private int MaxRun(bool pIsWin)
			{
				int num = 0;
				int result = 0;
				foreach (ConfigurationStatus.SCPlan plan in this.SettledPlanList)
				{
					num = (plan.CheckPlanStringIsWIn() == pIsWin) ? (num + 1) : 0;
					result = Math.Max(result, num);
				}
				return result;
			}

			public int Int32_0
			{
				get
				{
					return this.MaxLZ;
				}
			}

			public int Int32_1
			{
				get
				{
					return this.MaxLG;
				}
			}

			/// <summary>
			/// 准确率 of the settled plans.
			/// </summary>
			public string ZQL
			{
				get
				{
					List<ConfigurationStatus.SCPlan> settledPlanList = this.SettledPlanList;
					if (settledPlanList.Count == 0)
					{
						return "0.00%";
					}
					double num = (double)settledPlanList.Count((ConfigurationStatus.SCPlan t) => t.CheckPlanStringIsWIn()) / (double)settledPlanList.Count;
					return num.ToString("0.00%");
				}
			}

			public List<int> List_0
			{
				get
				{
					return (this.string_4 == "") ? null : Class1.smethod_76(this.string_4);
				}
			}

			public double GetZTYLHTMoney
			{
				get
				{
					return Convert.ToDouble(this.string_2);
				}
			}

			public double GetZTCJHTMoney
			{
				get
				{
					return Convert.ToDouble(this.string_3);
				}
			}

			public double GetDFNYLHTMoney
			{
				get
				{
					return Convert.ToDouble(this.DFNYLHTMoney);
				}
			}

			/// <summary>
			/// The next overall target: the gain at the last restart plus the set amount.
			/// </summary>
			public double NextZTYLHTGain
			{
				get
				{
					double num = Class1.smethod_182(this.string_2) ? this.GetZTYLHTMoney : 0.0;
					return this.ZTYLHTGainSave + num;
				}
			}

			public double NextDFNYLHTGain(string pFNName)
			{
				double num;
				this.DFNYLHTGainSaveDic.TryGetValue(pFNName, out num);
				return num + this.GetDFNYLHTMoney;
			}

			private IEnumerable<ConfigurationStatus.BetsScheme> AllSchemes
			{
				get
				{
					return this.BetsSchemeDic.Values.Concat(this.BetsZHFNSchemeDic.Values);
				}
			}

			private static void RestartScheme(ConfigurationStatus.BetsScheme pScheme)
			{
				pScheme.FNBTIndexDic.Clear();
				pScheme.BetsCodeDic.Clear();
				pScheme.ZuKeyDic.Clear();
				pScheme.ZuKeyIsChange = true;
				pScheme.IsBD = false;
			}

			/// <summary>
			/// 回头 of one scheme: it and its member schemes start their multipliers again.
			/// </summary>
			public void method_0(string pFNName)
			{
				foreach (ConfigurationStatus.BetsScheme scheme in this.AllSchemes)
				{
					if (scheme.FullFNName == pFNName || scheme.ParentFNName == pFNName)
					{
						RestartScheme(scheme);
					}
				}
			}

			/// <summary>
			/// 整体回头: every scheme starts its multipliers again.
			/// </summary>
			public void method_1()
			{
				this.DefaultTimes(false);
			}

			public void DefaultTimes(bool pAll)
			{
				foreach (ConfigurationStatus.BetsScheme scheme in this.AllSchemes)
				{
					RestartScheme(scheme);
					scheme.DefaultTimes(pAll);
				}
			}

			/// <summary>
			/// Clears the run state. pAll also drops the schemes and the restart counters (kept
			/// while bool_3 marks a 关闭清空重开 reset).
			/// </summary>
			public void DefaultOption(bool pAll)
			{
				this.ErrorState = "";
				this.PTState = "";
				this.IsSleepTime = false;
				this.IsDQ = false;
				this.IsBetsTime = false;
				this.IsOutLoop = false;
				this.IsBetsYes = false;
				this.IsStopAddFN = false;
				this.BetsNumber = 0;
				this.EndTime = "";
				this.ZSBetsMoney1 = this.ZSBetsMoney2 = this.MNBetsMoney1 = this.MNBetsMoney2 = "";
				this.string_2 = this.string_3 = this.string_4 = "";
				this.SLTTMoneyList = new List<double>();
				this.GBQKCKMoneyList = new List<double>();
				this.DQYLHTMoneyList = new List<double>();
				this.DFNYLHTMoney = "";
				this.MTTZTimeString = "";
				this.int_5 = -1;
				if (pAll)
				{
					// A pass keeps StartBets: the bet loop tries the period again until it is bet or closed.
					this.StartBets = false;
					this.FirstLoad = true;
					this.TZFNName = "";
					this.BetsSchemeDic.Clear();
					this.BetsZHFNSchemeDic.Clear();
					this.ShareBetsInfo = new ConfigurationStatus.ShareBets();
					this.ZTYLHTGainSave = 0.0;
					this.DFNYLHTGainSaveDic.Clear();
					this.ylhtGainSaveDic.Clear();
					this.MTTZExpectDic.Clear();
					if (!this.bool_3)
					{
						this.int_0 = this.int_1 = this.int_2 = this.int_3 = this.int_4 = this.int_6 = this.int_7 = 0;
						this.DFNYLHTCount = 0;
						this.GBQKCKGainSave = 0.0;
					}
				}
			}

			/// <summary>
			/// Settles the multipliers of the scheme that made the plan.
			/// </summary>
			public void CountAutoTimes(ConfigurationStatus.SCPlan plan)
			{
				ConfigurationStatus.BetsScheme betsScheme;
				if (plan.FNName != null && this.BetsSchemeDic.TryGetValue(plan.FNName, out betsScheme))
				{
					betsScheme.CountAutoTimes(this, plan);
				}
			}

			/// <summary>
			/// 盈利跳转 / 亏损跳转 of one scheme: when the scheme's gain since its last jump reaches
			/// the set amount, all its groups go to the set round of its times scheme.
			/// </summary>
			public void YLHTMain(ConfigurationStatus.BetsScheme pScheme, string pFNName)
			{
				ConfigurationStatus.SCPlan lastPlan = this.GetLastPlan;
				if (pScheme.SchemeInfo == null || lastPlan == null)
				{
					return;
				}
				ConfigurationStatus.FNBase fnbase = pScheme.SchemeInfo.fnbase_0;
				Dictionary<string, double> gainDic = pScheme.IsMNBets ? lastPlan.dictionary_1 : lastPlan.dictionary_0;
				double gain = 0.0;
				foreach (string key in gainDic.Keys)
				{
					if (key == pFNName || (this.BetsSchemeDic.ContainsKey(key) && this.BetsSchemeDic[key].ParentFNName == pFNName))
					{
						gain += gainDic[key];
					}
				}
				double save;
				this.ylhtGainSaveDic.TryGetValue(pFNName, out save);
				gain -= save;
				int id = -1;
				if (fnbase.GetYLHTMoney != "" && gain >= 0.0 && gain >= Convert.ToDouble(fnbase.GetYLHTMoney))
				{
					id = fnbase.YLHTID;
				}
				else if (fnbase.GetKSHTMoney != "" && gain < 0.0 && Math.Abs(gain) >= Convert.ToDouble(fnbase.GetKSHTMoney))
				{
					id = fnbase.KSHTID;
				}
				if (id == -1)
				{
					return;
				}
				this.ylhtGainSaveDic[pFNName] = save + gain;
				foreach (string zuKey in pScheme.FNBTIndexDic.Keys.ToList())
				{
					pScheme.FNBTIndexDic[zuKey] = (fnbase.BTType == ConfigurationStatus.SCTimesType.FN) ? (id - 1) : 0;
				}
			}

			/// <summary>
			/// Records the draw of a bet plan for the 每天投注期数 cap.
			/// </summary>
			public void AddMTTZExpect(ConfigurationStatus.SCPlan plan)
			{
				string key = plan.UploadTime.ToString("yyyy-MM-dd");
				if (!this.MTTZExpectDic.ContainsKey(key))
				{
					this.MTTZExpectDic[key] = new List<string>();
				}
				if (!this.MTTZExpectDic[key].Contains(plan.CurrentExpect))
				{
					this.MTTZExpectDic[key].Add(plan.CurrentExpect);
				}
			}

			public void AnalysisFNPHFNCount(int pFNCount)
			{
				if (this.fnphMinFNCount == -1 || pFNCount < this.fnphMinFNCount)
				{
					this.fnphMinFNCount = pFNCount;
				}
				if (pFNCount > this.fnphMaxFNCount)
				{
					this.fnphMaxFNCount = pFNCount;
				}
			}

			public void AnalysisFNPHBetsMoney(double pBetsMoney)
			{
				if (this.fnphMinBetsMoney < 0.0 || pBetsMoney < this.fnphMinBetsMoney)
				{
					this.fnphMinBetsMoney = pBetsMoney;
				}
				if (pBetsMoney > this.fnphMaxBetsMoney)
				{
					this.fnphMaxBetsMoney = pBetsMoney;
				}
			}

			/// <summary>
			/// "min-max" of the plans sent per draw.
			/// </summary>
			public string GetFNPHFNCount
			{
				get
				{
					return (this.fnphMaxFNCount == -1) ? "" : (this.fnphMinFNCount + "-" + this.fnphMaxFNCount);
				}
			}

			public string GetFNPHBetsMoney
			{
				get
				{
					return (this.fnphMaxBetsMoney < 0.0) ? "" : (Class1.smethod_254(this.fnphMinBetsMoney, true) + "-" + Class1.smethod_254(this.fnphMaxBetsMoney, true));
				}
			}
		}
	}
}
