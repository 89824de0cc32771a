/*
 * Login request with defaults: encrypt "0", verify true and a preset equip; the other fields stay
 * null until set.
 */
namespace Models.JALVELIN
{
    public class Xb2LoginInput
    {
        public string username { get; set; }
        public string password { get; set; }
        public string encrypt { get;set; } = "0";
        public string deviceID { get; set; }
        public bool verify { get; set; } = true;
        public string equip { get; set; } = "YOUR_EQUIP_ID";
        public string captcha { get; set; }
    }
}
