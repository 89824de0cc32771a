/*
 * Drives one betting platform through its web API, with every endpoint built on GetLine().
 * WebLoginMain posts the credentials and stores the returned token in HttpHelper's static token
 * fields, and DoRefreshToken logs in again once the shared three-hour expiry has passed. GetPrize
 * reads the lottery's group config, caches a prize string per account, type and play in
 * PrizeStorage, and records the lottery-wide mode in this.Prize. BetsMain walks each plan's nested
 * number dictionary, formats the numbers with GetNumberList1, prices each entry with GetUnitMoney
 * and GetPrize, and sends all resulting orders in a single POST, calling AgainLoginMain when the
 * reply is 401.
 */
using Models;
using Models.FENRIFEN;
using Models.JALVELIN;
using Utility;
using WebLog;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;

namespace IntelligentPlanning
{
    public class JALVELIN : PTBase
    {
        /// <summary>
        /// Virtual, so a derived class can return its own key; nothing in this class reads it.
        /// </summary>
        protected virtual string Key => "YOUR_JALVELIN_KEY";
        /// <summary>
        /// Token lifetime in seconds: 10800 s is three hours, added to the time of each successful
        /// login. It is static, like ExpireTime, so all instances share one expiry.
        /// </summary>
        static int TokenExpireTime { get; set; } = 10800;
        static DateTime ExpireTime { get; set; }
        int BasePrize { get; set; }

        /// <summary>
        /// Appends the platform lottery ID to the issue path. When GetBetsLotteryID finds no
        /// mapping, the null interpolates as an empty string and the path ends in a slash.
        /// </summary>
        public override string GetIndexCode(ConfigurationStatus.LotteryType pType)
        {
            return $"{GetLine()}/web/cty/issue/{GetBetsLotteryID(pType)}";
        }
        public override string GetLoginLine()
        {
            return $"{GetLine()}/web/login";
        }
        public override string GetAccountsMemLine(ConfigurationStatus.LotteryType pType)
        {
            return $"{GetLine()}/web/member/info";
        }
        public override string GetBetsLine(ConfigurationStatus.LotteryType pType)
        {
            return $"{GetLine()}/web/limit_order";
        }

        /// <summary>
        /// Returns true only when the reply is HTTP 200 and success is true. Every failure path
        /// sets pHint and returns false, and unexpected exceptions are reported with the 网络异常 hint.
        /// </summary>
        public override bool WebLoginMain(string pID, string pW, ref string pHint)
        {
            try
            {
                Console.WriteLine("登录信息: " + pID);
                // The device ID is the current Unix time, so each login sends a different value.
                Xb2LoginInput input = new Xb2LoginInput
                {
                    username = pID,
                    password = pW,
                    deviceID = DateTimeUtility.GetUnixTime(),
                };
                string cookies = "";
                string LoginLine = GetLoginLine();
                string responseText = "";
                HttpStatusCode responseCode = HttpHelper.GetResponse1(ref responseText, LoginLine, "POST", input.ToJson(), cookies);

                CyResult<string> result;
                try
                {
                    result = JsonConvert.DeserializeObject<CyResult<string>>(responseText);
                }
                catch (Exception ex)
                {
                    // A body that is not valid JSON ends here and is logged with the raw response
                    // text.
                    Console.WriteLine("DeserializeObject failed: " + ex.ToString());
                    pHint = "登录失败";
                    WebLogAgent.Warn("登录失败, " + input.username + " - " + responseText);
                    return false;
                }

                // A non-OK status stops the check before result is read, which is why message
                // allows a null result. An OK status with an empty body deserializes to null and
                // throws on result.success, which lands in the outer catch.
                if (responseCode != HttpStatusCode.OK || !result.success)
                {
                    var message = result == null ? string.Empty : result.errorMessage;
                    pHint = "登录失败 - " + message;
                    WebLogAgent.Warn("登录失败, " + input.username + " - " + responseText);
                    return false;
                }

                // The returned items string is stored as the value paired with the name
                // Authorization in HttpHelper's static fields.
                HttpHelper.BetsTokenKey = "Authorization";
                HttpHelper.BetsTokenValue = result.items;

                // DoRefreshToken compares against this, so the next automatic login comes three
                // hours after this one.
                ExpireTime = DateTime.Now.AddSeconds(TokenExpireTime);

                return true;
            }
            catch (Exception)
            {
                pHint = "登录失败 - 网络异常";
            }
            return false;
        }

