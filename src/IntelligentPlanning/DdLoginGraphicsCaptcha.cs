/*
 * Graphic captcha used at login: data, the entered code, the Base64 image and an error message.
 */
namespace IntelligentPlanning
{
    /// <summary>
    /// 图形验证码
    /// </summary>
    public class DdLoginGraphicsCaptcha
    {
        public string Data { get; set; }
        public string Code { get; set; }
        public string ImageBase64 { get; set; }
        public string ErrorMsg { get; set; }
    }
}
