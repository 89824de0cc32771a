/*
 * Adapts the shared platform base to one betting site's JSON-over-HTTP API: logging in, keeping
 * the session alive, reading the balance and odds, and posting bets. InputWeb has to succeed
 * first, because it stores the bearer token in HttpHelper and sets ExpireTime, which
 * DoRefreshToken checks on every call. GetSite fills Bonus and Prize, and every slip built later
 * embeds Bonus. BetsMain turns each plan's number groups into slips via GenBettingSlipString,
 * which joins GetNumberList1's encoded numbers, GetPlayMethodID's play id, a unit code, Bonus, the
 * multiple and GetDig's position code with "~". GetPrize caches odds per account, lottery type and
 * play in PrizeStorage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Newtonsoft.Json;

namespace IntelligentPlanning;

public class TMYL : PTBase
{
	/// <summary>
	/// Set to 230 minutes after login and 20 minutes after each successful session touch.
	/// DoRefreshToken does nothing until this time has passed.
	/// </summary>
	public DateTime ExpireTime { get; set; }

	/// <summary>
	/// Wraps the single plan in a list so both overloads share one posting path.
	/// </summary>
	public override bool BetsMain(ConfigurationStatus.SCPlan plan, ref string pHint)
	{
		List<ConfigurationStatus.SCPlan> planList = new List<ConfigurationStatus.SCPlan> { plan };
		return BetsMain(planList, ref pHint);
	}

	/// <summary>
	/// Sends every plan in one POST, with one slip per non-excluded number group. An empty list
	/// makes planList[0] throw, which the catch turns into a false result with pHint unchanged.
	/// </summary>
	public override bool BetsMain(List<ConfigurationStatus.SCPlan> planList, ref string pHint)
	{
		bool success = false;
		List<string> slipList = new List<string>();
		try
		{
			// Only the first plan supplies the lottery id and the issue number, so all plans
			// passed together are treated as one lottery and one draw.
			ConfigurationStatus.SCPlan sCPlan = planList[0];
			string betsLine = GetBetsLine(sCPlan.Type);
			string pRESULT = "";
			double totalMoney = 0.0;
			foreach (ConfigurationStatus.SCPlan plan in planList)
			{
				// Plans flagged IsMNBets add neither a slip nor money to the request.
				if (plan.IsMNBets)
				{
					continue;
				}
				Dictionary<string, Dictionary<string, List<string>>> numberDictionary = plan.NumberDictionary;
				foreach (string key in numberDictionary.Keys)
				{
					Dictionary<string, List<string>> dictionary = numberDictionary[key];
					foreach (string key2 in dictionary.Keys)
					{
						if (plan.IsExcluded(key2, true))
						{
							continue;
						}
						string text = string.Empty;
						List<string> numberList = dictionary[key2];
						// For these two plays each number becomes its own slip, joined with ";".
						// For example, three numbers yield three slips inside this one entry,
						// while the stake below is still added once for the whole group.
						if (plan.PlayName.Contains("三同号单选") || plan.PlayName.Contains("二同号单选"))
						{
							List<string> singleSlips = new List<string>();
							foreach (string item in numberList)
							{
								singleSlips.Add(GenBettingSlipString(plan, new List<string> { item }, key));
							}
							text = string.Join(";", singleSlips.ToArray());
						}
						else
						{
							text = GenBettingSlipString(plan, numberList, key);
						}
						// Stake per code times the number of codes; for example, AutoMoney 2 with
						// 5 codes adds 10. The total is sent as totalAmount.
						totalMoney += plan.AutoMoney(key, true) * CommFunc.GetBetsCodeCount(plan.GetPTNumberList(dictionary[key2]), plan.Play, plan.RXWZ);
						slipList.Add(text);
					}
				}
			}
			// If every plan was skipped or excluded, nothing is posted and the call still reports
			// success.
			if (slipList.Count == 0)
			{
				success = true;
				pHint = "投注成功";
				return success;
			}
			// The request-level multiple and traceCount are fixed at 1; the real multiple travels
			// inside each slip through AutoTimes.
			var body = new
			{
				lotteryId = GetBetsLotteryID(sCPlan.Type),
				drawIdentifier = sCPlan.CurrentExpect,
				isMulti = false,
				isTraceBetting = false,
				totalAmount = totalMoney,
				isProfitStop = false,
				source = "AIR",
				traceCount = 1,
				isTraceWinStop = false,
				multiple = 1,
				bettingString = string.Join(";", slipList.ToArray())
			};
			HttpHelper.GetResponse1(ref pRESULT, betsLine, "POST", JsonConvert.SerializeObject(body), betsLine, AppInfo.BetsTimeout, "UTF-8", pIsChange: true, "", pIsBet: true);
			// Success means only that the response contains "bettingStatus":"SUCCESS".
			success = CheckReturn(pRESULT, pIsChange: true);
			if (success)
			{
				pHint = "第" + sCPlan.CurrentExpect + "期投注成功";
			}
			else
			{
				// On failure the hint is the text of the response's "message" field.
				pHint = CommFunc.GetSubString(pRESULT, "\"message\":\"", "\"", 0);
			}
		}
		catch (Exception ex)
		{
			// Logs the slips and the stack trace, then returns whatever success held when the
			// exception was thrown.
			WebLog.WebLogAgent.Error("投注报错:" + JsonConvert.SerializeObject(slipList) + " " + ex.StackTrace);
			LogHelper.SaveLogToFileAsync(ex.ToString());
			return success;
		}
		return success;
	}

	/// <summary>
	/// pIsChange is ignored; the check is a plain substring match.
	/// </summary>
	public override bool CheckReturn(string pResponseText, bool pIsChange)
	{
		return pResponseText.Contains("\"bettingStatus\":\"SUCCESS\"");
	}

	/// <summary>
	/// Touches the session only once ExpireTime has passed. Errors are swallowed and ExpireTime is
	/// left unchanged, so the next call tries again.
	/// </summary>
	public override void DoRefreshToken()
	{
		if (DateTime.Now < ExpireTime)
		{
			return;
		}
		try
		{
			string text = GetLine() + "/wps/session/touch";
			string pRESULT = string.Empty;
			HttpHelper.GetResponse1(ref pRESULT, text, "GET", string.Empty, GetIndexLine(), 10000, "UTF-8", pIsChange: true);
			// The response body is not inspected; any request that returns without throwing
			// extends the window by 20 minutes.
			ExpireTime = DateTime.Now.AddMinutes(20.0);
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Reads value.sumBalance into AppInfo.Account.BankBalance. Any exception, or a missing value
	/// object, leaves the previous balance in place.
	/// </summary>
	public override void GetAccountsMem(ConfigurationStatus.LotteryType pType, ConfigurationStatus.SCAccountData pInfo)
	{
		try
		{
			string pUrl = GetAccountsMemLine(pType);
			string indexLine = GetIndexLine();
			string pRESULT = "";
			HttpHelper.GetResponse1(ref pRESULT, pUrl, "GET", string.Empty, indexLine, 10000, "UTF-8", pIsChange: true);
			TmylBalance tmylBalance = JsonConvert.DeserializeObject<TmylBalance>(pRESULT);
			if (tmylBalance.value != null)
			{
				AppInfo.Account.BankBalance = Convert.ToDouble(tmylBalance.value.sumBalance);
			}
		}
		catch
		{
		}
	}

	public override string GetAccountsMemLine(ConfigurationStatus.LotteryType pType)
	{
		return GetLine() + "/wps/v2/wallets/balance";
	}

	public override string GetBetsLine(ConfigurationStatus.LotteryType pType)
	{
		return $"{GetLine()}/lotto/lgw/orders/betting";
	}

	/// <summary>
	/// Maps the lottery type's name through the account's configured platform mapping. When the key
	/// is missing, TryGetValue leaves value null, so null is returned and embedded in every URL
	/// built from it.
	/// </summary>
	public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType)
	{
		if (AppInfo.Account.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out var value))
		{
			return value;
		}
		return value;
	}

	public override string GetIndexCode(ConfigurationStatus.LotteryType pType)
	{
		// First page of 30 draw records for the mapped lottery.
		return $"{GetLine()}/lotto/lgw/draw/{GetBetsLotteryID(pType)}?page=0&size=30";
	}

	public override string GetIndexLine()
	{
		return GetLine();
	}

	public override string GetLoginLine()
	{
		return GetLine() + "/wps/session/login/unsecure";
	}

	public override string GetLotteryLine(ConfigurationStatus.LotteryType pType, bool pAll = false)
	{
		// Play-menu endpoint whose JSON GetPrize searches for bonus rows.
		return $"{GetLine()}/lotto/lgw/games/{GetBetsLotteryID(pType)}/play_menu/1";
	}

	/// <summary>
	/// Encodes the numbers in the site's syntax, chosen by lottery group and then by substrings of
	/// playName. Because the substring checks overlap, branch order decides which format a play
	/// gets. Groups or plays with no matching branch produce an empty string.
	/// </summary>
	public override string GetNumberList1(List<string> pNumberList, string playName, List<int> pRXWZ = null)
	{
		Dictionary<string, string> textMap = new Dictionary<string, string>
		{
			["豹子"] = "1",
			["顺子"] = "2",
			["对子"] = "3",
			["杂六"] = "4",
			["半顺"] = "5",
			["虎"] = "0",
			["龙"] = "1",
			["和"] = "2"
		};
		// Text labels become site codes and all other entries pass through unchanged; for example,
		// ["龙","和"] becomes ["1","2"]. 龙 and 顺子 both map to "1".
		pNumberList = pNumberList.Select((string t) => textMap.TryGetValue(t, out var value) ? value : t).ToList();
		string result = "";
		if (AppInfo.Current.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC)
		{
			// Single-entry "any position" plays expand the chosen positions into every 2, 3 or
			// 4-position combination. Each number is then written as five "_"-separated slots with
			// "#" where it does not play. pRXWZ must not be null, and every number needs at least
			// as many characters as the combination size.
			if (playName.Contains("任") && playName.Contains("直选单式"))
			{
				List<List<int>> positionList = new List<List<int>>();
				if (playName.Contains("任二"))
				{
					for (int i = 0; i < pRXWZ.Count; i++)
					{
						for (int j = i + 1; j < pRXWZ.Count; j++)
						{
							List<int> item = new List<int> { pRXWZ[i], pRXWZ[j] };
							positionList.Add(item);
						}
					}
				}
				else if (playName.Contains("任三"))
				{
					for (int i = 0; i < pRXWZ.Count; i++)
					{
						for (int j = i + 1; j < pRXWZ.Count; j++)
						{
							for (int k = j + 1; k < pRXWZ.Count; k++)
							{
								List<int> item = new List<int> { pRXWZ[i], pRXWZ[j], pRXWZ[k] };
								positionList.Add(item);
							}
						}
					}
				}
				else if (playName.Contains("任四"))
				{
					for (int i = 0; i < pRXWZ.Count; i++)
					{
						for (int j = i + 1; j < pRXWZ.Count; j++)
						{
							for (int k = j + 1; k < pRXWZ.Count; k++)
							{
								for (int l = k + 1; l < pRXWZ.Count; l++)
								{
									List<int> item = new List<int> { pRXWZ[i], pRXWZ[j], pRXWZ[k], pRXWZ[l] };
									positionList.Add(item);
								}
							}
						}
					}
				}
				// Worked example: with positions [0,2,4], 任二 and the number "37", the combinations
				// (0,2), (0,4) and (2,4) give "3_#_7_#_#", "3_#_#_#_7" and "#_#_3_#_7".
				string template = "{0}_{1}_{2}_{3}_{4}";
				pNumberList.ForEach(delegate(string t)
				{
					positionList.ForEach(delegate(List<int> p)
					{
						string text = template;
						int charIndex = 0;
						for (int position = 0; position < 5; position++)
						{
							string digit = string.Empty;
							if (p.Contains(position))
							{
								// The characters of the number are consumed left to right, one for
								// each chosen position in ascending order.
								digit = t[charIndex].ToString();
								charIndex++;
							}
							else
							{
								digit = "#";
							}
							text = text.Replace($"{{{position}}}", digit);
						}
						result = result + "," + text;
					});
				});
				// Removes the comma left at the front by the first append.
				result = result.Trim(',');
			}
			else if ((playName.Contains("定位胆") && !playName.Contains("定位胆定位胆")) || playName.Contains("组选复式") || playName.Contains("组三复式") || playName.Contains("组六复式"))
			{
				// Digits are concatenated with no separator; for example, ["1","3","5"] gives
				// "135".
				result = string.Join("", pNumberList.ToArray());
			}
			else if (playName.Contains("直选复式") || playName.EndsWith("组选4") || playName.EndsWith("组选12") || playName.EndsWith("组选60"))
			{
				// One entry per position, joined by "_"; for example, ["12","3"] gives "12_3".
				result = string.Join("_", pNumberList.ToArray());
			}
			else if (playName.Contains("混合组选") || playName.Contains("直选单式"))
			{
				List<string> newNumber = new List<string>();
				pNumberList.ForEach(delegate(string t)
				{
					// Each number is split into digits joined by "_", and numbers are separated by
					// ","; for example, ["123","456"] gives "1_2_3,4_5_6".
					newNumber.Add(string.Join("_", t.ToCharArray().Select((char x) => x.ToString()).ToArray()));
				});
				result = string.Join(",", newNumber.ToArray());
			}
			else if (playName.Contains("不定位") || playName.EndsWith("组选24") || playName.EndsWith("组选6") || playName.EndsWith("组选120") || playName.Contains("一帆风顺") || playName.Contains("好事成双"))
			{
				result = string.Join(string.Empty, pNumberList.ToArray());
			}
			else if (playName.Contains("二大小单双"))
			{
				// Only the first entry is used, so an empty list throws here. "大-单" becomes "大_单"
				// and then "0_2", with 大 as 0, 小 as 1, 单 as 2 and 双 as 3.
				result = pNumberList.FirstOrDefault().Replace("-", "_");
				result = result.Replace("大", "0");
				result = result.Replace("小", "1");
				result = result.Replace("单", "2");
				result = result.Replace("双", "3");
			}
			else
			{
				result = string.Join(",", pNumberList.ToArray());
			}
			// Other "any position" plays get a position prefix; for example, positions [0,2,4]
			// give "135@" followed by the numbers.
			if (playName.Contains("任") && !playName.Contains("直选单式") && !playName.Contains("直选复式"))
			{
				result = GetRXWZString(pRXWZ) + "@" + result;
			}
		}
		else if (AppInfo.Current.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
		{
			if (CommFunc.IsPK10DanShi(playName))
			{
				result = CommFunc.JoinList(pNumberList, ",");
			}
			else if (CommFunc.IsPK10FuShi(playName))
			{
				result = CommFunc.JoinList(pNumberList, ",");
				result = result.Replace("*", "");
			}
			else if (CommFunc.IsPK10HeZhi(playName))
			{
				result = CommFunc.JoinList(pNumberList, ",");
			}
			else
			{
				int targetIndex = -1;
				// 冠军 targets slot 0 and 亚军 slot 1; any other rank comes from GetPK10Rank, which is
				// one-based.
				targetIndex = ((!playName.Contains("冠军")) ? (playName.Contains("亚军") ? 1 : (CommFunc.GetPK10Rank(playName) - 1)) : 0);
				List<string> list = new List<string>();
				// 10 slots, or 1 for 猜冠军猜冠军. Only the target slot holds the space-joined numbers;
				// after "*" is removed, 亚军 with ["01","05"] gives ",01 05" followed by eight
				// commas.
				int count = ((playName == "猜冠军猜冠军") ? 1 : 10);
				for (int i = 0; i < count; i++)
				{
					string slot = "*";
					if (i == targetIndex)
					{
						slot = CommFunc.JoinList(pNumberList, " ");
					}
					list.Add(slot);
				}
				result = CommFunc.JoinList(list, ",");
				result = result.Replace("*", "");
			}
		}
		else if (AppInfo.Current.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
		{
			// 11X5 定位胆 numbers are joined with "-". In single-entry plays, the spaces inside a
			// number become "-" for 任选 and "_" for 直选.
			if (playName.Contains("定位胆"))
			{
				result = string.Join("-", pNumberList.ToArray());
			}
			else if (playName.Contains("任选") && playName.Contains("单式"))
			{
				result = string.Join(",", pNumberList.ToArray());
				result = result.Replace(" ", "-");
			}
			else if (playName.Contains("直选单式"))
			{
				result = string.Join(",", pNumberList.ToArray());
				result = result.Replace(" ", "_");
			}
		}
		else if (AppInfo.Current.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
		{
			// In this group the two listed plays concatenate their numbers; every other play is
			// comma-joined.
			if (playName.Contains("三不同号") || playName.Contains("二不同号标准"))
			{
				result = string.Join("", pNumberList.ToArray());
			}
			else
			{
				result = CommFunc.JoinList(pNumberList, ",");
			}
		}
		return result;
	}

	/// <summary>
	/// Fixed table from play name to the site's play id for the current group; unknown names give
	/// "". The same id labels each slip and selects the bonus rows in GetPrize, so a changed id
	/// affects both.
	/// </summary>
	public override string GetPlayMethodID(ConfigurationStatus.LotteryType pType, string playName)
	{
		string result = "";
		if (AppInfo.Current.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC)
		{
			switch (playName)
			{
			case "前三直选单式":
				result = "87";
				break;
			case "前三直选复式":
				result = "40";
				break;
			case "前三组三复式":
				result = "42";
				break;
			case "前三组六复式":
				result = "43";
				break;
			case "前三混合组选":
				result = "44";
				break;
			case "后三直选单式":
				result = "91";
				break;
			case "后三直选复式":
				result = "21";
				break;
			case "后三组三复式":
				result = "23";
				break;
			case "后三组六复式":
				result = "24";
				break;
			case "后三混合组选":
				result = "25";
				break;
			case "中三直选单式":
				result = "89";
				break;
			case "中三直选复式":
				result = "50";
				break;
			case "中三组三复式":
				result = "52";
				break;
			case "中三组六复式":
				result = "53";
				break;
			case "中三混合组选":
				result = "54";
				break;
			case "前二直选单式":
				result = "93";
				break;
			case "前二直选复式":
				result = "34";
				break;
			case "后二直选单式":
				result = "95";
				break;
			case "后二直选复式":
				result = "15";
				break;
			case "前四组选24":
				result = "1607";
				break;
			case "前四组选12":
				result = "1608";
				break;
			case "前四组选6":
				result = "1609";
				break;
			case "前四组选4":
				result = "1610";
				break;
			case "后四直选单式":
				result = "85";
				break;
			case "后四直选复式":
				result = "29";
				break;
			case "后四组选24":
				result = "1611";
				break;
			case "后四组选12":
				result = "1612";
				break;
			case "后四组选6":
				result = "1613";
				break;
			case "后四组选4":
				result = "1614";
				break;
			case "五星直选单式":
				result = "80";
				break;
			case "五星直选复式":
				result = "31";
				break;
			case "五星组选120":
				result = "1601";
				break;
			case "任三直选单式":
				result = "98";
				break;
			case "任三直选复式":
				result = "60";
				break;
			case "任三组三复式":
				result = "179";
				break;
			case "任三组六复式":
				result = "180";
				break;
			case "任三混合组选":
				result = "181";
				break;
			case "任二直选单式":
				result = "97";
				break;
			case "任二直选复式":
				result = "59";
				break;
			case "任二组选单式":
				result = "184";
				break;
			case "任二组选复式":
				result = "183";
				break;
			case "任二组选和值":
				result = "182";
				break;
			case "任三组选和值":
				result = "178";
				break;
			case "前四直选单式":
				result = "83";
				break;
			case "前四直选复式":
				result = "48";
				break;
			case "任四直选单式":
				result = "99";
				break;
			case "任四直选复式":
				result = "61";
				break;
			case "前三组选包胆":
				result = "2075";
				break;
			case "中三组选包胆":
				result = "2076";
				break;
			case "后三组选包胆":
				result = "2077";
				break;
			case "前二组选包胆":
				result = "2073";
				break;
			case "后二组选包胆":
				result = "2074";
				break;
			case "趣味一帆风顺":
				result = "169";
				break;
			case "趣味好事成双":
				result = "170";
				break;
			case "大小单双前二大小单双":
				result = "62";
				break;
			case "大小单双后二大小单双":
				result = "63";
				break;
			case "任四组选4":
				result = "177";
				break;
			case "任四组选6":
				result = "176";
				break;
			case "任四组选12":
				result = "175";
				break;
			case "任四组选24":
				result = "174";
				break;
			case "五星组选60":
				result = "1602";
				break;
			// Names with no exact match fall back to substring rules: any 定位胆 position shares id
			// 14, and the 龙虎 and 不定位 pairs each get their own id.
			default:
				if (playName.Contains("定位胆"))
				{
					result = "14";
				}
				else if (playName.Contains("龙虎"))
				{
					switch (playName)
					{
					case "龙虎万千":
						result = "1738";
						break;
					case "龙虎万百":
						result = "1739";
						break;
					case "龙虎万十":
						result = "1740";
						break;
					case "龙虎万个":
						result = "1741";
						break;
					case "龙虎千百":
						result = "1742";
						break;
					case "龙虎千十":
						result = "1743";
						break;
					case "龙虎千个":
						result = "1744";
						break;
					case "龙虎百十":
						result = "1745";
						break;
					case "龙虎百个":
						result = "1746";
						break;
					case "龙虎十个":
						result = "1747";
						break;
					case "新龙虎万千":
						result = "2665";
						break;
					case "新龙虎万百":
						result = "2666";
						break;
					case "新龙虎万十":
						result = "2667";
						break;
					case "新龙虎万个":
						result = "2668";
						break;
					case "新龙虎千百":
						result = "2669";
						break;
					case "新龙虎千十":
						result = "2670";
						break;
					case "新龙虎千个":
						result = "2671";
						break;
					case "新龙虎百十":
						result = "2672";
						break;
					case "新龙虎百个":
						result = "2673";
						break;
					case "新龙虎十个":
						result = "2674";
						break;
					}
				}
				else
				{
					switch (playName)
					{
					case "不定位后三二码":
						result = "2089";
						break;
					case "不定位前三二码":
						result = "2087";
						break;
					case "不定位中三二码":
						result = "2088";
						break;
					case "不定位后四一码":
						result = "2085";
						break;
					case "不定位后四二码":
						result = "2086";
						break;
					case "不定位前四一码":
						result = "2083";
						break;
					case "不定位前四二码":
						result = "2084";
						break;
					}
				}
				break;
			}
		}
		else if (AppInfo.Current.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
		{
			switch (playName)
			{
			case "猜前三单式":
				result = "1459";
				break;
			case "猜前三复式":
				result = "1450";
				break;
			case "猜前三和值":
				result = "1465";
				break;
			case "猜前二单式":
				result = "1458";
				break;
			case "猜前二复式":
				result = "1449";
				break;
			case "猜前二和值":
				result = "1464";
				break;
			case "猜前四单式":
				result = "1460";
				break;
			case "猜前四复式":
				result = "1451";
				break;
			case "猜前五单式":
				result = "1461";
				break;
			case "猜前五复式":
				result = "1452";
				break;
			case "猜冠军猜冠军":
				result = "1448";
				break;
			}
		}
		else if (AppInfo.Current.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
		{
			switch (playName)
			{
			case "定位胆第一位":
			case "定位胆第二位":
			case "定位胆第三位":
			case "定位胆第四位":
			case "定位胆第五位":
				result = "923";
				break;
			case "前二直选单式":
				result = "109";
				break;
			case "前三直选单式":
				result = "107";
				break;
			case "任选单式二中二":
				result = "100";
				break;
			case "任选单式三中三":
				result = "101";
				break;
			case "任选单式四中四":
				result = "102";
				break;
			case "任选单式五中五":
				result = "103";
				break;
			}
		}
		else if (AppInfo.Current.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
		{
			switch (playName)
			{
			case "和值和值":
				result = "1917";
				break;
			case "三同号单选三同号单选":
				result = "1919";
				break;
			case "三不同号标准":
				result = "1922";
				break;
			case "二同号复选二同号复选":
				result = "1927";
				break;
			case "二不同号标准":
				result = "1929";
				break;
			case "单号复选单号复选":
				result = "2240";
				break;
			}
		}
		return result;
	}

	public override string GetReturn(string pResponseText)
	{
		return pResponseText;
	}

	/// <summary>
	/// Turns zero-based positions into one-based digits with no separator, so [0,2,4] gives "135".
	/// null gives an empty string.
	/// </summary>
	public override string GetRXWZString(List<int> pRXWZ)
	{
		string result = string.Empty;
		if (pRXWZ != null)
		{
			List<int> list = new List<int>();
			for (int i = 0; i < pRXWZ.Count; i++)
			{
				list.Add(pRXWZ[i] + 1);
			}
			result = string.Join(string.Empty, list.Select((int t) => t.ToString()).ToArray());
		}
		return result;
	}

	/// <summary>
	/// Fetches the rebate series and sets both Bonus and Prize to the rebateValue whose type
	/// matches the current group, defaulting to SSC_1. There is no catch here, so a failed request
	/// or a missing match throws to the caller.
	/// </summary>
	public override void GetSite(ConfigurationStatus.LotteryType pType, string playName = "")
	{
		string pRESULT = "";
		HttpHelper.GetResponse1(ref pRESULT, GetLine() + "/wps/relay/MCS2_lottoCustomersSeries?merchantCode=timiyl", "GET", string.Empty, GetLine(), 10000, "UTF-8", pIsChange: true);
		TmylGameInfo tmylGameInfo = JsonConvert.DeserializeObject<TmylGameInfo>(pRESULT);
		string groupId = "SSC_1";
		if (AppInfo.Current.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
		{
			groupId = "PK10_1";
		}
		else if (AppInfo.Current.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
		{
			groupId = "K3_1";
		}
		else if (AppInfo.Current.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
		{
			groupId = "11X5_1";
		}
		Bonus = tmylGameInfo.value.FirstOrDefault((TmylGameInfoValue t) => t.type.Equals(groupId)).rebateValue;
		Prize = tmylGameInfo.value.FirstOrDefault((TmylGameInfoValue t) => t.type.Equals(groupId)).rebateValue;
	}

	/// <summary>
	/// Odds are cached under "PTID_type_play". A miss fetches the play menu and the customer
	/// series, then scales each bonus of the matching play by series / 2000. For example, bonus
	/// 1800 with series 1950 gives 1755; several bonuses are joined with ":".
	/// </summary>
	public override string GetPrize(ConfigurationStatus.LotteryType pType, string playName)
	{
		string key = $"{AppInfo.Account.PTID}_{pType}_{playName}";
		string text = "";
		try
		{
			if (PrizeStorage.TryGetValue(key, out var pPrize) && !string.IsNullOrEmpty(pPrize))
			{
				return pPrize;
			}
			string playMethodID = GetPlayMethodID(pType, playName);
			string lotteryLine = GetLotteryLine(pType);
			string indexLine = GetIndexLine();
			string pRESULT = "";
			HttpStatusCode code = HttpHelper.GetResponse(ref pRESULT, lotteryLine, "GET", null, indexLine, 10000, "UTF-8", pIsChange: true);
			string pRESULT2 = "";
			HttpHelper.GetResponse(ref pRESULT2, GetLine() + "/lotto/lgw/customers/series", "GET", null, indexLine, 10000, "UTF-8", pIsChange: true);
			List<TmylSeries> source = JsonConvert.DeserializeObject<List<TmylSeries>>(pRESULT2);
			// Stays 1 only when the group is none of the four handled below.
			decimal currentSeries = decimal.One;
			if (AppInfo.Current.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
			{
				// The series is parsed before the menu response's status is checked, so a failed
				// series lookup throws into the catch and the menu is never read.
				currentSeries = decimal.Parse(source.FirstOrDefault((TmylSeries t) => t.gameGroupCode.Equals("PK10")).maxBetSeries);
			}
			else if (AppInfo.Current.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
			{
				currentSeries = decimal.Parse(source.FirstOrDefault((TmylSeries t) => t.gameGroupCode.Equals("K3")).maxBetSeries);
			}
			else if (AppInfo.Current.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
			{
				currentSeries = decimal.Parse(source.FirstOrDefault((TmylSeries t) => t.gameGroupCode.Equals("11X5")).maxBetSeries);
			}
			else if (AppInfo.Current.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC)
			{
				currentSeries = decimal.Parse(source.FirstOrDefault((TmylSeries t) => t.gameGroupCode.Equals("SSC")).maxBetSeries);
			}
			if (code == HttpStatusCode.OK)
			{
				List<TmylBonusInfo> list = JsonConvert.DeserializeObject<List<TmylBonusInfo>>(pRESULT);
				foreach (TmylBonusInfo item in list)
				{
					foreach (TmylPlayMenuGroups playMenuGroup in item.playMenuGroups)
					{
						foreach (TmylPlaySubGroups playSubGroup in playMenuGroup.playSubGroups)
						{
							foreach (TmylBonusInfoMenu playMenu in playSubGroup.playMenus)
							{
								// If several menus share the play id, the last one read decides
								// text.
								if (!playMenu.playId.Equals(playMethodID))
								{
									continue;
								}
								List<TmylPlayMenuInfos> playMenuInfos = playMenu.playMenuInfos;
								// For classic 龙虎, the first bonus is repeated for both dragon and
								// tiger and the second bonus is used for the tie, giving "a:a:b".
								if (playName.Contains("龙虎") && !playName.Contains("新"))
								{
									decimal dragonTigerBonus = decimal.Parse(playMenuInfos[0].bonus) * currentSeries / new decimal(2000);
									decimal tieBonus = decimal.Parse(playMenuInfos[1].bonus) * currentSeries / new decimal(2000);
									text = $"{dragonTigerBonus}:{dragonTigerBonus}:{tieBonus}";
								}
								else
								{
									text = string.Join(":", playMenuInfos.Select((TmylPlayMenuInfos t) => (decimal.Parse(t.bonus) * currentSeries / new decimal(2000)).ToString()).ToArray());
								}
							}
						}
					}
				}
			}
		}
		catch (Exception ex)
		{
			Console.WriteLine(ex.StackTrace);
		}
		// TryAdd never replaces an existing key. An empty cached entry therefore makes every later
		// call fetch again, while still returning the fresh text.
		if (!string.IsNullOrEmpty(text))
		{
			PrizeStorage.TryAdd(key, text);
			return text;
		}
		// When nothing matched, the status was not OK or an exception occurred, the base class's
		// odds are used and cached as well.
		text = base.GetPrize(pType, playName);
		PrizeStorage.TryAdd(key, text);
		return text;
	}

	/// <summary>
	/// Text that already contains 投注成功 is returned as is. Otherwise the default "no qualifying
	/// bets" hint is replaced by success when CheckReturn passes, and the lock-time message
	/// overrides both.
	/// </summary>
	public override string GetBetsHint(string pResponseText)
	{
		if (pResponseText.Contains("投注成功"))
		{
			return pResponseText;
		}
		string result = "没有符合条件的投注";
		if (CheckReturn(pResponseText, pIsChange: false))
		{
			result = "投注成功";
		}
		if (pResponseText.Contains("System does not allow betting in lock time"))
		{
			result = "当前期号无法投注";
		}
		return result;
	}

	/// <summary>
	/// Login is delegated entirely to InputWeb.
	/// </summary>
	public override bool WebLoginMain(string pID, string pW, ref string pHint)
	{
		if (!InputWeb(pID, pW, ref pHint))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Slip format: numbers~entry type~play id~unit code~Bonus~multiple~position code~1. For
	/// example, Jiao unit, multiple 3 and 五星直选复式 give "&lt;numbers&gt;~1~31~2~&lt;Bonus&gt;~3~~1".
	/// </summary>
	private string GenBettingSlipString(ConfigurationStatus.SCPlan plan, List<string> list, string key)
	{
		// Jiao, Fen and Li map to 2, 3 and 4; any other unit stays 1.
		int amt = 1;
		if (plan.UnitType == ConfigurationStatus.SCUnitType.Jiao)
		{
			amt = 2;
		}
		else if (plan.UnitType == ConfigurationStatus.SCUnitType.Fen)
		{
			amt = 3;
		}
		else if (plan.UnitType == ConfigurationStatus.SCUnitType.Li)
		{
			amt = 4;
		}
		// Entry type 1 is the default; single-entry and mixed plays, plus 11X5 任选单式, use 2.
		string str = "1";
		if (plan.Play.Contains("组选单式") || plan.Play.Contains("混合组选") || plan.Play.Contains("直选单式"))
		{
			str = "2";
		}
		if (AppInfo.Current.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5 && plan.Play.Contains("单式") && plan.Play.Contains("任选"))
		{
			str = "2";
		}
		string text = GetNumberList1(plan.GetPTNumberList(list), plan.Play, plan.RXWZ) + "~";
		text = text + str + "~";
		text = text + GetPlayMethodID(plan.Type, plan.Play) + "~";
		text += $"{amt}~";
		text = text + Bonus + "~";
		text += $"{plan.AutoTimes(key, true)}~";
		text = text + GetDig(plan.Play) + "~";
		return text + "1";
	}

	/// <summary>
	/// Position code counted from the right: 万 or 第一位 is 4, down to 个 or 第五位 at 0. 前二 直选 plays give
	/// 3, 前三 plays give 2, and 前四 and 中三 plays give 1; all other plays give an empty field. The
	/// first matching branch wins.
	/// </summary>
	private string GetDig(string playName)
	{
		string result = "";
		if (AppInfo.Current.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
		{
			if (playName.Contains("定位胆第一位"))
			{
				result = "4";
			}
			else if (playName.Contains("定位胆第二位"))
			{
				result = "3";
			}
			else if (playName.Contains("定位胆第三位"))
			{
				result = "2";
			}
			else if (playName.Contains("定位胆第四位"))
			{
				result = "1";
			}
			else if (playName.Contains("定位胆第五位"))
			{
				result = "0";
			}
		}
		else
		{
			if (playName.Contains("定位胆万位"))
			{
				result = "4";
			}
			else if (playName.Contains("定位胆千位"))
			{
				result = "3";
			}
			else if (playName.Contains("定位胆百位"))
			{
				result = "2";
			}
			else if (playName.Contains("定位胆十位"))
			{
				result = "1";
			}
			else if (playName.Contains("定位胆个位"))
			{
				result = "0";
			}
			else if ((playName.Contains("前二") && playName.Contains("直选复式")) || (playName.Contains("前二") && playName.Contains("直选单式")))
			{
				result = "3";
			}
			else if ((playName.Contains("前三") && playName.Contains("混合组选")) || (playName.Contains("前二") && playName.Contains("直选单式")) || (playName.Contains("前三") && playName.Contains("直选复式")) || (playName.Contains("前三") && playName.Contains("直选单式")))
			{
				result = "2";
			}
			else if ((playName.Contains("前四") && playName.Contains("直选复式")) || (playName.Contains("前四") && playName.Contains("直选单式")) || (playName.Contains("中三") && playName.Contains("直选单式")) || (playName.Contains("中三") && playName.Contains("直选复式")) || (playName.Contains("中三") && playName.Contains("混合组选")))
			{
				result = "1";
			}
		}
		return result;
	}

	/// <summary>
	/// Posts the username and password as JSON to the login endpoint. Success is read only from the
	/// substring "success":true in the response.
	/// </summary>
	private bool InputWeb(string pID, string pW, ref string pHint)
	{
		bool result = false;
		string pRESULT = "";
		try
		{
			var loginBody = new
			{
				username = pID,
				password = pW
			};
			string loginLine = GetLoginLine();
			string pValue = JsonConvert.SerializeObject(loginBody);
			HttpHelper.GetResponse1(ref pRESULT, loginLine, "POST", pValue, loginLine, 10000, "UTF-8", pIsChange: true);
			// The assignment inside the condition also sets the return value.
			if (!(result = pRESULT.Contains("\"success\":true")))
			{
				// The hint is the raw text after "errorCode":, and only not.exists.user is
				// translated.
				pHint = CommFunc.GetSubString(pRESULT, "\"errorCode\":", "}", 0);
				if (pHint == "not.exists.user")
				{
					pHint = "账号或者密码错误";
				}
			}
			else
			{
				// Stores the token as the Authorization value on HttpHelper's static bets token
				// fields, then starts a 230-minute window before DoRefreshToken will act.
				HttpHelper.BetsTokenKey = "Authorization";
				HttpHelper.BetsTokenValue = CommFunc.GetSubString(pRESULT, "\"token\":\"", "\"", 0);
				ExpireTime = DateTime.Now.AddMinutes(230.0);
			}
		}
		catch (Exception ex)
		{
			WebLog.WebLogAgent.Error(pHint);
			WebLog.WebLogAgent.Error(ex.ToString());
			// Any exception becomes a generic hint and a false result, after the earlier hint and
			// the exception are logged.
			pHint = "系统异常(exception)";
		}
		return result;
	}
}
