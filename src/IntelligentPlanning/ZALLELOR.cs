/*
 * Drives one betting platform's web API for the GPSSC lottery group, using JSON over HTTP for
 * login, balance, prize lookup and bet placement. BetsMain turns each plan's plays and point
 * groups into BetProject entries. GetPlayMethodID supplies each entry's platform play identifier,
 * GetNumberList1 supplies its number string and ConvertBetMode its money mode, and the whole list
 * goes out as a single POST. GetPrize caches per-account, per-lottery and per-play prize strings
 * in PrizeStorage, writing through the shared Prize field. InputWeb must succeed before other
 * calls, because it copies the session cookie from GetLine() to GetHostLine() on success. Every
 * URL is built from GetLine(), and the lottery identifier comes from the account's
 * LotteryPlatformMapping.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using static IntelligentPlanning.ConfigurationStatus;
using Models;
using Models.ZALLELOR;
using Newtonsoft.Json;
using WebLog;
using TmAccountsData = Models.ZALLELOR.Tm3BalanceData;
using TmBetInput = Models.ZALLELOR.Tm3BetInput;
using TmLoginInput = Models.ZALLELOR.Tm3LoginInput;
using TmLoginData = Models.ZALLELOR.Tm3LoginData;
using TmPrizeData = Models.ZALLELOR.Tm3PrizeData;
using TmResponseBase = Models.ZALLELOR.Tm3ResponseBase<object>;

namespace IntelligentPlanning
{
    public class ZALLELOR : PTBase
    {
        public DateTime ExpireTime { get; set; }

        /// <summary>
        /// Wraps the single plan in a one-element list so both overloads share the batching and
        /// request logic below.
        /// </summary>
        public override bool BetsMain(SCPlan plan, ref string pHint)
        {
            var list = new List<SCPlan>() { plan };
            return BetsMain(list, ref pHint);
        }

        /// <summary>
        /// Sends every non-skipped point group of every plan as one request, so the platform gets
        /// one order with one grand total instead of one request per plan.
        /// </summary>
        public override bool BetsMain(List<SCPlan> planList, ref string pHint)
        {
            var isSuecss = false;
            // Declared outside the try so the catch block can serialize whatever entries were
            // built before the failure into the error log.
            List<BetProject> betList = new List<BetProject>();
            try
            {
                // The first plan's CurrentExpect is used only for the success message; the issue
                // actually sent comes from the expect variable filled inside the loop. An empty
                // list throws here, and the catch turns that into a false result.
                var plan = planList[0];
                var lotteryID = "";
                var expect = string.Empty;
                // The bet URL is taken from the first plan's lottery type, so all plans in the
                // list are posted to that lottery's endpoint.
                var url = GetBetsLine(plan.Type);
                var responseText = "";
                decimal betMoney = 0.0m;

                foreach (var p in planList)
                {
                    // Plans whose IsMNBets flag is set are left out of the request completely.
                    if (p.IsMNBets) continue;
                    foreach (var playName in p.Dictionary_0.Keys) // 玩法名稱列表
                    {
                        foreach (var pointGroupName in p.Dictionary_0[playName].Keys) //  點分組名稱列表
                        {
                            // Point groups for which method_0 returns true are skipped, so they
                            // add no entry and nothing to the total.
                            if (p.method_0(pointGroupName, true)) continue;
                            var points = p.GetPTNumberList(p.Dictionary_0[playName][pointGroupName]);
                            var times = Convert.ToInt32(p.AutoTimes(pointGroupName, true));
                            // The list of numbers is rebuilt for the count instead of reusing
                            // points. The count depends on the play name and the RXWZ positions,
                            // and it scales the money below.
                            var count = Class1.GetBetsCodeCount(p.GetPTNumberList(p.Dictionary_0[playName][pointGroupName]), p.Play, p.RXWZ);
                            var peachMoney = decimal.Round((decimal)p.Money, 9);
                            // Line cost is multiple × unit money × number of bets. For example,
                            // times 3, money 0.1 and count 10 give 3.0, and that amount goes both
                            // into this entry's total and into betMoney.
                            var subMoney = times * peachMoney * count;
                            betMoney += subMoney;
                            var prize = GetPrize(p.Type, p.Play);
                            var rx_wz = new List<string>();
                            // Position names are sent only for 任 plays other than 直选复式. For every
                            // other play the position list stays empty.
                            if (p.Play.Contains("任") && !p.Play.Contains("直选复式"))
                            {
                                rx_wz = GetRXWZList(p.RXWZ);
                            }
                            var betProject = new BetProject()
                            {
                                method_ident = GetPlayMethodID(p.Type, p.Play),
                                code = GetNumberList1(points, p.Play),
                                num_count = count,
                                mode = ConvertBetMode(p.Money),
                                multiple = times,
                                rebate = 0,
                                total = subMoney,
                                project_fee = 0m,
                                position = rx_wz
                            };
                            betList.Add(betProject);
                        }

                        // Lottery ID and issue are filled only once, from the first plan that
                        // reaches this point, so plans for other issues or lotteries in the same
                        // list are sent under those values.
                        if (string.IsNullOrEmpty(lotteryID))
                        {
                            lotteryID = GetBetsLotteryID(p.Type);
                        }

                        if (string.IsNullOrEmpty(expect))
                        {
                            expect = p.CurrentExpect;
                        }
                    }
                }

                // When every plan or point group was skipped, nothing is posted and the method
                // still reports success with 投注成功. Callers cannot tell this apart from a real
                // accepted order.
                if (betList.Count == 0)
                {
                    isSuecss = true;
                    pHint = "投注成功";
                    return isSuecss;
                }

                // The grand total here must equal the sum of the project totals; it is accumulated
                // in the same loop that builds them.
                var input = new TmBetInput()
                {
                    client_type = "WEB",
                    guaji = 1,
                    lottery_ident = lotteryID,
                    current_issue = expect,
                    total = betMoney,
                    project_fee = 0,
                    projects = betList,
                    is_share = false,
                    share_rate = 0
                };

                // The bet URL also serves as the referer. The timeout comes from Class11.int_7,
                // unlike the fixed 10000 used by the other requests in this class.
                HttpHelper.GetResponse1(ref responseText, url, "POST", JsonConvert.SerializeObject(input), url,
                    Class11.int_7, "UTF-8", true, "", true);
                // Success depends on the JSON status and code, not on the HTTP status, because the
                // response code returned by the helper is ignored.
                isSuecss = CheckReturn(responseText, true);
                if (isSuecss)
                {
                    pHint = "第" + plan.CurrentExpect + "期投注成功";
                }
                else
                {
                    // On failure the platform's own msg becomes the hint. If the body is not JSON,
                    // this throws, and the catch below returns false with the exception message.
                    var resObj = JsonConvert.DeserializeObject<TmResponseBase>(responseText);
                    pHint = resObj.msg;
                }
            }
            catch (Exception ex)
            {
                // The partly built bet list is logged with the stack trace, so the log shows what
                // was about to be sent.
                WebLogAgent.Error("投注报错:" + JsonConvert.SerializeObject(betList) + " " + ex.StackTrace);
                Class10.smethod_6(ex.ToString(), "");
                pHint = ex.Message;
                return isSuecss;
            }

            return isSuecss;
        }

        /// <summary>
        /// A response counts as accepted only when status is 0 and code is the string "200"; both
        /// must hold.
        /// </summary>
        public override bool CheckReturn(string pResponseText, bool pIsChange)
        {
            try
            {
                var resObj = JsonConvert.DeserializeObject<TmResponseBase>(pResponseText);
                return resObj.status == 0 && resObj.code.Equals("200");
            }
            catch
            {
                // A body that cannot be read this way falls back to a plain substring test for 成功.
                // That includes non-JSON text, and also a null code, where Equals throws and lands
                // here.
                return pResponseText.Contains("成功");
            }
        }

        /// <summary>
        /// Reads the balance with a GET and, when status is 0, stores it on the shared
        /// Class11.scaccountData_0 account object. Any failure is logged and swallowed, so the
        /// previous balance stays in place.
        /// </summary>
        public override void GetAccountsMem(LotteryType pType, SCAccountData pInfo)
        {
            try
            {
                var url = GetAccountsMemLine(pType);
                var indexLine = GetIndexLine();
                var responseText = "";
                // The HTTP status is not checked. A non-JSON or empty body fails to deserialize
                // and ends in the catch, where it is only logged.
                var status = HttpHelper.GetResponse(ref responseText, url, "GET", null, indexLine, 10000);
                //	{"status":0,"msg":"ok","data":{"balance":0}}
                var accounts = JsonConvert.DeserializeObject<Tm3ResponseBase<TmAccountsData>>(responseText);
                if (accounts.status == 0)
                {
                    Class11.scaccountData_0.BankBalance = Convert.ToDouble(accounts.data.balance);
                }
            }
            catch (Exception ex)
            {
                WebLog.WebLogAgent.Error(ex.StackTrace);
            }
        }

        public override string GetAccountsMemLine(LotteryType pType)
        {
            // The balance endpoint takes no lottery parameter, so pType has no effect on the URL.
            var url = GetLine() + "/user/balance";
            return url;
        }

        /// <summary>
        /// Returns the prize levels for one play as amounts joined by ":". A non-empty result is
        /// cached under a key made of account PTID, lottery type and play name, so a different
        /// account or lottery never reuses another's prizes.
        /// </summary>
        public override string GetPrize(LotteryType pType, string playName)
        {
            string key = $"{Class11.scaccountData_0.PTID}_{pType}_{playName}";

            try
            {
                if (PrizeStorage.TryGetValue(key, out string prizeCache))
                {
                    // An empty cached value does not count as a hit, and a fresh lookup follows.
                    if (!string.IsNullOrEmpty(prizeCache))
                    {
                        return prizeCache;
                    }
                }

                // Prize is a shared field that is cleared before each lookup. This ensures a
                // failed request returns "" instead of the previous play's prize.
                Prize = "";
                var lotteryID = GetBetsLotteryID(pType);
                var gameId = GetPlayMethodID(pType, playName);
                var url = $"{GetLine()}/lottery?ident={lotteryID}";
                var indexLine = GetIndexLine();
                var responseText = "";
                var status = HttpHelper.GetResponse(ref responseText, url, "GET", null, indexLine, 10000);
                if (status == System.Net.HttpStatusCode.OK)
                {
                    var indexData = JsonConvert.DeserializeObject<Tm3ResponseBase<TmPrizeData>>(responseText);
                    // The base prize is the account's top bz prize level plus rebate_up. Each
                    // level below is scaled by half of it.
                    var basisPrize = indexData.data.top_user_prize_level.bz + indexData.data.rebate_up;
                    // Every child group is searched, and a later match overwrites Prize. If the
                    // identifier appears more than once, the last occurrence wins.
                    foreach (var method in indexData.data.methods.bz)
                    {
                        foreach (var child in method.child)
                        {
                            var gameChild = child.child.FirstOrDefault(t => t.ident.Equals(gameId));
                            if (gameChild == null)
                            {
                                continue;
                            }

                            List<decimal> levels = gameChild.prize_level;
                            var responses = new List<string>();
                            foreach (var level in levels)
                            {
                                // For example, a level of 2 with a base prize of 1960 gives 2 ×
                                // 1960 / 2 = 1960. Two levels 2 and 1 would produce "1960:980".
                                var prizeAmount = level * basisPrize / 2;
                                responses.Add(prizeAmount.ToString());
                            }

                            Prize = string.Join(":", responses.ToArray());
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are only written to the console, and the method goes on to return
                // whatever Prize holds, which may be "".
                Console.WriteLine(e.StackTrace);
            }

            // Only non-empty results are cached, so a failed or unmatched lookup is retried on the
            // next call.
            if (!string.IsNullOrEmpty(Prize))
                PrizeStorage.TryAdd(key, Prize);
            return Prize;
        }

        public override string GetBetsLine(LotteryType pType)
        {
            return $"{GetLine()}/lottery/bet?ident={GetBetsLotteryID(pType)}";
        }

        /// <summary>
        /// Looks up the platform's lottery identifier by the enum name of pType. When the mapping
        /// has no entry, the out variable keeps its default, so null is returned. The URLs built
        /// from it then carry an empty ident.
        /// </summary>
        public override string GetBetsLotteryID(LotteryType pType)
        {
            // 获取平台对应的彩种ID
            if (Class11.scaccountData_0.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out var lotteryPlatfomtID))
            {
                return lotteryPlatfomtID;
            }

            return lotteryPlatfomtID;
        }

        public override string GetIndexCode(LotteryType pType)
        {
            // Points at the history endpoint for the last 50 draws of the mapped lottery.
            return $"{GetLine()}/lottery/historycode?ident={GetBetsLotteryID(pType)}&limit=50";
        }

        public override string GetIndexLine()
        {
            return GetLine();
        }

        public override String GetLoginLine()
        {
            return GetLine() + "/login";
        }

        /// <summary>
        /// Produces the same bet URL as GetBetsLine. pAll has no effect on the result.
        /// </summary>
        public override String GetLotteryLine(LotteryType pType, bool pAll = false)
        {
            return $"{GetLine()}/lottery/bet?ident={GetBetsLotteryID(pType)}";
        }

        /// <summary>
        /// Builds the platform's number string. It works only when the configured lottery group is
        /// GPSSC; for any other group it returns "".
        /// </summary>
        public override string GetNumberList1(List<string> pNumberList, string playName, List<int> pRXWZ = null)
        {
            string number = "";
            if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.GPSSC)
            {
                // For 大小单双 plays, only the first list element is used, split on '-' into separate
                // tokens. A null or empty list throws here.
                if (playName.Contains("大小单双"))
                {
                    pNumberList = pNumberList.FirstOrDefault().Split('-').ToList();
                }
                // Tested first, so any 单式 play, including group single entries such as 组三单式, and
                // 混合组选 sends whole entries joined by ",".
                if (playName.Contains("单式") || playName.Contains("混合组选"))
                {
                    number = string.Join(",", pNumberList.ToArray());
                }
                else if (playName.Contains("组六复式") || playName.Contains("组三复式") ||
                         playName.Contains("组选复式") || playName.EndsWith("组选6") || playName.EndsWith("组选24"))
                {
                    pNumberList = pNumberList.OrderBy(x => x).ToList();
                    number = string.Join("&", pNumberList.ToArray());
                }
                else if (playName.Contains("复式") || playName.Contains("大小单双") ||
                         playName.Contains("组选"))
                {
                    // Each element is treated as one position. Its characters are joined by "&",
                    // and the positions by "|". For example, ["12","345"] becomes "1&2|3&4&5".
                    // This branch also catches group plays not matched above, such as 组选包胆.
                    number = string.Join("|", pNumberList.Select(t => string.Join("&", t.Select(c => c.ToString()).ToArray())).ToArray());
                }
                else
                {
                    // Remaining plays, such as 定位胆 or 龙虎, join the whole elements with "&".
                    number = string.Join("&", pNumberList.ToArray());
                }
            }

            return number;
        }

        /// <summary>
        /// Maps a play name to the platform's play identifier, only for the GPSSC group. A name
        /// with no match, or any other group, returns "". That empty identifier is then sent in the
        /// bet and makes GetPrize find no child.
        /// </summary>
        public override string GetPlayMethodID(LotteryType pType, string playName)
        {
            var gameId = "";
            if (Class11.configurationStatus_0.Lottery.Group == LotteryGroup.GPSSC)
            {
                // Exact names come first. Only names not listed here reach the substring checks in
                // default.
                switch (playName)
                {
                    case "前三直选单式":
                        gameId = "ssc_q3_zhixuan_danshi";
                        break;
                    case "前三直选复式":
                        gameId = "ssc_q3_zhixuan_fushi";
                        break;
                    case "前三组三复式":
                        gameId = "ssc_q3_zuxuan_zusan_fushi";
                        break;
                    case "前三组三单式":
                        gameId = "ssc_q3_zuxuan_zusan_danshi";
                        break;
                    case "前三组六复式":
                        gameId = "ssc_q3_zuxuan_zuliu_fushi";
                        break;
                    case "前三组六单式":
                        gameId = "ssc_q3_zuxuan_zuliu_danshi";
                        break;
                    case "前三混合组选":
                        gameId = "ssc_q3_hunhe_zuxuan_danshi";
                        break;
                    case "前三组选包胆":
                        gameId = "ssc_q3_zuxuan_baodan";
                        break;
                    case "后三直选单式":
                        gameId = "ssc_h3_zhixuan_danshi";
                        break;
                    case "后三直选复式":
                        gameId = "ssc_h3_zhixuan_fushi";
                        break;
                    case "后三组三复式":
                        gameId = "ssc_h3_zuxuan_zusan_fushi";
                        break;
                    case "后三组三单式":
                        gameId = "ssc_h3_zuxuan_zusan_danshi";
                        break;
                    case "后三组六复式":
                        gameId = "ssc_h3_zuxuan_zuliu_fushi";
                        break;
                    case "后三组六单式":
                        gameId = "ssc_h3_zuxuan_zuliu_danshi";
                        break;
                    case "后三混合组选":
                        gameId = "ssc_h3_hunhe_zuxuan_danshi";
                        break;
                    case "中三直选单式":
                        gameId = "ssc_z3_zhixuan_danshi";
                        break;
                    case "中三直选复式":
                        gameId = "ssc_z3_zhixuan_fushi";
                        break;
                    case "中三组三复式":
                        gameId = "ssc_z3_zuxuan_zusan_fushi";
                        break;
                    case "中三组三单式":
                        gameId = "ssc_z3_zuxuan_zusan_danshi";
                        break;
                    case "中三组六复式":
                        gameId = "ssc_z3_zuxuan_zuliu_fushi";
                        break;
                    case "中三组六单式":
                        gameId = "ssc_z3_zuxuan_zuliu_danshi";
                        break;
                    case "中三混合组选":
                        gameId = "ssc_z3_hunhe_zuxuan_danshi";
                        break;
                    case "前二直选单式":
                        gameId = "ssc_q2_zhixuan_danshi";
                        break;
                    case "前二直选复式":
                        gameId = "ssc_q2_zhixuan_fushi";
                        break;
                    case "前二组选单式":
                        gameId = "ssc_q2_zuxuan_danshi";
                        break;
                    case "前二组选复式":
                        gameId = "ssc_q2_zuxuan_fushi";
                        break;
                    case "后二直选单式":
                        gameId = "ssc_h2_zhixuan_danshi";
                        break;
                    case "后二直选复式":
                        gameId = "ssc_h2_zhixuan_fushi";
                        break;
                    case "后二组选单式":
                        gameId = "ssc_h2_zuxuan_danshi";
                        break;
                    case "后二组选复式":
                        gameId = "ssc_h2_zuxuan_fushi";
                        break;
                    case "前四组选24":
                        gameId = "ssc_q4_zuxuan24";
                        break;
                    case "前四组选12":
                        gameId = "ssc_q4_zuxuan12";
                        break;
                    case "前四组选6":
                        gameId = "ssc_q4_zuxuan6";
                        break;
                    case "后四直选单式":
                        gameId = "ssc_h4_zhixuan_danshi";
                        break;
                    case "后四直选复式":
                        gameId = "ssc_h4_zhixuan_fushi";
                        break;
                    case "后四组选24":
                        gameId = "ssc_h4_zuxuan24";
                        break;
                    case "后四组选12":
                        gameId = "ssc_h4_zuxuan12";
                        break;
                    case "后四组选6":
                        gameId = "ssc_h4_zuxuan6";
                        break;
                    case "五星直选单式":
                        gameId = "ssc_n5_zhixuan_danshi";
                        break;
                    case "五星直选复式":
                        gameId = "ssc_n5_zhixuan_fushi";
                        break;
                    case "五星组选120":
                        gameId = "ssc_n5_zuxuan120";
                        break;
                    case "任三直选单式":
                        gameId = "ssc_rx3_zhixuan_danshi";
                        break;
                    case "任三直选复式":
                        gameId = "ssc_rx3_zhixuan_fushi";
                        break;
                    case "任三组三单式":
                        gameId = "ssc_rx3_zuxuan_zusan_danshi";
                        break;
                    case "任三组三复式":
                        gameId = "ssc_rx3_zuxuan_zusan_fushi";
                        break;
                    case "任三组六单式":
                        gameId = "ssc_rx3_zuxuan_zuliu_danshi";
                        break;
                    case "任三组六复式":
                        gameId = "ssc_rx3_zuxuan_zuliu_fushi";
                        break;
                    case "任三混合组选":
                        gameId = "ssc_rx3_hunhe_zuxuan_danshi";
                        break;
                    case "任二直选单式":
                        gameId = "ssc_rx2_zhixuan_danshi";
                        break;
                    case "任二直选复式":
                        gameId = "ssc_rx2_zhixuan_fushi";
                        break;
                    case "任二组选单式":
                        gameId = "ssc_rx2_zuxuan_danshi";
                        break;
                    case "任二组选复式":
                        gameId = "ssc_rx2_zuxuan_fushi";
                        break;
                    case "任二组选和值":
                        gameId = "ssc_rx2_zuxuan_hezhi";
                        break;
                    case "任三组选和值":
                        gameId = "ssc_rx3_zuxuan_hezhi";
                        break;
                    case "前四直选单式":
                        gameId = "ssc_q4_zhixuan_danshi";
                        break;
                    case "前四直选复式":
                        gameId = "ssc_q4_zhixuan_fushi";
                        break;
                    case "任四直选单式":
                        gameId = "ssc_rx4_zhixuan_danshi";
                        break;
                    case "任四直选复式":
                        gameId = "ssc_rx4_zhixuan_fushi";
                        break;
                    case "中三组选包胆":
                        gameId = "ssc_z3_zuxuan_baodan";
                        break;
                    case "后三组选包胆":
                        gameId = "ssc_h3_zuxuan_baodan";
                        break;
                    case "前二组选包胆":
                        gameId = "ssc_q2_zuxuan_baodan";
                        break;
                    case "后二组选包胆":
                        gameId = "ssc_h2_zuxuan_baodan";
                        break;
                    case "趣味一帆风顺":
                        gameId = "ssc_n5_yifanfengshun";
                        break;
                    case "趣味好事成双":
                        gameId = "ssc_n5_haoshichengshuang";
                        break;
                    case "大小单双前二大小单双":
                        gameId = "ssc_q2_daxiaodanshuang";
                        break;
                    case "大小单双后二大小单双":
                        gameId = "ssc_h2_daxiaodanshuang";
                        break;
                    case "任四直选和值":
                        gameId = "ssc_rx4_zhixuan_hezhi";
                        break;
                    case "任三直选和值":
                        gameId = "ssc_rx3_zhixuan_hezhi";
                        break;
                    case "任二直选和值":
                        gameId = "ssc_rx2_zhixuan_hezhi";
                        break;
                    case "前四组选4":
                        gameId = "ssc_q4_zuxuan4";
                        break;
                    case "后四组选4":
                        gameId = "ssc_h4_zuxuan4";
                        break;
                    case "任四组选4":
                        gameId = "ssc_rx4_zuxuan4";
                        break;
                    case "任四组选6":
                        gameId = "ssc_rx4_zuxuan6";
                        break;
                    case "任四组选12":
                        gameId = "ssc_rx4_zuxuan12";
                        break;
                    case "任四组选24":
                        gameId = "ssc_rx4_zuxuan24";
                        break;
                    case "五星组选60":
                        gameId = "ssc_n5_zuxuan60";
                        break;
                    default:
                    {
                        // 定位胆 is resolved by the first position name found in the play name,
                        // tested in the order 万, 千, 百, 十, 个. With no position it uses the generic
                        // identifier.
                        if (playName.Contains("定位胆"))
                        {
                            if (playName.Contains("万位"))
                                gameId = $"ssc_n5_dingweidan_wanwei";
                            else if (playName.Contains("千位"))
                                gameId = $"ssc_n5_dingweidan_qianwei";
                            else if (playName.Contains("百位"))
                                gameId = $"ssc_n5_dingweidan_baiwei";
                            else if (playName.Contains("十位"))
                                gameId = $"ssc_n5_dingweidan_shiwei";
                            else if (playName.Contains("个位"))
                                gameId = $"ssc_n5_dingweidan_gewei";
                            else
                                gameId = $"ssc_n5_dingweidan";
                        }
                        else if (playName.Contains("新龙虎"))
                        {
                            // Only the ten listed pairs are recognised; other 新龙虎 names keep the
                            // empty identifier.
                            switch (playName)
                            {
                                case "新龙虎万千":
                                    gameId = "ssc_xlh_wanqian";
                                    break;
                                case "新龙虎万百":
                                    gameId = "ssc_xlh_wanbai";
                                    break;
                                case "新龙虎万十":
                                    gameId = "ssc_xlh_wanshi";
                                    break;
                                case "新龙虎万个":
                                    gameId = "ssc_xlh_wange";
                                    break;
                                case "新龙虎千百":
                                    gameId = "ssc_xlh_qianbai";
                                    break;
                                case "新龙虎千十":
                                    gameId = "ssc_xlh_qianshi";
                                    break;
                                case "新龙虎千个":
                                    gameId = "ssc_xlh_qiange";
                                    break;
                                case "新龙虎百十":
                                    gameId = "ssc_xlh_baishi";
                                    break;
                                case "新龙虎百个":
                                    gameId = "ssc_xlh_baige";
                                    break;
                                case "新龙虎十个":
                                    gameId = "ssc_xlh_shige";
                                    break;
                            }
                        }
                        else if (playName.Contains("龙虎"))
                        {
                            switch (playName)
                            {
                                case "龙虎万千":
                                    gameId = "ssc_lhh_wanqian";
                                    break;
                                case "龙虎万百":
                                    gameId = "ssc_lhh_wanbai";
                                    break;
                                case "龙虎万十":
                                    gameId = "ssc_lhh_wanshi";
                                    break;
                                case "龙虎万个":
                                    gameId = "ssc_lhh_wange";
                                    break;
                                case "龙虎千百":
                                    gameId = "ssc_lhh_qianbai";
                                    break;
                                case "龙虎千十":
                                    gameId = "ssc_lhh_qianshi";
                                    break;
                                case "龙虎千个":
                                    gameId = "ssc_lhh_qiange";
                                    break;
                                case "龙虎百十":
                                    gameId = "ssc_lhh_baishi";
                                    break;
                                case "龙虎百个":
                                    gameId = "ssc_lhh_baige";
                                    break;
                                case "龙虎十个":
                                    gameId = "ssc_lhh_shige";
                                    break;
                            }
                        }
                        else
                        {
                            // Remaining names are matched exactly against the 不定位 plays. Anything
                            // else leaves gameId empty.
                            switch (playName)
                            {
                                case "不定位后三一码":
                                    gameId = "ssc_h3_budingwei_yima";
                                    break;
                                case "不定位后三二码":
                                    gameId = "ssc_h3_budingwei_erma";
                                    break;
                                case "不定位前三一码":
                                    gameId = "ssc_q3_budingwei_yima";
                                    break;
                                case "不定位前三二码":
                                    gameId = "ssc_q3_budingwei_erma";
                                    break;
                                case "不定位中三一码":
                                    gameId = "ssc_z3_budingwei_yima";
                                    break;
                                case "不定位中三二码":
                                    gameId = "ssc_z3_budingwei_erma";
                                    break;
                                case "不定位后四一码":
                                    gameId = "ssc_h4_budingwei_yima";
                                    break;
                                case "不定位后四二码":
                                    gameId = "ssc_h4_budingwei_erma";
                                    break;
                                case "不定位五星一码":
                                    gameId = "ssc_n5_budingwei_yima";
                                    break;
                                case "不定位五星二码":
                                    gameId = "ssc_n5_budingwei_erma";
                                    break;
                            }
                        }

                        break;
                    }
                }
            }

            return gameId;
        }

        /// <summary>
        /// Turns position indexes 0 to 4 into position names, in input order. For example, [0,2,4]
        /// gives 万位, 百位, 个位. An index outside 0 to 4 throws KeyNotFoundException, and a null list
        /// throws, which makes BetsMain fail in its catch.
        /// </summary>
        public static List<string> GetRXWZList(List<int> pRXWZ)
        {
            var mapping = new Dictionary<int, string>()
            {
                { 0, "万位" },
                { 1, "千位" },
                { 2, "百位" },
                { 3, "十位" },
                { 4, "个位" },
            };

            return pRXWZ.Select(t => mapping[t]).ToList();
        }

        /// <summary>
        /// Returns the platform's msg when the text parses as a response envelope, and otherwise
        /// the raw text unchanged.
        /// </summary>
        public override string vmethod_3(string pResponseText)
        {
            try
            {
                var response = JsonConvert.DeserializeObject<TmResponseBase>(pResponseText);
                return response.msg;
            }
            catch
            {
                return pResponseText;
            }
        }

        /// <summary>
        /// Replaces the text with its msg only when it contains "errors". Any parse failure is
        /// ignored, so the original text comes back.
        /// </summary>
        public override string GetReturn(string pResponseText)
        {
            try
            {
                if (pResponseText.Contains("errors"))
                {
                    var response = JsonConvert.DeserializeObject<TmResponseBase>(pResponseText);
                    pResponseText = response.msg;
                }
            }
            catch
            {
            }

            return pResponseText;
        }

        /// <summary>
        /// Maps the unit money to the platform mode: 1.0 → 5, 0.1 → 6, 0.01 → 7 and 0.001 → 8. The
        /// comparison is exact on double, so any other value, such as an amount left from
        /// arithmetic, gives 0.
        /// </summary>
        protected virtual int ConvertBetMode(Double moneyUnit)
        {
            if (moneyUnit == 1.0)
                return 5;
            //元
            else if (moneyUnit == 0.1)
                return 6;
            //角
            else if (moneyUnit == 0.01)
                return 7;
            //分
            else if (moneyUnit == 0.001)
                return 8;
            //厘
            else
                return 0;
        }

        /// <summary>
        /// Starts the login with no bank name and no code. InputWeb fills these in from the
        /// platform's replies as needed.
        /// </summary>
        public override bool WebLoginMain(string pID, string pW, ref string pHint)
        {
            if (!InputWeb(pID, pW, "", "", ref pHint))
                return false;
            return true;
        }

        /// <summary>
        /// Posts the login and reacts to the reply. Status 3 computes code from the message and
        /// tries again. A nonzero status with the remote-login message computes bankName and tries
        /// again. Each retry passes along both values found so far, so a later round can send both.
        /// </summary>
        private bool InputWeb(string pID, string pW, string bankName, string code, ref string pHint)
        {
            var responseText = "";
            var hint = "";
            try {
            {
                var input = new TmLoginInput(pID, pW, bankName, code);
                var loginUrl = GetLoginLine();
                var jsonString = JsonConvert.SerializeObject(input);
                // The login URL also serves as the referer, and the request has a 10000 timeout.
                var status = HttpHelper.GetResponse1(ref responseText, loginUrl, "POST", jsonString, loginUrl,
                    10000, "UTF-8", true, "", false);
                var response = JsonConvert.DeserializeObject<Tm3ResponseBase<TmLoginData>>(responseText);
                // Retries have no upper bound; each repeated reply of the same kind starts another
                // round.
                if (response.status == 3)
                {
                    code = Class1.smethod_57(response.msg);
                    return InputWeb(pID, pW, bankName, code, ref pHint);
                }
                else if (response.status > 0 && response.msg.Contains("异地登录，请输入银行卡姓名"))
                {
                    bankName = Class1.smethod_57(response.msg);
                    return InputWeb(pID, pW, bankName, code, ref pHint);
                }

                if (response.status == 0)
                {
                    // The session cookie is copied from the line host to the host line, which
                    // later requests depend on.
                    HttpHelper.ConvertCookie(GetLine(), GetHostLine());
                    return true;
                }

                // The raw response is logged together with the account ID for failed logins.
                WebLogAgent.Warn(pID + " login failure, response: " + responseText);
                hint = response.msg;
            }
            }catch (Exception ex) {
                // Logs the hint as it was passed in, followed by the exception.
                WebLogAgent.Error(pHint);
                WebLogAgent.Error(ex.ToString());
                pHint = "系统异常(exception)";
            }

            // Every path that reaches here returns false with a hint holding the platform's msg,
            // or empty brackets when no msg was read.
            pHint = "登入失败 (" + hint + ")";
            return false;
        }
    }

    /// <summary>
    /// Holds a success flag and a string value.
    /// </summary>
    public class CaptchaResult
    {
        public bool success { get; set; }
        public string value { get; set; }
    }
}
