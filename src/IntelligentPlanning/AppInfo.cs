/*
 * Holds process-wide static settings: intervals in milliseconds, service addresses, keys, flags
 * and a lookup of mix prize method names per lottery group. Most values are fixed or computed on
 * each read, so changing one means editing this class. The mutable fields are shared by every
 * caller with no locking. TestMode is tied to a compile-time constant, and IsReconcileEnabled
 * follows it.
 */
using static IntelligentPlanning.ConfigurationStatus;
using System.Collections.Generic;

namespace IntelligentPlanning
{
    public partial class AppInfo
    {
        public static bool IsUsingLocalSetting = false;
        public static string AppName = "CXGGJ";
        public static string UpdateNode = "";
        public static string Suffix = "";
        /// <summary>
        /// Polling period for draw results, in milliseconds. It is 2000 for the four listed Biaoshi
        /// values and 8000 for all others. With Biaoshi fixed to "JALLAVIK", it is always 8000.
        /// </summary>
        public static int OpenCodeInterval => (Biaoshi == "TORDALIX" || Biaoshi == "MELRIMEX" || Biaoshi == "BRIDARIA" || Biaoshi == "FENLAREX") ? 2000 : 8000;
        public static int BetInterval = 2000; // 定單投注間隔
        public static int SchemeBetInterval = 500; // 定單投注間隔
        public static string EncryptHashSalt = "YOUR_ENCRYPT_HASH_SALT";
        public static string PtKey = "YOUR_PT_KEY";
        public static int UserStateInterval = 30000;
        public static bool PlanViewProfile = false;
        public static HashSet<string> LoginStamp = new HashSet<string>();
        public static string ConfigPath = "/OBVELIX";
        public static string FirstPriorityLineKeyword = "";
        public static bool IsSelectBalanceType = false;

        /// <summary>
        /// Being a const, false here is compiled into every use, so TestMode and IsReconcileEnabled
        /// stay false until this value is changed and the code rebuilt.
        /// </summary>
        public const bool TestModeCompiled = false;
        public static bool TestMode { get { return TestModeCompiled; } }

        public static string Plan => "Plan";

        /// <summary>
        /// 定單撤單功能
        /// </summary>
        public static bool IsReconcileEnabled => TestMode;
        /// <summary>
        /// Only GPSSC and GP3D have entries; read them through GetMixPrizeMethodList rather than
        /// directly.
        /// </summary>
        private static Dictionary<LotteryGroup, List<string>> MixPrizeMethodDic = new Dictionary<LotteryGroup, List<string>>()
        {
            {
                LotteryGroup.GPSSC, new List<string>(){
                    "混合组选",
                    "三组选包胆",
                    "龙虎", "三组选和值","牛牛","牛牛双面"}
            },
            {
                LotteryGroup.GP3D, new List<string>(){
                    "和值和值"}
            },
        };
        /// <summary>
        /// Returns the stored list itself for a known group, so changes a caller makes to it
        /// persist for all later calls; any other group gets a new empty list each time, never
        /// null.
        /// </summary>
        public static List<string> GetMixPrizeMethodList(LotteryGroup type)
        {
            if (MixPrizeMethodDic.TryGetValue(type, out var matchType))
            {
                return matchType;
            }
            return new List<string>();
        }
        public static string OpenCodeUrl => "https://opencode.service.example";

        public static string CscUrl => "https://opencode.service.example";
        public static string SettingUrl => "https://settings1.service.example/";
        /// <summary>
        /// Expression-bodied, so each read builds a new list and edits to the result are not kept.
        /// </summary>
        public static List<string> MultiSettingUrl => new List<string>()
        {
            "https://settings1.service.example/",
            "https://settings2.service.example/"
        };
        public static string Biaoshi => "JALLAVIK"; // JALLAVIK
        public static string AppVer => "1.06";
        /// <summary>
        /// Empty, and rebuilt on each read like MultiSettingUrl.
        /// </summary>
        public static List<string> SscNoTenThousandList => new List<string>()
        {
        };
    }
}
