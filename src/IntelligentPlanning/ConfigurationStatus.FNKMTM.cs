/*
 * Defines several betting-scheme types built on FNBase, plus the small records they use. Each
 * scheme type reads and writes its settings as keyed text through StringToInfo and InfoToString.
 * CheckCount turns the text settings into number lists, and CountNumber reads those lists. In
 * CountNumber, an optional monitoring pass replays the scheme against recent draws and compares
 * the hit pattern with BetsJKExpect before it produces a bet under the single group key "0". State
 * that lasts between draws lives on the BetsScheme: ZuKeyDic holds a row index, ZuKeyIsChange is
 * set by CountZuKeyIndexMain, and ZuKeySaveList keeps the last bet so it can be reused.
 */
using System;
using System.Collections.Generic;

namespace IntelligentPlanning
{
	public partial class ConfigurationStatus
	{
		public partial class FNGJDMLH : ConfigurationStatus.FNBase
		{
			/// <summary>
			/// An empty pValue builds a one-row default rotation for the current lottery group.
			/// Each row has four fields, in the order ID, Value, YesAfter, NoAfter. A group that
			/// none of the branches matches leaves DMLHValue unassigned here. Any other pValue is
			/// parsed by StringToInfo.
			/// </summary>
			public FNGJDMLH(string pValue)
			{
				if (pValue == "")
				{
					if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC)
					{
						// For this group the default Value is a five-digit pick from GetRandom, so
						// a new scheme does not repeat a Value already used by another scheme of
						// the same play.
						string random = GetRandom();
						this.DMLHValue = string.Format("1|{0}|1|1", random);
					}
					else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPTD)
					{
						this.DMLHValue = "1|1 2 3|1|1";
					}
					else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
					{
						this.DMLHValue = "1|01 02 03|1|1";
					}
					else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
					{
						this.DMLHValue = "1|01 02 03|1|1";
					}
					else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
					{
						this.DMLHValue = "1|01 02 03|1|1";
					}
					else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.LuckyHash)
					{
						this.DMLHValue = "1|下注|1|1";
					}
					else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.LuckyBaccarat)
					{
						this.DMLHValue = "1|闲 和|1|1";
					}
					else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.LuckyDragonTiger)
					{
						this.DMLHValue = "1|龙 虎|1|1";
					}
					else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.TailBigSmall)
					{
						this.DMLHValue = "1|大 小|1|1";
					}
					else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.TailSingleDouble)
					{
						this.DMLHValue = "1|单 双|1|1";
					}
					else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.SumSingleDouble)
					{
						this.DMLHValue = "1|单 双|1|1";
					}
					else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.Lucky28)
					{
						this.DMLHValue = "1|大 小|1|1";
					}
					else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPC28)
					{
						this.DMLHValue = "1|1 2 3|1|1";
					}
				}
				else
				{
					this.StringToInfo(pValue);
				}
			}

			/// <summary>
			/// Serialises DMLHValueList by handing each row's four fields, in the same order the
			/// setter reads them, to Class1.smethod_95 with "|", and then the row strings to the
			/// same method with ";".
			/// </summary>
			public string DMLHValue
			{
				get
				{
					List<string> list = new List<string>();
					List<ConfigurationStatus.GJDMLH>.Enumerator enumerator = this.DMLHValueList.GetEnumerator();
					try
					{
						while (enumerator.MoveNext())
						{
							ConfigurationStatus.GJDMLH current = enumerator.Current;
							List<string> list2 = new List<string>();
							list2.Add(current.ID.ToString());
							list2.Add(current.Value);
							list2.Add(current.YesAfter.ToString());
							list2.Add(current.NoAfter.ToString());
							list.Add(Class1.smethod_95(list2, "|"));
						}
					}
					finally
					{
						((IDisposable)enumerator).Dispose();
					}
					return Class1.smethod_95(list, ";");
				}
				set
				{
					// Assigning this property replaces every row, because the list is cleared
					// first. Each row must yield at least four pieces, with numeric pieces at 0, 2
					// and 3, or Convert.ToInt32 or the indexer throws. For example, "1|1 2 3|1|1"
					// gives ID 1, Value "1 2 3", YesAfter 1 and NoAfter 1. NumberList is left
					// empty here; CheckCount fills it.
					List<string> list = Class1.smethod_86(value, ";", -1);
					this.DMLHValueList.Clear();
					List<string>.Enumerator enumerator = list.GetEnumerator();
					try
					{
						while (enumerator.MoveNext())
						{
							List<string> list2 = Class1.smethod_86(enumerator.Current, "|", -1);
							ConfigurationStatus.GJDMLH item = new ConfigurationStatus.GJDMLH();
							item.ID = Convert.ToInt32(list2[0]);
							item.Value = list2[1];
							item.YesAfter = Convert.ToInt32(list2[2]);
							item.NoAfter = Convert.ToInt32(list2[3]);
							this.DMLHValueList.Add(item);
						}
					}
					finally
					{
						((IDisposable)enumerator).Dispose();
					}
				}
			}

			/// <summary>
			/// Produces the bet for the current row of the rotation. The row index is kept in
			/// ZuKeyDic["0"], which starts at 0 the first time a scheme is seen.
			/// CountZuKeyIndexMain moves it between draws.
			/// </summary>
			public override Dictionary<string, ConfigurationStatus.BetsCode> CountNumber(ConfigurationStatus.BetsScheme pScheme, List<ConfigurationStatus.OpenData> pDataList, int pIndex)
			{
				string pZuKey = "0";
				Dictionary<string, ConfigurationStatus.BetsCode> dictionary = new Dictionary<string, ConfigurationStatus.BetsCode>();
				if (!pScheme.ZuKeyDic.ContainsKey(pZuKey))
				{
					pScheme.ZuKeyDic[pZuKey] = 0;
				}
				base.Mode = ConfigurationStatus.SchemeMode.ZHHH;
				string betsJKExpect = this.BetsJKExpect;
				List<string> list = new List<string>();
				// When monitoring is needed, one "1" (hit) or "0" (miss) is recorded per draw,
				// starting at pIndex and moving to higher indexes. Recording stops once there are
				// as many results as BetsJKExpect has characters, or when the data runs out.
				bool flag = this.CheckIsNeedJK(pScheme, pZuKey, betsJKExpect);
				if (flag)
				{
					int num = 0;
					while (pIndex + num < pDataList.Count)
					{
						List<string> codeList = pDataList[pIndex + num].CodeList;
						// Monitoring always tests row 0, whatever row the rotation is currently
						// on.
						ConfigurationStatus.GJDMLH value = this.DMLHValueList[0];
						List<string> list2 = Class1.smethod_70(value.NumberList);
						List<List<int>> list3 = Class1.smethod_293(this.PlayType, this.PlayName, this.RXWZList, list2);
						string empty = string.Empty;
						string betCode;
						int num2 = Class1.VerificationCode(this.Play, list3, codeList, list2, ref empty, out betCode);
						bool item = Class1.smethod_297(num2, this.Play, this.RXZJList);
						list.Add(item ? "1" : "0");
						if (list.Count >= betsJKExpect.Length)
						{
							break;
						}
						num++;
					}
				}
				// The results are reversed, so the string reads from the highest index checked
				// down to pIndex. For example, a hit at pIndex and a miss at pIndex+1 give "01",
				// which does not match a pattern of "10". A run cut short by the end of the data
				// is shorter than the pattern and cannot match.
				list.Reverse();
				string temp = string.Join("", list.ToArray());
				// A bet is made only when the pattern matches or no monitoring is needed.
				// Otherwise the returned dictionary is empty. The bet is the NumberList of the row
				// that ZuKeyDic["0"] points to.
				if (temp == betsJKExpect || !flag)
				{
					int num3 = pScheme.ZuKeyDic[pZuKey];
					ConfigurationStatus.GJDMLH value2 = this.DMLHValueList[num3];
					List<string> list2 = Class1.smethod_70(value2.NumberList);
					dictionary[pZuKey] = new ConfigurationStatus.BetsCode(list2, null);
				}
				return dictionary;
			}

			/// <summary>
			/// Fills each row's NumberList from its Value text. It stops at the first row that sets
			/// a non-empty pHint, so the rows after that one keep their old lists. CountNumber
			/// reads NumberList, which is filled only here.
			/// </summary>
			public override bool CheckCount(ConfigurationStatus.BetsScheme pScheme, ref string pHint)
			{
				foreach (ConfigurationStatus.GJDMLH current in this.DMLHValueList)
				{
					current.NumberList = Class1.BetContentValidate(current.Value, this.PlayInfo.CodeCount, this.Play, ref pHint);
					if (pHint != "")
					{
						return false;
					}
				}
				return true;
			}

			/// <summary>
			/// Moves the rotation to the row named by the current row's NoAfter (on reset) or
			/// YesAfter (otherwise). Those values are 1-based, so one is subtracted. For example,
			/// the current row has YesAfter 2 and NoAfter 1: without reset the index becomes 1, the
			/// second row, and with reset it becomes 0. The value must lie between 1 and the row
			/// count, or the next CountNumber lookup fails.
			/// </summary>
			public override void CountZuKeyIndexMain(string pZuKey, ConfigurationStatus.BetsScheme pScheme, bool pReset)
			{
				int num = pScheme.ZuKeyDic[pZuKey];
				ConfigurationStatus.GJDMLH gJDMLH = this.DMLHValueList[num];
				num = (pReset ? (gJDMLH.NoAfter - 1) : (gJDMLH.YesAfter - 1));
				pScheme.ZuKeyDic[pZuKey] = num;
			}

			/// <summary>
			/// The base class parses the shared settings first. Then only the rotation-content key
			/// is taken from the dictionary built by Class1.smethod_417. Assigning it goes through
			/// the DMLHValue setter, which rebuilds the rows.
			/// </summary>
			public override void StringToInfo(string pValue)
			{
				base.StringToInfo(pValue);
				Dictionary<string, string> dictionary = Class1.smethod_417(pValue, "\r\n");
				string text=null;
				foreach (string text2 in dictionary.Keys)
				{
					text = text2;
					if (text != null && text == "高级定码轮换内容")
					{
						this.DMLHValue = dictionary[text2];
					}
				}
			}

			/// <summary>
			/// This type's entry is joined to the base text with the same "\r\n" separator that
			/// StringToInfo splits on, so the output can be read back.
			/// </summary>
			public override string InfoToString()
			{
				string str = base.InfoToString();
				Dictionary<string, string> dictionary = new Dictionary<string, string>
				{
					["高级定码轮换内容"] = this.DMLHValue
				};
				string str2 = Class1.smethod_97(dictionary, "\r\n");
				return str + "\r\n" + str2;
			}

			/// <summary>
			/// Gathers every row Value, from all GJDMLH schemes of the same Play, whose
			/// Class1.smethod_277 result has five entries. It then starts at a random index in the
			/// list from Class1.smethod_247 and steps forward one entry at a time, wrapping to 0,
			/// until it finds a formatted value that is not already in that set.
			/// </summary>
			public string GetRandom()
			{
				Dictionary<string, string> dictionary = new Dictionary<string, string>();
				foreach (string current in Class11.scaccountData_0.SchemeDic.Keys)
				{
					ConfigurationStatus.Scheme scheme = Class11.scaccountData_0.SchemeDic[current];
					if (scheme.FNCHType == ConfigurationStatus.SchemeCHType.GJDMLH && scheme.fnbase_0.Play == this.Play)
					{
						List<ConfigurationStatus.GJDMLH> dMLHValueList = ((ConfigurationStatus.FNGJDMLH)scheme.fnbase_0).DMLHValueList;
						foreach (ConfigurationStatus.GJDMLH current2 in dMLHValueList)
						{
							string value = current2.Value;
							List<string> list = Class1.smethod_277(value, this.Play);
							if (list.Count == 5)
							{
								dictionary[value] = "";
							}
						}
					}
				}
				List<string> list2 = Class1.smethod_247(ConfigurationStatus.CombinaType.PX, 5, -1, -1);
				int num = list2.Count - 1;
				int num2 = Class1.smethod_359(0, num);
				string text = list2[num2];
				string text2 = Class1.smethod_275(text, this.Play, "");
				while (dictionary.ContainsKey(text2))
				{
					num2++;
					if (num2 >= num)
					{
						num2 = 0;
					}
					text = list2[num2];
					text2 = Class1.smethod_275(text, this.Play, "");
				}
				return text2;
			}
		}

		/// <summary>
		/// One row of a rotation. YesAfter and NoAfter hold the 1-based row number to move to next,
		/// and both default to 1, the first row. NumberList is the parsed form of Value, and
		/// CheckCount fills it.
		/// </summary>
		public class GJDMLH
		{
			public int ID = -1;

			public string Value = "";

			public List<string> NumberList = new List<string>();

			public int YesAfter = 1;

			public int NoAfter = 1;

			/// <summary>
			/// Copies ID, Value, YesAfter and NoAfter but not NumberList. The copy therefore starts
			/// with an empty list until CheckCount runs on it.
			/// </summary>
			public GJDMLH(ConfigurationStatus.GJDMLH pInfo)
			{
				this.ID = pInfo.ID;
				this.Value = pInfo.Value;
				this.YesAfter = pInfo.YesAfter;
				this.NoAfter = pInfo.NoAfter;
			}

			public GJDMLH(int pID)
			{
				this.ID = pID;
			}

			public GJDMLH()
			{
			}
		}

		/// <summary>
		/// Bets a fixed set of numbers only when, at any of the chosen positions of a draw, the
		/// drawn number is one of the chosen codes. All settings are held in KMTMInfo.
		/// </summary>
		public class FNKMTM : ConfigurationStatus.FNBase
		{
			public ConfigurationStatus.KMTM KMTMInfo = new ConfigurationStatus.KMTM();

			public const string KMTMTypeListString = "开某投某类型";

			public const string KMTMCodeString = "开某投某号码";

			public const string KMTMValueString = "开某投某内容";

			public FNKMTM()
			{
			}

			/// <summary>
			/// An empty pValue sets defaults: the positions from Class1.smethod_76("0-4"), the code
			/// text "0-2" and the bet content "1 2 3". Any other pValue is parsed by StringToInfo.
			/// </summary>
			public FNKMTM(string pValue)
			{
				if (pValue == "")
				{
					this.KMTMInfo.KMTMTypeList = Class1.smethod_76("0-4");
					this.KMTMInfo.KMTMCode = "0-2";
					this.KMTMInfo.KMTMValue = "1 2 3";
				}
				else
				{
					this.StringToInfo(pValue);
				}
			}

			/// <summary>
			/// Monitoring checks the draw at pIndex+num against the bet built from the draw at
			/// pIndex+num+1. The loop therefore needs one more draw than the number of results it
			/// records.
			/// </summary>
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
					while (pIndex + num + 1 < pDataList.Count)
					{
						List<string> codeList = pDataList[pIndex + num].CodeList;
						List<string> betsCode = this.GetBetsCode(pDataList, pIndex + num + 1);
						List<List<int>> list2 = Class1.smethod_293(this.PlayType, this.PlayName, this.RXWZList, betsCode);
						string empty = string.Empty;
						string betCode;
						int num2 = Class1.VerificationCode(this.Play, list2, codeList, betsCode, ref empty, out betCode);
						bool item = Class1.smethod_297(num2, this.Play, this.RXZJList);
						list.Add(item ? "1" : "0");
						if (list.Count >= betsJKExpect.Length)
						{
							break;
						}
						num++;
					}
				}
				list.Reverse();
				string temp = string.Join("", list.ToArray());
				if (temp == betsJKExpect || !flag)
				{
					// A new bet is built only when CountZuKeyIndexMain has flagged a change, when
					// IsQQG is set, or when nothing is saved yet. Otherwise ZuKeySaveList is
					// reused, so one bet carries over several draws. GetBetsCode can return an
					// empty list, and an empty saved list is rebuilt on the next call.
					if (zuKeyIsChange || pScheme.IsQQG || pScheme.ZuKeySaveList.Count == 0)
					{
						List<string> betsCode2 = pScheme.ZuKeySaveList = this.GetBetsCode(pDataList, pIndex);
					}
					dictionary[pZuKey] = new ConfigurationStatus.BetsCode(pScheme.ZuKeySaveList, null);
				}
				return dictionary;
			}

			/// <summary>
			/// Checks the draw at pIndex, one position at a time, as listed in KMTMTypeList. The
			/// first position whose number is in KMTMCodeList ends the search, and the result is
			/// then built from KMTMValueInfo.NumberList. For example, with positions [0, 1] and
			/// draw digits "7", "1", position 1 matches if 1 is among the codes. When no position
			/// matches, the list is empty. A position past the end of CodeList, or a digit that is
			/// not numeric, throws.
			/// </summary>
			public List<string> GetBetsCode(List<ConfigurationStatus.OpenData> pDataList, int pIndex)
			{
				List<string> list = new List<string>();
				bool flag = false;
				ConfigurationStatus.OpenData openData = pDataList[pIndex];
				for (int i = 0; i < this.KMTMInfo.KMTMTypeList.Count; i++)
				{
					int num = Convert.ToInt32(openData.CodeList[this.KMTMInfo.KMTMTypeList[i]]);
					// KMTMCodeList is re-parsed from KMTMCode on every access, so this check
					// parses the code text once for each position.
					if (this.KMTMInfo.KMTMCodeList.Contains(num))
					{
						flag = true;
						break;
					}
				}
				if (flag)
				{
					ConfigurationStatus.DMLH kMTMValueInfo = this.KMTMInfo.KMTMValueInfo;
					list = Class1.smethod_70(kMTMValueInfo.NumberList);
				}
				return list;
			}

			/// <summary>
			/// Rebuilds KMTMValueInfo from the KMTMValue text. If Class1.apXirqvnw3 returns several
			/// lists, each one overwrites the last, so only the final list and its count are kept.
			/// An empty result leaves a new, default DMLH in place.
			/// </summary>
			public override bool CheckCount(ConfigurationStatus.BetsScheme pScheme, ref string pHint)
			{
				this.KMTMInfo.KMTMValueInfo = new ConfigurationStatus.DMLH();
				List<List<string>> list = Class1.apXirqvnw3(this.KMTMInfo.KMTMValue, this.PlayInfo.CodeCount, this.Play, ref pHint);
				if (pHint != "")
				{
					return false;
				}
				foreach (List<string> current in list)
				{
					this.KMTMInfo.KMTMValueInfo.NumberList = current;
					this.KMTMInfo.KMTMValueInfo.Number = current.Count;
				}
				return true;
			}

			/// <summary>
			/// A non-reset call flags a change, so the next CountNumber builds a fresh bet. A reset
			/// keeps the saved one.
			/// </summary>
			public override void CountZuKeyIndexMain(string pZuKey, ConfigurationStatus.BetsScheme pScheme, bool pReset)
			{
				pScheme.ZuKeyIsChange = !pReset;
			}

			/// <summary>
			/// Reads the three keys this type owns. The position list is split on "," by
			/// Class1.smethod_88, which is the separator InfoToString writes with.
			/// </summary>
			public override void StringToInfo(string pValue)
			{
				base.StringToInfo(pValue);
				Dictionary<string, string> dictionary = Class1.smethod_417(pValue, "\r\n");
				string text=null;
				foreach (string text2 in dictionary.Keys)
				{
					string text3 = text2;
					text=text2;
					if (text != null)
					{
						if (!(text3 == "开某投某内容"))
						{
							if (!(text3 == "开某投某号码"))
							{
								if (text3 == "开某投某类型")
								{
									this.KMTMInfo.KMTMTypeList = Class1.smethod_88(dictionary[text2], ",");
								}
							}
							else
							{
								this.KMTMInfo.KMTMCode = dictionary[text2];
							}
						}
						else
						{
							this.KMTMInfo.KMTMValue = dictionary[text2];
						}
					}
				}
			}

			/// <summary>
			/// Writes the position list joined with "," together with the code and content text.
			/// These are the keys StringToInfo reads back.
			/// </summary>
			public override string InfoToString()
			{
				string str = base.InfoToString();
				Dictionary<string, string> dictionary = new Dictionary<string, string>
				{
					["开某投某类型"] = Class1.smethod_99(this.KMTMInfo.KMTMTypeList, ","),
					["开某投某号码"] = this.KMTMInfo.KMTMCode,
					["开某投某内容"] = this.KMTMInfo.KMTMValue
				};
				string str2 = Class1.smethod_97(dictionary, "\r\n");
				return str + "\r\n" + str2;
			}
		}

		public partial class KMTM
		{
			/// <summary>
			/// The raw bet-content text. CheckCount parses it into KMTMValueInfo.
			/// </summary>
			public string KMTMValue;

			/// <summary>
			/// The positions in a draw's CodeList that GetBetsCode checks, used as 0-based indexes.
			/// </summary>
			public List<int> KMTMTypeList = new List<int>();

			public string KMTMCode = "";

			public ConfigurationStatus.DMLH KMTMValueInfo = new ConfigurationStatus.DMLH();

			/// <summary>
			/// Builds a display string from the name that Class11.getDictionary_2 gives for each
			/// position. For the GPTD and GPPC28 groups at most the first three positions are
			/// shown; for other groups all of them are. For example, positions [0, 1, 2, 3] give
			/// three names under GPTD and four under any other group.
			/// </summary>
			public string KMTMViewType
			{
				get
				{
					bool flag = Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPTD || Class11.configurationStatus_0.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.GPPC28);
					List<string> list = new List<string>();
					int num = (this.KMTMTypeList.Count < 3) ? this.KMTMTypeList.Count : (flag ? 3 : this.KMTMTypeList.Count);
					for (int i = 0; i < num; i++)
					{
						int index = this.KMTMTypeList[i];
						string item = Class11.getDictionary_2()[index];
						list.Add(item);
					}
					return Class1.smethod_95(list, ",");
				}
			}

			/// <summary>
			/// Computed from KMTMCode on each read. Changes made to the returned list are not
			/// stored.
			/// </summary>
			public List<int> KMTMCodeList
			{
				get
				{
					return Class1.smethod_76(this.KMTMCode);
				}
			}

			/// <summary>
			/// Copies the position list, the code and the content text. KMTMValueInfo starts as a
			/// new DMLH, so CheckCount must run on the copy before it can bet.
			/// </summary>
			public KMTM(ConfigurationStatus.KMTM pInfo)
			{
				this.KMTMTypeList = Class1.smethod_71<int>(pInfo.KMTMTypeList);
				this.KMTMCode = pInfo.KMTMCode;
				this.KMTMValue = pInfo.KMTMValue;
			}

			public KMTM()
			{
			}
		}

		/// <summary>
		/// A scheme that only stores two names. It runs no monitoring, and its bet comes from
		/// GetBetsCode.
		/// </summary>
		public class FNNZJH : ConfigurationStatus.FNBase
		{
			public const string NZJHNameString = "内置计划名称";

			public const string NZJHPlayNameString = "内置计划玩法名称";

			public string NZJHName;

			public string NZJHPlayName;

			public FNNZJH()
			{
			}

			public FNNZJH(string pValue)
			{
				if (pValue == "")
				{
					this.NZJHName = "";
					this.NZJHPlayName = "";
				}
				else
				{
					this.StringToInfo(pValue);
				}
			}

			public override Dictionary<string, ConfigurationStatus.BetsCode> CountNumber(ConfigurationStatus.BetsScheme pScheme, List<ConfigurationStatus.OpenData> pDataList, int pIndex)
			{
				string text = "0";
				bool zuKeyIsChange = pScheme.ZuKeyIsChange;
				Dictionary<string, ConfigurationStatus.BetsCode> dictionary = new Dictionary<string, ConfigurationStatus.BetsCode>();
				// A new bet is built only when CountZuKeyIndexMain has flagged a change or IsQQG
				// is set. Unlike the other types there is no empty-list check, and an entry under
				// "0" is always returned.
				if (zuKeyIsChange || pScheme.IsQQG)
				{
					List<string> betsCode = pScheme.ZuKeySaveList = this.GetBetsCode();
				}
				dictionary[text] = new ConfigurationStatus.BetsCode(pScheme.ZuKeySaveList, null);
				return dictionary;
			}

			public override void CountZuKeyIndexMain(string pZuKey, ConfigurationStatus.BetsScheme pScheme, bool pReset)
			{
				pScheme.ZuKeyIsChange = !pReset;
			}

			public List<string> GetBetsCode()
			{
				return new List<string>();
			}

			/// <summary>
			/// Reads the name and play-name keys after the base settings. Keys it does not
			/// recognise are ignored.
			/// </summary>
			public override void StringToInfo(string pValue)
			{
				base.StringToInfo(pValue);
				Dictionary<string, string> dictionary = Class1.smethod_417(pValue, "\r\n");
				string text=null;
				foreach (string text2 in dictionary.Keys)
				{
					text=text2;
					if (text != null)
					{
						if (!(text == "内置计划玩法名称"))
						{
							if (text == "内置计划名称")
							{
								this.NZJHName = dictionary[text2];
							}
						}
						else
						{
							this.NZJHPlayName = dictionary[text2];
						}
					}
				}
			}

			/// <summary>
			/// Writes the two name keys after the base text, using the keys StringToInfo looks for.
			/// </summary>
			public override string InfoToString()
			{
				string str = base.InfoToString();
				Dictionary<string, string> dictionary = new Dictionary<string, string>
				{
					["内置计划名称"] = this.NZJHName,
					["内置计划玩法名称"] = this.NZJHPlayName
				};
				string str2 = Class1.smethod_97(dictionary, "\r\n");
				return str + "\r\n" + str2;
			}
		}

		/// <summary>
		/// A scheme whose bet comes from CustomControls.FNZJCHLine.GetPlanValue. That method
		/// receives this object, so the settings below are passed through with it.
		/// </summary>
		public class FNZJCH : ConfigurationStatus.FNBase
		{
			public const string ZJTypeString = "足迹出号类型";

			public const string ZJCountString = "足迹出号个数";

			public ConfigurationStatus.ZJCHType zjchType;

			public bool IsAntiSet;

			public string ZJCount = "";

			public string ZJCode = "";

			public FNZJCH()
			{
			}

			/// <summary>
			/// An empty pValue sets defaults: Normal type, a count of "3" and no anti-set. Any
			/// other pValue is parsed by StringToInfo.
			/// </summary>
			public FNZJCH(string pValue)
			{
				if (pValue == "")
				{
					this.zjchType = ConfigurationStatus.ZJCHType.Normal;
					this.ZJCount = "3";
					this.IsAntiSet = false;
				}
				else
				{
					this.StringToInfo(pValue);
				}
			}

			/// <summary>
			/// Follows the same monitor-then-bet flow as FNKMTM.CountNumber. Monitoring compares
			/// the draw at pIndex+num with the plan built for pIndex+num+1, and a saved bet is
			/// reused until a change is flagged, IsQQG is set, or the saved list is empty.
			/// </summary>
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
					while (pIndex + num + 1 < pDataList.Count)
					{
						List<string> codeList = pDataList[pIndex + num].CodeList;
						List<string> betsCode = this.GetBetsCode(pDataList, pIndex + num + 1);
						List<List<int>> list2 = Class1.smethod_293(this.PlayType, this.PlayName, this.RXWZList, betsCode);
						string empty = string.Empty;
						string betCode;
						int num2 = Class1.VerificationCode(this.Play, list2, codeList, betsCode, ref empty, out betCode);
						bool item = Class1.smethod_297(num2, this.Play, this.RXZJList);
						list.Add(item ? "1" : "0");
						if (list.Count >= betsJKExpect.Length)
						{
							break;
						}
						num++;
					}
				}
				list.Reverse();
				string temp = string.Join("", list.ToArray());
				if (temp == betsJKExpect || !flag)
				{
					if (zuKeyIsChange || pScheme.IsQQG || pScheme.ZuKeySaveList.Count == 0)
					{
						pScheme.ZuKeySaveList = this.GetBetsCode(pDataList, pIndex);
					}
					dictionary[pZuKey] = new ConfigurationStatus.BetsCode(pScheme.ZuKeySaveList, null);
				}
				return dictionary;
			}

			/// <summary>
			/// For GPSSC and for PK10 or PK6, pIndex is replaced by a position taken from the first
			/// matching character or name in PlayName. For example, a GPSSC play name that contains
			/// "百" passes 2. For these groups every monitoring step in CountNumber therefore passes
			/// the same value. For other groups, or when no name matches, the caller's index is
			/// passed unchanged.
			/// </summary>
			public List<string> GetBetsCode(List<ConfigurationStatus.OpenData> pDataList, int pIndex)
			{
				if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC)
				{
					if (this.PlayName.Contains("万"))
					{
						pIndex = 0;
					}
					else if (this.PlayName.Contains("千"))
					{
						pIndex = 1;
					}
					else if (this.PlayName.Contains("百"))
					{
						pIndex = 2;
					}
					else if (this.PlayName.Contains("十"))
					{
						pIndex = 3;
					}
					else if (this.PlayName.Contains("个"))
					{
						pIndex = 4;
					}
				}
				else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10 || Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
				{
					if (this.PlayName.Contains("冠军"))
					{
						pIndex = 0;
					}
					else if (this.PlayName.Contains("亚军"))
					{
						pIndex = 1;
					}
					else if (this.PlayName.Contains("第三名"))
					{
						pIndex = 2;
					}
					else if (this.PlayName.Contains("第四名"))
					{
						pIndex = 3;
					}
					else if (this.PlayName.Contains("第五名"))
					{
						pIndex = 4;
					}
					else if (this.PlayName.Contains("第六名"))
					{
						pIndex = 5;
					}
					else if (this.PlayName.Contains("第七名"))
					{
						pIndex = 6;
					}
					else if (this.PlayName.Contains("第八名"))
					{
						pIndex = 7;
					}
					else if (this.PlayName.Contains("第九名"))
					{
						pIndex = 8;
					}
					else if (this.PlayName.Contains("第十名"))
					{
						pIndex = 9;
					}
				}
				return CustomControls.FNZJCHLine.GetPlanValue(this, pDataList, pIndex);
			}

			/// <summary>
			/// A non-reset call flags a change, so the next CountNumber rebuilds the bet. A reset
			/// keeps the saved one.
			/// </summary>
			public override void CountZuKeyIndexMain(string pZuKey, ConfigurationStatus.BetsScheme pScheme, bool pReset)
			{
				pScheme.ZuKeyIsChange = !pReset;
			}

			/// <summary>
			/// Reads the anti-set flag with bool.Parse, which throws on anything but "True" or
			/// "False", ignoring case. The type is read as an integer and turned into the ZJCHType
			/// enum; Enum.ToObject accepts numbers the enum does not name.
			/// </summary>
			public override void StringToInfo(string pValue)
			{
				base.StringToInfo(pValue);
				Dictionary<string, string> dictionary = Class1.smethod_417(pValue, "\r\n");
				string text=null;
				foreach (string text2 in dictionary.Keys)
				{
					text = text2;
					if (text != null)
					{
						if (!(text == "反集"))
						{
							if (!(text == "足迹出号个数"))
							{
								if (text == "足迹出号类型")
								{
									this.zjchType = (ConfigurationStatus.ZJCHType)Enum.ToObject(typeof(ConfigurationStatus.ZJCHType), Convert.ToInt32(dictionary[text2]));
								}
							}
							else
							{
								this.ZJCount = dictionary[text2];
							}
						}
						else
						{
							this.IsAntiSet = bool.Parse(dictionary[text2]);
						}
					}
				}
			}

			/// <summary>
			/// The type is written as its integer value and the flag as "True" or "False".
			/// StringToInfo reads both forms back.
			/// </summary>
			public override string InfoToString()
			{
				string str = base.InfoToString();
				Dictionary<string, string> dictionary = new Dictionary<string, string>
				{
					["足迹出号类型"] = Convert.ToInt32(this.zjchType).ToString(),
					["足迹出号个数"] = this.ZJCount,
					["反集"] = this.IsAntiSet.ToString()
				};
				string str2 = Class1.smethod_97(dictionary, "\r\n");
				return str + "\r\n" + str2;
			}
		}

		/// <summary>
		/// Same structure as FNZJCH, with extra count and fixed-code settings. The plan comes from
		/// CustomControls.FNZGCHLine.GetPlanValue.
		/// </summary>
		public class FNZGCH : ConfigurationStatus.FNBase
		{
			public const string ZGTypeString = "重号侦测出号类型";

			public const string ZGCountString = "重号侦测重号个数";

			public const string ZJCountString = "重号侦测号码个数";

			public const string ZGFixedBetCodeString = "重号侦测固定取号";

			public ConfigurationStatus.ZGCHType zgchType;

			public bool IsAntiSet;

			public string ZGCount = "";

			public string ZJCount = "";

			public string BetCode = "";

			public FNZGCH()
			{
			}

			/// <summary>
			/// The default repeat count is "1-2" for the GPTD and GPPC28 groups and "1-3" for every
			/// other group. The defaults also set the number count to "3" and the fixed code to "1
			/// 2 3".
			/// </summary>
			public FNZGCH(string pValue)
			{
				if (pValue == "")
				{
					this.zgchType = ConfigurationStatus.ZGCHType.Latest;
					this.ZGCount = ((Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPTD || Class11.configurationStatus_0.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.GPPC28)) ? "1-2" : "1-3");
					this.ZJCount = "3";
					this.BetCode = "1 2 3";
					this.IsAntiSet = false;
				}
				else
				{
					this.StringToInfo(pValue);
				}
			}

			/// <summary>
			/// Follows the same monitor-then-bet flow and saved-bet reuse as FNZJCH.CountNumber.
			/// </summary>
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
					while (pIndex + num + 1 < pDataList.Count)
					{
						List<string> codeList = pDataList[pIndex + num].CodeList;
						List<string> betsCode = this.GetBetsCode(pDataList, pIndex + num + 1);
						List<List<int>> list2 = Class1.smethod_293(this.PlayType, this.PlayName, this.RXWZList, betsCode);
						string empty = string.Empty;
						string betCode;
						int num2 = Class1.VerificationCode(this.Play, list2, codeList, betsCode, ref empty, out betCode);
						bool item = Class1.smethod_297(num2, this.Play, this.RXZJList);
						list.Add(item ? "1" : "0");
						if (list.Count >= betsJKExpect.Length)
						{
							break;
						}
						num++;
					}
				}
				list.Reverse();
				string temp = string.Join("", list.ToArray());
				if (temp == betsJKExpect || !flag)
				{
					if (zuKeyIsChange || pScheme.IsQQG || pScheme.ZuKeySaveList.Count == 0)
					{
						pScheme.ZuKeySaveList = this.GetBetsCode(pDataList, pIndex);
					}
					dictionary[pZuKey] = new ConfigurationStatus.BetsCode(pScheme.ZuKeySaveList, null);
				}
				return dictionary;
			}

			/// <summary>
			/// Maps the play name to a position exactly as FNZJCH.GetBetsCode does, then asks
			/// FNZGCHLine for the plan.
			/// </summary>
			public List<string> GetBetsCode(List<ConfigurationStatus.OpenData> pDataList, int pIndex)
			{
				if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC)
				{
					if (this.PlayName.Contains("万"))
					{
						pIndex = 0;
					}
					else if (this.PlayName.Contains("千"))
					{
						pIndex = 1;
					}
					else if (this.PlayName.Contains("百"))
					{
						pIndex = 2;
					}
					else if (this.PlayName.Contains("十"))
					{
						pIndex = 3;
					}
					else if (this.PlayName.Contains("个"))
					{
						pIndex = 4;
					}
				}
				else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10 || Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
				{
					if (this.PlayName.Contains("冠军"))
					{
						pIndex = 0;
					}
					else if (this.PlayName.Contains("亚军"))
					{
						pIndex = 1;
					}
					else if (this.PlayName.Contains("第三名"))
					{
						pIndex = 2;
					}
					else if (this.PlayName.Contains("第四名"))
					{
						pIndex = 3;
					}
					else if (this.PlayName.Contains("第五名"))
					{
						pIndex = 4;
					}
					else if (this.PlayName.Contains("第六名"))
					{
						pIndex = 5;
					}
					else if (this.PlayName.Contains("第七名"))
					{
						pIndex = 6;
					}
					else if (this.PlayName.Contains("第八名"))
					{
						pIndex = 7;
					}
					else if (this.PlayName.Contains("第九名"))
					{
						pIndex = 8;
					}
					else if (this.PlayName.Contains("第十名"))
					{
						pIndex = 9;
					}
				}
				List<string> list = CustomControls.FNZGCHLine.GetPlanValue(this, pDataList, pIndex);
				return list;
			}

			/// <summary>
			/// A non-reset call flags a change for the next CountNumber.
			/// </summary>
			public override void CountZuKeyIndexMain(string pZuKey, ConfigurationStatus.BetsScheme pScheme, bool pReset)
			{
				pScheme.ZuKeyIsChange = !pReset;
			}

			/// <summary>
			/// Reads five keys. The type goes through Enum.ToObject and the anti-set flag through
			/// bool.Parse, either of which throws on malformed text.
			/// </summary>
			public override void StringToInfo(string pValue)
			{
				base.StringToInfo(pValue);
				Dictionary<string, string> dictionary = Class1.smethod_417(pValue, "\r\n");
				string text=null;
				foreach (string text2 in dictionary.Keys)
				{
					text=text2;
					if (text != null)
					{
						if (!(text == "反集"))
						{
							if (!(text == "重号侦测固定取号"))
							{
								if (!(text == "重号侦测号码个数"))
								{
									if (!(text == "重号侦测重号个数"))
									{
										if (text == "重号侦测出号类型")
										{
											this.zgchType = (ConfigurationStatus.ZGCHType)Enum.ToObject(typeof(ConfigurationStatus.ZGCHType), Convert.ToInt32(dictionary[text2]));
										}
									}
									else
									{
										this.ZGCount = dictionary[text2];
									}
								}
								else
								{
									this.ZJCount = dictionary[text2];
								}
							}
							else
							{
								this.BetCode = dictionary[text2];
							}
						}
						else
						{
							this.IsAntiSet = bool.Parse(dictionary[text2]);
						}
					}
				}
			}

			/// <summary>
			/// Writes the same five keys that StringToInfo reads, with the enum as an integer and
			/// the flag as "True" or "False".
			/// </summary>
			public override string InfoToString()
			{
				string str = base.InfoToString();
				Dictionary<string, string> dictionary = new Dictionary<string, string>
				{
					["重号侦测出号类型"] = Convert.ToInt32(this.zgchType).ToString(),
					["重号侦测重号个数"] = this.ZGCount,
					["重号侦测号码个数"] = this.ZJCount,
					["重号侦测固定取号"] = this.BetCode,
					["反集"] = this.IsAntiSet.ToString()
				};
				string str2 = Class1.smethod_97(dictionary, "\r\n");
				return str + "\r\n" + str2;
			}
		}

		/// <summary>
		/// A plain record of play and group identifiers and names. It has no behaviour.
		/// </summary>
		public class PTPrizeGroup
		{
			public string PlayID;

			public string PlayCode;

			public string PlayName;

			public string PlayEnName;

			public string GroupID;

			public string GroupName;
		}

		public class IntervalTime
		{
			public string beginOpenTime;

			public string endOpenTime;

			/// <summary>
			/// Starts false on every new instance.
			/// </summary>
			public bool DownLoadOk = false;

			public IntervalTime(string pTime1, string pTime2)
			{
				this.beginOpenTime = pTime1;
				this.endOpenTime = pTime2;
			}
		}

		/// <summary>
		/// One draw. GetBetsCode indexes CodeList by position, and VerificationCode compares it
		/// with a bet.
		/// </summary>
		public class OpenData
		{
			public string Expect;

			public string Code;

			public DateTime Time;

			public List<string> CodeList;
		}

		/// <summary>
		/// Per-expect betting figures. Only TotalOutput has an explicit initial value.
		/// </summary>
		public class TimesData
		{
			public string Expect;

			public double Times;

			public double Output;

			public double Input;

			public double Gain;

			public double GainRatio;

			public int TBCycle;

			public double TotalOutput = 0.0;
		}

		public partial class TimesCount
		{
			public string PlayType;

			public string PlayName;

			public int StartTimes;

			public double MaxPrize;

			public int Cycle;

			public int Number;

			public double Money;

			public double Mode;

			public double GainRatio;

			public double GainFix;

			public double SumBegin;

			public double SumStep;

			public ConfigurationStatus.TimesType Type;

			public string TypeString;

			public double Start;

			public int TBCycle;

			/// <summary>
			/// Joins PlayType and PlayName with no separator, so different splits of the same
			/// characters give the same value.
			/// </summary>
			public string Play
			{
				get
				{
					return this.PlayType + this.PlayName;
				}
			}
		}
	}
}
