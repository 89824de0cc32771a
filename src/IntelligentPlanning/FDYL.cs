/*
 * Drives one betting platform's JSON API under "/api/v1" by overriding the PTBase hooks for login,
 * wallet balance, prize lookup and bet submission, and reads the shared Class11 configuration
 * throughout. Every URL is built from GetLine(). Lottery ids come from the account's
 * LotteryPlatformMapping, and play ids come from the hard-coded table in GetPlayMethodID, keyed by
 * lottery group and play name. BetsMain turns plans into orders through GetNumberList1,
 * GetRXWZString and GetPlayMethodID, posts them in one request and maps the results back onto the
 * plans. vmethod_3 reduces the response to the hint that CheckReturn compares with the "投注成功"
 * literal. The UpDown group is handed to Games.CgHelper throughout.
 */
using Games;
using HttpHelpers;
using IntelligentPlanning.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Policy;
using WebLog;

namespace IntelligentPlanning
{
    public class FDYL : PTBase
    {

        /// <summary>
        /// Starts as null and is sent as "password" with every bet batch. BetsMain fills it from a
        /// user prompt when the server rejects a batch with code "888.007.422", so only the bets
        /// after that rejection carry it.
        /// </summary>
        public string BetPassword { get; set; } = null;

        public override string GetLoginLine()
        {
            // The same URL serves as the login POST target and as the referer for most GET calls
            // in this class.
            return GetLine() + "/api/v1/login";
        }
        public override string GetIndexLine()
        {
            return GetLine() + "/";
        }
        public override string GetIndexCode(ConfigurationStatus.LotteryType pType)
        {
            // Builds the drawings URL for the lottery id that GetBetsLotteryID maps from pType, so
            // an unmapped type yields a URL with an empty id.
            return string.Format("{0}/api/v1/lotteries/id={1}/drawings", GetLine(), GetBetsLotteryID(pType));
        }
        public override string GetAccountsMemLine(ConfigurationStatus.LotteryType pType)
        {
            // The wallets endpoint does not depend on pType, so every lottery reads the same
            // wallet list.
            return GetLine() + "/api/v1/wallets";
        }

        protected override CountdownProviderBase CreateCountdownProvider()
        {
            // Passes this instance so the provider can reach the same line and session as the rest
            // of the class.
            return new FdCountdownProvider(this);
        }

        public override string GetBetRecordLine(ConfigurationStatus.LotteryType pType)
        {

            // The bet record URL is the same for every lottery type and carries no filter.
            return GetLine() + "/api/v1/bettings";
        }
        public override string GetBetsLine(ConfigurationStatus.LotteryType pType)
        {
            // The "#" is a placeholder for the issue number, which BetsMain replaces with
            // plan.CurrentExpect just before posting.
            string lineStr = GetLine() + "/api/v1/lotteries/id=" + GetBetsLotteryID(pType) + "/drawings/issue=#/bettings";


            return lineStr;
        }

