using Newtonsoft.Json;

namespace IntelligentPlanning
{
    public static class Extensions
    {
        /// <summary>The object as JSON (a string becomes a quoted JSON string).</summary>
        public static string ToJson(this object pObject)
        {
            return JsonConvert.SerializeObject(pObject);
        }
    }
}
