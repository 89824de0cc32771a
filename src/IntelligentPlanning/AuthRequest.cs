/*
 * Request body that carries an auth token and a list of answers to security questions.
 */
using System.Collections.Generic;

namespace IntelligentPlanning
{
    /// <summary>
    /// 验证请求
    /// </summary>
    public class AuthRequest
    {
        public string AuthToken { get; set; }
        public List<AuthAnswerItem> Answers { get; set; }
        public AuthRequest()
        {
            
        }
        /// <summary>
        /// Builds a request with one answer. authQuestionNum defaults to 1, so (token, "x") answers
        /// question 1 with "x". The parameterless constructor leaves Answers null.
        /// </summary>
        public AuthRequest(string authToken, string authAnswer, int authQuestionNum = 1)
        {
            AuthToken = authToken;
            Answers = new List<AuthAnswerItem>
            {
                new AuthAnswerItem
                {
                    AuthQuestion = authQuestionNum,
                    AuthAnswer = authAnswer
                }
            };
        }
    }
}
