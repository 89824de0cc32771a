/*
 * Generic result envelope: a success flag, an error code and message, and a payload of type T.
 */
namespace Models.FENRIFEN
{
    public class CyResult<T>
    {
        public bool success { get; set; }
        public int errorCode { get; set; }
        public string errorMessage { get; set; }
        public T items { get; set; }
    }
}
