/*
 * Captcha payload made of a Base64 image string and a data string.
 */
namespace IntelligentPlanning
{
    /// <summary>
    /// 图形验证码数据
    /// </summary>
    public class DdCaptchaData
    {
        public string ImageBase64Str { get; set; }
        public string Data { get; set; }
    }
}
