using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace IntelligentPlanning
{
    /// <summary>Prize text per account, lottery and play, kept for the session.</summary>
    public static class PrizeStorage
    {
        private static readonly ConcurrentDictionary<string, string> prizes = new ConcurrentDictionary<string, string>();

        public static bool TryGetValue(string pKey, out string pPrize) => prizes.TryGetValue(pKey, out pPrize);

        public static bool TryAdd(string pKey, string pPrize) => prizes.TryAdd(pKey, pPrize);
    }

    public static class DateTimeUtility
    {
        /// <summary>Unix time in seconds, as text.</summary>
        public static string GetUnixTimeSecs() => DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();

        /// <summary>Unix time in milliseconds, as text.</summary>
        public static string GetUnixTime() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds().ToString();
    }

    // The adapters' error logs all go to the run log.

    public static class LogHelper
    {
        public static void WriteError(string pText, string pName) => AppStatus.RunLogRaw("Error", pName + pText);

        public static Task SaveLogToFileAsync(string pText) => Task.Run(() => AppStatus.RunLogRaw("Error", pText));
    }

    public static class ExceptionLog
    {
        public static void WriteLog(string pText, string pName) => AppStatus.RunLogRaw("Error", pName + pText);
    }

    public static class GlobalMethod
    {
        public static void WriteLog(string pText) => AppStatus.RunLogRaw("Error", pText);
    }
}
