using System.Collections.Generic;

namespace IntelligentPlanning
{
    /// <summary>
    /// Names used by the scheme files for the application state held in Class11.
    /// </summary>
    public static class GlobalVariable
    {
        public static ConfigurationStatus ConfigurationStatus => Class11.configurationStatus_0;

        public static ConfigurationStatus.SCAccountData SCAccountData => Class11.scaccountData_0;

        public static PTBase PTBase => Class11.ptbase_0;

        public static bool IsDL => Class11.scaccountData_0.IsDL;

        /// <summary>
        /// 位置名称（按位置 0 起）
        /// </summary>
        public static Dictionary<int, string> Dictionary_2 => Class11.getDictionary_2();

        /// <summary>
        /// 期号 → 在开奖列表中的序号
        /// </summary>
        public static Dictionary<string, int> Expect_Dictionary => Class11.dictionary_12;

        /// <summary>
        /// 开奖列表（新的在前）
        /// </summary>
        public static List<ConfigurationStatus.OpenData> OpenData_List => Class11.list_0;
    }
}
