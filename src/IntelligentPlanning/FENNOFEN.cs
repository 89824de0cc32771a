/*
 * Picks an MD5 key and builds the bet-number text for the 龙狮在线 platform on top of DDYL.
 * GetNumberList1 reads the lottery group from the shared Class11.configurationStatus_0 and then
 * tests playName against fixed substrings, suffixes and Class1 predicates in a fixed order. The
 * first match wins, so the order of the branches decides how overlapping play names are handled.
 * Positional plays fill one slot per position and mark the unused slots with "*". They pass the
 * slots to Class1.smethod_95 and then delete every "*", so only the chosen position keeps numbers.
 * Bet records come from DdBetRecordProvider.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace IntelligentPlanning
{
	/// <summary>
	/// 龙狮在线平台。
	/// </summary>
	public class FENNOFEN : DDYL
	{
		/// <summary>
		/// 演示地址使用单独的 MD5 key，其余沿用传入的 key。
		/// </summary>
		public override string GetKey(string pUrl, string key)
		{
			// Contains is ordinal and case-sensitive, so a URL with "Demo" keeps the passed key. A
			// null pUrl throws.
			if (pUrl.Contains("demo"))
				key = "DEMO_MD5_KEY_PLACEHOLDER";
			return key;
		}

		public override string GetNumberList1(List<string> pNumberList, string playName, List<int> pRXWZ = null)
		{
			// Stays empty when the group matches none of the five branches, or when a group's
			// inner tests all miss, for example GP11X5 when neither smethod_259 nor smethod_258
			// accepts playName.
			string text = "";
			if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC)
			{
				// The entries are copied in order, handed to smethod_95 with ",", and any "*" left
				// in the text is then removed.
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
					// Only the first entry is used, with "-" turned into ",", so "大-单" becomes
					// "大,单". An empty list makes FirstOrDefault return null, and Replace then
					// throws.
					text = pNumberList.FirstOrDefault();
					text = text.Replace("-", ",");
				}
				else if (playName.Equals("棋牌牛牛"))
				{
					// Only the exact name 棋牌牛牛 reaches this branch. The Chinese numerals 一 to 九 in
					// the first entry become the digits 1 to 9, and 没 becomes 无.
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
					// The fourth character of playName selects the position through
					// Class11.getDictionary_1. A name shorter than four characters, or a character
					// that is not a key in that dictionary, throws.
					string text2 = playName[3].ToString();
					Dictionary<string, int> dictionary_ = Class11.getDictionary_1();
					int num = dictionary_[text2];
					List<string> list2 = new List<string>();
					// There are five slots, one per position, and only the slot equal to num
					// receives the concatenated numbers. For example, num 2 gives [*, *, numbers,
					// *, *] before smethod_95 and star removal.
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
					// This branch needs both conditions: a smethod_273 play without 复式 falls
					// through to the default comma layout.
					text = Class1.ConcatNumbers(pNumberList);
				}
				else
				{
					text = Class1.smethod_95(pNumberList, ",");
				}
			}
			else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
			{
				if (Class1.smethod_259(playName))
				{
					text = Class1.smethod_95(pNumberList, ",");
				}
				else if (Class1.smethod_258(playName))
				{
					// 11X5 plays accepted by smethod_258 are passed to smethod_95 with a space
					// instead of a comma.
					text = Class1.smethod_95(pNumberList, " ");
				}
			}
			else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
			{
				if (Class1.smethod_259(playName))
				{
					if (playName.Contains("前三") || playName.Contains("前四") || playName.Contains("前五"))
					{
						// Each entry loses its spaces and is cut into two-character numbers joined
						// by spaces, so "01 0203" becomes "01 02 03". The length is halved with
						// integer division, so an odd trailing character is dropped: "01023" gives
						// "01 02".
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
					// The slot index is 0 for any name containing 冠军, 1 for 亚军, and otherwise
					// smethod_298(playName) minus 1. An index outside 0 to num3-1 fills no slot.
					num2 = ((!playName.Contains("冠军")) ? ((!playName.Contains("亚军")) ? (Class1.smethod_298(playName) - 1) : 1) : 0);
					List<string> list4 = new List<string>();
					// Ten slots are used, except for the exact name 猜冠军猜冠军, which gets one slot at
					// index 0.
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
						// The first entry goes into one of six comma-separated fields by rank, so
						// 第三名 with "大" gives ",,大,,,". A name with none of the six ranks leaves
						// text empty.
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
					// Same layout as PK10 but with six slots; 亚军 with ["03","05"] fills slot 1
					// only.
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
					// The entries are concatenated without a separator and then every "-" becomes
					// ",", so ["1-2","3"] gives "1,23".
					text = string.Join("", pNumberList.ToArray()) ?? "";
					text = text.Replace("-", ",");
				}
				else if (playName.Contains("三连号通选"))
				{
					// The bet text is the play name itself whenever the first entry is non-empty.
					// An empty list makes FirstOrDefault null, and .Length then throws.
					if (pNumberList.FirstOrDefault().Length > 0)
					{
						text = "三连号通选";
					}
				}
				else
				{
					text = string.Join(",", pNumberList.ToArray()) ?? "";
				}
			}
			return text;
		}

		protected override BetRecordProviderBase CreateBetRecordProvider()
		{
			return new DdBetRecordProvider();
		}
	}
}
