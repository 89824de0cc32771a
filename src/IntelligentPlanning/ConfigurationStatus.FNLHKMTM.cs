/*
 * Lottery betting schemes are configured, serialized and advanced here. FNZHFNLT steps through a
 * list of ZHFNLT entries, using an index stored in the scheme's ZuKeyDic. FNLHKMTM builds bet
 * codes from two positions of a draw, and can hold back until recent hits match the BetsJKExpect
 * pattern. BetsScheme keeps per-group run state in FNBTIndexDic (progression step) and BetsCodeDic
 * (pending codes), always removing or re-setting the two together, and moves that state after each
 * result by Plan or FN rules. Each StringToInfo reads the text written by the matching
 * InfoToString, which adds keyed lines after the base class's output.
 */
using System;
using System.Collections.Generic;


namespace IntelligentPlanning
{
	public partial class ConfigurationStatus
	{
		
		public partial class FNZHFNLT : ConfigurationStatus.FNBase
		{
			
			/// <summary>
			/// Always returns null, so this scheme type yields no bet codes here; its rotation is
			/// read through GetZHFNNameList and GetZHFNZJList instead.
			/// </summary>
			public override Dictionary<string, ConfigurationStatus.BetsCode> CountNumber(ConfigurationStatus.BetsScheme pScheme, List<ConfigurationStatus.OpenData> pDataList, int pIndex)
			{
				return null;
			}

			
			public override List<string> GetZHFNNameList(ConfigurationStatus.BetsScheme pScheme)
			{
				// Reading the name list also sets Mode to ZHHH as a side effect, on every call.
				this.Mode = ConfigurationStatus.SchemeMode.ZHHH;
				List<string> result = new List<string>();
				// When the stored index points past the end of ZHFNLTValueList, no entry is found
				// and the empty list is returned.
				ConfigurationStatus.ZHFNLT zhfnlt = this.GetCurrentZHFNLT(pScheme);
				if (zhfnlt != null)
				{
					result = zhfnlt.FNNameList;
				}
				return result;
			}

			
			/// <summary>
			/// Unlike GetZHFNNameList, this does not touch Mode; it returns the ZJList of the
			/// current entry, or an empty list when there is none.
			/// </summary>
			public override List<int> GetZHFNZJList(ConfigurationStatus.BetsScheme pScheme)
			{
				List<int> result = new List<int>();
				ConfigurationStatus.ZHFNLT zhfnlt = this.GetCurrentZHFNLT(pScheme);
				if (zhfnlt != null)
				{
					result = zhfnlt.ZJList;
				}
				return result;
			}
            /// <summary>
            /// Reads the current entry for pZuKey and stores its jump target as the new index. A
            /// key missing from ZuKeyDic, or an index past the list, throws. YesAfter and NoAfter
            /// are 1-based positions, so an entry with YesAfter 3 makes the next index 2, the third
            /// entry. pReset picks NoAfter instead of YesAfter.
            /// </summary>
            public override void CountZuKeyIndexMain(string pZuKey, ConfigurationStatus.BetsScheme pScheme, bool pReset)
            {
                int index = pScheme.ZuKeyDic[pZuKey];
                ZHFNLT zhinfo = ZHFNLTValueList[index];
                index = pReset ? (zhinfo.NoAfter - 1) : (zhinfo.YesAfter - 1);

                pScheme.ZuKeyDic[pZuKey] = index;
            }

            /// <summary>
            /// Base fields are parsed first; of the Class1.smethod_417 result, only the rotation
            /// key is used here, and every other key is left to the base class.
            /// </summary>
            public override void StringToInfo(string pValue)
			{
				base.StringToInfo(pValue);
				Dictionary<string, string> pDic = Class1.smethod_417(pValue, "\r\n");
				foreach (string pKey in pDic.Keys)
				{
					string key = pKey;
					if (key != null)
					{
						if (key == "组合方案轮投内容")
						{
							this.ZHFNLTValue = pDic[pKey];
						}
					}
				}
			}

			
			/// <summary>
			/// The rotation text follows the base output after a "\r\n", in the form StringToInfo
			/// expects to read back.
			/// </summary>
			public override string InfoToString()
			{
				string pStr = base.InfoToString();
				Dictionary<string, string> pDic = new Dictionary<string, string>();
				pDic["组合方案轮投内容"] = this.ZHFNLTValue;
				string text = Class1.smethod_97(pDic, "\r\n");
				return pStr + "\r\n" + text;
			}

			
			/// <summary>
			/// Each entry is given as its five fields, ID, FNName, ZJ, YesAfter and NoAfter, in
			/// that order, to Class1.smethod_95 with "|", and the results go with ";". The setter
			/// reads them back through Class1.smethod_86 with the same separators, taking fields 0
			/// to 4 by position.
			/// </summary>
			public string ZHFNLTValue
			{
				get
				{
					List<string> list = new List<string>();
					foreach (ConfigurationStatus.ZHFNLT zhfnlt in this.ZHFNLTValueList)
					{
						List<string> pList = new List<string>
						{
							zhfnlt.ID.ToString(),
							zhfnlt.FNName,
							zhfnlt.ZJ,
							zhfnlt.YesAfter.ToString(),
							zhfnlt.NoAfter.ToString()
						};
						string item = Class1.smethod_95(pList, "|");
						list.Add(item);
					}
					return Class1.smethod_95(list, ";");
				}
				set
				{
					// The list is cleared before any entry is parsed, so assigning replaces every
					// entry. An entry with fewer than five fields, or a non-integer ID, YesAfter
					// or NoAfter, throws partway and leaves only the entries read before it.
					List<string> pList = Class1.smethod_86(value, ";", -1);
					this.ZHFNLTValueList.Clear();
					foreach (string entry in pList)
					{
						List<string> fieldList = Class1.smethod_86(entry, "|", -1);
						ConfigurationStatus.ZHFNLT item = new ConfigurationStatus.ZHFNLT
						{
							ID = Convert.ToInt32(fieldList[0]),
							FNName = fieldList[1],
							ZJ = fieldList[2],
							YesAfter = Convert.ToInt32(fieldList[3]),
							NoAfter = Convert.ToInt32(fieldList[4])
						};
						this.ZHFNLTValueList.Add(item);
					}
				}
			}

			
			/// <summary>
			/// Always uses group key "0", whatever groups the scheme has. It seeds that key with 0
			/// when it is absent, so calling it changes pScheme. It returns null when the index is
			/// not below the list count, which includes an empty list.
			/// </summary>
			public ConfigurationStatus.ZHFNLT GetCurrentZHFNLT(ConfigurationStatus.BetsScheme pScheme)
			{
				string pZuKey = "0";
				if (!pScheme.ZuKeyDic.ContainsKey(pZuKey))
				{
					pScheme.ZuKeyDic[pZuKey] = 0;
				}
				int index = pScheme.ZuKeyDic[pZuKey];
				ConfigurationStatus.ZHFNLT result = null;
				if (this.ZHFNLTValueList.Count > index)
				{
					result = this.ZHFNLTValueList[index];
				}
				return result;
			}
		}

		
		/// <summary>
		/// One rotation step. FNName holds comma-separated scheme names, ZJ a value given to
		/// Class1.smethod_76, and YesAfter and NoAfter the 1-based entry to move to next.
		/// </summary>
		public class ZHFNLT
		{
			
