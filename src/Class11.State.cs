using IntelligentPlanning;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;

// The tests read and set the application state.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("IntelligentPlanning.Tests")]

partial class Class11
{
    /// <summary>
    /// The current lottery and its play configuration.
    /// </summary>
    public static ConfigurationStatus configurationStatus_0;

    /// <summary>
    /// The logged-in account, its configuration and schemes.
    /// </summary>
    public static ConfigurationStatus.SCAccountData scaccountData_0 = new ConfigurationStatus.SCAccountData();

    /// <summary>
    /// The platform the build bets on.
    /// </summary>
    public static PTBase ptbase_0;

    public static ConfigurationStatus.AppType appType_0 = ConfigurationStatus.AppType.CXGGJ;

    public static string AppCnName = "";

    public static string AppVer = "";

    /// <summary>
    /// The vendor's configuration grants the 360 lotteries to this app.
    /// </summary>
    public static bool isFBSskPermissions()
    {
        return scaccountData_0.Configuration.FBSskPermissions;
    }

    /// <summary>
    /// Names of lotteries not offered in the lottery list.
    /// </summary>
    public static List<string> isLotteryHide = new List<string>();

    /// <summary>
    /// Draw history of the current lottery, newest first, and the part shown.
    /// </summary>
    public static List<ConfigurationStatus.OpenData> list_0 = new List<ConfigurationStatus.OpenData>();

    public static List<ConfigurationStatus.OpenData> list_1 = new List<ConfigurationStatus.OpenData>();

    public static List<string> list_3 = new List<string>();

    public static List<string> list_4 = new List<string>();

    /// <summary>
    /// Official lotteries.
    /// </summary>
    public static List<string> list_5 = new List<string>();

    /// <summary>
    /// Names of the times schemes (倍投方案), and of the schemes (方案).
    /// </summary>
    public static List<string> list_7 = new List<string>();

    public static List<string> list_8 = new List<string>();

    /// <summary>
    /// Running betting threads by task name.
    /// </summary>
    public static Dictionary<string, Thread> dictionary_0 = new Dictionary<string, Thread>();

    /// <summary>
    /// Position names and indexes: 万千百十个 for five-digit draws, 百十个 for three-digit ones
    /// (_TD).
    /// </summary>
    public static Dictionary<string, int> dictionary_1 = new Dictionary<string, int> { ["万"] = 0, ["千"] = 1, ["百"] = 2, ["十"] = 3, ["个"] = 4 };

    public static Dictionary<string, int> dictionary_1_TD = new Dictionary<string, int> { ["百"] = 0, ["十"] = 1, ["个"] = 2 };

    public static Dictionary<int, string> dictionary_2 = new Dictionary<int, string> { [0] = "万", [1] = "千", [2] = "百", [3] = "十", [4] = "个" };

    public static Dictionary<int, string> dictionary_2_TD = new Dictionary<int, string> { [0] = "百", [1] = "十", [2] = "个" };

    public static Dictionary<int, string> dictionary_3 = new Dictionary<int, string> { [0] = "万位", [1] = "千位", [2] = "百位", [3] = "十位", [4] = "个位" };

    public static Dictionary<int, string> dictionary_3_TD = new Dictionary<int, string> { [0] = "百位", [1] = "十位", [2] = "个位" };

    public static Dictionary<string, int> dictionary_5 = new Dictionary<string, int> { ["万位"] = 0, ["千位"] = 1, ["百位"] = 2, ["十位"] = 3, ["个位"] = 4 };

    public static Dictionary<string, int> dictionary_5_TD = new Dictionary<string, int> { ["百位"] = 0, ["十位"] = 1, ["个位"] = 2 };

    /// <summary>
    /// Draws already read while loading the history (expect → line).
    /// </summary>
    public static Dictionary<string, string> dictionary_6 = new Dictionary<string, string>();

    /// <summary>
    /// Sum ranges of the PK10 和值 plays.
    /// </summary>
    public static Dictionary<string, List<string>> dictionary_7 = new Dictionary<string, List<string>>();

    /// <summary>
    /// Lottery name → lottery id of the lotteries offered.
    /// </summary>
    public static Dictionary<string, string> dictionary_8 = new Dictionary<string, string>();

    /// <summary>
    /// Logins per platform and per lottery (from the vendor).
    /// </summary>
    public static Dictionary<string, int> dictionary_10 = new Dictionary<string, int>();

    public static Dictionary<string, int> dictionary_11 = new Dictionary<string, int>();

    /// <summary>
    /// Expect → index in list_0.
    /// </summary>
    public static Dictionary<string, int> dictionary_12 = new Dictionary<string, int>();

    public static Dictionary<string, ConfigurationStatus.QSGain> dictionary_13 = new Dictionary<string, ConfigurationStatus.QSGain>();

    /// <summary>
    /// Play type → its plays, for the current lottery.
    /// </summary>
    public static Dictionary<string, List<ConfigurationStatus.PlayBase>> dictionary_14 = new Dictionary<string, List<ConfigurationStatus.PlayBase>>();

    /// <summary>
    /// Times schemes (倍投方案) by name.
    /// </summary>
    public static Dictionary<string, ConfigurationStatus.GJBTScheme> dictionary_15 = new Dictionary<string, ConfigurationStatus.GJBTScheme>();

    /// <summary>
    /// The running lottery's worker state (threads, stop flags), made when a lottery is opened.
    /// </summary>
    public static Class24 class24_0;

    public static ConfigurationStatus.MNYZ mnyz_0;

    /// <summary>
    /// Countdown to the next draw.
    /// </summary>
    public static DateTime dateTime_0;

    public static bool bool_0;

    public static bool bool_1;

    public static bool bool_2;

    public static bool bool_3;

    /// <summary>
    /// A not-opened draw ends the group's multipliers.
    /// </summary>
    public static bool bool_4;

    public static bool bool_5;

    public static bool bool_7;

    /// <summary>
    /// Share codes use the account ID (else the platform ID).
    /// </summary>
    public static bool bool_8;

    public static bool bool_9;

    public static bool bool_10;

    public static bool bool_11;

    public static bool bool_12;

    public static bool bool_14;

    public static bool bool_16;

    public static bool bool_17;

    public static bool bool_18;

    /// <summary>
    /// Simulated betting is selected.
    /// </summary>
    public static bool bool_19;

    public static bool bool_20;

    public static int int_5 = 10000;

    public static int int_7 = 10000;

    public static int int_9 = 5000;

    /// <summary>
    /// Follow-bets multiplier factor (-1 = none) and whether it multiplies (0) or divides (1).
    /// </summary>
    public static int int_10 = -1;

    public static int int_11 = 0;

    /// <summary>
    /// Text on buttons and the plain row background; plain text; a running button.
    /// </summary>
    public static Color color_1 = Color.White;

    public static Color color_2 = Color.Black;

    public static Color color_6 = Color.Firebrick;

    /// <summary>
    /// Row backgrounds that tell draws apart.
    /// </summary>
    public static Color color_13 = Color.FromArgb(255, 250, 230);

    public static Color color_14 = Color.FromArgb(230, 245, 255);

    public static Color color_15 = Color.FromArgb(235, 255, 235);

    /// <summary>
    /// A slow line.
    /// </summary>
    public static Color color_18 = Color.Red;

    /// <summary>
    /// Constants of the missing part of Class11 whose text the code keeps hidden; they are left
    /// without a value.
    /// </summary>
    public static string string_3159, string_3009, string_3203, string_2641;
}
