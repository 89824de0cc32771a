/*
 * Builds each period's bet numbers for a scheme and gets an automatic betting run ready. method_76
 * drives the per-period pipeline. It checks period continuity for some scheme types, then has
 * fnbase_0 count codes against Class11.list_0. The resulting code dictionary passes through
 * method_77, method_81, method_78, method_79 and method_80 before it is stored on the scheme and
 * turned into number strings. PrepareAutoBets, method_86 and method_87 to method_89 set up and
 * validate scheme, multiplier and shared static state, and method_84 starts the background run.
 * State is shared through static Class11 fields: PrepareAutoBets writes bool_20 and mnyz_0, which
 * method_76 later reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Utility;
using static IntelligentPlanning.Class1;
using static IntelligentPlanning.Class10;
using static Class11;
using static IntelligentPlanning.ConfigurationStatus;

namespace IntelligentPlanning
{
    public partial class AutoBetsWindow : Form
    {
        /// <summary>
        /// Returns true only when at least one non-empty number is left, and leaves those numbers
        /// in numberList. It returns false when the period check fails, nothing qualifies or a
        /// number is empty; the last two cases also set autoBets.ErrorState.
        /// </summary>
        private bool method_76(AutoBets autoBets,SCPlan plan,BetsScheme betsScheme,ref List<string> numberList)
{
	numberList.Clear();
	string currentExpect = plan.CurrentExpect;
	int dataIndex = 0;
	// Without bool_20 the count starts at index 0. With it, the index is one past
	// mnyz_0.CurrentIndex, clamped to the last entry. For example, CurrentIndex 9 with 10 entries
	// gives nextIndex 10, which is clamped to 9.
	if (Class11.bool_20)
	{
		int nextIndex = Class11.mnyz_0.CurrentIndex + 1;
		dataIndex = ((nextIndex >= Class11.list_0.Count) ? (nextIndex - 1) : nextIndex);
	}
	try
	{
		// For these four types the current period's last digit must directly follow the last digit
		// of list_0's first entry. A difference of 1 passes, and so does 9, the wrap between 9 and
		// 0. A period ending in 1 on a new date also passes. For example, open digit 5 and current
		// digit 7 give a difference of 2, so the method returns false.
		if (betsScheme.SchemeInfo.FNCHType == SchemeCHType.CJKMTM || betsScheme.SchemeInfo.FNCHType == SchemeCHType.GJKMTM || betsScheme.SchemeInfo.FNCHType == SchemeCHType.KMTM || betsScheme.SchemeInfo.FNCHType == SchemeCHType.LHKMTM)
		{
			OpenData lastOpen = Enumerable.FirstOrDefault(Class11.list_0);
			int openDigit = int.Parse(Enumerable.Last(lastOpen.Expect).ToString());
			int currentDigit = int.Parse(Enumerable.Last(currentExpect).ToString());
			int difference = Math.Abs(currentDigit - openDigit);
			string openDate = lastOpen.Expect.Substring(0, 8);
			string currentDate = currentExpect.Substring(0, 8);
			// When the first 8 characters are not a yyyyMMdd date, the date part is taken as the
			// first 6 characters of both strings.
			if (!DateTime.TryParseExact(openDate, "yyyyMMdd", null, global::System.Globalization.DateTimeStyles.None, out var _))
			{
				openDate = lastOpen.Expect.Substring(0, 6);
				currentDate = currentExpect.Substring(0, 6);
			}
			bool isNewDay = currentDigit == 1 && !openDate.Equals(currentDate);
			if (difference != 1 && difference != 9 && !isNewDay)
			{
				return false;
			}
		}
	}
	catch (global::System.Exception ex)
	{
		// A parse or substring failure, such as a too-short period string, is only logged, and
		// counting goes ahead as if the check had passed.
		Console.WriteLine(ex);
	}
	Dictionary<string, BetsCode> codeDic = betsScheme.SchemeInfo.fnbase_0.CountNumber(betsScheme, Class11.list_0, dataIndex);
	// When IsBetsZJ is false, each key's code list is replaced by its complement.
	if (!betsScheme.SchemeInfo.fnbase_0.IsBetsZJ)
	{
		method_77(ref codeDic, betsScheme.SchemeInfo.fnbase_0);
	}
	if (betsScheme.IsQQG)
	{
		method_81(ref codeDic, betsScheme, currentExpect);
	}
	// The order matters here. method_78 and method_79 may clear the whole dictionary, and
	// method_79 may set IsStopAddFN. That flag is tested on the next line, so method_80 has to run
	// after method_79.
	method_78(ref codeDic, autoBets, betsScheme, (double)plan.GetSingleFNGain);
	method_79(ref codeDic, autoBets, betsScheme);
	if (autoBets.IsStopAddFN || betsScheme.IsStopAddFN)
	{
		method_80(ref codeDic, betsScheme.FNBTIndexDic);
	}
	FNBase.AddFNBTIndex(codeDic, betsScheme.FNBTIndexDic);
	// dictionary_1 keeps this period's codes on the scheme; method_81 merges them back in on later
	// periods and method_82 prunes them.
	betsScheme.dictionary_1 = codeDic;
	betsScheme.dictionary_2 = betsScheme.ConvertFNBetsCode(autoBets, plan, betsScheme, betsScheme.dictionary_1);
	numberList = betsScheme.GetPTNumberList;
	if (numberList.Count == 0)
	{
		autoBets.ErrorState = autoBets.Expect + "期【" + betsScheme.SchemeInfo.Name + "】没有符合条件的投注";
		return false;
	}
	foreach (string number in numberList)
	{
		if (number == "")
		{
			autoBets.ErrorState = "投注号码不正确";
			return false;
		}
	}
	// In the 二同号单选复式 play, a number is dropped if its part before '-' shares any character with
	// its part after. For example, "11-12|…" is removed because '1' appears in both, while "11-23"
	// is kept. Removed numbers are reported, and false is returned if none remain.
	if (plan.Play.Contains("二同号单选复式") && !(Class11.ptbase_0 is PRIVODOR))
	{
		List<string> duplicateList = Enumerable.ToList(Enumerable.Where(numberList, delegate(string t)
		{
			string numbers = t.Split('|')[0];
			string[] parts = numbers.Split('-');
			return parts.Length == 2 && Enumerable.Any(parts[0], (char c) => WebSocketSharp.Ext.Contains(parts[1], c));
		}));
		if (duplicateList.Count > 0)
		{
			List<string> duplicateNumbers = Enumerable.ToList(Enumerable.Select(duplicateList, (string t) => t.Split('|')[0]));
			numberList = Enumerable.ToList(Enumerable.Where(numberList, delegate(string t)
			{
				string numbers = t.Split('|')[0];
				string[] parts = numbers.Split('-');
				return parts.Length != 2 || !Enumerable.Any(parts[0], (char c) => WebSocketSharp.Ext.Contains(parts[1], c));
			}));
			smethod_55("二同号单选复式：已移除同号与不同号重复的号码（" + string.Join(",", duplicateNumbers) + "）", bool_2: true, MessageBoxIcon.Asterisk);
			if (numberList.Count == 0)
			{
				autoBets.ErrorState = "二同号单选复式：所有号码的同号与不同号均重复，无法投注";
				return false;
			}
		}
	}
	// The countdown end is fixed only once, the first time numbers exist, at now plus the hours
	// and minutes of GetDJSEndTime. For example, "01:30" read at 10:00 gives 11:30. method_79
	// compares against this value.
	if (numberList.Count > 0 && betsScheme.DSJEndBetsTime == DateTime.MinValue && betsScheme.SchemeInfo.fnbase_0.GetDJSEndTime != "")
	{
		DateTime time = DateTime.Parse(betsScheme.SchemeInfo.fnbase_0.GetDJSEndTime);
		betsScheme.DSJEndBetsTime = DateTime.Now.AddHours(time.Hour).AddMinutes(time.Minute);
	}
	return true;
}

/// <summary>
/// Inverts each key's code list into the codes that were not chosen, using the full code set for
/// the play. Nothing changes when smethod_289 finds no play, and an FNWJJH list that is empty is
/// left as it is.
/// </summary>
private void method_77(ref Dictionary<string,BetsCode> codeDic,FNBase fnBase)
{
	string playType = fnBase.PlayType;
	string playName = fnBase.PlayName;
	PlayBase playBase = smethod_289(playType, playName);
	if (playBase != null)
	{
		string play = playBase.Play;
		int codeCount = playBase.CodeCount;
		List<string> keyList = codeDic.Keys.ToList();
		foreach (string key in keyList)
		{
			BetsCode betsCode = codeDic[key];
			List<string> codeList = betsCode.CodeList;
			if (!(fnBase is FNWJJH) || codeList.Count != 0)
			{
				List<string> reverseList = new List<string>();
				CombinaType combinaType = smethod_373(play);
				if (smethod_258(play))
				{
					// Each code is rebuilt as the single codes it does not contain. Parts are
					// joined by a space for the PK10, PK6 and 11X5 groups and by nothing
					// otherwise, then a leading space is trimmed. For example, with single codes 0
					// to 9, "0123" becomes "456789". A "*" code produces no entry.
					List<string> singleCodes = smethod_247(combinaType, 1, -1);
					string separator = "";
					if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.GPPK10 || Class11.configurationStatus_0.Lottery.Group == LotteryGroup.PK6 || Class11.configurationStatus_0.Lottery.Group == LotteryGroup.GP11X5)
					{
						separator = " ";
					}
					foreach (string code in codeList)
					{
						string reversed = "";
						if (code == "*")
						{
							continue;
						}
						foreach (string singleCode in singleCodes)
						{
							if (!code.Contains(singleCode))
							{
								reversed = reversed + separator + singleCode;
							}
						}
						reversed = reversed.TrimStart(' ');
						reverseList.Add(reversed);
					}
				}
				else if (smethod_266(play))
				{
					// The 龙虎和, 大小单双 and 涨跌 plays take their complement from fixed code sets
					// supplied by smethod_105.
					List<string> allCodes = smethod_105("龙虎和");
					foreach (string code in allCodes)
					{
						if (!codeList.Contains(code))
						{
							reverseList.Add(code);
						}
					}
				}
				else if (play.Contains("大小单双"))
				{
					List<string> allCodes = smethod_105("大小单双");
					foreach (string code in allCodes)
					{
						if (!codeList.Contains(code))
						{
							reverseList.Add(code);
						}
					}
				}
				else if (play.Contains("涨跌"))
				{
					List<string> allCodes = smethod_105("涨跌");
					foreach (string code in allCodes)
					{
						if (!codeList.Contains(code))
						{
							reverseList.Add(code);
						}
					}
				}
				else
				{
					// Every other play takes its complement from all combinations of codeCount
					// codes.
					List<string> allCodes = smethod_247(combinaType, codeCount, -1);
					foreach (string code in allCodes)
					{
						if (!codeList.Contains(code))
						{
							reverseList.Add(code);
						}
					}
				}
				betsCode.CodeList = reverseList;
			}
		}
	}
}

/// <summary>
/// Clears every code once profit or loss reaches the scheme's limit; an empty setting turns that
/// limit off. For example, a loss limit of "100" with gain -120 clears the dictionary, while gain
/// -80 leaves it.
/// </summary>
private void method_78(ref Dictionary<string,BetsCode> codeDic,AutoBets autoBets,BetsScheme betsScheme,double gain)
{
	string ylStopMoney = betsScheme.SchemeInfo.fnbase_0.GetYLStopMoney;
	string ksStopMoney = betsScheme.SchemeInfo.fnbase_0.GetKSStopMoney;
	if (ylStopMoney != "")
	{
		double stopGain = Convert.ToDouble(ylStopMoney);
		if (gain >= 0.0 && gain >= stopGain)
		{
			autoBets.ErrorState = "目前盈利不在【" + betsScheme.SchemeInfo.Name + "】设定的投注范围内";
			codeDic.Clear();
		}
	}
	if (ksStopMoney != "")
	{
		double stopLoss = Convert.ToDouble(ksStopMoney);
		if (gain < 0.0 && Math.Abs(gain) >= stopLoss)
		{
			autoBets.ErrorState = "目前亏损不在【" + betsScheme.SchemeInfo.Name + "】设定的投注范围内";
			codeDic.Clear();
		}
	}
}

/// <summary>
/// Applies the scheme's betting time rule. With FW, betting is blocked before the begin time. With
/// DJS, the end is the countdown time set in method_76. Past the end, an AddFN end type only sets
/// IsStopAddFN so existing entries can go on, and any other end type clears everything.
/// </summary>
private void method_79(ref Dictionary<string,BetsCode> codeDic,AutoBets autoBets,BetsScheme betsScheme)
{
	bool canBets = true;
	DateTime now = DateTime.Now;
	if (betsScheme.SchemeInfo.fnbase_0.BetsTimeType == TimeType.FW)
	{
		if (betsScheme.SchemeInfo.fnbase_0.GetFWBeginTime != "")
		{
			// DateTime.Parse on a time-only string gives that time on today's date, so the
			// comparison is against today's window.
			DateTime beginTime = DateTime.Parse(betsScheme.SchemeInfo.fnbase_0.GetFWBeginTime);
			if (now < beginTime)
			{
				canBets = false;
			}
		}
		if (betsScheme.SchemeInfo.fnbase_0.GetFWEndTime != "")
		{
			DateTime endTime = DateTime.Parse(betsScheme.SchemeInfo.fnbase_0.GetFWEndTime);
			if (now > endTime)
			{
				if (betsScheme.SchemeInfo.fnbase_0.GetEndType == StopBetsType.AddFN)
				{
					betsScheme.IsStopAddFN = true;
				}
				else
				{
					canBets = false;
				}
			}
		}
	}
	else if (betsScheme.SchemeInfo.fnbase_0.BetsTimeType == TimeType.DJS)
	{
		DateTime djsEndTime = betsScheme.DSJEndBetsTime;
		if (djsEndTime != DateTime.MinValue && now > djsEndTime)
		{
			if (betsScheme.SchemeInfo.fnbase_0.GetEndType == StopBetsType.AddFN)
			{
				betsScheme.IsStopAddFN = true;
			}
			else
			{
				canBets = false;
			}
		}
	}
	if (!canBets)
	{
		codeDic.Clear();
	}
}

/// <summary>
/// Keeps only keys that have a nonzero count in the scheme's FNBTIndexDic; every other key is
/// removed.
/// </summary>
private void method_80(ref Dictionary<string,BetsCode> codeDic,Dictionary<string,int> pFNNumberDic2)
{
	List<string> keyList = smethod_187(codeDic);
	foreach (string key in keyList)
	{
		if (!pFNNumberDic2.ContainsKey(key) || pFNNumberDic2[key] == 0)
		{
			codeDic.Remove(key);
		}
	}
}

/// <summary>
/// Merges the previous period's dictionary_1 entries into codeDic, where stored entries overwrite
/// equal keys. Every key without '-' is then suffixed with "-" plus the period, so "X" with period
/// "123" becomes "X-123". Because of ref, the caller's dictionary is replaced by the rekeyed copy.
/// </summary>
private void method_81(ref Dictionary<string,BetsCode> codeDic,BetsScheme betsScheme,string expect)
{
	List<string> keyList = smethod_187(betsScheme.dictionary_1);
	foreach (string key in keyList)
	{
		codeDic[key] = betsScheme.dictionary_1[key];
	}
	Dictionary<string, BetsCode> expectDic = new Dictionary<string, BetsCode>();
	foreach (string key in codeDic.Keys)
	{
		string expectKey = key;
		if (!expectKey.Contains("-"))
		{
			expectKey = expectKey + "-" + expect;
		}
		expectDic[expectKey] = codeDic[key];
	}
	codeDic = expectDic;
}

/// <summary>
/// Removes from dictionary_1 every entry whose GetExpectZuKey matches expectZu, so those entries
/// are no longer merged back in by method_81.
/// </summary>
private void method_82(BetsScheme betsScheme,string expectZu)
{
	List<string> keyList = smethod_187(betsScheme.dictionary_1);
	foreach (string key in keyList)
	{
		string expectZuKey = FNBase.GetExpectZuKey(key);
		if (expectZuKey == expectZu)
		{
			betsScheme.dictionary_1.Remove(key);
		}
	}
}

/// <summary>
/// Any running thread under the same name is stopped first. The new thread and a fresh StopFlag are
/// registered before Start, then method_95 runs with any exception swallowed.
/// </summary>
private void method_84(AutoBets autoBets)
{
	string name = autoBets.Name;
	if (Class11.class24_0.dictionary_0.ContainsKey(name))
	{
		StopBetsThread(name);
	}
	autoBets.StartBets = true;
	autoBets.PlanRun = true;
	ParameterizedThreadStart start = method_97;
	Thread thread = new Thread(start)
	{
		IsBackground = true
	};
	Class11.class24_0.dictionary_0[name] = thread;
	Class11.class24_0.StopFlagDic[name] = new StopFlag();
	thread.Start(autoBets);
	try
	{
		method_95(autoBets);
	}
	catch
	{
	}
}

/// <summary>
/// Returns false only when the period count for Ckb_MNYZ cannot be worked out, or when the user
/// declines a run of more than 2000 periods. When Ckb_MNYZ is on, the plan lists are cleared and
/// the Ckb_MNBets, Rdb_CGBets and Ckb_DQStopBets boxes are forced to fixed states.
/// </summary>
private bool PrepareAutoBets(AutoBets autoBets)
{
	autoBets.LotteryName = Class11.configurationStatus_0.Lottery.Name;
	autoBets.LotteryID = Class11.configurationStatus_0.Lottery.ID;
	autoBets.ShareBetsInfo = new ShareBets();
	Class11.bool_20 = Ckb_MNYZ.Checked;
	if (Class11.bool_20)
	{
		Class11.mnyz_0 = CountMNYZExpect();
		if (Class11.mnyz_0 == null)
		{
			smethod_55("模拟验证期数设置错误，请重新设置！", bool_2: true, MessageBoxIcon.Asterisk);
			return false;
		}
		if (Class11.mnyz_0.Count > 2000)
		{
			string text = $"当前模拟验证期数为【{Class11.mnyz_0.Count}】期，验证时间将会很久，是否继续模拟验证？";
			if (!smethod_56(text, bool_2: true, MessageBoxIcon.Asterisk))
			{
				return false;
			}
		}
		autoBets.PlanList.Clear();
		autoBets.PlanViewList.Clear();
		Ckb_MNBets.Checked = true;
		Rdb_CGBets.Checked = true;
		Ckb_DQStopBets.Checked = false;
	}
	return true;
}

/// <summary>
/// Rebuilds the bet scheme pools from list_8 in order, reusing existing BetsScheme objects so their
/// state carries over. Schemes with Boolean_0 are expanded into child entries keyed by
/// GetZHFNCHFullFNName. Entries that are deselected or no longer listed are pruned. The first
/// failure sets ErrorState and returns false.
/// </summary>
private bool method_86(AutoBets autoBets)
{
	Dictionary<string, BetsScheme> betsSchemeDic = autoBets.BetsSchemeDic;
	Dictionary<string, BetsScheme> betsZhfnSchemeDic = autoBets.BetsZHFNSchemeDic;
	// While Ckb_FNLT is checked, only one top-level scheme is used. The first selected one becomes
	// TZFNName, and the loop stops once that scheme has been handled.
	bool isChecked = Ckb_FNLT.Checked;
	foreach (string schemeKey in Class11.list_8)
	{
		try
		{
			Scheme scheme = Class11.scaccountData_0.SchemeDic[schemeKey];
			string name = scheme.Name;
			if (scheme.Boolean_0)
			{
				BetsScheme zhfnBets = (betsZhfnSchemeDic.ContainsKey(name) ? betsZhfnSchemeDic[name] : new BetsScheme());
				if (!scheme.Selected)
				{
					betsZhfnSchemeDic.Remove(name);
				}
				else
				{
					zhfnBets.SchemeInfo = scheme;
					if (!SetBetsSchemeInfo(autoBets, zhfnBets))
					{
						return false;
					}
					betsZhfnSchemeDic[name] = zhfnBets;
				}
				List<string> zHFNNameList = scheme.fnbase_0.GetZHFNNameList(zhfnBets);
				foreach (string childName in zHFNNameList)
				{
					string zhfnCHFullFNName = Scheme.GetZHFNCHFullFNName(childName, name);
					if (!scheme.Selected)
					{
						betsSchemeDic.Remove(zhfnCHFullFNName);
						continue;
					}
					if (!Class11.scaccountData_0.SchemeDic.ContainsKey(childName))
					{
						autoBets.ErrorState = "【" + name + "】方案列表中的【" + childName + "】不存在，请重新设置！";
						return false;
					}
					BetsScheme childBets = (betsSchemeDic.ContainsKey(zhfnCHFullFNName) ? betsSchemeDic[zhfnCHFullFNName] : new BetsScheme());
					childBets.ParentFNName = name;
					Scheme childScheme = Class11.scaccountData_0.SchemeDic[childName];
					childBets.SchemeInfo = childScheme.GetNewScheme(childName);
					childBets.GetBTIndexString = zhfnBets.GetBTIndexString;
					// A child must not have Boolean_0 itself. It takes its parent's String_1 and
					// GetBTIndexString before SetBetsSchemeInfo runs.
					if (!childBets.SchemeInfo.Boolean_0)
					{
						childBets.SchemeInfo.String_1 = scheme.String_1;
						if (!SetBetsSchemeInfo(autoBets, childBets))
						{
							return false;
						}
						if (isChecked)
						{
							if (autoBets.TZFNName == "")
							{
								autoBets.TZFNName = name;
								betsSchemeDic[zhfnCHFullFNName] = childBets;
							}
							else if (name == autoBets.TZFNName)
							{
								betsSchemeDic[zhfnCHFullFNName] = childBets;
							}
						}
						else
						{
							betsSchemeDic[zhfnCHFullFNName] = childBets;
						}
						continue;
					}
					autoBets.ErrorState = "【" + name + "】方案列表中的【" + childName + "】不能为组合方案类型！";
					return false;
				}
				if (isChecked && name == autoBets.TZFNName)
				{
					break;
				}
				continue;
			}
			if (!scheme.Selected || scheme.FNCHType == SchemeCHType.NZJH)
			{
				betsSchemeDic.Remove(name);
				continue;
			}
			BetsScheme singleBets = (betsSchemeDic.ContainsKey(name) ? betsSchemeDic[name] : new BetsScheme());
			singleBets.SchemeInfo = scheme;
			if (!SetBetsSchemeInfo(autoBets, singleBets))
			{
				return false;
			}
			if (isChecked)
			{
				if (autoBets.TZFNName == "")
				{
					autoBets.TZFNName = name;
					betsSchemeDic[name] = singleBets;
					break;
				}
				if (name == autoBets.TZFNName)
				{
					betsSchemeDic[name] = singleBets;
					break;
				}
				continue;
			}
			betsSchemeDic[name] = singleBets;
		}
		catch (global::System.Exception exception)
		{
			// An exception for one scheme is logged, and the loop moves on to the next scheme.
			Class10.smethod_5(exception);
		}
	}
	List<string> zhfnKeys = smethod_187(betsZhfnSchemeDic);
	foreach (string key in zhfnKeys)
	{
		if (!Class11.list_8.Contains(key))
		{
			betsZhfnSchemeDic.Remove(key);
		}
	}
	List<string> betsKeys = smethod_187(betsSchemeDic);
	foreach (string key in betsKeys)
	{
		BetsScheme bets = betsSchemeDic[key];
		// Child entries are kept only while their parent is still in the pool and still lists
		// them. Other entries must still be in list_8.
		if (bets.IsZHFNChildren)
		{
			List<string> childNames = new List<string>();
			BetsScheme parentBets = (betsZhfnSchemeDic.ContainsKey(bets.ParentFNName) ? betsZhfnSchemeDic[bets.ParentFNName] : null);
			if (parentBets != null)
			{
				childNames = parentBets.SchemeInfo.fnbase_0.GetZHFNNameList(parentBets);
			}
			if (!childNames.Contains(bets.SchemeInfo.Name))
			{
				betsSchemeDic.Remove(key);
			}
		}
		else if (!Class11.list_8.Contains(key))
		{
			TestSkip.Trace("-", key, "被清單過濾", "不在 list_8(方案列表)");
			betsSchemeDic.Remove(key);
		}
	}
	try
	{
		// Diagnostic tracing only, covering pool counts and selected schemes that stayed out of
		// the pool. Any error here is ignored.
		if (CaptureLog.Enabled)
		{
			List<string> allSchemes = new List<string>(Class11.scaccountData_0.SchemeDic.Keys);
			List<string> selectedSchemes = new List<string>();
			foreach (System.Collections.Generic.KeyValuePair<string, ConfigurationStatus.Scheme> pair in Class11.scaccountData_0.SchemeDic) if (pair.Value != null && pair.Value.Selected) selectedSchemes.Add(pair.Key);
			TestSkip.Trace("-", "(統計)", "方案池", "SchemeDic=" + allSchemes.Count + " 勾選=" + selectedSchemes.Count + " list_8=" + Class11.list_8.Count + " 進投注池=" + betsSchemeDic.Count);
			foreach (string selected in selectedSchemes) if (!betsSchemeDic.ContainsKey(selected)) TestSkip.Trace("-", selected, "未進投注池", "在list_8=" + Class11.list_8.Contains(selected));
		}
	}
	catch { }
	if (betsSchemeDic.Count == 0)
	{
		autoBets.ErrorState = "当前没有可投注的方案！";
		return false;
	}
	// FNUsed caps the pool size when it is above 0. For SendBets, MaxSharePlanCount caps it unless
	// the cap is -1.
	if (Class11.scaccountData_0.Configuration.FNUsed > 0 && betsSchemeDic.Count > Class11.scaccountData_0.Configuration.FNUsed)
	{
		autoBets.ErrorState = $"当前最多只能勾选【{Class11.scaccountData_0.Configuration.FNUsed}】个方案同时投注！";
		return false;
	}
	if (autoBets.ShareBetsInfo.BetsTypeInfo == BetsType.SendBets)
	{
		int maxSharePlanCount = Class11.scaccountData_0.Configuration.MaxSharePlanCount;
		if (maxSharePlanCount != -1 && betsSchemeDic.Count > maxSharePlanCount)
		{
			autoBets.ErrorState = $"共享投注最多支持【{maxSharePlanCount}】个方案同时投注！";
			return false;
		}
	}
	autoBets.BetsSchemeDic = betsSchemeDic;
	autoBets.BetsZHFNSchemeDic = betsZhfnSchemeDic;
	return true;
}

/// <summary>
/// Builds the scheme's multiplier settings with Cycle 1 and UnitIndex set to Unit plus 1. Plan mode
/// uses the scheme's own list parsed by method_89. FN mode uses a named multiplier scheme and
/// checks its structure first. On failure, error is set and false is returned.
/// </summary>
private bool method_87(BetsScheme betsScheme,ref string error)
{
	SCTimesCount timesCount = new SCTimesCount()
	{
		Cycle = 1,
		Unit = betsScheme.SchemeInfo.fnbase_0.Unit,
		UnitIndex = Convert.ToInt32(betsScheme.SchemeInfo.fnbase_0.Unit) + 1,
		BTType = betsScheme.SchemeInfo.fnbase_0.BTType
	};
	if (timesCount.BTType == SCTimesType.Plan)
	{
		List<double> timesList = method_89(betsScheme.List_0, betsScheme, ref error);
		if (error != "")
		{
			return false;
		}
		timesCount.TimesList["0"] = timesList;
		timesCount.FBList["0"] = betsScheme.FBInfo;
	}
	else if (timesCount.BTType == SCTimesType.FN)
	{
		string btFNName = betsScheme.BTFNName;
		if (!Class11.dictionary_15.ContainsKey(btFNName))
		{
			error = "倍投【" + btFNName + "】不存在，请重新选择！";
			return false;
		}
		timesCount.FNName = btFNName;
		List<TimesScheme> timesSchemeList = Class11.dictionary_15[btFNName].TimesSchemeList;
		method_155(timesSchemeList);
		// After method_155, IDs must run 1, 2, 3 and so on in list order. For example, IDs 1, 2, 4
		// fail with a message that round 3 is missing.
		for (int index = 1; index <= timesSchemeList.Count; index++)
		{
			int id = timesSchemeList[index - 1].ID;
			if (id != index)
			{
				error = $"倍投【{btFNName}】列表不完整！缺少局数【{index}】";
				return false;
			}
		}
		List<int> idList = new List<int>();
		foreach (TimesScheme timesScheme in timesSchemeList)
		{
			idList.Add(timesScheme.ID);
		}
		// Every jump target must be an existing ID. With IsYLTZ all profit targets are checked,
		// otherwise YesAfter is; with IsKSTZ all loss targets are checked, otherwise NoAfter is.
		foreach (TimesScheme timesScheme in timesSchemeList)
		{
			string prefix = $"倍投【{btFNName}】中第【{timesScheme.ID}】局";
			if (timesScheme.IsYLTZ)
			{
				foreach (int afterID in timesScheme.GetYLAfterList)
				{
					if (!idList.Contains(afterID))
					{
						error = prefix + "盈利跳转局数设置不正确！";
						return false;
					}
				}
			}
			else if (!idList.Contains(timesScheme.YesAfter))
			{
				error = prefix + "中后跳转局数设置不正确！";
				return false;
			}
			if (timesScheme.IsKSTZ)
			{
				foreach (int afterID in timesScheme.GetKSAfterList)
				{
					if (!idList.Contains(afterID))
					{
						error = prefix + "亏损跳转局数设置不正确！";
						return false;
					}
				}
			}
			else if (!idList.Contains(timesScheme.NoAfter))
			{
				error = prefix + "挂后跳转局数设置不正确！";
				return false;
			}
		}
		timesCount.list_0 = timesSchemeList;
		timesCount.TimesList["0"] = timesCount.GetFNTimesList;
	}
	betsScheme.Times = timesCount;
	return true;
}

/// <summary>
/// In FN mode, checks that the profit and loss jump rounds named by YLHTID and KSHTID exist, but
/// only when their money settings are not empty.
/// </summary>
private bool method_88(BetsScheme betsScheme,ref string error)
{
	if (betsScheme.SchemeInfo.fnbase_0.BTType == SCTimesType.FN)
	{
		List<TimesScheme> timesSchemeList = Class11.dictionary_15[betsScheme.SchemeInfo.fnbase_0.BTFNName].TimesSchemeList;
		List<int> idList = new List<int>();
		foreach (TimesScheme timesScheme in timesSchemeList)
		{
			idList.Add(timesScheme.ID);
		}
		if (betsScheme.SchemeInfo.fnbase_0.GetYLHTMoney != "")
		{
			int ylhtID = betsScheme.SchemeInfo.fnbase_0.YLHTID;
			if (!idList.Contains(ylhtID))
			{
				error = $"【{betsScheme.SchemeInfo.Name}】盈利跳转中局数【{ylhtID}】不存在！";
				return false;
			}
		}
		if (betsScheme.SchemeInfo.fnbase_0.GetKSHTMoney != "")
		{
			int kshtID = betsScheme.SchemeInfo.fnbase_0.KSHTID;
			if (!idList.Contains(kshtID))
			{
				error = $"【{betsScheme.SchemeInfo.Name}】亏损跳转中局数【{kshtID}】不存在！";
				return false;
			}
		}
	}
	return true;
}

/// <summary>
/// Empty strings are skipped. The first string that fails smethod_281 sets error with the scheme
/// name and returns null, so callers must check error before using the result.
/// </summary>
private List<double> method_89(List<string> pTimesBTList,BetsScheme betsScheme,ref string error)
{
	List<double> timesList = new List<double>();
	foreach (string pTimesCode in pTimesBTList)
	{
		string strWarning = "";
		if (!(pTimesCode == ""))
		{
			if (!smethod_281(pTimesCode, ref strWarning))
			{
				error = "【" + betsScheme.SchemeInfo.Name + "】" + strWarning;
				return null;
			}
			double times = smethod_282(pTimesCode);
			timesList.Add(times);
		}
	}
	return timesList;
}

private void Btn_Bets_Click(object sender, EventArgs e)
{
	// When a balance type is required but has not been fetched yet, the user is told to wait and
	// betting does not start.
	if (AppInfo.IsSelectBalanceType && string.IsNullOrEmpty(AppStatus.BalanceType))
	{
		smethod_54("尚未取得币种资讯，请稍后！", MessageBoxIcon.Asterisk);
		return;
	}
	ToggleAutoBets(true);
	RefreshHistoryGrid();
}
}
}
