namespace IntelligentPlanning
{
    /// <summary>Called when a reconcile run ends, with its result and the report path.</summary>
    public delegate void ReconcileDoneHandler(ReconcileRunResult pResult, string pReportPath);
}
