namespace IntelligentPlanning
{
    /// <summary>State of one platform bet record.</summary>
    public enum BetRecordState
    {
        Unknown,
        Pending,
        Unsettled,
        Win,
        Lose,
        Canceled
    }

    /// <summary>Outcome of reconciling one period against the platform's records.</summary>
    public enum ReconcilePeriodStatus
    {
        OK,
        Pending,
        Mismatch,
        MissingOnPlatform,
        MissingLocally,
        LocalOnly
    }
}
