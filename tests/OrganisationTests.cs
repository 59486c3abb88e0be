/*
 * xUnit tests of the admin's school, major and class records and of the admin's student and score
 * statistics. Each test builds its own schools, class, students or subjects through the Data
 * helpers. Results are read back column by column in query order. The statistics tests check that
 * the count, the paged list, the export and the raw-SQL list all agree on which students belong to
 * a class, and that score queries keep only one class and one subject.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Components.Model;
using DataAccess;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Schools, majors and classes, and the admin's student lists and class score statistics.
    /// </summary>
    public class OrganisationTests
    {
        /// <summary>
        /// Every row's value in one column, as strings in the order the query returns, so asserts
        /// also check the ordering.
        /// </summary>
        private static string[] Column(DataSet ds, string column)
        {
            return ds.Tables[0].Rows.Cast<DataRow>().Select(r => r[column].ToString()).ToArray();
        }

        // Job 4
        [Fact]
        public void AdminKeepsSchoolsMajorsAndClasses()
        {
            string school1 = Data.Name("School"), school2 = Data.Name("School");
            int id1 = Data.AddSchool(school1), id2 = Data.AddSchool(school2);
            IList<Mschool> schools = new BLL.Admin.School().get_schoolInfo();
            // The list starts with an entry whose SchoolID is 0, ahead of the real schools.
            Assert.Equal(0, schools[0].SchoolID);
            Assert.Contains(schools, s => s.SchoolID == id1 && s.SchoolName == school1);
            Assert.Contains(schools, s => s.SchoolID == id2 && s.SchoolName == school2);

            BLL.Admin.Major majors = new BLL.Admin.Major();
            Assert.True(majors.Add_Major(new Mmajor { Name = "Maths", SchoolID = id1 }));
            Assert.True(majors.Add_Major(new Mmajor { Name = "Physics", SchoolID = id1 }));
            // Major names are unique only within a school: "Maths" fails a second time in id1 but
            // succeeds in id2.
            Assert.False(majors.Add_Major(new Mmajor { Name = "Maths", SchoolID = id1 }));
            Assert.True(majors.Add_Major(new Mmajor { Name = "Maths", SchoolID = id2 }));
            Assert.Equal(new[] { "Maths", "Physics" }, Column(majors.Get_InfoBySchoolID(id1), "Name"));
            int maths = Data.IdOf(majors.Get_InfoBySchoolID(id1), "ID", "Name", "Maths");
            int physics = Data.IdOf(majors.Get_InfoBySchoolID(id1), "ID", "Name", "Physics");

            BLL.Admin.Class classes = new BLL.Admin.Class();
            Assert.True(classes.Add_Class(new Mclass { Name = "M1", MajorID = maths }));
            Assert.True(classes.Add_Class(new Mclass { Name = "M2", MajorID = maths }));
            // Class names are likewise unique within one major.
            Assert.False(classes.Add_Class(new Mclass { Name = "M1", MajorID = maths }));
            Assert.Equal(new[] { "M1", "M2" }, Column(classes.Get_ClassInfoByID(maths), "Name"));

            BLL.Admin.Delete delete = new BLL.Admin.Delete();
            Assert.True(delete.Delete_Class(Data.IdOf(classes.Get_ClassInfoByID(maths), "ID", "Name", "M1")));
            Assert.False(delete.Delete_Class(-1));
            Assert.Equal(new[] { "M2" }, Column(classes.Get_ClassInfoByID(maths), "Name"));
            // After M1 is deleted, its name can be used again in the same major.
            Assert.True(classes.Add_Class(new Mclass { Name = "M1", MajorID = maths }));
            Assert.True(delete.Delete_Major(physics));
            Assert.False(delete.Delete_Major(-1));
            Assert.Equal(new[] { "Maths" }, Column(majors.Get_InfoBySchoolID(id1), "Name"));
        }

        // Job 23
        [Fact]
        public void StudentCountPageAndExportAgree()
        {
            Student place = Data.NewClass();
            string[] inClass = { Data.Register(place, "pw"), Data.Register(place, "pw"), Data.Register(place, "pw") };
            Student other = Data.NewClass();
            Data.Register(other, "pw");
            // Deleting the middle student leaves two, and every query below must agree on those
            // two.
            new BLL.StudentInfo().Del_Student(inClass[1]);
            BLL.Admin.Statistics statistics = new BLL.Admin.Statistics();

            // Only two are counted: the deleted student is gone and the other class's student is
            // left out.
            Assert.Equal(2, statistics.Get_Info_TotalRecords(place.SchoolID, place.MajorID, place.ClassID, 1, 1, 1));
            Assert.Equal(0, statistics.Get_Info_TotalRecords(other.SchoolID, place.MajorID, place.ClassID, 1, 1, 1));
            Assert.Equal(1, statistics.Get_Info_TotalRecords(other.SchoolID, place.MajorID, place.ClassID, 1, 0, 1));
            DataSet export = statistics.Admin_Statistics_StudentInfo(place.SchoolID, place.MajorID, place.ClassID, 1, 1, 1);
            Assert.Equal(new[] { inClass[0], inClass[2] }, Column(export, "StudentID"));
            Assert.Equal(new[] { place.Class, place.Class }, Column(export, "Class"));
            // The asserts read the last two arguments as first and last row positions: 1 to 1
            // gives the first student, and 2 to 3 gives the second, which is the last of two.
            DataSet page1 = statistics.Admin_Statistics_Student(place.SchoolID, place.MajorID, place.ClassID, 1, 1, 1, 1, 1);
            DataSet page2 = statistics.Admin_Statistics_Student(place.SchoolID, place.MajorID, place.ClassID, 1, 1, 1, 2, 3);
            Assert.Equal(new[] { inClass[0] }, Column(page1, "StudentID"));
            Assert.Equal(new[] { inClass[2] }, Column(page2, "StudentID"));
            Assert.Equal("dd", page1.Tables[0].TableName);

            // This overload takes a complete SQL string and maps its columns onto Student,
            // including the School, Major and Class names.
            IList<Student> list = statistics.Admin_Statistics_Student(
                "select StudentID, School, Major, Class, Name, Sex from StudentDetails where ClassID=" + place.ClassID + " order by ID");
            Assert.Equal(new[] { inClass[0], inClass[2] }, list.Select(s => s.StudentID));
            // The three names are joined so that one assert covers them all.
            Assert.All(list, s => Assert.Equal(place.School + place.Major + place.Class, s.School + s.Major + s.Class));
        }

        // Job 24
        [Fact]
        public void ClassScoreStatistics()
        {
            Student place = Data.NewClass();
            string s1 = Data.Register(place, "pw"), s2 = Data.Register(place, "pw");
            Data.Register(place, "pw");
            string subjectName = Data.Name("Subject");
            int subject = Data.AddSubject(subjectName);
            int other = Data.AddSubject(Data.Name("Subject"));
            // Scores are written straight into FinalScore: s1 has 5 in this subject and 9 in the
            // other, s2 has 7, and the third student has none.
            foreach (object[] row in new[] { new object[] { s2, subject, 7 }, new object[] { s1, subject, 5 }, new object[] { s1, other, 9 } })
                SqlHelper.ExecuteSql("insert into FinalScore(StudentID,SubjectID,SelectScore,TotalScore) values(@StudentID,@SubjectID,@Score,@Score)",
                    Data.Param("@StudentID", SqlDbType.VarChar, row[0]), Data.Param("@SubjectID", SqlDbType.Int, row[1]),
                    Data.Param("@Score", SqlDbType.Int, row[2]));

            BLL.Admin.Statistics statistics = new BLL.Admin.Statistics();
            // Only this subject's rows count: s1 shows 5, not 9, and the student with no score is
            // absent.
            DataSet scores = statistics.Get_Score_Statistics(place.SchoolID, place.MajorID, place.ClassID, subject);
            Assert.Equal(new Dictionary<string, int> { { s1, 5 }, { s2, 7 } },
                scores.Tables[0].Rows.Cast<DataRow>().ToDictionary(r => (string)r["StudentID"], r => (int)r["TotalScore"]));
            // The export must list the same students in the same order, with the subject and
            // school names added.
            DataSet export = statistics.Output_Score_Statistics(place.SchoolID, place.MajorID, place.ClassID, subject);
            Assert.Equal(Column(scores, "StudentID"), Column(export, "StudentID"));
            Assert.Equal(new[] { subjectName, subjectName }, Column(export, "SubjectName"));
            Assert.Equal(new[] { place.School, place.School }, Column(export, "School"));
            // The test expects a class ID one past the new class to give no rows for this subject.
            Assert.Empty(Column(statistics.Get_Score_Statistics(place.SchoolID, place.MajorID, place.ClassID + 1, subject), "StudentID"));
        }
    }
}
