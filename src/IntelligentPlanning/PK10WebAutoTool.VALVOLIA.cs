/*
 * Provides VALVOLIA, a VELTERIX platform class that overrides play-method ids, number formatting
 * and bet submission for the 五星和值大小单双 play. BetsMain sends every other play through the base path
 * first. Only then does it submit the 五星和值大小单双 plans to the bet URL plus "/bulk", where each 大/小
 * and each 单/双 choice becomes a separate one-bet entry, grouped into at most two bet inputs.
 * GetPlayMethodID and GetNumberList1 both branch on the lottery group held in the shared
 * Class11.configurationStatus_0, then on the play name. Bet records are read through
 * V6BetRecordProvider.
 */
using Models;
using Models.VELTERIX;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using Utility;

namespace IntelligentPlanning
{
    /// <summary>
    /// VALVOLIA 平台：继承 VELTERIX；
    /// 五星和值大小单双使用 bulk 接口，大小与单双分两段提交。
    /// </summary>
    public class VALVOLIA : VELTERIX
    {
        /// <summary>
        /// Platform key string reported through AutoType.
        /// </summary>
        public override string AutoType => "vsgj";
        public override string GetPlayMethodID(ConfigurationStatus.LotteryType pType, string playName)
        {
            // This check runs before any group branch, so the play gets this id whenever the
            // group's numeric value is 0. BetsMainBulk still sets its per-entry rule ids itself.
            if ((int)Class11.configurationStatus_0.Lottery.Group == 0 && playName.Contains("五星和值大小单双"))
            {
                return "290";
            }
            if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                // In PK10 every positional play shares one id whatever the rank. Other names must
                // match exactly, and an unmatched PK10 name falls through the later group checks
                // to the base method.
                if (playName.Contains("定位胆"))
                {
                    return "206";
                }
                switch (playName)
                {
                    case "猜冠军猜冠军":
                        return "197";
                    case "猜前二复式":
                        return "198";
                    case "猜前二单式":
                        return "199";
                    case "猜前三复式":
                        return "200";
                    case "猜前三单式":
                        return "201";
                    case "猜前四复式":
                        return "202";
                    case "猜前四单式":
                        return "203";
                    case "猜前五复式":
                        return "204";
                    case "猜前五单式":
                        return "205";
                }
            }
            if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
            {
                // 11X5 names not listed defer to the base mapping.
                switch (playName)
                {
                    case "任选复式一中一":
                        return "181";
                    case "任选复式二中二":
                        return "182";
                    case "任选复式三中三":
                        return "183";
                    case "任选复式四中四":
                        return "184";
                    case "任选复式五中五":
                        return "185";
                    case "任选单式一中一":
                        return "189";
                    case "任选单式二中二":
                        return "190";
                    case "任选单式三中三":
                        return "191";
                    case "任选单式四中四":
                        return "192";
                    case "任选单式五中五":
                        return "193";
                    default:
                        return base.GetPlayMethodID(pType, playName);
                }
            }
            if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
            {
                // Unlike the other groups, an unlisted 3D play name returns an empty string
                // instead of the base id.
                switch (playName)
                {
                    case "和值和值":
                        return "239";
                    case "二同号单选复式":
                        return "241";
                    case "二同号复选二同号复选":
                        return "242";
                    case "二不同号标准":
                        return "243";
                    case "三同号单选三同号单选":
                        return "244";
                    case "三不同号标准":
                        return "245";
                    case "单号复选单号复选":
                        return "248";
                    default:
                        return "";
                }
            }
            // Any other group, or an unmatched PK10 name, uses the base mapping.
            return base.GetPlayMethodID(pType, playName);
        }
        public override bool BetsMain(List<ConfigurationStatus.SCPlan> planList, ref string pHint)
        {
            // The bulk path is taken only for SSC, and only when at least one non-null plan's play
            // contains 五星和值大小单双. The null-conditional chain sends a null configuration or lottery
            // to the base path.
            if (planList != null && planList.Count > 0 && Class11.configurationStatus_0?.Lottery?.Group == ConfigurationStatus.LotteryGroup.GPSSC && planList.Any(p => p != null && p.Play != null && p.Play.Contains("五星和值大小单双")))
            {
                // The other plays of the list go the usual way; the bulk path bets only this one.
                List<ConfigurationStatus.SCPlan> otherPlans = planList.Where(p => p != null && (p.Play == null || !p.Play.Contains("五星和值大小单双"))).ToList();
                // The remaining plans are bet first; if that fails, the bulk bet is never sent and
                // false is returned with the base hint. The full list is then handed to
                // BetsMainBulk, which skips the non-matching plans itself, and its hint replaces
                // the one from the base call.
                if (otherPlans.Count > 0 && !base.BetsMain(otherPlans, ref pHint))
                {
                    return false;
                }
                return BetsMainBulk(planList, ref pHint);
            }
            return base.BetsMain(planList, ref pHint);
        }