			/// <summary>
			/// Copies all five fields, so the new entry can be edited without changing pInfo's
			/// numbers.
			/// </summary>
			public ZHFNLT(ConfigurationStatus.ZHFNLT pInfo)
			{
				this.ID = pInfo.ID;
				this.FNName = pInfo.FNName;
				this.ZJ = pInfo.ZJ;
				this.YesAfter = pInfo.YesAfter;
				this.NoAfter = pInfo.NoAfter;
			}

			
			public ZHFNLT(int pID)
			{
				this.ID = pID;
			}

			
			public ZHFNLT()
			{
			}

			
			public List<string> FNNameList
			{
				get
				{
					return Class1.smethod_86(this.FNName, ",", -1);
				}
			}

			
			public List<int> ZJList
			{
				get
				{
					// An empty ZJ falls back to the name count as text. For example, FNName
					// "a,b,c" gives "3", which is then passed to Class1.smethod_76.
					string zj = this.ZJ;
					if (zj == "")
					{
						zj = this.FNNameList.Count.ToString();
					}
					return Class1.smethod_76(zj);
				}
			}

			
			public int ID = -1;

			
			public string FNName = "";

			
			public string ZJ = "1-10";

			
			/// <summary>
			/// The default of 1 for both targets sends CountZuKeyIndexMain back to the first entry
			/// (index 0).
			/// </summary>
			public int YesAfter = 1;

			
			public int NoAfter = 1;
		}
		/// <summary>
		/// Row i of the four lists belongs together: KCIndexList[i] is an enable flag read with
		/// Convert.ToBoolean, KCValueList[i] a comma list of results to match, and
		/// BetsValue1List[i] and BetsValue2List[i] comma lists of codes to bet. Each list needs at
		/// least as many rows as KCIndexList.
		/// </summary>
		public class FNLHKMTM : ConfigurationStatus.FNBase
		{
			
