/*
 * Acts as a PTBase adapter for one betting platform, talking to it through JSON POST requests on
 * paths built from GetLine(). WebLoginMain stores the returned token as an Authorization header on
 * HttpHelper and sets a static expiry, and DoRefreshToken logs in again once that expiry has
 * passed. GetPrize reads the platform's rule table, computes odds from it and fills the static
 * RuleCache, which Pk10HeZhiSumCount later reads. BetsMain collects every plan into one request,
 * using GetPlayMethodID for numeric rule ids and GetNumberList1 for the number text of each
 * lottery group. Subclasses change the behavior through the virtual IsXl, IsPrizeFromApi,
 * IsDoRefreshToken, key and publicKey members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Net;
using System.Windows.Forms;
using Utility;

namespace IntelligentPlanning
{
    public class DZYL : PTBase
    {
        /// <summary>
        /// When true, GetPrize takes the base prize and Mode from the /user/info response. When
        /// false, it uses fixed values chosen by lottery type.
        /// </summary>
        protected virtual bool IsPrizeFromApi => true;
        /// <summary>
        /// Static, so every instance shares one token expiry. It stays at DateTime.MinValue until
        /// the first successful login, so the first DoRefreshToken call always tries to log in.
        /// </summary>
        private static DateTime ExpireTime { get; set; }

        /// <summary>
        /// Joined with a timestamp as "key#timestamp" and RSA-encrypted into LoginInput.key. This
        /// happens only when IsXl is true.
        /// </summary>
        protected virtual string key => "YOUR_APP_KEY";
        /// <summary>
        /// An RSA public key in the XML form that RSACryptoServiceProvider.FromXmlString reads.
        /// WebLoginMain uses it to encrypt the login key string.
        /// </summary>
        protected virtual string publicKey => "<RSAKeyValue>\r\n  <Modulus>nfSfhb7V0b7l/0o9PnBF9VD7FFejIlWGJfuZUq3zHADaUL+twFtwn7GQykEPuqKSxKUojd8W1yM37Tj0J0K2mtH6Iue/Q/z+jvej9Yho0Zrem7aRLi1c547TfZRHr3DrGNQ4KxlmPqwof9Zbbq2RVZOuNnSES6hFx408ELrwp68=</Modulus>\r\n  <Exponent>AQAB</Exponent>\r\n</RSAKeyValue>";

        #region 线路
        public override string GetLoginLine()
        {
            return GetLine() +  "/public/login";
        }
        public override string GetIndexLine()
        {
            return GetLine() +  "/homepage";
        }
        /// <summary>
        /// The path depends only on the configured lottery group; pType does not change the URL.
        /// The UpDown group reads prediction open logs and every other group reads the plain open
        /// logs.
        /// </summary>
        public override string GetIndexCode(ConfigurationStatus.LotteryType pType)
        {
            if (configurationStatus.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
            {
                return GetLine() + "/game/prediction_open_logs";
            }
            else
                return GetLine() +  "/game/open_logs";
        }
        public override string GetAccountsMemLine(ConfigurationStatus.LotteryType pType) //会员余额
        {
            return GetLine() + "/user/money";
        }
        public override string GetBetRecordLine(ConfigurationStatus.LotteryType pType)//投注记录(订单)
        {
            return GetLine() +  "/log/bets";
        }

        /// <summary>
        /// Hands this adapter to the countdown provider so the provider can use its lines and
        /// session.
        /// </summary>
        protected override CountdownProviderBase CreateCountdownProvider() => new DzCountdownProvider(this);

        /// <summary>
        /// BetsMain posts the whole batched bet, built as a DzylAddBet, to this path.
        /// </summary>
        public override string GetBetsLine(ConfigurationStatus.LotteryType pType)//下注
        {
            return GetLine() +  "/bet/add";
        }
        /// <summary>
        /// Returns only the site root with a trailing slash, whatever the lottery type or pAll
        /// flag.
        /// </summary>
        public override string GetLotteryLine(ConfigurationStatus.LotteryType pType, bool pAll = false)//开奖纪录
        {
            return GetLine() + "/";
        }
        #endregion

        #region 回調 true 成功 false
        //Response  Success
        /// <summary>
        /// 是否提示成功
        /// </summary>
        /// <param name="pResponseText"></param>
        /// <param name="pIsChange">是否转换字符串</param>
        /// <returns></returns>
        public override bool CheckReturn(string pResponseText, bool pIsChange)
        {
            // A plain substring test on the raw response. Any body containing either marker, for
            // example a JSON field value "success", counts as success. pIsChange does not affect
            // the result.
            return pResponseText.Contains("投注成功")||pResponseText.Contains("success");
        }
        public override string GetReturn(string pResponseText)
        {
            // Passes the response through unchanged; no parsing or trimming happens here.
            return pResponseText;
        }

        public override bool CheckBreakConnect(string pHint)
        {
            // Any hint mentioning login (登录) is treated as a lost session, so callers can trigger
            // a new login.
            return pHint.Contains("登录")  ;
        }

        /// <summary>
        /// Replaces any response that CheckReturn accepts with the fixed success text. Otherwise
        /// the raw response goes back to the caller as the hint.
        /// </summary>
        public override string CheckBetsSuccess(string pResponseText)
        {
            if (CheckReturn(pResponseText, false))
            {
                return "投注成功";
            }
            else
                return pResponseText;
        }
        #endregion

        /// <summary>
        /// 单码赔率（平台可选赔率）
        /// </summary>
        /// <param name="pType"></param>
        /// <returns></returns>
        public override string GetPrize(ConfigurationStatus.LotteryType pType, string playName)
        {

            // UpDown lotteries first look for a cached prize keyed by account and lottery type
            // only, with no play name. On a hit, that cached value also becomes Prize.
            if (configurationStatus.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
            {
                var updownPrizeKey = $"{scaccountData.PTID}_{pType}";
                if (PrizeStorage.TryGetValue(updownPrizeKey, out var updownPrize))
                {
                    Prize = updownPrize;
                    return updownPrize;
                }
            }

            // /user/info supplies the account's base prize (mode), and every odds figure below is
            // scaled by it.
            string prizeGroupLine = GetLine()+  "/user/info";
            string response = string.Empty;
            try
            {
                // The cache key combines account, lottery type and play name, so each play's
                // computed odds are fetched and calculated once per account. PrizeStorage.TryAdd
                // keeps the first value stored.
                var prizeKey = $"{scaccountData.PTID}_{pType}_{playName}";
                if (PrizeStorage.TryGetValue(prizeKey, out var storedPrize))
                {
                    return storedPrize;
                }

                if (this.IsPrizeFromApi)
                {
                    // The base prize comes from the account's mode. Prize and Mode change only
                    // when the response code is 200; otherwise they keep their previous values.
                    HttpHelper.GetResponse1(ref response, prizeGroupLine, "POST", string.Empty, GetIndexLine());
                    DzylUserResponse model = JsonConvert.DeserializeObject<DzylUserResponse>(response);
                    if (model.code == 200)
                    {
                        Prize = model.data.mode.ToString();
                        Mode = model.data.mode;
                    }
                }
                else
                {
                    // Without the API, four listed lottery types use a base of 1980 and every
                    // other type uses 1966. Both values feed the /2000 scaling below.
                    if (pType == ConfigurationStatus.LotteryType.WMTWSSC || pType == ConfigurationStatus.LotteryType.JNDSSC || pType == ConfigurationStatus.LotteryType.GEO35 || pType == ConfigurationStatus.LotteryType.SUNDGR5)
                    {
                        Prize = "1980";
                    }
                    else
                    {
                        Prize = "1966";
                    }
                }
                var lotteryID = GetBetsLotteryID(pType);
                var gameId = GetPlayMethodID(pType, playName);
                // An empty id means the play is unmapped, so the rule lookup is skipped and the
                // base class prize is returned.
                if (!string.IsNullOrEmpty(gameId))
                {
                    // The first digit of the rule id names the rule group in the /game/rules
                    // response. For example "1044" reads group "1" and "4011" reads group "4";
                    // GetPlayMethodID keeps this digit consistent with the lottery group.
                    char gid = gameId[0];
                    var rulesline = GetLine() + "/game/rules";
                    HttpHelper.GetResponse1(ref response, rulesline, "POST", string.Empty, GetLine());
                    DzylPrizeResponse responseModel = JsonConvert.DeserializeObject<DzylPrizeResponse>(response);
                    DzylPrize prizeModel = responseModel.data[gid.ToString()];
                    string discount = string.Empty;
                    // AppStatus.SpecialRules can override the platform discount for a given
                    // lottery id and rule id. When no override exists, discount stays empty and
                    // the rule's own discount is used.
                    if (AppStatus.SpecialRules.Count() > 0)
                    {
                        if (AppStatus.SpecialRules.TryGetValue(lotteryID, out var p1))
                            p1.TryGetValue(gameId, out discount);
                    }

                    foreach ( var prizeGroup in prizeModel.groups )
                    {
                        foreach (var team in prizeGroup.teams)
                        {
                            // Rules are matched by comparing the numeric id as text with gameId,
                            // so "1044" matches a rule whose id is 1044.
                            var rule = team.rules.FirstOrDefault(t => t.id.ToString().Equals(gameId));
                            if (rule != null)
                            {
                                // Stores the matched rule in the shared static cache under a lock,
                                // because Pk10HeZhiSumCount reads it from other calls.
                                lock (RuleCache) { RuleCache[gameId] = rule; }
                                // A pipe in peilv means the play has several odds, one per
                                // outcome. Each odds value is paired with the discount at the same
                                // index, so the discount string needs at least as many parts as
                                // peilv.
                                if (rule.peilv.Contains("|"))
                                {
                                    string[] prizeArray = rule.peilv.Split('|');
                                    string[] discountArray = rule.discount.Split('|');
                                    List<string> results = new List<string>();
                                    if (!string.IsNullOrEmpty(discount))
                                    {
                                        discountArray = discount.Split('|');
                                    }
                                    for (int i = 0; i < prizeArray.Length; i++)
                                    {
                                        // Worked example: Prize "1980", peilv part "2" and
                                        // discount part "1" give 1980/2000×2×1 = 1.98.
                                        decimal prizeIndex = decimal.Parse(Prize) / 2000M * decimal.Parse(prizeArray[i]) * decimal.Parse(discountArray[i]);
                                        // Truncates to four decimal places before formatting. For
                                        // example 3.88086 becomes 3.8808, and the "0.000" format
                                        // then rounds it to "3.881".
                                        prizeIndex = Math.Floor(prizeIndex * 10000) / 10000;
                                        results.Add(prizeIndex.ToString("0.000"));
                                    }
                                    // For the older dragon-tiger plays, whose names have no 新, the
                                    // first odds value is duplicated at the front. For example
                                    // [1.98, 1.98, 8.9] becomes [1.98, 1.98, 1.98, 8.9],
                                    // presumably so that positions line up with the outcome order
                                    // the caller expects.
                                    if (playName.Contains("龙虎") && !playName.Contains("新"))
                                    {
                                        results.Insert(0, results[0]);
                                    }
                                    // Multiple odds are returned as one colon-separated string,
                                    // for example "1.980:3.881", and the same string is cached.
                                    string result = string.Join(":", results.ToArray());
                                    PrizeStorage.TryAdd(prizeKey, result);
                                    return result.ToString();
                                }
                                else
                                {
                                    decimal prizeValue2 = decimal.Parse(rule.peilv);
                                    // A missing or unparsable discount leaves discountValue at
                                    // zero. The next check turns zero into 1, so the odds are
                                    // never multiplied to zero.
                                    decimal.TryParse((rule.discount) ?? "1", out decimal discountValue);
                                    if (discountValue == decimal.Zero)
                                    {
                                        discountValue = decimal.One;
                                    }
                                    // A special-rule override replaces the platform discount even
                                    // when the platform value was valid.
                                    if (!string.IsNullOrEmpty(discount))
                                    {
                                        discountValue = decimal.Parse(discount);
                                    }
                                    // Example: Prize "1966", peilv 9.8 and discount 1 give
                                    // 1966/2000×9.8 = 9.6334, which stays 9.6334 after truncation
                                    // to four decimals.
                                    decimal prizeValue = decimal.Parse(Prize) / 2000M * prizeValue2 * discountValue;
                                    prizeValue = Math.Floor(prizeValue * 10000) / 10000;
                                    // The cached copy is formatted to three decimals, while this
                                    // first return uses decimal's default text. So a first call
                                    // can return "9.6334" and later cached calls "9.633".
                                    PrizeStorage.TryAdd(prizeKey,prizeValue.ToString("0.000"));
                                    return prizeValue.ToString();
                                }
                             }
                          }
                        }
                    }
                }
            catch
            {

            }
            // Reached when no rule matches, the play id is empty, or any request, parse or index
            // step throws.
            return base.GetPrize(pType, playName);
        }

        /// <summary>
        /// Reads every currency balance from /user/money and keeps only the entry whose token_id
        /// text equals AppStatus.BalanceType. Any failure, including no matching entry, leaves
        /// BankBalance at its previous value.
        /// </summary>
        public override void GetAccountsMem(ConfigurationStatus.LotteryType pType, ConfigurationStatus.SCAccountData pInfo)
        {
            try
            {
                string url = GetAccountsMemLine(pType);
                string urlRef = GetIndexLine();
                string response = "";
                HttpHelper.GetResponse1(ref response, url, "POST", "", urlRef);
                DzylMoneyResponse responseModel = JsonConvert.DeserializeObject<DzylMoneyResponse>(response);
                DzylMoney model = responseModel.data.FirstOrDefault(t => t.token_id.ToString().Equals(AppStatus.BalanceType));
                scaccountData.BankBalance = model.money;

            }
            catch
            {

            }
        }


        /// <summary>
        /// Fetches /app/base, whose data.tokens holds the currency choices. On any exception the
        /// base class result is returned instead.
        /// </summary>
        public override DzylAppBaseResponse GetBalanceTypeDicDzyl()
        {
            try
            {
                string urlRef = GetIndexLine();
                string response = "";
                string url = GetLine() + "/app/base";
                System.Net.HttpStatusCode httpStatusCode = HttpHelper.GetResponse1(ref response, url, "POST", string.Empty, urlRef);
                return JsonConvert.DeserializeObject<DzylAppBaseResponse>(response);
            }
            catch (Exception)
            {
                return base.GetBalanceTypeDicDzyl();
            }
        }
        /// <summary>
        /// Exposes only the token dictionary from the /app/base response, keyed as the platform
        /// sends it.
        /// </summary>
        public override Dictionary<string, string> GetBalanceTypeDic()
        {
            var data = GetBalanceTypeDicDzyl();
            return data.data.tokens;
        }
        /// <summary>
        /// Logs in with a JSON LoginInput. On success it stores result.data as the Authorization
        /// header value for later requests and sets ExpireTime to now plus TokenExpireTime. If the
        /// platform asks for a verification code, it shows a dialog and posts a second login that
        /// includes the code.
        /// </summary>
        public override bool WebLoginMain(string pID, string pW, ref string pHint)
        {
            string response = string.Empty;
            LoginInput model = new LoginInput
            {
                username = pID,
                password = pW
            };
            if (IsXl)
            {
                string timeResponse = string.Empty;
                // Uses an outside time service so the encrypted key carries server time. The local
                // Unix seconds from the next line are kept whenever the call fails or its body
                // cannot be parsed.
                HttpStatusCode code = HttpHelper.GetResponse1(ref timeResponse, "https://f.m.suning.com/api/ct.do", "GET", string.Empty, "https://f.m.suning.com");
                string timestamp = DateTimeUtility.GetUnixTimeSecs();
                if (code == HttpStatusCode.OK)
                {
                    try
                    {
                        var resp = Newtonsoft.Json.JsonConvert.DeserializeObject<TimeResponse>(timeResponse);
                        if (resp != null)
                        {
                            timestamp = resp.currentTime;
                        }
                    }
                    catch (Exception) { }
                }
                // The plaintext is the app key, a #, then the timestamp, for example
                // "abc#1700000000" in Unix seconds.
                string data = $"{key}#{timestamp}";

                using (var rsa = new RSACryptoServiceProvider())
                {
                    rsa.FromXmlString(publicKey);
                    byte[] plain = Encoding.UTF8.GetBytes(data);
                    // false selects PKCS#1 v1.5 padding, so the ciphertext differs on every call
                    // even for the same plaintext. The Base64 of the ciphertext is sent as key.
                    byte[] cipher = rsa.Encrypt(plain, false);
                    model.key = Convert.ToBase64String(cipher);
                }
            }

            HttpStatusCode httpStatusCode = HttpHelper.GetResponse1(ref response, GetLoginLine(), "POST", model.ToJson(), GetLoginLine());
            // A non-200 HTTP status fails the login before the body is parsed.
            if (!httpStatusCode.Equals(HttpStatusCode.OK))
            {
                pHint = "登录失败";
                return false;
            }

            LoginResponse result;
            try
            {
                result = JsonConvert.DeserializeObject<LoginResponse>(response);
            }
            catch
            {
                pHint = "登录失败";
                WebLog.WebLogAgent.Warn($"登录失败, {model.username} - {response}");
                return false;
            }
            try
            {
                // The two listed AppInfo.Biaoshi values use a stricter check. Success needs code
                // 200, msg exactly "success", and data without the 异地 marker, which means a login
                // from another location.
                if (AppInfo.Biaoshi.Equals("JALDALIX") || AppInfo.Biaoshi.Equals("TORDALIX"))
                {
                    try
                    {
                        // result.data is the token string here. A null data throws from Contains,
                        // and the surrounding catch turns msg into the hint.
                        if (result.code == 200 && result.msg.Equals("success") && !result.data.Contains("异地"))
                        {

                            HttpHelper.BetsTokenKey = "Authorization";
                            HttpHelper.BetsTokenValue = result.data;
                            ExpireTime = DateTime.Now.AddSeconds(TokenExpireTime);
                            return true;
                        }
                        else if (result.msg.Contains("异地登陆") || string.IsNullOrEmpty(result.data.Trim()) 
                           || result.data.Contains("请使用谷歌验证器进行验证！")
                           || result.data.Contains("异地"))
                        {
                            string msg = result.msg;
                            // When data carries the prompt text, it replaces msg as the dialog
                            // message, so the user sees the platform's own instruction.
                            if (result.data.Contains("请使用谷歌验证器进行验证！") 
                                || result.data.Contains("异地"))
                            {
                                msg = result.data;
                            }
                            var pCode = LotteryHelper.ShowInputDialog(msg, "", "", false);
                            // An empty or cancelled dialog ends the login with a hint and sends no
                            // second request.
                            if (string.IsNullOrEmpty(pCode))
                            {
                                pHint = "请输入正确资讯";
                                return false;
                            }
                            //异地登入，需验证谷歌验证码
                            //valid 谷歌验证码
                            model = new LoginInput { username = pID, password = pW, valid = pCode };
                            HttpHelper.GetResponse1(ref response, GetLoginLine(), "POST", model.ToJson(), GetLoginLine());
                            result = JsonConvert.DeserializeObject<LoginResponse>(response);
                            // The retry succeeds on code 200 with any non-empty token, with no
                            // check on msg. On failure, control falls through to use the retry's
                            // msg as the hint.
                            if (result.code == 200 && !string.IsNullOrEmpty(result.data))
                            {
                                //登录会员成功
                                HttpHelper.BetsTokenKey = "Authorization";
                                HttpHelper.BetsTokenValue = result.data;
                                ExpireTime = DateTime.Now.AddSeconds(TokenExpireTime);
                                return true;
                            }
                        }
                        pHint = result.msg;
                    }
                    catch
                    {
                        WebLog.WebLogAgent.Warn($"登录失败, {model.username} - {response}");
                        pHint = result?.msg ?? "登录失败";
                    }
                }
                else
                {
                    // For other Biaoshi values, the verification test runs before the code check.
                    // So a response with code 200 but blank data still opens the code dialog
                    // instead of being accepted.
                    if (result.msg.Contains("异地登陆") || string.IsNullOrEmpty(result.data.Trim()) 
                        || result.data.Contains("请使用谷歌验证器进行验证！")
                        )
                    {
                        string msg = result.msg;
                        if (result.data.Contains("请使用谷歌验证器进行验证！"))
                        {
                            msg = result.data;
                        }
                        var pCode = LotteryHelper.ShowInputDialog(msg, "", "", false);
                        if (string.IsNullOrEmpty(pCode))
                        {
                            pHint = "请输入正确资讯";
                            return false;
                        }
                        //异地登入，需验证谷歌验证码
                        //valid 谷歌验证码
                        model = new LoginInput { username = pID, password = pW, valid = pCode };
                        HttpHelper.GetResponse1(ref response, GetLoginLine(), "POST", model.ToJson(), GetLoginLine());
                        result = JsonConvert.DeserializeObject<LoginResponse>(response);
                        if (result.code == 200 && !string.IsNullOrEmpty(result.data))
                        {
                            //登录会员成功
                            HttpHelper.BetsTokenKey = "Authorization";
                            HttpHelper.BetsTokenValue = result.data;
                            ExpireTime = DateTime.Now.AddSeconds(TokenExpireTime);
                            return true;
                        }
                    }
                    else if (result.code == 200)
                    {
                        HttpHelper.BetsTokenKey = "Authorization";
                        HttpHelper.BetsTokenValue = result.data;
                        ExpireTime = DateTime.Now.AddSeconds(TokenExpireTime);
                        return true;
                    }
                    pHint = result.msg;
                }
            }
            catch
            {
                // Any exception from the code above, such as a null msg or data or a bad retry
                // body, is logged with the raw response. The hint then falls back to msg or the
                // generic failure text.
                WebLog.WebLogAgent.Warn($"登录失败, {model.username} - {response}");
                pHint = result?.msg ?? "登录失败";
            }
            return false;
        }

        /// <summary>
        /// 10800 seconds, which is three hours after each successful login before DoRefreshToken
        /// logs in again.
        /// </summary>
        private static int TokenExpireTime { get; set; } = 10800;

        /// <summary>
        /// Subclasses can return false to turn off automatic re-login entirely.
        /// </summary>
        protected virtual bool IsDoRefreshToken { get; } = true;

        /// <summary>
        /// Runs a full login again with the stored account ID and password once the shared
        /// ExpireTime has passed. Failure does not throw: a returned false and an exception both
        /// add an error entry to AppStatus and write an error log, leaving the old token in place.
        /// </summary>
        public override void DoRefreshToken()
        {
            if (!IsDoRefreshToken)
            {
                return;
            }
            // Before the expiry, the call returns at once, so it can run on every cycle cheaply.
            if (DateTime.Now < ExpireTime)
            {
                return;
            }
            try
            {
                string pHint = string.Empty;

                var success = this.WebLoginMain(scaccountData.PTID, scaccountData.PTPW, ref pHint);
                if (!success)
                {
                    AppStatus.AddErrorMessage(new Models.ExecutionHistory
                    {
                        Type = "登入展延失败",
                        Message = $"无法自动重新登入({pHint})",
                    });
                    WebLog.WebLogAgent.Error($"无法自动重新登入({pHint})");
                }
            }
            catch (Exception ex)
            {
                AppStatus.AddErrorMessage(new Models.ExecutionHistory
                {
                    Type = "登入展延失败",
                    Message = $"无法自动重新登入({ex.Message})",
                });
                WebLog.WebLogAgent.Error($"无法自动重新登入({ex.Message}) {ex.StackTrace}");
            }
        }



        #region 下注


        /// <summary>
        /// 下注
        /// </summary>
        /// <param name="plan"></param>
        /// <param name="pHint"></param>
        /// <returns></returns>
        public override bool BetsMain(ConfigurationStatus.SCPlan plan, ref string pHint)
        {
            // Wraps the single plan so both overloads send through the same batched request.
            List<ConfigurationStatus.SCPlan> planList = new List<ConfigurationStatus.SCPlan>
            {
                plan
            };
            return BetsMain(planList, ref pHint);
        }


        /// <summary>
        /// Builds one DzylAddBet holding a bet line for every play and number group in every
        /// non-simulated plan, then posts it. Returns true only for response code 200, or when
        /// nothing was left to bet. Exceptions are logged and returned as false, with the exception
        /// message as the hint.
        /// </summary>
        public override bool BetsMain(List<ConfigurationStatus.SCPlan> planList, ref string pHint)
        {
            // An empty list sends nothing and reports failure.
            if (planList?.Count == 0)
            {
                return false;
            }
            try
            {
                //post
                ConfigurationStatus.SCPlan plan = planList[0];
                // The bet URL comes from the first plan. The game id and period sent below come
                // from the last plan the loop processes.
                string postLine = GetBetsLine(plan.Type);
                string response = "";
                ConfigurationStatus.LotteryType lotteryType = ConfigurationStatus.LotteryType.A65FC;// 预默值 未知玩法
                string LotteryID = string.Empty;
                string expect = string.Empty;

                List<DzylBetNumber> betsArray = new List<DzylBetNumber>();

                foreach (var item in planList)
                {
                    // Simulated bets (IsMNBets) are left out of the request entirely.
                    if (item.IsMNBets)
                        continue;
                    // PlayBetData is nested: play name → game key → number list. Each inner entry
                    // becomes its own bet line.
                    var mg = item.PlayBetData;
                        foreach (string play in mg.Keys)
                        {
                            Dictionary<string, List<string>> betData = mg[play];
                            foreach (string gameData in betData.Keys)
                            {
                                if (item.ShouldSkipBet(gameData, true))
                                    continue;
                                List<string> numberList = item.GetPTNumberList(betData[gameData]);
                                // times is the bet multiple for this game key and zhushu the
                                // number of bet combinations for the chosen numbers, both computed
                                // by the plan and LotteryHelper.
                                int times = Convert.ToInt32(item.AutoTimes(gameData));
                                int zhushu = LotteryHelper.GetBetsCodeCount(item.GetPTNumberList(betData[gameData]), item.Play, item.RXWZ);
                                // The unit price is kept to nine decimals so that currency
                                // conversion does not lose precision.
                                decimal danWeiJe = decimal.Round((decimal)item.Money,9);
                                // Converts the unit price into the selected balance currency. With
                                // BalanceType "15", the price is divided by rate "15" only when
                                // the settle type is "1". With BalanceType "11", it is divided by
                                // rate "11", and multiplied back by rate "15" when the settle type
                                // is "15".
                                if (AppStatus.BalanceType.Equals("15"))
                                {
                                    if (AppStatus.SettleCurrencyType.Equals("1"))
                                    {
                                        danWeiJe = decimal.Round(danWeiJe / AppStatus.CurrencyExchangeRate["15"],9);
                                    }
                                }
                                else if (AppStatus.BalanceType.Equals("11")) 
                                {
                                    // Example: Money 2 and rate "11" of 4 give a unit price of
                                    // 0.5. With settle type "15" and rate "15" of 3, it becomes
                                    // 1.5.
                                    danWeiJe = decimal.Round(danWeiJe / AppStatus.CurrencyExchangeRate["11"],9);
                                    if (AppStatus.SettleCurrencyType.Equals("15"))
                                    {
                                        danWeiJe *= AppStatus.CurrencyExchangeRate["15"];
                                        danWeiJe = decimal.Round(danWeiJe,9);
                                    }
                                }
                                // Total for one line. For example, 3 times × 0.5 unit price × 10
                                // combinations = 15.
                                decimal betmoney = times * danWeiJe * zhushu;
                                string p_hori_lv = GetNumberList1(numberList, item.Play);
                                int rxwzCount = item.RXWZ?.Count ?? 0;
                                if (rxwzCount > 0)
                                {
                                    // Plays that pick their own positions prefix the numbers with
                                    // the position names and a pipe, for example "万百|..." before
                                    // the number text.
                                    string rxwzStr = GetRXWZString(item.RXWZ);
                                    p_hori_lv = rxwzStr + "|" + p_hori_lv;
                                }
                                var dataModel = new DzylBetNumber();
                                
                                // The IsXl variant uses XlzyBetNumber, which also carries the
                                // account's Mode read in GetPrize. The other variant sends no
                                // mode.
                                if (IsXl)
                                {
                                    dataModel = new XlzyBetNumber
                                    {
                                        rule_id = int.Parse(GetPlayMethodID(item.Type, item.Play)),
                                        bet_no = item.CurrentExpect,
                                        bet_number = p_hori_lv,
                                        money_unit = danWeiJe,
                                        zhushu = zhushu,
                                        multiple = times,
                                        money = betmoney,
                                        mode = this.Mode
                                    };
                                }
                                else
                                {
                                    dataModel = new DzylBetNumber
                                    {
                                        rule_id = int.Parse(GetPlayMethodID(item.Type, item.Play)),
                                        bet_no = item.CurrentExpect,
                                        bet_number = p_hori_lv,
                                        money_unit = danWeiJe,
                                        zhushu = zhushu,
                                        multiple = times,
                                        money = betmoney,
                                    };
                                }
                               
                                betsArray.Add(dataModel);
                            }
                        }

                        // These values are overwritten for each non-simulated plan, even when all
                        // of its game keys were skipped. The request therefore uses the last such
                        // plan's type, game id and period.
                        lotteryType = item.Type;
                        LotteryID = GetBetsLotteryID(item.Type);
                        expect = item.CurrentExpect;
                    
                }
                // When every line was skipped, the call reports success without sending a request.
                if (betsArray.Count == 0)
                {
                    pHint = "投注成功";
                    return true;
                }
                var addBet = new DzylAddBet
                {
                    bet_no = expect,
                    game_id = int.Parse(LotteryID),
                    bet_numbers = betsArray,
                    source = 1,
                };
                // The currency token is sent only when a balance type is selected. A non-numeric
                // value throws and fails the bet.
                if(!string.IsNullOrEmpty(AppStatus.BalanceType))
                {
                    addBet.token_id = int.Parse(AppStatus.BalanceType);
                }

                // The request uses the bet timeout. The extra arguments pass settings to
                // HttpHelper.GetResponse1, whose meaning is defined there.
                HttpHelper.GetResponse1(ref response, postLine, "POST", addBet.ToJson(), postLine, betsTimeout, "UTF-8", true, "", true);
                DzylAddBetResponse result = JsonConvert.DeserializeObject<DzylAddBetResponse>(response);
                bool flag = result?.code == 200;
                // A 401 response triggers a new login through AgainLoginMain. This call still
                // returns false.
                if (result?.code == 401)
                {
                    AgainLoginMain(lotteryType, response);
                }
                // The platform's data text, or msg when data is null, becomes the caller's hint on
                // both success and failure.
                pHint = result?.data ?? result?.msg;
                return flag;
            }
            catch (Exception ex)
            {
                LogHelper.WriteError(ex.ToString(), "");
                WebLog.WebLogAgent.Error($"投注报错: {ex.Message} {ex.StackTrace}");
                pHint = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Turns zero-based position indexes into position names. Each index is shifted to 1..5,
        /// the list is joined by LotteryHelper.JoinIntList, and each digit is then replaced with 万,
        /// 千, 百, 十 or 个. For example [0, 2] becomes 1 and 3, which become 万 and 百 joined by
        /// JoinIntList's separator. A null list yields an empty string.
        /// </summary>
        public override string GetRXWZString(List<int> pRXWZ)
        {
            string pBetsPosition = "";
            if (pRXWZ != null)
            {
                List<int> rxwz = new List<int>();
                for (int j = 0; j < pRXWZ.Count; j++)
                {
                    rxwz.Add(pRXWZ[j] + 1);
                }
                pBetsPosition = LotteryHelper.JoinIntList(rxwz);
            }
            Dictionary<string, string> dic = new Dictionary<string, string>()
            { { "1","万" },{"2","千" },{"3","百" },{"4","十" },{ "5","个" } };
            foreach (KeyValuePair<string, string> kv in dic)
            {
                pBetsPosition = pBetsPosition.Replace(kv.Key, kv.Value);
            }
            return pBetsPosition;
        }

        // ===== PK10 和值(和) 服务端 zhushu_maybe 查表 =====
        public static readonly Dictionary<string, DzylPrizeRule> RuleCache = new Dictionary<string, DzylPrizeRule>();

        /// <summary>
        /// Looks up how many combinations one PK10 sum value covers, using the cached rule's
        /// zhushu_maybe list. The first value in numbers is the smallest sum, so the index is sum −
        /// smallest. Example: numbers "3|19", zhushu_maybe "2|2|4|…" and sum "5" give index 2 and
        /// result 4.
        /// </summary>
        public int Pk10HeZhiSumCount(string playName, string sumText)
        {
            try
            {
                string playId = GetPlayMethodID(configurationStatus.Lottery.Type, playName);
                DzylPrizeRule rule;
                lock (RuleCache) { if (!RuleCache.TryGetValue(playId ?? "", out rule)) rule = null; }
                // Without a cached rule or a pipe-separated zhushu_maybe list, each sum counts as
                // one combination. The same fallback of 1 applies to out-of-range sums and to any
                // parse error.
                if (rule == null || string.IsNullOrEmpty(rule.zhushu_maybe) || !rule.zhushu_maybe.Contains("|")) return 1;
                var maybeArr = rule.zhushu_maybe.Split('|');
                int relative = int.Parse((rule.numbers ?? "0|0").Split('|')[0]);
                int idx = int.Parse(sumText.Trim()) - relative;
                if (idx < 0 || idx >= maybeArr.Length) return 1;
                // Never returns less than 1, so a zero entry still counts as one bet.
                return Math.Max(1, int.Parse(maybeArr[idx]));
            }
            catch { return 1; }
        }

        /// <summary>
        /// Counts the individual numbers across all entries, splitting on spaces and commas. Empty
        /// entries and "*" placeholders are skipped. Example: ["1 2", "*", "3,4"] gives 4.
        /// </summary>
        public int Pk10HeZhiCount(string playName, List<string> codes)
        {
            int total = 0;
            foreach (string code in codes)
            {
                if (string.IsNullOrEmpty(code) || code.Trim() == "*") continue;
                foreach (var t in code.Trim().Split(new[] { ' ', ',' })) if (!string.IsNullOrEmpty(t)) total++;
            }
            return total;
        }

        /// <summary>
        /// Formats the chosen numbers as the bet_number text the platform expects. The format
        /// depends first on the configured lottery group, then on the play name, and the first
        /// matching name test wins, so the order of the checks decides the format.
        /// </summary>
        public override string GetNumberList1(List<string> pNumberList, string playName, List<int> pRXWZ = null)
        {
            string result = "";
            if (configurationStatus.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC)
            {
                // For compound plays, the per-position lists are joined and "*" placeholders for
                // unused positions are dropped.
                if (LotteryHelper.IsCompoundPlay(playName))
                {
                    List<string> list = new List<string>();
                    for (int i = 0; i < pNumberList.Count; i++)
                    {
                        string text2 = pNumberList[i];
                        list.Add(text2);
                    }
                    result = LotteryHelper.JoinList(list);
                    result = result.Replace("*", "");
                    return result;
                }
                if (playName.Contains("不定位") || playName.Contains("一帆风顺") || playName.Contains("好事成双"))
                {
                    result = LotteryHelper.JoinUnpositionedNumbers(pNumberList);
                    return result;
                }
                // These group plays send their numbers separated by commas. The group-24/120/6
                // plays just below send them concatenated with no separator.
                if (playName.EndsWith("组选4") || playName.EndsWith("组选12") || playName.EndsWith("组选60"))
                {
                    result = string.Join(",", pNumberList.ToArray());
                    return result;
                }
                if (playName.EndsWith("组选24") || playName.EndsWith("组选120") || playName.EndsWith("组选6"))
                {
                    result = string.Join("", pNumberList.ToArray());
                    return result;
                }
                // Uses only the first entry and turns its dashes into commas, for example "大-单"
                // into "大,单".
                if (playName.Contains("二大小单双"))
                {
                    result = pNumberList.FirstOrDefault();
                    result = result.Replace("-", ",");
                    return result;
                }
                if (LotteryHelper.IsJoinedPlay(playName))
                {
                    result = LotteryHelper.JoinList(pNumberList);
                    return result;
                }
                if (playName.Contains("定位胆"))
                {
                    // The full five-position variant keeps one field per position. Spaces inside
                    // each position are removed and positions are separated by commas, for example
                    // ["1 2", "", "3", "", ""] becomes "12,,3,,".
                    if (playName.Equals("定位胆定位胆"))
                    {
                        result = string.Join(",", pNumberList.Select(t => string.Join("", t.Split(' '))).ToArray());
                        return result;
                    }
                    // A single-position variant puts its numbers into one of five comma-separated
                    // slots. For example 百位 with ["1", "3"] gives ",,13,,".
                    if (playName.Contains("万位"))
                    {
                        result = string.Join("", pNumberList.ToArray()) + ",,,,";
                        return result;
                    }
                    if (playName.Contains("千位"))
                    {
                        result = "," + string.Join("", pNumberList.ToArray()) + ",,,";
                        return result;
                    }
                    if (playName.Contains("百位"))
                    {
                        result = ",," + string.Join("", pNumberList.ToArray()) + ",,";
                        return result;
                    }
                    if (playName.Contains("十位"))
                    {
                        result = ",,," + string.Join("", pNumberList.ToArray()) + ",";
                        return result;
                    }
                    if (playName.Contains("个位"))
                    {
                        result = ",,,," + string.Join("", pNumberList.ToArray());
                        return result;
                    }
                    return result;
                }
                else if (playName.Contains("组选和值") || playName.Contains("直选和值"))
                {
                    result = string.Join("", pNumberList.Select(x => x.PadLeft(2, '0')).ToArray());
                    return result;
                }
                if (playName.Contains("组三") || playName.Contains("组六") || playName.Contains("组选复式"))
                {
                    result = string.Join("", pNumberList.ToArray());
                    return result;
                }
                result = LotteryHelper.JoinList(pNumberList);
                return result;
            }
            else if (configurationStatus.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
            {
                // After any 11X5 branch, every space is removed from the result at the end.
                if (LotteryHelper.IsSinglePlay(playName))
                {
                    result = LotteryHelper.JoinList(pNumberList);
                }
                else
                {
                    // As in the SSC version, each position's space-separated numbers are
                    // concatenated and positions are separated by commas.
                    if (playName.Contains("定位胆定位胆"))
                    {
                        List<string> list2 = new List<string>();
                        pNumberList.ForEach(delegate (string t)
                        {
                            string[] array = t.Split(new char[]
                            {
                            ' '
                            });
                            list2.Add(string.Join("", array));
                        });
                        result = string.Join(",", list2.ToArray());
                        return result;
                    }
                    if (playName.Contains("定位胆"))
                    {
                        // The Chinese ordinal in the play name picks the slot, for example a name
                        // with 三 and ["01", "05"] gives ",,0105,,". A name with none of 一 to 五
                        // leaves the format empty, so the result is empty.
                        string format = "";
                        if (playName.Contains("一"))
                        {
                            format = "[bet],,,,";
                        }
                        else if (playName.Contains("二"))
                        {
                            format = ",[bet],,,";
                        }
                        else if (playName.Contains("三"))
                        {
                            format = ",,[bet],,";
                        }
                        else if (playName.Contains("四"))
                        {
                            format = ",,,[bet],";
                        }
                        else if (playName.Contains("五"))
                        {
                            format = ",,,,[bet]";
                        }
                        result = string.Join("", pNumberList.ToArray());
                        result = format.Replace("[bet]", result);
                    }
                    else if (LotteryHelper.IsCompoundPlay(playName))
                    {
                        result = LotteryHelper.JoinList(pNumberList, " ");
                    }
                }
                result = result.Replace(" ", "");
                return result;
            }
            else if (configurationStatus.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                if (LotteryHelper.IsSinglePlay(playName))
                {
                    result = LotteryHelper.JoinList(pNumberList);
                    result = result.Replace(" ", "");
                    return result;
                }
                if (LotteryHelper.IsCompoundPlay(playName))
                {
                    result = LotteryHelper.JoinList(pNumberList);
                    result = result.Replace("*", "");
                    result = result.Replace(" ", "");
                    return result;
                }
                // Sum plays pad each value to two digits and concatenate them with no separator.
                if (LotteryHelper.IsSumPlay(playName))
                {
                    List<string> newNumberList =new List<string>();
                    pNumberList.ForEach(delegate (string t)
                    {
                        newNumberList.Add(t.PadLeft(2, '0'));
                    }
                    );

                    result =string.Join("", newNumberList.ToArray());
                    result = result.Replace(" ", "");
                    return result;
                }
                int num = -1;
                // The target position is 0 for 冠军 and 1 for 亚军; otherwise it comes from
                // LotteryHelper.GetRankPosition minus one. Every other slot holds "*", and those
                // placeholders are stripped after joining.
                num = ((!playName.Contains("冠军")) ? (playName.Contains("亚军") ? 1 : (LotteryHelper.GetRankPosition(playName) - 1)) : 0);
                List<string> list2 = new List<string>();
                // The champion-only play uses a single slot. Every other positional PK10 play lays
                // out ten slots.
                int num2 = (playName == "猜冠军猜冠军") ? 1 : 10;
                for (int j = 0; j < num2; j++)
                {
                    string item = "*";
                    if (j == num)
                    {
                        item = LotteryHelper.JoinList(pNumberList, " ");
                    }
                    list2.Add(item);
                }
                result = LotteryHelper.JoinList(list2);
                result = result.Replace("*", "");
                result = result.Replace(" ", "");
                return result;
            }
            else if (configurationStatus.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
            {
                string[] array = pNumberList.ToArray();
                if (playName.Contains("和值"))
                {
                    // Sum plays pad each value to two digits before concatenating.
                    array = array.Select(t => t.PadLeft(2, '0')).ToArray();
                }
                else if (playName.Contains("三连号"))
                {
                    // The consecutive-triple play always sends the same fixed set of triples,
                    // whatever numbers were chosen.
                    result = "123,234,345,456";
                    return result;
                }
                result = string.Join("", array);
                // After concatenation, dashes become commas.
                result = result.Replace("-", ",");
                return result;
            }
            else
            {
                if (configurationStatus.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
                {
                    // Up/down bets send "1" if any entry contains 涨 and otherwise "0" if any
                    // contains 跌. Other values, and every lottery group not handled above, give an
                    // empty string.
                    if (pNumberList.Exists(t => t.Contains("涨")))
                    {
                        result = "1";
                    }
                    else if (pNumberList.Exists(t => t.Contains("跌")))
                    {
                        result = "0";
                    }
                }
                return result;
            }
        }


        /// <summary>
        /// Maps a play name to the platform's numeric rule id for the configured lottery group. The
        /// first digit follows the group: 1 for SSC, 3 for 11X5, 4 for PK10, 5 for 3D, and "0" for
        /// UpDown. GetPrize uses that digit to pick the rule group. Names not listed give an empty
        /// id.
        /// </summary>
        public override string GetPlayMethodID(ConfigurationStatus.LotteryType pType, string playName)
        {
            string result = "";
            if (configurationStatus.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC)
            {
                switch (playName)
                {
                    case "前三直选单式":
                        result = "1015";
                        break;
                    case "前三直选复式":
                        result = "1014";
                        break;
                    case "前三组三复式":
                        result = "1019";
                        break;
                    case "前三组六复式":
                        result = "1020";
                        break;
                    case "前三混合组选":
                        result = "1023";
                        break;
                    case "后三直选单式":
                        result = "1001";
                        break;
                    case "后三直选复式":
                        result = "1000";
                        break;
                    case "后三组三复式":
                        result = "1005";
                        break;
                    case "后三组六复式":
                        result = "1006";
                        break;
                    case "后三混合组选":
                        result = "1009";
                        break;
                    case "中三直选单式":
                        result = "1093";
                        break;
                    case "中三直选复式":
                        result = "1092";
                        break;
                    case "中三组三复式":
                        result = "1097";
                        break;
                    case "中三组六复式":
                        result = "1098";
                        break;
                    case "中三混合组选":
                        result = "1101";
                        break;
                    case "前二直选单式":
                        result = "1029";
                        break;
                    case "前二直选复式":
                        result = "1028";
                        break;
                    case "前二组选单式":
                        result = "1037";
                        break;
                    case "前二组选复式":
                        result = "1036";
                        break;
                    case "后二直选单式":
                        result = "1033";
                        break;
                    case "后二直选复式":
                        result = "1032";
                        break;
                    case "后二组选单式":
                        result = "1041";
                        break;
                    case "后二组选复式":
                        result = "1040";
                        break;
                    case "后四直选单式":
                        result = "1065";
                        break;
                    case "后四直选复式":
                        result = "1064";
                        break;
                    case "后四组选24":
                        result = "1067";
                        break;
                    case "五星直选单式":
                        result = "1078";
                        break;
                    case "五星直选复式":
                        result = "1077";
                        break;
                    case "五星组选120":
                        result = "1080";
                        break;
                    case "任三直选单式":
                        result = "1056";
                        break;
                    case "任三直选复式":
                        result = "1055";
                        break;
                    case "任三组三复式":
                        result = "1058";
                        break;
                    case "任三组三单式":
                        result = "1059";
                        break;
                    case "任三组六复式":
                        result = "1060";
                        break;
                    case "任三组六单式":
                        result = "1061";
                        break;
                    case "任二直选单式":
                        result = "1050";
                        break;
                    case "任二直选复式":
                        result = "1049";
                        break;
                    case "任二组选单式":
                        result = "1053";
                        break;
                    case "任二组选复式":
                        result = "1052";
                        break;
                    case "任四直选单式":
                        result = "1075";
                        break;
                    case "任四直选复式":
                        result = "1076";
                        break;
                    case "任三混合组选":
                        result = "1062";
                        break;
                    case "前三组选包胆":
                        result = "1022";
                        break;
                    case "中三组选包胆":
                        result = "1100";
                        break;
                    case "后三组选包胆":
                        result = "1008";
                        break;
                    case "前二组选包胆":
                        result = "1039";
                        break;
                    case "后二组选包胆":
                        result = "1043";
                        break;
                    case "趣味一帆风顺":
                        result = "1088";
                        break;
                    case "趣味好事成双":
                        result = "1089";
                        break;
                    case "大小单双前二大小单双":
                        result = "1047";
                        break;
                    case "大小单双后二大小单双":
                        result = "1045";
                        break;
                    case "任二直选和值":
                        result = "1051";
                        break;
                    case "任三直选和值":
                        result = "1057";
                        break;
                    case "任二组选和值":
                        result = "1054";
                        break;
                    case "任三组选和值":
                        result = "1063";
                        break;
                    case "后四组选4":
                        result = "1070";
                        break;
                    case "后四组选6":
                        result = "1069";
                        break;
                    case "后四组选12":
                        result = "1068";
                        break;
                    case "任四组选6":
                        result = "1072";
                        break;
                    case "任四组选12":
                        result = "1073";
                        break;
                    case "任四组选24":
                        result = "1074";
                        break;
                    case "五星组选60":
                        result = "1081";
                        break;
                    default:
                        // Every SSC single-position play shares one rule id. The position is
                        // carried in the number text built by GetNumberList1.
                        if (playName.Contains("定位胆"))
                        {
                            result = "1044";
                        }
                        else
                        {
                            // Dragon-tiger and unpositioned plays go through a second lookup. The
                            // newer 新龙虎 variants have their own ids, separate from the older 龙虎
                            // ones.
                            switch (playName)
                            {
                                case "新龙虎万千":
                                    result = "1146";
                                    break;
                                case "新龙虎万百":
                                    result = "1147";
                                    break;
                                case "新龙虎万十":
                                    result = "1148";
                                    break;
                                case "新龙虎万个":
                                    result = "1149";
                                    break;
                                case "新龙虎千百":
                                    result = "1150";
                                    break;
                                case "新龙虎千十":
                                    result = "1151";
                                    break;
                                case "新龙虎千个":
                                    result = "1152";
                                    break;
                                case "新龙虎百十":
                                    result = "1153";
                                    break;
                                case "新龙虎百个":
                                    result = "1154";
                                    break;
                                case "新龙虎十个":
                                    result = "1155";
                                    break;
                                case "龙虎万千":
                                    result = "1104";
                                    break;
                                case "龙虎万百":
                                    result = "1105";
                                    break;
                                case "龙虎万十":
                                    result = "1106";
                                    break;
                                case "龙虎万个":
                                    result = "1107";
                                    break;
                                case "龙虎千百":
                                    result = "1108";
                                    break;
                                case "龙虎千十":
                                    result = "1109";
                                    break;
                                case "龙虎千个":
                                    result = "1110";
                                    break;
                                case "龙虎百十":
                                    result = "1111";
                                    break;
                                case "龙虎百个":
                                    result = "1112";
                                    break;
                                case "龙虎十个":
                                    result = "1113";
                                    break;
                                case "不定位后三一码":
                                    result = "1114";
                                    break;
                                case "不定位后三二码":
                                    result = "1115";
                                    break;
                                case "不定位前三一码":
                                    result = "1116";
                                    break;
                                case "不定位前三二码":
                                    result = "1117";
                                    break;
                                case "不定位中三一码":
                                    result = "1118";
                                    break;
                                case "不定位中三二码":
                                    result = "1119";
                                    break;
                                case "不定位后四一码":
                                    result = "1122";
                                    break;
                                case "不定位后四二码":
                                    result = "1123";
                                    break;
                                case "不定位前四一码":
                                    result = "1120";
                                    break;
                                case "不定位前四二码":
                                    result = "1121";
                                    break;
                                case "不定位五星一码":
                                    result = "1124";
                                    break;
                                case "不定位五星二码":
                                    result = "1125";
                                    break;
                                case "不定位五星三码":
                                    result = "1126";
                                    break;
                            }
                        }
                        break;
                }
            }
            else if (configurationStatus.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
            {
                switch (playName)
                {
                    case "前三直选单式":
                        result = "3001";
                        break;
                    case "前二直选单式":
                        result = "3006";
                        break;
                    case "任选复式一中一":
                        result = "3014";
                        break;
                    case "任选复式二中二":
                        result = "3015";
                        break;
                    case "任选复式三中三":
                        result = "3016";
                        break;
                    case "任选复式四中四":
                        result = "3017";
                        break;
                    case "任选复式五中五":
                        result = "3018";
                        break;
                    case "任选单式一中一":
                        result = "3022";
                        break;
                    case "任选单式二中二":
                        result = "3023";
                        break;
                    case "任选单式三中三":
                        result = "3024";
                        break;
                    case "任选单式四中四":
                        result = "3025";
                        break;
                    case "任选单式五中五":
                        result = "3026";
                        break;
                    default:
                        // All 11X5 single-position plays share one id, and any other unlisted name
                        // gives an empty id.
                        if (playName.Contains("定位胆"))
                        {
                            result = "3011";
                        }
                        else
                        {
                            result = "";
                        }
                        break;
                }
            }
            else if (configurationStatus.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                switch (playName)
                {
                    case "猜前三单式":
                        result = "4004";
                        break;
                    case "猜前三复式":
                        result = "4003";
                        break;
                    case "猜前二单式":
                        result = "4002";
                        break;
                    case "猜前二复式":
                        result = "4001";
                        break;
                    case "猜前四单式":
                        result = "4006";
                        break;
                    case "猜前四复式":
                        result = "4005";
                        break;
                    case "猜前五单式":
                        result = "4008";
                        break;
                    case "猜前五复式":
                        result = "4007";
                        break;
                    case "猜冠军猜冠军":
                        result = "4000";
                        break;
                    case "猜前二和值":
                        result = "4033";
                        break;
                    case "猜前三和值":
                        result = "4036";
                        break;
                    default:
                        // All PK10 positional plays share one id. The rank position is encoded in
                        // the slots built by GetNumberList1.
                        if (playName.Contains("定位胆"))
                        {
                            result = "4011";
                        }
                        else
                        {
                            result = "";
                        }
                        break;
                }
            }
            else if (configurationStatus.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
            {
                switch (playName)
                {
                    case "和值和值":
                        result = "5000";
                        break;
                    case "三同号单选三同号单选":
                        result = "5004";
                        break;
                    case "三不同号标准":
                        result = "5005";
                        break;
                    case "三不同号单式":
                        result = "5006";
                        break;
                    case "三连号通选三连号通选":
                        result = "5007";
                        break;
                    case "二同号复选二同号复选":
                        result = "5002";
                        break;
                    case "二同号单选复式":
                        result = "5001";
                        break;
                    case "二不同号标准":
                        result = "5003";
                        break;
                    case "单号复选单号复选":
                        result = "5008";
                        break;
                    default:
                        result = "";
                        break;
                }
            }
            else if (configurationStatus.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
            {
                // Every up/down play uses rule id "0", which GetPrize also reads as rule group
                // "0".
                result = "0";
            }
            result = ReplaceMethodId(configurationStatus.Lottery.ID, result);
            return result;
        }

        /// <summary>
        /// Returns methodId as passed in; lotteryName and the local list do not change the result.
        /// </summary>
        private string ReplaceMethodId(string lotteryName, string methodId)
        {
            List<string> sscNameList = new List<string> { "ETHLFFC", "ETHL3FC", "TRXFFC", "TRX3FC", "BALFC" };
            string str = methodId;
            return str;
        }



        /// <summary>
        /// Looks up the platform's game id from the account configuration by the enum's name. When
        /// no mapping exists, TryGetValue leaves sLotteryID null and that null is returned.
        /// </summary>
        public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType)
        {
            string sLotteryID;
            if (scaccountData.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out sLotteryID))
            {
                return sLotteryID;
            }
            return sLotteryID;
        }


        #endregion

        /// <summary>
        /// 模式：赔率 = (单价 / 2000) * 赔率键值
        /// </summary>
        public int Mode { get; set; } = 0;

        /// <summary>
        /// When true, login adds the RSA-encrypted key field and each bet line is sent as
        /// XlzyBetNumber with Mode.
        /// </summary>
        protected virtual bool IsXl { get; } = false;
    }
}
