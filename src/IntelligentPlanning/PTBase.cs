using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;

namespace IntelligentPlanning
{
    /// <summary>
    /// Base of every betting-platform adapter (Class11.ptbase_0): session and draw state, the line
    /// list, and the overridable calls the window makes for login, balance, prizes and bets.
    /// </summary>
    public abstract class PTBase
    {
        // ---- draw state ----
        public string Expect = "";
        public string ExpectID = "";
        public string NextExpect = "";
        public string LastCycleValue = "";
        public bool SyncLastCycleValue;

        // ---- session state ----
        public bool PTLoginStatus;
        public bool IsLoginRun;
        public bool IsLoadBets = true;
        public bool LoginMain;
        public bool AnalysisVerifyCode;
        public bool IsHTLoginMain = true;
        public bool IsLoadWebLogin;
        /// <summary>Set: every bet is refused without a request.</summary>
        public bool bool_0;

        public string PTID = "";
        public string PTName = "";
        public string UserID = "";
        public string PTUserID = "";
        public string LoginUrl = "";

        // ---- lines ----
        public int LineIndex = -1;
        public List<string> LineList = new List<string>();
        public Dictionary<string, int> SpeedLineDic = new Dictionary<string, int>();

        // ---- prizes / options ----
        public string Prize = "";
        public string Bonus = "";
        public string Rebate = "0";
        public string BankBalance = "";
        public string DualModeType = "";
        public bool IsSkipRX;
        public bool IsOffline;
        public bool IsCombinaBets;

        public string LastBetRecordQueryInfo = "";

        // the current configuration and account, held by Class11
        protected ConfigurationStatus configurationStatus => Class11.configurationStatus_0;
        protected ConfigurationStatus.SCAccountData scaccountData => Class11.scaccountData_0;
        protected int betsTimeout => Class11.int_7;

        private CountdownProviderBase countdownProvider;
        private bool countdownCreated;

        /// <summary>The platform's own countdown, or null when it has none.</summary>
        public CountdownProviderBase CountdownProvider
        {
            get
            {
                if (!countdownCreated)
                {
                    countdownProvider = CreateCountdownProvider();
                    countdownCreated = true;
                }
                return countdownProvider;
            }
        }

        protected virtual CountdownProviderBase CreateCountdownProvider() => null;

        protected virtual BetRecordProviderBase CreateBetRecordProvider() => null;

        public bool SupportsBetRecordQuery => CreateBetRecordProvider() != null;

        public List<PTBetRecord> QueryBetRecords(ConfigurationStatus.LotteryType pType, DateTime pFrom, DateTime pTo, List<string> pLocalExpects)
        {
            BetRecordProviderBase provider = CreateBetRecordProvider();
            if (provider == null)
            {
                throw new NotSupportedException(PTName + " 不支持注单查询");
            }
            return provider.Query(this, pType, pFrom, pTo, pLocalExpects);
        }

        // ---- lines ----

        /// <summary>The chosen line, without a trailing '/'.</summary>
        public string GetLine()
        {
            string line = "";
            if (LineIndex >= 0 && LineIndex < LineList.Count)
            {
                line = LineList[LineIndex];
            }
            else if (LineList.Count > 0)
            {
                line = LineList[0];
            }
            else if (!string.IsNullOrEmpty(LoginUrl))
            {
                line = LoginUrl;
            }
            return line.Trim().TrimEnd('/');
        }

        /// <summary>
        /// The last pCount draws as "code\texpect" lines, newest first; also sets Expect to the
        /// issue now on sale. Empty when the platform gives none.
        /// </summary>
        public virtual List<string> GetOpenDataList(ConfigurationStatus.LotteryType pType, int pCount) => new List<string>();

        public virtual string GetLineString(string pResponseText) => pResponseText;

        public virtual string GetHostLine() => GetLine();

        public void SwitchNextLine()
        {
            if (LineList.Count == 0)
            {
                return;
            }
            LineIndex = (LineIndex + 1) % LineList.Count;
            LoginUrl = GetLine();
        }

        /// <summary>One GET of the line; true when it answers 200.</summary>
        public bool SpeedLineMain(string pUrl)
        {
            string responseText = "";
            return HttpHelper.GetResponse1(ref responseText, pUrl, "GET", string.Empty, pUrl, 5000) == HttpStatusCode.OK;
        }

        /// <summary>The line list of a platform without empty and repeated entries.</summary>
        public static List<string> GetSkipUrlList(List<string> pLineList, PTBase pPT)
        {
            return pLineList.Where(t => !string.IsNullOrEmpty(t?.Trim())).Select(t => t.Trim()).Distinct().ToList();
        }

        public virtual string GetLoginLine() => GetLine();

        public virtual string GetIndexLine() => GetLine();

        public virtual string GetIndexCode(ConfigurationStatus.LotteryType pType) => GetLine();

        public virtual string GetLotteryLine(ConfigurationStatus.LotteryType pType, bool pAll = false) => GetLine();

        public virtual string GetBetsLine(ConfigurationStatus.LotteryType pType) => GetLine();

        public virtual string GetBetRecordLine(ConfigurationStatus.LotteryType pType) => GetLine();

        public virtual string GetAccountsMemLine(ConfigurationStatus.LotteryType pType) => GetLine();

        public virtual string GetQuitPTLine() => "";

        // ---- session ----

        public virtual bool WebLoginMain(string pID, string pW, ref string pHint)
        {
            pHint = "该平台不支持登录";
            return false;
        }

        public virtual void DoRefreshToken()
        {
        }

        public virtual void QuitPT()
        {
        }

