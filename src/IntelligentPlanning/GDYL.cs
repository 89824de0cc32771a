namespace IntelligentPlanning
{
    /// <summary>
    /// GD platform family (YXYL): its platforms differ by the key GetKey picks for a line URL.
    /// </summary>
    public class GDYL : PTBase
    {
        public virtual string GetKey(string pUrl) => "";
    }
}
