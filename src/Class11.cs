/*
 * Static helpers that pick lookup tables by lottery group, resolve UI colours from the account
 * configuration with built-in fallbacks, and find a reachable settings server. The server probe
 * caches its result in matchUrl, records failures in _settingProbeFailedAt and shows its error
 * dialog only once, guarded by _settingErrorShown. The URL builders call GetSettingBaseUrl, so the
 * first of them to run may trigger the network probe. Image selection depends on appType_0 and
 * string_3647, and file paths are built from the account's AppPerName.
 */
using IntelligentPlanning;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Utility;
using System.Linq;
partial class Class11
{
    /// <summary>
    /// A settable array of six entries: three are fixed literals and three come from fields.
    /// </summary>
    public static string[] PTList_NeedGoogleAuth { get; set; } = new[] { string_3159, string_3009, "FENNOFEN", "OLYL", "LORNETIX", string_3203 };

    public static bool canShowNextNewExpect()
    {
        // With no entries there is nothing to compare, so the answer is false rather than an index
        // error.
        if (list_0 == null || list_0.Count == 0) return false;
        Console.WriteLine("LastCycleValue: " + ptbase_0.LastCycleValue);
        Console.WriteLine("list_0[0].Expect: " + list_0[0].Expect);
        // True only when the first entry's Expect equals the last cycle value, compared with
        // Equals.
        return ptbase_0.LastCycleValue.Equals(list_0[0].Expect);
    }

