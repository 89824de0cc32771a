using System;

partial class Class11
{
    /// <summary>
    /// Base URL of the vendor settings server (ends with '/'); each Biaoshi branch of the window's
    /// constructor sets it.
    /// </summary>
    public static string string_3648 = "";

    /// <summary>
    /// The settings URL that answered the probe; GetSettingBaseUrl returns it without probing again.
    /// </summary>
    public static string matchUrl = "";

    private static DateTime _settingProbeFailedAt = DateTime.MinValue;

    private static bool _settingErrorShown = false;

    /// <summary>
    /// INTELLIGENTPLANNING_VENDOR_URL, read once at start: the vendor base that replaces the
    /// compiled-in one (e.g. a local stand-in); empty when unset.
    /// </summary>
    private static readonly string vendorUrlSetting = Environment.GetEnvironmentVariable("INTELLIGENTPLANNING_VENDOR_URL") ?? "";

    /// <summary>
    /// Called after the Biaoshi branch has set string_3648: a set INTELLIGENTPLANNING_VENDOR_URL
    /// replaces it, so the probe and every vendor call go there. Unset leaves the code's own address.
    /// </summary>
    public static void ApplyVendorUrlSetting()
    {
        if (vendorUrlSetting != "")
        {
            string_3648 = vendorUrlSetting.EndsWith("/") ? vendorUrlSetting : vendorUrlSetting + "/";
        }
    }

    /// <summary>
    /// The app configuration (ScrollText, lottery lists, limits, colours, ...) from the vendor's
    /// settings server; the window's start reads it before anything else. Kept as it is when the
    /// server gives nothing.
    /// </summary>
    public static void LoadAppConfiguration()
    {
        string text = IntelligentPlanning.HttpHelper.GetWebData("Configuration", "");
        if (text != "")
        {
            scaccountData_0.Configuration = Newtonsoft.Json.JsonConvert.DeserializeObject<IntelligentPlanning.ConfigurationStatus.AppConfiguration>(text);
        }
    }
}
