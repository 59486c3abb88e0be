/*
 * One question on a paper: its ID, its text and the TopicID of the bank question.
 */
namespace Components.Model
{
    /// <summary>
    /// 试卷中的一道题
    /// </summary>
    public class Topic
    {
        public int ID { get; set; }

        public string Texts { get; set; }

        public int TopicID { get; set; }
    }
}
