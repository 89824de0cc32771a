namespace Utility
{
    /// <summary>
    /// Stop request of one bet thread (Class24.StopFlagDic): set by the window when it stops the
    /// thread, so the thread knows it ended on purpose.
    /// </summary>
    public class StopFlag
    {
        public volatile bool ShouldStop;
    }
}
