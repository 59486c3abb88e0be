/*
 * xUnit tests that take one exam through the BLL from start to end. The constructor builds a fresh
 * subject, sets how many easy and hard questions of each type a paper takes and their scores, and
 * opens the exam. Draw, Paper and Answer then act for the student, and Answered gives the shared
 * starting state for the hand-in and marking tests. Each step's return value is asserted, and its
 * effect is read back through papers, review sets, marking lists and scores.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Components.Model;
using Xunit;

namespace Tests
{
    /// <summary>
    /// One exam: a subject with an easy and a hard question of each type and its paper settings; a student draws a
    /// paper, reads, answers and hands it in; a teacher marks, confirms and settles.
    /// </summary>
    public class ExamTests
    {
        /// <summary>
        /// The index is the type number used across the BLL: 0 Select, 1 Judge, 2 Fill, 3 Jianda, 4
        /// Answer. The names build the table and procedure names.
        /// </summary>
        private static readonly string[] Types = { "Select", "Judge", "Fill", "Jianda", "Answer" };
        /// <summary>
        /// Both are new for every test instance, so counts and lists see no other test's students
        /// or subject.
        /// </summary>
        private readonly int subject = Data.AddSubject(Data.Name("Exam"));
        private readonly Student place = Data.NewClass();
        /// <summary>The bank's question IDs by type number and difficulty (0 easy, 1 hard); every key is "A".</summary>
        private readonly int[,] bank = new int[5, 2];

        /// <summary>
        /// Each question's text is the type name plus its level, for example "Judge2", and the new
        /// ID is found by that text. With the settings list, a paper holds: Select, 1 easy worth 2
        /// and 1 hard worth 3; Fill, 1 easy worth 4; Judge, 1 easy worth 1 and 1 hard worth 5;
        /// Jianda, 1 easy worth 10; Answer, only 1 hard worth 20.
        /// </summary>
        public ExamTests()
        {
            string teacher = Data.Name("T");
            BLL.Teacher.CommonOp op = new BLL.Teacher.CommonOp();
            for (int type = 0; type < 5; type++)
            {
                for (int level = 1; level <= 2; level++)
                {
                    Mselect sel = new Mselect { Texts = Types[type] + level, Keys = "A", SubjectID = subject, DifficultLevel = level, SelectType = "single" };
                    if (type == 0)
                        new BLL.Teacher.Select().Add_One_Select(sel, teacher);
                    else
                        new BLL.Teacher.FillJiandaAnswer().Add_One_Topic(sel, teacher, type);
                    bank[type, level - 1] = Data.IdOf(op.Get_InfoBy_SubjectID(teacher, subject, type), "ID", "Texts", Types[type] + level);
                }
            }
            // Select, Fill, Judge, Jianda, Answer: easy count and score, hard count and score.
            op.Updata_HardQuotiety(new ArrayList { 1, 2, 1, 3, 1, 4, 0, 0, 1, 1, 1, 5, 1, 10, 0, 0, 0, 0, 1, 20 }, subject, teacher);
            // Draw asserts that the exam is open; this switch is shared by all tests, which is why
            // they never run at once.
            new BLL.Admin.Operate().Open_ExamSystem();
        }

        /// <summary>What a front end does when a student starts the exam: draws the paper as the settings say.</summary>
        private void Draw(string student)
        {
            Assert.True(BLL.Validate.IsValueExam());
            BLL.RandomCs random = new BLL.RandomCs();
            // Any existing paper is deleted first, so a second draw replaces the paper instead of
            // adding to it.
            if (new BLL.Validate().Is_HavedTopic(student, subject))
                random.DelErrorTopic(student, subject, "Student_Del_Topic");
            SqlDataReader settings = random.Get_HardQuotiety("Get_HardQuotiety", subject);
            settings.Read();
            StringBuilder sql = new StringBuilder();
            foreach (string type in Types)
            {
                for (int level = 1; level <= 2; level++)
                {
                    // The count column is the type plus Easy or Hard. A count of 0 gives "limit
                    // 0", so nothing is inserted, as for Fill hard.
                    int count = settings.GetInt32(settings.GetOrdinal(type + (level == 1 ? "Easy" : "Hard")));
                    // Each insert copies that many IDs of one type and level from the bank into
                    // the student's paper table. Doubling quotes keeps the student ID inside its
                    // string literal.
                    sql.Append("insert into Paper" + type + "(StudentID,SubjectID,TopicID) select '" + student.Replace("'", "''") + "',"
                        + subject + ",ID from Topic" + type + " where SubjectID=" + subject + " and DifficultLevel=" + level
                        + " order by random() limit " + count + ";");
                }
            }
            settings.Close();
            random.Insert_RandomTopic(sql.ToString());
            // A score row is created as part of the draw, and it must succeed on every draw.
            Assert.True(random.Insert_Into_FinalScore(student, subject));
        }

        /// <summary>
        /// Bank IDs of one type's questions on the student's paper, read through the
        /// Student_Get_&lt;type&gt;ID procedure.
        /// </summary>
        private int[] Paper(string student, int type)
        {
            return new BLL.GetTopic().GetTopicID(student, subject, "Student_Get_" + Types[type] + "ID").Select(t => t.TopicID).ToArray();
        }

        /// <summary>
        /// level is the bank index, 0 easy and 1 hard, not the 1 or 2 difficulty level. The answer
        /// is saved through Student_Up_&lt;type&gt;.
        /// </summary>
        private bool Answer(string student, int type, int level, string answer)
        {
            MTopic tp = new MTopic { StudentID = student, SubjectID = subject, TopicID = bank[type, level], UserAnswer = answer };
            return new BLL.Uptada().Up_Answer(tp, "Student_Up_" + Types[type]);
        }

        /// <summary>A student who has drawn, answered select and judge (easy right, hard wrong; 2 + 1) and the short answer.</summary>
        private string Answered()
        {
            // Every question answered here is on the paper. The tests expect " a " to be marked as
            // the key "A", so select scores 2, easy judge scores 1, and the total is 3.
            string student = Data.Register(place, "pw");
            Draw(student);
            Answer(student, 0, 0, " a ");
            Answer(student, 0, 1, "B");
            Answer(student, 1, 0, "A");
            Answer(student, 1, 1, "no");
            Answer(student, 3, 0, "my short answer");
            return student;
        }

        // Job 16
        [Fact]
        public void StudentDrawsAPaperAsTheSettingsSay()
        {
            string student = Data.Register(place, "pw");
            BLL.Validate validate = new BLL.Validate();
            Assert.False(validate.Is_HavedTopic(student, subject));
            Draw(student);
            Assert.True(validate.Is_HavedTopic(student, subject));
            // The second draw must replace, not add: the select list still holds exactly the two
            // bank IDs.
            Draw(student);
            Assert.Equal(new[] { bank[0, 0], bank[0, 1] }, Paper(student, 0));
            Assert.Equal(new[] { bank[2, 0] }, Paper(student, 2));
            Assert.Equal(new[] { bank[3, 0] }, Paper(student, 3));
            Assert.Equal(new[] { bank[4, 1] }, Paper(student, 4));
            // Two draws leave a single score row for the class and subject.
            Assert.Equal(1, new BLL.Admin.Statistics().Get_Score_Statistics(place.SchoolID, place.MajorID, place.ClassID, subject).Tables[0].Rows.Count);
            new BLL.RandomCs().DelErrorTopic(student, subject, "Student_Del_Topic");
            Assert.False(validate.Is_HavedTopic(student, subject));
            Assert.Empty(Paper(student, 0));
        }

        // Job 17
        [Fact]
        public void StudentReadsThePaper()
        {
            string student = Data.Register(place, "pw");
            Draw(student);
            BLL.GetTopic paper = new BLL.GetTopic();
            IList<Topic> ids = paper.GetTopicID(student, subject, "Student_Get_JudgeID");
            IList<Topic> texts = paper.GetTopicInfo(student, subject, "Student_Get_Judge");
            Assert.Equal(new[] { bank[1, 0], bank[1, 1] }, ids.Select(t => t.TopicID));
            // The two procedures return the same questions in the same order, so IDs and texts
            // pair up by position.
            Assert.Equal(ids.Select(t => t.ID), texts.Select(t => t.ID));
            Assert.Equal(new[] { "Judge1", "Judge2" }, texts.Select(t => t.Texts));
            Assert.Equal(new[] { "Answer2" }, paper.GetTopicInfo(student, subject, "Student_Get_Answer").Select(t => t.Texts));
            // A student without a paper gets an empty list, not an error.
            Assert.Empty(paper.GetTopicInfo(Data.Name("S"), subject, "Student_Get_Judge"));
        }

        // Job 18
        [Fact]
        public void StudentAnswersAndReviewsTheAnswers()
        {
            string student = Data.Register(place, "pw");
            Draw(student);
            Assert.True(Answer(student, 0, 0, "A"));
            Assert.True(Answer(student, 0, 1, "C"));
            // Answering again replaces the earlier answer: the review shows "D", not "C".
            Assert.True(Answer(student, 0, 1, "D"));
            Assert.True(Answer(student, 2, 0, "filled in"));
            // Fill hard has a count of 0, so that question is not on the paper and the answer is
            // refused.
            Assert.False(Answer(student, 2, 1, "not on the paper"));

            // Review sets hold a table named "dd" that joins each answer with its question text.
            DataRow[] rows = new BLL.MyTopic().Edit_Dataset(student, subject, "Student_Edit_Select").Tables["dd"].Rows.Cast<DataRow>().ToArray();
            Assert.Equal(new[] { bank[0, 0], bank[0, 1] }, rows.Select(r => (int)r["TopicID"]));
            Assert.Equal(new[] { "A", "D" }, rows.Select(r => (string)r["UserAnswer"]));
            Assert.Equal(new[] { "Select1", "Select2" }, rows.Select(r => (string)r["Texts"]));
            DataRow fill = new BLL.MyTopic().Edit_Dataset(student, subject, "Student_Edit_Fill").Tables["dd"].Rows[0];
            Assert.Equal("filled in", fill["UserAnswer"]);
        }

        // Job 19
        [Fact]
        public void StudentHandsInAndSeesTheScore()
        {
            string student = Answered();
            BLL.Uptada up = new BLL.Uptada();
            Assert.True(up.Up_All_Answer(student, subject));
            // A student who registered but never drew gives false.
            Assert.False(up.Up_All_Answer(Data.Register(place, "pw"), subject));

            ScoreModel score = new BLL.Score().GetScoreByID(student, subject);
            Assert.Equal(student, score.StudentID);
            // Select gives 2 and judge gives 1; Fill and Answer were left unanswered, and the
            // Jianda answer is not yet marked, so the total is 2 + 1 = 3.
            Assert.Equal(new[] { 2, 1, 0, 0, 0, 3 }, new[] { score.SelectScore, score.JudgeScore, score.FillScore,
                score.JiandaScore, score.AnswerScore, score.TotalScore });
        }

        // Job 21
        [Fact]
        public void TeacherMarksAndConfirmsAnswers()
        {
            string student = Answered();
            new BLL.Uptada().Up_All_Answer(student, subject);
            BLL.Teacher.CommonOp op = new BLL.Teacher.CommonOp();
            // The to-mark list for type 3 (Jianda), filtered to this student; each row's ID is the
            // one the marking calls take.
            DataRow[] toMark = op.get_Data_ForSetScore(subject, 3).Tables[0].Select("StudentID='" + student + "'");
            Assert.Equal(new object[] { bank[3, 0], "Jianda1", "A", "my short answer" },
                new[] { toMark[0]["TopicID"], toMark[0]["Texts"], toMark[0]["Keys"], toMark[0]["UserAnswer"] });
            int id = (int)toMark[0]["ID"];
            Assert.Empty(op.get_Data_ForSetScore(subject, 0).Tables[0].Select("StudentID='" + student + "'"));

            // Scoring moves the answer from the to-mark list to the check list, with GetScore 6.
            Assert.True(op.set_Score_ForTopic(id, 6, 3));
            Assert.False(op.set_Score_ForTopic(-1, 6, 3));
            Assert.Empty(op.get_Data_ForSetScore(subject, 3).Tables[0].Select("ID=" + id));
            Assert.Equal(6, op.get_Data_ForCheckScore(subject, 3).Tables[0].Select("ID=" + id)[0]["GetScore"]);
            // return_SetScore_More sends a scored answer back to be marked; a batch that holds an
            // unknown ID gives false.
            Assert.True(op.return_SetScore_More(new ArrayList { id }, 3));
            Assert.Single(op.get_Data_ForSetScore(subject, 3).Tables[0].Select("ID=" + id));
            Assert.False(op.return_SetScore_More(new ArrayList { id, -1 }, 3));

            op.set_Score_ForTopic(id, 8, 3);
            // Confirmation takes the paper table name rather than the type number, and removes the
            // answer from both lists.
            Assert.True(op.confirm_SetScore_More(new ArrayList { id }, "PaperJianda"));
            Assert.False(op.confirm_SetScore_More(new ArrayList { -1 }, "PaperJianda"));
            Assert.Empty(op.get_Data_ForCheckScore(subject, 3).Tables[0].Select("ID=" + id));
            Assert.Empty(op.get_Data_ForSetScore(subject, 3).Tables[0].Select("ID=" + id));
        }

        // Job 22
        [Fact]
        public void TeacherSettlesTheRemainingExaminees()
        {
            // Both students answer alike; only one hands in and has the Jianda answer scored 8 and
            // confirmed.
            string handedIn = Answered(), notHandedIn = Answered();
            new BLL.Uptada().Up_All_Answer(handedIn, subject);
            BLL.Teacher.CommonOp op = new BLL.Teacher.CommonOp();
            int id = (int)op.get_Data_ForSetScore(subject, 3).Tables[0].Select("StudentID='" + handedIn + "'")[0]["ID"];
            op.set_Score_ForTopic(id, 8, 3);
            op.confirm_SetScore_More(new ArrayList { id }, "PaperJianda");

            BLL.Teacher.Statistic statistic = new BLL.Teacher.Statistic();
            // Settling works on the whole subject; a subject with no examinees gives false.
            Assert.True(statistic.Teacher_Deal_Lest(subject));
            Assert.False(statistic.Teacher_Deal_Lest(Data.AddSubject(Data.Name("Empty"))));
            BLL.Score score = new BLL.Score();
            // Handed in: 2 + 1 + 8 = 11. Not handed in: settling still counts select and judge,
            // but the unscored Jianda answer adds 0, so the total is 3.
            Assert.Equal(new[] { 2, 1, 8, 11 }, new[] { score.GetScoreByID(handedIn, subject) }
                .SelectMany(s => new[] { s.SelectScore, s.JudgeScore, s.JiandaScore, s.TotalScore }));
            Assert.Equal(new[] { 2, 1, 0, 3 }, new[] { score.GetScoreByID(notHandedIn, subject) }
                .SelectMany(s => new[] { s.SelectScore, s.JudgeScore, s.JiandaScore, s.TotalScore }));
        }
    }
}
