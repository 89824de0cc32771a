/*
 * Works with the scheme tab of the auto-bets form. QHBTFN hands Tap_BTFN's tag and text to helpers
 * along with Tab_Main, applies pValue to Egv_BTFNMain and reruns that grid's click handler.
 * CheckFNEncrypt compares an entered value against a derived key for schemes flagged
 * IsViewFNEncrypt. Dispose frees icontainer_0 before the base form.
 */
using System;
using System.Windows.Forms;

namespace IntelligentPlanning
{
    public partial class AutoBetsWindow : Form
    {
        public void QHBTFN(string pValue)
        {
            method_162(Tap_BTFN.Tag.ToString(), true, true);
            Class1.smethod_403(Tab_Main, Tap_BTFN.Text);
            Class1.smethod_387(Egv_BTFNMain, pValue, 0);
            // Null sender and args call the click handler directly, after pValue has been applied
            // to the grid.
            Egv_BTFNMain_CellMouseClick(null, null);
        }

        public bool CheckFNEncrypt(ConfigurationStatus.Scheme pInfo)
        {
            if (pInfo.IsViewFNEncrypt)
            {
                string text = "方案已经加密，请输入密码";
                string strValue = Class1.smethod_57(text, "", "", true, "", false);
                // The expected key is FNEncryptKey with every "CXG" replaced by string_3647 minus
                // its own "CXG". The ordinal comparison matches exact characters only.
                if (string.CompareOrdinal(strValue, Class11.scaccountData_0.Configuration.FNEncryptKey.Replace("CXG", Class11.string_3647.Replace("CXG",""))) != 0)
                {
                    if (string.CompareOrdinal(strValue, "") != 0)
                    {
                        Class1.smethod_55("密码不正确！", true, MessageBoxIcon.Asterisk, "");
                    }
                    // A return of true means no match. Empty input also returns true, but shows no
                    // message.
                    return true;
                }
                else
                {
                    // A match sets IsInputPW on pInfo before returning false.
                    pInfo.IsInputPW = true;
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// 清理所有正在使用的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置受控資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && icontainer_0 != null)
            {
                icontainer_0.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
