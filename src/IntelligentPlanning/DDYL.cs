using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace IntelligentPlanning
{
    /// <summary>
    /// DD platform family (JALLAVIK, FENNOFEN, FENLAREX, FENRIFEN, PRILENOR, CYTEREL, OLZX): JSON API
    /// under the line URL, graphic-captcha login with an optional security question, bearer token.
    /// </summary>
    public class DDYL : PTBase
    {
        /// <summary>MD5 key appended to the password before hashing.</summary>
        protected virtual string Key => "";

        /// <summary>Platform index of the member-info page (kept by the platforms that set it).</summary>
        protected virtual string UserInfoIndex => "";

        private static readonly TimeSpan TokenRefreshInterval = TimeSpan.FromMinutes(10);
        private DateTime tokenTime = DateTime.MinValue;
        private readonly Dictionary<string, List<DdBetType>> betTypeDic = new Dictionary<string, List<DdBetType>>();

        public DDYL()
        {
            IsCombinaBets = true;
        }

        public virtual string GetKey(string pUrl, string key) => key;

        public bool CheckLotteryIsVR(ConfigurationStatus.LotteryType pType) => pType.ToString().StartsWith("VR");

        // ---- lines ----

        public override string GetLoginLine() => GetLine() + "/api/Member/Login";

        public override string GetIndexLine() => GetLine() + "/";

        public override string GetIndexCode(ConfigurationStatus.LotteryType pType) => GetLine() + "/api/Lottery/" + GetBetsLotteryID(pType) + "/IssueInfo";

        public override string GetLotteryLine(ConfigurationStatus.LotteryType pType, bool pAll = false) => GetLine() + "/lottery/" + GetBetsLotteryID(pType);

        public override string GetBetsLine(ConfigurationStatus.LotteryType pType) => GetLine() + "/api/Bet/" + GetBetsLotteryID(pType);

        public override string GetBetRecordLine(ConfigurationStatus.LotteryType pType) => GetLine() + "/api/Bet/Records";

        public override string GetAccountsMemLine(ConfigurationStatus.LotteryType pType) => GetLine() + "/api/Member/Info";

        protected override CountdownProviderBase CreateCountdownProvider() => new DdCountdownProvider(this);

        /// <summary>The platform's lottery id, from the vendor configuration's lottery mapping.</summary>
        public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType)
        {
            string value;
            scaccountData.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out value);
            return value;
        }

        // ---- login ----

        public override bool WebLoginMain(string pID, string pW, ref string pHint)
        {
            string line = GetLine();
            string responseText = "";
            HttpStatusCode code = HttpHelper.GetResponse1(ref responseText, line + "/api/Captcha/Graphics", "GET", string.Empty, GetIndexLine(), 10000, "UTF-8", true);
            if (code != HttpStatusCode.OK)
            {
                pHint = "获取验证码失败(" + (int)code + ")";
                return false;
            }
            DdCaptchaData captcha = JsonConvert.DeserializeObject<DdCaptchaData>(responseText);
            string verifyCode = GetVerifyCode(Convert.FromBase64String(captcha.ImageBase64Str));
            DdLoginInput input = new DdLoginInput
            {
                LoginId = pID,
                Password = GetMD5(pW + GetKey(line, Key)),
                GraphicsCaptcha = new DdLoginGraphicsCaptcha
                {
                    Data = captcha.Data,
                    Code = verifyCode
                }
            };
            code = HttpHelper.GetResponse1(ref responseText, GetLoginLine(), "POST", JsonConvert.SerializeObject(input), GetIndexLine(), 10000, "UTF-8", true);
            return CheckLoginResult(code, responseText, ref pHint);
        }

        /// <summary>
        /// Result 1 = logged in with the session token; Result 2 = the login IP differs and the
        /// security question must be answered (sent with the pending token to /api/Member/Auth).
        /// </summary>
        private bool CheckLoginResult(HttpStatusCode pCode, string pResponseText, ref string pHint)
        {
            if (pCode != HttpStatusCode.OK)
            {
                pHint = "登录失败(" + GetErrorMessage(pCode, pResponseText) + ")";
                return false;
            }
            DdLoginResult result = JsonConvert.DeserializeObject<DdLoginResult>(pResponseText);
            if (result.Result == 1 && !string.IsNullOrEmpty(result.AuthToken))
            {
                SetToken(result.AuthToken);
                pHint = "登录成功";
                return true;
            }
            if (result.Result == 2 && result.AuthQuestions != null && result.AuthQuestions.Count > 0)
            {
                AuthQuestionItem question = result.AuthQuestions[0];
                string answer = Class11.gdelegate0_0(question.AuthQuestionStr);
                string responseText = "";
                HttpStatusCode code = HttpHelper.GetResponse1(ref responseText, GetLine() + "/api/Member/Auth", "POST", JsonConvert.SerializeObject(new AuthRequest(result.AuthToken, answer, question.AuthQuestion)), GetIndexLine(), 10000, "UTF-8", true);
                return CheckLoginResult(code, responseText, ref pHint);
            }
            pHint = "登录失败(" + pResponseText + ")";
            return false;
        }

        /// <summary>The first validation message of a 400 reply, else the status and body.</summary>
        public static string GetErrorMessage(HttpStatusCode pCode, string pResponseText)
        {
            try
            {
                ValidationErrorResponse error = JsonConvert.DeserializeObject<ValidationErrorResponse>(pResponseText);
                string[] messages = error?.Errors?.Values.FirstOrDefault(t => t != null && t.Length > 0);
                if (messages != null)
                {
                    return messages[0];
                }
            }
            catch
            {
            }
            return "HTTP " + (int)pCode + " " + pResponseText;
        }

        private void SetToken(string pToken)
        {
            HttpHelper.BetsTokenKey = "Authorization";
            HttpHelper.BetsTokenValue = "Bearer " + pToken;
            HttpHelper.BetsToken = pToken;
            tokenTime = DateTime.Now;
        }

        public override void DoRefreshToken()
        {
            if (!PTLoginStatus || DateTime.Now - tokenTime < TokenRefreshInterval)
            {
                return;
            }
            string responseText = "";
            HttpStatusCode code = HttpHelper.GetResponse1(ref responseText, GetLine() + "/api/Member/RefreshToken", "POST", string.Empty, GetIndexLine(), 10000, "UTF-8", true);
            if (code != HttpStatusCode.OK)
            {
                WebLog.WebLogAgent.Warn("刷新Token失败: HTTP " + (int)code + " " + responseText);
                return;
            }
            DdLoginResult result = JsonConvert.DeserializeObject<DdLoginResult>(responseText);
            if (!string.IsNullOrEmpty(result?.AuthToken))
            {
                SetToken(result.AuthToken);
            }
        }

        /// <summary>Ends the platform session while its token is still held.</summary>
        public override void QuitPT()
        {
            if (string.IsNullOrEmpty(HttpHelper.BetsToken))
            {
                return;
            }
            string responseText = "";
            HttpHelper.GetResponse1(ref responseText, GetLine() + "/api/Member/Logout", "POST", string.Empty, GetIndexLine(), 10000, "UTF-8", true);
        }

        /// <summary>The window resets the session before Class14 ends it, so the platform is told here first.</summary>
        public override void DefaultOption()
        {
            QuitPT();
            base.DefaultOption();
            tokenTime = DateTime.MinValue;
            lock (betTypeDic)
            {
                betTypeDic.Clear();
            }
        }

        // ---- balance and draws ----

        public override void GetAccountsMem(ConfigurationStatus.LotteryType pType, ConfigurationStatus.SCAccountData pInfo)
        {
            string responseText = "";
            HttpStatusCode code = HttpHelper.GetResponse1(ref responseText, GetAccountsMemLine(pType), "GET", string.Empty, GetIndexLine(), 10000, "UTF-8", true);
            if (code != HttpStatusCode.OK)
            {
                return;
            }
            DdMemberInfo info = JsonConvert.DeserializeObject<DdMemberInfo>(responseText);
            pInfo.BankBalance = info.Balance;
        }

        public override List<string> GetOpenDataList(ConfigurationStatus.LotteryType pType, int pCount)
        {
            List<string> list = new List<string>();
            CyterelOpenCode openCode = GetIssueInfo(pType, pCount);
            if (openCode?.OldIssues != null)
            {
                foreach (OldIssue item in openCode.OldIssues)
                {
                    list.Add(item.WinningNumber + "\t" + item.SerialNumber);
                }
            }
            return list;
        }

        /// <summary>
        /// Current issue and the last pOldIssueLength draws (newest first); the current issue's serial
        /// number becomes Expect. Null when the platform does not answer.
        /// </summary>
        public CyterelOpenCode GetIssueInfo(ConfigurationStatus.LotteryType pType, int pOldIssueLength = 20)
        {
            string responseText = "";
            HttpStatusCode code = HttpHelper.GetResponse(ref responseText, GetIndexCode(pType), "POST", "{\"OldIssueLength\":" + pOldIssueLength + "}", GetLotteryLine(pType, false), 8000, "UTF-8", true, false, "");
            if (code != HttpStatusCode.OK || string.IsNullOrEmpty(responseText))
            {
                return null;
            }
            CyterelOpenCode openCode = JsonConvert.DeserializeObject<CyterelOpenCode>(responseText);
            if (openCode?.CurrentIssue != null)
            {
                Expect = openCode.CurrentIssue.SerialNumber ?? "";
            }
            return openCode;
        }

        // ---- prizes and plays ----

        private List<DdBetType> GetBetTypes(ConfigurationStatus.LotteryType pType)
        {
            string lotteryID = GetBetsLotteryID(pType);
            lock (betTypeDic)
            {
                if (betTypeDic.TryGetValue(lotteryID, out List<DdBetType> cached))
                {
                    return cached;
                }
            }
            string responseText = "";
            HttpStatusCode code = HttpHelper.GetResponse1(ref responseText, GetLine() + "/api/Lottery/" + lotteryID + "/BetTypes", "GET", string.Empty, GetLotteryLine(pType), 10000, "UTF-8", true);
            if (code != HttpStatusCode.OK)
            {
                return new List<DdBetType>();
            }
            List<DdBetType> list = JsonConvert.DeserializeObject<List<DdBetType>>(responseText) ?? new List<DdBetType>();
            lock (betTypeDic)
            {
                betTypeDic[lotteryID] = list;
            }
            return list;
        }

        /// <summary>Payout of a 2-yuan single bet of the play; "" when the platform has no such play.</summary>
        public override string GetPrize(ConfigurationStatus.LotteryType pType, string playName)
        {
            DdBetType betType = GetBetTypes(pType).FirstOrDefault(t => t.BetTypeName == playName);
            Prize = betType == null ? "" : betType.Prize.ToString(CultureInfo.InvariantCulture);
            return Prize;
        }

        public override string GetPlayMethodID(ConfigurationStatus.LotteryType pType, string playName)
        {
            DdBetType betType = GetBetTypes(pType).FirstOrDefault(t => t.BetTypeName == playName);
            return betType == null ? "" : betType.BetTypeCode.ToString();
        }

        // ---- bets ----

        /// <summary>Yuan per 2-yuan base for the unit (元 1, 角 0.1, 分 0.01, 厘 0.001, 毫 0.0001).</summary>
        public static decimal GetUnit(ConfigurationStatus.SCUnitType pUnitType)
        {
            switch (pUnitType)
            {
                case ConfigurationStatus.SCUnitType.Jiao:
                    return 0.1m;
                case ConfigurationStatus.SCUnitType.Fen:
                    return 0.01m;
                case ConfigurationStatus.SCUnitType.Li:
                    return 0.001m;
                case ConfigurationStatus.SCUnitType.Hao:
                    return 0.0001m;
                default:
                    return 1m;
            }
        }

        /// <summary>All plans' bets of one issue in one request; pHint is the platform's message.</summary>
        public override bool BetsMain(List<ConfigurationStatus.SCPlan> planList, ref string pHint)
        {
            if (planList == null || planList.Count == 0)
            {
                return false;
            }
            ConfigurationStatus.SCPlan plan = planList[0];
            List<DdBet> bets = new List<DdBet>();
            try
            {
                foreach (ConfigurationStatus.SCPlan item in planList)
                {
                    if (item.IsMNBets)
                    {
                        continue;
                    }
                    foreach (string play in item.Dictionary_0.Keys)
                    {
                        Dictionary<string, List<string>> numberDic = item.Dictionary_0[play];
                        foreach (string zuKey in numberDic.Keys)
                        {
                            if (item.method_0(zuKey, true))
                            {
                                continue;
                            }
                            List<string> numberList = item.GetPTNumberList(numberDic[zuKey]);
                            string number = GetNumberList1(numberList, item.Play, item.RXWZ);
                            int count = Class1.GetBetsCodeCount(numberList, item.Play, item.RXWZ);
                            int multiple = Convert.ToInt32(item.AutoTimes(zuKey));
                            decimal unit = GetUnit(item.UnitType);
                            bets.Add(new DdBet
                            {
                                BetTypeCode = Convert.ToInt32(GetPlayMethodID(item.Type, item.Play)),
                                Number = number,
                                Count = count,
                                Multiple = multiple,
                                Unit = unit,
                                Cost = 2m * unit * count * multiple
                            });
                        }
                    }
                }
                if (bets.Count == 0)
                {
                    pHint = "投注成功";
                    return true;
                }
                string body = JsonConvert.SerializeObject(new DdBetInput { IssueSerialNumber = plan.CurrentExpect, Bets = bets });
                string responseText = "";
                HttpStatusCode code = HttpHelper.GetResponse1(ref responseText, GetBetsLine(plan.Type), "POST", body, GetLotteryLine(plan.Type), betsTimeout, "UTF-8", true, "", true);
                if (code == HttpStatusCode.Unauthorized)
                {
                    pHint = "登录已失效";
                    AgainLoginMain(plan.Type, pHint);
                    return false;
                }
                if (code != HttpStatusCode.OK)
                {
                    pHint = GetErrorMessage(code, responseText);
                    return false;
                }
                DdBetResult result = JsonConvert.DeserializeObject<DdBetResult>(responseText);
                pHint = result.Message;
                return result.Success;
            }
            catch (Exception ex)
            {
                WebLog.WebLogAgent.Error("投注报错: " + Expect + " " + ex.Message);
                pHint = ex.Message;
                return false;
            }
        }

        private static string GetMD5(string pText)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(pText));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        // ---- reply shapes ----

        private class DdBetType
        {
            public int BetTypeCode { get; set; }
            public string BetTypeName { get; set; }
            public double Prize { get; set; }
        }

        private class DdMemberInfo
        {
            public string LoginId { get; set; }
            public double Balance { get; set; }
        }

        private class DdBet
        {
            public int BetTypeCode { get; set; }
            public string Number { get; set; }
            public int Count { get; set; }
            public int Multiple { get; set; }
            public decimal Unit { get; set; }
            public decimal Cost { get; set; }
        }

        private class DdBetInput
        {
            public string IssueSerialNumber { get; set; }
            public List<DdBet> Bets { get; set; }
        }

        private class DdBetResult
        {
            public bool Success { get; set; }
            public string Message { get; set; }
            public double Balance { get; set; }
        }
    }
}
