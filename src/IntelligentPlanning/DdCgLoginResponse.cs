/*
 * Reply to a CG login-link request: a success flag and the login URL.
 */
namespace IntelligentPlanning
{
    /// <summary>
    /// CG 获取登录链接响应体
    /// </summary>
    public class DdCgLoginResponse
    {
        public bool Success { get; set; }
        public string LoginUrl { get; set; }
    }
}