        public override string GetReturn(string pResponseText)
        {

            // The response text is returned unchanged, so any parsing is left to vmethod_3 and
            // CheckReturn.
            return pResponseText;
        }
        public override void GetAccountsMem(ConfigurationStatus.LotteryType pType, ConfigurationStatus.SCAccountData pInfo)
        {

            // Any failure along this path is written to the console and swallowed, so the balance
            // simply keeps its previous value. Failures include a network error, malformed JSON,
            // or a wallet list with no code "100".
            try
            {
                string lineStr = GetAccountsMemLine(pType);
                string referer = GetIndexLine();

                string responseText = "";
                // A GET with an empty body, using the site root as referer.
                HttpHelper.GetResponse1(ref responseText, lineStr, HttpMethod.GET.ToString(), string.Empty, referer);

                // The response is expected to be a JSON array of wallets. A null or non-array
                // response makes the next line throw, and the catch below handles that.
                List<IntelligentPlanning.FdylWallet> fdylWallets = JsonConvert.DeserializeObject<List<IntelligentPlanning.FdylWallet>>(responseText);

                // Only the wallet whose code is "100" is used. FirstOrDefault returns null when no
                // wallet has that code, and reading balance then throws into the catch. The
                // balance is written to Class11.scaccountData_0, not to pInfo.
                Class11.scaccountData_0.BankBalance = fdylWallets.FirstOrDefault(t => t.code.Equals("100")).balance;

            }

            catch (Exception ex)
            {

                Console.WriteLine(string.Format("GetAccountsMem ex: {0}", ex));

            }



            return;
        }
        public override string GetPrize(ConfigurationStatus.LotteryType pType, string playName)
        {
            // Divisor applied to the computed prize value in most branches below. The 棋牌牛牛 branch
            // uses newMaxPrize instead.
            int maxPrize = 1000;

            // A second divisor that only some branches apply, so results with and without it
            // differ by a factor of two for the same award data.
            int maxMode = 2;


            // Used only by the 棋牌牛牛 branch in place of maxPrize.
            int newMaxPrize = 2000;


            // UpDown lotteries skip the cache and the platform calls entirely. The prize comes
            // from Games.CgHelper and is also kept in this.Prize, which BetsMain later passes to
            // CgHelper.Bet.
            if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
            {
                Prize = Games.CgHelper.GetCgPrize(GetBetsLotteryID(pType));
                return this.Prize;
            }

            // The cache key combines the account's PTID, the lottery type and the play name.
            // Switching accounts or plays therefore never reuses another entry.
            string key = $"{Class11.scaccountData_0.PTID}_{pType}_{playName}";
            string v = string.Empty;
            try
            {
                if (!(Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown))
                {
                    // An entry that is cached but empty does not short-circuit the method. This
                    // happens after an earlier failed calculation, and the whole calculation then
                    // runs again.
                    if (PrizeStorage.TryGetValue(key, out string cCompletedPrize))
                    {
                        if (!string.IsNullOrEmpty(cCompletedPrize))
                        {
                            return cCompletedPrize;
                        }
                    }
                }
                string responseText = string.Empty;
                // The first of three GETs. The platform endpoint supplies bonus.max, the base that
                // every branch below starts from, and null-propagation leaves maxPlatformOdds null
                // if any level is missing.
                HttpHelper.GetResponse1(ref responseText, GetLine() + "/api/v1/platform", HttpMethod.GET.ToString(), string.Empty, GetLoginLine());
                PlatformResponse bonus = JsonConvert.DeserializeObject<PlatformResponse>(responseText);
                var maxPlatformOdds = bonus?.bonus?.max;


                responseText = string.Empty;
                HttpHelper.GetResponse1(ref responseText, GetLine() + "/api/v1/users/id=me", HttpMethod.GET.ToString(), string.Empty, GetLoginLine());
                // The second GET reads the current user. Only the value of the first commission
                // entry is used.
                FdUser user = JsonConvert.DeserializeObject<FdUser>(responseText);
                // decimal.Parse receives null when the user has no commissions. It then throws,
                // the catch below takes over, and v stays empty.
                var userFanDian = decimal.Parse(user?.commissions?.FirstOrDefault()?.value);


                responseText = string.Empty;
                var game = GetBetsLotteryID(pType);
                string gameId = GetPlayMethodID(pType, playName);
                // The third GET lists the plays of this lottery together with their award tables.
                // gameId is the id that GetPlayMethodID maps the play name to.
                HttpHelper.GetResponse1(ref responseText, GetLine() + "/api/v1/lotteries/id=" + game + "/plays", HttpMethod.GET.ToString(), string.Empty, GetLoginLine());

                List<FdylOdds> fdylOddsList = JsonConvert.DeserializeObject<List<FdylOdds>>(responseText);

                // fdylOdds is null when no play has the mapped id, including when GetPlayMethodID
                // returned an empty string. Every branch dereferences it, so that case ends in the
                // catch with v empty.
                FdylOdds fdylOdds = fdylOddsList.FirstOrDefault(t => t.id.Equals(gameId));

                // Each branch below computes ((max + commission + deltaBonus) / maxPrize) *
                // denominator / numerator, reading all three award fields as decimal strings. For
                // example, with max 1950, commission 0, deltaBonus 0, denominator 1 and numerator
                // 1: 1950 / 1000 = 1.95. This chain and the one starting at the 龙虎 test are
                // separate. A play handled here still falls through that second chain, normally
                // into its final else, which overwrites v only when a "中奖" award exists.
                if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6 && playName.Contains("大小单双"))
                {
                    //大的
                    if (fdylOdds.awards.TryGetValue("大", out Awards daAwards))
                    {
                        var platformOdds = maxPlatformOdds;

                        var newPlatformOdds = (decimal?)platformOdds + userFanDian;

                        var deltaBonus = decimal.Parse(daAwards.deltaBonus);

                        var nowPrice = newPlatformOdds + deltaBonus;

                        var denominator = decimal.Parse(daAwards.denominator);

                        var numerator = decimal.Parse(daAwards.numerator);

                        // No maxMode division here, and the value is formatted with the default
                        // decimal ToString rather than "F4".
                        decimal? prizeResult = ((nowPrice / maxPrize) * denominator) / numerator;

                        v = prizeResult.ToString();
                    }
                }
                else if (playName.Contains("混合组选") || playName.Contains("三组选包胆"))
                {
                    string zs = "",

                        ly = "";

                    if (fdylOdds.awards.TryGetValue("组三", out Awards zsAwards))
                    {
                        var platformOdds = maxPlatformOdds;

                        var newPlatformOdds = (decimal?)platformOdds + userFanDian;

                        var deltaBonus = decimal.Parse(zsAwards.deltaBonus);

                        var nowPrice = newPlatformOdds + deltaBonus;

                        var denominator = decimal.Parse(zsAwards.denominator);

                        var numerator = decimal.Parse(zsAwards.numerator);

                        // This branch does divide by maxMode. Continuing the example: 1.95 / 2 =
                        // 0.975, which "F4" renders as "0.9750".
                        decimal? prizeResult = ((nowPrice / maxPrize) * denominator) / numerator / maxMode;

                        zs = prizeResult?.ToString("F4");


                    }

                    if (fdylOdds.awards.TryGetValue("组六", out Awards lyAwards))
                    {
                        var platformOdds = maxPlatformOdds;

                        var newPlatformOdds = (decimal?)platformOdds + userFanDian;

                        var deltaBonus = decimal.Parse(lyAwards.deltaBonus);

                        var nowPrice = newPlatformOdds + deltaBonus;

                        var denominator = decimal.Parse(lyAwards.denominator);

                        var numerator = decimal.Parse(lyAwards.numerator);

                        decimal? prizeResult = ((nowPrice / maxPrize) * denominator) / numerator / maxMode;

                        ly = prizeResult?.ToString("F4");
                    }

                    // If either award is missing, v keeps whatever it held before, which here is
                    // empty.
                    if (!string.IsNullOrEmpty(zs) && !string.IsNullOrEmpty(ly))
                    {
                        v = zs + ":" + ly;
                    }
                }

                // The second chain starts here. For PK6 a 龙虎 play yields the single "龙" value. For
                // the other groups it yields "龙:虎:和", each divided by maxMode, and only when all
                // three awards exist.
                if (playName.Contains("龙虎"))
                {
                    //取出龙胆水
                    if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
                    {
                        if (fdylOdds.awards.TryGetValue("龙", out Awards longAwards))
                        {
                            var platformOdds = maxPlatformOdds;

                            var newPlatformOdds = (decimal?)platformOdds + userFanDian;

                            var deltaBonus = decimal.Parse(longAwards.deltaBonus);

                            var nowPrice = newPlatformOdds + deltaBonus;

                            var denominator = decimal.Parse(longAwards.denominator);

                            var numerator = decimal.Parse(longAwards.numerator);

                            decimal? prizeResult = ((nowPrice / maxPrize) * denominator) / numerator;

                            // As in the PK6 大小单双 branch, there is no maxMode division and no fixed
                            // formatting.
                            v = prizeResult.ToString();
                        }
                    }
                    else
                    {
                        string long1 = "", huo = "", he = "";

                        //取出龙胆水
                        if (fdylOdds.awards.TryGetValue("龙", out Awards longAwards))
                        {
                            var room1PlatformOdds = maxPlatformOdds;

                            var room1NewPlatformOdds = (decimal?)room1PlatformOdds + userFanDian;

                            var room1DeltaBonus = decimal.Parse(longAwards.deltaBonus);

                            var room1nowPrice = room1NewPlatformOdds + room1DeltaBonus;

                            var room1Denominator = decimal.Parse(longAwards.denominator);

                            var room1Numerator = decimal.Parse(longAwards.numerator);

                            decimal? room1PrizeResult = ((room1nowPrice / maxPrize) * room1Denominator) / room1Numerator / maxMode;

                            // The three values use the default decimal ToString, unlike the "F4"
                            // results of the other ":"-joined branches.
                            long1 = room1PrizeResult.ToString();
                        }


                        //取出虎胆水
                        if (fdylOdds.awards.TryGetValue("虎", out Awards huAwards))
                        {
                            var room3PlatformOdds = maxPlatformOdds;
                            var room3NewPlatformOdds = (decimal?)room3PlatformOdds + userFanDian;
                            var room3DeltaBonus = decimal.Parse(huAwards.deltaBonus);
                            var room3nowPrice = room3NewPlatformOdds + room3DeltaBonus;

                            var room3Denominator = decimal.Parse(huAwards.denominator);
                            var room3Numerator = decimal.Parse(huAwards.numerator);

                            decimal? room3PrizeResult = ((room3nowPrice / maxPrize) * room3Denominator) / room3Numerator / maxMode;

                            huo = room3PrizeResult.ToString();
                        }

                        //取出和胆水
                        if (fdylOdds.awards.TryGetValue("和", out Awards heAwards))
                        {

                            var room2PlatformOdds = maxPlatformOdds;
                            var room2NewPlatformOdds = (decimal?)room2PlatformOdds + userFanDian;
                            var room2DeltaBonus = decimal.Parse(heAwards.deltaBonus);
                            var room2nowPrice = room2NewPlatformOdds + room2DeltaBonus;

                            var room2Denominator = decimal.Parse(heAwards.denominator);
                            var room2Numerator = decimal.Parse(heAwards.numerator);

                            decimal? room2PrizeResult = ((room2nowPrice / maxPrize) * room2Denominator) / room2Numerator / maxMode;

                            he = room2PrizeResult.ToString();

                        }



                        // The order of the output is 龙, then 虎, then 和, which differs from the
                        // order of the blocks above.
                        if (!string.IsNullOrEmpty(long1) && !string.IsNullOrEmpty(huo) && !string.IsNullOrEmpty(he))
                        {
                            v = long1 + ":" + huo + ":" + he;
                        }

                    }



                }
                else if (playName.Contains("三组选和值"))
                {
                    string zs = "", ly = "";

                    // Awards are matched by key substring rather than exact key. On no match,
                    // FirstOrDefault returns a default key/value pair whose Value is null, so the
                    // block is skipped and zs stays empty.
                    var model = fdylOdds.awards.Where(t => t.Key.Contains("组三")).FirstOrDefault().Value;
                    if (model != null)
                    {
                        var platformOdds = maxPlatformOdds;

                        var newPlatformOdds = (decimal?)platformOdds + userFanDian;

                        var deltaBonus = decimal.Parse(model.deltaBonus);

                        var nowPrice = newPlatformOdds + deltaBonus;

                        var denominator = decimal.Parse(model.denominator);

                        var numerator = decimal.Parse(model.numerator);

                        decimal? prizeResult = ((nowPrice / maxPrize) * denominator) / numerator / maxMode;

                        zs = prizeResult?.ToString("F4");

                    }

                    model = fdylOdds.awards.Where(t => t.Key.Contains("组六")).FirstOrDefault().Value;
                    if (model != null)
                    {
                        var platformOdds = maxPlatformOdds;

                        var newPlatformOdds = (decimal?)platformOdds + userFanDian;

                        var deltaBonus = decimal.Parse(model.deltaBonus);

                        var nowPrice = newPlatformOdds + deltaBonus;

                        var denominator = decimal.Parse(model.denominator);

                        var numerator = decimal.Parse(model.numerator);

                        decimal? prizeResult = ((nowPrice / maxPrize) * denominator) / numerator / maxMode;

                        ly = prizeResult?.ToString("F4");
                    }

                    if (!string.IsNullOrEmpty(zs) && !string.IsNullOrEmpty(ly))
                    {
                        v = zs + ":" + ly;
                    }

                }
                else if (playName.EndsWith("特殊号"))
                {
                    List<string> forms = new List<string>();

                    foreach (var item in Class1.SpecialNumberForms)
                    {
                        if (!fdylOdds.awards.TryGetValue(item, out Awards awards) || awards == null)
                        {
                            forms.Clear();
                            break;
                        }
                        else
                        {
                            var platformOdds = maxPlatformOdds;

                            var newPlatformOdds = (decimal?)platformOdds + userFanDian;

                            var deltaBonus = decimal.Parse(awards.deltaBonus);

                            var nowPrice = newPlatformOdds + deltaBonus;

                            var denominator = decimal.Parse(awards.denominator);

                            var numerator = decimal.Parse(awards.numerator);

                            decimal? prizeResult = ((nowPrice / maxPrize) * denominator) / numerator / maxMode;

                            forms.Add(prizeResult?.ToString("F4"));
                        }

                    }

                    if (forms.Count > 0)
                    {
                        v = string.Join(":", forms);
                    }

                }

                //任选直选组合
                else if (playName.EndsWith("直选组合"))
                {
                    string[] rx = new string[] { "一等奖", "二等奖", "三等奖", "四等奖", "五等奖" };

                    List<string> forms = new List<string>();

                    foreach (var item in rx)
                    {
                        if (!fdylOdds.awards.TryGetValue(item, out Awards awards) || awards == null)
                        {
                            break;
                        }
                        else
                        {
                            var platformOdds = maxPlatformOdds;

                            var newPlatformOdds = (decimal?)platformOdds + userFanDian;

                            var deltaBonus = decimal.Parse(awards.deltaBonus);

                            var nowPrice = newPlatformOdds + deltaBonus;

                            var denominator = decimal.Parse(awards.denominator);

                            var numerator = decimal.Parse(awards.numerator);

                            decimal? prizeResult = ((nowPrice / maxPrize) * denominator) / numerator / maxMode;

                            forms.Add(prizeResult?.ToString("F4"));
                        }

                    }

                    if (forms.Count > 0)
                    {
                        v = string.Join(":", forms);
                    }

                }
                else if (
                    playName.Contains("组选和值") ||
                    playName.Contains("直选和值") ||
                    playName.Contains("直选跨度")
                    )
                {

                    var model = fdylOdds.awards.FirstOrDefault().Value;
                    if (model != null)
                    {
                        var platformOdds = maxPlatformOdds;
                        var newPlatformOdds = (decimal?)platformOdds + userFanDian;

                        var deltaBonus = decimal.Parse(model.deltaBonus);

                        var nowPrice = newPlatformOdds + deltaBonus;

                        var denominator = decimal.Parse(model.denominator);
                        var numerator = decimal.Parse(model.numerator);

                        decimal? prizeResult = ((nowPrice / maxPrize) * denominator) / numerator;

                        v = prizeResult?.ToString();
                    }

                }
                else if (playName.StartsWith("棋牌牛牛"))
                {
                    var awardsDict = fdylOdds.awards;

                    List<string> forms = new List<string>();

                    switch (playName)
                    {


                        case "棋牌牛牛":

                            // One entry per award key, formatted "key:value" and joined with ";".
                            // The values are divided by newMaxPrize (2000) with no maxMode. For
                            // example, a nowPrice of 1950 with denominator 1 and numerator 1 gives
                            // 0.975.
                            foreach (var awardKey in awardsDict.Keys)
                            {

                                var platformOdds = maxPlatformOdds;

                                var newPlatformOdds = (decimal?)platformOdds + userFanDian;

                                var deltaBonus = decimal.Parse(awardsDict[awardKey].deltaBonus);

                                var nowPrice = newPlatformOdds + deltaBonus;

                                var denominator = decimal.Parse(awardsDict[awardKey].denominator);

                                var numerator = decimal.Parse(awardsDict[awardKey].numerator);

                                decimal? prizeResult = ((nowPrice / newMaxPrize) * denominator) / numerator;

                                // "无" in award keys becomes "没" in the output. GetNumberList1
                                // turns "没" back into "无" when it builds the bet numbers for this
                                // play.
                                forms.Add(awardKey.Replace("无", "没") + ":" + prizeResult);

                            }

                            v = string.Join(";", forms);


                            break;
                    }



                }
                else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D && playName.Contains("和值"))
                {
                    string[] hz = new string[] { "3", "4", "5", "6", "7", "8", "9", "10" };

                    List<string> forms = new List<string>();

                    foreach (var item in hz)
                    {
                        if (fdylOdds.awards.TryGetValue(item, out Awards awards))
                        {
                            var platformOdds = maxPlatformOdds;

                            var newPlatformOdds = (decimal?)platformOdds + userFanDian;

                            var deltaBonus = decimal.Parse(awards.deltaBonus);

                            var nowPrice = newPlatformOdds + deltaBonus;

                            var denominator = decimal.Parse(awards.denominator);

                            var numerator = decimal.Parse(awards.numerator);

                            decimal? prizeResult = ((nowPrice / maxPrize) * denominator) / numerator / maxMode;

                            forms.Add(prizeResult.ToString());
                        }


                    }

                    if (forms.Count > 0)
                    {
                        v = string.Join(":", forms);
                    }

                }
                else
                {

                    // Fallback for every other play: the single "中奖" award with no maxMode
                    // division. v stays empty when the award is absent.
                    if (fdylOdds.awards.TryGetValue("中奖", out Awards awards))
                    {
                        var platformOdds = maxPlatformOdds;

                        var newPlatformOdds = (decimal?)platformOdds + userFanDian;

                        var deltaBonus = decimal.Parse(awards.deltaBonus);

                        var nowPrice = newPlatformOdds + deltaBonus;

                        var denominator = decimal.Parse(awards.denominator);

                        var numerator = decimal.Parse(awards.numerator);

                        decimal? prizeResult = ((nowPrice / maxPrize) * denominator) / numerator;

                        v = prizeResult.ToString();
                    }


                }

            }
            catch (Exception System_Exception_0)
            {

                // The exception text is passed to Class10.smethod_6, and execution continues to
                // the caching step with v as it stood.
                Class10.smethod_6(System_Exception_0.ToString(), "");
            }

