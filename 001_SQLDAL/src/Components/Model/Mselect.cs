/*
 * Carries one bank question between layers: its text, answer key, subject, difficulty level and
 * type string.
 */
namespace Components.Model
{
    /// <summary>
    /// 题库中的一道题
    /// </summary>
    public class Mselect
    {
        public int ID { get; set; }

        public string Texts { get; set; }

        public string Keys { get; set; }

        public int SubjectID { get; set; }

        public int DifficultLevel { get; set; }

        public string SelectType { get; set; }
    }
}
