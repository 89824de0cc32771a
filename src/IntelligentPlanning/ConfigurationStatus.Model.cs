/*
 * Holds the planning model's data shapes and several bet-code methods built on FNBase. Each method
 * turns a draw list into bets through CountNumber, which puts the codes under key "0". FNCJKMTM
 * and FNYLCH can first replay their own earlier picks against the draws and bet only when the
 * win/loss record matches BetsJKExpect. Picked codes are cached in the scheme's ZuKeySaveList and
 * reused until CountZuKeyIndexMain marks a change, IsQQG is set or the cache is empty. Settings
 * are saved by InfoToString as key/value lines after the base settings and read back by
 * StringToInfo, while TimesScheme stores one multiplier round as a "|"-joined line.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IntelligentPlanning
{
	public partial class ConfigurationStatus
	{
		/// <summary>
		/// The codes one scheme group bets in one draw, and how that draw settled them.
		/// </summary>
		public class BetsCode
		{
			public List<string> CodeList = new List<string>();

			/// <summary>
			/// Bet positions for the codes; every CountNumber in this file passes null here.
			/// </summary>
			public List<int> RXWZ;

			public bool IsWin = false;

			public bool IsCancel = false;

			public BetsCode(List<string> pCodeList, List<int> pRXWZ)
			{
				// A null pCodeList keeps the empty list from the field initializer; a non-null one
				// is stored by reference as given.
				if (pCodeList != null)
				{
					this.CodeList = pCodeList;
				}
				this.RXWZ = pRXWZ;
			}
		}

		/// <summary>
		/// One group's run length at one draw (历史统计).
		/// </summary>
		public class ExpectCount
		{
			public string Expect;

			public int Count;

			public string Data;

			public ExpectCount(string pExpect, int pCount, string pData)
			{
				this.Expect = pExpect;
				this.Count = pCount;
				this.Data = pData;
			}
		}

		public partial class FNBase
		{
			// Names the rest of the tree uses for the fields above.
			public const string string_0 = SpecialBerString;

			public const string string_1 = YLStopMoneyString;

			public const string string_2 = KSStopMoneyString;

			/// <summary>
			/// Each alias below reads and writes the named member directly, so both names always
			/// see the same value.
			/// </summary>
			public string string_3 { get { return BetsJKExpectValue; } set { BetsJKExpectValue = value; } }

			public JKMode jkmode_0 { get { return BetsJKMode; } set { BetsJKMode = value; } }

			public List<string> list_0 { get { return BTPlanList; } set { BTPlanList = value; } }

			public bool bool_0 { get { return YLMoneySelect; } set { YLMoneySelect = value; } }

			public bool bool_1 { get { return KSMoneySelect; } set { KSMoneySelect = value; } }

			public string string_4 { get { return YLMoneyValue; } set { YLMoneyValue = value; } }

			public string string_5 { get { return KSMoneyValue; } set { KSMoneyValue = value; } }

			public string string_6 { get { return YLStopValue; } set { YLStopValue = value; } }

			public string string_7 { get { return KSStopValue; } set { KSStopValue = value; } }

			public StopBetsType stopBetsType_0 { get { return FWEndType; } set { FWEndType = value; } }

			public StopBetsType stopBetsType_1 { get { return DJSEndType; } set { DJSEndType = value; } }
		}

		public partial class BetsScheme
		{
			/// <summary>
			/// 组合方案: hits of the member schemes per draw.
			/// </summary>
			public Dictionary<string, int> dictionary_0 = new Dictionary<string, int>();

			/// <summary>
			/// Alias of BetsCodeDic; get and set both go to the same dictionary.
			/// </summary>
			public Dictionary<string, ConfigurationStatus.BetsCode> dictionary_1 { get { return BetsCodeDic; } set { BetsCodeDic = value; } }

			public Dictionary<string, List<string>> dictionary_2 { get { return PTNumberDic; } set { PTNumberDic = value; } }

			public ConfigurationStatus.LSData lsdata_0 { get { return LSDataInfo; } set { LSDataInfo = value; } }

			public string String_0 { get { return FullFNName; } }

			public List<string> List_0 { get { return TimesList; } }
		}

		public partial class SCPlan
		{
			// Names the platform classes use for Dictionary_0 and method_0.
			public Dictionary<string, Dictionary<string, List<string>>> NumberDictionary { get { return this.Dictionary_0; } }

			/// <summary>
			/// Returns the same dictionary instance as NumberDictionary.
			/// </summary>
			public Dictionary<string, Dictionary<string, List<string>>> PlayBetData { get { return this.Dictionary_0; } }

			/// <summary>
			/// These four methods are one call under different names: each passes both arguments to
			/// method_0 and returns its result unchanged.
			/// </summary>
			public bool IsBetsSkipped(string pZuKey, bool pIsConvert) { return this.method_0(pZuKey, pIsConvert); }

			public bool IsExcluded(string pZuKey, bool pIsConvert) { return this.method_0(pZuKey, pIsConvert); }

			public bool ShouldSkipBet(string pZuKey, bool pIsConvert) { return this.method_0(pZuKey, pIsConvert); }

			public bool IsPteMethodExecute(string pZuKey, bool pIsConvert) { return this.method_0(pZuKey, pIsConvert); }
		}

		public partial class KMTM
		{
			/// <summary>
			/// The bet content, as the 固定取码 groups store it.
			/// </summary>
			public string KMTMNumber { get { return KMTMValue; } set { KMTMValue = value; } }
		}

		public partial class PlayBase
		{
			public LotteryGroup LotGroup;

			/// <summary>
			/// Empty by default; Play joins it with PlayName.
			/// </summary>
			public string PlayType = "";

			public string PlayName = "";

			/// <summary>
			/// Codes in one bet (one per position for 直选, the group size for 组选).
			/// </summary>
			public int CodeCount;

			/// <summary>
			/// 1-based draw positions the play reads.
			/// </summary>
			public List<int> IndexList = new List<int>();

			public string Play
			{
				get
				{
					// PlayType followed directly by PlayName, with no separator, is the play name
					// other code compares against.
					return this.PlayType + this.PlayName;
				}
			}
		}

		public partial class FNGJDMLH : ConfigurationStatus.FNBase
		{
			/// <summary>
			/// The parameterless constructor leaves this list empty.
			/// </summary>
			public List<ConfigurationStatus.GJDMLH> DMLHValueList = new List<ConfigurationStatus.GJDMLH>();

			public FNGJDMLH()
			{
			}
		}

		/// <summary>
		/// 倍投方案的一局: the multiplier of the round and where a win or a loss goes next.
		/// </summary>
		public class TimesScheme
		{
			/// <summary>
			/// Field separator for InfoToString and the string constructor.
			/// </summary>
			public const string Separator = "|";

			/// <summary>
			/// -1 marks a round that failed to parse.
			/// </summary>
			public int ID = -1;

			public int Times = 1;

			public int YesAfter = 1;

			public int NoAfter = 1;

			public bool YesJK = true;

			public bool NoJK = true;

			public string YesOtherFN = "";

			public string NoOtherFN = "";

			/// <summary>
			/// 盈利跳转: after a win whose gain reaches YLMoney, go to round YLAfter, else round 1.
			/// </summary>
			public bool IsYLTZ = false;

			public string YLMoney = "0";

			public string YLAfter = "1";

			/// <summary>
			/// 亏损跳转: after a loss reaching KSMoney, go to round KSAfter, else round 1.
			/// </summary>
			public bool IsKSTZ = false;

			public string KSMoney = "0";

			public string KSAfter = "1";

			public string SchemeCreator = "";

			public TimesScheme(int pID)
			{
				this.ID = pID;
				this.YesAfter = 1;
				// A new round moves forward on a loss and back to round 1 on a win, so round 3
				// becomes win→1, loss→4.
				this.NoAfter = pID + 1;
			}

			/// <summary>
			/// Reads one line written by InfoToString. A line that does not parse leaves ID at -1.
			/// </summary>
			public TimesScheme(string pValue)
			{
				// The first 14 fields are required; a 15th, the creator, is optional.
				List<string> list = Class1.smethod_86(pValue, Separator, -1);
				// With fewer than 14 fields the method returns with every field at its default, so
				// ID stays -1.
				if (list.Count < 14)
				{
					return;
				}
				try
				{
					// ID is parsed first but assigned last, so a conversion error in any later
					// field leaves ID at -1, while fields read before the error keep their parsed
					// values.
					int id = Convert.ToInt32(list[0]);
					this.Times = Convert.ToInt32(list[1]);
					this.YesAfter = Convert.ToInt32(list[2]);
					this.NoAfter = Convert.ToInt32(list[3]);
					this.YesJK = Convert.ToBoolean(list[4]);
					this.NoJK = Convert.ToBoolean(list[5]);
					this.YesOtherFN = list[6];
					this.NoOtherFN = list[7];
					this.IsYLTZ = Convert.ToBoolean(list[8]);
					this.YLMoney = list[9];
					this.YLAfter = list[10];
					this.IsKSTZ = Convert.ToBoolean(list[11]);
					this.KSMoney = list[12];
					this.KSAfter = list[13];
					this.SchemeCreator = (list.Count > 14) ? list[14] : "";
					this.ID = id;
				}
				catch
				{
					this.ID = -1;
				}
			}

			public string InfoToString()
			{
				// The field order must match the indexes the string constructor reads;
				// SchemeCreator goes last as the optional 15th field.
				List<string> pList = new List<string>
				{
					this.ID.ToString(),
					this.Times.ToString(),
					this.YesAfter.ToString(),
					this.NoAfter.ToString(),
					this.YesJK.ToString(),
					this.NoJK.ToString(),
					this.YesOtherFN,
					this.NoOtherFN,
					this.IsYLTZ.ToString(),
					this.YLMoney,
					this.YLAfter,
					this.IsKSTZ.ToString(),
					this.KSMoney,
					this.KSAfter,
					this.SchemeCreator
				};
				return Class1.smethod_95(pList, Separator);
			}

			public string GetYesOtherFN
			{
				get
				{
					// Null becomes "" so callers can compare with "" without checking for null.
					return this.YesOtherFN ?? "";
				}
			}

			public string GetNoOtherFN
			{
				get
				{
					return this.NoOtherFN ?? "";
				}
			}

			/// <summary>
			/// Rounds a win can lead to: round YLAfter, or round 1 when the gain stays short.
			/// </summary>
			public List<int> GetYLAfterList
			{
				get
				{
					// YLAfter must hold an integer string or Convert.ToInt32 throws. YLAfter "3"
					// gives [3, 1].
					return new List<int> { Convert.ToInt32(this.YLAfter), 1 };
				}
			}

			public List<int> GetKSAfterList
			{
				get
				{
					// Same shape as GetYLAfterList, built from KSAfter.
					return new List<int> { Convert.ToInt32(this.KSAfter), 1 };
				}
			}

			/// <summary>
			/// 中后 column text.
			/// </summary>
			public string AppYesAfter
			{
				get
				{
					// With IsYLTZ set, YLMoney "100" and YLAfter "2" this gives 盈利100跳第2局; without
					// it, YesAfter 1 gives 第1局.
					string text = this.IsYLTZ ? string.Format("盈利{0}跳第{1}局", this.YLMoney, this.YLAfter) : string.Format("第{0}局", this.YesAfter);
					// The other-scheme name is shown only for a plain jump: 第1局 with YesOtherFN
					// "A" reads 第1局【A】.
					if (!this.IsYLTZ && this.GetYesOtherFN != "")
					{
						text += string.Format("【{0}】", this.GetYesOtherFN);
					}
					return text;
				}
			}

			/// <summary>
			/// 挂后 column text.
			/// </summary>
			public string AppNoAfter
			{
				get
				{
					// Mirrors AppYesAfter with the loss fields: KSMoney and KSAfter when IsKSTZ is
					// set, otherwise NoAfter plus NoOtherFN in brackets.
					string text = this.IsKSTZ ? string.Format("亏损{0}跳第{1}局", this.KSMoney, this.KSAfter) : string.Format("第{0}局", this.NoAfter);
					if (!this.IsKSTZ && this.GetNoOtherFN != "")
					{
						text += string.Format("【{0}】", this.GetNoOtherFN);
					}
					return text;
				}
			}
		}

		/// <summary>
		/// 超级开某投某: when the draw wins the watched play with the watched codes, bet the bet codes.
		/// </summary>
		public class CJKMTM
		{
			public string CJKMTMKCPlayType;

			public string CJKMTMKCPlayName;

			/// <summary>
			/// Default winning-count range, turned into numbers by CJKMTMKCRXZJList.
			/// </summary>
			public string CJKMTMKCRXZJ = "1-10";

			public List<int> CJKMTMKCRXWZList = new List<int>();

			public string CJKMTMKCValue;

			public string CJKMTMBetsValue;

			/// <summary>
			/// CheckCount fills the watched and bet code lists from CJKMTMKCValue and
			/// CJKMTMBetsValue, and GetBetsCode reads them.
			/// </summary>
			public List<string> KCNumberList = new List<string>();

			public List<string> NumberList = new List<string>();

			public string CJKMTMKCPlay
			{
				get
				{
					return this.CJKMTMKCPlayType + this.CJKMTMKCPlayName;
				}
			}

			public ConfigurationStatus.PlayBase CJKMTMKCPlayInfo
			{
				get
				{
					// Looked up again on every read; CheckCount uses its CodeCount to parse the
					// watched codes.
					return Class1.smethod_289(this.CJKMTMKCPlayType, this.CJKMTMKCPlayName);
				}
			}

			public List<int> CJKMTMKCRXZJList
			{
				get
				{
					return Class1.GetRXZJStringSplitCode(this.CJKMTMKCRXZJ);
				}
			}
		}

		public partial class FNCJKMTM : FNBase
		{
			public override Dictionary<string, BetsCode> CountNumber(BetsScheme pScheme, List<OpenData> pDataList, int pIndex)
			{
				// This method bets a single group, so its result uses only key "0".
				string pZuKey = "0";
				// The rebuild decision below uses this value as read here, before CheckIsNeedJK
				// runs.
				bool zuKeyIsChange = pScheme.ZuKeyIsChange;
				Dictionary<string, BetsCode> dictionary = new Dictionary<string, BetsCode>();
				string betsJKExpect = this.BetsJKExpect;
				List<string> list = new List<string>();
				// When CheckIsNeedJK returns false the replay is skipped and the method bets
				// without a condition.
				bool flag = this.CheckIsNeedJK(pScheme, pZuKey, betsJKExpect);
				if (flag)
				{
					// The replay takes, at each step num, the codes GetBetsCode gives from draw
					// pIndex+num+1 and checks them against draw pIndex+num, adding "1" for a hit
					// and "0" for a miss until the record is as long as BetsJKExpect or the data
					// runs out.
					int num = 0;
					while (pIndex + num + 1 < pDataList.Count)
					{
						List<string> codeList = pDataList[pIndex + num].CodeList;
						List<string> betsCode = this.GetBetsCode(pDataList, pIndex + num + 1);
						List<List<int>> list2 = Class1.smethod_293(this.PlayType, this.PlayName, this.RXWZList, betsCode);
						string empty = string.Empty;
						string betCode;
						int num2 = Class1.VerificationCode(this.Play, list2, codeList, betsCode, ref empty, out betCode);
						list.Add(Class1.smethod_297(num2, this.Play, this.RXZJList) ? "1" : "0");
						if (list.Count >= betsJKExpect.Length)
						{
							break;
						}
						num++;
					}
				}
				// The record starts at pIndex, so reversing it puts the farthest draw first. With
				// BetsJKExpect "01", a hit at pIndex and a miss at pIndex+1 give [1,0], which
				// reverses to "01" and matches.
				list.Reverse();
				// A mismatch, including a record cut short by the end of the data, returns an
				// empty dictionary, so nothing is bet.
				if (string.Join("", list.ToArray()) == betsJKExpect || !flag)
				{
					// Codes are rebuilt only when the key changed, IsQQG is set or nothing is
					// cached; otherwise the previous codes are bet again.
					if (zuKeyIsChange || pScheme.IsQQG || pScheme.ZuKeySaveList.Count == 0)
					{
						pScheme.ZuKeySaveList = this.GetBetsCode(pDataList, pIndex);
					}
					dictionary[pZuKey] = new BetsCode(pScheme.ZuKeySaveList, null);
				}
				return dictionary;
			}

			/// <summary>
			/// The bet codes when draw pIndex wins the watched play with the watched codes, else
			/// an empty list.
			/// </summary>
			public List<string> GetBetsCode(List<OpenData> pDataList, int pIndex)
			{
				List<string> list = new List<string>();
				List<string> kcCode = Class1.smethod_70(this.cjkmtm.KCNumberList);
				List<List<int>> positionList = Class1.smethod_293(this.cjkmtm.CJKMTMKCPlayType, this.cjkmtm.CJKMTMKCPlayName, this.cjkmtm.CJKMTMKCRXWZList, kcCode);
				string empty = string.Empty;
				string betCode;
				// Draw pIndex is checked against the watched play, positions and codes;
				// smethod_297 then uses the result and the winning-count range to decide whether
				// that counts as a hit.
				int result = Class1.VerificationCode(this.cjkmtm.CJKMTMKCPlay, positionList, pDataList[pIndex].CodeList, kcCode, ref empty, out betCode);
				if (Class1.smethod_297(result, this.cjkmtm.CJKMTMKCPlay, this.cjkmtm.CJKMTMKCRXZJList))
				{
					// Only a hit returns the bet codes. A miss gives an empty list, and when
					// CountNumber caches it, the empty cache is rebuilt on its next call.
					list = Class1.smethod_70(this.cjkmtm.NumberList);
				}
				return list;
			}

			public override bool CheckCount(BetsScheme pScheme, ref string pHint)
			{
				// The watched codes are parsed with the watched play's CodeCount; any text the
				// parser puts in pHint ends the check with false.
				List<List<string>> kcList = Class1.apXirqvnw3(this.cjkmtm.CJKMTMKCValue, this.cjkmtm.CJKMTMKCPlayInfo.CodeCount, this.cjkmtm.CJKMTMKCPlay, ref pHint);
				if (pHint != "")
				{
					return false;
				}
				// Each parsed group is assigned in turn, so KCNumberList ends up holding the last
				// group.
				foreach (List<string> current in kcList)
				{
					this.cjkmtm.KCNumberList = current;
				}
				// Bet codes are parsed with this scheme's own play, not the watched play.
				List<List<string>> list = Class1.apXirqvnw3(this.cjkmtm.CJKMTMBetsValue, this.PlayInfo.CodeCount, this.Play, ref pHint);
				if (pHint != "")
				{
					return false;
				}
				foreach (List<string> current in list)
				{
					this.cjkmtm.NumberList = current;
				}
				return true;
			}

			public override void CountZuKeyIndexMain(string pZuKey, BetsScheme pScheme, bool pReset)
			{
				// A reset clears the change flag; any other call marks the codes for rebuilding on
				// the next CountNumber.
				pScheme.ZuKeyIsChange = !pReset;
			}

			public override void StringToInfo(string pValue)
			{
				// The base settings are read first. The same text is then split into key/value
				// lines, and only this method's keys are taken; other keys are ignored.
				base.StringToInfo(pValue);
				Dictionary<string, string> dictionary = Class1.smethod_417(pValue, "\r\n");
				foreach (string key in dictionary.Keys)
				{
					switch (key)
					{
						case CJKMTMKCPlayTypeString:
							this.cjkmtm.CJKMTMKCPlayType = dictionary[key];
							break;
						case CJKMTMKCPlayNameString:
							this.cjkmtm.CJKMTMKCPlayName = dictionary[key];
							break;
						case CJKMTMKCRXZJString:
							this.cjkmtm.CJKMTMKCRXZJ = dictionary[key];
							break;
						case CJKMTMKCRXWZListString:
							// Positions are stored comma-joined, as InfoToString writes them.
							this.cjkmtm.CJKMTMKCRXWZList = Class1.smethod_88(dictionary[key], ",");
							break;
						case CJKMTMKCValueString:
							this.cjkmtm.CJKMTMKCValue = dictionary[key];
							break;
						case CJKMTMBetsValueString:
							this.cjkmtm.CJKMTMBetsValue = dictionary[key];
							break;
					}
				}
			}

			public override string InfoToString()
			{
				string str = base.InfoToString();
				Dictionary<string, string> dictionary = new Dictionary<string, string>
				{
					[CJKMTMKCPlayTypeString] = this.cjkmtm.CJKMTMKCPlayType,
					[CJKMTMKCPlayNameString] = this.cjkmtm.CJKMTMKCPlayName,
					[CJKMTMKCRXZJString] = this.cjkmtm.CJKMTMKCRXZJ,
					[CJKMTMKCRXWZListString] = Class1.smethod_99(this.cjkmtm.CJKMTMKCRXWZList, ","),
					[CJKMTMKCValueString] = this.cjkmtm.CJKMTMKCValue,
					[CJKMTMBetsValueString] = this.cjkmtm.CJKMTMBetsValue
				};
				// The lines are appended after the base text with "\r\n" so StringToInfo can read
				// both parts from one string.
				return str + "\r\n" + Class1.smethod_97(dictionary, "\r\n");
			}
		}

		/// <summary>
		/// 随机出号: every draw bets SJCount codes drawn at random from all codes of the play.
		/// </summary>
		public class FNSJCH : ConfigurationStatus.FNBase
		{
			public const string SJCountString = "随机出号个数";

			/// <summary>
			/// One generator shared by every instance.
			/// </summary>
			private static readonly Random random_0 = new Random();

			/// <summary>
			/// Held as text; CheckCount requires a positive integer before GetBetsCode converts it.
			/// </summary>
			public string SJCount = "";

			public FNSJCH()
			{
			}

			public FNSJCH(string pValue)
			{
				// An empty settings string gives the default of 5 codes; otherwise the saved
				// settings are read.
				if (pValue == "")
				{
					this.SJCount = "5";
				}
				else
				{
					this.StringToInfo(pValue);
				}
			}

			public override Dictionary<string, ConfigurationStatus.BetsCode> CountNumber(ConfigurationStatus.BetsScheme pScheme, List<ConfigurationStatus.OpenData> pDataList, int pIndex)
			{
				string pZuKey = "0";
				Dictionary<string, ConfigurationStatus.BetsCode> dictionary = new Dictionary<string, ConfigurationStatus.BetsCode>();
				// There is no replay here. Codes are drawn fresh only when the key changed, IsQQG
				// is set or nothing is cached, so one random set stays in play across draws until
				// then.
				if (pScheme.ZuKeyIsChange || pScheme.IsQQG || pScheme.ZuKeySaveList.Count == 0)
				{
					pScheme.ZuKeySaveList = this.GetBetsCode();
				}
				dictionary[pZuKey] = new ConfigurationStatus.BetsCode(pScheme.ZuKeySaveList, null);
				return dictionary;
			}

			/// <summary>
			/// SJCount codes of the play's full code list, in random order of choice but listed in
			/// code order. A count above the list size takes the whole list. 直选复式 bets one code
			/// per position (as 冷热温出号 does): SJCount single codes for each position.
			/// </summary>
			public List<string> GetBetsCode()
			{
				if (Class1.smethod_258(this.Play))
				{
					// Each position in IndexList gets its own random pick of single codes, joined
					// into one string, so SJCount "2" over three positions gives three strings of
					// two codes each.
					return this.PlayInfo.IndexList.Select(t => CommFunc.JoinCodes(this.GetBetsCode(CommFunc.GetCombinaList(ConfigurationStatus.CombinaType.ZX, 1, -1, -1)))).ToList();
				}
				// Other plays draw from all combinations of CodeCount codes for the play's
				// combination type.
				return this.GetBetsCode(CommFunc.GetCombinaList(CommFunc.GetCombinaType(this.Play), this.PlayInfo.CodeCount, -1, -1));
			}

			private List<string> GetBetsCode(List<string> all)
			{
				// The count is capped at the list size so enough distinct indexes exist; SJCount 8
				// over a list of 6 takes all 6.
				int count = Math.Min(Convert.ToInt32(this.SJCount), all.Count);
				List<int> picked = new List<int>();
				// Indexes are drawn until count distinct ones are found; repeats are thrown away.
				while (picked.Count < count)
				{
					int index = random_0.Next(all.Count);
					if (!picked.Contains(index))
					{
						picked.Add(index);
					}
				}
				// Sorting the indexes returns the codes in list order, whatever order they were
				// drawn in.
				picked.Sort();
				List<string> list = new List<string>();
				foreach (int index in picked)
				{
					list.Add(all[index]);
				}
				return list;
			}

			public override bool CheckCount(ConfigurationStatus.BetsScheme pScheme, ref string pHint)
			{
				int count;
				if (!int.TryParse(this.SJCount, out count) || count <= 0)
				{
					pHint = "随机出号个数不正确！";
					return false;
				}
				return true;
			}

			public override void CountZuKeyIndexMain(string pZuKey, ConfigurationStatus.BetsScheme pScheme, bool pReset)
			{
				pScheme.ZuKeyIsChange = !pReset;
			}

			public override void StringToInfo(string pValue)
			{
				base.StringToInfo(pValue);
				Dictionary<string, string> dictionary = Class1.smethod_417(pValue, "\r\n");
				if (dictionary.ContainsKey(SJCountString))
				{
					this.SJCount = dictionary[SJCountString];
				}
			}

			public override string InfoToString()
			{
				string str = base.InfoToString();
				Dictionary<string, string> dictionary = new Dictionary<string, string>
				{
					[SJCountString] = this.SJCount
				};
				return str + "\r\n" + Class1.smethod_97(dictionary, "\r\n");
			}
		}

		/// <summary>
		/// 遗漏出号: bets the codes of the play whose omission (draws since the code last won)
		/// compares with YLValue as ylchType says.
		/// </summary>
		public class FNYLCH : ConfigurationStatus.FNBase
		{
			public const string YLTypeString = "遗漏出号类型";

			public const string YLValueString = "遗漏出号期数";

			public ConfigurationStatus.YLCHType ylchType;

			public string YLValue = "";

			public FNYLCH()
			{
			}

			public FNYLCH(string pValue)
			{
				if (pValue == "")
				{
					// An empty settings string gives the defaults: omission of at least 5.
					this.ylchType = ConfigurationStatus.YLCHType.DaYuDeng;
					this.YLValue = "5";
				}
				else
				{
					this.StringToInfo(pValue);
				}
			}

			public override Dictionary<string, ConfigurationStatus.BetsCode> CountNumber(ConfigurationStatus.BetsScheme pScheme, List<ConfigurationStatus.OpenData> pDataList, int pIndex)
			{
				string pZuKey = "0";
				bool zuKeyIsChange = pScheme.ZuKeyIsChange;
				Dictionary<string, ConfigurationStatus.BetsCode> dictionary = new Dictionary<string, ConfigurationStatus.BetsCode>();
				string betsJKExpect = this.BetsJKExpect;
				List<string> list = new List<string>();
				bool flag = this.CheckIsNeedJK(pScheme, pZuKey, betsJKExpect);
				if (flag)
				{
					int num = 0;
					// This is the same replay as in FNCJKMTM: codes picked from draw pIndex+num+1
					// are scored against draw pIndex+num, here with CheckWin.
					while (pIndex + num + 1 < pDataList.Count)
					{
						List<string> codeList = pDataList[pIndex + num].CodeList;
						List<string> betsCode = this.GetBetsCode(pDataList, pIndex + num + 1);
						list.Add(this.CheckWin(betsCode, codeList) ? "1" : "0");
						if (list.Count >= betsJKExpect.Length)
						{
							break;
						}
						num++;
					}
				}
				list.Reverse();
				// A matching record, or no JK check, bets the cached or rebuilt codes; anything
				// else returns an empty dictionary.
				if (string.Join("", list.ToArray()) == betsJKExpect || !flag)
				{
					if (zuKeyIsChange || pScheme.IsQQG || pScheme.ZuKeySaveList.Count == 0)
					{
						pScheme.ZuKeySaveList = this.GetBetsCode(pDataList, pIndex);
					}
					dictionary[pZuKey] = new ConfigurationStatus.BetsCode(pScheme.ZuKeySaveList, null);
				}
				return dictionary;
			}

			private bool CheckWin(List<string> pBetsCode, List<string> pOpenCodeList)
			{
				// Win test shared by the replay and GetOmission: positions come from smethod_293,
				// the result from VerificationCode, and smethod_297 decides using RXZJList.
				List<List<int>> list = Class1.smethod_293(this.PlayType, this.PlayName, this.RXWZList, pBetsCode);
				string empty = string.Empty;
				string betCode;
				int result = Class1.VerificationCode(this.Play, list, pOpenCodeList, pBetsCode, ref empty, out betCode);
				return Class1.smethod_297(result, this.Play, this.RXZJList);
			}

			/// <summary>
			/// Omission of one code as seen from draw pIndex: how many draws, newest first, pass
			/// before the code wins. A code that never wins in the list counts every draw.
			/// </summary>
			public int GetOmission(string pCode, List<ConfigurationStatus.OpenData> pDataList, int pIndex)
			{
				List<string> code = new List<string> { pCode };
				int num = 0;
				// Counts the draws from pIndex up to, but not including, the first win. If the
				// code first wins at pIndex+2, the omission is 2.
				for (int i = pIndex; i < pDataList.Count; i++)
				{
					if (this.CheckWin(code, pDataList[i].CodeList))
					{
						break;
					}
					num++;
				}
				return num;
			}

			/// <summary>
			/// 直选复式 bets one code per position (as 冷热温出号 does): the single codes whose omission
			/// at that position (pPosition, 1-based) fits.
			/// </summary>
			public List<string> GetBetsCode(List<ConfigurationStatus.OpenData> pDataList, int pIndex, int pPosition = 0)
			{
				// A top-level call with position 0 splits 直选复式 into one call per position; those
				// calls pass a 1-based position and do not enter this branch again.
				if (pPosition == 0 && Class1.smethod_258(this.Play))
				{
					return this.PlayInfo.IndexList.Select(p => CommFunc.JoinCodes(this.GetBetsCode(pDataList, pIndex, p))).ToList();
				}
				List<string> list = new List<string>();
				// YLValue must be an integer or this throws; CheckCount requires a non-negative
				// one.
				int value = Convert.ToInt32(this.YLValue);
				// For a single position the candidates are all single codes of type ZX; otherwise
				// they are all combinations of the play.
				List<string> all = CommFunc.GetCombinaList((pPosition == 0) ? CommFunc.GetCombinaType(this.Play) : ConfigurationStatus.CombinaType.ZX, (pPosition == 0) ? this.PlayInfo.CodeCount : 1, -1, -1);
				foreach (string pCode in all)
				{
					// For a single position, the omission counts draws from pIndex until the code
					// shows at that position: first codes 5, 7, 3 give code 3 an omission of 2.
					// Otherwise GetOmission applies the full win test.
					int omission = (pPosition == 0) ? this.GetOmission(pCode, pDataList, pIndex) : pDataList.Skip(pIndex).TakeWhile(t => t.CodeList[pPosition - 1] != pCode).Count();
					bool flag = false;
					// A type outside the five cases leaves flag false, so no code is added. With
					// DaYuDeng and YLValue 5, omission 5 qualifies and 4 does not.
					switch (this.ylchType)
					{
						case ConfigurationStatus.YLCHType.DaYu:
							flag = omission > value;
							break;
						case ConfigurationStatus.YLCHType.XiaoYu:
							flag = omission < value;
							break;
						case ConfigurationStatus.YLCHType.DaYuDeng:
							flag = omission >= value;
							break;
						case ConfigurationStatus.YLCHType.XiaoYuDeng:
							flag = omission <= value;
							break;
						case ConfigurationStatus.YLCHType.DengYu:
							flag = omission == value;
							break;
					}
					if (flag)
					{
						list.Add(pCode);
					}
				}
				return list;
			}

			public override bool CheckCount(ConfigurationStatus.BetsScheme pScheme, ref string pHint)
			{
				int value;
				// Zero passes here, unlike the random count in FNSJCH.
				if (!int.TryParse(this.YLValue, out value) || value < 0)
				{
					pHint = "遗漏期数不正确！";
					return false;
				}
				return true;
			}

			public override void CountZuKeyIndexMain(string pZuKey, ConfigurationStatus.BetsScheme pScheme, bool pReset)
			{
				pScheme.ZuKeyIsChange = !pReset;
			}

			public override void StringToInfo(string pValue)
			{
				base.StringToInfo(pValue);
				Dictionary<string, string> dictionary = Class1.smethod_417(pValue, "\r\n");
				foreach (string key in dictionary.Keys)
				{
					switch (key)
					{
						case YLTypeString:
							// The type is stored as its integer value, as InfoToString writes it.
							this.ylchType = (ConfigurationStatus.YLCHType)Convert.ToInt32(dictionary[key]);
							break;
						case YLValueString:
							this.YLValue = dictionary[key];
							break;
					}
				}
			}

			public override string InfoToString()
			{
				string str = base.InfoToString();
				Dictionary<string, string> dictionary = new Dictionary<string, string>
				{
					[YLTypeString] = Convert.ToInt32(this.ylchType).ToString(),
					[YLValueString] = this.YLValue
				};
				return str + "\r\n" + Class1.smethod_97(dictionary, "\r\n");
			}
		}

		/// <summary>
		/// 组合方案出号: bets the member schemes together; the scheme counts as won when the number
		/// of winning members is in ZJ.
		/// </summary>
		public class FNZHFNCH : ConfigurationStatus.FNBase
		{
			public const string ZHFNNameString = "组合方案出号名称";

			public const string ZHFNZJString = "组合方案出号中奖";

			public string ZHFNName = "";

			public string ZJ = "";

			public FNZHFNCH()
			{
			}

			public FNZHFNCH(string pValue)
			{
				// An empty string leaves both settings empty; an empty ZJ later means all members
				// must win.
				if (!(pValue == ""))
				{
					this.StringToInfo(pValue);
				}
			}

			/// <summary>
			/// Callers get null here, not an empty dictionary.
			/// </summary>
			public override Dictionary<string, ConfigurationStatus.BetsCode> CountNumber(ConfigurationStatus.BetsScheme pScheme, List<ConfigurationStatus.OpenData> pDataList, int pIndex)
			{
				// The member schemes make the codes.
				return null;
			}

			public override List<string> GetZHFNNameList(ConfigurationStatus.BetsScheme pScheme)
			{
				// Member scheme names, separated by commas in ZHFNName.
				return Class1.smethod_86(this.ZHFNName, ",", -1);
			}

			public override List<int> GetZHFNZJList(ConfigurationStatus.BetsScheme pScheme)
			{
				string zj = this.ZJ;
				// An empty ZJ falls back to the member count: names "A,B,C" give "3", so all three
				// must win.
				if (zj == "")
				{
					zj = this.GetZHFNNameList(pScheme).Count.ToString();
				}
				// The text goes to smethod_76 to become the list of accepted winning counts.
				return Class1.smethod_76(zj);
			}

			public override void StringToInfo(string pValue)
			{
				// Reads the base settings first, then picks the name and ZJ keys from the same
				// key/value lines.
				base.StringToInfo(pValue);
				Dictionary<string, string> dictionary = Class1.smethod_417(pValue, "\r\n");
				foreach (string key in dictionary.Keys)
				{
					switch (key)
					{
						case ZHFNNameString:
							this.ZHFNName = dictionary[key];
							break;
						case ZHFNZJString:
							this.ZJ = dictionary[key];
							break;
					}
				}
			}

			public override string InfoToString()
			{
				string str = base.InfoToString();
				Dictionary<string, string> dictionary = new Dictionary<string, string>
				{
					[ZHFNNameString] = this.ZHFNName,
					[ZHFNZJString] = this.ZJ
				};
				// Appended after the base text so StringToInfo can read both parts back.
				return str + "\r\n" + Class1.smethod_97(dictionary, "\r\n");
			}
		}
	}
}