    public static Dictionary<string, int> getDictionary_1()
    {
        // GPTD and GPPC28 use the _TD table variants. The three getters below repeat the same
        // group test, so adding a group means editing all four.
        if (configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPTD || configurationStatus_0.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.GPPC28))
            return dictionary_1_TD;
        else return dictionary_1;
    }

    public static Dictionary<int, string> getDictionary_2()
    {
        if (configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPTD || configurationStatus_0.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.GPPC28))
            return dictionary_2_TD;
        else return dictionary_2;
    }

    public static Dictionary<int, string> getDictionary_3()
    {
        if (configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPTD || configurationStatus_0.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.GPPC28))
            return dictionary_3_TD;
        else return dictionary_3;
    }

    public static Dictionary<string, int> getDictionary_5()
    {
        if (configurationStatus_0.Lottery.Group == ConfigurationStatus.LotteryGroup.GPTD || configurationStatus_0.Lottery.Group.Equals(ConfigurationStatus.LotteryGroup.GPPC28))
            return dictionary_5_TD;
        else return dictionary_5;
    }

    public static Color smethod_0()
    {
        return Color.Blue;
    }

    public static Color smethod_1()
    {
        return Color.DarkGreen;
    }

    public static Color GetBackColor()
    {
        // The built-in colour is used when Configuration is null or BackColor is empty. Otherwise
        // the stored string is turned into a Color by Class1.smethod_324, and the other colour
        // getters follow the same pattern.
        Color result = Color.FromArgb(43, 58, 93);
        if (scaccountData_0.Configuration != null && scaccountData_0.Configuration.BackColor != "")
        {
            result = Class1.smethod_324(scaccountData_0.Configuration.BackColor);
        }

        return result;
    }

    public static Color GetForeColor()
    {
        Color result = Color.SteelBlue;
        if (scaccountData_0.Configuration != null && scaccountData_0.Configuration.ForeColor != "")
        {
            result = Class1.smethod_324(scaccountData_0.Configuration.ForeColor);
        }

        return result;
    }

    public static Color GetHotColor()
    {
        // The built-in hot colour is used when HotColor is empty. GetBeaHotColor uses the same
        // default for BeaHotColor.
        Color result = Color.FromArgb(158, 201, 251);
        if (scaccountData_0.Configuration != null && scaccountData_0.Configuration.HotColor != "")
        {
            result = Class1.smethod_324(scaccountData_0.Configuration.HotColor);
        }

        return result;
    }

    public static Color smethod_4()
    {
        return Color.Red;
    }

    public static Color GetDefaultFore()
    {
        Color result = Color.Black;
        if (scaccountData_0.Configuration != null && scaccountData_0.Configuration.DefaultFore != "")
        {
            result = Class1.smethod_324(scaccountData_0.Configuration.DefaultFore);
        }

        return result;
    }

    public static Color GetBeaBackColor()
    {
        Color result = SystemColors.Control;
        if (scaccountData_0.Configuration != null && scaccountData_0.Configuration.BeaBackColor != "")
        {
            result = Class1.smethod_324(scaccountData_0.Configuration.BeaBackColor);
        }

        return result;
    }

    public static Color GetBeaForeColor()
    {
        // The fallback here is the color_2 field rather than a fixed colour.
        Color result = color_2;
        if (scaccountData_0.Configuration != null && scaccountData_0.Configuration.BeaForeColor != "")
        {
            result = Class1.smethod_324(scaccountData_0.Configuration.BeaForeColor);
        }

        return result;
    }

    public static Color GetBeaHotColor()
    {
        Color result = Color.FromArgb(158, 201, 251);
        if (scaccountData_0.Configuration != null && scaccountData_0.Configuration.BeaHotColor != "")
        {
            result = Class1.smethod_324(scaccountData_0.Configuration.BeaHotColor);
        }

        return result;
    }

    public static string smethod_8()
    {
        return "CHANGEME";
    }

    public static string GetSettingBaseUrl()
    {
        string text = "";
        // The primary server is string_3648 when it is set. Otherwise it stays empty, and the
        // probe below would then request a relative path.
        if (string_3648 != "")
        {
            text = string_3648;
        }
        // Once a server has answered, it is cached, and later calls return it without any network
        // traffic.
        if (!string.IsNullOrEmpty(matchUrl)) return matchUrl;

        // Avoid blocking the app with repeated setting probes / modal dialogs.
        // After a failed probe, retry again after a short cooldown.
        if (_settingProbeFailedAt != DateTime.MinValue && (DateTime.Now - _settingProbeFailedAt).TotalSeconds < 30)
        {
            // During the cooldown the primary is returned unprobed and matchUrl stays empty. For
            // example, after a failure at 10:00:00, a call at 10:00:20 returns here, while a call
            // at 10:00:31 probes again.
            return text;
        }

        // These four Biaoshi values skip probing entirely and always get the primary back, with
        // matchUrl left unset.
        if (!IntelligentPlanning.AppInfo.Biaoshi.Equals("LLYL") && !IntelligentPlanning.AppInfo.Biaoshi.Equals("TMYL") && !IntelligentPlanning.AppInfo.Biaoshi.Equals("DZYL") && !IntelligentPlanning.AppInfo.Biaoshi.Equals("JALVELIN"))
        {
            string errorInfo = string.Empty;
            // The probe is a GET on the server plus "api/Synchronize" plus ConfigPath, and only an
            // HTTP 200 counts as success.
            System.Net.HttpStatusCode code = IntelligentPlanning.HttpHelper.GetResponse1(ref errorInfo, text + "api/Synchronize" + IntelligentPlanning.AppInfo.ConfigPath, "GET", string.Empty, text);
            if (code != System.Net.HttpStatusCode.OK)
            {
                // Fallbacks are tried only when the primary appears in MultiSettingUrl (ignoring
                // case). In that case they are the other entries of that list. Otherwise no
                // alternative is tried.
                List<string> list = IntelligentPlanning.AppInfo.MultiSettingUrl.Contains(text, StringComparer.OrdinalIgnoreCase) ? IntelligentPlanning.AppInfo.MultiSettingUrl.Except(new List<string> { text }).ToList() : new List<string>();
                foreach (var item in list)
                {
                    // The last argument stays the primary server while each alternative is probed.
                    code = IntelligentPlanning.HttpHelper.GetResponse1(ref errorInfo, item + "api/Synchronize" + IntelligentPlanning.AppInfo.ConfigPath, "GET", string.Empty, text);
                    if (code == System.Net.HttpStatusCode.OK)
                    {
                        // The first alternative that answers 200 wins. It becomes both the return
                        // value and the cached matchUrl.
                        text = item;
                        matchUrl = item;
                        break;
                    }
                }

                // matchUrl was empty on entry, so if it is still empty here no candidate answered.
                if (string.IsNullOrEmpty(matchUrl))
                {
                    // All setting servers failed: note the time for the cooldown and show the error once before exiting.
                    _settingProbeFailedAt = DateTime.Now;
                    // The log lists the primary first, followed by every alternative that was
                    // tried.
                    List<string> allSettingUrls = new List<string> { text };
                    allSettingUrls.AddRange(list);
                    // A logging failure must not stop the error handling, so exceptions are
                    // swallowed.
                    try { WebLog.WebLogAgent.Warn("設定伺服器全部不通: " + string.Join(", ", allSettingUrls)); } catch { }
                    // The flag is set before the dialog appears, so a re-entrant call cannot open
                    // a second box.
                    if (!_settingErrorShown)
                    {
                        _settingErrorShown = true;
                        try
                        {
                            System.Windows.Forms.MessageBox.Show(
                                "无法连接设置服务器，程序无法启动。\r\n\r\n请检查网络或联系管理员。",
                                AppCnName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        }
                        catch { }
                        // The process ends once the dialog closes, so the return below is not
                        // reached on this path.
                        System.Environment.Exit(1);
                    }
                }
            }
            else
            {
                // The primary answered, so it is cached and no alternative is needed.
                matchUrl = text;
            }
        }

        return text;
    }

    public static string smethod_9()
    {
        string text = IntelligentPlanning.AppInfo.CscUrl;

        // A slash is added here between CscUrl and the API path.
        return text + "/api/TuhaoPlus";
    }

    public static string smethod_10()
    {
        // The URL from GetSettingBaseUrl is expected to end with a slash, because no separator is
        // added here. GetSettingUrl adds one itself.
        return GetSettingBaseUrl() + "GG/TUHAOPLUS" + IntelligentPlanning.AppInfo.ConfigPath;
    }

    public static string GetSettingUrl(string root)
    {
        // Unlike smethod_10, this expects root without a trailing slash.
        return root + "/GG/TUHAOPLUS" + IntelligentPlanning.AppInfo.ConfigPath;
    }

    public static string smethod_11()
    {
        string text = GetSettingBaseUrl();
        // A non-empty UpdateWebUrl replaces the probed server. A null Configuration keeps the
        // probed server.
        if (scaccountData_0.Configuration != null && scaccountData_0.Configuration.UpdateWebUrl != "")
        {
            text = scaccountData_0.Configuration.UpdateWebUrl;
        }

        // The trailing slash lets smethod_12 append its own segment directly.
        return text + "Update/TUHAOPLUS" + IntelligentPlanning.AppInfo.ConfigPath + "/";
    }

    public static string smethod_12()
    {
        return smethod_11() + "VerifyCode/Lib/";
    }

    public static Image smethod_14()
    {
        // Code40 is the default. The checks run in order and the first match wins, so smethod_16
        // matters only for app types other than the three listed.
        Image result = IntelligentPlanning.Properties.Resources.Code40;
        if (appType_0 == ConfigurationStatus.AppType.TCYLGJ)
        {
            result = IntelligentPlanning.Properties.Resources.Bitmap_5;
        }
        else if (appType_0 == ConfigurationStatus.AppType.JFYLGJ)
        {
            result = IntelligentPlanning.Properties.Resources.Bitmap_4;
        }
        else if (appType_0 == ConfigurationStatus.AppType.CXGGJ)
        {
            result = IntelligentPlanning.Properties.Resources.Bitmap_3;
        }
        else if (smethod_16())
        {
            result = IntelligentPlanning.Properties.Resources.Bitmap_4;
        }

        return result;
    }

    public static bool smethod_15()
    {
        // A case-sensitive substring test on string_3647.
        return string_3647.Contains("CXG");
    }

    public static bool IsCXGGJMode()
    {
        // Besides the app type, this is also true whenever bool_11 is set, independent of
        // string_3647.
        return appType_0 == ConfigurationStatus.AppType.CXGGJ || bool_11;
    }

    public static bool smethod_16()
    {
        return string_3647.Contains("ZCM");
    }

    public static bool smethod_17()
    {
        return appType_0 == ConfigurationStatus.AppType.ZCMGJ;
    }

    public static string smethod_18(string appPerName = "")
    {
        // An empty argument means the account's AppPerName is used.
        if (appPerName == "")
        {
            appPerName = scaccountData_0.AppPerName;
        }

        string text = appPerName;
        // These two names get no prefix. For example, "ABC" gives "ABCPTLine" plus Suffix, while
        // "FNHJ" gives "PTLine" plus Suffix.
        if (text == "FNHJ" || text == "PTOpenData")
        {
            text = "";
        }

        return text + "PTLine" + IntelligentPlanning.AppInfo.Suffix;
    }

    public static string smethod_19()
    {
        // No separator is inserted between Class1.smethod_58() and string_2641.
        return Class1.smethod_58() + string_2641;
    }

    public static string smethod_20()
    {
        // The result is the directory from smethod_19 followed by the smethod_18 name and ".txt".
        return smethod_19() + smethod_18() + ".txt";
    }
}
