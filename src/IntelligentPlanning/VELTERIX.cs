/*
 * Adapts the shared PTBase betting flow to a platform whose HTTP API sends and receives JSON
 * through V6Helper.EncodeData and V6Helper.DecodeResult. WebLoginMain first probes the site-info
 * endpoint to decide whether V6Helper works in encrypted mode, then posts the credentials with any
 * pending captcha result and, when asked, a Google code. It stores the bearer token, its expiry
 * and the refresh token, and DoRefreshToken renews them once that expiry passes. GetPrize computes
 * and caches odds and fills SoloDic, and BetsMain uses it, GetPlayMethodID, GetNumberList1 and
 * GetBetsLotteryID to build one bet request.
 */
using Models.VELTERIX;
using Utility;

using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    /// <summary>
    /// The token expiry, refresh token, SoloDic and V6LotteryMapping are static, so they are shared
    /// by every instance. A login, refresh or GetPrize call made through one instance therefore
    /// changes what every other instance sees.
    /// </summary>
    public class VELTERIX : PTBase
    {
        public V8.V8CaptchaReturn v8CaptchaReturn = null;

        // 平台以回應期號入帳而與送單期號不同時(送 ..637 但入帳 ..638),
        // 這裡會被回應期號覆寫。
        public string LastAdoptedPeriods = null;

        /// <summary>
        /// Sent as auto_type in every request BetsMain builds. It is virtual, so a subclass can
        /// send another value and keep the rest of the betting flow.
        /// </summary>
        public virtual string AutoType
        {
            get { return "v6"; }
        }

        /// <summary>
        /// Local time after which DoRefreshToken contacts the server. Each successful login or
        /// refresh sets it to now plus TokenExpireTime. Before any login it holds DateTime's
        /// default minimum value, so a refresh attempted first goes straight to the network.
        /// </summary>
        static DateTime ExpireTime { get; set; }

        /// <summary>
        /// The lifetime is a fixed number of seconds kept here; it is not read from the login or
        /// refresh response.
        /// </summary>
        static int TokenExpireTime { get; set; } = 10800; // 60秒 * 60分 * 3小時

        /// <summary>
        /// Refresh token from the most recent successful login or refresh. DoRefreshToken sends it
        /// and replaces it with the one the server returns.
        /// </summary>
        static string RefreshToken { get; set; }

        /// <summary>
        /// Keyed by the same PTID_type_play string that GetPrize uses for PrizeStorage, with the
        /// rule's solo_bets count as the value. GetPrize writes it only when it finds the play's
        /// rule, and BetsMain reads it to set the solo flag on each bet.
        /// </summary>
        static Dictionary<string, int> SoloDic = new Dictionary<string, int>();


        /// <summary>
        /// Translates local lottery names into the names used in the platform's game list, so
        /// GetBetsLotteryID can look them up in V6LotteryMapping. The getter builds a new
        /// dictionary on every access.
        /// </summary>
        static Dictionary<string, string> LotteryNameMapping
        {
            get
            {
                return new Dictionary<string, string>()
                {
                    { "波场极速彩00区块", "哈希极速彩" },
                    { "波场1分彩00区块", "哈希一分彩" },
                    { "波场3分彩00区块", "哈希三分彩" },
                    { "波场5分彩00区块", "哈希五分彩" },

                    { "波场极速彩03开奖", "波场极速彩" },
                    { "波场1分彩03开奖", "波场一分彩" },
                    { "波场3分彩03开奖", "波场三分彩" },
                    { "波场5分彩03开奖", "波场五分彩" }
                };
            }
        }

        /// <summary>
        /// Maps platform game names to game ids. It is filled once, from the first game list
        /// GetPrize downloads, and never rebuilt. Until then GetBetsLotteryID falls back to the
        /// configuration mapping.
        /// </summary>
        static Dictionary<string, string> V6LotteryMapping { get; set; }

        #region 登入 & 取得基本資料 & 取得賠率

        /// <summary>
        /// WebLoginMain posts the encoded credentials here, and the Google-code retry posts to the
        /// same address.
        /// </summary>
        public override string GetLoginLine()
        {
            return this.GetLine() + "/auth/login";
        }

        /// <summary>
        /// Every lottery type gets the same user-info endpoint, so pType has no effect on the
        /// result.
        /// </summary>
        public override string GetAccountsMemLine(ConfigurationStatus.LotteryType pType)
        {
            return this.GetLine() + "/api/users/i/info";
        }

        /// <summary>
        /// Every lottery type posts to the same bet endpoint; the game id travels in the request
        /// body instead.
        /// </summary>
        public override string GetBetsLine(ConfigurationStatus.LotteryType pType)
        {
            return this.GetLine() + "/api/web_bets/lott";
        }

        /// <summary>
        /// Builds the draw-history URL from a base name chosen by the lottery name and a suffix
        /// chosen by pType. Types not listed in the switch get their suffix from the open interval
        /// instead. For example, a name containing 币安 with a 3-minute interval reaches the default
        /// branch and gives /api/bsc_lottery_log3s?limit=30&amp;page=1.
        /// </summary>
        public override string GetIndexCode(ConfigurationStatus.LotteryType pType)
        {
            string url = "lottery_log";
            // This test must stay ahead of the broader 以太 test, because this name also contains 以太
            // and would otherwise get eth_lottery_log.
            if (Class11.configurationStatus_0.Lottery.Name.Contains("以太坊极速彩"))
            {
                url = "eth_block_log";
            }
            else if (Class11.configurationStatus_0.Lottery.Name.Contains("以太"))
            {
                url = "eth_lottery_log";
            }
            else if (Class11.configurationStatus_0.Lottery.Name.Contains("币安"))
            {
                url = "bsc_lottery_log";
            }
            else if (Class11.configurationStatus_0.Lottery.Name.Contains("台湾5分彩")
                || Class11.configurationStatus_0.Lottery.Name.Contains("台湾PK10"))
            {
                url = "tw_lottery_log";
            }

            // 依彩種類型決定 API 路由
            switch (pType)
            {
                case ConfigurationStatus.LotteryType.V6HASHHFC:
                    url = url + "05"; // 波场分分彩 img05
                    break;
                case ConfigurationStatus.LotteryType.V6HASHFFC:
                case ConfigurationStatus.LotteryType.CHASH1FC:
                    url = url + ""; // 哈希一分彩 (img01)
                    break;
                case ConfigurationStatus.LotteryType.V6HASH3FC:
                case ConfigurationStatus.LotteryType.CHASH3FC:
                    url = url + "3"; // 哈希三分彩 img3
                    break;
                case ConfigurationStatus.LotteryType.V6HASH5FC:
                case ConfigurationStatus.LotteryType.CHASH5FC:
                    url = url + "5"; // 哈希五分彩 img5
                    break;
                case ConfigurationStatus.LotteryType.V6TRXHFC:
                    url = url + "033"; // 波场分分彩 img033
                    break;
                case ConfigurationStatus.LotteryType.V6TRXFFC:
                    url = url + "103"; // 波场一分彩
                    break;
                case ConfigurationStatus.LotteryType.V6TRX3FC:
                    url = url + "303"; // 波场三分彩
                    break;
                case ConfigurationStatus.LotteryType.V6TRX5FC:
                    url = url + "503"; // 波场五分彩
                    break;
                default:
                    // 其他类型 (如分分彩-03、以太彩、币安彩) 依开奖间隔推算
                    double openInterval = Class11.configurationStatus_0.Lottery.OpenInterval;
                    // A name that contains none of 波场, 以太 or 币安, or an interval not listed below,
                    // leaves the URL without any suffix.
                    if (Class11.configurationStatus_0.Lottery.Name.Contains("波场"))
                    {
                        if (openInterval == 0.5) { url = url + "033"; }
                        else if (openInterval == 1) { url = url + "103"; }
                        else if (openInterval == 3) { url = url + "303"; }
                        else if (openInterval == 5) { url = url + "503"; }
                    }
                    else if (Class11.configurationStatus_0.Lottery.Name.Contains("以太")
                        || Class11.configurationStatus_0.Lottery.Name.Contains("币安"))
                    {
                        if (openInterval == 3) { url = url + "3"; }
                        else if (openInterval == 5) { url = url + "5"; }
                    }
                    break;
            }

            // The s is appended after the suffix, so lottery_log with 303 becomes lottery_log303s.
            return this.GetLine() + "/api/" + url + "s?limit=30&page=1";
        }

        /// <summary>
        /// The keys are the currency codes kept in AppStatus.BalanceType. GetAccountsMem switches
        /// on the same codes, and BetsMain sends int.Parse of the code as the currency.
        /// </summary>
        public override Dictionary<string, string> GetBalanceTypeDic()
        {
            Dictionary<string, string> balanceTypeDic = new Dictionary<string, string>()
            {
                { "0", "USDT" },
                { "1", "TRX" },
                { "3", "CNY" },
            };

            return balanceTypeDic;
        }


        /// <summary>
        /// Returns true only when the response that was decoded last has an empty code and the HTTP
        /// status is 200. On failure pHint carries the reason. The literal 40091 is passed through
        /// unchanged so the caller can tell that code apart. Any exception the inner handlers do
        /// not catch ends as a network-failure hint.
        /// </summary>
        public override bool WebLoginMain(string pID, string pW, ref string pHint)
        {
            try
            {
                string html = "";

                #region 解密判斷
                // Encryption probe. If the site-info response has a non-empty x_data,
                // V6Helper.IsEncrypt is set before any credentials are encoded, so EncodeData and
                // DecodeResult below use that mode. The flag is only ever set to true here, and a
                // failed request or unreadable JSON leaves it unchanged.
                try
                {
                    var url = new Uri(this.GetLine());
                    var webDomain = url.Host;
                    // The host of the configured line is appended as the last path segment of the
                    // site-info request.
                    string siteInfoUrl = this.GetLine() + "/api/sites/info/" + url.Host;
                    HttpStatusCode httpStatus = HttpHelper.GetResponse1(ref html, siteInfoUrl, "GET", "", this.GetLine(), 10000);
                    Models.VELTERIX.V6CheckResult v6CheckResult = JsonConvert.DeserializeObject<Models.VELTERIX.V6CheckResult>(html);
                    if (!string.IsNullOrEmpty(v6CheckResult.x_data))
                    {
                        V6Helper.IsEncrypt = true;
                    }
                }
                catch
                {

                }
                #endregion

                // The same username, password and is_ai value are sent again if the Google-code
                // retry below runs.
                V6LoginInput loginInput = new V6LoginInput()
                {
                    username = pID,
                    password = pW,
                    is_ai = true
                };

                // Declared outside the captcha block so the Google-code retry can tell which
                // captcha fields to copy. It stays empty when no captcha result is pending.
                string provider = "";
            
                // A pending captcha result is used for this attempt only. It is cleared once its
                // fields are copied, so a later login needs a fresh result.
                if (AppStatus.V8CaptchaReturn != null)
                {
                    V8.V8CaptchaReturn pReturn = AppStatus.V8CaptchaReturn;
                    // A null provider is treated as tencent. Only an explicit aliyun value selects
                    // captcha_verify_param; every other value sends ticket and rand_str.
                    provider = pReturn.provider ?? "tencent"; // 使用空合併運算符方便修改

                    // 阿里驗證碼 (aliyun) 和 天御驗證碼 (tencent) 的參數封裝邏輯不同
                    if (provider == "aliyun")
                    {
                        // 阿里字典結構: {"captchaVerifyParam": "..."}
                        loginInput.captcha_verify_param = pReturn.captcha_verify_param;
                    }
                    else
                    {
                        // 天御/極驗等傳統機器人驗證碼字典結構
                        loginInput.ticket = pReturn.ticket;      // 对应 postData.ticket
                        loginInput.rand_str = pReturn.randstr;   // 对应 postData.rand_str
                    }

                    // 清理內存，使用完畢後銷毀驗證碼實例
                    AppStatus.V8CaptchaReturn = null;
                }

                // Passed in the argument slot that the site-info call fills with a referer. The
                // login and refresh posts leave it empty.
                string googleAuth = "";
                string loginUrl = this.GetLoginLine();
                // The body is V6Helper.EncodeData of the input's JSON, so the encryption flag set
                // above decides the form that is sent.
                HttpStatusCode httpStatusCode = HttpHelper.GetResponse1(ref html, loginUrl, "POST", V6Helper.EncodeData(loginInput.ToJson()), googleAuth, 10000);

                V6LoginResult result;
                // A response that cannot be decoded fails the login at once and logs the raw body
                // together with the username.
                try
                {
                    result = V6Helper.DecodeResult<V6LoginResult>(html);
                }
                catch
                {
                    pHint = "登录失败";
                    WebLog.WebLogAgent.Warn("登录失败, " + loginInput.username + " - " + html);
                    return false;
                }

                string googleAuthCode = "";
                // Code 40045 triggers the Google-code prompt. The value returned by
                // Class1.smethod_57 is sent as google_code in a second input built from scratch,
                // which is why the captcha fields must be copied over explicitly.
                if (result.code == "40045")
                {
                    string promptMessage = "请输入谷歌验证码";
                    googleAuthCode = Class1.smethod_57(promptMessage);
                    // 谷歌驗證也需要帶上之前的驗證碼參數以便服務器校驗 session
                    V6LoginInput loginGoogle = new V6LoginInput()
                    {
                        google_code = googleAuthCode,
                        username = pID,
                        password = pW,
                        is_ai = true
                    };
                    // 坚固判定：仅当来源为阿里验证码时才补入阿里参数
                    if (provider == "aliyun")
                    {
                        loginGoogle.captcha_verify_param = loginInput.captcha_verify_param;
                    }
                    else if (!string.IsNullOrEmpty(loginInput.ticket))
                    {
                        loginGoogle.ticket = loginInput.ticket;
                        loginGoogle.rand_str = loginInput.rand_str;
                    }

                    // After this call, httpStatusCode and html describe the second attempt, and
                    // the decode below replaces result with its outcome.
                    httpStatusCode = HttpHelper.GetResponse1(ref html, loginUrl, "POST", V6Helper.EncodeData(loginGoogle.ToJson()), googleAuth, 10000);
                }
                else if (result.code == "40091")
                {
                    pHint = "40091";
                    return false;
                }

                // Runs on every path that reaches this point. When no Google code was requested,
                // the first response is simply decoded a second time.
                try
                {
                    result = V6Helper.DecodeResult<V6LoginResult>(html);
                }
                catch
                {
                    pHint = "登录失败";
                    WebLog.WebLogAgent.Warn("登录失败, " + loginInput.username + " - " + html);
                    return false;
                }

                // The checks run in this order: 40091 first, then a non-200 status (hinted with
                // the server message), then any non-empty code. Only an empty code with status 200
                // counts as success.
                if (result.code == "40091")
                {
                    pHint = "40091";
                    return false;
                }
                else if (httpStatusCode != HttpStatusCode.OK)
                {
                    pHint = result != null ? result.message : "登录失败";
                    return false;
                }
                else if (!string.IsNullOrEmpty(result.code))
                {
                    pHint = "登录失败 - " + result.message;
                    return false;
                }
                else
                {
                    // The Authorization value joins token_type and token with a space; a
                    // token_type of Bearer and token t give "Bearer t". The raw token is also kept
                    // on its own in BetsToken.
                    HttpHelper.BetsTokenKey = "Authorization";
                    HttpHelper.BetsTokenValue = result.data.token_type + " " + result.data.token;
                    HttpHelper.BetsToken = result.data.token;
                    // The expiry counts from the local clock at the moment the response arrives.
                    // The refresh token saved next is the one DoRefreshToken will send.
                    ExpireTime = DateTime.Now.AddSeconds(TokenExpireTime); // token有效3小时
                    RefreshToken = result.data.refresh_token;

                    // 初始化推送
                    WebSocketHelper.Start(this.GetLine());

                    return true;
                }
            }
            catch (Exception ex)
            {
                // Catches any exception not handled above, including one raised while reading
                // result.data. It gives a network-failure hint and writes no log entry.
                pHint = "登录失败 - 网络异常";
                return false;
            }
        }

        /// <summary>
        /// Does nothing until ExpireTime has passed. After that it posts the stored refresh token.
        /// On HTTP 200 with success set, it replaces the token, expiry and refresh token exactly as
        /// login does and restarts the push connection. Failures are only logged and ExpireTime
        /// stays in the past, so the next call tries again.
        /// </summary>
        public override void DoRefreshToken()
        {
            if (DateTime.Now < ExpireTime) return;

            // Refresh刷新登入時效
            string refreshUrl = this.GetLine() + "/auth/refresh/token";
            V6RefreshToken refreshToken = new V6RefreshToken()
            {
                refresh_token = RefreshToken
            };

            string googleAuth = "";
            string retText = "";
            HttpStatusCode httpStatusCode = HttpHelper.GetResponse1(ref retText, refreshUrl, "POST", V6Helper.EncodeData(refreshToken.ToJson()), googleAuth, 10000);

            // If decoding throws, this empty instance is what the checks below test.
            V6LoginResult result = new V6LoginResult();

            try
            {
                result = V6Helper.DecodeResult<V6LoginResult>(retText);
            }
            catch
            {
                WebLog.WebLogAgent.Warn("刷新登入失败");
            }

            // A non-200 status returns before success is checked, so the previous token stays in
            // HttpHelper.
            if (httpStatusCode != HttpStatusCode.OK)
            {
                WebLog.WebLogAgent.Warn("刷新登入失败");
                return;
            }

            if (result == null || !result.success)
            {
                WebLog.WebLogAgent.Warn("刷新登入失败 - " + result?.code + " " + result?.message);
                return;
            }

            HttpHelper.BetsTokenKey = "Authorization";
            HttpHelper.BetsTokenValue = result.data.token_type + " " + result.data.token;
            HttpHelper.BetsToken = result.data.token;
            ExpireTime = DateTime.Now.AddSeconds(TokenExpireTime); // token有效3小时
            RefreshToken = result.data.refresh_token;

            // 刷新推送
            WebSocketHelper.Start(this.GetLine());
        }

        /// <summary>
        /// Reads the balance for the currency in AppStatus.BalanceType and writes it to
        /// Class11.scaccountData_0.BankBalance. A code other than 0, 1 or 3 writes 0. Only the USDT
        /// branch tolerates a missing response or account, which gives 0. For TRX and CNY a missing
        /// account throws, and the empty catch then keeps the previous balance.
        /// </summary>
        public override void GetAccountsMem(ConfigurationStatus.LotteryType pType, ConfigurationStatus.SCAccountData pInfo)
        {
            try
            {
                string accountsMemLine = this.GetAccountsMemLine(pType);
                string referer = this.GetIndexLine();
                string html = "";
                HttpStatusCode httpStatusCode = HttpHelper.GetResponse1(ref html, accountsMemLine, "GET", string.Empty, referer, 10000);
                Models.VELTERIX.V6MemberInfo pText = V6Helper.DecodeResult<V6MemberInfo>(html);
                
                decimal balance = 0;
                
                switch (AppStatus.BalanceType)
                {
                    case "0": // USDT
                        balance = pText?.account?.balance ?? 0;
                        break;
                    case "1": // TRX
                        balance = pText.account.balance_trx;
                        break;
                    case "3": // CNY
                        balance = pText.account.balance_cny;
                        break;
                }

                Class11.scaccountData_0.BankBalance = (double)balance;
            }
            catch
            {
                
            }
           
        }

        /// <summary>
        /// Returns the cached prize for the PTID_type_play key when there is one. Otherwise it
        /// downloads the game list, the agent rate and the rules, finds the rule matching
        /// GetPlayMethodID for the play, and computes, caches and returns the prize. If no rule
        /// matches or any step throws, it returns base.GetPrize, and that fallback is not cached.
        /// It also changes this.Prize and SoloDic along the way.
        /// </summary>
        public override string GetPrize(ConfigurationStatus.LotteryType pType, string playName)
        {
            try
            {
                string prizeKey = string.Format("{0}_{1}_{2}", Class11.scaccountData_0.PTID, pType, playName);
                if (PrizeStorage.TryGetValue(prizeKey, out string cachedValue))
                {
                    return cachedValue;
                }

                string html = string.Empty;

                // Resolved before the game list is fetched. On the very first call
                // V6LotteryMapping is still null, so this id comes from the configuration mapping.
                string lotteryId = this.GetBetsLotteryID(pType);
                string url = this.GetLine() + "/api/games/new_lott?limit=299&page=1";
                HttpStatusCode httpStatusCode = HttpHelper.GetResponse1(ref html, url, "GET", string.Empty, this.GetIndexLine(), 10000);

                V6NewLottery pText = V6Helper.DecodeResult<V6NewLottery>(html);

                // Filled only once. ToDictionary throws if the list repeats a name, and the catch
                // then returns the base prize.
                if (V6LotteryMapping == null)
                {
                    V6LotteryMapping = pText.data.ToDictionary(t => t.name, l => l.id);
                }

                // 彩種資料
                V6LotteryData v6LotteryData = pText.data.FirstOrDefault(t => t.id.Equals(lotteryId));

                // 返水率
                url = this.GetLine() + "/api/agents/i/real/rate";
                httpStatusCode = HttpHelper.GetResponse1(ref html, url, "GET", string.Empty, this.GetIndexLine(), 10000);
                V6RateResult v6RateResult = V6Helper.DecodeResult<V6RateResult>(html);

                // This is the base value before any rule adjustment. With pump_rate 0.02 and
                // lott_odds 1950, 2000 × 0.96 = 1920, minus (1960 − 1950) = 10, gives 1910. A
                // missing rate result counts lott_odds as 0.
                this.Prize = ((2000 * (0.98m - v6LotteryData.pump_rate)) - (decimal)(1960 - (v6RateResult?.data.lott_odds ?? 0))).ToString();

                // 彩種玩法資料
                url = this.GetLine() + "/api/games/rules";
                httpStatusCode = HttpHelper.GetResponse1(ref html, url, "GET", string.Empty, this.GetIndexLine(), 10000);
                V6Rules v6Rules = V6Helper.DecodeResult<V6Rules>(html);

                // Rules are scanned team by team in order. The first rule whose id equals this
                // string decides the return value, and no later match is looked at.
                string gameId = this.GetPlayMethodID(pType, playName);

                foreach (V6RuleData ruleData in v6Rules.data)
                {
                    foreach (V6RuleTeam team in ruleData.team)
                    {
                        V6RuleDetail rule = team.rule.FirstOrDefault(t => t.id.Equals(gameId));

                        if (rule == null) continue;

                        // Stores or overwrites the rule's solo_bets under the same key as the
                        // prize cache, so BetsMain can compare it with each bet's count.
                        if (SoloDic.TryGetValue(prizeKey, out int solo))
                        {
                            SoloDic[prizeKey] = rule.solo_bets;
                        }
                        else
                        {
                            SoloDic.Add(prizeKey, rule.solo_bets);
                        }

                        // Odds containing | list one value per outcome. Each value gets its own
                        // prize, and the prizes are joined with : in the same order. For example,
                        // a base of 1910 with odds 1900|3800 gives 1814.5:3629.
                        if (rule.odds.Contains("|"))
                        {
                            string[] oddsArr = rule.odds.Split('|');
                            var prizeList = new List<string>();
                            Console.WriteLine("[VELTERIX-GetPrize] playName=" + playName + " rule.id=" + rule.id + " rule.odds=" + rule.odds + " Prize=" + this.Prize);
                            foreach (string odds in oddsArr)
                            {
                                // With allow_extra_pump, extra_pump_rate is also subtracted from
                                // 0.98. For example, 0.02 and 0.01 with lott_odds 1950 give 2000 ×
                                // 0.95 − 10 = 1890. This formula has no ?? 0, so a missing rate
                                // result makes Prize empty, decimal.Parse throws, and the base
                                // prize is returned.
                                if (rule.allow_extra_pump)
                                {
                                    this.Prize = ((2000 * (0.98m - v6LotteryData.pump_rate - rule.extra_pump_rate)) - (1960 - v6RateResult?.data.lott_odds)).ToString();
                                }

                                decimal prize = decimal.Parse(Prize) * (decimal.Parse(odds) / 2000);
                                prizeList.Add(prize.ToString());
                            }
                            string prize1 = string.Join(":", prizeList.ToArray());

                            // GetMixPrize may reshape the joined list, and the reshaped string is
                            // what gets cached and returned.
                            prize1 = this.GetMixPrize(pType, playName, prize1);
                            Console.WriteLine("[VELTERIX-GetPrize] mixPrize result=" + prize1);

                            PrizeStorage.TryAdd(prizeKey, prize1);
                            return prize1;
                        }
                        else
                        {
                            if (rule.allow_extra_pump)
                            {
                                this.Prize = ((2000 * (0.98m - v6LotteryData.pump_rate - rule.extra_pump_rate)) - (1960 - v6RateResult?.data.lott_odds)).ToString();
                            }

                            // Single odds scale the base by odds divided by 2000. For example, a
                            // base of 1910 with odds 1900 gives 1814.5.
                            decimal prize = decimal.Parse(Prize) * (decimal.Parse(rule.odds) / 2000);
                            
                            PrizeStorage.TryAdd(prizeKey, prize.ToString());
                            return prize.ToString();
                        }
                    }
                }
            }
            catch
            {

            }

            return base.GetPrize(pType, playName);
        }

        /// <summary>
        /// Only GPSSC plays whose name contains 龙虎 but not 新 are changed. Their first value is
        /// repeated, so a:b becomes a:a:b; every other play is returned unchanged. A list with a
        /// single value throws when the second element is read, and GetPrize's catch then returns
        /// the base prize.
        /// </summary>
        private string GetMixPrize(ConfigurationStatus.LotteryType pType, string playName, string prize)
        {
            string numberList = string.Empty;

            if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC)
            {
                if (playName.Contains("龙虎") && !playName.Contains("新"))
                {
                    string[] prizeArr = prize.Split(':');
                    return prizeArr[0] + ":" + prizeArr[0] + ":" + prizeArr[1];
                }
            }

            return prize;
        }

        /// <summary>
        /// Maps each position index to its place character, keeping list order; [1, 3] gives 千十. An
        /// index outside 0–4 throws KeyNotFoundException.
        /// </summary>
        public override string GetRXWZString(List<int> pRXWZ)
        {
            Dictionary<int, string> mapping = new Dictionary<int, string>()
            {
                { 0 , "万" },
                { 1 , "千" },
                { 2 , "百" },
                { 3 , "十" },
                { 4 , "个" },
            };

            return string.Join("", pRXWZ.Select(t => mapping[t]).ToArray());
        }

        public override string vmethod_3(string pResponseText)
        {
            return pResponseText;
        }

        /// <summary>
        /// Success depends only on either success phrase appearing anywhere in the text; pIsChange
        /// plays no part.
        /// </summary>
        public override bool CheckReturn(string pResponseText, bool pIsChange)
        {
            if (string.IsNullOrEmpty(pResponseText)) return false;

            return pResponseText.Contains("投注成功") || pResponseText.Contains("下注成功");
        }

        /// <summary>
        /// Wraps the single plan in a list so both overloads share one path for building the
        /// request.
        /// </summary>
        public override bool BetsMain(ConfigurationStatus.SCPlan plan, ref string pHint)
        {
            var planList = new List<ConfigurationStatus.SCPlan>() { plan };
            return BetsMain(planList, ref pHint);
        }

        /// <summary>
        /// Builds one V6BetContent for each number-list and bet-key pair of every non-MN plan. A
        /// pair is skipped when method_0(bets, true) returns true. Everything is posted in one
        /// request to the bet line of the first plan. When nothing was collected, it returns true
        /// without sending. A 401 triggers AgainLoginMain and returns false. Otherwise success
        /// needs HTTP 200 and 下注成功 in the message, after which the response periods are adopted.
        /// </summary>
        public override bool BetsMain(List<ConfigurationStatus.SCPlan> planList, ref string pHint)
        {
            if (planList?.Count == 0) return false;

            try
            {
                var plan = planList[0];
                string betLine = this.GetBetsLine(plan.Type);
                string html = "";

                string lotteryID = string.Empty;
                List<V6BetContent> betContents = new List<V6BetContent>();

                decimal betAmount = 0;
                int betCount = 0;

                foreach (var v2Plan in planList)
                {
                    if (v2Plan.IsMNBets)
                        continue;

                    // Overwritten for each plan, so the game_id sent is the id of the last non-MN
                    // plan.
                    lotteryID = GetBetsLotteryID(v2Plan.Type);

                    var keyValuePairs = v2Plan.Dictionary_0;
                    foreach (var numberList in keyValuePairs.Keys)
                    {
                        var autoTimeDict = keyValuePairs[numberList];
                        foreach (var bets in autoTimeDict.Keys)
                        {
                            if (v2Plan.method_0(bets, true))
                                continue;

                            string gameId = this.GetPlayMethodID(v2Plan.Type, v2Plan.Play);
                            List<string> numbers = v2Plan.GetPTNumberList(autoTimeDict[bets]);
                            int count = Class1.GetBetsCodeCount(v2Plan.GetPTNumberList(autoTimeDict[bets]), v2Plan.Play, v2Plan.RXWZ);
                            decimal midTimes = (decimal)v2Plan.AutoTimes(bets);
                            decimal unitPrice = this.GetUnitMoney(v2Plan.UnitType);
                            // Money is times × count × unit price. For example, times 2 with 10
                            // combinations and a unit of 1 gives 20, which is also added to
                            // betAmount.
                            decimal money = midTimes * count * unitPrice;
                            
                            int solo = 0;
                            string prizeKey = string.Format("{0}_{1}_{2}", Class11.scaccountData_0.PTID, v2Plan.Type, v2Plan.Play);
                            // A key GetPrize has not filled leaves solo at 0, so isSolo stays
                            // false for that bet.
                            SoloDic.TryGetValue(prizeKey, out solo);

                            bool isSolo = false;
                            // True only when a positive limit is known and the count does not
                            // exceed it. With solo 5, counts 3 and 5 qualify but 6 does not.
                            if (solo > 0 && count <= solo)
                            {
                                isSolo = true;
                            }
                            
                            // For GPSSC plays containing 任 other than 直选复式, the chosen places are
                            // put in front of the numbers. Positions [0, 1] produce 万千| followed
                            // by the formatted numbers.
                            string formatNumbers = GetNumberList1(numbers, v2Plan.Play);
                            if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC
                                && v2Plan.Play.Contains("任") && !v2Plan.Play.Contains("直选复式"))
                            {
                                formatNumbers = GetRXWZString(v2Plan.RXWZ) + "|" + formatNumbers;
                            }

                            // When GetPrize finds the rule it also fills SoloDic for this key, so
                            // later bets of the same play in this loop see the solo limit.
                            string odds = this.GetPrize(v2Plan.Type, v2Plan.Play);
                            decimal minSingleBetBouns = 0;
                            // The smallest value of a multi-outcome list is sent as
                            // min_single_bet_bonus; 1814.5:1814.5:3629 gives 1814.5. A fallback
                            // prize that is not numeric makes decimal.Parse throw, which ends in
                            // the outer catch.
                            if (odds.Contains(":"))
                            {
                                string[] oddsArr = odds.Split(':');
                                minSingleBetBouns = oddsArr.Select(t => decimal.Parse(t)).Min();
                            }
                            else
                            {
                                minSingleBetBouns = decimal.Parse(odds);
                            }

                            V6BetContent v6BetContent = new V6BetContent
                            {
                                rule_id = gameId,
                                bet_content = formatNumbers,
                                amount_unit = unitPrice,
                                bets_nums = count,
                                multiple = midTimes.ToString(),
                                bet_amount = money,
                                solo = isSolo,
                                min_single_bet_bonus = minSingleBetBouns
                            };

                            betAmount += money;
                            betCount += count;

                            betContents.Add(v6BetContent);
                            continue;
                        }
                    }
                }

                // When every plan is MN, or every pair was skipped, nothing is sent and the normal
                // success hint is returned.
                if (betContents.Count == 0)
                {
                    pHint = "投注成功";
                    return true;
                }

                // int.Parse throws when the last plan had no game id, and also when BalanceType is
                // not numeric. Either case ends in the outer catch, with the exception message as
                // the hint.
                V6BetInput v6InBetput = new V6BetInput()
                {
                    auto_type = this.AutoType,
                    game_id = int.Parse(lotteryID),
                    currency = int.Parse(AppStatus.BalanceType),
                    bet_contents = betContents,
                    bet_multiple = new List<V6BetMultiple>()
                };

                // Unlike the other requests, this one takes its timeout from Class11.int_7 and
                // sends the bet line as its own referer.
                HttpStatusCode httpStatusCode = HttpHelper.GetResponse1(ref html, betLine, "POST", V6Helper.EncodeData(v6InBetput.ToJson()), betLine, Class11.int_7, "UTF-8", true, "", true);
                V6BetResult v6BetResult = null;

                // A decode failure leaves v6BetResult null. The status checks below still run
                // first, and the non-200 branch tolerates null.
                try
                {
                    v6BetResult = V6Helper.DecodeResult<V6BetResult>(html);
                }
                catch (Exception ex)
                {

                }

                // A 401 logs in again through AgainLoginMain and reports failure with no new hint,
                // so the plans are not treated as placed.
                if (httpStatusCode == HttpStatusCode.Unauthorized)
                {
                    this.AgainLoginMain(Class11.configurationStatus_0.Lottery.Type, html, 10, false);
                    return false;
                }
                else if (httpStatusCode != HttpStatusCode.OK)
                {
                    pHint = v6BetResult?.message ?? "";
                    WebLog.WebLogAgent.Error($"投注报错: {Class11.ptbase_0.Expect} {html}");
                    return false;
                }
                else if (!v6BetResult.message.Contains("下注成功"))
                {
                    pHint = v6BetResult.message;
                    return false;
                }

                // The hint is set before periods are adopted. AdoptResponsePeriods catches its own
                // exceptions, so nothing there can turn this success into a failure.
                pHint = "投注成功";

                // 接受平台回應的期號作為本次方案的真實期號。
                this.AdoptResponsePeriods(planList, v6BetResult.periods);

                return true;
            }
            catch (Exception ex)
            {
                Class10.smethod_6(ex.ToString(), "");
                WebLog.WebLogAgent.Error("投注报错: " + ex.Message + " " + ex.StackTrace);
                pHint = ex.Message;
                return false;
            }
        }

        // 「以回應為準」: V6 投注回應帶真正入帳的 periods。
        // 收到回應即校正每個方案的 BeginExpect/EndExpect 為平台認定的期號。
        // 期號長度不同者跳過, 保留原期號。
        protected void AdoptResponsePeriods(List<ConfigurationStatus.SCPlan> planList, string pResponsePeriods)
        {
            try
            {
                // A null or empty periods value, or a null plan list, leaves every plan as it was.
                if (string.IsNullOrEmpty(pResponsePeriods) || planList == null) return;

                // The value compared below is what V6Helper.FormatExpect returns for the response
                // periods. An empty result stops here without touching any plan.
                string real = V6Helper.FormatExpect(pResponsePeriods);
                if (string.IsNullOrEmpty(real)) return;

                // MN plans are skipped, as in BetsMain. A null BeginExpect counts as empty, and an
                // empty value can never match a non-empty real value in length, so such plans are
                // never rewritten.
                foreach (var ea in planList)
                {
                    if (ea == null || ea.IsMNBets) continue;
                    string cur = ea.BeginExpect ?? "";
                    if (cur == real) continue;
                    if (cur.Length != real.Length) continue;

                    TestSkip.Trace(cur, ea.FNName, "回應期號改投", cur + "→" + real + " (平台以回應 periods 入帳)");
                    WebLog.WebLogAgent.Warn("[V6 期號] 方案【" + ea.FNName + "】以 " + cur + " 送單, 平台入帳 " + real + ", 已改記 " + real);

                    // Both ends are set to the single response period, so a plan that spanned
                    // several periods now covers one. LastAdoptedPeriods keeps whichever value was
                    // written last.
                    ea.BeginExpect = real;
                    ea.EndExpect = real;
                    this.LastAdoptedPeriods = real;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged as warnings and swallowed. Plans already rewritten before
                // the failure keep their new periods.
                WebLog.WebLogAgent.Warn("[V6 期號] AdoptResponsePeriods 例外: " + ex.Message);
            }
        }

        /// <summary>
        /// 取得玩法位置的字符串
        /// </summary>
        /// <param name="pNumberList"></param>
        /// <param name="playName"></param>
        /// <param name="pRXWZ"></param>
        /// <returns></returns>
        public override string GetNumberList1(List<string> pNumberList, string playName, List<int> pRXWZ = null)
        {
            // Stays empty for any lottery group not handled below. It also stays empty for GPSSC
            // 定位胆 plays that name no place, and for 11选5 plays that neither Class1.smethod_259 nor
            // Class1.smethod_258 accepts.
            string numberList = "";

            if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC)
            {
                // When Class1.smethod_258 accepts the play, the entries go through
                // Class1.smethod_95 with a comma separator, and every * is removed from the
                // result.
                if (Class1.smethod_258(playName))
                {
                    List<string> tempList = new List<string>();

                    for (int i = 0; i < pNumberList.Count; i++)
                    {
                        string text1 = pNumberList[i];
                        text1 = string.Join("", text1.ToCharArray().Select(t => t.ToString()).ToArray());

                        tempList.Add(text1);
                    }
                    numberList = Class1.smethod_95(tempList, ",");
                    numberList = numberList.Replace("*", "");
                }
                else if (playName.Contains("定位胆"))
                {
                    if (playName.Contains("万"))
                    {
                        numberList = string.Join("", pNumberList.ToArray()) + ",,,,";
                    }
                    else if (playName.Contains("千"))
                    {
                        numberList = "," + string.Join("", pNumberList.ToArray()) + ",,,";
                    }
                    else if (playName.Contains("百"))
                    {
                        numberList = ",," + string.Join("", pNumberList.ToArray()) + ",,";
                    }
                    else if (playName.Contains("十"))
                    {
                        numberList = ",,," + string.Join("", pNumberList.ToArray()) + ",";
                    }
                    else if (playName.Contains("个"))
                    {
                        numberList = ",,,," + string.Join("", pNumberList.ToArray());
                    }
                }
                else
                {
                    // Any other GPSSC play joins its entries with commas, leaving them as they
                    // are.
                    numberList = string.Join(",", pNumberList.ToArray());
                }
            }
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
            {
                // For 11选5, the smethod_259 branch removes spaces inside each entry, so 01 02
                // becomes 0102, while the smethod_258 branch keeps them.
                if (Class1.smethod_259(playName))
                {
                    numberList = string.Join(",", pNumberList.Select(t => t.Replace(" ", "")).ToArray());
                }
                else if (Class1.smethod_258(playName)) 
                {
                    numberList = string.Join(",", pNumberList.ToArray());
                }
            }
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                // Each PK10 branch produces the same space-stripped, comma-joined list.
                if (Class1.smethod_259(playName))
                {
                    numberList = string.Join(",", pNumberList.Select(t => t.Replace(" ", "")).ToArray());
                }
                else if (Class1.smethod_258(playName))
                {
                    numberList = string.Join(",", pNumberList.Select(t => t.Replace(" ", "")).ToArray());
                }
                else
                {
                    numberList = string.Join(",", pNumberList.Select(t => t.Replace(" ", "")).ToArray());
                }
            }
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
            {
                // 3D entries are joined with commas and left as they are.
                numberList = string.Join(",", pNumberList.ToArray());
            }

            return numberList;
        }

        /// <summary>
        /// 取得方案的玩法ID
        /// </summary>
        /// <param name="pType"></param>
        /// <param name="playName"></param>
        /// <returns></returns>
        public override string GetPlayMethodID(ConfigurationStatus.LotteryType pType, string playName)
        {
            // An unmatched play or group leaves the id empty. That empty string is then sent as
            // rule_id and used as GetPrize's rule lookup key.
            string playId = "";

            // 時時彩玩法
            if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC)
            {
                // Names must match exactly. 五星和值大小单双 is listed but still yields an empty id.
                switch (playName)
                {
                    case "前三直选复式":
                        playId = "1";
                        break;
                    case "前三直选单式":
                        playId = "2";
                        break;
                    case "前三组三复式":
                        playId = "6";
                        break;
                    case "前三组六复式":
                        playId = "7";
                        break;
                    case "前三组选包胆":
                        playId = "9";
                        break;
                    case "前三混合组选":
                        playId = "10";
                        break;
                    case "中三直选复式":
                        playId = "14";
                        break;
                    case "中三直选单式":
                        playId = "15";
                        break;
                    case "中三组三复式":
                        playId = "19";
                        break;
                    case "中三组六复式":
                        playId = "20";
                        break;
                    case "中三组选包胆":
                        playId = "22";
                        break;
                    case "中三混合组选":
                        playId = "23";
                        break;
                    case "后三直选复式":
                        playId = "26";
                        break;
                    case "后三直选单式":
                        playId = "27";
                        break;
                    case "后三组三复式":
                        playId = "31";
                        break;
                    case "后三组六复式":
                        playId = "32";
                        break;
                    case "后三组选包胆":
                        playId = "34";
                        break;
                    case "后三混合组选":
                        playId = "35";
                        break;
                    case "前二直选复式":
                        playId = "38";
                        break;
                    case "前二直选单式":
                        playId = "39";
                        break;
                    case "前二组选复式":
                        playId = "42";
                        break;
                    case "前二组选单式":
                        playId = "43";
                        break;
                    case "前二组选包胆":
                        playId = "45";
                        break;
                    case "后二直选复式":
                        playId = "46";
                        break;
                    case "后二直选单式":
                        playId = "47";
                        break;
                    case "后二组选复式":
                        playId = "50";
                        break;
                    case "后二组选单式":
                        playId = "51";
                        break;
                    case "后二组选包胆":
                        playId = "53";
                        break;
                    case "不定位前三一码":
                        playId = "113";
                        break;
                    case "不定位前三二码":
                        playId = "114";
                        break;
                    case "不定位中三一码":
                        playId = "115";
                        break;
                    case "不定位中三二码":
                        playId = "116";
                        break;
                    case "不定位后三一码":
                        playId = "117";
                        break;
                    case "不定位后三二码":
                        playId = "118";
                        break;
                    case "后四直选单式":
                        playId = "128";
                        break;
                    case "后四直选复式":
                        playId = "127";
                        break;
                    case "后四组选24":
                        playId = "130";
                        break;
                    case "后四组选12":
                        playId = "131";
                        break;
                    case "后四组选6":
                        playId = "132";
                        break;
                    case "后四组选4":
                        playId = "133";
                        break;
                    case "五星直选单式":
                        playId = "154";
                        break;
                    case "五星直选复式":
                        playId = "153";
                        break;
                    case "五星组选120":
                        playId = "156";
                        break;
                    case "不定位前四一码":
                        playId = "146";
                        break;
                    case "不定位前四二码":
                        playId = "147";
                        break;
                    case "不定位后四一码":
                        playId = "148";
                        break;
                    case "不定位后四二码":
                        playId = "149";
                        break;
                    case "不定位五星一码":
                        playId = "150";
                        break;
                    case "不定位五星二码":
                        playId = "151";
                        break;
                    case "不定位五星三码":
                        playId = "152";
                        break;
                    case "龙虎万千":
                        playId = "54";
                        break;
                    case "龙虎万百":
                        playId = "55";
                        break;
                    case "龙虎万十":
                        playId = "56";
                        break;
                    case "龙虎万个":
                        playId = "57";
                        break;
                    case "龙虎千百":
                        playId = "58";
                        break;
                    case "龙虎千十":
                        playId = "59";
                        break;
                    case "龙虎千个":
                        playId = "60";
                        break;
                    case "龙虎百十":
                        playId = "61";
                        break;
                    case "龙虎百个":
                        playId = "62";
                        break;
                    case "龙虎十个":
                        playId = "63";
                        break;
                    case "新龙虎万千":
                        playId = "64";
                        break;
                    case "新龙虎万百":
                        playId = "65";
                        break;
                    case "新龙虎万十":
                        playId = "66";
                        break;
                    case "新龙虎万个":
                        playId = "67";
                        break;
                    case "新龙虎千百":
                        playId = "68";
                        break;
                    case "新龙虎千十":
                        playId = "69";
                        break;
                    case "新龙虎千个":
                        playId = "70";
                        break;
                    case "新龙虎百十":
                        playId = "71";
                        break;
                    case "新龙虎百个":
                        playId = "72";
                        break;
                    case "新龙虎十个":
                        playId = "73";
                        break;
                    case "任二直选复式":
                        playId = "74";
                        break;
                    case "任二直选单式":
                        playId = "75";
                        break;
                    case "任二直选和值":
                        playId = "76";
                        break;
                    case "任二组选复式":
                        playId = "77";
                        break;
                    case "任二组选单式":
                        playId = "78";
                        break;
                    case "任二组选和值":
                        playId = "79";
                        break;
                    case "任三直选复式":
                        playId = "80";
                        break;
                    case "任三直选单式":
                        playId = "81";
                        break;
                    case "任三直选和值":
                        playId = "82";
                        break;
                    case "任三组三复式":
                        playId = "83";
                        break;
                    case "任三组三单式":
                        playId = "84";
                        break;
                    case "任三组六复式":
                        playId = "85";
                        break;
                    case "任三组六单式":
                        playId = "86";
                        break;
                    case "任三混合组选":
                        playId = "87";
                        break;
                    case "任三组选和值":
                        playId = "88";
                        break;
                    case "任四直选单式":
                        playId = "142";
                        break;
                    case "任四直选复式":
                        playId = "141";
                        break;
                    case "趣味一帆风顺":
                        playId = "162";
                        break;
                    case "趣味好事成双":
                        playId = "163";
                        break;
                    case "任四组选6":
                        playId = "145";
                        break;
                    case "任四组选12":
                        playId = "144";
                        break;
                    case "任四组选24":
                        playId = "143";
                        break;
                    case "五星组选60":
                        playId = "157";
                        break;
                    case "五星和值大小单双":
                        playId = "";
                        break;
                    default:
                        break;
                }

                // Runs after the switch, so any GPSSC play whose name contains 定位胆 gets 13,
                // whatever the switch set.
                if (playName.Contains("定位胆"))
                {
                    playId = "13";
                }
            }

            // 11选5玩法
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
            {
                switch (playName)
                {
                    // All six 11选5 定位胆 names share one id.
                    case "定位胆定位胆":
                    case "定位胆第一位":
                    case "定位胆第二位":
                    case "定位胆第三位":
                    case "定位胆第四位":
                    case "定位胆第五位":
                        playId = "174";
                        break;
                    case "前三直选单式":
                        playId = "167";
                        break;
                    case "前二直选单式":
                        playId = "171";
                        break;
                    case "任选复式一中一":
                        playId = "176";
                        break;
                    case "任选复式二中二":
                        playId = "177";
                        break;
                    case "任选复式三中三":
                        playId = "178";
                        break;
                    case "任选复式四中四":
                        playId = "179";
                        break;
                    case "任选复式五中五":
                        playId = "180";
                        break;
                    case "任选单式一中一":
                        playId = "184";
                        break;
                    case "任选单式二中二":
                        playId = "185";
                        break;
                    case "任选单式三中三":
                        playId = "186";
                        break;
                    case "任选单式四中四":
                        playId = "187";
                        break;
                    case "任选单式五中五":
                        playId = "188";
                        break;
                    default:
                        break;
                }
            }

            // PK10快乐8彩
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                switch (playName)
                {
                    case "猜前三单式":
                        playId = "196";
                        break;
                    case "猜前三复式":
                        playId = "195";
                        break;
                    case "猜前二单式":
                        playId = "194";
                        break;
                    case "猜前二复式":
                        playId = "193";
                        break;
                    case "猜前四单式":
                        playId = "198";
                        break;
                    case "猜前四复式":
                        playId = "197";
                        break;
                    case "猜前五单式":
                        playId = "200";
                        break;
                    case "猜前五复式":
                        playId = "199";
                        break;
                    default:
                        // PK10 plays with any 定位胆 name reach the default case and receive 201 by
                        // substring match.
                        if (playName.Contains("定位胆"))
                        {
                            playId = "201";
                        }
                        break;
                }
            }
            // 福彩3D玩法
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
            {
                // 3D names repeat the group and play name, as in 和值和值, and must match exactly.
                switch (playName)
                {
                    case "和值和值":
                        playId = "224";
                        break;

                    case "三同号单选三同号单选":
                        playId = "228";
                        break;

                    case "三不同号标准":
                        playId = "229";
                        break;

                    case "二同号复选二同号复选":
                        playId = "226";
                        break;

                    case "二不同号标准":
                        playId = "227";
                        break;

                    case "二同号单选复式":
                        playId = "225";
                        break;

                    case "单号复选单号复选":
                        playId = "232";
                        break;

                    default:
                        break;
                }
            }

            return playId;
        }


        /// <summary>
        /// Looks in the platform game list first. A name found in LotteryNameMapping is looked up
        /// only under its mapped name, so 波场1分彩00区块 is searched as 哈希一分彩; any other name is looked
        /// up as it is. If V6LotteryMapping is null or lacks the name, the configuration's
        /// LotteryPlatformMapping is used, keyed by the enum name of pType, and a missing entry
        /// returns null.
        /// </summary>
        public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType)
        {
            string lotteryName = Class11.configurationStatus_0.Lottery.Name;
            if (LotteryNameMapping.TryGetValue(lotteryName, out string mappingName))
            {
                if (V6LotteryMapping != null && V6LotteryMapping.TryGetValue(mappingName, out string mappedID)) return mappedID;
            }
            else
            {
                if (V6LotteryMapping != null && V6LotteryMapping.TryGetValue(lotteryName, out string lotteryID)) return lotteryID;
            }

            var dictionary = Class11.scaccountData_0.Configuration.LotteryPlatformMapping;
            dictionary.TryGetValue(pType.ToString(), out string value);
            return value;
        }

        /// <summary>
        /// Returns the same bet-record base path for every lottery type; pType is not used.
        /// </summary>
        public override string GetBetRecordLine(ConfigurationStatus.LotteryType pType)
        {
            return GetLine() + "/api/web_bets/";
        }
        #endregion
    }
}