			/// <summary>
			/// Leaves all four lists empty, so GetBetsCode returns no codes until they are filled.
			/// </summary>
			public FNLHKMTM()
			{
				this.KCIndexList = new List<string>();
				this.KCValueList = new List<string>();
				this.BetsValue1List = new List<string>();
				this.BetsValue2List = new List<string>();
			}

			
			/// <summary>
			/// An empty string builds a default of three rows, one per result, each betting the
			/// same value it matches, in ZT mode and with ten default times in list_0. Any other
			/// text is parsed by StringToInfo. On that path the lists start null, and a key missing
			/// from the text leaves its list null.
			/// </summary>
			public FNLHKMTM(string pValue)
			{
				if (pValue == "")
				{
					this.KCIndexList = Class1.smethod_85("True", 3);
					this.KCValueList = new List<string>
					{
						"龙",
						"虎",
						"和"
					};
					this.BetsValue1List = new List<string>
					{
						"龙",
						"虎",
						"和"
					};
					this.BetsValue2List = new List<string>
					{
						"龙",
						"虎",
						"和"
					};
					this.KMTMIndex = 0;
					this.KMTMModeInfo = ConfigurationStatus.KMTMMode.ZT;
					this.PlayType = "龙虎";
					this.PlayName = "万千";
					this.list_0 = new List<string>
					{
						"6",
						"12",
						"25",
						"52",
						"108",
						"224",
						"465",
						"965",
						"2003",
						"4156"
					};
					return;
				}
				this.StringToInfo(pValue);
			}

			
			/// <summary>
			/// Every result here uses group key "0", which is seeded in FNBTIndexDic. When
			/// CheckIsNeedJK says a check is needed, recent draws are replayed: the entry at k+1
			/// builds the codes that are checked against the draw at k. This mirrors the final
			/// call, where entry pIndex builds the codes being placed now. The walk stops once it
			/// has as many hit flags as betsJKExpect has characters, or when the data runs out.
			/// </summary>
			public override Dictionary<string, ConfigurationStatus.BetsCode> CountNumber(ConfigurationStatus.BetsScheme pScheme, List<ConfigurationStatus.OpenData> pDataList, int pIndex)
			{
				string zuKey = "0";
				Dictionary<string, ConfigurationStatus.BetsCode> result = new Dictionary<string, ConfigurationStatus.BetsCode>();
				if (!pScheme.FNBTIndexDic.ContainsKey(zuKey))
				{
					pScheme.FNBTIndexDic[zuKey] = 0;
				}
				string betsJKExpect = this.BetsJKExpect;
				List<string> hitList = new List<string>();
				bool needJK;
				if (needJK = this.CheckIsNeedJK(pScheme, zuKey, betsJKExpect))
				{
					int offset = 0;
					while (pIndex + offset + 1 < pDataList.Count)
					{
						List<string> codeList = pDataList[pIndex + offset].CodeList;
						List<string> betsCode = this.GetBetsCode(pDataList, pIndex + offset + 1, this.PlayInfo.IndexList, false);
						List<List<int>> pWZList = Class1.smethod_293(this.PlayType, this.PlayName, this.RXWZList, betsCode);
						string pErrorMsg = "";
						string verifyInfo;
						int hitCount = Class1.VerificationCode(this.Play, pWZList, codeList, betsCode, ref pErrorMsg, out verifyInfo);
						bool isHit = Class1.smethod_297(hitCount, this.Play, this.RXZJList);
						hitList.Add(isHit ? "1" : "0");
						if (hitList.Count >= betsJKExpect.Length)
						{
							break;
						}
						offset++;
					}
				}
				// The flags were collected newest check first, so reversing puts the oldest first.
				// For example, with betsJKExpect "01", a hit at offset 0 and a miss at offset 1
				// give ["1","0"], reversed to "01", which matches. Too little data gives a shorter
				// string that cannot match.
				hitList.Reverse();
				string hitString = string.Join("", hitList.ToArray());
				if (hitString == betsJKExpect || !needJK)
				{
					int btIndex = pScheme.FNBTIndexDic[zuKey];
					// Integer division sets the switch point for ZFT and FZT. With 10 times, steps
					// 5 and later use the other list; with 9 times, steps 4 and later.
					bool pIsChange = btIndex >= pScheme.TimesList.Count / 2;
					List<string> currentBetsCode = this.GetBetsCode(pDataList, pIndex, this.PlayInfo.IndexList, pIsChange);
					// When the pattern fails, the dictionary stays empty and nothing is bet this
					// round.
					result[zuKey] = new ConfigurationStatus.BetsCode(currentBetsCode, null);
				}
				return result;
			}

			
			/// <summary>
			/// pQHIndexList holds 1-based positions, so [0] and [1] select two codes of draw
			/// pIndex. ZT always uses BetsValue1List and FT always uses BetsValue2List. ZFT starts
			/// on list 1 and moves to list 2 once pIsChange is set; FZT does the reverse.
			/// </summary>
			public List<string> GetBetsCode(List<ConfigurationStatus.OpenData> pDataList, int pIndex, List<int> pQHIndexList, bool pIsChange)
			{
				List<string> result = new List<string>();
				ConfigurationStatus.OpenData openData = pDataList[pIndex];
				string strWan = openData.CodeList[pQHIndexList[0] - 1];
				string strQian = openData.CodeList[pQHIndexList[1] - 1];
				List<string> betsValueList = new List<string>();
				if (this.KMTMModeInfo == ConfigurationStatus.KMTMMode.ZT)
				{
					betsValueList = this.BetsValue1List;
				}
				else if (this.KMTMModeInfo == ConfigurationStatus.KMTMMode.FT)
				{
					betsValueList = this.BetsValue2List;
				}
				else if (this.KMTMModeInfo == ConfigurationStatus.KMTMMode.ZFT)
				{
					betsValueList = (pIsChange ? this.BetsValue2List : this.BetsValue1List);
				}
				else if (this.KMTMModeInfo == ConfigurationStatus.KMTMMode.FZT)
				{
					betsValueList = (pIsChange ? this.BetsValue1List : this.BetsValue2List);
				}
				for (int i = 0; i < this.KCIndexList.Count; i++)
				{
					if (Convert.ToBoolean(this.KCIndexList[i]))
					{
						// The two codes go to Class1.smethod_235. Each enabled row whose
						// KCValueList entry contains that result adds its bet codes.
						string lhResult = Class1.smethod_235(strWan, strQian);
						List<string> kcList = Class1.smethod_86(this.KCValueList[i], ",", -1);
						if (kcList.Contains(lhResult))
						{
							List<string> valueList = Class1.smethod_86(betsValueList[i], ",", -1);
							// Codes are added without repeats, in first-seen order. For example,
							// if row 0 adds "a,b" and row 1 adds "b,c", the result is a, b, c.
							for (int j = 0; j < valueList.Count; j++)
							{
								string code = valueList[j];
								if (!result.Contains(code))
								{
									result.Add(code);
								}
							}
						}
					}
				}
				return result;
			}

			
			/// <summary>
			/// The nested negated tests act as a switch over the five keys, and unknown keys are
			/// ignored. KCIndexList is read with ",", but the other lists with "|", because each of
			/// their rows already contains commas. The mode is stored as an integer and cast back
			/// to KMTMMode.
			/// </summary>
			public override void StringToInfo(string pValue)
			{
				base.StringToInfo(pValue);
				Dictionary<string, string> pDic = Class1.smethod_417(pValue, "\r\n");
				foreach (string pKey in pDic.Keys)
				{
					string key = pKey;
					if (key != null)
					{
						if (!(key == "龙虎开某投某换号规则"))
						{
							if (!(key == "龙虎开某投某反投号码"))
							{
								if (!(key == "龙虎开某投某正投号码"))
								{
									if (!(key == "龙虎开某投某开出号码"))
									{
										if (key == "龙虎开某投某选择")
										{
											this.KCIndexList = Class1.smethod_86(pDic[pKey], ",", -1);
										}
									}
									else
									{
										this.KCValueList = Class1.smethod_86(pDic[pKey], "|", -1);
									}
								}
								else
								{
									this.BetsValue1List = Class1.smethod_86(pDic[pKey], "|", -1);
								}
							}
							else
							{
								this.BetsValue2List = Class1.smethod_86(pDic[pKey], "|", -1);
							}
						}
						else
						{
							this.KMTMModeInfo = (ConfigurationStatus.KMTMMode)Convert.ToInt32(pDic[pKey]);
						}
					}
				}
			}

			
			/// <summary>
			/// Uses the same separators as StringToInfo, so the output can be read back by it. The
			/// mode is written as its integer value.
			/// </summary>
			public override string InfoToString()
			{
				string pStr = base.InfoToString();
				Dictionary<string, string> pDic = new Dictionary<string, string>
				{
					{
						"龙虎开某投某选择",
						Class1.smethod_95(this.KCIndexList, ",")
					},
					{
						"龙虎开某投某开出号码",
						Class1.smethod_95(this.KCValueList, "|")
					},
					{
						"龙虎开某投某正投号码",
						Class1.smethod_95(this.BetsValue1List, "|")
					},
					{
						"龙虎开某投某反投号码",
						Class1.smethod_95(this.BetsValue2List, "|")
					},
					{
						"龙虎开某投某换号规则",
						Convert.ToInt32(this.KMTMModeInfo).ToString()
					}
				};
				string text = Class1.smethod_97(pDic, "\r\n");
				return pStr + "\r\n" + text;
			}

			
			/// <summary>
			/// These constants hold the key text, but StringToInfo and InfoToString use their own
			/// literals, so changing a constant does not change the serialized keys.
			/// </summary>
			public const string KCIndexListString = "龙虎开某投某选择";

			
			public const string KCValueString = "龙虎开某投某开出号码";

			
			public const string BetsValue1ListString = "龙虎开某投某正投号码";

			
			public const string BetsValue2ListString = "龙虎开某投某反投号码";

			
			public const string KMTMModeInfoString = "龙虎开某投某换号规则";

			
			public List<string> KCIndexList;

			
			public List<string> KCValueList;

			
			public List<string> BetsValue1List;

			
			public List<string> BetsValue2List;

			
			public ConfigurationStatus.KMTMMode KMTMModeInfo;

			
			/// <summary>
			/// Set only by the string constructor, and neither written nor read by this class's
			/// serialization.
			/// </summary>
			public int KMTMIndex;
		}

		
		public partial class BetsScheme
		{
			
