/*
 * Drives one betting site through a single GraphQL endpoint: it logs in, with prompts for a
 * captcha, a Google code or a card-holder name when the site asks, then reads balance and bonus
 * tables, builds order payloads and submits them. WebLoginMain and InputWeb must run first,
 * because they set PTUserID and the static HttpHelper bet token; GetAccountsMem then sets
 * DualModeType, which FeePolicy.FloatFactor reads when GetPrize and floatPrize scale bonuses.
 * BetsMain turns each plan into orders using GetNumberList1 for bet_info, GetPlayMethodID for
 * game_type_id and GetBetsLotteryID for game_id. Nearly every method branches on
 * MainStatusInfo.Lottery.Group. Hand-written payloads write JSON braces as parentheses so
 * string.Format can fill them, and swap bracket characters after ReplacePostdataChar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Newtonsoft.Json;

namespace IntelligentPlanning
{
    /// <summary>
    /// 平台主类 (CRYPTO 站台)
    /// 继承关系: PRIVODOR -> PTBase
    /// 
    /// 数据格式: GraphQL
    /// 
    /// 基本信息:
    ///   类名: PRIVODOR
    ///   namespace: IntelligentPlanning
    ///   基类: PTBase
    ///   独有方法: GetApiUrl, floatPrize, InputWeb, IsCaptchaNeedVerify
    /// </summary>
    public class PRIVODOR : PTBase
    {
        // ==================== 基本信息 ====================

        /// <summary>应用密钥</summary>
        protected virtual string App_Key
        {
            // Sent as app_key in the login mutation that InputWeb builds. Unlike the user-supplied
            // values, it is inserted without jsonValue escaping, so it must not contain quotes,
            // backslashes or square brackets. It is virtual, so derived platforms can supply their
            // own key.
            get { return "YOUR_APP_KEY"; }
        }

        /// <summary>
        /// 获取线路字符串 (privodor)
        /// </summary>
        /// <param name="pResponseText">响应文本</param>
        /// <returns>线路字符串</returns>
        public override string GetLineString(string pResponseText)
        {
            // A response containing the configured first-priority keyword is labelled as the fast
            // line. An empty or null keyword disables the check, and every other response is
            // returned unchanged as the line string.
            if (!string.IsNullOrEmpty(AppInfo.FirstPriorityLineKeyword) && pResponseText.Contains(AppInfo.FirstPriorityLineKeyword))
            {
                return "快速线路";
            }
            return pResponseText;
        }

        // ==================== URL 相关 ====================

        /// <summary>
        /// 获取登录地址（覆盖基类方法）
        /// </summary>
        public override string GetLoginLine()
        {
            // Login, index and logout addresses are plain paths appended to GetLine. The index
            // address is also the Referer for most requests in this class, and the login address
            // is the Referer for the captcha and login calls.
            return GetLine() + "/user-login-page/login-form/login";
        }

        /// <summary>
        /// 获取首页地址（覆盖基类方法）
        /// </summary>
        public override string GetIndexLine()
        {
            return GetLine() + "/home";
        }

        /// <summary>
        /// 获取 API 地址（GraphQL 端点）
        /// </summary>
        public string GetApiUrl
        {
            // Account, bonus, bet, login and captcha calls all post to this one GraphQL URL. The
            // operation is chosen by the query text in the request body, not by the path.
            get { return GetLine() + "/APIV2/GraphQL?l=zh-cn"; }
        }

        /// <summary>
        /// 获取首页代码
        /// </summary>
        public override string GetIndexCode(ConfigurationStatus.LotteryType pType)
        {
            // The same endpoint serves every lottery type, so pType is ignored here and in the
            // account and bet addresses below.
            return GetLine() + "/APIV2/GraphQL?l=zh-cn";
        }

        /// <summary>
        /// 获取账号信息地址
        /// </summary>
        public override string GetAccountsMemLine(ConfigurationStatus.LotteryType pType)
        {
            return GetLine() + "/APIV2/GraphQL?l=zh-cn";
        }

        /// <summary>
        /// 获取投注地址
        /// </summary>
        public override string GetBetsLine(ConfigurationStatus.LotteryType pType)
        {
            return GetLine() + "/APIV2/GraphQL?l=zh-cn";
        }

        /// <summary>
        /// 获取投注记录地址
        /// </summary>
        public override string GetBetRecordLine(ConfigurationStatus.LotteryType pType)
        {
            // Bet records share the account endpoint, so overriding GetAccountsMemLine also
            // changes this address.
            return GetAccountsMemLine(pType);
        }

        /// <summary>
        /// 获取开奖地址
        /// </summary>
        public override string GetLotteryLine(ConfigurationStatus.LotteryType pType, bool pAll = false)
        {
            // Draw results are read from the site root, whatever pType or pAll is.
            return GetLine() + "/";
        }

        /// <summary>
        /// 创建倒计时服务
        /// </summary>
        protected override CountdownProviderBase CreateCountdownProvider()
        {
            // Countdown timing is delegated to a KrCountdownProvider that receives this platform
            // instance.
            return new KrCountdownProvider(this);
        }

        /// <summary>
        /// 获取退出登录线路
        /// </summary>
        public override string GetQuitPTLine()
        {
            return GetLine() + "/user/login/account";
        }

        /// <summary>
        /// 退出登录
        /// </summary>
        public override void QuitPT()
        {
            // Logs out with a plain GET that carries the index page as Referer. The reply lands in
            // text and is never inspected, so a failed logout passes silently.
            string pURL = this.GetQuitPTLine();
            string refer = this.GetIndexLine();
            string text = "";
            HttpHelper.GetResponse(ref text, pURL, "GET", string.Empty, refer, 10000, "UTF-8", true, false, "");
        }

        /// <summary>
        /// 检查投注返回
        /// </summary>
        /// <param name="pResponseText">响应文本</param>
        /// <param name="pIsChange">是否检查转账</param>
        /// <returns>是否成功</returns>
        public override bool CheckReturn(string pResponseText, bool pIsChange)
        {
            return pResponseText.Contains("\\u6295\\u6ce8\\u6210\\u529f") || pResponseText == "投注成功";
        }

        /// <summary>
        /// 获取返回信息
        /// </summary>
        /// <param name="pResponseText">响应文本</param>
        /// <returns>返回信息</returns>
        public override string GetReturn(string pResponseText)
        {
            // GraphQL 错误时取第一条错误信息
            if (pResponseText.Contains("errors"))
            {
                // Any reply containing the substring errors is parsed as a GraphQL error envelope
                // and reduced to the first error's message. For example, a reply whose errors list
                // holds one message x gives the hint x. Any other reply goes back unchanged.
                KrBetResult betResult = JsonConvert.DeserializeObject<KrBetResult>(pResponseText);
                pResponseText = betResult.errors.FirstOrDefault().message;
            }
            return pResponseText;
        }

        /// <summary>
        /// 检查是否断网
        /// </summary>
        /// <param name="pHint">提示信息</param>
        /// <returns>是否断网</returns>
        public override bool CheckBreakConnect(string pHint)
        {
            // Any hint that mentions login counts as a dropped session. GetAccountsMem uses this
            // to set Platform.IsOffline, and from then on it skips account polls.
            return pHint.Contains("登录");
        }

        /// <summary>
        /// 格式化投注返回
        /// </summary>
        /// <param name="pResponseText">响应文本</param>
        /// <returns>格式化后的响应文本</returns>
        public override string FormatReturn(string pResponseText)
        {
            if (CheckReturn(pResponseText, false))
            {
                return "投注成功";
            }
            else if (pResponseText.Contains("{") && MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
            {
                return Tools.HandleUnicodeString(Tools.SubstringData(pResponseText, "\"message\":\"", "\"", 0));
            }
            return pResponseText;
        }

        // ==================== HTTP 请求方法 ====================

        /// <summary>
        /// 处理站台请求（获取奖金设置）
        /// </summary>
        public override void GetSite(ConfigurationStatus.LotteryType pType, string playName = "") { }

        /// <summary>
        /// 浮动奖金处理
        /// </summary>
        public string floatPrize(string oriPrize, double? floatFactor = 1, double? user_max_bonus = 1)
        {
            // Null or empty input is returned as it is, before FeePolicy is consulted.
            if (string.IsNullOrEmpty(oriPrize)) return oriPrize;
            // The factor comes from FeePolicy, using this account's PTID and DualModeType (set by
            // GetAccountsMem) plus the caller's user_max_bonus and floatFactor. The same oriPrize
            // can therefore scale differently between account modes.
            decimal factor = FeePolicy.FloatFactor(this.PTID, this.DualModeType, user_max_bonus, floatFactor);
            // Matches signed integers and decimals, including forms such as 5. and .5. Every
            // number inside a composite prize string is scaled, while separators such as : or ;
            // and any entry names stay untouched.
            var reg = new Regex(@"[+-]?(?:\d+\.?\d*|\.\d+)", RegexOptions.Compiled);
            var floatedPrize = reg.Replace(oriPrize, m =>
            {
                // Parsing uses the invariant culture, so a dot is always the decimal separator. A
                // match that fails to parse, for example one too large for decimal, is kept
                // verbatim.
                if (decimal.TryParse(m.Value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out decimal v))
                {
                    // Scaled values keep at most three decimals and drop trailing zeros. Example:
                    // 19.5 with factor 0.98 gives 19.11, and 1.2:3 with factor 2 gives 2.4:6.
                    return (v * factor).ToString("0.###", System.Globalization.CultureInfo.InvariantCulture);
                }
                return m.Value;
            });
            return floatedPrize;
        }
        /// <summary>
        /// Returns the prize string for a play. An empty play name gives empty, and UpDown
        /// lotteries get a CG prize. Otherwise a cached value is returned when one exists; if not,
        /// the method queries getGameBonus for this game and play ID, formats the bonus list by
        /// lottery group and caches the result. On an exception it logs and falls back to
        /// base.GetPrize, except for UpDown, which returns empty.
        /// </summary>
        public override string GetPrize(ConfigurationStatus.LotteryType pType, string playName)
        {
            if (string.IsNullOrEmpty(playName))
            {
                return string.Empty;
            }
            string pIndexHtml = string.Empty;

            // UpDown lotteries take their prize from CgHelper and store it in Prize, which
            // BetsMain later passes to CgHelper.Bet. The GraphQL bonus query is never made for
            // them.
            if (MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
            {
                this.Prize = Games.CgHelper.GetCgPrize(GetBetsLotteryID(pType));
                return Prize;
            }
            try
            {
                // The cache key joins account, lottery type and play name, for example
                // 12_{type}_前三直选复式. Two accounts on the same lottery type therefore keep separate
                // prizes.
                string uKey = $"{MainStatusInfo.Account.PTID}_{pType}_{playName}";

                // A cache hit skips the network call. Entries are only added with TryAdd below, so
                // a later computation for the same key does not replace the first stored value.
                if (MainStatusInfo.Lottery.Group != ConfigurationStatus.LotteryGroup.UpDown && PrizeStorage.TryGetValue(uKey, out var output))
                {
                    return output;
                }
                // The bonus query needs a game_type_id. When GetPlayMethodID returns empty, for
                // example for a PC28 name without an odds range, the prize is empty.
                string pMethodID = GetPlayMethodID(pType, playName);
                if (string.IsNullOrEmpty(pMethodID))
                {
                    return string.Empty;
                }
                // The request body is an anonymous object serialized by Json.NET, so the
                // serializer handles quoting and the query's newlines. The parenthesis and bracket
                // rewriting used by the hand-written payloads is not needed here.
                var datIndex = new
                {
                    operationName = "getGameBonus",
                    variables = new
                    {
                        game_id = this.GetBetsLotteryID(pType),
                        game_type_id = pMethodID
                    },
                    query = "query getGameBonus($game_id: Int!, $game_type_id: Int!) {\n  User {\n    id\n user_red_line\n    lottery_game_bonus_v2(game_id: $game_id, game_type_id: $game_type_id) {\n      user_percent\n      user_percent_min\n      user_max_bonus\n      user_min_bonus\n      lottery_bonus_list {\n        min_bonus\n        max_bonus\n        name\n        original_bonus\n        __typename\n      }\n      __typename\n    }\n    __typename\n  }\n}\n"
                };
                string text = JsonConvert.SerializeObject(datIndex);
                string line = this.GetAccountsMemLine(pType);
                // Posts with the index page as Referer and deserializes the reply straight into
                // LotteryInfo. A reply without data.User throws, and the catch below handles it.
                HttpHelper.GetResponse1(ref pIndexHtml, line, "POST", text, GetIndexLine(), 10000, "UTF-8", true, "", false);
                LotteryInfo lotteryMemInfo = JsonConvert.DeserializeObject<LotteryInfo>(pIndexHtml);
                // Sets the global red-line flag from the user record on every uncached lookup. The
                // flag is true only when user_red_line is exactly Enum1.
                AppStatus.UserRedLine = lotteryMemInfo.data.User.user_red_line.Equals("Enum1");
                var group = lotteryMemInfo.data.User.lottery_game_bonus_v2;
                double userMaxBonus = group.user_max_bonus;
                // Only the first bonus entry decides whether a prize exists. The single-prize path
                // below uses just this entry, while mixed plays read the whole list.
                lottery_bonus_list bonusList = group.lottery_bonus_list.FirstOrDefault();
                if (bonusList != null)
                {
                    // floatFactor is computed once, from FeePolicy with the group's user_max_bonus
                    // and a base of 1. Branches that call floatPrize pass it on, and the GP3D
                    // branches multiply by it directly.
                    double floatFactor = (double)FeePolicy.FloatFactor(this.PTID, this.DualModeType, group.user_max_bonus, 1);
                    string prize = string.Empty;
                    // Mixed-prize handling applies when the lottery is UpDown or the play name
                    // contains any keyword from the group's mix-prize list. These plays get
                    // several odds joined into one string instead of a single number.
                    if (MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown || AppInfo.GetMixPrizeMethodList(MainStatusInfo.Lottery.Group).Exists(t => playName.Contains(t)))
                    {
                        // Dragon-tiger and baccarat return three odds in the fixed order
                        // dragon:tiger:tie, or player:banker:tie for baccarat. Each value is half
                        // of max_bonus, and the float factor is not applied.
                        if (MainStatusInfo.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.LuckyDragonTiger) || MainStatusInfo.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.LuckyBaccarat))
                        {
                            // 龙虎/百家乐独立奖金：用 name 把每个投注按钮映射到对应的赔率字段
                            var baccList = group.lottery_bonus_list?.ToList() ?? new List<lottery_bonus_list>();
                            // The value 0 marks a side that no bonus entry matched. It is also the
                            // test for the positional fallback below.
                            string prizeDragon = "0", prizeTiger = "0", prizeTie = "0";
                            bool isLDT = MainStatusInfo.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.LuckyDragonTiger);
                            // Aliases are compared exactly, ignoring case. Baccarat puts the
                            // player names in the first slot and the banker names in the second,
                            // so one three-slot output serves both games.
                            string[] dragonNames = isLDT ? new[] { "龙", "dragon" } : new[] { "闲", "play", "bcr_play" };
                            string[] tigerNames  = isLDT ? new[] { "虎", "tiger" }  : new[] { "庄", "bank", "bcr_bank" };
                            string[] tieNames    = new[] { "和", "tie", "bcr_tie" };
                            foreach (var b in baccList)
                            {
                                string bName = b.name ?? string.Empty;
                                // 奖金取 max_bonus 的一半
                                string odds = (b.max_bonus / 2d).ToString("0.###");
                                // For each entry, the first matching alias group wins, and a later
                                // entry for the same side overwrites an earlier one. Example:
                                // entries dragon 3.9, tiger 3.9 and tie 17 give 1.95, 1.95 and
                                // 8.5.
                                if (dragonNames.Any(k => bName.Equals(k, StringComparison.OrdinalIgnoreCase))) prizeDragon = odds;
                                else if (tigerNames.Any(k => bName.Equals(k, StringComparison.OrdinalIgnoreCase))) prizeTiger = odds;
                                else if (tieNames.Any(k => bName.Equals(k, StringComparison.OrdinalIgnoreCase))) prizeTie = odds;
                            }
                            // 兜底：name 未匹配到时，按列表顺序取值
                            if (prizeDragon == "0" && prizeTiger == "0" && prizeTie == "0" && baccList.Count >= 3)
                            {
                                // Reached only when no entry name matched and the list has at
                                // least three entries; the first three entries are then taken as
                                // dragon, tiger and tie. With fewer than three entries and no name
                                // match, the result stays 0:0:0.
                                prizeDragon = (baccList[0].max_bonus / 2d).ToString("0.###");
                                prizeTiger  = (baccList[1].max_bonus / 2d).ToString("0.###");
                                prizeTie    = (baccList[2].max_bonus / 2d).ToString("0.###");
                            }
                            // The odds are joined with colons, for example 1.95:1.95:8.5, then
                            // cached and returned. The console line records the raw list so the
                            // name mapping can be checked.
                            prize = prizeDragon + ":" + prizeTiger + ":" + prizeTie;
                            Console.WriteLine($"[LDT/Baccarat GetPrize] PTID={this.PTID}, Group={MainStatusInfo.Lottery.Group}, playName={playName}, UserRedLine={AppStatus.UserRedLine}, bonus_list=[{string.Join(";", baccList.Select(b => $"{b.name}:max={b.max_bonus}:orig={b.original_bonus}"))}], result={prize}");
                            PrizeStorage.TryAdd(uKey, prize);
                            return prize;
                        }
                        else if (MainStatusInfo.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.GP3D) && playName.Contains("和值和值"))
                        {
                            // 3D 和值和值：每档奖金乘浮动系数后除以 2
                            var sumSums = group.lottery_bonus_list?.ToList() ?? new List<lottery_bonus_list>();
                            // Each bonus tier becomes max_bonus times floatFactor, halved, in list
                            // order. Example: tiers 20 and 10 with factor 0.98 give 9.8:4.9.
                            var vals1 = sumSums.Select(b => (b.max_bonus * floatFactor / 2d).ToString("0.###")).ToList();
                            prize = string.Join(":", vals1);
                            Console.WriteLine($"[GP3D 和值和值 GetPrize] PTID={this.PTID}, playName={playName}, UserRedLine={AppStatus.UserRedLine}, floatFactor={floatFactor}, bonus_list=[{string.Join(";", sumSums.Select(b => $"{b.name}:max={b.max_bonus}:orig={b.original_bonus}"))}], result={prize}");
                            PrizeStorage.TryAdd(uKey, prize);
                            return prize;
                        }
                        else if (MainStatusInfo.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.GP3D) && playName.Contains("和值过关"))
                        {
                            // 3D 和值过关：每档奖金乘浮动系数后除以 2
                            var sumSums = group.lottery_bonus_list?.ToList() ?? new List<lottery_bonus_list>();
                            // Uses the same per-tier formula and colon-joined layout as the 和值和值
                            // branch, but under the 和值过关 log label.
                            var vals1 = sumSums.Select(b => (b.max_bonus * floatFactor / 2d).ToString("0.###")).ToList();
                            prize = string.Join(":", vals1);
                            Console.WriteLine($"[GP3D 和值过关 GetPrize] PTID={this.PTID}, playName={playName}, UserRedLine={AppStatus.UserRedLine}, floatFactor={floatFactor}, bonus_list=[{string.Join(";", sumSums.Select(b => $"{b.name}:max={b.max_bonus}:orig={b.original_bonus}"))}], result={prize}");
                            PrizeStorage.TryAdd(uKey, prize);
                            return prize;
                        }
                        else if (MainStatusInfo.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.GPSSC))
                        {
                            // Only 棋牌 plays get a dedicated GPSSC format. Any other mixed GPSSC
                            // play falls through to the generic colon-joined loop after this
                            // chain.
                            if (playName.StartsWith("棋牌"))
                            {
                                List<string> prizeList = new();
                                foreach (var bonus in group.lottery_bonus_list)
                                {
                                    // Each entry keeps its name, so the result is name:prize pairs
                                    // joined by semicolons. For example, entry A with max_bonus 2
                                    // and a factor of 1 gives A:2.
                                    prizeList.Add($"{bonus.name}:{floatPrize(bonus.max_bonus.ToString(), floatFactor, group.user_max_bonus)}");
                                }
                                prize = string.Join(";", prizeList);
                                Console.WriteLine($"[棋牌GetPrize] PTID={this.PTID}, playName={playName}, user_max_bonus={userMaxBonus}, floatFactor={floatFactor}, bonus_list=[{string.Join(";", group.lottery_bonus_list.Select(b => $"{b.name}:{b.max_bonus}:{b.original_bonus}"))}], result={prize}");
                                PrizeStorage.TryAdd(uKey, prize);
                                return prize;
                            }
                        }
                        else if (MainStatusInfo.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.GPPC28))
                        {
                            // PC28：名称为空时按玩法和下标补全名称
                            List<string> prizeList = new();
                            // Select is lazy and runs once, inside the foreach below. It fills
                            // missing names in place on the deserialized entries, using the play
                            // keyword and the entry's index; entries that already have a name keep
                            // it.
                            var groups = group.lottery_bonus_list.Select((item, index) =>
                            {
                                if (string.IsNullOrEmpty(item.name))
                                {
                                    switch (playName)
                                    {
                                        // Sum entries pair symmetric totals that share odds: index
                                        // 0 covers sums 0 and 27, and index 13 covers sums 13 and
                                        // 14. Fourteen entries therefore cover all 28 sums.
                                        case var _ when playName.Contains("和值"):
                                            switch (index)
                                            {
                                                case 0: item.name = "和值0、27"; break;
                                                case 1: item.name = "和值1、26"; break;
                                                case 2: item.name = "和值2、25"; break;
                                                case 3: item.name = "和值3、24"; break;
                                                case 4: item.name = "和值4、23"; break;
                                                case 5: item.name = "和值5、22"; break;
                                                case 6: item.name = "和值6、21"; break;
                                                case 7: item.name = "和值7、20"; break;
                                                case 8: item.name = "和值8、19"; break;
                                                case 9: item.name = "和值9、18"; break;
                                                case 10: item.name = "和值10、17"; break;
                                                case 11: item.name = "和值11、16"; break;
                                                case 12: item.name = "和值12、15"; break;
                                                case 13: item.name = "和值13、14"; break;
                                            }
                                            break;
                                        // Cases are substring tests, so their order matters: a
                                        // later case is reached only when playName contains none
                                        // of the earlier keywords.
                                        case var _ when playName.Contains("大小单双"):
                                            switch (index)
                                            {
                                                case 0: item.name = "大"; break;
                                                case 1: item.name = "小"; break;
                                                case 2: item.name = "单"; break;
                                                case 3: item.name = "双"; break;
                                            }
                                            break;
                                        case var _ when playName.Contains("组合"):
                                            switch (index)
                                            {
                                                case 0: item.name = "大单"; break;
                                                case 1: item.name = "大双"; break;
                                                case 2: item.name = "小单"; break;
                                                case 3: item.name = "小双"; break;
                                            }
                                            break;
                                        case var _ when playName.Contains("极值"):
                                            switch (index)
                                            {
                                                case 0: item.name = "极大"; break;
                                                case 1: item.name = "极小"; break;
                                            }
                                            break;
                                        case var _ when playName.Contains("龙虎豹"):
                                            switch (index)
                                            {
                                                case 0: item.name = "龙"; break;
                                                case 1: item.name = "虎"; break;
                                                case 2: item.name = "豹"; break;
                                            }
                                            break;
                                        case var _ when playName.Contains("豹子"):
                                            if (index == 0) item.name = "豹子";
                                            break;
                                        case var _ when playName.Contains("对子"):
                                            if (index == 0) item.name = "对子";
                                            break;
                                        case var _ when playName.Contains("顺子"):
                                            if (index == 0) item.name = "顺子";
                                            break;
                                    }
                                }
                                return item;
                            });
                            foreach (var item in groups)
                            {
                                // Sum names are expanded into one pair per sum value. Example:
                                // 和值0、27 with max_bonus 900 becomes 0:900 and 27:900 before
                                // scaling, so the PC28 prize string lists every sum separately.
                                if (item.name.StartsWith("和值"))
                                {
                                    var names = item.name.Replace("和值", string.Empty);
                                    foreach (var j in names.Split('、'))
                                    {
                                        prizeList.Add($"{j}:{floatPrize(item.max_bonus.ToString(), floatFactor, group.user_max_bonus)}");
                                    }
                                }
                                else
                                {
                                    // For 极值 plays, a name without the 极 prefix gets it, so a
                                    // server name 大 becomes 极大. This matches the 极大/极小 labels that
                                    // GetNumberList1 maps for PC28.
                                    if (playName.Contains("极值"))
                                    {
                                        item.name = item.name.StartsWith("极") ? item.name : $"极{item.name}";
                                    }
                                    prizeList.Add($"{item.name}:{floatPrize(item.max_bonus.ToString(), floatFactor, group.user_max_bonus)}");
                                }
                            }
                            // PC28 prizes are name:value pairs joined by semicolons, unlike the
                            // colon-only strings of the generic branch.
                            prize = string.Join(";", prizeList);
                            PrizeStorage.TryAdd(uKey, prize);
                            return prize;
                        }
                        // Generic mixed format: each entry's max_bonus is halved, scaled and
                        // prefixed with a colon, and the leading colon is then trimmed. Example:
                        // 10 and 4 with a factor of 1 give 5:2.
                        foreach (var bonus in group.lottery_bonus_list)
                        {
                            prize += $":{floatPrize((bonus.max_bonus / 2).ToString(), floatFactor, group.user_max_bonus)}";
                        }
                        prize = prize.TrimStart(':');
                        PrizeStorage.TryAdd(uKey, prize);
                        return prize;
                    }
                    // Single-prize plays use only the first entry's max_bonus, scaled but not
                    // halved.
                    prize = floatPrize(bonusList.max_bonus.ToString(), floatFactor, group.user_max_bonus);
                    PrizeStorage.TryAdd(uKey, prize);
                    return prize;
                }
                // With no bonus entries, non-UpDown groups report no prize and return before
                // base.GetPrize is tried.
                if (MainStatusInfo.Lottery.Group != ConfigurationStatus.LotteryGroup.UpDown)
                {
                    return string.Empty;
                }
                Rebate = userMaxBonus.ToString();
            }
            catch (Exception e)
            {
                // Failures in the request or in parsing are only logged; control then reaches the
                // fallback below.
                GlobalMethod.WriteLog(e.ToString());
            }
            if (MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
            {
                return string.Empty;
            }
            // Non-UpDown lookups that failed with an exception end here and use the base
            // platform's prize lookup.
            return base.GetPrize(pType, playName);
        }

        /// <summary>
        /// 获取账号信息（余额、退点、地址）
        /// </summary>
        public override void GetAccountsMem(ConfigurationStatus.LotteryType pType, ConfigurationStatus.SCAccountData pInfo)
        {
            try
            {
                // Account polling returns at once while IsOffline is set, which happens after
                // CheckBreakConnect has flagged an expired session.
                if (PlatformManagement.Platform.IsOffline)
                {
                    return;
                }
                string pURL = this.GetAccountsMemLine(pType);
                string refer = GetIndexLine();
                string pIndexHtml = "";
                // Hand-written getUser query: JSON braces are written as parentheses and GraphQL
                // arguments as square brackets. PTUserID from the last successful InputWeb is
                // spliced into dividend_setting, so this must run after login.
                string obj = "(\"operationName\":\"getUser\",\"variables\":(),\"query\":\"query getUser (\n  User (\n    id\n    user_account\n   dual_mode\n  user_name\n    user_email\n    user_nickname\n    user_avatar\n    is_proxy\n    is_bind_google_code\n    has_bind_bank_card\n    has_set_balance_password\n    has_bind_bank_card\n    user_balance[product_id: Enum1]\n    mobile_number\n    user_setting (\n      different_login_ip_check\n      __typename\n    )\n    user_safe_question (\n      question_id\n      answer\n      __typename\n    )\n    personal_report (\n      user_percent\n      __typename\n    )\n    last_login_record[count: 5] (\n      login_ip\n      login_time\n      __typename\n    )\n    is_allow_show_user_third_part_rebate_daily\n    user_dailypay_list (\n      id\n      __typename\n    )\n    user_bet_reward\n    user_deficit_reward_list (\n      id\n      __typename\n    )\n    dividend_setting[user_id: " + this.PTUserID + "] (\n      can_deliver\n      can_edit\n      __typename\n    )\n    is_internal_test\n    __typename\n  )\n  Language (\n    member_type (\n      k\n      v\n      __typename\n    )\n    __typename\n  )\n)\n\")";
                // Once ReplacePostdataChar has run, every square bracket becomes a parenthesis, so
                // the sent query contains user_balance(product_id: Enum1) and
                // dividend_setting(user_id: …).
                string pPostData = ReplacePostdataChar(obj).Replace("[", "(").Replace("]", ")");
                HttpHelper.GetResponse1(ref pIndexHtml, pURL, "POST", pPostData, refer, 10000, "UTF-8", true, "", false);
                // A reply that mentions login means the session expired. The platform is marked
                // offline and no balance fields are read.
                if (CheckBreakConnect(pIndexHtml))
                {
                    PlatformManagement.Platform.IsOffline = true;
                }
                else
                {
                    this.BankBalance = Tools.SubstringData(pIndexHtml, "\"user_balance\":", ",", 0);
                    // dual_mode may arrive quoted or bare; trimming spaces and quotes gives the
                    // same DualModeType either way. FeePolicy.FloatFactor reads this value later
                    // when scaling prizes.
                    this.DualModeType = Tools.SubstringData(pIndexHtml, "\"dual_mode\":", ",", 0)?.Trim().Trim('"');
                    MainStatusInfo.Account.BankBalance = Convert.ToDouble(this.BankBalance);
                    // Prize is filled from user_percent only while it is empty, so a value already
                    // set, for example by the UpDown branch of GetPrize, is kept. Thousands
                    // separators are stripped, so 1,960 becomes 1960.
                    if (Prize == "")
                    {
                        Prize = Tools.SubstringData(pIndexHtml, "\"user_percent\":\"", "\"", 0).Replace(",", "");
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 网站登录主方法
        /// </summary>
        public override bool WebLoginMain(string pID, string pW, ref string pHint)
        {
            string captchaId = string.Empty;
            string captchaBase64 = string.Empty;
            string captchaCode = string.Empty;
            // The captcha is fetched first. Only when the site says it must be verified is the
            // decoded image shown in an input dialog for the user to type the code; captchaId is
            // passed to InputWeb either way.
            if (this.IsCaptchaNeedVerify(ref captchaId, ref captchaBase64))
            {
                captchaCode = Tools.GetInputDialogForm("请输入验证码", "", "", false, captchaBase64, false);
            }
            // The result of InputWeb is returned directly, and pHint carries its message on
            // failure.
            if (!this.InputWeb(pID, pW, "", "", "", captchaId, captchaCode, ref pHint))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 网页登录
        /// </summary>
        public bool InputWeb(string pID, string pW, string pGoogleCode, string pBankName, string pTwoToken, string captchaId, string captchaCode, ref string pHint)
        {
            // Logs in with the Login mutation. On two specific error codes it prompts the user and
            // calls itself again with the extra field. On success it stores PTUserID and the bet
            // token, and for 涨跌 lotteries it also opens the CG game entrance.
            string refer = GetLoginLine();
            string pIndexHtml = "";
            // text keeps the raw password, so each retry below resends the unescaped value and
            // jsonValue escapes it once per attempt.
            string text = pW;
            // Each value goes in as a JSON string body with its brackets as \u escapes, so the
            // bracket rewriting below leaves it as typed.
            Func<string, string> jsonValue = s => { string q = JsonConvert.ToString(s ?? ""); return q.Substring(1, q.Length - 2).Replace("(", "\\u0028").Replace(")", "\\u0029").Replace("[", "\\u005b").Replace("]", "\\u005d"); };
            // Object braces are written as parentheses and GraphQL parentheses as square brackets,
            // because literal braces would break string.Format. After ReplacePostdataChar, the
            // trailing Replace turns every [ and ] into ( and ), which is why user values had
            // their brackets pre-escaped.
            string pPostData = ReplacePostdataChar(string.Format("(\"operationName\":null,\"variables\":(\"app_key\":\"{0}\",\"account\":\"{1}\",\"password\":\"{2}\",\"captcha_id\":\"{3}\",\"captcha_code\":\"{4}\",\"google_code\":\"{5}\",\"bank_card_real_name\":\"{6}\",\"two_step_token\":\"{7}\"),\"query\":\"mutation [$app_key: String!, $account: String!, $password: String!, $captcha_id: String, $captcha_code: String, $google_code: String, $bank_card_real_name: String, $two_step_token: String] (\n  info: Login[app_key: $app_key, account: $account, password: $password, captcha_id: $captcha_id, captcha_code: $captcha_code, google_code: $google_code, bank_card_real_name: $bank_card_real_name, two_step_token: $two_step_token] (\n    user_id\n    token\n    user_info (\n      id\n      user_account\n      user_email\n      user_name\n      is_beta\n      mobile_number\n      is_bind_google_code\n      has_bind_bank_card\n      has_set_balance_password\n      __typename\n    )\n    __typename\n  )\n)\n\")", App_Key, jsonValue(pID), jsonValue(text), jsonValue(captchaId), jsonValue(captchaCode), jsonValue(pGoogleCode), jsonValue(pBankName), jsonValue(pTwoToken))).Replace("[", "(").Replace("]", ")");
            // Posted to the GraphQL URL with the login page as Referer. Success is detected only
            // by user_id appearing in the reply.
            HttpHelper.GetResponse1(ref pIndexHtml, GetApiUrl, "POST", pPostData, refer, 10000, "UTF-8", true, "", false);
            if (!pIndexHtml.Contains("user_id"))
            {
                // Error 10297 asks for a Google code. The reply's message goes on as
                // two_step_token together with the typed code, the captcha fields are left empty,
                // and the call recurses. Each prompt adds one level of recursion, so repeated
                // wrong codes keep prompting.
                if (pIndexHtml.Contains("\"error_code\":10297"))
                {
                    string other_code = Tools.SubstringData(pIndexHtml, "\"message\":\"", "\"", 0);
                    // 弹框输入谷歌验证码
                    string pGoogleCode1 = Tools.GetInputDialogForm("请输入谷歌验证码", "", "", false, "", false);
                    return this.InputWeb(pID, text, pGoogleCode1, "", other_code, "", "", ref pHint); // 重新登录；
                }
                else if (pIndexHtml.Contains("\"error_code\":10295"))
                {
                    // 这种情况属于需要输入开户人姓名才能登录
                    string other_code = Tools.SubstringData(pIndexHtml, "\"message\":\"", "\"", 0);
                    // 弹框输入银行卡开户人姓名
                    string pBankName1 = Tools.GetInputDialogForm("请输入银行卡开户人姓名", "", "", false, "", false);
                    // Same retry shape as error 10297, but the typed holder name goes in
                    // bank_card_real_name, with the message again sent as two_step_token.
                    return this.InputWeb(pID, text, "", pBankName1, other_code, "", "", ref pHint); // 重新登录；
                }
                pHint = Tools.HandleUnicodeString(Tools.SubstringData(pIndexHtml, "\"message\":\"", "\"", 0));
                return false;
            }
            // user_id is cut up to the next comma, so another field must follow it in the reply.
            // GetAccountsMem later splices this value into its query.
            this.PTUserID = Tools.SubstringData(pIndexHtml, "\"user_id\":", ",", 0);
            // These are static HttpHelper fields, so the token is shared by every later request
            // that reads BetsTokenKey and BetsTokenValue.
            HttpHelper.BetsTokenKey = "authorization"; // 投注需要的tokenkey
            HttpHelper.BetsTokenValue = Tools.SubstringData(pIndexHtml, "\"token\":\"", "\"", 0); // 投注需要的tokenvalue

            if (MainStatusInfo.Lottery.Name.Contains("涨跌")) // 如果是CG游戏，需要先获取CG游戏的地址
            {
                // Requests the CG entrance with url_key cg2. If thirdpart_entrance is absent
                // anywhere along data.User, the whole login is reported as failed, even though the
                // site login itself succeeded.
                var cgEntranceReq = new CgEntranceReq();
                cgEntranceReq.variables.url_key = "cg2";
                HttpHelper.GetResponse1(ref pIndexHtml, GetApiUrl, "POST", JsonConvert.SerializeObject(cgEntranceReq), refer, 10000, "UTF-8", true, "", false);
                var cgEntranceRes = JsonConvert.DeserializeObject<CgEntranceRes>(pIndexHtml);
                // 这里查询到地址，就跳到CG去玩了，不需要接下来的操作了
                if (!string.IsNullOrEmpty(cgEntranceRes?.data?.User?.thirdpart_entrance))
                {
                    // 这里需要打开CG地址，再跳过去玩
                    Games.CgHelper.DoCgLogin(cgEntranceRes?.data?.User?.thirdpart_entrance, false);
                }
                else
                {
                    pHint = "CG游戏登入失败，请确认";
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 验证码是否需要验证
        /// </summary>
        private bool IsCaptchaNeedVerify(ref string captchaId, ref string captchaBase64)
        {
            bool bNeedVerify = false;
            // The CaptchaData query returns the id, the image and the need_verify flag. variables
            // is an empty object because the query takes no arguments.
            var captchaReq = new
            {
                variables = new { },
                query = "{\n  CaptchaData {\n    captcha_id\n    captcha_base64_string\n    need_verify\n    __typename\n  }\n}\n"
            };

            string captchaPostData = JsonConvert.SerializeObject(captchaReq);
            string captchaResponse = string.Empty;
            HttpHelper.GetResponse1(ref captchaResponse, GetApiUrl, "POST", captchaPostData, GetLoginLine(), 10000, "UTF-8", true, "", false);

            try
            {
                // An empty reply deserializes to null and skips the block below, which leaves the
                // method reporting that no captcha is needed. A malformed reply or a missing field
                // throws into the catch, with the same result.
                Captcha captchaEntity = JsonConvert.DeserializeObject<Captcha>(captchaResponse);
                if (!string.IsNullOrEmpty(captchaResponse))
                {
                    if (captchaEntity.data.CaptchaData.need_verify)
                    {
                        bNeedVerify = true;
                        // The data-URL prefix is removed so that only raw base64 reaches the input
                        // dialog. captchaId is copied even when no verification is needed.
                        captchaBase64 = captchaEntity.data.CaptchaData.captcha_base64_string.Replace("data:image/png;base64,", string.Empty);
                    }
                    captchaId = captchaEntity.data.CaptchaData.captcha_id;
                }
            }
            catch (Exception)
            {
                bNeedVerify = false;
            }
            return bNeedVerify;
        }

        /// <summary>
        /// 投注主方法（单个计划）
        /// </summary>
        public override bool BetsMain(ConfigurationStatus.SCPlan plan, ref string pHint)
        {
            // Wraps the plan in a one-item list so both overloads share the list logic.
            List<ConfigurationStatus.SCPlan> planList = new() { plan };
            return BetsMain(planList, ref pHint);
        }

        /// <summary>
        /// 投注主方法（支持任意玩法）
        /// 使用 GraphQL 格式 POST 投注
        /// </summary>
        public override bool BetsMain(List<ConfigurationStatus.SCPlan> planList, ref string pHint)
        {
            // PC28 走两面盘投注
            if (planList != null && planList.Count > 0 && MainStatusInfo.Lottery != null
                && MainStatusInfo.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.GPPC28))
            {
                // PC28 plans go to the two-side mutation, which submits one order per number.
                return BetsMainTwoSide(planList, ref pHint);
            }

            string text = "";
            bool flag = false;
            double num = 0.0;
            List<string> list = new();
            // orderPlans gets one entry for each order added to list, in the same order, so the
            // order_ids returned by the server can be mapped back to their plans by index.
            List<ConfigurationStatus.SCPlan> orderPlans = new();
            if (MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
            {
                // UpDown bets go to CgHelper with the game id and the Prize set by GetPrize; none
                // of the GraphQL code below runs.
                return Games.CgHelper.Bet(this.GetBetsLotteryID(MainStatusInfo.Lottery.Type), this.Prize, planList, ref pHint);
            }
            try
            {
                // URL and Referer come from the first plan's type. Since the address ignores the
                // type, every plan in the call is posted to the same GraphQL URL.
                ConfigurationStatus.SCPlan first = planList[0];
                string pURL = GetBetsLine(first.Type);
                string refer = GetBetsLine(first.Type);
                string pPostData = string.Empty;
                
                foreach (ConfigurationStatus.SCPlan i in planList)
                {
                    // Simulated (IsMNBets) plans are never submitted. If every plan is skipped,
                    // the empty-list check below reports success.
                    if (i.IsMNBets)
                    {
                        continue;
                    }
                    var dic1 = i.NumberDictionary;
                    // Walks each plan's nested NumberDictionary. Each inner key2 is one bet unit,
                    // which IsBetsSkipped can drop and which supplies the multiple through
                    // AutoTimes.
                    foreach (var key in dic1.Keys)
                    {
                        var dic2 = dic1[key];
                        foreach (var key2 in dic2.Keys)
                        {
                            if (i.IsBetsSkipped(key2, true))
                            {
                                continue;
                            }
                            var numberList = i.GetPTNumberList(dic2[key2]);
                            double num2 = i.AutoTotalMoney(key2, true);
                            // bet_mode is the literal One followed by the plan's UnitFirstString.
                            string unitName = "One" + i.UnitFirstString;
                            // Order template with parentheses for braces, so that string.Format
                            // can fill it. bet_percent is 0 with type AdjustPercentType in every
                            // order built here, and bet_info receives the GetNumberList1 string,
                            // whose quotes are already backslash-escaped.
                            var betText = "(\"game_id\":{0},\"game_type_id\":{1},\"game_cycle_id\":{2},\"bet_info\":\"{3}\",\"bet_mode\":\"{4}\",\"bet_multiple\":{5},\"bet_percent\":{6},\"bet_percent_type\":\"{7}\")";
                            // 特殊处理：PK10 定位胆 10 个号码拆成两个独立的注单
                            // 前 5 个号码用玩法 6，后 5 个号码用玩法 7
                            if (MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10 && i.Play == "定位胆定位胆" && numberList.Count == 10)
                            {
                                // 拆分成两个独立的注单
                                List<string> wanList = numberList.GetRange(0, 5);    // 前五名
                                // GetRange splits by list position, so numberList must be ordered
                                // by rank. Each half gets its own five-slot bet_info and the same
                                // multiple, and the plan is added to orderPlans twice.
                                List<string> qianList = numberList.GetRange(5, 5);   // 后五名
                                
                                // 前五名注单
                                string wanOrder = string.Format(betText, GetBetsLotteryID(i.Type), "6",
                                    i.CurrentExpectId, this.GetNumberList1(wanList, i.Play, i.RXWZ), unitName,
                                    Convert.ToInt32(i.AutoTimes(key2, true)), 0, "AdjustPercentType");
                                list.Add(this.ReplacePostdataChar(wanOrder));
                                orderPlans.Add(i);
                                
                                // 后五名注单
                                string qianOrder = string.Format(betText, GetBetsLotteryID(i.Type), "7",
                                    i.CurrentExpectId, this.GetNumberList1(qianList, i.Play, i.RXWZ), unitName,
                                    Convert.ToInt32(i.AutoTimes(key2, true)), 0, "AdjustPercentType");
                                list.Add(this.ReplacePostdataChar(qianOrder));
                                orderPlans.Add(i);
                            }
                            // 特殊处理：组选包胆拆成每个胆码一个独立的注单
                            else if (i.Play.Contains("组选包胆") && numberList.Count > 1)
                            {
                                // Group-inclusive (组选包胆) plays with several numbers become one
                                // order per number, each with the plan's full multiple. Three
                                // numbers give three orders and three orderPlans entries.
                                foreach (string single in numberList)
                                {
                                    List<string> oneList = new() { single };
                                    string oneOrder = string.Format(betText, GetBetsLotteryID(i.Type), GetPlayMethodID(i.Type, i.Play),
                                        i.CurrentExpectId, this.GetNumberList1(oneList, i.Play, i.RXWZ), unitName,
                                        Convert.ToInt32(i.AutoTimes(key2, true)), 0, "AdjustPercentType");
                                    list.Add(this.ReplacePostdataChar(oneOrder));
                                    orderPlans.Add(i);
                                }
                            }
                            else
                            {
                                // Default path: one order carries the whole number list.
                                text = string.Format(betText, GetBetsLotteryID(i.Type), GetPlayMethodID(i.Type, i.Play),
                                    i.CurrentExpectId, this.GetNumberList1(numberList, i.Play, i.RXWZ), unitName,
                                    Convert.ToInt32(i.AutoTimes(key2, true)), 0, "AdjustPercentType");
                                text = this.ReplacePostdataChar(text);
                                list.Add(text);
                                orderPlans.Add(i);
                            }
                            num += num2;
                        }
                    }
                }
                // With nothing to send, because every plan was simulated or skipped, the call
                // counts as a success with the success hint and makes no request.
                if (list.Count == 0)
                {
                    flag = true;
                    pHint = "投注成功";
                    return flag;
                }
                // ConvertGroup joins the orders with commas, and the result fills the input array
                // of the mutation.
                text = Tools.ConvertGroup(list, ",");
                // 以 GraphQL mutation 提交注单
                string pPostData1 = @"(""operationName"":""AddLotteryOrders"",""variables"":(""input"":[{0}]),""query"":""mutation AddLotteryOrders【$input: [AddLotteryOrderInputObj]!】 (
  AddLotteryOrders【orders: $input】 (
    message
    order_ids
    __typename
  )
)
"")";
                // The verbatim template's line breaks are normalized to \n, so the query text is
                // the same however the source file stores line endings. string.Format then fills
                // {0}, which works because the template has no literal braces.
                pPostData1 = string.Format(pPostData1.Replace("\r\n", "\n"), text);
                // Full-width brackets stand in for the query's parentheses, because the template
                // needs real square brackets for the input array and the [AddLotteryOrderInputObj]
                // type. They become ( and ) only after ReplacePostdataChar has run.
                pPostData = this.ReplacePostdataChar(pPostData1).Replace("【", "(").Replace("】", ")");
                // Uses GlobalData's connecting timeout instead of the fixed 10000 used by the
                // other calls, and CheckReturn then judges success from the raw reply.
                HttpHelper.GetResponse1(ref text, pURL, "POST", pPostData, refer, GlobalData.INT_ECINT_CONNECTING_TIMEOUT, "UTF-8", true, "", true);
                flag = CheckReturn(text, true);
                if (flag)
                {
                    try
                    {
                        // 成功返回里带 order_ids，按注单顺序写回 OrderIds（空值跳过）
                        var m = System.Text.RegularExpressions.Regex.Match(text, "\"order_ids\"\\s*:\\s*\\[([^\\]]*)\\]");
                        if (m.Success)
                        {
                            var ids = m.Groups[1].Value.Split(',');
                            // The loop stops at the shorter of ids and orderPlans. Example: plan A
                            // split into two PK10 orders plus plan B with one order gives
                            // orderPlans A,A,B; ids 101,102,103 then set A.OrderIds to 101,102 and
                            // B.OrderIds to 103. Existing ids are appended to, not replaced.
                            for (int k = 0; k < ids.Length && k < orderPlans.Count; k++)
                            {
                                string idVal = ids[k].Trim().Trim('"').Trim();
                                if (idVal.Length == 0) continue;
                                var p = orderPlans[k];
                                p.OrderIds = string.IsNullOrEmpty(p.OrderIds) ? idVal : p.OrderIds + "," + idVal;
                            }
                        }
                    }
                    catch
                    {
                    }
                }
                // The hint is set from the reply on both success and failure, and GetReturn
                // extracts a GraphQL error message when one is present.
                pHint = GetReturn(text);
                return flag;
            }
            catch (Exception e)
            {
                // The built orders are logged with the stack trace. flag is returned as it stands,
                // so it is true only if the exception came after CheckReturn had succeeded.
                WebLog.WebLogAgent.Error("投注报错:" + JsonConvert.SerializeObject(list) + " " + e.StackTrace);

                GlobalMethod.WriteLog(e.ToString());
                return flag;
            }
        }

        /// <summary>
        /// 两面盘/双面盘投注（用于 GPPC28）
        /// 每个号码单独生成一个注单。
        /// </summary>
        protected virtual bool BetsMainTwoSide(List<ConfigurationStatus.SCPlan> planList, ref string pHint)
        {
            string text = "";
            bool flag = false;
            List<string> list = new();
            try
            {
                ConfigurationStatus.SCPlan first = planList[0];
                string pURL = GetBetsLine(first.Type);
                string refer = GetBetsLine(first.Type);
                string pPostData = string.Empty;
                // Two-side order template: it has no bet_mode field and a different field order
                // from BetsMain's template. Braces are parentheses for the same string.Format
                // reason.
                var betText = "(\"game_id\":{0},\"game_type_id\":{1},\"bet_info\":\"{2}\",\"bet_multiple\":{3},\"game_cycle_id\":{4},\"bet_percent_type\":\"{5}\",\"bet_percent\":{6})";

                foreach (ConfigurationStatus.SCPlan j in planList)
                {
                    if (j.IsMNBets)
                    {
                        continue;
                    }
                    var dic1 = j.NumberDictionary;
                    foreach (var key in dic1.Keys)
                    {
                        var dic2 = dic1[key];
                        foreach (var key2 in dic2.Keys)
                        {
                            if (j.IsBetsSkipped(key2, true))
                            {
                                continue;
                            }
                            var numberList = j.GetPTNumberList(dic2[key2]);
                            // Each number becomes its own order with the plan's full multiple. For
                            // a 大小单双 play, numbers 大 and 单 give two orders whose bet_info are
                            // [[\"big\"]] and [[\"single\"]].
                            foreach (var singleNum in numberList)
                            {
                                // 每笔注单只投一个号码
                                pPostData = string.Format(betText, GetBetsLotteryID(j.Type), GetPlayMethodID(j.Type, j.Play),
                                    this.GetNumberList1(new List<string> { singleNum }, j.Play, j.RXWZ), Convert.ToInt32(j.AutoTimes(key2, true)),
                                    j.CurrentExpectId, "AdjustPercentType", 0);
                                pPostData = this.ReplacePostdataChar(pPostData);
                                list.Add(pPostData);
                            }
                        }
                    }
                }
                // An empty order list counts as success without a request, as in BetsMain.
                if (list.Count == 0)
                {
                    flag = true;
                    pHint = "投注成功";
                    return flag;
                }
                text = Tools.ConvertGroup(list, ",");
                // 以 GraphQL mutation 提交注单
                string pPostData1 = @"(""operationName"":""AddLotteryTwoSideOrder"",""variables"":(""orders"":[{0}]),""query"":""mutation AddLotteryTwoSideOrder【$orders: [AddLotteryOrderInputObj]】 (
  AddLotteryTwoSideOrder【orders: $orders】
)
"")";
                // Line endings are normalized as in BetsMain before {0} is filled with the
                // comma-joined orders.
                pPostData1 = string.Format(pPostData1.Replace("\r\n", "\n"), text);
                // The mutation selects no fields. The full-width brackets become parentheses,
                // while the [{0}] orders array and [AddLotteryOrderInputObj] keep their square
                // brackets.
                pPostData = this.ReplacePostdataChar(pPostData1).Replace("【", "(").Replace("】", ")");
                HttpHelper.GetResponse1(ref text, pURL, "POST", pPostData, refer, GlobalData.INT_ECINT_CONNECTING_TIMEOUT, "UTF-8", true, "", true);
                flag = CheckReturn(text, true);
                // No order ids are read back here, so OrderIds on PC28 plans is not updated.
                pHint = GetReturn(text);
                return flag;
            }
            catch (Exception e)
            {
                WebLog.WebLogAgent.Error("投注报错(GPPC28 TwoSide):" + JsonConvert.SerializeObject(list) + " " + e.StackTrace);
                GlobalMethod.WriteLog(e.ToString());
                return flag;
            }
        }

        /// <summary>
        /// 获取号码列表
        /// PRIVODOR 使用混合格式 [[...],...]
        /// </summary>
        public override string GetNumberList1(List<string> pNumberList, string playName, List<int> pRXWZ = null)
        {
            // Builds the bet_info string for one order: nested arrays of quoted numbers or labels,
            // with the quotes already escaped as \" because the result goes inside a JSON string
            // in the order template. The layout is chosen by lottery group and then by play name,
            // and a group or play with no matching branch returns an empty string.
            string text = "";
            if (MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC ||
                MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.GPTD)
            {
                // Non-fixed-position plays: each number string becomes its own array of single
                // characters, with * skipped. For example, 12 and 3 give [[\"1\",\"2\"],[\"3\"]].
                if (Tools.IsRequestNoFixed(playName))
                {
                    List<string> list1 = new();
                    foreach (string item in pNumberList)
                    {
                        List<string> list2 = new();
                        string text2 = item;
                        foreach (char c in text2)
                        {
                            string t = c.ToString();
                            if (t == "*")
                            {
                                continue;
                            }
                            string text3 = "\\\"" + t + "\\\"";
                            list2.Add(text3);
                        }
                        string s = Tools.ConvertGroup(list2, ",");
                        s = "[" + s + "]";
                        list1.Add(s);
                    }
                    text = Tools.ConvertGroup(list1, ",");
                    text = text.Replace("*", "[]");
                    text = "[" + text + "]";
                }
                else if (playName.Contains("定位胆"))
                {
                    // The fourth character of playName picks the position, so that character must
                    // be a key of the position dictionary. If it maps to 2 in a five-entry
                    // dictionary and the numbers are 1 and 5, the result is
                    // [[],[],[\"1\",\"5\"],[],[]].
                    Dictionary<string, int> dictionary = ExtendClass.GetPositionIndexDictionary();
                    int count = dictionary.Count;
                    int num = dictionary[playName[3].ToString()];
                    List<string> list3 = new();
                    for (int j = 0; j < count; j++)
                    {
                        string s2 = "*";
                        if (j == num)
                        {
                            List<string> list4 = new();
                            foreach (string item2 in pNumberList)
                            {
                                string text4 = "\\\"" + item2 + "\\\"";
                                list4.Add(text4);
                            }
                            s2 = Tools.ConvertGroup(list4, ",");
                            s2 = "[" + s2 + "]";
                        }
                        list3.Add(s2);
                    }
                    text = Tools.ConvertGroup(list3, ",");
                    text = text.Replace("*", "[]");
                    text = "[" + text + "]";
                }
                else if (Tools.IsLhd(playName))
                {
                    List<string> list5 = new();
                    List<string> list6 = new() { "dragon", "tiger", "tie" };
                    List<string> list7 = list6;
                    foreach (string item3 in pNumberList)
                    {
                        // DragonTigerIndexDictionary values are 1-based indexes into dragon, tiger
                        // and tie, and a number that is not in the dictionary throws. All choices
                        // go into a single inner array.
                        string text5 = "\\\"" + list7[ExtendClass.DragonTigerIndexDictionary[item3] - 1] + "\\\"";
                        list5.Add(text5);
                    }
                    text = Tools.ConvertGroup(list5, ",");
                    text = "[[" + text + "]]";
                }
                else if (playName.Contains("二大小单双"))
                {
                    // The entry is split at - into two position lists of characters and
                    // serialized. The big/small/odd/even characters are then replaced by English
                    // labels and the quotes escaped, so 大单-小双 becomes
                    // [[\"big\",\"single\"],[\"small\",\"double\"]].
                    pNumberList.ForEach(t =>
                    {
                        string[] sourceList = t.Split('-');
                        List<string> list1 = sourceList[0].Select(s => s.ToString()).ToList();
                        List<string> list2 = sourceList[1].Select(s => s.ToString()).ToList();
                        List<List<string>> lists = new() { list1, list2 };
                        text = JsonConvert.SerializeObject(lists);
                    });

                    text = text.Replace("大", "big");
                    text = text.Replace("小", "small");
                    text = text.Replace("单", "single");
                    text = text.Replace("双", "double");
                    text = text.Replace("\"", "\\\"");
                }
                else if (Tools.IsPlayL3SD1S_Q5L5SPZFGS(playName) || playName.Contains("组选包胆") || playName.Contains("一帆风顺") || playName.Contains("好事成双"))
                {
                    // These plays draw on one shared pool, so all numbers go into a single inner
                    // array, for example [[\"3\",\"7\"]]. For 组选包胆, BetsMain has already split the
                    // numbers into one per call.
                    List<string> list8 = new();
                    foreach (string item4 in pNumberList)
                    {
                        string text6 = "\\\"" + item4 + "\\\"";
                        list8.Add(text6);
                    }
                    text = Tools.ConvertGroup(list8, ",");
                    text = "[[" + text + "]]";
                }
                else if (Tools.IsPlayBDW1S_WXP2S(playName))
                {
                    // Compound plays, combination plays other than 组选60, and 组选6 use the pool
                    // form. Positional (任选) plays also get the RXWZ mask as a leading element, so
                    // mask positions 0 and 2 with numbers 1 and 2 give
                    // [[\"1\",\"0\",\"1\",\"0\",\"0\"],[[\"1\",\"2\"]]].
                    if (playName.Contains("复式") || (Tools.IsPlayZH(playName) && !playName.EndsWith("组选60")) || playName.EndsWith("组选6"))
                    {
                        List<string> list9 = new();
                        foreach (string item5 in pNumberList)
                        {
                            string text7 = "\\\"" + item5 + "\\\"";
                            list9.Add(text7);
                        }
                        text = Tools.ConvertGroup(list9, ",");
                        text = "[[" + text + "]]";
                        if (Tools.IsPlayPosition(playName))
                        {
                            text = GetRXWZString(pRXWZ) + text;
                            text = "[" + text + "]";
                        }
                    }
                    else if (playName.EndsWith("组选4") || playName.EndsWith("组选6") || playName.EndsWith("组选12") || playName.EndsWith("组选60"))
                    {
                        // Each entry is split into its characters before serializing, so 12 and 3
                        // become two inner arrays holding 1,2 and 3. The Trim calls strip the
                        // quote characters around the serialized text.
                        List<List<string>> v = pNumberList.Select(s => s.Select(c => c.ToString()).ToList()).ToList();
                        text = v.ToJson().ToJson();
                        text = text.TrimStart('"');
                        text = text.TrimEnd('"');
                        if (Tools.IsPlayPosition(playName))
                        {
                            text = GetRXWZString(pRXWZ) + text;
                            text = "[" + text + "]";
                        }
                    }
                    else if (Tools.IsPlayPosition(playName))
                    {
                        // Positional single plays: each number string becomes an array of its
                        // characters, the arrays are wrapped together and the mask is prefixed.
                        // Mask positions 0 and 1 with the number 12 give
                        // [[\"1\",\"1\",\"0\",\"0\",\"0\"],[[\"1\",\"2\"]]].
                        List<string> list10 = new();
                        for (int k = 0; k < pNumberList.Count; k++)
                        {
                            string text8 = pNumberList[k];
                            List<string> list11 = new();
                            string text9 = text8;
                            foreach (char c2 in text9)
                            {
                                string text10 = $"\\\"{c2}\\\"";
                                list11.Add(text10);
                            }
                            text8 = Tools.ConvertGroup(list11, ",");
                            text8 = "[" + text8 + "]";
                            list10.Add(text8);
                        }
                        text = Tools.ConvertGroup(list10, ",");
                        text = "[" + text + "]";
                        text = GetRXWZString(pRXWZ) + text;
                        text = "[" + text + "]";
                    }
                    else
                    {
                        // The remaining plays pass each entry to SplitString, and ConvertGroup
                        // formats the resulting nested list.
                        List<List<string>> list12 = new();
                        for (int l = 0; l < pNumberList.Count; l++)
                        {
                            string text11 = pNumberList[l];
                            List<string> item6 = Tools.SplitString(text11);
                            list12.Add(item6);
                        }
                        text = Tools.ConvertGroup(list12);
                    }
                }
                else if (playName.Contains("牛牛"))
                {
                    // Only names in the mapping are sent, and unknown labels are dropped silently.
                    // A list with no known labels yields [[\"\"]].
                    var mapping = new Dictionary<string, string>
                    {
                        { "牛一", "cow_1" }, { "牛二", "cow_2" }, { "牛三", "cow_3" }, { "牛四", "cow_4" },
                        { "牛五", "cow_5" }, { "牛六", "cow_6" }, { "牛七", "cow_7" }, { "牛八", "cow_8" },
                        { "牛九", "cow_9" }, { "牛牛", "cow_cow" }, { "没牛", "cow_no" }
                    };
                    List<string> list = new();
                    pNumberList.ForEach(t =>
                    {
                        if (mapping.TryGetValue(t, out string value))
                        {
                            list.Add(value);
                        }
                    });
                    text = "[[\\\"" + string.Join("\\\",\\\"", list.ToArray()) + "\\\"]]";
                }
                else if (playName.Contains("斗牛大小单双"))
                {
                    // Same drop-unknown rule as 牛牛, applied to the four big/small/odd/even bull
                    // labels.
                    var mapping = new Dictionary<string, string>
                    {
                        { "牛大", "cow_big" }, { "牛小", "cow_small" },
                        { "牛单", "cow_single" }, { "牛双", "cow_double" }
                    };
                    List<string> list = new();
                    pNumberList.ForEach(t =>
                    {
                        if (mapping.TryGetValue(t, out string value))
                        {
                            list.Add(value);
                        }
                    });
                    text = "[[\\\"" + string.Join("\\\",\\\"", list.ToArray()) + "\\\"]]";
                }
                else if (playName.Contains("直选跨度"))
                {
                    // Span values are sorted numerically before sending, so 9, 0 and 5 go out as
                    // 0, 5 and 9; a non-numeric entry makes int.Parse throw. The mask is prefixed
                    // only when positions are given.
                    pNumberList = pNumberList.OrderBy(t => int.Parse(t)).ToList();
                    List<string> list6 = new();
                    foreach (string item6 in pNumberList)
                    {
                        list6.Add("\\\"" + item6 + "\\\"");
                    }
                    text = Tools.ConvertGroup(list6, ",");
                    text = "[[" + text + "]]";
                    if (pRXWZ != null && pRXWZ.Count > 0)
                    {
                        text = GetRXWZString(pRXWZ) + text;
                        text = "[" + text + "]";
                    }
                }
                else if (playName.Contains("直选和值") || playName.Contains("组选和值"))
                {
                    // Sum values are sorted the same way, and every group except GPTD gets the
                    // mask prefix. With no positions, GetRXWZString yields an empty mask, so sums
                    // 3 and 10 give [[],[[\"3\",\"10\"]]].
                    pNumberList = pNumberList.OrderBy(t => int.Parse(t)).ToList();
                    List<string> list7 = new();
                    foreach (string item7 in pNumberList)
                    {
                        list7.Add("\\\"" + item7 + "\\\"");
                    }
                    text = Tools.ConvertGroup(list7, ",");
                    text = "[[" + text + "]]";
                    if (MainStatusInfo.Lottery.Group != ConfigurationStatus.LotteryGroup.GPTD)
                    {
                        text = GetRXWZString(pRXWZ) + text;
                        text = "[" + text + "]";
                    }
                }
                else if (Tools.IsPlayPosition(playName))
                {
                    List<string> list9 = new();
                    for (int m = 0; m < pNumberList.Count; m++)
                    {
                        string text13 = pNumberList[m];
                        List<string> list10 = new();
                        string text14 = text13;
                        foreach (char c3 in text14)
                        {
                            string text15 = $"\\\"{c3}\\\"";
                            list10.Add(text15);
                        }
                        text13 = Tools.ConvertGroup(list10, ",");
                        text13 = $"[{text13}]";
                        list9.Add(text13);
                    }
                    text = Tools.ConvertGroup(list9, ",");
                    text = "[" + text + "]";
                    if (playName.Contains("组选和值"))
                    {
                        text = "[" + text + "]";
                    }
                    text = GetRXWZString(pRXWZ) + text;
                    text = "[" + text + "]";
                }
                else
                {
                    List<List<string>> list13 = new();
                    for (int n = 0; n < pNumberList.Count; n++)
                    {
                        string text16 = pNumberList[n];
                        List<string> item7 = Tools.SplitString(text16);
                        list13.Add(item7);
                    }
                    text = Tools.ConvertGroup(list13);
                }
            }
            else if (MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
            {
                // 11X5 任选 plays: each entry is split on spaces by GetFormatString, so 01 02 03
                // forms one group, and ConvertGroup formats the nested list.
                if (Tools.Is11X5RX(playName))
                {
                    List<List<string>> list14 = new();
                    for (int num = 0; num < pNumberList.Count; num++)
                    {
                        string text17 = pNumberList[num];
                        List<string> item8 = Tools.GetFormatString(text17, " ", -1);
                        list14.Add(item8);
                    }
                    text = Tools.ConvertGroup(list14);
                }
                else if (playName.Contains("定位胆定位胆"))
                {
                    List<string> list15 = new();
                    foreach (string item9 in pNumberList)
                    {
                        // Full 定位胆: each entry is one position, and its space-separated numbers
                        // become one array. For example, 01 02 and 03 give
                        // [[\"01\",\"02\"],[\"03\"]].
                        string[] values = item9.Split(' ');
                        List<string> list16 = new();
                        foreach (string item10 in values)
                        {
                            list16.Add("\\\"" + item10 + "\\\"");
                        }
                        string text18 = "[" + string.Join(",", list16.ToArray()) + "]";
                        list15.Add(text18);
                    }
                    text = Tools.ConvertGroup(list15, ",");
                    text = "[" + text + "]";
                }
                else if (playName.Contains("定位胆"))
                {
                    List<string> list17 = new();
                    foreach (string item11 in pNumberList)
                    {
                        string text18 = "\\\"" + item11 + "\\\"";
                        list17.Add(text18);
                    }
                    text = Tools.ConvertGroup(list17, ",");
                    // Single-position 定位胆 puts the numbers into one of five slots chosen by the
                    // ordinal word in playName. If no ordinal word matches, the numbers are
                    // wrapped once with no empty slots.
                    if (playName.Contains("第一位"))
                    {
                        text = "[" + text + "],[],[],[],[]";
                    }
                    else if (playName.Contains("第二位"))
                    {
                        text = "[],[" + text + "],[],[],[]";
                    }
                    else if (playName.Contains("第三位"))
                    {
                        text = "[],[],[" + text + "],[],[]";
                    }
                    else if (playName.Contains("第四位"))
                    {
                        text = "[],[],[],[" + text + "],[]";
                    }
                    else if (playName.Contains("第五位"))
                    {
                        text = "[],[],[],[],[" + text + "]";
                    }
                    text = "[" + text + "]";
                }
                else if (Tools.IsRequestNoFixed(playName))
                {
                    List<string> list18 = new();
                    foreach (string item12 in pNumberList)
                    {
                        string text18 = "\\\"" + item12 + "\\\"";
                        list18.Add(text18);
                    }
                    text = Tools.ConvertGroup(list18, ",");
                    text = "[[" + text + "]]";
                }
            }
            else if (MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                if (Tools.Is11X5RX(playName))
                {
                    List<List<string>> list19 = new();
                    for (int num2 = 0; num2 < pNumberList.Count; num2++)
                    {
                        string text19 = pNumberList[num2];
                        List<string> item13 = Tools.GetFormatString(text19, " ", -1);
                        list19.Add(item13);
                    }
                    text = Tools.ConvertGroup(list19);
                }
                else if (Tools.IsRequestNoFixed(playName))
                {
                    // PK10 non-fixed plays split each entry on spaces, skip * pieces and turn each
                    // entry into one quoted array.
                    List<string> list20 = new();
                    foreach (string item14 in pNumberList)
                    {
                        List<string> list21 = new();
                        List<string> results = Tools.GetFormatString(item14, " ", -1);
                        foreach (string item15 in results)
                        {
                            if (item15 == "*")
                            {
                                continue;
                            }
                            string text18 = "\\\"" + item15 + "\\\"";
                            list21.Add(text18);
                        }
                        string text20 = Tools.ConvertGroup(list21, ",");
                        text20 = "[" + text20 + "]";
                        list20.Add(text20);
                    }
                    text = Tools.ConvertGroup(list20, ",");
                    text = text.Replace("*", "[]");
                    text = "[" + text + "]";
                }
                else if (playName.Contains("定位胆定位胆"))
                {
                    // Each entry is one rank, and a * piece is skipped, so a rank entered as * is
                    // sent without numbers.
                    List<string> list22 = new();
                    foreach (string item16 in pNumberList)
                    {
                        List<string> list23 = new();
                        List<string> results = Tools.GetFormatString(item16, " ", -1);
                        foreach (string item17 in results)
                        {
                            if (item17 == "*")
                            {
                                continue;
                            }
                            list23.Add("\\\"" + item17 + "\\\"");
                        }
                        string text22 = Tools.ConvertGroup(list23, ",");
                        text22 = "[" + text22 + "]";
                        list22.Add(text22);
                    }
                    text = Tools.ConvertGroup(list22, ",");
                    text = text.Replace("*", "[]");
                    text = "[" + text + "]";
                }
                else
                {
                    int num10 = -1;
                    // 第一步：先获取下标，0 是冠军，1 是亚军，其余按名次推导
                    num10 = playName.Contains("冠军") ? 0 : playName.Contains("亚军") ? 1 : Tools.IndexOfPlayName(playName) - 1;
                    // 第二步：下标 5 及以上换算为 0~4 的相对下标
                    if (num10 >= 5)
                    {
                        num10 -= 5;
                    }
                    List<string> list24 = new();
                    // There are five slots by default and one for 猜冠军猜冠军. If IndexOfPlayName
                    // returns 7, num10 is 6 and then 1, so the numbers land in slot 1 of five;
                    // GetPlayMethodID sends the same play as ID 7.
                    int num11 = playName == "猜冠军猜冠军" ? 1 : 5;
                    for (int num12 = 0; num12 < num11; num12++)
                    {
                        string text24 = "*";
                        if (num12 == num10)
                        {
                            List<string> list25 = new();
                            foreach (string item18 in pNumberList)
                            {
                                string text25 = "\\\"" + item18 + "\\\"";
                                list25.Add(text25);
                            }
                            text24 = Tools.ConvertGroup(list25, ",");
                            text24 = "[" + text24 + "]";
                        }
                        list24.Add(text24);
                    }
                    text = Tools.ConvertGroup(list24, ",");
                    text = text.Replace("*", "[]");
                    text = "[" + text + "]";
                }
            }
            else if (MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
            {
                if (Tools.Is11X5RX(playName))
                {
                    List<List<string>> list26 = new();
                    for (int num13 = 0; num13 < pNumberList.Count; num13++)
                    {
                        string text26 = pNumberList[num13];
                        if (text26.Contains(" "))
                        {
                            List<string> item19 = Tools.GetFormatString(text26, " ", -1);
                            list26.Add(item19);
                        }
                        else
                        {
                            List<string> list27 = new();
                            // Entries without spaces are read as two-character numbers, so 010203
                            // becomes 01, 02 and 03. An odd length makes Substring throw.
                            for (int num14 = 0; num14 < text26.Length; num14 += 2)
                            {
                                string text27 = text26.Substring(num14, 2);
                                list27.Add(text27);
                            }
                            list26.Add(list27);
                        }
                    }
                    text = Tools.ConvertGroup(list26);
                }
                else if (playName.Contains("复式") || playName.Equals("定位胆定位胆"))
                {
                    List<string> list28 = new();
                    for (int num15 = 0; num15 < pNumberList.Count; num15++)
                    {
                        string text28 = pNumberList[num15];
                        List<string> results = Tools.GetFormatString(text28, " ", -1);
                        List<string> list29 = new();
                        foreach (string item20 in results)
                        {
                            // Empty pieces are kept unquoted and * pieces are dropped, and each
                            // entry becomes one rank array.
                            if (string.IsNullOrEmpty(item20))
                            {
                                list29.Add(item20);
                            }
                            else
                            {
                                if (item20 == "*")
                                {
                                    continue;
                                }
                                string text29 = "\\\"" + item20 + "\\\"";
                                list29.Add(text29);
                            }
                        }
                        string text30 = Tools.ConvertGroup(list29, ",");
                        text30 = "[" + text30 + "]";
                        list28.Add(text30);
                    }
                    text = Tools.ConvertGroup(list28, ",");
                    text = text.Replace("*", "[]");
                    text = "[" + text + "]";
                }
                else if (playName.Contains("定位胆"))
                {
                    // Six-slot layout for PK6 ranks: the rank word picks the slot, and a name with
                    // no rank word leaves text empty.
                    if (playName.Contains("冠军"))
                    {
                        text = "[[\\\"" + string.Join("\\\",\\\"", pNumberList.ToArray()) + "\\\"],[],[],[],[],[]]";
                    }
                    else if (playName.Contains("亚军"))
                    {
                        text = "[[],[\\\"" + string.Join("\\\",\\\"", pNumberList.ToArray()) + "\\\"],[],[],[],[]]";
                    }
                    else if (playName.Contains("第三名"))
                    {
                        text = "[[],[],[\\\"" + string.Join("\\\",\\\"", pNumberList.ToArray()) + "\\\"],[],[],[]]";
                    }
                    else if (playName.Contains("第四名"))
                    {
                        text = "[[],[],[],[\\\"" + string.Join("\\\",\\\"", pNumberList.ToArray()) + "\\\"],[],[]]";
                    }
                    else if (playName.Contains("第五名"))
                    {
                        text = "[[],[],[],[],[\\\"" + string.Join("\\\",\\\"", pNumberList.ToArray()) + "\\\"],[]]";
                    }
                    else if (playName.Contains("第六名"))
                    {
                        text = "[[],[],[],[],[],[\\\"" + string.Join("\\\",\\\"", pNumberList.ToArray()) + "\\\"]]";
                    }
                }
                else if (playName.Contains("龙虎"))
                {
                    List<string> list30 = new();
                    List<string> list31 = new() { "dragon", "tiger" };
                    List<string> list32 = list31;
                    foreach (string item21 in pNumberList)
                    {
                        // Same 1-based index lookup as the SSC dragon-tiger branch, but with only
                        // the dragon and tiger labels, so an index of 3 would throw.
                        string text31 = "\\\"" + list32[ExtendClass.DragonTigerIndexDictionary[item21] - 1] + "\\\"";
                        list30.Add(text31);
                    }
                    text = Tools.ConvertGroup(list30, ",");
                    text = "[[" + text + "]]";
                }
                else if (playName.Contains("大小单双"))
                {
                    List<string> list33 = new();
                    // Each character of each entry is mapped separately, so 大单 yields big and
                    // single as two items. The escaped list fills the rank's slot out of six; for
                    // 亚军 this gives [[],[\"big\",\"single\"],[],[],[],[]].
                    pNumberList.ForEach(t =>
                    {
                        foreach (char num16 in t)
                        {
                            string text32 = num16.ToString();
                            text32 = text32.Replace("大", "big");
                            text32 = text32.Replace("小", "small");
                            text32 = text32.Replace("单", "single");
                            text32 = text32.Replace("双", "double");
                            list33.Add(text32);
                        }
                    });
                    text = JsonConvert.SerializeObject(list33);
                    text = text.Replace("\"", "\\\"");
                    if (playName.Contains("冠军"))
                    {
                        text = "[" + text + ",[],[],[],[],[]]";
                    }
                    else if (playName.Contains("亚军"))
                    {
                        text = "[[]," + text + ",[],[],[],[]]";
                    }
                    else if (playName.Contains("第三名"))
                    {
                        text = "[[],[]," + text + ",[],[],[]]";
                    }
                    else if (playName.Contains("第四名"))
                    {
                        text = "[[],[],[]," + text + ",[],[]]";
                    }
                    else if (playName.Contains("第五名"))
                    {
                        text = "[[],[],[],[]," + text + ",[]]";
                    }
                    else if (playName.Contains("第六名"))
                    {
                        text = "[[],[],[],[],[]," + text + "]";
                    }
                }
            }
            else if (MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown)
            {
                List<string> list34 = new();
                foreach (string item22 in pNumberList)
                {
                    // This and the following fixed-odds groups replace Chinese labels with the
                    // site's English tokens inside each entry and send all entries in one array.
                    // Characters without a mapping pass through unchanged.
                    string text33 = item22.Replace("涨", "up");
                    text33 = text33.Replace("跌", "down");
                    string text34 = "\\\"" + text33 + "\\\"";
                    list34.Add(text34);
                }
                text = Tools.ConvertGroup(list34, ",");
                text = "[[" + text + "]]";
            }
            else if (MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.LuckyHash)
            {
                List<string> list35 = new();
                foreach (string item23 in pNumberList)
                {
                    string text35 = item23.Replace("下注", "hash");
                    string text36 = "\\\"" + text35 + "\\\"";
                    list35.Add(text36);
                }
                text = Tools.ConvertGroup(list35, ",");
                text = "[[" + text + "]]";
            }
            else if (MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.LuckyBaccarat)
            {
                List<string> list36 = new();
                foreach (string item24 in pNumberList)
                {
                    // Replacements run in sequence on the whole entry. Their order does not matter
                    // here, because the English tokens contain no Chinese characters.
                    string text37 = item24.Replace("闲", "bcr_play");
                    text37 = text37.Replace("和", "bcr_tie");
                    text37 = text37.Replace("庄", "bcr_bank");
                    string text38 = "\\\"" + text37 + "\\\"";
                    list36.Add(text38);
                }
                text = Tools.ConvertGroup(list36, ",");
                text = "[[" + text + "]]";
            }
            else if (MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.LuckyDragonTiger)
            {
                List<string> list37 = new();
                foreach (string item25 in pNumberList)
                {
                    string text39 = item25.Replace("龙", "dragon");
                    text39 = text39.Replace("虎", "tiger");
                    text39 = text39.Replace("和", "tie");
                    string text40 = "\\\"" + text39 + "\\\"";
                    list37.Add(text40);
                }
                text = Tools.ConvertGroup(list37, ",");
                text = "[[" + text + "]]";
            }
            else if (MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.TailBigSmall)
            {
                List<string> list38 = new();
                foreach (string item26 in pNumberList)
                {
                    string text41 = item26.Replace("大", "big");
                    text41 = text41.Replace("小", "small");
                    string text42 = "\\\"" + text41 + "\\\"";
                    list38.Add(text42);
                }
                text = Tools.ConvertGroup(list38, ",");
                text = "[[" + text + "]]";
            }
            else if (MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.TailSingleDouble)
            {
                List<string> list39 = new();
                foreach (string item27 in pNumberList)
                {
                    string text43 = item27.Replace("双", "double");
                    text43 = text43.Replace("单", "single");
                    string text44 = "\\\"" + text43 + "\\\"";
                    list39.Add(text44);
                }
                text = Tools.ConvertGroup(list39, ",");
                text = "[[" + text + "]]";
            }
            else if (MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.SumSingleDouble)
            {
                List<string> list40 = new();
                foreach (string item28 in pNumberList)
                {
                    string text45 = item28.Replace("双", "double");
                    text45 = text45.Replace("单", "single");
                    string text46 = "\\\"" + text45 + "\\\"";
                    list40.Add(text46);
                }
                text = Tools.ConvertGroup(list40, ",");
                text = "[[" + text + "]]";
            }
            else if (MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.Lucky28)
            {
                List<string> list41 = new();
                // 定义替换映射
                var replacements = new Dictionary<string, string>
                {
                    { "大双", "big_double" },
                    { "大单", "big_single" },
                    { "小双", "small_double" },
                    { "小单", "small_single" },
                    { "极大", "max" },
                    { "极小", "min" },
                    { "大", "big" },
                    { "小", "small" },
                    { "单", "single" },
                    { "双", "double" }
                };
                // The loop depends on enumerating the entries in the listed order, so
                // two-character labels are rewritten before the single characters inside them. 大双
                // becomes big_double; if 大 were replaced first, it would become big双 and then
                // bigdouble.
                foreach (string item29 in pNumberList)
                {
                    string text47 = item29;
                    // 遍历替换映射并应用到文本
                    foreach (var replacement in replacements)
                    {
                        text47 = text47.Replace(replacement.Key, replacement.Value);
                    }
                    // 构造并添加结果
                    string text48 = "\\\"" + text47 + "\\\"";
                    list41.Add(text48);
                }
                text = Tools.ConvertGroup(list41, ",");
                text = "[[" + text + "]]";
            }
            else if (MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
            {
                if (playName.Contains("和值大小单双"))
                {
                    // 3D 和值大小单双：number_info 为 [["big","double"]] 等
                    var dsMapping = new Dictionary<string, string>
                    {
                        { "大", "big" }, { "小", "small" }, { "单", "single" }, { "双", "double" }
                    };
                    List<string> dsList = new();
                    pNumberList.ForEach(t =>
                    {
                        if (dsMapping.TryGetValue(t, out string dv)) dsList.Add(dv);
                    });
                    text = "[[\\\"" + string.Join("\\\",\\\"", dsList.ToArray()) + "\\\"]]";
                }
                else if (playName.Contains("和值过关"))
                {
                    // 3D 和值过关：红/黑 大小单双，number_info=[["red_big"]] 等
                    var mapping = new Dictionary<string, string>
                    {
                        { "红大", "red_big" }, { "红小", "red_small" }, { "红单", "red_single" }, { "红双", "red_double" },
                        { "黑大", "black_big" }, { "黑小", "black_small" }, { "黑单", "black_single" }, { "黑双", "black_double" }
                    };
                    List<string> list = new();
                    pNumberList.ForEach(t =>
                    {
                        if (mapping.TryGetValue(t, out string value))
                        {
                            list.Add(value);
                        }
                    });
                    text = "[[\\\"" + string.Join("\\\",\\\"", list.ToArray()) + "\\\"]]";
                }
                else if (playName.Contains("胆拖") || playName.Contains("二同号单选复式"))
                {
                    // Only the first entry is used. It is split at -, and each side's characters
                    // form one array, so 12-3 gives [[\"1\",\"2\"],[\"3\"]]. An entry without -
                    // makes sourceList[1] throw.
                    string[] sourceList = pNumberList.FirstOrDefault().Split('-');
                    text = "[[\\\"" + string.Join("\\\",\\\"", sourceList[0].Select(t => t.ToString()).ToArray()) + "\\\"],[\\\"" + string.Join("\\\",\\\"", sourceList[1].Select(t => t.ToString()).ToArray()) + "\\\"]]";
                }
                else
                {
                    // Other 3D plays send their numbers without quotes, for example [[1,2,3]], so
                    // the entries must already be valid JSON values.
                    text = "[[" + string.Join(",", pNumberList.ToArray()) + "]]";
                }
            }
            else if (MainStatusInfo.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.GPPC28))
            {
                // PC28：按玩法把号码映射成平台标签
                List<string> list = new();
                var mapper = new Dictionary<string, string>();
                switch (playName)
                {
                    // The first case whose keyword playName contains wins. 和值 maps 0..27 to
                    // themselves, so out-of-range or non-numeric sums are dropped.
                    case var _ when playName.Contains("和值"):
                        list.Clear();
                        mapper = new Dictionary<string, string>();
                        for (int sum = 0; sum <= 27; ++sum)
                        {
                            mapper.Add(sum.ToString(), sum.ToString());
                        }
                        break;
                    case var _ when playName.Contains("大小单双"):
                        list.Clear();
                        mapper = new Dictionary<string, string>
                        {
                            { "大","big" },
                            { "小","small" },
                            { "单","single" },
                            { "双","double" },
                        };
                        break;
                    case var _ when playName.Contains("组合"):
                        list.Clear();
                        mapper = new Dictionary<string, string>
                        {
                            {"大单", "big_single" },
                            {"小单","small_single"},
                            {"大双","big_double"},
                            {"小双","small_double"},
                        };
                        break;
                    case var _ when playName.Contains("极值"):
                        list.Clear();
                        mapper = new Dictionary<string, string>
                        {
                            { "极大", "max" },
                            { "极小", "min" },
                        };
                        break;
                    case var _ when playName.Contains("龙虎豹"):
                        list.Clear();
                        mapper = new Dictionary<string, string>
                        {
                            { "龙", "dragon" },
                            { "虎", "tiger" },
                            { "豹", "leopard" },
                        };
                        break;
                    case var _ when playName.Contains("豹子"):
                        // 豹子, 对子 and 顺子 each send the fixed token 1 for their single choice.
                        mapper = new Dictionary<string, string>
                        {
                            { "豹子", "1" },
                        };
                        break;
                    case var _ when playName.Contains("对子"):
                        mapper = new Dictionary<string, string>
                        {
                            { "对子", "1" },
                        };
                        break;
                    case var _ when playName.Contains("顺子"):
                        mapper = new Dictionary<string, string>
                        {
                            { "顺子", "1" },
                        };
                        break;
                }

                // Every entry that is not in the selected mapper is dropped. When no case matches,
                // the mapper stays empty and the result is [[\"\"]].
                pNumberList.ForEach(t =>
                {
                    if (mapper.TryGetValue(t, out var val))
                    {
                        list.Add(val);
                    }
                });
                text = "[[\\\"" + string.Join("\\\",\\\"", list.ToArray()) + "\\\"]]";
            }
            return text;
        }

        /// <summary>
        /// 获取任选位置字符串
        /// </summary>
        public override string GetRXWZString(List<int> pRXWZ)
        {
            string i = "";
            // Builds a five-flag position mask with a trailing comma, ready for the caller to
            // prepend. Positions 2 and 4 give [\"0\",\"0\",\"1\",\"0\",\"1\"], and null or empty
            // gives [], ; positions outside 0..4 are ignored.
            if (pRXWZ != null && pRXWZ.Count > 0)
            {
                List<string> list = new();
                for (int index = 0; index < 5; ++index)
                {
                    string item = pRXWZ.Contains(index) ? "1" : "0";
                    item = "\\\"" + item + "\\\"";
                    list.Add(item);
                }
                i = Tools.ConvertGroup(list, ",");
            }
            return "[" + i + "],";
        }

        /// <summary>
        /// 获取玩法 ID
        /// </summary>
        public override string GetPlayMethodID(ConfigurationStatus.LotteryType pType, string playName)
        {
            // Maps the play name to the site's game_type_id for the current group. A name with no
            // entry gives an empty string, which makes GetPrize return empty.
            string result = "";
            if (MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.GPSSC)
            {
                // Exact-name table for SSC. The only pattern case maps any name containing 定位胆 to
                // 65.
                switch (playName)
                {
                    case "前三直选单式":
                        result = "36";
                        break;
                    case "前三直选复式":
                        result = "35";
                        break;
                    case "前三组三复式":
                        result = "40";
                        break;
                    case "前三组三单式":
                        result = "41";
                        break;
                    case "前三组六复式":
                        result = "42";
                        break;
                    case "前三组六单式":
                        result = "43";
                        break;
                    case "前三混合组选":
                        result = "44";
                        break;
                    case "后三直选单式":
                        result = "22";
                        break;
                    case "后三直选复式":
                        result = "21";
                        break;
                    case "后三组三复式":
                        result = "26";
                        break;
                    case "后三组三单式":
                        result = "27";
                        break;
                    case "后三组六复式":
                        result = "28";
                        break;
                    case "后三组六单式":
                        result = "29";
                        break;
                    case "后三混合组选":
                        result = "30";
                        break;
                    case "中三直选单式":
                        result = "107";
                        break;
                    case "中三直选复式":
                        result = "106";
                        break;
                    case "中三组三复式":
                        result = "111";
                        break;
                    case "中三组三单式":
                        result = "112";
                        break;
                    case "中三组六复式":
                        result = "113";
                        break;
                    case "中三组六单式":
                        result = "114";
                        break;
                    case "中三混合组选":
                        result = "115";
                        break;
                    case "前二直选单式":
                        result = "58";
                        break;
                    case "前二直选复式":
                        result = "57";
                        break;
                    case "前二组选单式":
                        result = "62";
                        break;
                    case "前二组选复式":
                        result = "61";
                        break;
                    case "后二直选单式":
                        result = "50";
                        break;
                    case "后二直选复式":
                        result = "49";
                        break;
                    case "后二组选单式":
                        result = "54";
                        break;
                    case "后二组选复式":
                        result = "53";
                        break;
                    case "前四直选单式":
                        result = "100";
                        break;
                    case "前四直选复式":
                        result = "99";
                        break;
                    case "前四组选24":
                        result = "102";
                        break;
                    case "后四直选单式":
                        result = "15";
                        break;
                    case "后四直选复式":
                        result = "14";
                        break;
                    case "后四组选24":
                        result = "17";
                        break;
                    case "五星直选单式":
                        result = "2";
                        break;
                    case "五星直选复式":
                        result = "1";
                        break;
                    case "五星组选120":
                        result = "4";
                        break;
                    case "任三直选单式":
                        result = "85";
                        break;
                    case "任三直选复式":
                        result = "84";
                        break;
                    case "任三组三复式":
                        result = "87";
                        break;
                    case "任三组三单式":
                        result = "88";
                        break;
                    case "任三组六复式":
                        result = "89";
                        break;
                    case "任三组六单式":
                        result = "90";
                        break;
                    case "任二直选单式":
                        result = "79";
                        break;
                    case "任二直选复式":
                        result = "78";
                        break;
                    case "任二组选单式":
                        result = "82";
                        break;
                    case "任二组选复式":
                        result = "81";
                        break;
                    case "任四直选单式":
                        result = "94";
                        break;
                    case "任四直选复式":
                        result = "93";
                        break;
                    case "任三混合组选":
                        result = "91";
                        break;
                    case "前三组选包胆":
                        result = "46";
                        break;
                    case "中三组选包胆":
                        result = "117";
                        break;
                    case "后三组选包胆":
                        result = "32";
                        break;
                    case "前二组选包胆":
                        result = "64";
                        break;
                    case "后二组选包胆":
                        result = "56";
                        break;
                    case "前三直选跨度":
                        result = "39";
                        break;
                    case "中三直选跨度":
                        result = "110";
                        break;
                    case "后三直选跨度":
                        result = "25";
                        break;
                    case "前二直选跨度":
                        result = "60";
                        break;
                    case "后二直选跨度":
                        result = "52";
                        break;
                    case "趣味一帆风顺":
                        result = "10";
                        break;
                    case "趣味好事成双":
                        result = "11";
                        break;
                    case "大小单双前二大小单双":
                        result = "74";
                        break;
                    case "大小单双后二大小单双":
                        result = "75";
                        break;
                    case "前四组选4":
                        result = "105";
                        break;
                    case "前四组选6":
                        result = "104";
                        break;
                    case "前四组选12":
                        result = "103";
                        break;
                    case "后四组选4":
                        result = "20";
                        break;
                    case "后四组选6":
                        result = "19";
                        break;
                    case "后四组选12":
                        result = "18";
                        break;
                    case "任四组选4":
                        result = "98";
                        break;
                    case "任四组选6":
                        result = "97";
                        break;
                    case "任四组选12":
                        result = "96";
                        break;
                    case "任四组选24":
                        result = "95";
                        break;
                    case "五星组选60":
                        result = "5";
                        break;
                    case "棋牌牛牛":
                        result = "134";
                        break;
                    case "棋牌斗牛大小单双":
                        result = "135";
                        break;
                    case var _ when playName.Contains("定位胆"):
                        result = "65";
                        break;
                    case "新龙虎万千":
                        result = "153";
                        break;
                    case "新龙虎万百":
                        result = "154";
                        break;
                    case "新龙虎万十":
                        result = "155";
                        break;
                    case "新龙虎万个":
                        result = "156";
                        break;
                    case "新龙虎千百":
                        result = "157";
                        break;
                    case "新龙虎千十":
                        result = "158";
                        break;
                    case "新龙虎千个":
                        result = "159";
                        break;
                    case "新龙虎百十":
                        result = "160";
                        break;
                    case "新龙虎百个":
                        result = "161";
                        break;
                    case "新龙虎十个":
                        result = "162";
                        break;
                    case "龙虎万千":
                        result = "120";
                        break;
                    case "龙虎万百":
                        result = "121";
                        break;
                    case "龙虎万十":
                        result = "122";
                        break;
                    case "龙虎万个":
                        result = "123";
                        break;
                    case "龙虎千百":
                        result = "124";
                        break;
                    case "龙虎千十":
                        result = "125";
                        break;
                    case "龙虎千个":
                        result = "126";
                        break;
                    case "龙虎百十":
                        result = "127";
                        break;
                    case "龙虎百个":
                        result = "128";
                        break;
                    case "龙虎十个":
                        result = "129";
                        break;
                    case "不定位后三一码":
                        result = "66";
                        break;
                    case "不定位后三二码":
                        result = "68";
                        break;
                    case "不定位前三一码":
                        result = "67";
                        break;
                    case "不定位前三二码":
                        result = "69";
                        break;
                    case "不定位中三一码":
                        result = "169";
                        break;
                    case "不定位中三二码":
                        result = "170";
                        break;
                    case "不定位后四一码":
                        result = "70";
                        break;
                    case "不定位后四二码":
                        result = "71";
                        break;
                    case "不定位前四一码":
                        result = "171";
                        break;
                    case "不定位前四二码":
                        result = "172";
                        break;
                    case "不定位五星一码":
                        result = "";
                        break;
                    case "不定位五星二码":
                        result = "72";
                        break;
                    case "不定位五星三码":
                        result = "73";
                        break;
                }

                // 不支持万位的彩种使用另一组任选玩法 ID
                if (!this.IsSupportTenThousand(pType, playName))
                {
                    // The 任 plays are looked up again, depending on whether this type supports the
                    // ten-thousands position, and the result overrides the table above. 任三直选复式 is
                    // 84 in the table and stays 84 when supported, but becomes 181 for a type
                    // listed in SscNoTenThousandList.
                    switch (playName)
                    {
                        case "任三组选和值": result = "189"; break;
                        case "任三混合组选": result = "188"; break;
                        case "任三直选和值": result = "183"; break;
                        case "任三直选单式": result = "182"; break;
                        case "任三直选复式": result = "181"; break;
                        case "任三组三复式": result = "184"; break;
                        case "任三组三单式": result = "185"; break;
                        case "任三组六复式": result = "186"; break;
                        case "任三组六单式": result = "187"; break;
                        case "任二直选和值": result = "177"; break;
                        case "任二直选单式": result = "176"; break;
                        case "任二直选复式": result = "175"; break;
                        case "任二组选单式": result = "179"; break;
                        case "任二组选复式": result = "178"; break;
                        case "任二组选和值": result = "180"; break;
                        case "任四直选单式": result = "191"; break;
                        case "任四直选复式": result = "190"; break;
                    }
                }
                else
                {
                    switch (playName)
                    {
                        case "任三组选和值": result = "92"; break;
                        case "任三混合组选": result = "91"; break;
                        case "任三直选和值": result = "86"; break;
                        case "任三直选单式": result = "85"; break;
                        case "任三直选复式": result = "84"; break;
                        case "任三组三复式": result = "87"; break;
                        case "任三组三单式": result = "88"; break;
                        case "任三组六复式": result = "89"; break;
                        case "任三组六单式": result = "90"; break;
                        case "任二直选和值": result = "80"; break;
                        case "任二直选单式": result = "79"; break;
                        case "任二直选复式": result = "78"; break;
                        case "任二组选单式": result = "82"; break;
                        case "任二组选复式": result = "81"; break;
                        case "任二组选和值": result = "83"; break;
                        case "任四直选单式": result = "94"; break;
                        case "任四直选复式": result = "93"; break;
                    }
                }
            }
            else if (MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.GPTD)
            {
                // GPTD: every 定位胆 play is 18, and the other plays come from the table.
                if (playName.Contains("定位胆"))
                {
                    result = "18";
                }
                else
                {
                    switch (playName)
                    {
                        case "三星直选复式":
                            result = "1";
                            break;
                        case "三星直选单式":
                            result = "2";
                            break;
                        case "三星组三复式":
                            result = "4";
                            break;
                        case "三星组三单式":
                            result = "5";
                            break;
                        case "三星组六复式":
                            result = "6";
                            break;
                        case "三星组六单式":
                            result = "7";
                            break;
                        case "三星混合组选":
                            result = "8";
                            break;
                        case "三星组选和值":
                            result = "9";
                            break;
                        case "前二直选复式":
                            result = "10";
                            break;
                        case "前二直选单式":
                            result = "11";
                            break;
                        case "后二直选复式":
                            result = "12";
                            break;
                        case "后二直选单式":
                            result = "13";
                            break;
                        case "前二组选复式":
                            result = "14";
                            break;
                        case "前二组选单式":
                            result = "15";
                            break;
                        case "后二组选复式":
                            result = "16";
                            break;
                        case "后二组选单式":
                            result = "17";
                            break;
                        case "不定位一码":
                            result = "19";
                            break;
                        case "不定位二码":
                            result = "20";
                            break;
                    }
                }
            }
            else if (MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.GP11X5)
            {
                switch (playName)
                {
                    case "前三直选单式":
                        result = "2";
                        break;
                    case "前二直选单式":
                        result = "7";
                        break;
                    case "任选复式一中一":
                        result = "15";
                        break;
                    case "任选复式二中二":
                        result = "16";
                        break;
                    case "任选复式三中三":
                        result = "17";
                        break;
                    case "任选复式四中四":
                        result = "18";
                        break;
                    case "任选复式五中五":
                        result = "19";
                        break;
                    case "任选单式一中一":
                        result = "23";
                        break;
                    case "任选单式二中二":
                        result = "24";
                        break;
                    case "任选单式三中三":
                        result = "25";
                        break;
                    case "任选单式四中四":
                        result = "26";
                        break;
                    case "任选单式五中五":
                        result = "27";
                        break;
                }
                // 11X5 定位胆 plays override the table result with 12.
                if (playName.Contains("定位胆"))
                {
                    result = "12";
                }
            }
            else if (MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.GPPK10)
            {
                switch (playName)
                {
                    case "猜前三单式":
                        result = "5";
                        break;
                    case "猜前三复式":
                        result = "4";
                        break;
                    case "猜前二单式":
                        result = "3";
                        break;
                    case "猜前二复式":
                        result = "2";
                        break;
                    case "猜前四单式":
                        result = "20";
                        break;
                    case "猜前四复式":
                        result = "19";
                        break;
                    case "猜前五单式":
                        result = "22";
                        break;
                    case "猜前五复式":
                        result = "21";
                        break;
                    case "猜冠军猜冠军":
                        result = "1";
                        break;
                    default:
                        // 定位胆：名次大于 5 用玩法 7，否则用玩法 6
                        if (playName.Contains("定位胆"))
                        {
                            // An IndexOfPlayName above 5 selects play 7, otherwise play 6. This
                            // matches the slot arithmetic in GetNumberList1 and the split BetsMain
                            // makes for ten-number 定位胆.
                            int pos = Tools.IndexOfPlayName(playName);
                            result = pos > 5 ? "7" : "6";
                        }
                        break;
                }
            }
            else if (MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.PK6)
            {
                if (playName.Contains("定位胆"))
                {
                    result = "5";
                }
                else if (playName.Contains("猜冠亚"))
                {
                    // Each 单式 variant returns its own ID at once, while the other variants fall
                    // through to result.
                    if (playName.Contains("单式"))
                    {
                        return "11";
                    }
                    result = "1";
                }
                else if (playName.Contains("猜前三"))
                {
                    if (playName.Contains("单式"))
                    {
                        return "12";
                    }
                    result = "2";
                }
                else if (playName.Contains("猜前四"))
                {
                    if (playName.Contains("单式"))
                    {
                        return "13";
                    }
                    result = "3";
                }
                else if (playName.Contains("猜前五"))
                {
                    if (playName.Contains("单式"))
                    {
                        return "14";
                    }
                    result = "4";
                }
                else if (playName.Contains("大小单双"))
                {
                    result = "15";
                }
                else if (playName.Contains("龙虎") && playName.Contains("1vs6"))
                {
                    result = "17";
                }
                else if (playName.Contains("龙虎") && playName.Contains("2vs5"))
                {
                    result = "18";
                }
                else if (playName.Contains("龙虎") && playName.Contains("3vs4"))
                {
                    result = "19";
                }
            }
            else if (MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.UpDown || MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.LuckyHash ||
                MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.LuckyBaccarat || MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.LuckyDragonTiger ||
                MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.TailBigSmall || MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.TailSingleDouble ||
                MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.SumSingleDouble || MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.Lucky28)
            {
                // Each of these fixed-odds groups uses play ID 1.
                result = "1";
            }
            else if (MainStatusInfo.Lottery.Group == ConfigurationStatus.LotteryGroup.GP3D)
            {
                switch (playName)
                {
                    case "和值和值":
                        result = "1";
                        break;
                    case "和值大小单双":
                        result = "12";
                        break;
                    case "和值过关":
                        result = "23";
                        break;
                    case "三同号通选三同号通选":
                        result = "2";
                        break;
                    case "三同号单选三同号单选":
                        result = "3";
                        break;
                    case "三不同号标准":
                        result = "4";
                        break;
                    case "三不同号单式":
                        result = "25";
                        break;
                    case "三不同号胆拖":
                        result = "5";
                        break;
                    case "三连号通选三连号通选":
                        result = "6";
                        break;
                    case "二同号复选二同号复选":
                        result = "7";
                        break;
                    case "二同号单选复式":
                        result = "8";
                        break;
                    case "二同号单选单式":
                        result = "27";
                        break;
                    case "二不同号标准":
                        result = "9";
                        break;
                    case "二不同号单式":
                        result = "26";
                        break;
                    case "二不同号胆拖":
                        result = "10";
                        break;
                    case "单号复选单号复选":
                        result = "11";
                        break;
                }
            }
            else if (MainStatusInfo.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.GPPC28))
            {
                // PC28 玩法 ID 按盘口（2.0-4.6 / 2.5-6.0 / 3.2-7.0）区分
                switch (playName)
                {
                    // PC28 IDs depend on both the play keyword and the odds range written in the
                    // name, and the first case whose keyword matches wins. A name without one of
                    // the three ranges yields empty, which stops GetPrize before it queries.
                    case var _ when playName.Contains("和值"):
                        result = playName.Contains("2.0-4.6") ? "27"
                               : playName.Contains("2.5-6.0") ? "48"
                               : playName.Contains("3.2-7.0") ? "49"
                               : string.Empty;
                        break;
                    case var _ when playName.Contains("豹子"):
                        result = playName.Contains("2.0-4.6") ? "29"
                               : playName.Contains("2.5-6.0") ? "50"
                               : playName.Contains("3.2-7.0") ? "44"
                               : string.Empty;
                        break;
                    case var _ when playName.Contains("极值"):
                        result = playName.Contains("2.0-4.6") ? "30"
                               : playName.Contains("2.5-6.0") ? "51"
                               : playName.Contains("3.2-7.0") ? "52"
                               : string.Empty;
                        break;
                    case var _ when playName.Contains("大小单双"):
                        result = playName.Contains("2.0-4.6") ? "34"
                               : playName.Contains("2.5-6.0") ? "35"
                               : playName.Contains("3.2-7.0") ? "36"
                               : string.Empty;
                        break;
                    case var _ when playName.Contains("组合"):
                        result = playName.Contains("2.0-4.6") ? "37"
                               : playName.Contains("2.5-6.0") ? "38"
                               : playName.Contains("3.2-7.0") ? "39"
                               : string.Empty;
                        break;
                    case var _ when playName.Contains("对子"):
                        result = playName.Contains("2.0-4.6") ? "40"
                               : playName.Contains("2.5-6.0") ? "53"
                               : playName.Contains("3.2-7.0") ? "41"
                               : string.Empty;
                        break;
                    case var _ when playName.Contains("顺子"):
                        result = playName.Contains("2.0-4.6") ? "42"
                               : playName.Contains("2.5-6.0") ? "54"
                               : playName.Contains("3.2-7.0") ? "43"
                               : string.Empty;
                        break;
                    case var _ when playName.Contains("龙虎豹"):
                        result = playName.Contains("2.0-4.6") ? "45"
                               : playName.Contains("2.5-6.0") ? "46"
                               : playName.Contains("3.2-7.0") ? "47"
                               : string.Empty;
                        break;
                }
            }
            return result;

        }

        /// <summary>
        /// 获取彩种 ID
        /// </summary>
        public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType)
        {

            // game_id comes from the account's configured platform mapping, keyed by the type's
            // name. Both branches return value, which is null when the type is not mapped.
            if (MainStatusInfo.Account.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out var value))
            {
                return value;
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// 是否支持万位玩法
        /// 只用 LotteryType 判断
        /// </summary>
        public override bool IsSupportTenThousand(ConfigurationStatus.LotteryType type, string playName)
        {
            // 列表中的彩种没有万位
            if (AppInfo.SscNoTenThousandList.Contains(type.ToString()))
                return false;

            // Any type not named in AppInfo.SscNoTenThousandList supports the ten-thousands
            // position; playName does not affect the result.
            return true;
        }
    }

}
