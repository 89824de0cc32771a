/*
 * Holds one answer to a security question: the question number and the answer text.
 */
namespace IntelligentPlanning
{
    /// <summary>
    /// 验证回复
    /// </summary>
    public class AuthAnswerItem
    {
        public int AuthQuestion { get; set; }
        public string AuthAnswer { get; set; }
    }
}
