/*
 * Keeps plan-sharing state and the per-plan betting record, and turns their dictionaries and key
 * strings to and from flat text. ShareBets fills its connection fields from semicolon-separated
 * key strings and tracks whether following has finished for an expect. SCPlan packs reconcile
 * cells into one ReconcileData string through SetReconcile, GetReconcile and ClearReconcile, and
 * serialises several dictionaries as "key-value|key-value" text that the matching setters parse
 * back. Many display properties walk ZuKeyDic and emit one line per key. Several depend on the
 * global account and configuration objects on Class11, and the View* properties mask their text
 * with "密" when the matching scheme asks for it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IntelligentPlanning
{
	public partial class ConfigurationStatus
	{
		public partial class TimesCount
		{
			public List<int> FreeList = new List<int>();

			public double TotalOutput = 0.0;

			/// <summary>
			/// Picks the value that matters for the current Type. GainRatio returns GainRatio,
			/// GainFix returns GainFix, and Sum returns SumBegin plus SumStep, so a SumBegin of 10
			/// with a SumStep of 2 gives 12.
			/// </summary>
			public double Double_0
			{
				get
				{
					if (Type == ConfigurationStatus.TimesType.GainRatio)
					{
						return this.GainRatio;
					}
					if (Type == ConfigurationStatus.TimesType.GainFix)
					{
						return this.GainFix;
					}
					if (Type == ConfigurationStatus.TimesType.Sum)
					{
						return this.SumBegin + this.SumStep;
					}
					// Every other Type ends here with -1.0, which can never come from the
					// GainRatio/GainFix/Sum branches only if those values are non-negative.
					return -1.0;
				}
			}
		}

		/// <summary>
		/// Holds one account's share and follow state: connection fields filled from key strings,
		/// per-plan counters, the sent and followed plan lists, and the follow-completion flag.
		/// </summary>
		public class ShareBets
		{
			public ConfigurationStatus.BetsType BetsTypeInfo;

			public bool JoinFNPH;

			public bool IsFollowFNPH;

			public string string_0;

			public string string_1;

			public string string_2;

			public string FNPHLotteryID;

			public string FNDSTotalMoney;

			public string FNDSServerUrl;

			public string MaxBetsMoney;

			public string FNDSMaxBetsMoney;

			public double CurrentBetsMoney;

			public string ShareCode;

			public Dictionary<string, int> SendPlanCountDic;

			public Dictionary<string, int> FollowPlanCountDic;

			public List<ConfigurationStatus.SCPlan> FollowPlanList;

			public List<ConfigurationStatus.SCPlan> SendPlanList;

			public List<int> FollowErrorIndexList;

			/// <summary>
			/// Works together with FollowYesExpect: IsFollowDone needs both this flag and a
			/// matching expect, and ResetFollowDone clears both.
			/// </summary>
			public bool FollowYes;

			public string FollowYesExpect;

			public string SendErrorHint;

			public string FollowErrorHint;

			/// <summary>
			/// Write-only. Class1.smethod_86 splits the value on ";". Exactly four parts are
			/// accepted, so "a;b;c;d" sets string_0=a, string_1=b, string_2=c and FNPHLotteryID=d.
			/// Any other count leaves every field as it was, with no error.
			/// </summary>
			public string FNPHKey
			{
				set
				{
					List<string> list = Class1.smethod_86(value, ";", -1);
					if (list.Count == 4)
					{
						this.string_0 = list[0];
						this.string_1 = list[1];
						this.string_2 = list[2];
						this.FNPHLotteryID = list[3];
					}
				}
			}

			/// <summary>
			/// The page name is appended with no separator, so FNDSServerUrl has to end in the path
			/// separator for the result to be a usable address.
			/// </summary>
			public string FNDSServerSqlUrl
			{
				get
				{
					return this.FNDSServerUrl + "FNDS.aspx";
				}
			}

			/// <summary>
			/// Needs exactly five ";" parts: part 0 goes to string_0, 1 to FNDSServerUrl, 2 to
			/// string_2, 3 to FNDSTotalMoney and 4 to FNPHLotteryID. string_1 gets no part, so it
			/// is set to "1". Because FNPHKey writes string_0 to string_2 as well, whichever key
			/// setter runs last decides those fields.
			/// </summary>
			public string FNDSKey
			{
				set
				{
					List<string> list = Class1.smethod_86(value, ";", -1);
					if (list.Count == 5)
					{
						this.string_0 = list[0];
						this.FNDSServerUrl = list[1];
						this.string_2 = list[2];
						this.FNDSTotalMoney = list[3];
						this.FNPHLotteryID = list[4];
						this.string_1 = "1";
					}
				}
			}

			/// <summary>
			/// An empty FollowYesExpect never matches, so after ResetFollowDone this returns false
			/// for every expect, including an empty pExpect.
			/// </summary>
			public bool IsFollowDone(string pExpect)
			{
				return this.FollowYes && !string.IsNullOrEmpty(this.FollowYesExpect) && this.FollowYesExpect == pExpect;
			}

			public void ResetFollowDone()
			{
				this.FollowYes = false;
				this.FollowYesExpect = "";
			}

			/// <summary>
			/// string_0 and string_1 are not set by the constructor. One of the key setters has to
			/// fill them before this is read, or Contains is called on null.
			/// </summary>
			public bool Boolean_0
			{
				get
				{
					return this.string_0.Contains("FNPHExtra") && this.string_1.Contains("FNPHExtra");
				}
			}

			public string ShareUser
			{
				get
				{
					return ConfigurationStatus.ShareBets.GetDecodeShareCode(this.ShareCode);
				}
			}

			/// <summary>
			/// Uses the current account's SendUserID when no ID is given, then runs it through
			/// Class1.smethod_208 with the account configuration's FNEncryptKey, the same key
			/// GetDecodeShareCode uses.
			/// </summary>
			public static string GetEncodeShareCode(string pID = "")
			{
				if (pID == "")
				{
					pID = Class11.scaccountData_0.SendUserID;
				}
				return Class1.smethod_208(pID, Class11.scaccountData_0.Configuration.FNEncryptKey);
			}

			/// <summary>
			/// Only an empty string short-circuits to "". A null source does not equal "", so it
			/// goes on to Class1.smethod_209.
			/// </summary>
			public static string GetDecodeShareCode(string pSource)
			{
				if (pSource == "")
				{
					return "";
				}
				return Class1.smethod_209(pSource, Class11.scaccountData_0.Configuration.FNEncryptKey);
			}

			/// <summary>
			/// Creates every list and dictionary so callers can add items without null checks.
			/// string_0, string_1, FNPHLotteryID, ShareCode and the FNDS fields other than
			/// FNDSMaxBetsMoney stay null until set.
			/// </summary>
			public ShareBets()
			{
				this.SendPlanCountDic = new Dictionary<string, int>();
				this.FollowPlanCountDic = new Dictionary<string, int>();
				this.FollowPlanList = new List<ConfigurationStatus.SCPlan>();
				this.SendPlanList = new List<ConfigurationStatus.SCPlan>();
				this.FollowErrorIndexList = new List<int>();
				this.FollowErrorHint = "";
				this.SendErrorHint = "";
				this.MaxBetsMoney = "";
				this.FNDSMaxBetsMoney = "";
				this.CurrentBetsMoney = 0.0;
				this.string_2 = "";
				this.FollowYes = false;
				this.FollowYesExpect = "";
				this.JoinFNPH = false;
			}
		}

		public partial class SCPlan
		{
			public string LotteryName;

			public string LotteryID;

			public int MaxExpect;

			public string PlayType;

			public string PlayName;

			public List<int> RXWZ;

			public string RXZJ;

			public int Index;

			public DateTime UploadTime;

			public string BeginExpect;

			public string EndExpect;

			public string CurrentExpectTime;

			public string Code;

			public int Number;

			public int Cycle;

			public double Money;

			public double Output;

			public double Gain;

			public double TotalMoney;

			public double Mode;

			public int MaxLimit;

			public string FNName;

			public string FNCHType;

			public int Unit;

			public ConfigurationStatus.SCUnitType UnitType;

			public double Rebate;

			public string mixPrize;

			public string State;

			public ConfigurationStatus.SCTimesType TimesType;

			public int CurrentCycle;

			public double GJTimes;

			public string ZuKey;

			public string BTFNName;

			/// <summary>
			/// Maps each zu key to its number list. FNNumberString, String_2, String_3, String_7
			/// and BetAmount all enumerate these keys, so their "\r\n"-joined lines line up row by
			/// row for the same plan.
			/// </summary>
			public Dictionary<string, List<string>> ZuKeyDic;

			/// <summary>
			/// Return this plan's reconcile cell for the given zukey,
			/// or null if none is recorded.
			/// </summary>
			public ReconcileCell GetReconcile(string pZuKey)
			{
				// ReconcileData holds cells separated by '@'. Each cell has '|' fields in this
				// order: zu key, pending flag ("2" pending, "1" not), platform payout, platform
				// amount, platform gain, gain difference, order id. For example, "A|2|10|5|5|0|X"
				// read with key "A" gives Pending true and PtPayout 10.
				if (string.IsNullOrEmpty(this.ReconcileData)) return null;
				// A null key is treated as "". The comparison uses the key exactly as passed,
				// while SetReconcile stores keys with '|', '@' and '&' removed, so lookups need
				// the key in that stripped form.
				string zk = pZuKey ?? "";
				try
				{
					foreach (string item in this.ReconcileData.Split(new char[] { '@' }))
					{
						if (item == "") continue;
						string[] p = item.Split(new char[] { '|' });
						// Cells with fewer than seven fields are skipped, and the first cell whose
						// key matches is returned.
						if (p.Length < 7 || p[0] != zk) continue;
						ReconcileCell c = new ReconcileCell();
						c.ZuKey = p[0];
						c.Pending = p[1] == "2";
						c.PtPayout = ParseD(p[2]);
						c.PtAmount = ParseD(p[3]);
						c.PtGain = ParseD(p[4]);
						c.GainDiff = ParseD(p[5]);
						c.OrderId = p[6];
						return c;
					}
				}
				catch { }
				// Reached when nothing matches or when parsing throws; the empty catch turns any
				// exception into a null result.
				return null;
			}

			/// <summary>
			/// TryParse sets the out value to 0 on failure, so a malformed numeric field reads as 0
			/// instead of throwing.
			/// </summary>
			private static double ParseD(string s)
			{
				double d;
				double.TryParse(s, System.Globalization.NumberStyles.Float,
					System.Globalization.CultureInfo.InvariantCulture, out d);
				return d;
			}

			/// <summary>
			/// Writes up to six decimals with no trailing zeros, always with a dot: 12.5 gives
			/// "12.5", 3.0 gives "3", and 1.23456789 gives "1.234568".
			/// </summary>
			private static string FmtD(double d)
			{
				return d.ToString("0.######", System.Globalization.CultureInfo.InvariantCulture);
			}

			/// <summary>
			/// Upsert this plan's reconcile cell for the given zukey.
			/// </summary>
			public void SetReconcile(string pZuKey, bool pPending, double pPtPayout,
				double pPtAmount, double pPtGain, double pGainDiff, string pOrderId)
			{
				// The separator characters are removed from the key and the order id so the stored
				// cell cannot be split into extra cells or fields when read back.
				string zk = (pZuKey ?? "").Replace("|", "").Replace("@", "").Replace("&", "");
				string oId = (pOrderId ?? "").Replace("|", "").Replace("@", "").Replace("&", "");
				List<string> cells = new List<string>();
				if (!string.IsNullOrEmpty(this.ReconcileData))
				{
					foreach (string item in this.ReconcileData.Split(new char[] { '@' }))
					{
						if (item == "") continue;
						string[] p = item.Split(new char[] { '|' });
						// Keeps the upsert to one cell per key. Short cells with fewer than seven
						// fields are never treated as a match and are carried over unchanged.
						if (p.Length >= 7 && p[0] == zk) continue; // drop old
						cells.Add(item);
					}
				}
				// The new or updated cell always goes at the end, so updating a key moves its cell
				// behind the others.
				cells.Add(string.Join("|", new string[] {
					zk,
					pPending ? "2" : "1",
					FmtD(pPtPayout),
					FmtD(pPtAmount),
					FmtD(pPtGain),
					FmtD(pGainDiff),
					oId
				}));
				// Empty items were dropped while splitting, so stray "@@" runs collapse to single
				// separators when the string is rebuilt.
				this.ReconcileData = string.Join("@", cells.ToArray());
			}

			/// <summary>
			/// Remove only this plan's cell for the given zukey.
			/// </summary>
			public void ClearReconcile(string pZuKey)
			{
				// Matches the key unstripped, as GetReconcile does. Removing the last cell leaves
				// ReconcileData as "" rather than null.
				if (string.IsNullOrEmpty(this.ReconcileData)) return;
				string zk = pZuKey ?? "";
				List<string> cells = new List<string>();
				foreach (string item in this.ReconcileData.Split(new char[] { '@' }))
				{
					if (item == "") continue;
					string[] p = item.Split(new char[] { '|' });
					if (p.Length >= 7 && p[0] == zk) continue;
					cells.Add(item);
				}
				this.ReconcileData = string.Join("@", cells.ToArray());
			}

			public string WaitLottery
			{
				get
				{
					return this.WaitString;
				}
			}

			/// <summary>
			/// The checks run in priority order: a cancelled plan shows CancelString even if it is
			/// also marked as won, and NoOpen and TXFFCCH likewise win over the win/lose result.
			/// </summary>
			public string AlreadLottery
			{
				get
				{
					if (this.IsCancel)
					{
						return this.CancelString;
					}
					if (this.IsNoOpen)
					{
						return this.NoOpenString;
					}
					if (this.IsTXFFCCH)
					{
						return this.TXFFCCHString;
					}
					if (this.IsWin)
					{
						return this.YesString;
					}
					return this.NoString;
				}
			}

			public string BetsKey
			{
				get
				{
					// Builds one ";"-joined identity from lottery, current expect, plan name,
					// FNCHType and the number text, so two plans differing in any of these get
					// different keys.
					return Class1.smethod_95(new List<string>
					{
						this.LotteryID,
						this.CurrentExpect,
						this.FNName,
						this.FNCHType,
						this.NumberString(null)
					}, ";");
				}
			}

			public ConfigurationStatus.LotteryType Type
			{
				get
				{
					// Indexes the global LotteryDic directly, so a LotteryID that is not in the
					// dictionary throws KeyNotFoundException.
					return Class11.configurationStatus_0.LotteryDic[this.LotteryID].Type;
				}
			}

			public string Play
			{
				get
				{
					// Joined with no separator, unlike ViewPlay, which shows the name followed by
					// the type in 【】 brackets.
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

			public string ViewPlay
			{
				get
				{
					return string.Format("{0}【{1}】", this.PlayName, this.PlayType);
				}
			}

			public List<List<int>> RXWZList
			{
				get
				{
					return this.PlayInfo.ConvertRXDSWZList(this.RXWZ);
				}
			}

			public string RXWZListString
			{
				get
				{
					// A null RXWZ shows as empty text. Otherwise the positions are joined with
					// "|".
					string result = "";
					if (this.RXWZ == null)
					{
						return result;
					}
					return Class1.smethod_99(this.RXWZ, "|");
				}
				set
				{
					if (value == "")
					{
						this.RXWZ = null;
					}
					this.RXWZ = Class1.smethod_88(value, "|");
				}
			}

			public List<int> RXZJList
			{
				get
				{
					return Class1.smethod_76(this.RXZJ);
				}
			}

			/// <summary>
			/// The current expect is always BeginExpect; no separate counter is kept here.
			/// </summary>
			public string CurrentExpect
			{
				get
				{
					return this.BeginExpect;
				}
			}

			public string CurrentExpectId { get; set; }

			public string CurrentExpectPart1
			{
				get
				{
					// Reads the first six characters as yyMMdd and puts "20" before the year, so
					// this throws if the expect is shorter than six characters or the digits do
					// not form a real date.
					string text = this.CurrentExpect.Substring(0, 6);
					//yyMMdd
					DateTime dateTime = new DateTime(Convert.ToInt32("20" + text.Substring(0, 2)), Convert.ToInt32(text.Substring(2, 2)), Convert.ToInt32(text.Substring(4, 2)));
					return dateTime.ToString("yyyy-MM-dd");
				}
			}

			public string CurrentExpectPart2
			{
				get
				{
					// Keeps the rightmost num characters, where Class1.CutExceptLength gives num,
					// and parses them as an integer to drop leading zeros. With a length of 3, an
					// expect ending in "007" gives "7".
					int num = Class1.CutExceptLength(this.LotteryName, this.LotteryID);
					return Convert.ToInt32(Microsoft.VisualBasic.Strings.Right(this.CurrentExpect, num)).ToString();
				}
			}

			public string String_0
			{
				get
				{
					// Shows the current value over its maximum, for example FNLG 3 and FNLGMax 10
					// give "3/10"; String_1 does the same for FNLZ.
					return string.Format("{0}/{1}", this.FNLG, this.FNLGMax);
				}
			}

			public string String_1
			{
				get
				{
					return string.Format("{0}/{1}", this.FNLZ, this.FNLZMax);
				}
			}

			public string BetsState
			{
				get
				{
					string text = "";
					// Cancelled plans show nothing, even when method_0 would otherwise mark them
					// "模拟".
					if (this.IsCancel)
					{
						return text;
					}
					if (this.method_0("", true))
					{
						text = "模拟";
					}
					return text;
				}
			}

			public string UnitString
			{
				get
				{
					// Maps UnitType to a lower-case unit word. An unlisted value gives "".
					// UnitFirstString and UnitZWString follow the same order with a capitalised
					// word and a Chinese character.
					string text = "";
					if (this.UnitType == ConfigurationStatus.SCUnitType.Yuan)
					{
						text = "yuan";
					}
					else if (this.UnitType == ConfigurationStatus.SCUnitType.Jiao)
					{
						text = "jiao";
					}
					else if (this.UnitType == ConfigurationStatus.SCUnitType.Fen)
					{
						text = "fen";
					}
					else if (this.UnitType == ConfigurationStatus.SCUnitType.Li)
					{
						text = "li";
					}
					else if (this.UnitType == ConfigurationStatus.SCUnitType.Hao)
					{
						text = "hao";
					}
					return text;
				}
			}

			public string UnitFirstString
			{
				get
				{
					string text = "";
					if (this.UnitType == ConfigurationStatus.SCUnitType.Yuan)
					{
						text = "Yuan";
					}
					else if (this.UnitType == ConfigurationStatus.SCUnitType.Jiao)
					{
						text = "Jiao";
					}
					else if (this.UnitType == ConfigurationStatus.SCUnitType.Fen)
					{
						text = "Fen";
					}
					else if (this.UnitType == ConfigurationStatus.SCUnitType.Li)
					{
						text = "Li";
					}
					else if (this.UnitType == ConfigurationStatus.SCUnitType.Hao)
					{
						text = "Hao";
					}
					return text;
				}
			}

			public string UnitZWString
			{
				get
				{
					string text = "";
					if (this.UnitType == ConfigurationStatus.SCUnitType.Yuan)
					{
						text = "元";
					}
					else if (this.UnitType == ConfigurationStatus.SCUnitType.Jiao)
					{
						text = "角";
					}
					else if (this.UnitType == ConfigurationStatus.SCUnitType.Fen)
					{
						text = "分";
					}
					else if (this.UnitType == ConfigurationStatus.SCUnitType.Li)
					{
						text = "厘";
					}
					else if (this.UnitType == ConfigurationStatus.SCUnitType.Hao)
					{
						text = "毫";
					}
					return text;
				}
			}

			public bool IsZHFNChildren
			{
				get
				{
					// Compares against "" only, so a null ParentFNName also counts as a child
					// plan.
					return this.ParentFNName != "";
				}
			}

			public string ChildrenFNName
			{
				get
				{
					string text = this.FNName;
					if (this.IsZHFNChildren)
					{
						// Removes the "【parent】" tag, so FNName "X【P】" with ParentFNName "P" gives
						// "X".
						text = text.Replace(string.Format("【{0}】", this.ParentFNName), "");
					}
					return text;
				}
			}

			public List<string> ShareNumberList
			{
				get
				{
					List<string> list = new List<string>();
					using (List<string>.Enumerator enumerator = this.NumberList.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							// Swaps the Chinese dragon/tiger/tie characters for ASCII words in the
							// shared copy; the setter below swaps them back when a shared list is
							// loaded.
							string value = enumerator.Current.Replace("龙", "Long").Replace("虎", "Hu").Replace("和", "He");
							list.Add(value);
						}
					}
					return list;
				}
				set
				{
					// The existing numbers are cleared first, so the incoming list replaces
					// NumberList instead of adding to it.
					this.NumberList.Clear();
					foreach (string item in value)
					{
						string value2 = item.Replace("Long", "龙").Replace("Hu", "虎").Replace("He", "和");
						this.NumberList.Add(value2);
					}
				}
			}

			public string ViewFNNumberString
			{
				get
				{
					// The unmasked text is worked out before the try block, so any exception
					// thrown while checking the scheme leaves this unmasked value as the result.
					string text = this.FNNumberString;
					try
					{
						bool flag = false;
						// Each name is looked up only when present, so an absent plan name falls
						// through to the child-name lookup.
						if (Class11.scaccountData_0.SchemeDic.Any((KeyValuePair<string, ConfigurationStatus.Scheme> t) => t.Key.Equals(this.FNName)) && Class11.scaccountData_0.SchemeDic[this.FNName] != null)
						{
							flag = Class11.scaccountData_0.SchemeDic[this.FNName].IsViewFNEncrypt;
						}
						else if (Class11.scaccountData_0.SchemeDic.Any((KeyValuePair<string, ConfigurationStatus.Scheme> t) => t.Key.Equals(this.ChildrenFNName)) && Class11.scaccountData_0.SchemeDic[this.ChildrenFNName] != null)
						{
							flag = Class11.scaccountData_0.SchemeDic[this.ChildrenFNName].IsViewFNEncrypt;
						}
						if (flag)
						{
							text = "密";
						}
					}
					catch
					{
					}
					return text;
				}
			}

			public string FNNumberString
			{
				get
				{
					List<string> list = new List<string>();
					using (Dictionary<string, List<string>>.KeyCollection.Enumerator enumerator = this.ZuKeyDic.Keys.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							string item = enumerator.Current;
							// One line per zu key, each built by NumberString from that key's own
							// list.
							string text = this.NumberString(this.ZuKeyDic[item]);
							list.Add(text);
						}
					}
					return Class1.smethod_95(list, "\r\n");
				}
			}

			public Dictionary<string, Dictionary<string, List<string>>> Dictionary_0
			{
				get
				{
					// Groups NumberList entries by their third '|' field, first under GetPerZuKey
					// of that field and then under the field itself. For example, "a|b|12" and
					// "c|d|12" end up together in the inner "12" list. Entries with fewer than
					// three fields are skipped.
					Dictionary<string, Dictionary<string, List<string>>> dictionary = new Dictionary<string, Dictionary<string, List<string>>>();
					Dictionary<string, Dictionary<string, List<string>>> dictionary2 = new Dictionary<string, Dictionary<string, List<string>>>();
					List<string> list = new List<string>();
					foreach (string item in this.NumberList)
					{
						string[] array = item.Split('|');
						if (array.Count<string>() >= 3)
						{
							string text = array[2];
							string perZuKey = ConfigurationStatus.FNBase.GetPerZuKey(text);
							if (!dictionary2.ContainsKey(perZuKey))
							{
								Dictionary<string, List<string>> dictionary3 = new Dictionary<string, List<string>>();
								dictionary3[text] = new List<string>
								{
									item
								};
								dictionary2[perZuKey] = dictionary3;
								list.Add(perZuKey);
							}
							else
							{
								Dictionary<string, List<string>> dictionary3 = dictionary2[perZuKey];
								if (!dictionary3.ContainsKey(text))
								{
									dictionary3[text] = new List<string>
									{
										item
									};
								}
								else
								{
									dictionary3[text].Add(item);
								}
							}
						}
					}
					// The per-zu keys must parse as integers, or Convert.ToInt32 throws; sorting
					// is numeric, so "2" comes before "10".
					list.Sort(delegate(string left, string right)
					{
						int num = Convert.ToInt32(left);
						int num2 = Convert.ToInt32(right);
						return num - num2;
					});
					// The sorted keys are copied into a fresh dictionary, and that insertion order
					// is the order callers see when they enumerate the result.
					using (List<string>.Enumerator enumerator2 = list.GetEnumerator())
					{
						while (enumerator2.MoveNext())
						{
							string text2 = enumerator2.Current;
							dictionary[text2] = dictionary2[text2];
						}
					}
					return dictionary;
				}
			}

			public string ViewFNAutoNumbe
			{
				get
				{
					// Uses the same masking rule as ViewFNNumberString: FNName is checked first
					// and ChildrenFNName only when FNName has no scheme. There is no try block
					// here, so lookup errors propagate.
					string text = this.String_2;
					bool flag = false;
					if (Class11.scaccountData_0.SchemeDic.Any((KeyValuePair<string, ConfigurationStatus.Scheme> t) => t.Key.Equals(this.FNName)))
					{
						flag = Class11.scaccountData_0.SchemeDic[this.FNName].IsViewFNEncrypt;
					}
					else if (Class11.scaccountData_0.SchemeDic.Any((KeyValuePair<string, ConfigurationStatus.Scheme> t) => t.Key.Equals(this.ChildrenFNName)))
					{
						flag = Class11.scaccountData_0.SchemeDic[this.ChildrenFNName].IsViewFNEncrypt;
					}
					if (flag)
					{
						text = "密";
					}
					return text;
				}
			}

			public string String_2
			{
				get
				{
					List<string> list = new List<string>();
					using (Dictionary<string, List<string>>.KeyCollection.Enumerator enumerator = this.ZuKeyDic.Keys.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							string item = enumerator.Current;
							string value = this.FNNumber(item).ToString();
							list.Add(value);
						}
					}
					return Class1.smethod_95(list, "\r\n");
				}
			}

			public string ViewFNBTIndex
			{
				get
				{
					// Same masking rule, applied to the 1-based index text from String_3.
					string text = this.String_3;
					bool flag = false;
					if (Class11.scaccountData_0.SchemeDic.Any((KeyValuePair<string, ConfigurationStatus.Scheme> t) => t.Key.Equals(this.FNName)))
					{
						flag = Class11.scaccountData_0.SchemeDic[this.FNName].IsViewFNEncrypt;
					}
					else if (Class11.scaccountData_0.SchemeDic.Any((KeyValuePair<string, ConfigurationStatus.Scheme> t) => t.Key.Equals(this.ChildrenFNName)))
					{
						flag = Class11.scaccountData_0.SchemeDic[this.ChildrenFNName].IsViewFNEncrypt;
					}
					if (flag)
					{
						text = "密";
					}
					return text;
				}
			}

			public string String_3
			{
				get
				{
					List<int> list = new List<int>();
					using (Dictionary<string, List<string>>.KeyCollection.Enumerator enumerator = this.ZuKeyDic.Keys.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							string item = enumerator.Current;
							// BTIndex is zero-based internally and shown one-based, so index 0 is
							// displayed as "1".
							int num = this.BTIndex(item) + 1;
							list.Add(num);
						}
					}
					return Class1.smethod_99(list, "\r\n");
				}
			}

			public string BetGain
			{
				get
				{
					// An empty gain dictionary shows "0" instead of an empty string. This property
					// walks FNAutoGainDic, not ZuKeyDic.
					if (this.FNAutoGainDic.Count == 0)
					{
						return "0";
					}
					List<string> list = new List<string>();
					using (Dictionary<string, double>.KeyCollection.Enumerator enumerator = this.FNAutoGainDic.Keys.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							string item = enumerator.Current;
							string value = Class1.smethod_254(this.FNAutoGainDic[item], true);
							list.Add(value);
						}
					}
					return Class1.smethod_95(list, "\r\n");
				}
			}

			public Color FNAutoGainForeColor
			{
				get
				{
					// Waiting plans take Class11.color_2 first; otherwise the win check chooses
					// between the other two colours.
					return this.CheckPlanIsWait() ? Class11.color_2 : (this.CheckPlanStringIsWIn() ? Class11.smethod_4() : Class11.smethod_0());
				}
			}

			public string BetAmount
			{
				get
				{
					List<string> list = new List<string>();
					foreach (string current in this.ZuKeyDic.Keys)
					{
						string value = Class1.smethod_254(this.AutoTotalMoney(current, true), true);
						list.Add(value);
					}
					return Class1.smethod_95(list, "\r\n");
				}
			}

			public double FNAutoTotalMoney
			{
				get
				{
					// The only ZuKeyDic null check among these properties. BetAmount and the other
					// per-key properties would throw on a null ZuKeyDic.
					if (this.ZuKeyDic == null)
					{
						return 0.0;
					}
					double num = 0.0;
					using (Dictionary<string, List<string>>.KeyCollection.Enumerator enumerator = this.ZuKeyDic.Keys.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							string current = enumerator.Current;
							// Adds the per-key totals, so two zu keys at 4 and 6 give 10.
							double num2 = this.AutoTotalMoney(current, true);
							num += num2;
						}
					}
					return num;
				}
			}

			public string String_6
			{
				get
				{
					List<string> list = Class1.smethod_188<string>(this.FNAutoStateDic);
					return Class1.smethod_95(list, "\r\n");
				}
			}

			public string TJBZCountString
			{
				get
				{
					List<string> list = Class1.smethod_188<int>(this.TJBZCountDic);
					return Class1.smethod_95(list, "\r\n");
				}
			}

			public string TimesListString
			{
				get
				{
					List<string> list = new List<string>();
					foreach (string current in this.TimesDic.Keys)
					{
						string value = current + "-" + Class1.smethod_96(this.TimesDic[current], ";");
						list.Add(value);
					}
					return Class1.smethod_95(list, "|");
				}
				// Text has the form "key-v1;v2|key2-v1". The key is taken as the text before the
				// first '-'.
				set
				{
					List<string> list = Class1.smethod_86(value, "|", -1);
					this.TimesDic.Clear();
					// Both dictionaries are cleared and then filled with the same List instance
					// for each key, so changing one key's times in either dictionary changes the
					// other too.
					this.FollowBetsTimesDic.Clear();
					foreach (string current in list)
					{
						string text = current.Split('-')[0];
						string timesListString = Class1.smethod_256(current, "-", "", 0);
						List<double> list2 = Class1.CoWiqOocMs(timesListString, ";");
						this.TimesDic[text] = list2;
						this.FollowBetsTimesDic[text] = list2;
					}
				}
			}

			public string ViewFNAutoTimes
			{
				get
				{
					string text = this.String_7;
					bool flag = false;
					if (Class11.scaccountData_0.SchemeDic.Any((KeyValuePair<string, ConfigurationStatus.Scheme> t) => t.Key.Equals(this.FNName)))
					{
						flag = Class11.scaccountData_0.SchemeDic[this.FNName].IsViewFNEncrypt;
					}
					else if (Class11.scaccountData_0.SchemeDic.Any((KeyValuePair<string, ConfigurationStatus.Scheme> t) => t.Key.Equals(this.ChildrenFNName)))
					{
						flag = Class11.scaccountData_0.SchemeDic[this.ChildrenFNName].IsViewFNEncrypt;
					}
					if (flag)
					{
						text = "密";
					}
					return text;
				}
			}

			public string String_7
			{
				get
				{
					List<string> list = new List<string>();
					using (Dictionary<string, List<string>>.KeyCollection.Enumerator enumerator = this.ZuKeyDic.Keys.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							string current = enumerator.Current;
							string value = Class1.smethod_254(this.AutoTimes(current, true), false);
							list.Add(value);
						}
					}
					return Class1.smethod_95(list, "\r\n");
				}
			}

			public string FBListString
			{
				get
				{
					List<string> list = new List<string>();
					foreach (string current in this.FBDic.Keys)
					{
						// The FBType enum is written as its integer value, and the setter casts
						// that integer back.
						string value = current + "-" + Convert.ToInt32(this.FBDic[current]).ToString();
						list.Add(value);
					}
					return Class1.smethod_95(list, "|");
				}
				set
				{
					List<string> list = Class1.smethod_86(value, "|", -1);
					this.FBDic.Clear();
					foreach (string current in list)
					{
						string text = current.Split('-')[0];
						// An entry without '-' has no second part and throws
						// IndexOutOfRangeException, which stops the load with FBDic already
						// cleared.
						ConfigurationStatus.FBType fBType = (ConfigurationStatus.FBType)Convert.ToInt32(current.Split('-')[1]);
						this.FBDic[text] = fBType;
					}
				}
			}

			public string FNGainString
			{
				get
				{
					string result = "";
					try
					{
						List<string> list = new List<string>();
						foreach (string current in this.dictionary_0.Keys)
						{
							string value = current + "-" + this.dictionary_0[current];
							list.Add(value);
						}
						result = Class1.smethod_95(list, "|");
					}
					catch
					{
					}
					return result;
				}
				set
				{
					List<string> list = Class1.smethod_86(value, "|", -1);
					this.dictionary_0.Clear();
					foreach (string current in list)
					{
						string text = current.Split('-')[0];
						// The value is everything after the first '-', so negative numbers
						// survive: "X--5" gives key "X" and value -5. A key that itself contains
						// '-' would break this split.
						double value2 = Convert.ToDouble(current.Substring(current.IndexOf('-') + 1));
						this.dictionary_0[text] = value2;
					}
				}
			}

			public double Double_0
			{
				get
				{
					// Missing plan names read as 0.0 instead of throwing.
					return this.dictionary_0.ContainsKey(this.FNName) ? this.dictionary_0[this.FNName] : 0.0;
				}
			}

			public string FNMNGainString
			{
				get
				{
					string result = "";
					try
					{
						List<string> list = new List<string>();
						foreach (string current in this.dictionary_1.Keys)
						{
							string value = current + "-" + this.dictionary_1[current];
							list.Add(value);
						}
						result = Class1.smethod_95(list, "|");
					}
					catch (Exception ex)
					{
						WebLog.WebLogAgent.Error(string.Format("FNMNGainString get error: {0}", ex));
					}
					return result;
				}
				set
				{
					// Unlike FNGainString, failures are logged instead of thrown. A failure
					// partway through still leaves dictionary_1 cleared and only partly refilled.
					try
					{
						List<string> list = Class1.smethod_86(value, "|", -1);
						this.dictionary_1.Clear();
						foreach (string current in list)
						{
							string text = current.Split('-')[0];
							double value2 = Convert.ToDouble(current.Substring(current.IndexOf('-') + 1));
							this.dictionary_1[text] = value2;
						}
					}
					catch (Exception ex)
					{
						WebLog.WebLogAgent.Error(string.Format("FNMNGainString set error, value: {0} ex: {1}", value, ex));
					}
				}
			}

			public double Double_1
			{
				get
				{
					return this.dictionary_1.ContainsKey(this.FNName) ? this.dictionary_1[this.FNName] : 0.0;
				}
			}

			public decimal GetSingleFNGain
			{
				get
				{
					// Class11.bool_19 chooses the dictionary_1 gain over the dictionary_0 gain.
					// The decimal cast throws OverflowException for NaN, infinity or values beyond
					// decimal's range.
					return (decimal)(Class11.bool_19 ? this.Double_1 : this.Double_0);
				}
			}

			public string FNMoneyString
			{
				get
				{
					string result = "";
					try
					{
						List<string> list = new List<string>();
						foreach (string current in this.dictionary_2.Keys)
						{
							string value = current + "-" + this.dictionary_2[current];
							list.Add(value);
						}
						result = Class1.smethod_95(list, "|");
					}
					catch
					{
					}
					return result;
				}
				set
				{
					// Uses the same "key-value" parsing as FNGainString, so a negative value such
					// as "X--2" still reads as -2.
					List<string> list = Class1.smethod_86(value, "|", -1);
					this.dictionary_2.Clear();
					foreach (string current in list)
					{
						string text = current.Split('-')[0];
						double value2 = Convert.ToDouble(current.Substring(current.IndexOf('-') + 1));
						this.dictionary_2[text] = value2;
					}
				}
			}

			public string FNMNMoneyString
			{
				get
				{
					string result = "";
					try
					{
						List<string> list = new List<string>();
						foreach (string current in this.FNMNMoneyDic.Keys)
						{
							string value = current + "-" + this.FNMNMoneyDic[current];
							list.Add(value);
						}
						result = Class1.smethod_95(list, "|");
					}
					catch
					{
					}
					return result;
				}
				set
				{
					List<string> list = Class1.smethod_86(value, "|", -1);
					this.FNMNMoneyDic.Clear();
					foreach (string current in list)
					{
						string text = current.Split('-')[0];
						double value2 = Convert.ToDouble(current.Substring(current.IndexOf('-') + 1));
						this.FNMNMoneyDic[text] = value2;
					}
				}
			}

			public string AutoTimesString
			{
				get
				{
					List<string> list = new List<string>();
					foreach (string current in this.AutoTimesDic.Keys)
					{
						// Uses different separators from the other serialisers: "key|count" pairs
						// joined with ";".
						string value = current + "|" + this.AutoTimesDic[current].ToString();
						list.Add(value);
					}
					return Class1.smethod_95(list, ";");
				}
				set
				{
					List<string> list = Class1.smethod_86(value, ";", -1);
					// A new dictionary replaces the old one instead of clearing it, so anything
					// still holding the previous AutoTimesDic keeps its old contents.
					this.AutoTimesDic = new Dictionary<string, int>();
					foreach (string current in list)
					{
						this.AutoTimesDic[current.Split('|')[0]] = Convert.ToInt32(current.Split('|')[1]);
					}
				}
			}
		}
	}
}
