namespace IntelligentPlanning
{
    public partial class AppInfo
    {
        /// <summary>The current platform (Class11.ptbase_0).</summary>
        public static PTBase PTBase => Class11.ptbase_0;
    }
}
