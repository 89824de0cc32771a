/*
 * Defines VELTERA, a DZYL subclass that takes prizes from the API, skips token refresh, reads the
 * account balance from its own endpoint and maps lottery types to platform ids through the account
 * configuration.
 */
using Models;
using Newtonsoft.Json;
using System.Web;
using System.Windows.Forms;
using Utility;

namespace IntelligentPlanning
{
    /// <summary>
    /// xby1 平台：继承 DZYL 的请求/验证码/期号逻辑；奖金取自接口。
    /// </summary>
    public class VELTERA : DZYL
    {
        protected override bool IsPrizeFromApi => true;

        /// <summary>不刷新 token</summary>
        protected override bool IsDoRefreshToken => false;

        public override void GetAccountsMem(ConfigurationStatus.LotteryType pType, ConfigurationStatus.SCAccountData pInfo)
        {
            try
            {
                // 获取余额接口
                string url = this.GetAccountsMemLine(pType);
                string referer = this.GetIndexLine();
                string content = "";
                string numList = "";
                // POSTs an empty body, and the JSON reply's data.money becomes the shared balance.
                // Any failure in the request or the parse is swallowed, which leaves the previous
                // balance in place.
                HttpHelper.GetResponse1(ref content, url, "POST", numList, referer, 10000, "UTF-8", true, "", false);
                VelteraMoneyResponse data = JsonConvert.DeserializeObject<VelteraMoneyResponse>(content);
                Class11.scaccountData_0.BankBalance = data.data.money;
            }
            catch { }
        }

        public override string GetBetsLotteryID(ConfigurationStatus.LotteryType pType)
        {
            // Looks the type name up in LotteryPlatformMapping. On a miss the out variable is
            // null, so null is returned.
            if (Class11.scaccountData_0.Configuration.LotteryPlatformMapping.TryGetValue(pType.ToString(), out var s))
            {
                return s;
            }
            return s;
        }
    }

    // xby1 余额接口响应
    public class VelteraMoneyResponse : DzylResponse<DzylMoney> { }
}
