/*
 * Login reply: a numeric result, IP-change details, any security questions to answer, and an
 * AuthToken.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    /// <summary>
    /// 登录返回结果
    /// </summary>
    public class DdLoginResult
    {
        public int Result { get; set; }
        public DifferentIP DifferentIP { get; set; }
        public List<AuthQuestionItem> AuthQuestions { get; set; }
        public string AuthToken { get; set; }
    }
}
