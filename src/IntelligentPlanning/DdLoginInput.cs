/*
 * Login input made of the account ID, the password and the graphic captcha that goes with them.
 */
namespace IntelligentPlanning
{
    /// <summary>
    /// 登录输入：账号、密码及图形验证码
    /// </summary>
    public class DdLoginInput
    {
        public string LoginId { get; set; }
        public string Password { get; set; }
        public DdLoginGraphicsCaptcha GraphicsCaptcha { get; set; }
    }
}
