/*
 * Holds one student's scores: one int per question type plus a total, as plain properties with no
 * logic tying the total to the parts.
 */
namespace Components.Model
{
    /// <summary>
    /// 成绩
    /// </summary>
    public class ScoreModel
    {
        public int ID { get; set; }

        public string StudentID { get; set; }

        public int SelectScore { get; set; }

        public int JudgeScore { get; set; }

        public int FillScore { get; set; }

        public int JiandaScore { get; set; }

        public int AnswerScore { get; set; }

        public int TotalScore { get; set; }
    }
}
