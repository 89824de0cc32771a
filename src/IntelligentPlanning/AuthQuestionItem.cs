/*
 * Holds one security question from a login reply: its number, the question text and an answer
 * field.
 */
namespace IntelligentPlanning
{
    /// <summary>
    /// 验证问题
    /// </summary>
    public class AuthQuestionItem
    {
        public int AuthQuestion { get; set; }
        public string AuthAnswer
        {
            get;set;
        }
        public string AuthQuestionStr
        {
            get;set;
        }
    }
}
