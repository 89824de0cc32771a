/*
 * Four platform classes, each overriding a few members of a base class. TORDALIX keeps JALDALIX
 * and only changes the bet-record provider. TALDATIA and EVVOFEN extend PRIVODOR with their own
 * App_Key and the same GetBetsLotteryID. That method first looks up the lottery type's enum name
 * in the account configuration held in Class11.scaccountData_0. It then falls back to a built-in
 * switch and returns null for types it does not list. Both classes create KrBetRecordProvider.
 * OLZX extends DDYL with the same demo-key rule and number layouts as FENNOFEN, chosen from the
 * global lottery group, and uses DdBetRecordProvider.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IntelligentPlanning
{
	/// <summary>
	/// 龙腾娱乐平台。
	/// </summary>
	public class TORDALIX : JALDALIX
	{
		/// <summary>
		/// TORDALIX keeps all behaviour from JALDALIX except the bet-record provider.
		/// </summary>
		protected override BetRecordProviderBase CreateBetRecordProvider()
		{
			return new LtBetRecordProvider();
		}
	}

	/// <summary>
	/// 马踏飞燕平台。
	/// </summary>
	public class TALDATIA : PRIVODOR
	{
		/// <summary>
		/// Replaces PRIVODOR's App_Key with this platform's fixed value.
		/// </summary>
		protected override string App_Key => "TALDATIA_APP_KEY_PLACEHOLDER";

		public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType)
		{
			// 优先查账户/平台方配置映射表；未配置时回退到内置常量。
			string mapped;
			// The lookup key is the enum member's name, so LotteryType.TXFFC looks up "TXFFC". A
			// configured entry wins even when the switch below also lists the type, so the
			// configuration can override any built-in ID.
			if (Class11.scaccountData_0.Configuration.LotteryPlatformMapping.TryGetValue(
				pType.ToString(), out mapped))
			{
				// The configured value is returned as stored and is not checked against the
				// built-in table.
				return mapped;
			}

			// This table holds exactly the same IDs as EVVOFEN's; change both together.
			switch (pType)
			{
				// Each listed type maps to one fixed ID string. The order of the cases does not
				// matter, because each case returns at once.
				case ConfigurationStatus.LotteryType.TXFFC:
					return "190";

				case ConfigurationStatus.LotteryType.TX5FC:
					return "191";

				case ConfigurationStatus.LotteryType.TXTFC:
					return "192";

				case ConfigurationStatus.LotteryType.LFDJSSC:
					return "227";

				case ConfigurationStatus.LotteryType.MD2FC:
					return "228";

				case ConfigurationStatus.LotteryType.TWSSC:
					return "235";

				case ConfigurationStatus.LotteryType.QQFFC:
					return "218";

				case ConfigurationStatus.LotteryType.HN5FC:
					return "271";

				case ConfigurationStatus.LotteryType.SUNDGGFFC:
					return "251";
				case ConfigurationStatus.LotteryType.SUNDSGFFC:
					return "250";

				case ConfigurationStatus.LotteryType.XYFTPK10:
					return "169";
				case ConfigurationStatus.LotteryType.SUND5FPK10:
					return "232";

				case ConfigurationStatus.LotteryType.SUNDCA5:
					return "312";
				case ConfigurationStatus.LotteryType.SUNDMLT5:
					return "314";
				case ConfigurationStatus.LotteryType.SUNDUS4:
					return "306";
				case ConfigurationStatus.LotteryType.SUNDSL5:
					return "307";
				case ConfigurationStatus.LotteryType.SUNDGR5:
					return "308";
				case ConfigurationStatus.LotteryType.SUNDMXG:
					return "309";
				case ConfigurationStatus.LotteryType.SUNDKT4:
					return "310";

				case ConfigurationStatus.LotteryType.BALFC:
					return "343";
				case ConfigurationStatus.LotteryType.HBLFC:
					return "345";
				case ConfigurationStatus.LotteryType.BA5FC:
					return "344";
				case ConfigurationStatus.LotteryType.HB5FC:
					return "346";
				case ConfigurationStatus.LotteryType.BAETHLFC:
					return "347";
				case ConfigurationStatus.LotteryType.BABTCLFC:
					return "349";
				case ConfigurationStatus.LotteryType.BAETH5FC:
					return "348";
				case ConfigurationStatus.LotteryType.BABTC5FC:
					return "350";

				case ConfigurationStatus.LotteryType.VR1FC:
					return "288";
				case ConfigurationStatus.LotteryType.VR5FC:
					return "287";
				case ConfigurationStatus.LotteryType.VR1F3D:
					return "289";
				case ConfigurationStatus.LotteryType.VR5F3D:
					return "293";
				case ConfigurationStatus.LotteryType.VR1F11X5:
					return "291";
				case ConfigurationStatus.LotteryType.VR5F11X5:
					return "295";
				case ConfigurationStatus.LotteryType.VR1FPK10:
					return "292";
				case ConfigurationStatus.LotteryType.VR5FPK10:
					return "296";
			}

			// A type with no configuration entry and no case here yields null, so callers must
			// handle a missing ID.
			return null;
		}

		protected override BetRecordProviderBase CreateBetRecordProvider()
		{
			return new KrBetRecordProvider();
		}
	}

	/// <summary>
	/// 诺德娱乐平台。
	/// </summary>
	public class EVVOFEN : PRIVODOR
	{
		/// <summary>
		/// The App_Key value is the only difference between EVVOFEN and TALDATIA in this code.
		/// </summary>
		protected override string App_Key => "EVVOFEN_APP_KEY_PLACEHOLDER";

		/// <summary>
		/// Same lookup order as TALDATIA: configured mapping first, then the built-in table, then null.
		/// </summary>
		public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType)
		{
			// 优先查账户/平台方配置映射表；未配置时回退到内置常量。
			string mapped;
			// The key is the enum name, as in TALDATIA, so LotteryType.VR5FPK10 is looked up as
			// "VR5FPK10" before the switch is tried.
			if (Class11.scaccountData_0.Configuration.LotteryPlatformMapping.TryGetValue(
				pType.ToString(), out mapped))
			{
				// A mapped value short-circuits the switch, even an empty one.
				return mapped;
			}

			// These IDs are identical to TALDATIA's table; keep the two in step.
			switch (pType)
			{
				// Every case returns immediately, so a type never reaches the null below once it
				// is listed.
				case ConfigurationStatus.LotteryType.TXFFC:
					return "190";

				case ConfigurationStatus.LotteryType.TX5FC:
					return "191";

				case ConfigurationStatus.LotteryType.TXTFC:
					return "192";

				case ConfigurationStatus.LotteryType.LFDJSSC:
					return "227";

				case ConfigurationStatus.LotteryType.MD2FC:
					return "228";

				case ConfigurationStatus.LotteryType.TWSSC:
					return "235";

				case ConfigurationStatus.LotteryType.QQFFC:
					return "218";

				case ConfigurationStatus.LotteryType.HN5FC:
					return "271";

				case ConfigurationStatus.LotteryType.SUNDGGFFC:
					return "251";
				case ConfigurationStatus.LotteryType.SUNDSGFFC:
					return "250";

				case ConfigurationStatus.LotteryType.XYFTPK10:
					return "169";
				case ConfigurationStatus.LotteryType.SUND5FPK10:
					return "232";

				case ConfigurationStatus.LotteryType.SUNDCA5:
					return "312";
				case ConfigurationStatus.LotteryType.SUNDMLT5:
					return "314";
				case ConfigurationStatus.LotteryType.SUNDUS4:
					return "306";
				case ConfigurationStatus.LotteryType.SUNDSL5:
					return "307";
				case ConfigurationStatus.LotteryType.SUNDGR5:
					return "308";
				case ConfigurationStatus.LotteryType.SUNDMXG:
					return "309";
				case ConfigurationStatus.LotteryType.SUNDKT4:
					return "310";

				case ConfigurationStatus.LotteryType.BALFC:
					return "343";
				case ConfigurationStatus.LotteryType.HBLFC:
					return "345";
				case ConfigurationStatus.LotteryType.BA5FC:
					return "344";
				case ConfigurationStatus.LotteryType.HB5FC:
					return "346";
				case ConfigurationStatus.LotteryType.BAETHLFC:
					return "347";
				case ConfigurationStatus.LotteryType.BABTCLFC:
					return "349";
				case ConfigurationStatus.LotteryType.BAETH5FC:
					return "348";
				case ConfigurationStatus.LotteryType.BABTC5FC:
					return "350";

				case ConfigurationStatus.LotteryType.VR1FC:
					return "288";
				case ConfigurationStatus.LotteryType.VR5FC:
					return "287";
				case ConfigurationStatus.LotteryType.VR1F3D:
					return "289";
				case ConfigurationStatus.LotteryType.VR5F3D:
					return "293";
				case ConfigurationStatus.LotteryType.VR1F11X5:
					return "291";
				case ConfigurationStatus.LotteryType.VR5F11X5:
					return "295";
				case ConfigurationStatus.LotteryType.VR1FPK10:
					return "292";
				case ConfigurationStatus.LotteryType.VR5FPK10:
					return "296";
			}

			// Null reaches the caller for any type that is in neither the configuration nor this
			// table.
			return null;
		}

		protected override BetRecordProviderBase CreateBetRecordProvider()
		{
			// Same provider type as TALDATIA.
			return new KrBetRecordProvider();
		}
	}

	/// <summary>
	/// 欧洲在线平台。
	/// </summary>
	public class OLZX : DDYL
	{
		/// <summary>
		/// 演示地址使用单独的 MD5 key，其余沿用传入的 key。
		/// </summary>
		public override string GetKey(string pUrl, string key)
		{
			// Same rule as FENNOFEN: a case-sensitive "demo" check picks the demo key, otherwise the
			// passed key is returned.
			if (pUrl.Contains("demo"))
				return "DEMO_MD5_KEY_PLACEHOLDER";
			else
				return key;
		}

		/// <summary>
		/// The body matches FENNOFEN.GetNumberList1 branch for branch; a change to one platform's
		/// format should be checked against the other. pRXWZ is not read.
		/// </summary>
		public override string GetNumberList1(List<string> pNumberList, string playName, List<int> pRXWZ = null)
		{
			// Returned unchanged when no group branch or inner branch assigns it.
			string text = "";
			// The group is read from shared global configuration on every call, not passed in, so
			// a change to the configured lottery switches the layout.
			if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC)
			{
				if (Class1.smethod_258(playName))
				{
					List<string> list = new List<string>();
					for (int i = 0; i < pNumberList.Count; i++)
					{
						string smethod_ = pNumberList[i];
						list.Add(smethod_);
					}
					text = Class1.smethod_95(list, ",");
					text = text.Replace("*", "");
				}
				else if (playName.Contains("不定位") || playName.Contains("一帆风顺") || playName.Contains("好事成双"))
				{
					text = Class1.ConcatNumbers(pNumberList);
				}
				else if (playName.EndsWith("直选跨度") || playName.EndsWith("和值尾数"))
				{
					text = string.Join("", pNumberList.ToArray());
				}
				else if (playName.EndsWith("组选6") || playName.EndsWith("组选24") || playName.EndsWith("组选120"))
				{
					text = string.Join("", pNumberList.ToArray());
				}
				else if (playName.EndsWith("组选4") || playName.EndsWith("组选12") || playName.EndsWith("组选60"))
				{
					text = string.Join(",", pNumberList.ToArray());
				}
				else if (playName.Contains("二大小单双"))
				{
					// Needs a non-empty list, because only the first entry is read and a null from
					// FirstOrDefault would throw on Replace.
					text = pNumberList.FirstOrDefault();
					text = text.Replace("-", ",");
				}
				else if (playName.Equals("棋牌牛牛"))
				{
					// Each Chinese numeral from 一 to 九 becomes its digit and 没 becomes 无; other
					// characters are kept.
					text = pNumberList.FirstOrDefault().Replace("一", "1").Replace("二", "2").Replace("三", "3")
									.Replace("四", "4")
									.Replace("五", "5")
									.Replace("六", "6")
									.Replace("七", "7")
									.Replace("八", "8")
									.Replace("九", "9")
									.Replace("没", "无");
				}
				else if (playName.Contains("定位胆"))
				{
					// playName[3] indexes the fourth character, so names shorter than four
					// characters throw. The dictionary indexer throws KeyNotFoundException for an
					// unknown character.
					string text2 = playName[3].ToString();
					Dictionary<string, int> dictionary_ = Class11.getDictionary_1();
					int num = dictionary_[text2];
					List<string> list2 = new List<string>();
					// Five fixed positions; with num 0 only the first slot holds numbers after the
					// stars are removed.
					for (int j = 0; j < 5; j++)
					{
						string text3 = "*";
						if (j == num)
						{
							text3 = Class1.ConcatNumbers(pNumberList);
						}
						list2.Add(text3);
					}
					text = Class1.smethod_95(list2, ",");
					text = text.Replace("*", "");
				}
				else if (Class1.smethod_266(playName))
				{
					text = Class1.smethod_95(pNumberList, ",");
				}
				else if (Class1.smethod_273(playName) && playName.Contains("复式"))
				{
					// Reached only when smethod_273 accepts the name and it also contains 复式; the
					// numbers are concatenated with no separator.
					text = Class1.ConcatNumbers(pNumberList);
				}
				else
				{
					text = Class1.smethod_95(pNumberList, ",");
				}
			}
			else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
			{
				// In GP11X5, a name accepted by smethod_259 uses "," and one accepted only by
				// smethod_258 uses " ".
				if (Class1.smethod_259(playName))
				{
					text = Class1.smethod_95(pNumberList, ",");
				}
				else if (Class1.smethod_258(playName))
				{
					text = Class1.smethod_95(pNumberList, " ");
				}
			}
			else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
			{
				if (Class1.smethod_259(playName))
				{
					if (playName.Contains("前三") || playName.Contains("前四") || playName.Contains("前五"))
					{
						// Spaces are removed and the rest is split into pairs, so "0105 09"
						// becomes "01 05 09". An odd leftover character is lost to integer
						// division.
						List<string> list3 = (from s in (from s in pNumberList
																					where s.Replace(" ", "") != null
																					select s).Select(delegate (string s)
																					{
																						string replace = s.Replace(" ", "");
																						return string.Join(" ", Enumerable.Range(0, replace.Length / 2).Select((int i) => replace.Substring(i * 2, 2)));
																					})
								select s).ToList();
						text = Class1.smethod_95(list3, ",");
					}
					else
					{
						text = Class1.smethod_95(pNumberList, ",");
					}
				}
				else if (Class1.smethod_258(playName))
				{
					text = Class1.smethod_95(pNumberList, ",");
					text = text.Replace("*", "");
				}
				else if (Class1.smethod_257(playName))
				{
					text = Class1.smethod_95(pNumberList, ",");
				}
				else
				{
					int num2 = -1;
					// 冠军 is tested before 亚军, so a name containing both takes index 0. For other
					// names, smethod_298's result is turned into a zero-based index.
					num2 = ((!playName.Contains("冠军")) ? ((!playName.Contains("亚军")) ? (Class1.smethod_298(playName) - 1) : 1) : 0);
					List<string> list4 = new List<string>();
					// The exact name 猜冠军猜冠军 gets a single slot, which only index 0 can fill.
					int num3 = ((!(playName == "猜冠军猜冠军")) ? 10 : 1);
					for (int k = 0; k < num3; k++)
					{
						string text4 = "*";
						if (k == num2)
						{
							text4 = Class1.smethod_95(pNumberList, " ");
						}
						list4.Add(text4);
					}
					text = Class1.smethod_95(list4, ",");
					text = text.Replace("*", "");
				}
			}
			else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
			{
				if (Class1.smethod_259(playName))
				{
					if (playName.Contains("前三") || playName.Contains("前四") || playName.Contains("前五"))
					{
						List<string> list5 = (from s in (from s in pNumberList
																					where s.Replace(" ", "") != null
																					select s).Select(delegate (string s)
																					{
																						string replace2 = s.Replace(" ", "");
																						return string.Join(" ", Enumerable.Range(0, replace2.Length / 2).Select((int i) => replace2.Substring(i * 2, 2)));
																					})
								select s).ToList();
						text = Class1.smethod_95(list5, ",");
					}
					else
					{
						text = Class1.smethod_95(pNumberList, ",");
					}
				}
				else if (playName.Contains("复式") || playName.Equals("定位胆定位胆"))
				{
					text = Class1.smethod_95(pNumberList, ",");
					text = text.Replace("*", "");
				}
				else if (playName.Contains("龙虎"))
				{
					text = pNumberList.FirstOrDefault();
				}
				else if (playName.Contains("大小单双"))
				{
					if (playName.Contains("冠军"))
					{
						// The rank fixes the field among six, so 冠军 with "小" gives "小,,,,,". Ranks
						// are tested in order from 冠军 to 第六名.
						text = pNumberList.FirstOrDefault() + ",,,,,";
					}
					else if (playName.Contains("亚军"))
					{
						text = "," + pNumberList.FirstOrDefault() + ",,,,";
					}
					else if (playName.Contains("第三名"))
					{
						text = ",," + pNumberList.FirstOrDefault() + ",,,";
					}
					else if (playName.Contains("第四名"))
					{
						text = ",,," + pNumberList.FirstOrDefault() + ",,";
					}
					else if (playName.Contains("第五名"))
					{
						text = ",,,," + pNumberList.FirstOrDefault() + ",";
					}
					else if (playName.Contains("第六名"))
					{
						text = ",,,,," + pNumberList.FirstOrDefault();
					}
				}
				else
				{
					int num4 = -1;
					num4 = ((!playName.Contains("冠军")) ? ((!playName.Contains("亚军")) ? (Class1.smethod_298(playName) - 1) : 1) : 0);
					List<string> list6 = new List<string>();
					// Six slots in PK6, against ten for PK10.
					int num5 = ((!(playName == "猜冠军猜冠军")) ? 6 : 1);
					for (int l = 0; l < num5; l++)
					{
						string text5 = "*";
						if (l == num4)
						{
							text5 = Class1.smethod_95(pNumberList, " ");
						}
						list6.Add(text5);
					}
					text = Class1.smethod_95(list6, ",");
					text = text.Replace("*", "");
				}
			}
			else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
			{
				if (playName.Contains("三不同号标准") || playName.Contains("二不同号标准") || playName.Contains("二同号单选"))
				{
					// Joined with no separator, then each "-" becomes ",".
					text = string.Join("", pNumberList.ToArray()) ?? "";
					text = text.Replace("-", ",");
				}
				else if (playName.Contains("三连号通选"))
				{
					// An empty first entry leaves the text empty; a missing one throws on .Length.
					if (pNumberList.FirstOrDefault().Length > 0)
					{
						text = "三连号通选";
					}
				}
				else
				{
					// Every other 3D play joins the entries with ",", so ["1","2","3"] gives
					// "1,2,3".
					text = string.Join(",", pNumberList.ToArray()) ?? "";
				}
			}
			return text;
		}

		protected override BetRecordProviderBase CreateBetRecordProvider()
		{
			// OLZX reads bet records through DdBetRecordProvider, like FENNOFEN.
			return new DdBetRecordProvider();
		}
	}
}
