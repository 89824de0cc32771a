/*
 * Plain data holders for a login request and the values a login returns; neither has logic.
 */
namespace Models.FENRIFEN
{
    public class CyLoginInput
    {
        public string username { get; set; }
        public string password { get; set; }
        public string equip { get; set; }
        public string deviceID { get; set; }
    }
    public class CyLoginResult
    {
        public int status { get; set; }
        public string qrCode { get; set; }
        public string token { get; set; }
        public string username { get; set; }
        public string secretKey { get; set; }
        public string domain { get; set; }
    }
}
