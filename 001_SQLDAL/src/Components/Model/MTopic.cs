/*
 * Carries one student's answer to one question, keyed by student, subject and question ID.
 */
namespace Components.Model
{
    /// <summary>
    /// 学生对一道题的答案
    /// </summary>
    public class MTopic
    {
        public string StudentID { get; set; }

        public int SubjectID { get; set; }

        public int TopicID { get; set; }

        public string UserAnswer { get; set; }
    }
}
