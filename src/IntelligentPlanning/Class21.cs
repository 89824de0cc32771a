/*
 * Wraps calls to the vendor cloud API, whose URL is the setting base URL followed by "api/Cloud/"
 * and the method path. smethod_0 sends each request and returns the HTTP status. smethod_1 and
 * smethod_2 turn the response into a body or a parsed JSON reply, and smethod_3 and smethod_4 read
 * that reply's Success and Message. The public methods use these helpers for counts, allow-lists,
 * scheme upload (SchemeUpload calls, then SchemeCommit) and download (SchemeCount, then Scheme by
 * index). They also cover sharing and following bets (BetsIndex, then BetsFetch) and ranking
 * reports. Follow plans fetched here share BetsScheme objects through the static dictionary_0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace IntelligentPlanning
{
    /// <summary>
    /// Vendor cloud calls: {vendor base}api/Cloud/&lt;Method&gt; (the contract is at the top of
    /// stubs/StandIn/Vendor.cs). People count, login counts, the CJEncrypt and follow allow-lists,
    /// shared schemes, shared bets and the scheme ranking.
    /// </summary>
    public static class Class21
    {
        /// <summary>
        /// Follow plans of one scheme name share one BetsScheme per logged-in account, so a plan is bet once per
        /// draw by each account.
        /// </summary>
        private static readonly Dictionary<string, ConfigurationStatus.BetsScheme> dictionary_0 = new Dictionary<string, ConfigurationStatus.BetsScheme>();

        /// <summary>
        /// Anonymous payloads are serialized by their property names into the JSON body, and a null
        /// payload sends an empty string. The response body comes back through pResponse whatever
        /// the status.
        /// </summary>
        private static HttpStatusCode smethod_0(string pMethod, string pPath, object pData, ref string pResponse)
        {
            string text = Class11.GetSettingBaseUrl();
            string data = pData == null ? "" : JsonConvert.SerializeObject(pData);
            return HttpHelper.GetResponse1(ref pResponse, text + "api/Cloud/" + pPath, pMethod, data, text, 10000);
        }

        /// <summary>GET: the body, or "" when the vendor does not answer 200.</summary>
        private static string smethod_1(string pPath)
        {
            string text = "";
            return smethod_0("GET", pPath, null, ref text) == HttpStatusCode.OK ? text : "";
        }

        /// <summary>The JSON reply of a call, or null when there is none.</summary>
        private static JObject smethod_2(string pMethod, string pPath, object pData)
        {
            string text = "";
            // A non-200 status and a body that is not a JSON object both end up as null. smethod_4
            // then reports either one with the same connection-failure text.
            if (smethod_0(pMethod, pPath, pData, ref text) != HttpStatusCode.OK)
            {
                return null;
            }
            try
            {
                return JObject.Parse(text);
            }
            catch (JsonException)
            {
                return null;
            }
        }

        private static bool smethod_3(JObject pReply)
        {
            // A reply with no Success field casts to null, which does not equal true, so it counts
            // as a failure.
            return pReply != null && (bool?)pReply["Success"] == true;
        }

        private static string smethod_4(JObject pReply)
        {
            // A reply that lacks Message yields "", so callers always get a non-null string.
            return pReply == null ? "连接服务器失败！" : ((string)pReply["Message"] ?? "");
        }

        private static Dictionary<string, int> smethod_5(string pPath)
        {
            string text = smethod_1(pPath);
            try
            {
                // smethod_1 returns "" on any failure, and deserializing "" gives null, which
                // becomes an empty dictionary. A malformed body is caught below the same way, so
                // callers never get null.
                return JsonConvert.DeserializeObject<Dictionary<string, int>>(text) ?? new Dictionary<string, int>();
            }
            catch (JsonException)
            {
                return new Dictionary<string, int>();
            }
        }

        /// <summary>获取随机人数</summary>
        public static string smethod_24()
        {
            return smethod_1("People");
        }

        /// <summary>各平台登录次数</summary>
        public static Dictionary<string, int> smethod_48()
        {
            return smethod_5("PTLoginCount");
        }

        /// <summary>上报一次平台登录（平台名、当前彩种、会员）</summary>
        public static void smethod_49(string pUserID)
        {
            // Fire-and-forget: the reply is ignored. LotteryID falls back to "" while no
            // configuration is loaded.
            smethod_2("POST", "Login", new
            {
                PTName = Class11.ptbase_0.PTName,
                LotteryID = Class11.configurationStatus_0 == null ? "" : Class11.configurationStatus_0.Lottery.ID,
                UserID = pUserID
            });
        }

        /// <summary>该平台各彩种登录次数</summary>
        public static Dictionary<string, int> smethod_50(string pPTName)
        {
            // A null platform name is sent as an empty pt parameter rather than omitted.
            return smethod_5("LotteryLoginCount?pt=" + Uri.EscapeDataString(pPTName ?? ""));
        }

        /// <summary>允许查看该用户加密方案的用户（逗号分隔）</summary>
        public static string getCJEncrypt(string pUserID)
        {
            return smethod_1("CJEncrypt?user=" + Uri.EscapeDataString(pUserID ?? ""));
        }

        /// <summary>允许下载该用户共享方案的用户（逗号分隔）</summary>
        public static string GetFollowUserList(string pUserID)
        {
            return smethod_1("FollowUserList?user=" + Uri.EscapeDataString(pUserID ?? ""));
        }

        /// <summary>上传一个方案（Group 为 BTFN 时是倍投方案）</summary>
        public static bool smethod_40(string pGroup, string pName, string pCHType, string pPlay, string pValue)
        {
            // Uploads are keyed by SendUserID and stay pending until smethod_41 commits them or
            // smethod_42 deletes them.
            return smethod_3(smethod_2("POST", "SchemeUpload", new
            {
                UserID = Class11.scaccountData_0.SendUserID,
                Group = pGroup,
                Name = pName,
                CHType = pCHType,
                Play = pPlay,
                Value = pValue
            }));
        }

        /// <summary>提交上传：数量与上传的一致时替换之前共享的方案</summary>
        public static bool smethod_41(int pGKCount, int pGJCount)
        {
            return smethod_3(smethod_2("POST", "SchemeCommit", new { UserID = Class11.scaccountData_0.SendUserID, GKCount = pGKCount, GJCount = pGJCount }));
        }

        /// <summary>删除之前未提交的上传</summary>
        public static bool smethod_42()
        {
            return smethod_3(smethod_2("POST", "SchemeDelete", new { UserID = Class11.scaccountData_0.SendUserID }));
        }

        /// <summary>上级共享的方案数与倍投方案数</summary>
        public static bool smethod_43(string pUserID, string pShareCode, ref string pMessage, ref int pGKCount, ref int pGJCount)
        {
            // The follower is identified by ID, while uploads use SendUserID. On failure the ref
            // counts are left untouched, but pMessage is always overwritten, with "" on a success
            // that has no Message.
            JObject reply = smethod_2("GET", "SchemeCount?user=" + Uri.EscapeDataString(pUserID) + "&follower=" + Uri.EscapeDataString(Class11.scaccountData_0.ID ?? ""), null);
            pMessage = smethod_4(reply);
            if (!smethod_3(reply))
            {
                return false;
            }
            pGKCount = (int)reply["GKCount"];
            pGJCount = (int)reply["GJCount"];
            return true;
        }

        /// <summary>下载上级共享的第 pIndex 个方案（XML：Scheme/Item/{FNName,Value}）</summary>
        public static bool smethod_44(string pGroup, string pUserID, int pIndex, ref string pMessage, ref string pXml)
        {
            // The integer index is appended as-is, since it needs no escaping.
            JObject reply = smethod_2("GET", "Scheme?user=" + Uri.EscapeDataString(pUserID) + "&follower=" + Uri.EscapeDataString(Class11.scaccountData_0.ID ?? "") + "&group=" + Uri.EscapeDataString(pGroup) + "&index=" + pIndex, null);
            pMessage = smethod_4(reply);
            if (!smethod_3(reply))
            {
                return false;
            }
            // pXml becomes null when a successful reply has no Xml field.
            pXml = (string)reply["Xml"];
            return true;
        }

        /// <summary>
        /// The user whose shared bets this AutoBets follows, and that user's lottery: the share code
        /// for 跟随投注, the ranking key (FNPHKey) for the others.
        /// </summary>
        private static string smethod_6(ConfigurationStatus.AutoBets pBets, out string pLotteryID)
        {
            ConfigurationStatus.ShareBets shareBetsInfo = pBets.ShareBetsInfo;
            // Example: when FNPHLotteryID is "" or null, a bets config for lottery X follows
            // lottery X itself. Otherwise the ranking entry's lottery is used.
            pLotteryID = string.IsNullOrEmpty(shareBetsInfo.FNPHLotteryID) ? pBets.LotteryID : shareBetsInfo.FNPHLotteryID;
            if (shareBetsInfo.BetsTypeInfo == ConfigurationStatus.BetsType.FollowBets)
            {
                return shareBetsInfo.ShareUser;
            }
            return shareBetsInfo.string_2 ?? "";
        }

        /// <summary>共享投注：上传本期计划，成功的计划标记 addShare</summary>
        public static bool smethod_31(ConfigurationStatus.AutoBets pBets, List<ConfigurationStatus.SCPlan> pPlanList, ref string pHint)
        {
            bool result = true;
            // Only plans not yet marked addShare are sent, with one POST per issue. Example: five
            // plans, two already shared, and the other three spread over two issues, so two
            // requests go out.
            foreach (IGrouping<string, ConfigurationStatus.SCPlan> group in pPlanList.Where((ConfigurationStatus.SCPlan t) => !t.addShare).GroupBy((ConfigurationStatus.SCPlan t) => t.CurrentExpect).ToList())
            {
                JObject reply = smethod_2("POST", "BetsSend", new
                {
                    UserID = Class11.scaccountData_0.SendUserID,
                    LotteryID = pBets.LotteryID,
                    Expect = group.Key,
                    Plans = group.Select((ConfigurationStatus.SCPlan t) => t.SharePlanListData).ToList()
                });
                // A failed group keeps addShare false, so the next call resends it. pHint ends
                // with the message of the last failed group, and a single failure makes the whole
                // call return false.
                if (!smethod_3(reply))
                {
                    pHint = group.Key + "期共享投注计划失败：" + smethod_4(reply);
                    result = false;
                    continue;
                }
                foreach (ConfigurationStatus.SCPlan plan in group)
                {
                    plan.addShare = true;
                }
            }
            return result;
        }

        /// <summary>共享投注：本期共享了 pCount 条计划（pIsBetsYes：本期已投注）</summary>
        public static void smethod_32(ConfigurationStatus.AutoBets pBets, int pCount, bool pIsBetsYes)
        {
            // The reply is ignored, so a failed report is not visible to the caller.
            smethod_2("POST", "BetsResult", new
            {
                UserID = Class11.scaccountData_0.SendUserID,
                LotteryID = pBets.LotteryID,
                Expect = pBets.Expect,
                Count = pCount,
                IsBetsYes = pIsBetsYes
            });
        }

        /// <summary>
        /// 跟随投注：上级本期共享的计划数放入 pIndex。上级已报告本期完成时记下 FollowYes，之后本期不再查询。
        /// </summary>
        public static bool smethod_33(ConfigurationStatus.AutoBets pBets, ref int pIndex, ref string pHint)
        {
            string lotteryID;
            string userID = smethod_6(pBets, out lotteryID);
            // A null lottery ID goes out as an empty parameter.
            JObject reply = smethod_2("GET", "BetsIndex?user=" + Uri.EscapeDataString(userID) + "&lottery=" + Uri.EscapeDataString(lotteryID ?? "") + "&expect=" + Uri.EscapeDataString(pBets.Expect), null);
            if (!smethod_3(reply))
            {
                pHint = smethod_4(reply);
                return false;
            }
            pIndex = (int)reply["Count"];
            // FollowYesExpect records which issue the completion belongs to, so the flag can be
            // matched against later issues.
            if ((bool?)reply["Done"] == true)
            {
                pBets.ShareBetsInfo.FollowYes = true;
                pBets.ShareBetsInfo.FollowYesExpect = pBets.Expect;
            }
            return true;
        }

        /// <summary>
        /// 跟随投注：取上级本期第 pIndexList 条计划。下标在 pPlanList 之内的替换该条（重取出错的计划），
        /// 其余按下标顺序加到末尾。
        /// </summary>
        public static void smethod_35(ConfigurationStatus.AutoBets pBets, List<int> pIndexList, ref List<ConfigurationStatus.SCPlan> pPlanList)
        {
            string lotteryID;
            string userID = smethod_6(pBets, out lotteryID);
            // Fetches the plans named in pIndexList in one request.
            JObject reply = smethod_2("POST", "BetsFetch", new { UserID = userID, LotteryID = lotteryID, Expect = pBets.Expect, Indexes = pIndexList });
            if (!smethod_3(reply))
            {
                pBets.ShareBetsInfo.FollowErrorHint = smethod_4(reply);
                return;
            }
            // Sorting by Index makes the appended plans land in index order. Example: with
            // pPlanList holding 2 plans and indexes 3, 1, 2 returned, index 1 replaces slot 1, and
            // 2 then 3 are appended as slots 2 and 3. A gap, such as index 5 when the list holds
            // 2, is still appended at slot 2.
            foreach (JToken item in ((JArray)reply["Plans"]).OrderBy((JToken t) => (int)t["Index"]))
            {
                int index = (int)item["Index"];
                ConfigurationStatus.SCPlan plan = new ConfigurationStatus.SCPlan();
                plan.SharePlanListData = (string)item["Value"];
                // A plan whose LotteryName stays null after its data is set is skipped. Its index
                // therefore stays in FollowErrorIndexList.
                if (plan.LotteryName == null)
                {
                    continue;
                }
                // The key joins account and scheme name, e.g. account "1001" and scheme "A" give
                // "1001;A". The dictionary is static and only grows, so every fetch of that scheme
                // for that account reuses one BetsScheme.
                string key = Class11.scaccountData_0.ID + ";" + plan.FNName;
                if (!dictionary_0.ContainsKey(key))
                {
                    dictionary_0[key] = new ConfigurationStatus.BetsScheme();
                }
                plan.SchemeInfo = dictionary_0[key];
                if (index < pPlanList.Count)
                {
                    pPlanList[index] = plan;
                }
                else
                {
                    pPlanList.Add(plan);
                }
                // Removing an index that is not in the error list does nothing.
                pBets.ShareBetsInfo.FollowErrorIndexList.Remove(index);
            }
        }

        /// <summary>方案排行：上报本方案的投注统计</summary>
        public static void smethod_45(ConfigurationStatus.FNPH pFNPH)
        {
            // The FNPH object is posted as serialized, and the reply is ignored.
            smethod_2("POST", "FNPH", pFNPH);
        }
    }
}
