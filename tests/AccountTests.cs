/*
 * xUnit tests of the admin login and of teacher accounts. Outcomes are checked through the BLL
 * return values and, where a row should appear or vanish, through the stored teacher list. The
 * tests rely on each Data.Name call giving a new, unused ID. The assembly attribute stops xUnit
 * from running any two tests at once, in every test file.
 */
using System.Data;
using System.Linq;
using Xunit;

// The registration and exam switches are shared by all tests: no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The admin's and the teachers' accounts.
    /// </summary>
    public class AccountTests
    {
        /// <summary>
        /// Reads every teacher ID from the first table of the teacher list, so asserts check what
        /// is stored rather than trusting the add and delete results.
        /// </summary>
        private static string[] TeacherIDs()
        {
            return new BLL.Admin.OpreatTeacher().Get_Teacher_Info().Tables[0].Rows.Cast<DataRow>()
                .Select(r => (string)r["TeacherID"]).ToArray();
        }

        // Job 1
        [Fact]
        public void AdminLogsInOnlyWithTheRightPassword()
        {
            BLL.Login login = new BLL.Login();
            Assert.True(login.AdminLogin("admin", "admin"));
            Assert.False(login.AdminLogin("admin", "wrong"));
            Assert.False(login.AdminLogin("nobody", "admin"));
        }

        // Job 2
        [Fact]
        public void AdminAddsListsAndRemovesTeachers()
        {
            BLL.Admin.OpreatTeacher teachers = new BLL.Admin.OpreatTeacher();
            string t1 = Data.Name("T"), t2 = Data.Name("T");
            Assert.True(teachers.Add_Teacher(t1, "p1", "Teacher One", "Maths"));
            Assert.True(teachers.Add_Teacher(t2, "p2", "Teacher Two", "Physics"));
            // Adding an ID that already exists must give false rather than replace t1.
            Assert.False(teachers.Add_Teacher(t1, "p3", "Same ID", "Maths"));
            Assert.Contains(t1, TeacherIDs());
            Assert.Contains(t2, TeacherIDs());

            Assert.True(teachers.Del_Teacher(t1));
            // A second delete of the same ID gives false, so the result tells whether a row was
            // removed.
            Assert.False(teachers.Del_Teacher(t1));
            // Both delete paths, OpreatTeacher.Del_Teacher and Admin.Delete.Delete_Teacher, must
            // remove a teacher, and an ID that was never added gives false.
            Assert.True(new BLL.Admin.Delete().Delete_Teacher(t2));
            Assert.False(new BLL.Admin.Delete().Delete_Teacher(Data.Name("T")));
            Assert.DoesNotContain(t1, TeacherIDs());
            Assert.DoesNotContain(t2, TeacherIDs());
            // A removed teacher can no longer log in with the old password.
            Assert.False(new BLL.Login().TeacherLogin(t2, "p2"));
        }

        // Job 3
        [Fact]
        public void TeacherLogsInAndChangesThePassword()
        {
            string t1 = Data.Name("T"), t2 = Data.Name("T");
            new BLL.Admin.OpreatTeacher().Add_Teacher(t1, "old", "Teacher One", "Maths");
            new BLL.Admin.OpreatTeacher().Add_Teacher(t2, "other", "Teacher Two", "Maths");
            BLL.Login login = new BLL.Login();
            Assert.True(login.TeacherLogin(t1, "old"));
            Assert.False(login.TeacherLogin(t1, "other"));

            BLL.Teacher.CommonOp op = new BLL.Teacher.CommonOp();
            Assert.True(op.reset_Pwd(t1, "new"));
            Assert.False(op.reset_Pwd(Data.Name("T"), "new"));
            Assert.False(login.TeacherLogin(t1, "old"));
            Assert.True(login.TeacherLogin(t1, "new"));
            // Changing t1's password leaves t2's login as it was.
            Assert.True(login.TeacherLogin(t2, "other"));
        }
    }
}
