/*
 * Log entry made of a type and a detail text.
 */
namespace Models.Log
{
    public class GJBTLog
    {
        public string type { get; set; }

        public string detail { get; set; }
    }
}
