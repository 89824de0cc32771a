namespace IntelligentPlanning
{
    /// <summary>
    /// What FrmSendBets manages: the downline list allowed to follow (Default) or the list of
    /// followers who may see encrypted scheme content (CJEncrypt).
    /// </summary>
    public enum ClientManageMode
    {
        Default,
        CJEncrypt
    }
}
