/*
 * Static classes that give the same few global values under different names. Every property reads
 * Class11's current configuration, account, platform or bet timeout each time it is called, so
 * nothing is cached here and a new value set in Class11 is seen at once. ExtendClass also owns the
 * one dragon-tiger index table that two of the other classes hand out.
 */
using System;
using System.Collections.Generic;

namespace IntelligentPlanning
{
    // The adapters reach the current platform, configuration and account under several names; all
    // of them read Class11's fields.

    public static class AppData
    {
        /// <summary>
        /// Two names for each value here, but both read the same Class11 field.
        /// </summary>
        public static ConfigurationStatus configurationStatus => Class11.configurationStatus_0;
        public static ConfigurationStatus.SCAccountData scaccountData => Class11.scaccountData_0;
        public static ConfigurationStatus CurrentConfig => Class11.configurationStatus_0;
        public static ConfigurationStatus.SCAccountData CurrentAccount => Class11.scaccountData_0;
        public static ConfigurationStatus.SCAccountData AccountData => Class11.scaccountData_0;
        /// <summary>
        /// Null until Class11 has a platform assigned.
        /// </summary>
        public static PTBase CurrentPlatform => Class11.ptbase_0;
        public static int BetTimeout => Class11.int_7;
        public static Dictionary<string, int> GetPositionDictionary() => Class11.getDictionary_1();
    }

    public static class Static
    {
        public static ConfigurationStatus configurationStatus_0 => Class11.configurationStatus_0;
        public static ConfigurationStatus.SCAccountData scaccountData_0 => Class11.scaccountData_0;
        /// <summary>
        /// The same dictionary instance as UDGlobal.DragonTigerIndex, and it is mutable, so a
        /// change made through one name shows through both.
        /// </summary>
        public static Dictionary<string, int> dictionary_4 => ExtendClass.DragonTigerIndexDictionary;
        public static Dictionary<string, int> getDictionary_1() => Class11.getDictionary_1();
    }

    public static class MainStatusInfo
    {
        public static ConfigurationStatus.SCAccountData Account => Class11.scaccountData_0;
        /// <summary>
        /// Dereferences the configuration, so this throws NullReferenceException while Class11 has
        /// no configuration loaded.
        /// </summary>
        public static ConfigurationStatus.LotteryConfig Lottery => Class11.configurationStatus_0.Lottery;
    }

    public static class UDGlobal
    {
        public static ConfigurationStatus Config => Class11.configurationStatus_0;
        public static ConfigurationStatus.SCAccountData AccountData => Class11.scaccountData_0;
        public static Dictionary<string, int> GetPositionIndexMap() => Class11.getDictionary_1();
        public static Dictionary<string, int> DragonTigerIndex => ExtendClass.DragonTigerIndexDictionary;
    }

    public static class GlobalState
    {
        public static ConfigurationStatus CurrentConfiguration => Class11.configurationStatus_0;
    }

    public static class BetContext
    {
        public static PTBase Platform => Class11.ptbase_0;
    }

    public static class PlatformAccount
    {
        public static PTBase CurrentPlatform => Class11.ptbase_0;
    }

    public static class AppSession
    {
        public static PTBase CurrentPlatform => Class11.ptbase_0;
        public static ConfigurationStatus.SCAccountData CurrentAccount => Class11.scaccountData_0;
    }

    public static class PlatformManagement
    {
        public static PTBase Platform => Class11.ptbase_0;
    }

    public static class ExtendClass
    {
        /// <summary>龙虎和 → 1-based index.</summary>
        public static readonly Dictionary<string, int> DragonTigerIndexDictionary = new Dictionary<string, int>
        {
            { "龙", 1 },
            { "虎", 2 },
            { "和", 3 }
        };

        /// <summary>
        /// Passes through to Class11.getDictionary_1, which AppData, Static and UDGlobal also call.
        /// </summary>
        public static Dictionary<string, int> GetPositionIndexDictionary() => Class11.getDictionary_1();
    }

    public static class GlobalData
    {
        /// <summary>Bet request timeout (ms).</summary>
        public static int INT_ECINT_CONNECTING_TIMEOUT => Class11.int_7;
    }
}
