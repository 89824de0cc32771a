/*
 * Request for a CG login link, naming gameCode and gameType.
 */
namespace IntelligentPlanning
{
    /// <summary>
    /// CG 获取登录链接请求体
    /// </summary>
    public class DdCgLoginRequest
    {
        public string gameCode { get; set; }
        public string gameType { get; set; }
    }
}
