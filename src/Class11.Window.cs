using IntelligentPlanning;
using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;

/// <summary>
/// The hooks AutoBetsWindow.RegisterDelegates binds to its own handlers. Each delegate type takes
/// the signature of the window method assigned to it.
/// </summary>
partial class Class11
{
    public delegate void RefreshListDelegate(List<string> pList, ConfigurationStatus.LotteryType pLottery, int pDataCount);

    public delegate void LoadDelegate();

    public delegate bool BetsMainDelegate(ConfigurationStatus.AutoBets pBets);

    public delegate void BetsRefreshDelegate(bool pRefreshLabels);

    public delegate void BankRefreshDelegate();

    public delegate Task LoginMainDelegate(bool pSwitch, string pName = "");

    /// <summary>
    /// The platform code saves the captcha image to AutoBetsWindow.VerifyCodeFile, invokes this and
    /// gets back the code the user typed ("" when cancelled).
    /// </summary>
    public delegate string AnalysisVerifyCodeDelegate();

    public delegate void RemoveLoginLockDelegate(string pHint);

    /// <summary>
    /// Asks the user the platform's security question and returns the answer ("" when cancelled).
    /// </summary>
    public delegate string GDelegate0(string pQuestion);

    public delegate void WebDataDelegate(string pHint);

    public delegate void CloseAppDelegate(string pMessage);

    public delegate void RefreshUserMainDelegate(bool pRefreshAccount);

    public delegate void RefreshLSDataDelegate(object pData);

    public delegate void RefreshLSDataLaterDelegate();

    public delegate void RefreshTJDataDelegate(object pData);

    public delegate void RefreshTJDataLaterDelegate();

    public delegate void GDelegate1(string pMessage = "");

    public delegate void LoadConfigurationDelegate();

    public delegate void LoadConfigurationLaterDelegate();

    public delegate void RefreshLoginHintDelegate(string pHint);

    public delegate void BtimportDelegate(string pSchemeName, List<string> pBTList);

    public delegate void TBToBTFNDelegate(List<ConfigurationStatus.TimesData> pTimesList, ConfigurationStatus.TimesCount pTimesCount);

    public delegate void BTToBTFNDelegate(List<ConfigurationStatus.TimesData> pTimesList);

    public delegate void AutoBetsMainDelegate(bool pShowHint = true);

    public delegate void SpeedLineLaterDelegate();

    public static RefreshListDelegate refreshListDelegate_0;

    public static LoadDelegate loadDelegate_0;

    public static LoadDelegate loadDelegate_1;

    public static BetsMainDelegate betsMainDelegate_0;

    public static BetsRefreshDelegate betsRefreshDelegate_0;

    public static BankRefreshDelegate bankRefreshDelegate_0;

    public static BankRefreshDelegate bankRefreshDelegate_1;

    public static LoginMainDelegate loginMainDelegate_0;

    public static AnalysisVerifyCodeDelegate analysisVerifyCodeDelegate_0;

    public static RemoveLoginLockDelegate removeLoginLockDelegate_0;

    public static GDelegate0 gdelegate0_0;

    public static WebDataDelegate webDataDelegate_0;

    public static CloseAppDelegate closeAppDelegate_0;

    public static RefreshUserMainDelegate refreshUserMainDelegate_0;

    public static RefreshLSDataDelegate refreshLSDataDelegate_0;

    public static RefreshLSDataLaterDelegate refreshLSDataLaterDelegate_0;

    public static RefreshTJDataDelegate refreshTJDataDelegate_0;

    public static RefreshTJDataLaterDelegate refreshTJDataLaterDelegate_0;

    public static GDelegate1 gdelegate1_0;

    public static LoadConfigurationDelegate loadConfigurationDelegate_0;

    public static LoadConfigurationLaterDelegate loadConfigurationLaterDelegate_0;

    public static RefreshLoginHintDelegate refreshLoginHintDelegate_0;

    public static BtimportDelegate btimportDelegate_0;

    public static TBToBTFNDelegate tbtoBTFNDelegate_0;

    public static BTToBTFNDelegate bttoBTFNDelegate_0;

    public static AutoBetsMainDelegate autoBetsMainDelegate_0;

    public static SpeedLineLaterDelegate speedLineLaterDelegate_0;

    /// <summary>
    /// Window and tray icons of the build, chosen by the window's constructor.
    /// </summary>
    public static Icon icon_0;

    public static Icon icon_1;

    /// <summary>
    /// The build's app code (set by the window's constructor; "CXG"/"ZCM" in it switch features).
    /// </summary>
    public static string string_3647 = "";

    /// <summary>
    /// The open 趋势盈亏 window, null while closed.
    /// </summary>
    public static FrmQSGain frmQSGain_0;

    /// <summary>
    /// Stop flags of the line speed-test threads in dictionary_0, by line URL.
    /// </summary>
    public static Dictionary<string, Utility.StopFlag> StopFlagDictionary = new Dictionary<string, Utility.StopFlag>();
}
