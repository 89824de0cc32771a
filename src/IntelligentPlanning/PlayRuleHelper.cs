namespace IntelligentPlanning
{
    /// <summary>
    /// Name used by MultiPositionExpander for the play definition lookup.
    /// </summary>
    public static class PlayRuleHelper
    {
        public static ConfigurationStatus.PlayBase GetPlayDefByPlayName(string pPlayType, string pPlayName)
        {
            return Class1.smethod_289(pPlayType, pPlayName);
        }
    }
}