        /// <summary>
        /// 五星和值大小单双仅用 bulk：拆成两条投注，
        /// 大/小 使用 rule_id 290，单/双 使用 rule_id 289。
        /// </summary>
        private bool BetsMainBulk(List<ConfigurationStatus.SCPlan> planList, ref string pHint)
        {
            // Holds the raw response text so the decode log and the error log can include it.
            string strOut = "";

            try
            {
                // The first plan supplies the lottery type for both the URL and the game id, so
                // every plan in the list is treated as the same lottery.
                ConfigurationStatus.SCPlan plan0 = planList[0];
                string url = this.GetBetsLine(plan0.Type) + "/bulk";
                int lottery_id;
                // The mapped lottery id must parse as an integer; otherwise nothing is sent.
                if (!int.TryParse(this.GetBetsLotteryID(plan0.Type), out lottery_id))
                {
                    pHint = "投注失败: 無效的 lottery id";
                    return false;
                }

                // Entries are split by kind, 大/小 into one list and 单/双 into the other, so the
                // platform receives them as two separate bet inputs.
                List<V6BetContent> bcBigEven = new List<V6BetContent>();
                List<V6BetContent> bcSmallOdd = new List<V6BetContent>();

                foreach (ConfigurationStatus.SCPlan plan in planList)
                {
                    // Plans flagged IsMNBets, and plans of other plays, add nothing to the bulk
                    // request.
                    if (plan.IsMNBets || plan.Play == null || !plan.Play.Contains("五星和值大小单双"))
                        continue;

                    var formData = plan.Dictionary_0;
                    foreach (string key in formData.Keys)
                    {
                        Dictionary<string, List<string>> dicTemp = formData[key];
                        foreach (var yjfb in dicTemp.Keys)
                        {
                            if (plan.method_0(yjfb, true))//过滤已投注的奖金返点
                                continue;

                            // Each inner key that passes the filter yields its own number list,
                            // multiple and unit amount, and these apply to every entry built from
                            // that list.
                            List<string> list_code = plan.GetPTNumberList(dicTemp[yjfb]);
                            int count = Class1.GetBetsCodeCount(list_code, plan.Play, plan.RXWZ);
                            // The multiple comes from plan.AutoTimes for this key and is sent as a
                            // string, while bet_amount is the unit amount times the multiple; e.g.
                            // unit 2 and multiple 3 give bet_amount 6 and multiple "3".
                            decimal mult = (decimal)plan.AutoTimes(yjfb, true);
                            decimal baseUnit_GameUnit = this.GetUnitMoney(plan.UnitType);
                            foreach (string code in list_code)
                            {
                                // Every character of a code is scanned, so a code such as "大单"
                                // yields two entries: 大 under rule 290 and 单 under rule 289. Any
                                // other character is skipped, because the continue in the default
                                // case applies to this foreach loop.
                                foreach (char cdigit in code)
                                {
                                    string betOne;
                                    bool bigEven;
                                    switch (cdigit)
                                    {
                                        case '大':
                                            betOne = "大";
                                            bigEven = true;
                                            break;
                                        case '小':
                                            betOne = "小";
                                            bigEven = true;
                                            break;
                                        case '单':
                                            betOne = "单";
                                            bigEven = false;
                                            break;
                                        case '双':
                                            betOne = "双";
                                            bigEven = false;
                                            break;
                                        default:
                                            continue;
                                    }

                                    // Each entry is a single bet (bets_nums 1) for one character.
                                    V6BetContent one = new V6BetContent
                                    {
                                        rule_id = bigEven ? "290" : "289",
                                        bet_content = betOne,
                                        amount_unit = baseUnit_GameUnit,
                                        bets_nums = 1,
                                        multiple = mult.ToString(),
                                        bet_amount = baseUnit_GameUnit * mult
                                    };
                                    if (bigEven)
                                        bcBigEven.Add(one);
                                    else
                                        bcSmallOdd.Add(one);
                                }
                            }
                        }
                    }
                }

                List<V6BetInput> bets = new List<V6BetInput>();
                // Currency falls back to 0 when AppStatus.BalanceType is not an integer, because
                // TryParse sets its out value to 0 on failure.
                int balanceType = 0;
                int.TryParse(AppStatus.BalanceType, out balanceType);

                // Only non-empty groups become bet inputs. Both share the game id and currency,
                // and each gets an empty bet_multiple list.
                if (bcBigEven.Count > 0)
                {
                    bets.Add(new V6BetInput
                    {
                        auto_type = "vs",
                        game_id = lottery_id,
                        currency = balanceType,
                        bet_contents = bcBigEven,
                        bet_multiple = new List<V6BetMultiple>()
                    });
                }
                if (bcSmallOdd.Count > 0)
                {
                    bets.Add(new V6BetInput
                    {
                        auto_type = "vs",
                        game_id = lottery_id,
                        currency = balanceType,
                        bet_contents = bcSmallOdd,
                        bet_multiple = new List<V6BetMultiple>()
                    });
                }

                // With no qualifying entries, success is reported without sending any request.
                if (bets.Count == 0)
                {
                    pHint = "投注成功";
                    return true;
                }

                V6BulkBetInput bulk = new V6BulkBetInput { bet_contents = bets };
                string json = JsonConvert.SerializeObject(bulk);

                // The serialized JSON is encoded with V6Helper.EncodeData before posting. The bet
                // URL doubles as the referer, and Class11.int_7 is passed as the timeout.
                HttpStatusCode hsc = HttpHelper.GetResponse1(ref strOut, url, "POST", Utility.V6Helper.EncodeData(json), url, Class11.int_7, "UTF-8", true, "", true);

                V6BulkBetResult parsed = null;
                // Decoding is tried before the status check so that a non-OK reply can still
                // supply its message. A decode failure is only logged and leaves parsed null.
                try
                {
                    parsed = Utility.V6Helper.DecodeResult<V6BulkBetResult>(strOut);
                }
                catch (Exception ex)
                {
                    WebLog.WebLogAgent.Error("投注报错(五星和值大小单双 bulk decode): " + ex.Message + " raw=" + strOut);
                }

                // A 401 triggers a re-login for the configured lottery type and fails the bet
                // without setting pHint.
                if (hsc == HttpStatusCode.Unauthorized)
                {
                    this.AgainLoginMain(Class11.configurationStatus_0.Lottery.Type, strOut, 10, false);
                    return false;
                }
                if (hsc != HttpStatusCode.OK)
                {
                    pHint = parsed?.message ?? "";
                    WebLog.WebLogAgent.Error("投注报错(五星和值大小单双 bulk): " + Class11.ptbase_0.Expect + " " + strOut);
                    return false;
                }
                // An OK status is not enough: the decoded message must contain 下注成功. Otherwise
                // that message, or an empty string, becomes the hint.
                if (parsed == null || parsed.message == null || !parsed.message.Contains("下注成功"))
                {
                    pHint = parsed?.message ?? "";
                    return false;
                }

                pHint = "投注成功";
                // Passes the first period from the reply to AdoptResponsePeriods for the whole
                // plan list, or null when the reply lists none.
                AdoptResponsePeriods(planList, parsed.periods?.FirstOrDefault());
                return true;
            }
            catch (Exception ex)
            {
                // Any exception while building or sending is logged through Class10.smethod_6 and
                // the web log, and its message becomes the hint.
                Class10.smethod_6(ex.ToString(), "");
                WebLog.WebLogAgent.Error("投注报错(五星和值大小单双 bulk): " + ex.Message + " " + ex.StackTrace);
                pHint = ex.Message;
                return false;
            }
        }