        /// <summary>
        /// Writes the balance into Class11.scaccountData_0, not into pInfo. An unsuccessful reply
        /// or any exception, including a body that fails to parse, leaves the stored balance as it
        /// was.
        /// </summary>
        public override void GetAccountsMem(ConfigurationStatus.LotteryType pType, ConfigurationStatus.SCAccountData pInfo)
        {
            try
            {
                string MemberInfoUrl = GetAccountsMemLine(pType);
                string IndexUrl = GetIndexLine();

                string responseText = "";
                HttpStatusCode responseCode = HttpHelper.GetResponse1(ref responseText, MemberInfoUrl, "GET", string.Empty, IndexUrl);
                var data = JsonConvert.DeserializeObject<CyResult<CyMemberInfo>>(responseText);
                if (data.success)
                {
                    // The decimal balance is narrowed to double for the account record.
                    Class11.scaccountData_0.BankBalance = (double)data.items.balanceAmount;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the cached prize when one exists; otherwise it fetches the lottery's group
        /// config, derives the play's prize and caches it. Any exception, or a play whose game ID
        /// is absent from the config, falls back to base.GetPrize and caches nothing.
        /// </summary>
        public override string GetPrize(ConfigurationStatus.LotteryType pType, string playName)
        {
            string lotteryId = GetBetsLotteryID(pType);
            string url = $"{GetLine()}/web/cty/group/config/{lotteryId}";
            string requestCookies = string.Empty;

            // Cache key, for example PTID user1, type TXFFC and play 定位胆 give user1_TXFFC_定位胆.
            string uniqueKey = $"{Class11.scaccountData_0.PTID}_{pType}_{playName}";

            try
            {
                // A cache hit returns before the request, so this.Prize is refreshed only on a
                // miss and otherwise keeps the value from the last fetch.
                if (PrizeStorage.TryGetValue(uniqueKey, out var prize))
                    return prize;

                HttpStatusCode httpStatus = HttpHelper.GetResponse1(ref requestCookies, url, "GET", string.Empty, GetIndexLine());
                var cyResult = JsonConvert.DeserializeObject<CyResult<CyGroupConfig>>(requestCookies);

                // The lottery-wide maxMode is formatted with at most one decimal, so 1960.55
                // becomes 1960.6. BetsMain truncates this to the integer mode of every order.
                this.Prize = cyResult.items.maxMode.ToString("#.#");

                // Flattens groups, then secGroups, into a single list of games to search by ID.
                List<Game> Games = cyResult.items.groups
                    .SelectMany(g => g.secGroups)
                    .SelectMany(sg => sg.games)
                    .ToList();

                // The game ID comes from the group-wide map in GetPlayMethodID; an empty ID
                // matches no game and leads to the fallback.
                string mId = GetPlayMethodID(pType, playName);

                var game = Games.FirstOrDefault(g => g.gameID == mId);
                if (game != null)
                {
                    decimal maxMode = game.maxMode;
                    decimal minMode = game.minMode;
                    decimal minBonus = game.minBonus;
                    // Scales the minimum bonus from minMode up to maxMode. For example, minBonus
                    // 1.8, maxMode 1960 and minMode 1800 give 1.8 × 1960 / 1800 = 1.96, formatted
                    // as 1.96. A zero minMode throws, the catch swallows it, and the fallback
                    // runs.
                    decimal betMultiplier = minBonus * maxMode / minMode;
                    string resultPrize = betMultiplier.ToString("#.###");

                    // TryAdd keeps the value already stored if another call cached this key first.
                    PrizeStorage.TryAdd(uniqueKey, resultPrize);

                    return resultPrize;
                }
            }
            catch
            {
            }

            return base.GetPrize(pType, playName);
        }

        private bool GetMixPrize(ConfigurationStatus.LotteryType pType, string playName, string prize, out string mixPrize)
        {
            mixPrize = string.Empty;

            if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC)
            {
                if (playName.Contains("龙虎") && !playName.Contains("新"))
                {
                    string p = base.GetPrize(pType, playName);
                    decimal prizeRebate = (decimal.Parse(prize) / 100) / 2;
                    decimal number = (decimal.Parse(p) / 2);

                    mixPrize = $"{number}:{number}:{prizeRebate}";

                    return true;
                }
                else if (playName.Contains("混合组选") || playName.Contains("三组选包胆"))
                {
                    string p = base.GetPrize(pType, playName);
                    decimal number = (decimal.Parse(p) / 2);

                    mixPrize = $"{p}:{number}";

                    return true;
                }
            }
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
            {
                if (playName.Contains("定位胆"))
                {
                    decimal _Prize = (decimal.Parse(prize) * decimal.Parse("22")) / 2000;
                    mixPrize = $"{_Prize}";
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Logs in again with the account's stored credentials once the expiry has passed.
        /// ExpireTime starts at DateTime.MinValue, so the first call always logs in. A successful
        /// login moves the expiry three hours ahead, while a failure leaves it in the past so the
        /// next call retries.
        /// </summary>
        public override void DoRefreshToken()
        {
            if (DateTime.Now >= ExpireTime)
            {
                try
                {
                    string msg = string.Empty;
                    bool login = WebLoginMain(Class11.scaccountData_0.PTID, Class11.scaccountData_0.PTPW, ref msg);

                    if (!login)
                    {
                        // Failures go both to the in-app error list and to the web log, carrying
                        // the login hint or the exception message.
                        AppStatus.AddErrorMessage(new ExecutionHistory
                        {
                            Type = "登入展延失败",
                            Message = $"无法自动重新登入({msg})"
                        });

                        WebLogAgent.Error($"无法自动重新登入({msg})");
                    }
                }
                catch (Exception ex)
                {
                    AppStatus.AddErrorMessage(new ExecutionHistory
                    {
                        Type = "登入展延失败",
                        Message = $"无法自动重新登入({ex.Message})"
                    });

                    WebLogAgent.Error($"无法自动重新登入({ex.Message}) {ex.StackTrace}");
                }
            }
        }

        public override bool BetsMain(ConfigurationStatus.SCPlan plan, ref string pHint)
        {
            // Wraps the single plan in a list so both overloads share one request path.
            List<ConfigurationStatus.SCPlan> planList = new List<ConfigurationStatus.SCPlan>() { plan };
            return BetsMain(planList, ref pHint);
        }

        /// <summary>
        /// Returns the response text unchanged.
        /// </summary>
        public override string vmethod_3(string pResponseText)
        {
            return pResponseText;
        }
        /// <summary>
        /// Builds one CyLimitOrder for each inner entry of every plan's Dictionary_0 and posts them
        /// all together. Returns true on an accepted post or when nothing needed posting; otherwise
        /// it returns false and sets pHint, except after a 401.
        /// </summary>
        public override bool BetsMain(List<ConfigurationStatus.SCPlan> planList, ref string pHint)
        {
            // An empty list returns false without sending a request.
            if (planList?.Count == 0) return false;

            try
            {
                // The first plan fixes the bet URL and the lottery type used for every prize
                // lookup below, even when later plans have other types.
                ConfigurationStatus.SCPlan firstItem = planList[0];

                string line = GetBetsLine(firstItem.Type);
                string responseText = "";
                string lotteryID = string.Empty;

                List<CyLimitOrder> limitOrders = new List<CyLimitOrder>();

                foreach (var plan in planList)
                {
                    // Plans flagged IsMNBets contribute no orders.
                    if (plan.IsMNBets) continue;

                    // Each order carries its own plan's lottery ID.
                    lotteryID = GetBetsLotteryID(plan.Type);

                    var Dictionary = plan.Dictionary_0;
                    foreach (var sKey in Dictionary.Keys)
                    {
                        var InsideDictionary = Dictionary[sKey];
                        foreach (var _sKey in InsideDictionary.Keys)
                        {
                            var method = _sKey;
                            if (plan.method_0(method, true))
                            {
                                continue;//跳过已经下了的注单
                            }
                            decimal mUnitType = GetUnitMoney(plan.UnitType);//元角分

                            List<string> numberList = plan.GetPTNumberList(InsideDictionary[_sKey]);

                            // Total cost is multiplier × bet count × unit, for example 2 × 5 × 0.1
                            // (jiao) = 1.0.
                            int times = Convert.ToInt32(plan.AutoTimes(method, true));
                            // The bet count comes from Class1.GetBetsCodeCount over the same
                            // number list, the play and the RXWZ positions.
                            int betsCodeCount = Class1.GetBetsCodeCount(plan.GetPTNumberList(InsideDictionary[_sKey]), plan.Play, plan.RXWZ);
                            decimal totalAmount = times * betsCodeCount * mUnitType;

                            decimal bonusAmount = 0m;
                            string prize = this.GetPrize(firstItem.Type, plan.Play);

                            // A colon-separated prize uses its smallest part halved, so "1.96:9.8"
                            // gives 1.96 / 2 = 0.98; a plain prize is parsed as it is.
                            if (prize.Contains(":"))
                            {
                                string[] prizes = prize.Split(':');
                                bonusAmount = prizes.Select(t => decimal.Parse(t)).Min() / 2;
                            }
                            else
                            {
                                bonusAmount = decimal.Parse(prize);
                            }

                            decimal prizeRebate = bonusAmount;

                            // The same formatted string goes out twice: plain in orgNum, and
                            // LZ-string compressed to Base64 in betNum with compress set to 2.
                            string httpString1 = GetNumberList1(numberList, plan.Play);
                            string subID = "";
                            // The position mask is sent only when positions were chosen; otherwise
                            // subID is null.
                            int count = plan.RXWZ?.Count ?? 0;
                            if (count > 0)
                            {
                                subID = GetRXWZString(plan.RXWZ);
                            }

                            // bonusAmount is the unit prize scaled by the unit, for example 1.96 ×
                            // 0.1 = 0.196 for jiao. mode is this.Prize cast to int, so 1960.6
                            // becomes 1960.
                            CyLimitOrder limit = new CyLimitOrder
                            {
                                betCount = betsCodeCount,
                                betAmount = totalAmount,
                                bonusAmount = prizeRebate * mUnitType,
                                lotteryID = lotteryID,
                                gameID = GetPlayMethodID(plan.Type, plan.Play),
                                orgNum = httpString1,
                                betNum = LzStringHelper.CompressToBase64(httpString1),
                                issueNO = plan.CurrentExpect,
                                multiCount = times,
                                mode = (int)decimal.Parse(this.Prize),
                                unit = mUnitType,
                                compress = 2,
                                killDouble = 0,
                                subID = subID.Length > 0 ? subID : null,
                            };

                            limitOrders.Add(limit);
                        }
                    }
                }

                // When every entry was skipped, success is reported without any request.
                if (limitOrders.Count == 0)
                {
                    pHint = "投注成功";
                    return true;
                }

                // All orders go in one JSON array, so the platform accepts or rejects them
                // together.
                HttpStatusCode responseCode = HttpHelper.GetResponse1(ref responseText, line, "POST", limitOrders.ToJson(), line, Class11.int_7, "UTF-8", true, "", true);

                // A 401 triggers AgainLoginMain for the current lottery type and returns false
                // with pHint left as it was.
                if (responseCode == HttpStatusCode.Unauthorized)
                {
                    AgainLoginMain(Class11.configurationStatus_0.Lottery.Type, responseText, 10, false);
                    return false;
                }
                else if (responseCode != HttpStatusCode.OK)
                {
                    pHint = "投注失败";
                    WebLogAgent.Error("投注报错: " + Class11.ptbase_0.Expect + " " + responseText);
                    return false;
                }

                // A 200 reply can still refuse the bet; its errorMessage then becomes the hint.
                var result = JsonConvert.DeserializeObject<CyResult<CyLimitOrderResult>>(responseText);

                if (!result.success)
                {
                    pHint = result.errorMessage;
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including a failed parse of a prize or of this.Prize, is logged
                // and its message becomes the hint.
                Class10.smethod_6(ex.ToString(), "");
                WebLogAgent.Error("投注报错: " + ex.Message + " " + ex.StackTrace);
                pHint = ex.Message;
                return false;

            }
        }

        public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType)
        {
            string lotteryId = null;

            // The key is the enum name, for example "TXFFC". Both branches return lotteryId, so a
            // type missing from the mapping yields null.
            if (Class11.scaccountData_0.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out lotteryId))
            {
                return lotteryId;
            }
            else
                return lotteryId;
        }

        /// <summary>
        /// Formats the play's numbers as the platform's bet string, choosing the rule by the
        /// current lottery group and by substrings of playName. A group or play with no matching
        /// rule gives an empty string, and because the tests run in order, a name takes the first
        /// rule it matches.
        /// </summary>
        public override string GetNumberList1(List<string> pNumberList, string playName, List<int> pRXWZ = null)//投注字符串处理
        {
            string NumberList = "";

            if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC)
            {
                // Each number string is split into comma-separated digits, so "12" becomes "1,2".
                // The parts are then combined by Class1.smethod_95 with the | separator, and
                // asterisks are stripped.
                if (Class1.smethod_258(playName))//组合
                {
                    List<string> numberList = new List<string>();

                    for (int j = 0; j < pNumberList.Count; j++)
                    {
                        string str = pNumberList[j];
                        str = string.Join(",", str.ToCharArray().Select(t => t.ToString()).ToArray());

                        numberList.Add(str);
                    }

                    NumberList = Class1.smethod_95(numberList, "|");
                    // Asterisks are removed only in this branch; the 组选4 and 组选12 branch keeps
                    // them.
                    NumberList = NumberList.Replace("*", "");
                }
                else if (playName.Contains("定位胆"))
                {
                    // 筛选 定位胆

                    if (playName.Contains("万"))//N*||||
                    {
                        // Five |-separated slots, one per digit position, with the numbers in the
                        // named slot. For example, 千 with ["3","5"] gives "|3,5|||".
                        NumberList = string.Join(",", pNumberList.ToArray()) + "||||";
                    }
                    else if (playName.Contains("千"))//|N*|||
                    {
                        NumberList = "|" + string.Join(",", pNumberList.ToArray()) + "|||";
                    }
                    else if (playName.Contains("百"))//||N*||
                    {
                        NumberList = "||" + string.Join(",", pNumberList.ToArray()) + "||";
                    }
                    else if (playName.Contains("十"))//|||N*|
                    {
                        NumberList = "|||" + string.Join(",", pNumberList.ToArray()) + "|";
                    }
                    else if (playName.Contains("个"))//||||N*
                    {
                        NumberList = "||||" + string.Join(",", pNumberList.ToArray());
                    }
                }
                else if (playName.Contains("组选4") || playName.Contains("组选12"))
                {
                    List<string> numberList = new List<string>();

                    for (int j = 0; j < pNumberList.Count; j++)
                    {
                        string str = pNumberList[j];
                        str = string.Join(",", str.ToCharArray().Select(t => t.ToString()).ToArray());

                        numberList.Add(str);
                    }

                    NumberList = Class1.smethod_95(numberList, "|");
                }
                else
                {
                    NumberList = string.Join(",", pNumberList.ToArray());
                }
            }
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                string[] array2 = pNumberList.ToArray();

                if (playName.Contains("复式"))
                {
                    // Each entry's space-separated numbers become one comma-separated slot, so
                    // ["01 02","03"] gives "01,02|03".
                    NumberList = string.Join("|", pNumberList.Select(t => string.Join(",", t.Split(' '))).ToArray());
                }
                else if (playName.Contains("单式"))
                {
                    // Spaces inside each entry are dropped, so "01 02" becomes "0102" before the
                    // entries are comma-joined.
                    NumberList = string.Join(",", pNumberList.Select(t => t.Replace(" ", "")).ToArray());
                }
                else if (playName.Contains("猜冠军") || playName.Contains("和值"))
                {
                    NumberList = string.Join(",", array2);
                }
                else if(Class1.smethod_258(playName))
                {
                    // Spaces become commas within each entry, and the entries are joined by |.
                    var mList = pNumberList.Select(s => s.Replace(" ", ",")).ToList();

                    NumberList = string.Join("|", mList.ToArray());
                }
                else if(playName.Contains("定位胆") && (playName.Contains("军") || playName.Contains("第")))
                {
                    string num = string.Join(",", pNumberList.ToArray());
                    // Ten |-separated slots, one per finishing position, with the numbers placed
                    // only in the slot the play names.
                    string[] rankings = { "冠军", "亚军", "第三名", "第四名", "第五名", "第六名", "第七名", "第八名", "第九名", "第十名" };
                    NumberList = "";

                    // When no ranking name appears in playName, FirstOrDefault yields 0 and the
                    // numbers go in the first slot.
                    int indexMatch = Enumerable.Range(0, rankings.Length)
                                  .FirstOrDefault(idx => playName.Contains(rankings[idx]));

                    // For example, 亚军 with ["01","02"] gives "|01,02" followed by eight |, for ten
                    // slots and nine separators in total.
                    for (int i = 0; i < rankings.Length; i++)
                    {
                        string separator = i < rankings.Length - 1 ? "|" : "";
                        if (i == indexMatch)
                        {
                            NumberList += num + separator;
                        }
                        else
                        {
                            NumberList += separator;
                        }
                    }

                    Console.WriteLine(NumberList);
                }
            }
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
            {
                string[] array = pNumberList.ToArray();

                // Both 通选 plays send the fixed text 全 whatever numbers were given.
                if (playName.Contains("三同号通选三同号通选") || playName.Contains("三连号通选三连号通选"))
                {
                    return "全";
                }

                // Only the first entry is used. Its dash-separated parts become comma-separated
                // digits joined by |, so "12-345" gives "1,2|3,4,5".
                if (playName.Contains("胆拖"))
                {
                    string s = pNumberList.FirstOrDefault();
                    array = s.Split('-');

                    array = array.Select(t => string.Join(",", t.ToCharArray().Select(x => x.ToString()).ToArray())).ToArray();

                    NumberList = string.Join("|", array.ToArray());
                    return NumberList;
                }

                // The first part's digits are doubled and the second part's digits are listed, so
                // "12-34" gives "11,22|3,4".
                if (playName.Contains("二同号单选复式"))
                {
                    string s = pNumberList.FirstOrDefault();
                    array = s.Split('-');

                    array[0] = string.Join(",", array.First().Select(t => $"{t}{t}").ToArray());
                    array[1] = string.Join(",", array[1].Select(t => $"{t}").ToArray());

                    NumberList = string.Join("|", array.ToArray());
                    return NumberList;
                }

                if (playName.Contains("二同号复选二同号复选"))
                {
                    // Each number is doubled and given a trailing asterisk, so "1" becomes "11*",
                    // before the comma join below.
                    array = pNumberList.Select(t => t + t + "*").ToArray();
                }

                NumberList = string.Join(",", array.ToArray());
            }
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
            {
                if (Class1.smethod_259(playName))//单式
                {
                    // Spaces inside each entry are removed, then the entries are comma-joined.
                    var pt = pNumberList.Select(t => t.Replace(" ", ""));
                    NumberList = string.Join(",", pt.ToArray());
                }
                else if (Class1.smethod_258(playName))//组合
                {
                    // 任选 plays keep each entry as it is and join them with commas; other
                    // combinations turn spaces into commas and join the entries with |.
                    if (playName.Contains("任选"))
                        NumberList = string.Join(",", pNumberList.ToArray());
                    else
                    {
                        var mList = pNumberList.Select(s => s.Replace(" ", ",")).ToList();

                        NumberList = string.Join("|", mList.ToArray());
                    }
                }
                else if (playName.Contains("定位胆") && playName.Contains("第") && playName.Contains("位"))
                {
                    // 筛选 定位胆
                    NumberList = string.Join(",", pNumberList.ToArray());
                    // The same five-slot layout as the GPSSC 定位胆 branch, with the slot chosen by
                    // 第一位 through 第五位.
                    if (playName.Contains("第一位"))//N*||||
                    {
                        NumberList = NumberList + "||||";
                    }
                    else if (playName.Contains("第二位"))//|N*|||
                    {
                        NumberList = "|" + NumberList + "|||";
                    }
                    else if (playName.Contains("第三位"))//||N*||
                    {
                        NumberList = "||" + NumberList + "||";
                    }
                    else if (playName.Contains("第四位"))//|||N*|
                    {
                        NumberList = "|||" + NumberList + "|";
                    }
                    else if (playName.Contains("第五位"))//||||N*
                    {
                        NumberList = "||||" + NumberList;
                    }
                }
            }

            return NumberList;
        }

        public override string GetPlayMethodID(ConfigurationStatus.LotteryType pType, string playName)
        {
            // The lookup uses the configured lottery group, not pType, and then the play name. A
            // missing group or play returns an empty string.
            XB2.XB2GameIDDic.XBLotteryIDMap.TryGetValue(Class11.configurationStatus_0.Lottery.Group, out var pMap);

            if (pMap != null)
            {
                if (pMap.TryGetValue(playName, out var id))
                {
                    return id;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Any other unit returns zero, which makes an order's amount and bonus zero.
        /// </summary>
        private decimal GetUnitMoney(ConfigurationStatus.SCUnitType type)//获取下注单位
        {
            switch (type)
            {
                case ConfigurationStatus.SCUnitType.Yuan:
                    return decimal.One;
                case ConfigurationStatus.SCUnitType.Jiao:
                    return 0.1m;
                case ConfigurationStatus.SCUnitType.Fen:
                    return 0.01m;
                case ConfigurationStatus.SCUnitType.Li:
                    return 0.001m;
                default:
                    return decimal.Zero;
            }
        }

        public override string GetRXWZString(List<int> pRXWZ)
        {
            // Five-character mask where each listed position from 0 to 4 becomes 1, so [0,2] gives
            // "10100"; indices outside that range change nothing.
            var index = "00000".Select((ch, idx) => pRXWZ.Contains(idx) ? '1' : ch).ToArray();
            return new string(index);
        }
    }
}
