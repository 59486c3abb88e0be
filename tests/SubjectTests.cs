/*
 * xUnit tests of subject administration and of which subjects a teacher may work on. Subjects are
 * made through the admin class or Data.AddSubject. The tests then compare the SubjectID lists from
 * the admin DataSets with the lists from BLL.Subject. Opening, deleting and assigning subjects to
 * a teacher are each checked by reading the lists again afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Components.Model;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Subjects: the admin's list, opening exams, and which subjects a teacher may work on.
    /// </summary>
    public class SubjectTests
    {
        /// <summary>
        /// Returns the SubjectID column of the first table in row order. The cast assumes the
        /// column holds ints.
        /// </summary>
        private static int[] Ids(DataSet ds)
        {
            return ds.Tables[0].Rows.Cast<DataRow>().Select(r => (int)r["SubjectID"]).ToArray();
        }

        // Job 10
        [Fact]
        public void AdminAddsSubjectsAndOpensExams()
        {
            BLL.Admin.Subject admin = new BLL.Admin.Subject();
            string name1 = Data.Name("Subject"), name2 = Data.Name("Subject");
            Assert.True(admin.Add_Subject(new MSubject { SubjectName = name1, ChapterCount = 4, Explain = "first" }));
            Assert.True(admin.Add_Subject(new MSubject { SubjectName = name2, ChapterCount = 6, Explain = "second" }));
            // A second subject with an existing name must be rejected.
            Assert.False(admin.Add_Subject(new MSubject { SubjectName = name1, ChapterCount = 1, Explain = "again" }));
            int id1 = Data.IdOf(admin.Get_SubjectInfo(), "SubjectID", "SubjectName", name1);
            int id2 = Data.IdOf(admin.Get_SubjectInfo(), "SubjectID", "SubjectName", name2);
            // The steps below need real ids for both subjects, so neither may be zero.
            Assert.NotEqual(0, id1);
            Assert.NotEqual(0, id2);

            // A non-numeric entry in the list does not make the call fail, and only id2 ends up
            // open.
            Assert.True(admin.open_Exam_Subject(new ArrayList { id2, "not a number" }));
            Assert.Equal(new[] { id2 }, Ids(admin.get_Open_SubjectInfo()));
            IList<MSubject> open = new BLL.Subject().GetSubjectInfo();
            // GetSubjectInfo puts an entry with SubjectID 0 before the open subjects, so the real
            // subject is open[1].
            Assert.Equal(new[] { 0, id2 }, open.Select(s => s.SubjectID));
            Assert.Equal(name2, open[1].SubjectName);
            Data.BeyondPool(() => new BLL.Subject().GetSubjectInfo());
            // Opening id1 replaces the open set rather than adding to it, so only id1 is listed
            // afterwards.
            Assert.True(admin.open_Exam_Subject(new ArrayList { id1 }));
            Assert.Equal(new[] { id1 }, Ids(admin.get_Open_SubjectInfo()));

            Assert.True(new BLL.Admin.Delete().Delete_Subject(id2));
            // Deleting an id that cannot exist returns false.
            Assert.False(new BLL.Admin.Delete().Delete_Subject(-1));
            List<int> listed = new BLL.Subject().admin_getSubjectInfo().Select(s => s.SubjectID).ToList();
            Assert.Contains(id1, listed);
            Assert.DoesNotContain(id2, listed);
            Data.BeyondPool(() => new BLL.Subject().admin_getSubjectInfo());
            Assert.DoesNotContain(id2, Ids(admin.Get_SubjectInfo()));
        }

        // Job 11
        [Fact]
        public void TeacherWorksOnlyOnTheSubjectsNamed()
        {
            string a = Data.Name("Subject"), b = Data.Name("Subject"), c = Data.Name("Subject");
            int idA = Data.AddSubject(a), idB = Data.AddSubject(b), idC = Data.AddSubject(c);
            string teacher = Data.Name("T");
            // The teacher's subjects are passed as one string of names joined by a comma and a
            // space. Only a and b must be returned for this teacher, not c.
            new BLL.Admin.OpreatTeacher().Add_Teacher(teacher, "pw", "Teacher", a + ", " + b);

            List<int> mine = new BLL.Subject().GetSubjectForTeacher(teacher).Select(s => s.SubjectID).ToList();
            Assert.Contains(idA, mine);
            Assert.Contains(idB, mine);
            Assert.DoesNotContain(idC, mine);
            Data.BeyondPool(() => new BLL.Subject().GetSubjectForTeacher(teacher));
            BLL.Teacher.CheckCp check = new BLL.Teacher.CheckCp();
            // IsValueOpreate takes a subject name and a teacher id. It is false for a subject not
            // assigned to the teacher and false for a teacher who was never added. Such a teacher
            // also gets an empty list.
            Assert.True(check.IsValueOpreate(b, teacher));
            Assert.False(check.IsValueOpreate(c, teacher));
            string unknown = Data.Name("T");
            Assert.False(check.IsValueOpreate(a, unknown));
            Assert.Empty(new BLL.Subject().GetSubjectForTeacher(unknown));
        }
    }
}