        #region 获取组成号码(复写)
        /// <summary>
        /// 获取组成号码
        /// </summary>
        /// <param name="pNumberList"></param>
        /// <param name="playName">玩法名称</param>
        /// <param name="pRXWZ">仅任选玩法时有效</param>
        /// <returns></returns>
        public override string GetNumberList1(List<string> pNumberList, string playName, List<int> pRXWZ = null)
        {
            // SSC, 11X5 and 3D use the same formats as NORVATOR's version. PK10 differs:
            // positional plays are checked first and laid out into ten explicit slots.
            string numberList = "";
            if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC)
            {
                //直选格式化
                if (Class1.smethod_258(playName))
                {
                    List<string> list = new List<string>();
                    for (int i = 0; i < pNumberList.Count; i++)
                    {
                        string numberSTR = pNumberList[i];
                        numberSTR = string.Join("", numberSTR.ToCharArray().Select((char t) => t.ToString()).ToArray());
                        list.Add(numberSTR);
                    }

                    // Entries are joined by Class1.smethod_95 with a comma separator, then every
                    // '*' is removed.
                    numberList = Class1.smethod_95(list, ",");
                    numberList = numberList.Replace("*", "");
                }
                else if (playName.Contains("定位胆"))
                {
                    //万位
                    if (playName.Contains("万"))
                    {
                        // Five comma-separated positions run from 万 to 个, with the numbers
                        // concatenated into the named one; e.g. 十 with ["4","7"] gives ",,,47,".
                        // If no position character matches, the result stays empty.
                        numberList = string.Join("", pNumberList.ToArray()) + ",,,,";
                    }
                    //千位
                    else if (playName.Contains("千"))
                    {
                        numberList = "," + string.Join("", pNumberList.ToArray()) + ",,,";
                    }
                    //百位
                    else if (playName.Contains("百"))
                    {
                        numberList = ",," + string.Join("", pNumberList.ToArray()) + ",,";
                    }
                    //十位
                    else if (playName.Contains("十"))
                    {
                        numberList = ",,," + string.Join("", pNumberList.ToArray()) + ",";
                    }
                    //个位
                    else if (playName.Contains("个"))
                    {
                        numberList = ",,,," + string.Join("", pNumberList.ToArray());
                    }
                }
                else
                {
                    numberList = string.Join(",", pNumberList.ToArray());
                }
            }
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
            {
                if (Class1.smethod_259(playName))
                {
                    IEnumerable<string> arr = pNumberList.Select(t => t.Replace(" ", ""));
                    numberList = string.Join(",", arr.ToArray());
                }
                //直选格式化
                else if (Class1.smethod_258(playName))
                {
                    IEnumerable<string> arr = pNumberList.Select(t => t.Replace(" ", ""));
                    numberList = string.Join(",", arr.ToArray());
                }
                else if (playName.Contains("定位胆") && playName.Contains("第") && playName.Contains("位"))
                {
                    // Five slots are keyed by 第一位 to 第五位. With none of those in the name, the
                    // concatenated numbers are returned without padding. An 11X5 name matching no
                    // branch returns an empty string.
                    numberList = string.Join("", pNumberList.ToArray());
                    if (playName.Contains("第一位"))
                    {
                        numberList += ",,,,";
                    }
                    else if (playName.Contains("第二位"))
                    {
                        numberList = "," + numberList + ",,,";
                    }
                    else if (playName.Contains("第三位"))
                    {
                        numberList = ",," + numberList + ",,";
                    }
                    else if (playName.Contains("第四位"))
                    {
                        numberList = ",,," + numberList + ",";
                    }
                    else if (playName.Contains("第五位"))
                    {
                        numberList = ",,,," + numberList;
                    }
                }
            }
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                // Positional PK10 plays are handled before smethod_259 and smethod_258, so they
                // always get the ten-slot layout.
                if (playName.Contains("定位胆"))
                {
                    string[] ranks = new string[]
                    {
                        "冠军", "亚军", "第三名", "第四名", "第五名",
                        "第六名", "第七名", "第八名", "第九名", "第十名"
                    };
                    // The ten slots start empty, so unselected ranks become empty fields between
                    // the nine commas.
                    string[] slots = new string[10];
                    for (int k = 0; k < 10; k++) slots[k] = "";
                    // When Class1.smethod_265 accepts the name, list entries map to ranks by
                    // index: the first to 冠军, the second to 亚军, and so on. Entries beyond ten are
                    // ignored.
                    if (Class1.smethod_265(playName))
                    {
                        for (int k = 0; k < pNumberList.Count && k < 10; k++)
                        {
                            slots[k] = pNumberList[k].Replace(" ", "").Replace("*", "");
                        }
                    }
                    else
                    {
                        // Otherwise the first rank name found in the play name receives all
                        // numbers concatenated. A value of -1 marks no match, and then every slot
                        // stays empty, giving nine commas only.
                        int tgtIdx = -1;
                        for (int k = 0; k < ranks.Length; k++)
                        {
                            if (playName.Contains(ranks[k])) { tgtIdx = k; break; }
                        }
                        if (tgtIdx >= 0)
                        {
                            // Spaces and '*' are removed from the joined text; e.g. 亚军 with
                            // ["01","05"] puts "0105" in slot 1, giving ",0105,,,,,,,,".
                            slots[tgtIdx] = string.Join("", pNumberList.ToArray()).Replace(" ", "").Replace("*", "");
                        }
                    }
                    numberList = string.Join(",", slots);
                }
                //直选格式化
                else if (Class1.smethod_259(playName))
                {
                    // All remaining PK10 plays, whether through either helper check or the
                    // fallback, get spaces stripped from each entry and are joined by commas.
                    IEnumerable<string> arr = pNumberList.Select(t => t.Replace(" ", ""));
                    numberList = string.Join(",", arr.ToArray());
                }
                else if (Class1.smethod_258(playName))
                {
                    IEnumerable<string> arr = pNumberList.Select(t => t.Replace(" ", ""));
                    numberList = string.Join(",", arr.ToArray());
                }
                else
                {
                    IEnumerable<string> arr = pNumberList.Select(t => t.Replace(" ", ""));
                    numberList = string.Join(",", arr.ToArray());
                }
            }
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
            {
                /***
                 ***二同号单选
                 */
                if (playName.Contains("二同号单选"))
                {
                    numberList = string.Join("", pNumberList.ToArray()); // 无逗号格式：如 44-6
                    numberList = numberList.Replace("-", ",");           // 转为 44,6
                }
                else
                {
                    // Other 3D plays are comma-joined as given.
                    numberList = string.Join(",", pNumberList.ToArray());
                }
            }
            return numberList;
        }
        #endregion

        /// <summary>
        /// 創建 VALVOLIA 投注紀錄提供器
        /// </summary>
        protected override BetRecordProviderBase CreateBetRecordProvider()
        {
            // Bet records for this platform are read through V6BetRecordProvider, the same
            // provider NORVATOR creates.
            return new V6BetRecordProvider();
        }
    }
}