			/// <summary>
			/// Times starts null, so both CountAutoTimes overloads return at once until Times is
			/// assigned.
			/// </summary>
			public BetsScheme()
			{
				this.DefaultTimes(true);
			}

			
			public bool SchemeFlag
			{
				get
				{
					bool result = false;
					if (this.SchemeInfo != null)
					{
						result = this.SchemeInfo.Boolean_0;
					}
					return result;
				}
			}

			
			/// <summary>
			/// A non-empty ParentFNName marks the scheme as a child, and DefaultOption(true) clears
			/// it back to "".
			/// </summary>
			public bool IsZHFNChildren
			{
				get
				{
					return this.ParentFNName != "";
				}
			}

			
			/// <summary>
			/// Unlike the properties around it, this does not check SchemeInfo for null; it needs
			/// SchemeInfo to be set.
			/// </summary>
			public string FullFNName
			{
				get
				{
					string name = this.SchemeInfo.Name;
					if (this.ParentFNName == "")
					{
						return name;
					}
					return ConfigurationStatus.Scheme.GetZHFNCHFullFNName(name, this.ParentFNName);
				}
			}

			
			public bool IsQQG
			{
				get
				{
					bool result = false;
					if (this.SchemeInfo != null)
					{
						result = (this.SchemeInfo.fnbase_0.Mode == ConfigurationStatus.SchemeMode.QQG);
					}
					return result;
				}
			}

			
			/// <summary>
			/// Like the other forwarding properties, this falls back when SchemeInfo is null but
			/// does not check fnbase_0. It returns fnbase_0's own list_0 object, so changes to the
			/// result change the configuration.
			/// </summary>
			public List<string> TimesList
			{
				get
				{
					List<string> result = new List<string>();
					if (this.SchemeInfo != null)
					{
						result = this.SchemeInfo.fnbase_0.list_0;
					}
					return result;
				}
			}

			
			public string BTFNName
			{
				get
				{
					string result = "";
					if (this.SchemeInfo != null)
					{
						result = this.SchemeInfo.fnbase_0.BTFNName;
					}
					return result;
				}
			}

			
			public ConfigurationStatus.FBType FBInfo
			{
				get
				{
					ConfigurationStatus.FBType result = ConfigurationStatus.FBType.ZFB;
					if (this.SchemeInfo != null)
					{
						result = this.SchemeInfo.fnbase_0.FBInfo;
					}
					return result;
				}
			}

			
			/// <summary>
			/// Joins PlayType and PlayName in that order, giving "" when SchemeInfo is null.
			/// </summary>
			public string Play
			{
				get
				{
					return this.PlayType + this.PlayName;
				}
			}

			
			public ConfigurationStatus.PlayBase PlayInfo
			{
				get
				{
					return Class1.smethod_289(this.PlayType, this.PlayName);
				}
			}

			
			public string PlayType
			{
				get
				{
					string result = "";
					if (this.SchemeInfo != null)
					{
						result = this.SchemeInfo.fnbase_0.PlayType;
					}
					return result;
				}
			}

			
			public string PlayName
			{
				get
				{
					string result = "";
					if (this.SchemeInfo != null)
					{
						result = this.SchemeInfo.fnbase_0.PlayName;
					}
					return result;
				}
			}

			
			public List<int> RXWZ
			{
				get
				{
					List<int> result = null;
					if (this.SchemeInfo != null)
					{
						result = this.SchemeInfo.fnbase_0.RXWZList;
					}
					return result;
				}
			}

			
			public string RXZJ
			{
				get
				{
					string result = "";
					if (this.SchemeInfo != null)
					{
						result = this.SchemeInfo.fnbase_0.RXZJ;
					}
					return result;
				}
			}

			
			/// <summary>
			/// Written as "key|index" pairs joined with ";", so FNBTIndexDic {"0":2, "5":0} gives
			/// "0|2;5|0". The setter builds a new dictionary. Each entry must hold a "|" followed
			/// by an integer, and a repeated key keeps its last value.
			/// </summary>
			public string GetBTIndexString
			{
				get
				{
					List<string> list = new List<string>();
					foreach (string zuKey in this.FNBTIndexDic.Keys)
					{
						list.Add(zuKey + "|" + this.FNBTIndexDic[zuKey].ToString());
					}
					return Class1.smethod_95(list, ";");
				}
				set
				{
					List<string> list = Class1.smethod_86(value, ";", -1);
					this.FNBTIndexDic = new Dictionary<string, int>();
					foreach (string entry in list)
					{
						this.FNBTIndexDic[entry.Split(new char[]
						{
							'|'
						})[0]] = Convert.ToInt32(entry.Split(new char[]
						{
							'|'
						})[1]);
					}
				}
			}

			
			/// <summary>
			/// Flattens every group's list in dictionary order, keeping duplicates.
			/// </summary>
			public List<string> GetPTNumberList
			{
				get
				{
					List<string> list = new List<string>();
					foreach (string key in this.PTNumberDic.Keys)
					{
						List<string> numberList = this.PTNumberDic[key];
						foreach (string item in numberList)
						{
							list.Add(item);
						}
					}
					return list;
				}
			}

			
			/// <summary>
			/// Each code becomes "code|mode|pZuKey", where mode starts as plan.Mode. The group
			/// comes from the global Class11.configurationStatus_0, not from plan. For the three
			/// mapped groups, and for the summed 3D play, the mode can be replaced per code from
			/// plan.mixPrize.
			/// </summary>
			public static List<string> ConvertBetsCode(ConfigurationStatus.SCPlan plan, ConfigurationStatus.BetsCode pBetsCode, string pZuKey)
			{
				List<string> list = new List<string>();
				Dictionary<string, int> modeIndexDic = null;
				var config = Class11.configurationStatus_0;
				var grp = config.Lottery.Group;
				bool isSumPlay = false;
				
				if (grp == ConfigurationStatus.LotteryGroup.LuckyDragonTiger)
				{
					modeIndexDic = new Dictionary<string, int>
					{
						{
							"龙",
							0
						},
						{
							"虎",
							1
						},
						{
							"和",
							2
						}
					};
				}
				else if (grp == ConfigurationStatus.LotteryGroup.LuckyBaccarat)
				{
					modeIndexDic = new Dictionary<string, int>
					{
						{
							"闲",
							0
						},
						{
							"庄",
							1
						},
						{
							"和",
							2
						}
					};
				}
				else if (grp == ConfigurationStatus.LotteryGroup.GP3D)
				{
					if (plan.Play != null && plan.Play.Contains("和值过关"))
					{
						modeIndexDic = new Dictionary<string, int>
						{
							{
								"红大",
								0
							},
							{
								"红小",
								1
							},
							{
								"红单",
								2
							},
							{
								"红双",
								3
							},
							{
								"黑大",
								4
							},
							{
								"黑小",
								5
							},
							{
								"黑单",
								6
							},
							{
								"黑双",
								7
							}
						};
					}
					else if (plan.Play != null && plan.Play.Contains("和值和值"))
					{
						isSumPlay = true;
					}
				}
				string[] prizeModes = null;
				// A mixPrize without ":" is not split, so every code keeps plan.Mode.
				if ((modeIndexDic != null || isSumPlay) && !string.IsNullOrEmpty(plan.mixPrize) && plan.mixPrize.Contains(":"))
				{
					prizeModes = plan.mixPrize.Split(new char[]
					{
						':'
					});
				}
				foreach (string code in pBetsCode.CodeList)
				{
					string mode = plan.Mode.ToString();
					if (prizeModes != null)
					{
						int modeIndex = -1;
						int foundIndex;
						if (modeIndexDic != null && modeIndexDic.TryGetValue(code, out foundIndex))
						{
							modeIndex = foundIndex;
						}
						else
						{
							int sum;
							if (isSumPlay && int.TryParse(code, out sum))
							{
								// Sums are folded onto eight slots: 3 to 10 map to 0 to 7, and 11
								// to 18 map to 7 down to 0. For example, sum 4 gives 1 and sum 17
								// gives 1. Sums below 3 or above 18 give a negative index and keep
								// the default mode.
								int foldedIndex = sum <= 10 ? sum - 3 : 18 - sum;
								if (foldedIndex >= 0 && foldedIndex <= 7)
								{
									modeIndex = foldedIndex;
								}
							}
						}
						// When mixPrize has fewer parts than the index, the code keeps plan.Mode.
						if (modeIndex >= 0 && modeIndex < prizeModes.Length)
						{
							mode = prizeModes[modeIndex];
						}
					}
					List<string> pList = new List<string>
					{
						code,
						mode,
						pZuKey
					};
					string item = Class1.smethod_95(pList, "|");
					list.Add(item);
				}
				return list;
			}

			
			/// <summary>
			/// A group with no stored index counts as step 0, so removing its key restarts it from
			/// the first step.
			/// </summary>
			public int BTIndex(string pZuKey)
			{
				return this.FNBTIndexDic.ContainsKey(pZuKey) ? this.FNBTIndexDic[pZuKey] : 0;
			}

			
			public double AutoTimes(string pZuKey)
			{
				if (this.TimesList.Count == 0)
				{
					return 0.0;
				}
				int index = this.BTIndex(pZuKey) % this.TimesList.Count;
				return Convert.ToDouble(this.TimesList[index]);
			}

			
			/// <summary>
			/// With pAll false, only PTNumberDic and IsBD are reset. Times is not touched here;
			/// DefaultTimes handles it.
			/// </summary>
			public void DefaultOption(bool pAll)
			{
				this.PTNumberDic.Clear();
				this.IsBD = false;
				if (pAll)
				{
					this.IsMNBets = false;
					this.MNBetsGainSave = 0.0;
					this.ZSBetsGainSave = 0.0;
					this.IsStopJK = false;
					this.IsStopAddFN = false;
					this.DSJEndBetsTime = DateTime.MinValue;
					this.ExpectList.Clear();
					this.BetsCodeDic.Clear();
					this.FNBTIndexDic.Clear();
					this.LSDataInfo = null;
					this.ZuKeyDic.Clear();
					this.ParentFNName = "";
					this.ZuKeyCountDic.Clear();
				}
			}

			
			public void DefaultTimes(bool pAll)
			{
				if (pAll)
				{
					this.Times = null;
				}
			}

			
			/// <summary>
			/// Does nothing for FN-type plans. For every other plan, each group in BetsCodeDic must
			/// have an FNBTIndexDic entry, or the lookup throws. Groups whose step has reached the
			/// length of plan.GetTimes lose both their step and their pending codes.
			/// </summary>
			public void QQGFNBTIndexDic(ConfigurationStatus.SCPlan plan)
			{
				if (plan.TimesType == ConfigurationStatus.SCTimesType.FN)
				{
					return;
				}
				List<string> zuKeyList = Class1.smethod_187<ConfigurationStatus.BetsCode>(this.BetsCodeDic);
				foreach (string zuKey in zuKeyList)
				{
					List<double> times = plan.GetTimes(zuKey);
					if (this.FNBTIndexDic[zuKey] >= times.Count)
					{
						this.FNBTIndexDic.Remove(zuKey);
						this.BetsCodeDic.Remove(zuKey);
					}
				}
			}

			
			/// <summary>
			/// LHBT always advances the step. For BZXCFB or BZFB, a win advances when pTimes is -1
			/// and restarts otherwise, and a loss advances unless pTimes is -1, which leaves the
			/// step unchanged. For ZFB, a win advances and a loss restarts. Other FBType values
			/// change nothing.
			/// </summary>
			public void CountPlanTimes(ConfigurationStatus.AutoBets pBets, bool pIsWin, string pZuKey, double pTimes, ConfigurationStatus.FBType pFBType)
			{
				if (pBets.LHBT)
				{
					this.UpdateBTIndex(pZuKey, false);
					return;
				}
				if (pIsWin)
				{
					if (pFBType == ConfigurationStatus.FBType.BZXCFB || pFBType == ConfigurationStatus.FBType.BZFB)
					{
						if (pTimes == -1.0)
						{
							this.UpdateBTIndex(pZuKey, false);
						}
						else
						{
							this.UpdateBTIndex(pZuKey, true);
						}
					}
					else if (pFBType == ConfigurationStatus.FBType.ZFB)
					{
						this.UpdateBTIndex(pZuKey, false);
					}
				}
				else if (pFBType == ConfigurationStatus.FBType.BZXCFB || pFBType == ConfigurationStatus.FBType.BZFB)
				{
					if (pTimes != -1.0)
					{
						this.UpdateBTIndex(pZuKey, false);
					}
				}
				else if (pFBType == ConfigurationStatus.FBType.ZFB)
				{
					this.UpdateBTIndex(pZuKey, true);
				}
			}

			
			/// <summary>
			/// The key must exist in Class11.dictionary_15, and pBTIndex must be a valid step, or
			/// the lookups throw. LHBT forces the loss path. Times.bool_0 is set first and cleared
			/// only in the plain win and plain loss branches. Every branch ends by storing the new
			/// step, even after the key was removed. YLMoney and KSMoney are parsed with
			/// double.Parse, so non-numeric text throws.
			/// </summary>
			public void CountFNTimes(ConfigurationStatus.AutoBets pBets, bool pIsWin, double Gain, string pZuKey, string pFNName, int pBTIndex)
			{
				List<ConfigurationStatus.TimesScheme> timesSchemeList = Class11.dictionary_15[pFNName].TimesSchemeList;
				ConfigurationStatus.TimesScheme timesScheme = timesSchemeList[pBTIndex];
				this.Times.bool_0 = true;
				if (pBets.LHBT)
				{
					pIsWin = false;
				}
				if (pIsWin)
				{
					if (!timesScheme.IsYLTZ)
					{
						this.FNBTIndexDic.Remove(pZuKey);
						this.BetsCodeDic.Remove(pZuKey);
						this.IsStopJK = !timesScheme.YesJK;
						// YesAfter is 1-based, so YesAfter 1 stores step 0 and restarts the
						// progression.
						pBTIndex = timesScheme.YesAfter - 1;
						this.Times.bool_0 = false;
						if (timesScheme.GetYesOtherFN != "" && pBets.TZFNName != timesScheme.GetYesOtherFN)
						{
							pBets.TZFNName = timesScheme.GetYesOtherFN;
							pBets.BetsSchemeDic.Clear();
							pBets.BetsZHFNSchemeDic.Clear();
						}
					}
					else
					{
						this.FNBTIndexDic.Remove(pZuKey);
						this.BetsCodeDic.Remove(pZuKey);
						if (Gain >= double.Parse(timesScheme.YLMoney))
						{
							// A win with IsYLTZ jumps to YLAfter only once Gain reaches YLMoney,
							// and otherwise restarts at step 0. For example, with YLMoney "50" and
							// YLAfter "3", a gain of 60 gives step 2.
							pBTIndex = int.Parse(timesScheme.YLAfter) - 1;
						}
						else
						{
							pBTIndex = 0;
						}
					}
				}
				else if (!timesScheme.IsKSTZ)
				{
					// Losing on the last step sets IsBD before the jump to NoAfter.
					if (pBTIndex == timesSchemeList.Count - 1)
					{
						this.IsBD = true;
					}
					this.IsStopJK = !timesScheme.NoJK;
					pBTIndex = timesScheme.NoAfter - 1;
					this.Times.bool_0 = false;
					if (timesScheme.GetNoOtherFN != "" && pBets.TZFNName != timesScheme.GetNoOtherFN)
					{
						pBets.TZFNName = timesScheme.GetNoOtherFN;
						pBets.BetsSchemeDic.Clear();
						pBets.BetsZHFNSchemeDic.Clear();
					}
				}
				else
				{
					this.FNBTIndexDic.Remove(pZuKey);
					this.BetsCodeDic.Remove(pZuKey);
					// Math.Abs compares the size of the gain or loss, so a Gain of -80 meets a
					// KSMoney of "50".
					if (Math.Abs(Gain) >= double.Parse(timesScheme.KSMoney))
					{
						pBTIndex = int.Parse(timesScheme.KSAfter) - 1;
					}
					else
					{
						pBTIndex = 0;
					}
				}
				this.FNBTIndexDic[pZuKey] = pBTIndex;
			}

			
			/// <summary>
			/// The same as the overload above without the gain branches: a win on an IsYLTZ step,
			/// or a loss on an IsKSTZ step, keeps the current step, and Times.bool_0 stays true.
			/// </summary>
			public void CountFNTimes(ConfigurationStatus.AutoBets pBets, bool pIsWin, string pZuKey, string pFNName, int pBTIndex)
			{
				List<ConfigurationStatus.TimesScheme> timesSchemeList = Class11.dictionary_15[pFNName].TimesSchemeList;
				ConfigurationStatus.TimesScheme timesScheme = timesSchemeList[pBTIndex];
				this.Times.bool_0 = true;
				if (pBets.LHBT)
				{
					pIsWin = false;
				}
				if (pIsWin)
				{
					if (!timesScheme.IsYLTZ)
					{
						this.FNBTIndexDic.Remove(pZuKey);
						this.BetsCodeDic.Remove(pZuKey);
						this.IsStopJK = !timesScheme.YesJK;
						pBTIndex = timesScheme.YesAfter - 1;
						this.Times.bool_0 = false;
						if (timesScheme.GetYesOtherFN != "" && pBets.TZFNName != timesScheme.GetYesOtherFN)
						{
							pBets.TZFNName = timesScheme.GetYesOtherFN;
							pBets.BetsSchemeDic.Clear();
							pBets.BetsZHFNSchemeDic.Clear();
						}
					}
				}
				else if (!timesScheme.IsKSTZ)
				{
					if (pBTIndex == timesSchemeList.Count - 1)
					{
						this.IsBD = true;
					}
					this.IsStopJK = !timesScheme.NoJK;
					pBTIndex = timesScheme.NoAfter - 1;
					this.Times.bool_0 = false;
					if (timesScheme.GetNoOtherFN != "" && pBets.TZFNName != timesScheme.GetNoOtherFN)
					{
						pBets.TZFNName = timesScheme.GetNoOtherFN;
						pBets.BetsSchemeDic.Clear();
						pBets.BetsZHFNSchemeDic.Clear();
					}
				}
				this.FNBTIndexDic[pZuKey] = pBTIndex;
			}

			
			/// <summary>
			/// Per group, when the plan reports no open draw and Class11.bool_4 is set, the group
			/// is removed. Groups for which CheckPlanStringIsTXFFCCH holds are skipped. A missing
			/// FN key returns from the whole method, so later groups and the JK and QQG steps after
			/// the loop do not run.
			/// </summary>
			public void CountAutoTimes(ConfigurationStatus.AutoBets pBets, ConfigurationStatus.SCPlan plan)
			{
				if (this.Times == null || this.SchemeInfo == null || this.BetsCodeDic.Count == 0 || plan.IsCancel)
				{
					return;
				}
				List<string> zuKeyList = Class1.smethod_187<ConfigurationStatus.BetsCode>(this.BetsCodeDic);
				foreach (string zuKey in zuKeyList)
				{
					if (plan.CheckPlanStringIsNoOpen() && Class11.bool_4)
					{
						this.UpdateBTIndex(zuKey, true);
					}
					else
					{
						if (plan.CheckPlanStringIsTXFFCCH())
						{
							continue;
						}
						bool isWin = this.BetsCodeDic[zuKey].IsWin;
						if (this.Times.BTType == ConfigurationStatus.SCTimesType.Plan)
						{
							double pTimes = plan.AutoTimes(zuKey, false);
							ConfigurationStatus.FBType fbtype = plan.method_1(zuKey);
							this.CountPlanTimes(pBets, isWin, zuKey, pTimes, fbtype);
						}
						else if (this.Times.BTType == ConfigurationStatus.SCTimesType.FN)
						{
							string fnName = plan.BTFNName;
							int btIndex = plan.BTIndex(zuKey);
							if (!Class11.dictionary_15.ContainsKey(fnName))
							{
								return;
							}
							List<ConfigurationStatus.TimesScheme> timesSchemeList = Class11.dictionary_15[fnName].TimesSchemeList;
							ConfigurationStatus.TimesScheme timesScheme = timesSchemeList[btIndex];
							// Only steps with a gain rule need plan.Gain, so they go to the
							// overload that takes it.
							if (timesScheme.IsYLTZ || timesScheme.IsKSTZ)
							{
								this.CountFNTimes(pBets, isWin, plan.Gain, zuKey, fnName, btIndex);
							}
							else
							{
								this.CountFNTimes(pBets, isWin, zuKey, fnName, btIndex);
							}
						}
						// Each counted group is passed on to CountZuKeyList, with its own win
						// flag.
						this.SchemeInfo.fnbase_0.CountZuKeyList(zuKey, this, isWin);
					}
				}
				if (this.SchemeInfo.fnbase_0.jkmode_0 == ConfigurationStatus.JKMode.SCKJ)
				{
					this.IsStopJK = true;
				}
				if (this.IsQQG)
				{
					this.QQGFNBTIndexDic(plan);
				}
			}

			
			/// <summary>
			/// Works on group "0" only. That key is seeded only when FNBTIndexDic is empty, so a
			/// dictionary holding other keys leaves "0" unseeded.
			/// </summary>
			public void CountAutoTimes(ConfigurationStatus.AutoBets pBets, bool pIsWin)
			{
				if (this.Times == null || this.SchemeInfo == null)
				{
					return;
				}
				string zuKey = "0";
				if (this.FNBTIndexDic.Count == 0)
				{
					this.FNBTIndexDic[zuKey] = 0;
				}
				if (this.Times.BTType == ConfigurationStatus.SCTimesType.Plan)
				{
					double pTimes = this.AutoTimes(zuKey);
					ConfigurationStatus.FBType fbtype = this.FBInfo;
					this.CountPlanTimes(pBets, pIsWin, zuKey, pTimes, fbtype);
				}
				else if (this.Times.BTType == ConfigurationStatus.SCTimesType.FN)
				{
					string fnName = this.BTFNName;
					int pBTIndex = this.BTIndex(zuKey);
					if (!Class11.dictionary_15.ContainsKey(fnName))
					{
						return;
					}
					this.CountFNTimes(pBets, pIsWin, zuKey, fnName, pBTIndex);
				}
				this.SchemeInfo.fnbase_0.CountZuKeyList(zuKey, this, pIsWin);
			}

			
			public Dictionary<string, List<string>> ConvertFNBetsCode(ConfigurationStatus.AutoBets pBets, ConfigurationStatus.SCPlan plan, ConfigurationStatus.BetsScheme pScheme, Dictionary<string, ConfigurationStatus.BetsCode> pFNNumberDic)
			{
				// pScheme's step string is copied into the plan before conversion, and pScheme may
				// be a different scheme from this one.
				plan.AutoTimesString = pScheme.GetBTIndexString;
				Dictionary<string, List<string>> result = new Dictionary<string, List<string>>();
				foreach (string zuKey in pFNNumberDic.Keys)
				{
					ConfigurationStatus.BetsCode betsCode = pFNNumberDic[zuKey];
					result[zuKey] = ConfigurationStatus.BetsScheme.ConvertBetsCode(plan, betsCode, zuKey);
				}
				return result;
			}

			
			/// <summary>
			/// pRemove drops both the step and the pending codes, which restarts the group.
			/// Otherwise the stored step is increased, which throws if the key is missing. IsBD is
			/// set when the step exactly reaches the times count, so with 10 times, step 9 becomes
			/// 10 and sets IsBD.
			/// </summary>
			private void UpdateBTIndex(string pZuKey, bool pRemove)
			{
				if (pRemove)
				{
					this.FNBTIndexDic.Remove(pZuKey);
					this.BetsCodeDic.Remove(pZuKey);
					return;
				}
				this.FNBTIndexDic[pZuKey]++;
				if (this.FNBTIndexDic[pZuKey] == this.TimesList.Count)
				{
					this.IsBD = true;
				}
			}

			
			public ConfigurationStatus.Scheme SchemeInfo = null;

			
			/// <summary>
			/// Rotation index per group key, which FNZHFNLT reads and writes, mainly under key "0".
			/// </summary>
			public Dictionary<string, int> ZuKeyDic = new Dictionary<string, int>();

			
			public bool ZuKeyIsChange = true;

			
			public List<string> ZuKeySaveList = new List<string>();

			
			public bool IsBD = false;

			
			public Dictionary<string, int> ZuKeyCountDic = new Dictionary<string, int>();

			
			public Dictionary<string, bool> ExpectCountDic = new Dictionary<string, bool>();

			
			public string ParentFNName = "";

			
			public ConfigurationStatus.LSData LSDataInfo = null;

			
			public ConfigurationStatus.SCTimesCount Times = null;

			
			public bool StartBets = false;

			
			public bool IsBetsYes = false;

			
			public List<string> ExpectList = new List<string>();

			
			public bool IsMNBets = false;

			
			public double MNBetsGainSave = 0.0;

			
			public double ZSBetsGainSave = 0.0;

			
			public bool IsStopJK = false;

			
			public bool IsStopAddFN = false;

			
			public DateTime DSJEndBetsTime = DateTime.MinValue;

			
			/// <summary>
			/// Pending codes per group. CountAutoTimes reads each IsWin, and every removal here
			/// also drops the matching FNBTIndexDic entry.
			/// </summary>
			public Dictionary<string, ConfigurationStatus.BetsCode> BetsCodeDic = new Dictionary<string, ConfigurationStatus.BetsCode>();

			
			/// <summary>
			/// Progression step per group key. A missing key reads as step 0 through BTIndex.
			/// </summary>
			public Dictionary<string, int> FNBTIndexDic = new Dictionary<string, int>();

			
			public Dictionary<string, List<string>> PTNumberDic = new Dictionary<string, List<string>>();
		}

		
		public partial class Scheme
		{
			
			public bool Selected;

			
			/// <summary>
			/// Name is used by FullFNName, directly or combined with ParentFNName.
			/// </summary>
			public string Name;

			
			public string CHType;

			
			public ConfigurationStatus.SchemeCHType FNCHType;
		}
	}
}
