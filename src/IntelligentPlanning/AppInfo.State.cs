namespace IntelligentPlanning
{
    /// <summary>
    /// Names some classes use for the application state held in Class11.
    /// </summary>
    public partial class AppInfo
    {
        public static ConfigurationStatus Current => Class11.configurationStatus_0;

        public static ConfigurationStatus.SCAccountData Account => Class11.scaccountData_0;

        public static PTBase CurrentPT => Class11.ptbase_0;

        /// <summary>
        /// Time left to the next draw (as hours, minutes and seconds).
        /// </summary>
        public static System.DateTime CountdownTime => Class11.dateTime_0;

        /// <summary>
        /// Timeout of a bet request, in milliseconds.
        /// </summary>
        public static int BetsTimeout => Class11.int_7;
    }
}
