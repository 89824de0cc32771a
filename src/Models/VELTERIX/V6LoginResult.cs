/*
 * Login reply with a success flag, a code, a message and data. The data carries captcha details,
 * the token, its type and a refresh token, and marks whether the user holds a temporary password.
 */
namespace Models.VELTERIX
{
    public class V6LoginResult
    {
        public bool success { get; set; }
        public V6LoginData data { get; set; }
        public string code { get; set; }
        public string message { get; set; }
    }

    public class V6LoginData
    {
        public bool captcha { get; set; }
        public string captcha_provider { get; set; }
        public string scene_id { get; set; }
        public string prefix { get; set; }
        public string app_id { get; set; }
        /// <summary>
        /// Sent alongside token_type and paired with refresh_token, which V6RefreshToken submits to
        /// obtain a new token.
        /// </summary>
        public string token { get; set; }
        public string username { get; set; }
        public string token_type { get; set; }
        public bool is_temp_pwd_user { get; set; }
        public string refresh_token { get; set; }
    }
}