            if (!(Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown))
            {
                // The result, empty or not, is offered to the cache under the key built above. A
                // later call finds any non-empty entry and returns it without touching the
                // network.
                PrizeStorage.TryAdd(key, v);
            }





            return v;
        }



        #region Login

        /// <summary>
        /// Posts the credentials as JSON to the login URL and returns the raw response. GoogleTOTP
        /// is included only when an otp was supplied, and callers decide success by searching this
        /// text.
        /// </summary>
        private string doLogin(string account, string passowrd, string otp = "")
        {
            string str = string.Empty;


            string responseText = string.Empty;

            string jsonStr = "";

            if (string.IsNullOrEmpty(otp))
            {
                jsonStr = JsonConvert.SerializeObject(new { loginName = account, loginPassword = passowrd });

            }
            else
            {
                jsonStr = JsonConvert.SerializeObject(new { loginName = account, loginPassword = passowrd, GoogleTOTP = otp });
            }


            HttpHelper.GetResponse1(ref responseText, GetLoginLine(), HttpMethod.POST.ToString(), jsonStr, GetLoginLine());


            str = responseText;


            return str;
        }



        public override bool WebLoginMain(string pID, string pW, ref string pHint)
        {
            string result = string.Empty;

            string url = GetLine() + "/api/v1/guests/username=" + pID;

            // A pre-login GET on the guest endpoint for this username tells whether a Google TOTP
            // code is required.
            HttpHelper.GetResponse1(ref result, url, HttpMethod.GET.ToString(), null, GetLoginLine());

            string otp = string.Empty;

            // A failed or unparsable guest lookup is ignored, and the login proceeds with no otp.
            try
            {
                var loginStatus = JsonConvert.DeserializeObject<FdylLoginStatus>(result);
                if (loginStatus.isEnableLoginGoogleTOTPValidation)
                {
                    string tip = "请输入谷歌验证码";

                    // Class1.smethod_57 is called with the prompt text, and whatever it returns is
                    // sent as the TOTP code.
                    otp = Class1.smethod_57(tip, "", "");

                }
            }
            catch
            {

            }

            result = doLogin(pID, pW, otp);

            // Either error type means failure. pHint receives the server's message when it parses,
            // and otherwise keeps its previous value.
            if (result.Contains("AuthenticationError") || result.Contains("RequestValidationError"))
            {
                //报错的情况

                try
                {
                    LoginError ex = JsonConvert.DeserializeObject<LoginError>(result);

                    pHint = ex.message;


                }
                catch
                {

                }



                return false;
            }

            // A response with "loginAt" or "loginPassword" counts as success. Anything matching
            // neither the error markers nor these ends in the final return false.
            if (result.Contains("loginAt") || result.Contains("loginPassword"))
            {
                var uri = new Uri(GetLine());
                var allCookies = HttpHelper.GetAllCookies(HttpHelper.CookieContainers);

                // The session is taken to be the first cookie whose domain equals the line's host
                // exactly. That cookie is kept as a raw "cookie" header value in
                // HttpHelper.BetsTokenKey/BetsTokenValue.
                var lastCookie = allCookies.FirstOrDefault(t => t.Domain.Equals(uri.Host));

                HttpHelper.BetsTokenKey = "cookie";
                HttpHelper.BetsTokenValue = lastCookie.Name + "=" + lastCookie.Value;

                try
                {

                    var loginResult = JsonConvert.DeserializeObject<FdylLoginResult>(result);

                    string responseText = "";
                    HttpHelper.GetResponse1(ref responseText, GetLine() + "/api/v1/platform", HttpMethod.GET.ToString(), "", GetLine());


                    var fdylBonus = JsonConvert.DeserializeObject<FdylBonus>(responseText);


                    // Here the commission is parsed with int.Parse and added to bonus.max, whereas
                    // GetPrize uses decimal.Parse. A commission with a fractional part throws, the
                    // empty catch swallows it, and Prize keeps its previous value.
                    string tempPrize = (fdylBonus.bonus.max + int.Parse(loginResult.commissions.FirstOrDefault().value)).ToString();
                    this.Prize = tempPrize;
                }
                catch
                {

                }


                // Lotteries whose name contains "涨跌" also need a third-party login. The landing
                // URL from this request is handed to Games.CgHelper.DoCgLogin, and a missing URL
                // turns the whole login into a failure with a hint.
                if (Class11.configurationStatus_0.Lottery.Name.Contains("涨跌"))
                {
                    result = string.Empty;
                    HttpHelper.GetResponse1(ref result, GetLine() + "/api/v1/3rd-platforms/id=5003/3rd-games/code=" + GetBetsLotteryID(Class11.configurationStatus_0.Lottery.Type) + "/landing", HttpMethod.GET.ToString(), null, GetLine());

                    var loginResponse = JsonConvert
                      .DeserializeObject<FdCgLoginResponse>(result);

                    if (!string.IsNullOrEmpty(loginResponse?.url))
                    {
                        Games.CgHelper.DoCgLogin(loginResponse?.url, true);
                    }
                    else
                    {
                        pHint = "CG游戏登入失败，请确认";
                        return false;
                    }
                }


                return true;
            }

            return false;
        }



        #endregion

        #region UpdateBetList

        /// <summary>
        /// Turns a raw bet response into the hint text. CheckReturn treats only the exact literal
        /// "投注成功" as success, so every branch that returns something else counts as a failed bet.
        /// </summary>
        public override string vmethod_3(string pResponseText)
        {
            // UpDown responses go to Class1.smethod_256, which receives the text between
            // "\"message\":\"" and the next quote. Its result is then passed to
            // Class1.smethod_195.
            if (pResponseText.Contains("{") && Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
            {
                return Class1.smethod_195(Class1.smethod_256(pResponseText, "\"message\":\"", "\"", 0));
            }

            if ("投注成功".Equals(pResponseText))
            {
                return pResponseText;
            }

            try
            {
                var response = JsonConvert.DeserializeObject<FdylBetResult>(pResponseText);

                // A non-empty top-level message is returned as the hint even if individual orders
                // went through.
                if (!string.IsNullOrEmpty(response.message))
                {
                    return response.message;
                }

                if (response.results != null)
                {
                    foreach (var item in response.results)
                    {
                        // The results use the same failure tests that BetsMain uses when matching
                        // orders: a validation error type, a code starting with "888.", or a
                        // message without a playId. The first such result that carries a message
                        // supplies the hint.
                        if ("RequestValidationError".Equals(item.type) || (!string.IsNullOrEmpty(item.code) && item.code.StartsWith("888.")) || (!item.playId.HasValue && !string.IsNullOrEmpty(item.message)))
                        {
                            if (!string.IsNullOrEmpty(item.message))
                            {
                                return item.message;
                            }
                        }
                    }
                }

                return "投注成功";
            }
            catch
            {

                // Text that does not parse as the expected JSON is returned as is, so CheckReturn
                // fails unless it is exactly the literal.
                return pResponseText;
            }
        }

        public override bool CheckReturn(string pResponseText, bool pIsChange)
        {
            return pResponseText.Equals("投注成功");
        }

        public override bool CheckBreakConnect(string pHint)
        {
            // A hint containing "立即登录" is taken to mean the session has been lost.
            return pHint.Contains("立即登录");
        }

        public override bool BetsMain(ConfigurationStatus.SCPlan plan, ref string pHint)
        {
            // The single plan is wrapped so that both overloads share one submission and matching
            // path.
            List<ConfigurationStatus.SCPlan> plans = new List<ConfigurationStatus.SCPlan>() { plan };

            return BetsMain(plans, ref pHint);
        }

        public override bool BetsMain(List<ConfigurationStatus.SCPlan> planList, ref string pHint)
        {
            if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
            {
                return Games.CgHelper.Bet(GetBetsLotteryID(Class11.configurationStatus_0.Lottery.Type), this.Prize, planList, ref pHint);
            }

            bool result = false;

            List<object> myBetList = new List<object>();

            List<ConfigurationStatus.SCPlan> realSyncPlans = new List<ConfigurationStatus.SCPlan>();

            // Flags are reset first so that every early return leaves an accurate state.
            // BetSuccess is set again only through the paths below.
            foreach (var item in planList)
            {
                item.BetSuccess = false;
                item.OrderIds = "";
            }

            try
            {
                // planList[0] throws on an empty list. The catch then logs it and the method
                // returns false.
                var plan = planList[0];

                // The bet URL and its issue number come from the first plan only. Every order in
                // the batch is posted against that plan's type and CurrentExpect.
                var betUrl = GetBetsLine(plan.Type);



                string line = GetLine();

                string responseText = "";

                foreach (var tmpPlan in planList)
                {
                    // Plans flagged IsMNBets add no orders, but they are still marked successful
                    // if the batch turns out empty or if the no-results branch below applies.
                    if (tmpPlan.IsMNBets)
                    {


                        continue;
                    }

                    var dictionary_0 = tmpPlan.Dictionary_0;
                    foreach (string text in dictionary_0.Keys)
                    {
                        Dictionary<string, List<string>> dictionary_2 = dictionary_0[text];
                        foreach (string value in dictionary_2.Keys)
                        {
                            // Only numbers for which method_0(value, true) is false become orders.
                            // Each accepted number adds one order and one entry in realSyncPlans,
                            // so order i and realSyncPlans[i] stay aligned and a plan can appear
                            // several times.
                            if (!tmpPlan.method_0(value, true))
                            {
                                List<string> pTNumberList = tmpPlan.GetPTNumberList(dictionary_2[value]);

                                tmpPlan.FNNumber(value);

                                string rxwz = tmpPlan.Play.Contains("任") ? GetRXWZString(tmpPlan.RXWZ) : "";


                                // For GPSSC 龙虎 plays the positions come from the play name rather
                                // than from RXWZ. For example, "龙虎万千" leaves "万千", which becomes
                                // "万,千".
                                if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC && tmpPlan.Play.StartsWith("龙虎"))
                                {
                                    string pPLAY2 = tmpPlan.Play.Replace("龙虎", string.Empty);
                                    char[] array = pPLAY2.ToArray();
                                    rxwz = string.Join(",", from t in array
                                                            select t.ToString());
                                }

                                string currGGStr = GetNumberList1(pTNumberList, tmpPlan.Play);

                                // chooseNumbers holds the position string, amount holds the
                                // formatted numbers, and issue holds AutoTimes(value) converted to
                                // an int. Convert.ToInt32 throws on a non-numeric value, which
                                // aborts the whole batch into the catch.
                                var model = new
                                {
                                    gameMethodId = GetPlayMethodID(tmpPlan.Type, tmpPlan.Play),
                                    amount = currGGStr,
                                    chooseNumbers = rxwz,
                                    issue = Convert.ToInt32(tmpPlan.AutoTimes(value)),
                                    payment = tmpPlan.Money,
                                    token = 0
                                };

                                myBetList.Add(model);

                                realSyncPlans.Add(tmpPlan);
                            }
                        }
                    }


                }

                // No orders to send is reported as success, and every plan in the list is marked
                // successful without any request.
                if (myBetList.Count == 0)
                {
                    result = true;
                    pHint = "投注成功";
                    foreach (var item in planList) item.BetSuccess = true;
                    return result;
                }

                // The batch is posted with mode 100 and the current BetPassword, which is null
                // until the server has asked for one.
                var betsModel = new { mode = 100, orders = myBetList, password = BetPassword };

                HttpHelper.GetResponse1(ref responseText, betUrl.Replace("#", plan.CurrentExpect),
                     HttpMethod.POST.ToString(), JsonConvert.SerializeObject(betsModel), line, Class11.int_5, "UTF-8", true, "", true);


                var betsResult = JsonConvert.DeserializeObject<FdylBetResult>(responseText);

                // The server asked for a bet password. The user's answer is stored for the next
                // attempt and false is returned without touching pHint, so the caller has to
                // resubmit.
                if ("RequestValidationError".Equals(betsResult.type) && "888.007.422".Equals(betsResult.code))
                {
                    BetPassword = Class1.smethod_57($"请输入投注密码, {betsResult.message}", "", "");

                    return false;
                }

                // A non-empty print id is required for overall success in both branches below.
                bool printSuccess = betsResult.print != null
                    && !string.IsNullOrEmpty(betsResult.print.id) && betsResult.print.id.Length > 0;

                if (betsResult.results != null && betsResult.results.Count > 0)
                {
                    // Plans are queued per play id in order of submission. Results that carry a
                    // playId can then be matched to plans even if the server reorders them. The id
                    // is resolved through Class11.ptbase_0 rather than this instance.
                    var playQueueDict = new Dictionary<string, Queue<ConfigurationStatus.SCPlan>>();
                    for (int pi = 0; pi < realSyncPlans.Count; pi++)
                    {
                        var sp = realSyncPlans[pi];
                        var pid = Class11.ptbase_0.GetPlayMethodID(sp.Type, sp.Play);
                        if (string.IsNullOrEmpty(pid)) continue;
                        if (!playQueueDict.TryGetValue(pid, out var q))
                        {
                            q = new Queue<ConfigurationStatus.SCPlan>();
                            playQueueDict[pid] = q;
                        }
                        q.Enqueue(sp);
                    }

                    for (int ri = 0; ri < betsResult.results.Count; ri++)
                    {
                        var res = betsResult.results[ri];
                        // Results that fail the same tests vmethod_3 uses leave their plan
                        // unmarked. They still consume their index, which the fallback below
                        // relies on.
                        if ("RequestValidationError".Equals(res.type)
                            || (!string.IsNullOrEmpty(res.code) && res.code.StartsWith("888.")))
                        {
                            continue;
                        }
                        if (!res.playId.HasValue && !string.IsNullOrEmpty(res.message))
                        {
                            continue;
                        }

                        ConfigurationStatus.SCPlan matched = null;
                        if (res.playId.HasValue)
                        {
                            string pidKey = res.playId.Value.ToString();
                            if (playQueueDict.TryGetValue(pidKey, out var tsqueue) && tsqueue.Count > 0)
                            {
                                matched = tsqueue.Dequeue();
                            }
                        }
                        // Without a playId match, the result is paired with the plan at the same
                        // index. For example, with plans [A(50), B(50), C(49)] and results [50:x,
                        // 49:y, 50:z], A gets x, C gets y and B gets z. An index fallback can
                        // reach a plan already matched through its queue, and its order ids then
                        // accumulate.
                        if (matched == null && ri < realSyncPlans.Count)
                        {
                            matched = realSyncPlans[ri];
                        }
                        if (matched != null)
                        {
                            matched.BetSuccess = true;
                            if (!string.IsNullOrEmpty(res.id))
                            {
                                // A plan that produced several orders collects their ids as a
                                // comma-separated list.
                                if ((matched.OrderIds == null ? false : matched.OrderIds != ""))
                                {
                                    matched.OrderIds += "," + res.id;
                                }
                                else
                                {
                                    matched.OrderIds = res.id;
                                }
                            }
                        }
                    }

                    bool hasSuccess = planList.Any(p => p.BetSuccess);
                    // Success needs both a print id and at least one matched plan. One accepted
                    // order out of many therefore counts as success for the batch.
                    result = printSuccess && hasSuccess;
                }
                else
                {
                    // With no per-order results, every plan shares the single print id, and
                    // success depends only on that id.
                    if (printSuccess)
                    {
                        foreach (var item in planList)
                        {
                            item.BetSuccess = true;
                            item.OrderIds = betsResult.print.id;
                        }
                    }
                    result = printSuccess;
                }

                // The hint comes from vmethod_3 whatever the result, so a batch can succeed here
                // while the hint holds a server message.
                pHint = vmethod_3(responseText);

                return result;

            }
            catch (Exception ex)
            {
                // The serialized orders and the stack trace go to WebLogAgent, and the full
                // exception goes to Class10.smethod_6. result keeps its value, which is still
                // false on these paths.
                WebLogAgent.Error("投注报错:" + JsonConvert.SerializeObject(myBetList) + " " + ex.StackTrace);
                Class10.smethod_6(ex.ToString(), "");
            }



            return result;
        }

        #endregion

        /// <summary>
        /// Formats the numbers of one bet into the amount string sent with the order, choosing the
        /// format by lottery group and then by play name. Groups and names that match no branch
        /// return an empty string.
        /// </summary>
        public override string GetNumberList1(List<string> pNumberList, string playName, List<int> pRXWZ = null)
        {

            string value = string.Empty;

            if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC)
            {
                // Class1.smethod_258 plays pass a copy of the list and a "," separator to
                // Class1.smethod_95, and every "*" placeholder is removed from the result.
                if (Class1.smethod_258(playName))
                {
                    List<string> list = new List<string>();
                    for (int i = 0; i < pNumberList.Count; i++)
                    {
                        string text = pNumberList[i];
                        list.Add(text);
                    }
                    value = Class1.smethod_95(list, ",");
                    value = value.Replace("*", "");

                }
                else if (playName.Contains("一帆风顺") || playName.Contains("好事成双"))
                {
                    value = string.Join(",", pNumberList.ToArray());
                }
                else if (playName.Contains("二大小单双"))
                {
                    // Only the first entry is used, with "-" turned into ",". An empty list gives
                    // null here, and the Replace then throws.
                    value = pNumberList.FirstOrDefault();
                    value = value.Replace("-", ",");
                }
                else if ((playName.Contains("组三") || playName.Contains("组六") || playName.Contains("组选")) && playName.Contains("复式") || playName.Contains("不定位"))
                {
                    value = Class1.smethod_95(pNumberList, ",");


                }
                else if (playName.Equals("棋牌牛牛"))
                {
                    // Reverses the "无" to "没" substitution that GetPrize applies to 棋牌牛牛 award
                    // names, so the platform receives its own spelling.
                    value = pNumberList[0].Replace("没", "无");
                }
                else if (playName.Contains("定位胆"))
                {
                    // The fourth character of the play name is looked up in
                    // Class11.getDictionary_1() to find the position index. A character that is
                    // not in the dictionary throws KeyNotFoundException.
                    int index = Class11.getDictionary_1()[playName[3].ToString()];

                    List<string> list = new List<string>();
                    // Five slots are built. The chosen position gets the concatenated numbers and
                    // the rest get "*", which is stripped afterwards so those positions end up
                    // empty.
                    for (int i = 0; i < 5; i++)
                    {
                        string text = "*";
                        if (i == index)
                        {
                            text = Class1.ConcatNumbers(pNumberList);
                        }
                        list.Add(text);
                    }

                    value = Class1.smethod_95(list, ",");
                    value = value.Replace("*", "");
                }
                else if (Class1.smethod_266(playName))
                {
                    value = Class1.smethod_95(pNumberList, ",");
                }
                else if (Class1.smethod_267(playName))
                {
                    value = Class1.ConcatNumbers(pNumberList);
                }
                else if (Class1.smethod_274(playName))
                {
                    value = Class1.smethod_95(pNumberList, ",");
                }
                else if (Class1.smethod_273(playName))
                {
                    // For Class1.smethod_273 plays, 复式 names send the numbers concatenated and
                    // others send them through smethod_95 with ",".
                    if (playName.Contains("复式"))
                    {
                        value = Class1.ConcatNumbers(pNumberList);
                    }
                    else
                    {
                        value = Class1.smethod_95(pNumberList, ",");
                    }

                }
                else
                {
                    value = Class1.smethod_95(pNumberList, ",");
                }
            }
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
            {
                // Only two kinds of GP11X5 play are formatted, the Class1.smethod_259 plays with
                // "," and the smethod_258 plays with " ". Any other name returns an empty string.
                if (Class1.smethod_259(playName))
                {
                    value = Class1.smethod_95(pNumberList, ",");
                }
                else if (Class1.smethod_258(playName))
                {
                    value = Class1.smethod_95(pNumberList, " ");
                }
            }
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                if (Class1.smethod_259(playName))
                {
                    value = Class1.smethod_95(pNumberList, ",");
                }
                else if (Class1.smethod_258(playName))
                {
                    value = Class1.smethod_95(pNumberList, ",");
                    value = value.Replace("*", "");
                }
                else if (Class1.smethod_257(playName))
                {
                    value = Class1.smethod_95(pNumberList, ",");
                }
                else
                {
                    // 冠军 maps to slot 0 and 亚军 to slot 1. Other names use Class1.smethod_298 minus
                    // one, so a result of 0 gives -1 and no slot receives the numbers.
                    int index = -1;
                    if (playName.Contains("冠军"))
                    {
                        index = 0;
                    }
                    else if (playName.Contains("亚军"))
                    {
                        index = 1;
                    }
                    else
                    {
                        index = Class1.smethod_298(playName) - 1;
                    }

                    List<string> list = new List<string>();

                    // Ten slots in general, or a single slot for the exact name "猜冠军猜冠军". The
                    // numbers within the chosen slot are passed with a " " separator.
                    int length = playName == "猜冠军猜冠军" ? 1 : 10;

                    for (int i = 0; i < length; i++)
                    {
                        string text = "*";
                        if (i == index)
                        {
                            text = Class1.smethod_95(pNumberList, " ");
                        }
                        list.Add(text);
                    }

                    value = Class1.smethod_95(list, ",");
                    value = value.Replace("*", "");
                }
            }
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
            {
                if (Class1.smethod_259(playName))
                {
                    value = Class1.smethod_95(pNumberList, ",");
                }
                else if (playName.Contains("大小单双"))
                {
                    value = Class1.smethod_95(pNumberList, ",");
                }
                else if (playName.Contains("龙虎"))
                {
                    value = Class1.smethod_95(pNumberList, ",");
                }
                else if (Class1.smethod_258(playName) || playName.Equals("定位胆定位胆"))
                {
                    value = Class1.smethod_95(pNumberList, ",");
                    value = value.Replace("*", "");
                }
                else
                {
                    int index = -1;
                    if (playName.Contains("冠军"))
                    {
                        index = 0;
                    }
                    else if (playName.Contains("亚军"))
                    {
                        index = 1;
                    }
                    else
                    {
                        index = Class1.smethod_298(playName) - 1;
                    }

                    List<string> list = new List<string>();

                    // Same slot scheme as GPPK10, but with six positions.
                    int length = playName == "猜冠军猜冠军" ? 1 : 6;

                    for (int i = 0; i < length; i++)
                    {
                        string text = "*";
                        if (i == index)
                        {
                            text = Class1.smethod_95(pNumberList, " ");
                        }
                        list.Add(text);
                    }

                    value = Class1.smethod_95(list, ",");
                    value = value.Replace("*", "");
                }
            }
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
            {

                if (playName.Contains("三不同号标准") ||
                    playName.Contains("二不同号标准") ||
                     playName.Contains("二同号单选"))
                {
                    // The numbers are joined with ",", and "-" inside an entry also becomes ",",
                    // so "1-2" and "3" give "1,2,3".
                    value = string.Join(",", pNumberList.ToArray()) ?? "";
                    value = value.Replace("-", ",");
                }
                else if (playName.Contains("三连号通选"))
                {
                    // The numbers themselves are not sent. A non-empty first entry makes the play
                    // name itself the amount, and otherwise the value stays empty.
                    if (pNumberList.FirstOrDefault().Length > 0)
                    {
                        value = "三连号通选";
                    }
                }
                else
                {
                    value = string.Join(",", pNumberList.ToArray()) ?? "";
                }

            }

            return value;
        }
        /// <summary>
        /// Converts zero-based positions to one-based and then turns the digits 1 to 5 into 万, 千,
        /// 百, 十 and 个. If Class1.smethod_99 yields "1,3,5" for [0,2,4], the result is "万,百,个". A
        /// null list gives an empty string.
        /// </summary>
        public override string GetRXWZString(List<int> pRXWZ)
        {
            string value = "";
            if (pRXWZ != null)
            {
                List<int> list = new List<int>();
                for (int i = 0; i < pRXWZ.Count; i++)
                {
                    list.Add(pRXWZ[i] + 1);
                }
                value = Class1.smethod_99(list, ",");
            }
            value = value.Replace("1", "万");
            value = value.Replace("2", "千");
            value = value.Replace("3", "百");
            value = value.Replace("4", "十");
            value = value.Replace("5", "个");

            return value;
        }
        public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType)
        {
            string value = string.Empty;

            // The lookup uses the LotteryType's enum name as its key. On a miss the method returns
            // whatever the failed lookup left in value.
            if (Class11.scaccountData_0.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out value))
            {
                return value;
            }

            return value;
        }



        /// <summary>
        /// Maps a play name to the platform's play id using the lottery group first. An unmatched
        /// name returns an empty string, which GetPrize and BetsMain then use as an id that matches
        /// nothing.
        /// </summary>
        public override string GetPlayMethodID(ConfigurationStatus.LotteryType pType, string playName)
        {
            var id = "";

            if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC)
            {
                switch (playName)
                {
                    #region 重庆时时彩
                    case "前三直选单式":
                        id = "50";
                        break;

                    case "前三直选复式":
                        id = "49";
                        break;

                    case "前三组三复式":
                        id = "54";
                        break;

                    case "前三组三单式":
                        id = "55";
                        break;

                    case "前三组六复式":
                        id = "56";
                        break;

                    case "前三组六单式":
                        id = "57";
                        break;

                    case "前三混合组选":
                        id = "58";
                        break;

                    case "后三直选单式":
                        id = "22";
                        break;

                    case "后三直选复式":
                        id = "21";
                        break;

                    case "后三组三复式":
                        id = "26";
                        break;

                    case "后三组三单式":
                        id = "27";
                        break;

                    case "后三组六复式":
                        id = "28";
                        break;

                    case "后三组六单式":
                        id = "29";
                        break;

                    case "后三混合组选":
                        id = "30";
                        break;

                    case "中三直选单式":
                        id = "36";
                        break;

                    case "中三直选复式":
                        id = "35";
                        break;

                    case "中三组三复式":
                        id = "40";
                        break;

                    case "中三组三单式":
                        id = "41";
                        break;

                    case "中三组六复式":
                        id = "42";
                        break;

                    case "中三组六单式":
                        id = "43";
                        break;

                    case "中三混合组选":
                        id = "44";
                        break;

                    case "前二直选单式":
                        id = "72";
                        break;

                    case "前二直选复式":
                        id = "71";
                        break;

                    case "前二组选单式":
                        id = "76";
                        break;

                    case "前二组选复式":
                        id = "75";
                        break;

                    case "后二直选单式":
                        id = "64";
                        break;

                    case "后二直选复式":
                        id = "63";
                        break;

                    case "后二组选单式":
                        id = "68";
                        break;

                    case "后二组选复式":
                        id = "67";
                        break;

                    case "后四直选单式":
                        id = "15";
                        break;

                    case "后四直选复式":
                        id = "14";
                        break;

                    case "五星直选单式":
                        id = "2";
                        break;

                    case "五星直选复式":
                        id = "1";
                        break;

                    case "任三直选单式":
                        id = "99";
                        break;

                    case "任三直选复式":
                        id = "98";
                        break;

                    case "任三组三单式":
                        id = "102";
                        break;

                    case "任三组三复式":
                        id = "101";
                        break;

                    case "任三组六单式":
                        id = "104";
                        break;

                    case "任三组六复式":
                        id = "103";
                        break;

                    case "任三混合组选":
                        id = "105";
                        break;

                    case "任二直选单式":
                        id = "93";
                        break;

                    case "任二直选复式":
                        id = "92";
                        break;

                    case "任二组选单式":
                        id = "96";
                        break;

                    case "任二组选复式":
                        id = "95";
                        break;

                    case "任四直选单式":
                        id = "108";
                        break;

                    case "任四直选复式":
                        id = "107";
                        break;
                    #endregion

                    #region 不定位
                    case "不定位前四一码":
                        id = "51002";
                        break;

                    case "不定位前四二码":
                        id = "51003";
                        break;

                    case "不定位后四一码":
                        id = "84";
                        break;

                    case "不定位后四二码":
                        id = "85";
                        break;

                    case "不定位五星二码":
                        id = "86";
                        break;

                    case "不定位五星三码":
                        id = "87";
                        break;

                    case "不定位前三一码":
                        id = "81";
                        break;

                    case "不定位前三二码":
                        id = "83";
                        break;

                    case "不定位后三一码":
                        id = "80";
                        break;

                    case "不定位后三二码":
                        id = "82";
                        break;

                    case "不定位中三一码":
                        id = "51004";
                        break;
                    case "不定位中三二码":
                        id = "51005";
                        break;
                    #endregion


                    #region 组选包胆
                    case "前三组选包胆":
                        id = "60";
                        break;

                    case "中三组选包胆":
                        id = "46";
                        break;

                    case "后三组选包胆":
                        id = "32";
                        break;


                    case "前二组选包胆":
                        id = "78";
                        break;

                    case "后二组选包胆":
                        id = "70";
                        break;
                    #endregion

                    case "前四直选组合":
                        id = "122";
                        break;

                    case "后四直选组合":
                        id = "16";
                        break;


                    #region 和值尾数
                    case "前三和值尾数":
                        id = "61";
                        break;

                    case "中三和值尾数":
                        id = "47";
                        break;

                    case "后三和值尾数":
                        id = "33";
                        break;
                    #endregion


                    #region 特殊号
                    case "前三特殊号":
                        id = "62";
                        break;

                    case "中三特殊号":
                        id = "48";
                        break;

                    case "后三特殊号":
                        id = "34";
                        break;
                    #endregion

                    #region 三星直选组合
                    case "前三直选组合":
                        id = "51";
                        break;

                    case "中三直选组合":
                        id = "37";
                        break;

                    case "后三直选组合":
                        id = "23";
                        break;
                    #endregion

                    #region 跨度
                    case "前二直选跨度":
                        id = "74";
                        break;

                    case "后二直选跨度":
                        id = "66";
                        break;


                    case "前三直选跨度":
                        id = "53";
                        break;

                    case "中三直选跨度":
                        id = "39";
                        break;

                    case "后三直选跨度":
                        id = "25";
                        break;
                    #endregion

                    #region 任和值
                    case "任二直选和值":
                        id = "94";
                        break;

                    case "任三直选和值":
                        id = "100";
                        break;


                    case "任二组选和值":
                        id = "97";
                        break;

                    case "任三组选和值":
                        id = "106";
                        break;
                    #endregion



                    #region 趣味
                    case "趣味一帆风顺":
                        id = "10";
                        break;

                    case "趣味好事成双":
                        id = "11";
                        break;
                    #endregion

                    #region 前二后二大小单双
                    case "大小单双前二大小单双":
                        id = "88";
                        break;

                    case "大小单双后二大小单双":
                        id = "89";
                        break;
                    #endregion

                    case "前四直选单式":
                        id = "121";
                        break;

                    case "前四直选复式":
                        id = "120";
                        break;



                    #region 龙虎


                    // All ten 龙虎 pairs share one id. The pair itself is sent separately as
                    // chooseNumbers, built in BetsMain from the play name.
                    case "龙虎万千":
                    case "龙虎万百":
                    case "龙虎万十":
                    case "龙虎万个":
                    case "龙虎千百":
                    case "龙虎千十":
                    case "龙虎千个":
                    case "龙虎百十":
                    case "龙虎百个":
                    case "龙虎十个":

                        id = "119";
                        break;
                    #endregion

                    case "前四组选24":
                        id = "123";
                        break;
                    case "前四组选4":
                        id = "126";
                        break;
                    case "前四组选6":
                        id = "125";
                        break;
                    case "前四组选12":
                        id = "124";
                        break;

                    case "后四组选4":
                        id = "20";
                        break;
                    case "后四组选6":
                        id = "19";
                        break;
                    case "后四组选12":
                        id = "18";
                        break;
                    case "后四组选24":
                        id = "17";
                        break;


                    case "任四组选4":
                        id = "112";
                        break;
                    case "任四组选6":
                        id = "111";
                        break;
                    case "任四组选12":
                        id = "110";
                        break;
                    case "任四组选24":
                        id = "109";
                        break;

                    case "五星组选60":
                        id = "5";
                        break;


                    case "棋牌牛牛":
                        id = "115";
                        break;



                    default:
                        // Any GPSSC name that contains "定位胆" but is not listed above falls through
                        // to this one id.
                        if (playName.Contains("定位胆"))
                        {
                            id = "79";
                        }
                        break;
                }

            }
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
            {
                switch (playName)
                {

                    case "前三直选单式":
                        id = "202";
                        break;

                    case "前二直选单式":
                        id = "207";
                        break;

                    case "任选复式一中一":
                        id = "215";
                        break;

                    case "任选复式二中二":
                        id = "216";
                        break;

                    case "任选复式三中三":
                        id = "217";
                        break;

                    case "任选复式四中四":
                        id = "218";
                        break;

                    case "任选复式五中五":
                        id = "219";
                        break;


                    case "任选单式一中一":
                        id = "223";
                        break;

                    case "任选单式二中二":
                        id = "224";
                        break;

                    case "任选单式三中三":
                        id = "225";
                        break;

                    case "任选单式四中四":
                        id = "226";
                        break;

                    case "任选单式五中五":
                        id = "227";
                        break;

                    default:
                        break;

                }
            }
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                switch (playName)
                {

                    case "猜前三单式":
                        id = "606";
                        break;

                    case "猜前三复式":
                        id = "605";
                        break;


                    case "猜前二单式":
                        id = "604";
                        break;

                    case "猜前二复式":
                        id = "603";
                        break;


                    case "猜前四单式":
                        id = "608";
                        break;

                    case "猜前四复式":
                        id = "607";
                        break;

                    case "猜前五单式":
                        id = "610";
                        break;

                    case "猜前五复式":
                        id = "609";
                        break;

                    case "猜冠军猜冠军":
                        id = "602";
                        break;
                    default:

                        // As in GPSSC, every 定位胆 name shares one id. Other unlisted names leave
                        // the id empty.
                        if (playName.Contains("定位胆"))
                        {
                            id = "601";
                            break;
                        }

                        break;

                }
            }
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
            {
                // PK6 is matched by substring in a fixed order, so 定位胆 is tested before the other
                // checks and a name containing several keywords takes the first match. Names with
                // "单式" return at once with their own id, and the others fall through to the final
                // return.
                if (playName.Contains("定位胆"))
                {
                    id = "160001";
                }
                else if (playName.Contains("猜冠亚"))
                {
                    if (playName.Contains("单式"))
                    {
                        return "160003";
                    }
                    else
                    {
                        id = "160002";
                    }


                }
                else if (playName.Contains("猜前三"))
                {
                    if (playName.Contains("单式"))
                    {
                        return "160005";
                    }
                    else
                    {
                        id = "160004";
                    }
                }


                else if (playName.Contains("猜前四"))
                {
                    if (playName.Contains("单式"))
                    {
                        return "160007";
                    }
                    else
                    {
                        id = "160006";
                    }
                }


                else if (playName.Contains("猜前五"))
                {
                    if (playName.Contains("单式"))
                    {
                        return "160009";
                    }
                    else
                    {
                        id = "160008";
                    }
                }


                else if (playName.Contains("大小单双") && playName.Contains("冠军"))
                {
                    id = "160010";
                }


                else if (playName.Contains("大小单双") && playName.Contains("亚军"))
                {
                    id = "160011";
                }


                else if (playName.Contains("大小单双") && playName.Contains("第三名"))
                {
                    id = "160012";
                }


                else if (playName.Contains("大小单双") && playName.Contains("第四名"))
                {
                    id = "160013";
                }


                else if (playName.Contains("大小单双") && playName.Contains("第五名"))
                {
                    id = "160014";
                }


                else if (playName.Contains("大小单双") && playName.Contains("第六名"))
                {
                    id = "160015";
                }


                else if (playName.Contains("龙虎") && playName.Contains("1vs6"))
                {
                    id = "160016";
                }


                else if (playName.Contains("龙虎") && playName.Contains("2vs5"))
                {
                    id = "160017";
                }

                else if (playName.Contains("龙虎") && playName.Contains("3vs4"))
                {
                    id = "160018";
                }
            }
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
            {
                // GP3D uses exact names only. There is no default branch, so any other name
                // returns an empty string.
                switch (playName)
                {
                    case "和值和值":
                        id = "130000";
                        break;

                    case "三同号单选三同号单选":
                        id = "130004";
                        break;

                    case "三不同号标准":
                        id = "130005";
                        break;



                    case "二同号单选复式":
                        id = "130010";
                        break;

                    case "二不同号标准":
                        id = "130012";
                        break;

                    case "单号复选单号复选":
                        id = "130015";
                        break;

                }
            }
            else if (Class11.configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
            {
                // Every UpDown play gets the same id regardless of its name.
                id = "1";

            }
            return id;
        }
    }
}
