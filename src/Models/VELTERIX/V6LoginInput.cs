/*
 * Login request with username, password, a one-time code and captcha fields.
 */
namespace Models.VELTERIX
{
    public class V6LoginInput
    {
        public string google_code { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string ticket { get; set; }
        public string rand_str { get; set; }
        public string captcha_verify_param { get; set; }
    }
}
