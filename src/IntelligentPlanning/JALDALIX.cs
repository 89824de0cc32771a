/*
 * Reads the account balance and submits a batch of planned bets to the platform as one JSON POST.
 * BetsMain walks each remaining plan's nested code dictionary and builds one XlzyBetNumber per
 * method key not yet executed. Each entry gets a unit amount converted by the balance and
 * settlement currency settings, a count from LotteryHelper and numbers formatted by
 * GetNumberList1. The reply code decides the result, and a 401 also starts a new login.
 * GetBetsLotteryID supplies the game ID from the configured mapping.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using WebSocketSharp;

namespace IntelligentPlanning
{
    public class JALDALIX : DZYL
    {
        protected override bool IsPrizeFromApi => true;

        protected override bool IsDoRefreshToken => false;

        protected override bool IsXl => true;

        /// <summary>
        /// Posts an empty body to the balance line and stores data.money in the shared
        /// AppData.scaccountData.BankBalance, not in pInfo. Any failure, including a missing data
        /// field, is only printed to the console and leaves the balance as it was.
        /// </summary>
        public override void GetAccountsMem(ConfigurationStatus.LotteryType pType, ConfigurationStatus.SCAccountData pInfo)
        {
            try
            {
                string line = GetAccountsMemLine(pType);
                string url = GetIndexLine();
                string refText = "";
                string getData = "";
                HttpHelper.GetResponse1(ref refText, line, "POST", getData, url, 10000, "UTF-8", true, "", false);
                JaldalixMoneyResponse balance = JsonConvert.DeserializeObject<JaldalixMoneyResponse>(refText);
                AppData.scaccountData.BankBalance = balance.data.money;


            }
            catch (Exception ex)
            {
                Console.WriteLine($"GetAccountsMem ex: {ex}");
            }
        }

        public override bool BetsMain(List<ConfigurationStatus.SCPlan> planList, ref string pHint)
        {
            // A null list does not match here because null == 0 is false; it then fails at
            // planList[0], and the outer catch returns false with the exception message.
            if (planList?.Count == 0)
            {
                return false;
            }
            try
            {
                // The first plan's type picks the bet URL for the whole batch.
                var model = planList[0];

                string line = GetBetsLine(model.Type);
                string refText = "";
                // These defaults are overwritten by every plan that is not skipped, so the last
                // such plan supplies the game ID and expect for the request.
                ConfigurationStatus.LotteryType gameType = ConfigurationStatus.LotteryType.A65FC;
                string gameCode = string.Empty;
                string expect = string.Empty;

                List<DzylBetNumber> betList = new List<DzylBetNumber>();
                foreach (var item in planList)
                {
                    if (item.IsMNBets)
                    {
                        continue;
                    }
                    if (item.CurrentExpect == string.Empty)
                    {
                        continue;
                    }
                    Dictionary<string, Dictionary<string, List<string>>> sendCodeDictionary = item.Dictionary_0;
                    foreach (string key in sendCodeDictionary.Keys)
                    {
                        Dictionary<string, List<string>> dictionary2 = sendCodeDictionary[key];
                        foreach (string key2 in dictionary2.Keys)
                        {
                            // Only method keys that IsPteMethodExecute reports as not yet run are
                            // sent.
                            if (!item.IsPteMethodExecute(key2, true))
                            {
                                List<string> pteNumberList = item.GetPTNumberList(dictionary2[key2]);
                                int currentTimes = Convert.ToInt32(item.AutoTimes(key2, true));
                                int bets = LotteryHelper.GetBetsCodeCount(item.GetPTNumberList(dictionary2[key2]), item.Play, item.RXWZ);
                                // The unit amount is rounded to nine places and converted by
                                // balance type. For "15" it is divided by rate["15"] only when
                                // settling in "1". For "11" it is divided by rate["11"] and, when
                                // settling in "15", multiplied by rate["15"]. E.g. Money 2,
                                // rate["11"] 4 and rate["15"] 7 give 0.5, then 3.5.
                                decimal currentAwardMode = Math.Round((decimal)item.Money, 9);
                                if (AppStatus.BalanceType.Equals("15"))
                                {
                                    if (AppStatus.SettleCurrencyType.Equals("1"))
                                    {
                                        currentAwardMode = Math.Round(currentAwardMode / (decimal)AppStatus.CurrencyExchangeRate["15"], 9);
                                    }
                                }
                                else if (AppStatus.BalanceType.Equals("11"))
                                {
                                    currentAwardMode = Math.Round(currentAwardMode / (decimal)AppStatus.CurrencyExchangeRate["11"], 9);
                                    if (AppStatus.SettleCurrencyType.Equals("15"))
                                    {
                                        currentAwardMode *= (decimal)AppStatus.CurrencyExchangeRate["15"];
                                        currentAwardMode = Math.Round(currentAwardMode, 9);
                                    }
                                }
                                // Total stake is multiple × unit × bet count, e.g. 3 × 0.5 × 4 =
                                // 6.
                                decimal money = (decimal)currentTimes * currentAwardMode * bets;
                                string numberList = GetNumberList1(pteNumberList, item.Play);
                                var RXWZcount = item.RXWZ?.Count??0;
                                // When positions are chosen, their text from GetRXWZString is put
                                // in front and separated from the numbers by "|".
                                if (RXWZcount > 0)
                                {
                                    var RXWZ = GetRXWZString(item.RXWZ);
                                    numberList = RXWZ + "|" + numberList;

                                }
                                // int.Parse throws on a missing or non-numeric method ID, and the
                                // outer catch then aborts the whole batch.
                                XlzyBetNumber betNumber = new XlzyBetNumber
                                {
                                    rule_id = int.Parse(GetPlayMethodID(item.Type, item.Play)),
                                    bet_no = item.CurrentExpect,
                                    bet_number = numberList,
                                    money_unit = currentAwardMode,
                                    zhushu = bets,
                                    multiple = currentTimes,
                                    money = money,
                                    mode = Mode
                                };
                                betList.Add(betNumber);
                            }
                        }
                    }
                    gameType = item.Type;
                    gameCode = GetBetsLotteryID(item.Type);
                    expect = item.CurrentExpect;
                }
                // When every plan or key was skipped, no request is sent and success is reported.
                if (betList.Count==0)
                {
                    pHint = "投注成功";
                    return true;
                }
                DzylAddBet betObject = new DzylAddBet
                {
                    bet_no = expect,
                    game_id = int.Parse(gameCode),
                    bet_numbers = betList,
                    source = 1,
                };
                if (!string.IsNullOrEmpty(AppStatus.BalanceType))
                {
                    betObject.token_id = int.Parse(AppStatus.BalanceType);
                }

                // The bet line is passed as both URL arguments, with AppData.BetTimeout as the
                // timeout.
                HttpHelper.GetResponse1(ref refText, line, "POST", Extensions.ToJson(betObject), line, AppData.BetTimeout, "UTF-8", true, "", true);
                try
                {
                    JaldalixAddBetResponse result = JsonConvert.DeserializeObject<JaldalixAddBetResponse>(refText);
                    // Only code 200 counts as success; on 401 a new login is started but false is
                    // still returned. A null or unparsable reply throws here, and the inner catch
                    // returns false with its message.
                    bool bResult = result?.code==200;
                    if (result?.code==401)
                    {
                        AgainLoginMain(gameType, refText, 10, false);
                    }
                    if (bResult)
                    {
                        pHint = result.msg;
                    }
                    else
                    {
                        pHint = result.msg;
                    }

                    return bResult;
                }
                catch (Exception e)
                {
                    pHint = e.Message;
                    return false;
                }

            }
            catch (Exception ex)
            {
                ExceptionLog.WriteLog(ex.ToString(), "");
                WebLog.WebLogAgent.Error($"投注报错: {ex.Message} {ex.StackTrace}");
                pHint = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Returns the platform ID mapped to the type's name; on a miss the out value is null,
        /// which makes the int.Parse in BetsMain throw.
        /// </summary>
        public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType)
        {
            if (AppData.scaccountData.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out string v))
            {
                return v;
            }
            return v;
        }
    }

    /// <summary>
    /// 获取余额返回 格式
    /// </summary>
    public class JaldalixMoneyResponse : DzylResponse<DzylMoney>
    {

    }


    /// <summary>
    /// Adds the mode value to the base bet entry, which BetsMain fills from Mode.
    /// </summary>
    public class XlzyBetNumber : DzylBetNumber
    {
        public int mode { get; set; }
    }
    public class JaldalixAddBetResponse
    {
        public int code { get; set; }
        public string msg { get; set; }
    }
}
