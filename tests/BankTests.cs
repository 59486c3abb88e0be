/*
 * xUnit tests of the teachers' question banks and of a subject's paper settings. Select questions
 * go through BLL.Teacher.Select, and the other four types go through FillJiandaAnswer with a type
 * number. CommonOp works across all five types for one teacher. Each test adds questions under its
 * own subject and teacher, reads them back ordered by ID, and then checks that update, delete and
 * batch calls report rows that do not exist.
 */
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Components.Model;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The teachers' question bank of five types, and a subject's paper settings.
    /// </summary>
    public class BankTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test has its own subject and
        /// teacher, and the ID-ordered lists show only that test's questions.
        /// </summary>
        private readonly int subject = Data.AddSubject(Data.Name("Subject"));
        private readonly string teacher = Data.Name("T");

        /// <summary>
        /// Texts of the first table in ID order, so asserts compare in the order the questions were
        /// added, whatever order the query returns.
        /// </summary>
        private static string[] Texts(DataSet ds)
        {
            return ds.Tables[0].Rows.Cast<DataRow>().OrderBy(r => (int)r["ID"]).Select(r => (string)r["Texts"]).ToArray();
        }

        /// <summary>
        /// Every question gets key "A" and type "single"; only the text and the difficulty vary.
        /// </summary>
        private Mselect Question(string texts, int level)
        {
            return new Mselect { Texts = texts, Keys = "A", SubjectID = subject, DifficultLevel = level, SelectType = "single" };
        }

        // Job 12
        [Fact]
        public void TeacherKeepsMultipleChoiceQuestions()
        {
            BLL.Teacher.Select select = new BLL.Teacher.Select();
            Assert.True(select.Add_One_Select(Question("one", 1), teacher));
            Assert.True(select.Add_One_Select(Question("two", 2), teacher));
            Assert.Equal(new[] { "one", "two" }, Texts(select.Get_InfoBy_SubjectID(subject)));
            int one = Data.IdOf(select.Get_InfoBy_SubjectID(subject), "ID", "Texts", "one");

            // SubjectID is left at 0 here, yet the row check below expects the stored subject and
            // teacher to stay the same, so an update changes only text, key, level and type.
            Mselect changed = new Mselect { ID = one, Texts = "one, changed", Keys = "C", DifficultLevel = 2, SelectType = "multiple" };
            Assert.True(select.Update_Select(changed));
            // An ID that matches no row must give false.
            changed.ID = -1;
            Assert.False(select.Update_Select(changed));
            DataRow row = select.Get_InfoBy_SubjectID(subject).Tables[0].Select("ID=" + one)[0];
            Assert.Equal(new object[] { "one, changed", "C", 2, "multiple", subject, teacher },
                new[] { row["Texts"], row["Keys"], row["DifficultLevel"], row["SelectType"], row["SubjectID"], row["TeacherID"] });

            Assert.True(select.Del_One_Select(one));
            Assert.False(select.Del_One_Select(one));
            Assert.Equal(new[] { "two" }, Texts(select.Get_InfoBy_SubjectID(subject)));
        }

        // Job 13
        [Theory]
        [InlineData(1, "Judge")]
        [InlineData(2, "Fill")]
        [InlineData(3, "Jianda")]
        [InlineData(4, "Answer")]
        public void TeacherKeepsQuestionsOfTheOtherTypes(int type, string name)
        {
            // The type number and the name go together (1 Judge, 2 Fill, 3 Jianda, 4 Answer). The
            // name builds the table name "Topic"+name and the procedure names
            // "Teacher_Update_"+name and "Teacher_Del_"+name.
            BLL.Teacher.FillJiandaAnswer bank = new BLL.Teacher.FillJiandaAnswer();
            Assert.True(bank.Add_One_Topic(Question("one", 1), teacher, type));
            Assert.True(bank.Add_One_Topic(Question("two", 2), teacher, type));
            Assert.Equal(new[] { "one", "two" }, Texts(bank.Get_InfoBy_SubjectID(subject, "Topic" + name)));
            int one = Data.IdOf(bank.Get_InfoBy_SubjectID(subject, "Topic" + name), "ID", "Texts", "one");

            // The update is called on the SQLDAL class directly, with the procedure name built
            // from the type name.
            SQLDAL.Teacher.FillJiandaAnswer dal = new SQLDAL.Teacher.FillJiandaAnswer();
            // The test checks that this long key comes back whole.
            string key = "a key of more than twenty characters";
            Assert.True(dal.Update_Topic(new Mselect { ID = one, Texts = "one, changed", Keys = key, DifficultLevel = 2 }, "Teacher_Update_" + name));
            Assert.False(dal.Update_Topic(new Mselect { ID = -1, Texts = "none", Keys = "B", DifficultLevel = 2 }, "Teacher_Update_" + name));
            Assert.Equal(new[] { "one, changed", "two" }, Texts(bank.Get_InfoBy_SubjectID(subject, "Topic" + name)));
            Assert.Equal(key, bank.Get_InfoBy_SubjectID(subject, "Topic" + name).Tables[0].Select("ID=" + one)[0]["Keys"]);

            Assert.True(bank.Del_One_Topic(one, "Teacher_Del_" + name));
            Assert.False(bank.Del_One_Topic(one, "Teacher_Del_" + name));
            Assert.Equal(new[] { "two" }, Texts(bank.Get_InfoBy_SubjectID(subject, "Topic" + name)));
        }

        // Job 14
        [Fact]
        public void TeacherWorksOnQuestionsByType()
        {
            new BLL.Teacher.Select().Add_One_Select(Question("select", 1), teacher);
            // A select question by another teacher in the same subject, which CommonOp's list must
            // leave out.
            new BLL.Teacher.Select().Add_One_Select(Question("someone else's", 1), Data.Name("T"));
            for (int type = 1; type <= 4; type++)
            {
                new BLL.Teacher.FillJiandaAnswer().Add_One_Topic(Question("first of " + type, 1), teacher, type);
                new BLL.Teacher.FillJiandaAnswer().Add_One_Topic(Question("second of " + type, 2), teacher, type);
            }
            BLL.Teacher.CommonOp op = new BLL.Teacher.CommonOp();
            // Type 0 lists select questions; types 1 to 4 follow the banks' numbering, so 3 is
            // Jianda.
            Assert.Equal(new[] { "select" }, Texts(op.Get_InfoBy_SubjectID(teacher, subject, 0)));
            Assert.Equal(new[] { "first of 3", "second of 3" }, Texts(op.Get_InfoBy_SubjectID(teacher, subject, 3)));

            int first = Data.IdOf(op.Get_InfoBy_SubjectID(teacher, subject, 2), "ID", "Texts", "first of 2");
            int second = Data.IdOf(op.Get_InfoBy_SubjectID(teacher, subject, 2), "ID", "Texts", "second of 2");
            Mselect question = op.get_Info_ByID(first, 2);
            Assert.Equal(new[] { "first of 2", "A" }, new[] { question.Texts, question.Keys });
            Data.BeyondPool(() => op.get_Info_ByID(first, 2));
            // The ID is set from first here rather than taken from the fetched object.
            question.ID = first;
            question.Texts = "first, changed";
            question.DifficultLevel = 2;
            Assert.True(op.Updata_Topic(question, 2));
            Assert.False(op.Updata_Topic(new Mselect { ID = -1, Texts = "none", Keys = "A", DifficultLevel = 1 }, 2));
            Assert.Equal("first, changed", op.get_Info_ByID(first, 2).Texts);

            // The batch holds -1, so it reports false, yet the empty list below shows that first
            // was still deleted: false does not mean that nothing changed.
            Assert.False(op.Delete_Topic_More(new ArrayList { first, -1 }, 2));
            Assert.True(op.Delete_Topic_More(new ArrayList { second }, 2));
            Assert.Empty(Texts(op.Get_InfoBy_SubjectID(teacher, subject, 2)));
            // Deleting type 2 questions leaves the two type 1 questions in place.
            Assert.Equal(2, Texts(op.Get_InfoBy_SubjectID(teacher, subject, 1)).Length);
        }

        // Job 15
        [Fact]
        public void TeacherSetsThePaper()
        {
            // Twenty distinct values from 1 to 20, so each one can be matched to exactly one
            // column.
            ArrayList settings = new ArrayList(Enumerable.Range(1, 20).ToArray());
            BLL.Teacher.CommonOp op = new BLL.Teacher.CommonOp();
            Assert.True(op.Updata_HardQuotiety(settings, subject, teacher));
            // Subject -1 matches no settings row, so the update gives false.
            Assert.False(op.Updata_HardQuotiety(settings, -1, teacher));

            SqlDataReader reader = new BLL.RandomCs().Get_HardQuotiety("Get_HardQuotiety", subject);
            Assert.True(reader.Read());
            // Columns follow the order of the settings list: for Select, Fill, Judge, Jianda and
            // Answer in turn, the easy count and score, then the hard count and score.
            string[] columns = { "SelectEasy", "SelectEasyScore", "SelectHard", "SelectHardScore", "FillEasy", "FillEasyScore",
                "FillHard", "FillHardScore", "JudgeEasy", "JudgeEasyScore", "JudgeHard", "JudgeHardScore", "JiandaEasy",
                "JiandaEasyScore", "JiandaHard", "JiandaHardScore", "AnswerEasy", "AnswerEasyScore", "AnswerHard", "AnswerHardScore" };
            Assert.Equal(settings.Cast<int>(), columns.Select(c => reader.GetInt32(reader.GetOrdinal(c))));
            Assert.Equal(teacher, reader.GetString(reader.GetOrdinal("OperateTeacherID")));
            // A subject has exactly one settings row.
            Assert.False(reader.Read());
            reader.Close();
        }
    }
}