        /// <summary>
        /// Resets the session after a logout: draw state, prize, token header and countdown.
        /// </summary>
        public virtual void DefaultOption()
        {
            Expect = "";
            ExpectID = "";
            NextExpect = "";
            LastCycleValue = "";
            SyncLastCycleValue = false;
            LoginMain = false;
            AnalysisVerifyCode = false;
            Prize = "";
            BankBalance = "";
            HttpHelper.BetsTokenKey = "";
            HttpHelper.BetsTokenValue = "";
            HttpHelper.BetsToken = "";
            CountdownProvider?.Reset();
        }

        /// <summary>
        /// The platform dropped the session (pResponseText says why): the login is marked lost and,
        /// after pSeconds, the window's login runs again, on the next line when pSwitch is set.
        /// </summary>
        public void AgainLoginMain(ConfigurationStatus.LotteryType pType, string pResponseText, int pSeconds = 0, bool pSwitch = false)
        {
            WebLog.WebLogAgent.Warn("平台登录失效(" + pType + "): " + pResponseText);
            PTLoginStatus = false;
            ThreadPool.QueueUserWorkItem(delegate
            {
                Thread.Sleep(pSeconds * 1000);
                // The login runs on the window's thread.
                Class0.form_0.BeginInvoke(new Action(() => Class11.loginMainDelegate_0(pSwitch, "")));
            });
        }

        /// <summary>
        /// Stores a captcha image where the window shows it from and returns the code the user
        /// typed ("" when cancelled).
        /// </summary>
        protected string GetVerifyCode(byte[] pImage)
        {
            Directory.CreateDirectory(AutoBetsWindow.VerifyCodePath);
            File.WriteAllBytes(AutoBetsWindow.VerifyCodeFile, pImage);
            return Class11.analysisVerifyCodeDelegate_0();
        }

        public virtual void GetAccountsMem(ConfigurationStatus.LotteryType pType, ConfigurationStatus.SCAccountData pInfo)
        {
        }

        public virtual Dictionary<string, string> GetBalanceTypeDic() => new Dictionary<string, string>();

        public virtual DzylAppBaseResponse GetBalanceTypeDicDzyl() => null;

        // ---- prizes and plays ----

        public virtual string GetPrize(ConfigurationStatus.LotteryType pType, string playName) => Prize;

        public virtual void GetSite(ConfigurationStatus.LotteryType pType, string playName = "")
        {
        }

        public virtual string GetPlayMethodID(ConfigurationStatus.LotteryType pType, string playName) => "";

        public virtual string GetBetsLotteryID(ConfigurationStatus.LotteryType pType) => "";

        public virtual bool IsSupportTenThousand(ConfigurationStatus.LotteryType type, string playName) => true;

        /// <summary>Whether the platform counts this unit at half price (1 instead of 2 yuan).</summary>
        public virtual bool IsBetsMoney1(ConfigurationStatus.SCUnitType pUnitType) => false;

        /// <summary>Price of one bet in yuan for the unit.</summary>
        public decimal GetUnitMoney(ConfigurationStatus.SCUnitType pUnitType)
        {
            decimal num = 2m;
            switch (pUnitType)
            {
                case ConfigurationStatus.SCUnitType.Jiao:
                    num = 0.2m;
                    break;
                case ConfigurationStatus.SCUnitType.Fen:
                    num = 0.02m;
                    break;
                case ConfigurationStatus.SCUnitType.Li:
                    num = 0.002m;
                    break;
                case ConfigurationStatus.SCUnitType.Hao:
                    num = 0.0002m;
                    break;
            }
            if (IsBetsMoney1(pUnitType))
            {
                num /= 2m;
            }
            return num;
        }

        // ---- bets ----

        public virtual string GetNumberList1(List<string> pNumberList, string playName, List<int> pRXWZ = null)
        {
            return string.Join(",", pNumberList.ToArray());
        }

        public virtual string GetRXWZString(List<int> pRXWZ)
        {
            return pRXWZ == null ? "" : string.Join(",", pRXWZ.Select(t => t.ToString()).ToArray());
        }

        public virtual bool BetsMain(ConfigurationStatus.SCPlan plan, ref string pHint)
        {
            return BetsMain(new List<ConfigurationStatus.SCPlan> { plan }, ref pHint);
        }

        public virtual bool BetsMain(List<ConfigurationStatus.SCPlan> planList, ref string pHint)
        {
            pHint = "该平台不支持投注";
            return false;
        }

        /// <summary>Turns the GraphQL-style "(" ")" placeholders of a post body into braces.</summary>
        public string ReplacePostdataChar(string pPostData)
        {
            return pPostData.Replace("(", "{").Replace(")", "}");
        }

        // ---- replies ----

        public virtual bool CheckReturn(string pResponseText, bool pIsChange)
        {
            return pResponseText != null && pResponseText.Contains("投注成功");
        }

        public virtual string GetReturn(string pResponseText) => pResponseText;

        public virtual string FormatReturn(string pResponseText)
        {
            return CheckReturn(pResponseText, false) ? "投注成功" : pResponseText;
        }

        public virtual string CheckBetsSuccess(string pResponseText)
        {
            return CheckReturn(pResponseText, false) ? "投注成功" : pResponseText;
        }

        public virtual string GetBetsHint(string pResponseText) => pResponseText;

        public virtual bool CheckBreakConnect(string pHint) => false;

        /// <summary>The text shown for a bet state (PTState).</summary>
        public virtual string vmethod_3(string pResponseText)
        {
            if (string.IsNullOrEmpty(pResponseText))
            {
                return "";
            }
            return CheckReturn(pResponseText, false) ? "投注成功" : GetReturn(pResponseText);
        }

        public string GetBetResultMessage(string pResponseText) => vmethod_3(pResponseText);
    }
}
