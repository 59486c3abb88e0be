/*
 * xUnit tests that drive the student side of the business layer and check its results. Each test
 * makes its own BLL objects and registers new students under one shared class record. It then
 * checks that calls return true for known students and false for duplicate or unknown ids. Later
 * logins and reads must show the effect of earlier calls, so the order of steps inside each test
 * matters.
 */
using System.Collections;
using System.Data;
using System.Linq;
using Components.Model;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Registration, the students' logins, removal and passwords, the exam switch and the students' messages.
    /// </summary>
    public class StudentTests
    {
        /// <summary>
        /// xUnit builds a new instance of the test class for each Fact, so these fields, and the
        /// class record in place, are set up again for every test.
        /// </summary>
        private readonly BLL.StudentInfo students = new BLL.StudentInfo();
        private readonly BLL.Admin.Operate operate = new BLL.Admin.Operate();
        private readonly Student place = Data.NewClass();

        // Job 5
        [Fact]
        public void RegistrationOpensAndCloses()
        {
            // Registration is opened and confirmed through the static IsValueReg before any
            // student is registered, and it is closed again at the end of the test.
            Assert.True(operate.Open_Reg());
            Assert.True(BLL.Validate.IsValueReg());
            string s1 = Data.Register(place, "p1"), s2 = Data.Register(place, "p2");
            Assert.NotNull(s1);
            Assert.NotNull(s2);
            // The id already taken by s1 is reused, so the insert must fail, and s1's own login
            // with p1 must still work afterwards.
            Assert.False(students.Insert_Student(new Student { StudentID = s1, Pwd = "x", Name = "Again", Sex = "M",
                SchoolID = place.SchoolID, MajorID = place.MajorID, ClassID = place.ClassID }));
            Assert.True(students.GetStudentInfo(s1, "p1"));
            Assert.True(students.GetStudentInfo(s2, "p2"));

            Assert.True(operate.Close_Reg());
            Assert.False(BLL.Validate.IsValueReg());
        }

        // Job 6
        [Fact]
        public void StudentLogsInAndIsRecognised()
        {
            string s1 = Data.Register(place, "p1"), s2 = Data.Register(place, "p2");
            Assert.True(students.GetStudentInfo(s1, "p1"));
            // The two-argument GetStudentInfo checks a password, so s1 with s2's password p2 must
            // fail.
            Assert.False(students.GetStudentInfo(s1, "p2"));

            // The one-argument overload returns a Student whose School, Major and Class names must
            // match those of the record the student was registered under.
            Student info = students.GetStudentInfo(s1);
            Assert.Equal(s1, info.StudentID);
            Assert.Equal(new[] { place.School, place.Major, place.Class }, new[] { info.School, info.Major, info.Class });
            Data.BeyondPool(() => students.GetStudentInfo(s1));

            string ip = Data.Name("10.0.0.");
            BLL.Uptada up = new BLL.Uptada();
            BLL.Validate validate = new BLL.Validate();
            // IsValueReLogin is true for s1 before any address is stored and after Insert_IP
            // stores ip. It is false for s1 from another address, and false for s2 from s1's
            // address. Insert_IP fails for an id that was never registered.
            Assert.True(validate.IsValueReLogin(s1, ip));
            Assert.True(up.Insert_IP(s1, ip));
            Assert.False(up.Insert_IP(Data.Name("S"), ip));
            Assert.True(validate.IsValueReLogin(s1, ip));
            Assert.False(validate.IsValueReLogin(s1, Data.Name("10.0.1.")));
            Assert.False(validate.IsValueReLogin(s2, ip));
        }

        // Job 7
        [Fact]
        public void RemovedStudentsCannotLogIn()
        {
            // All four students share the password pw so that the loop at the end can try each
            // login the same way.
            string[] s = Enumerable.Range(0, 4).Select(i => Data.Register(place, "pw")).ToArray();
            BLL.Admin.Delete delete = new BLL.Admin.Delete();
            Assert.True(students.Del_Student(s[0]));
            Assert.True(delete.Delete_Student(s[1]));
            Assert.True(delete.Delete_Student_More(new ArrayList { s[2], s[3] }));
            // A batch that mixes one real id with one unknown id returns false.
            Assert.False(delete.Delete_Student_More(new ArrayList { Data.Register(place, "pw"), Data.Name("S") }));
            Assert.False(students.Del_Student(Data.Name("S")));
            // Each of the four ids, whichever removal path it went through, must fail to log in.
            foreach (string id in s)
                Assert.False(students.GetStudentInfo(id, "pw"));
        }

        // Job 8
        [Fact]
        public void AdminResetsStudentPasswords()
        {
            string s1 = Data.Register(place, "p1"), s2 = Data.Register(place, "p2");
            // Resetting one student's password leaves s2's password unchanged, and an unknown id
            // returns false.
            Assert.True(operate.Reset_pwd(s1, "new"));
            Assert.False(operate.Reset_pwd(Data.Name("S"), "new"));
            Assert.True(students.GetStudentInfo(s1, "new"));
            Assert.True(students.GetStudentInfo(s2, "p2"));

            // Reset_All_Pwd sets one password for every student, so both s1 and s2 log in with all
            // afterwards.
            Assert.True(operate.Reset_All_Pwd("all"));
            Assert.True(students.GetStudentInfo(s1, "all"));
            Assert.True(students.GetStudentInfo(s2, "all"));
        }

        // Job 9
        [Fact]
        public void ExamSystemOpensAndCloses()
        {
            // The exam switch works like the registration switch and is read through the static
            // IsValueExam.
            Assert.True(operate.Open_ExamSystem());
            Assert.True(BLL.Validate.IsValueExam());
            Assert.True(operate.Close_ExamSystem());
            Assert.False(BLL.Validate.IsValueExam());
        }

        // Job 20
        [Fact]
        public void AdminReadsTheNewestMessages()
        {
            string s1 = Data.Register(place, "p1");
            int subject = Data.AddSubject(Data.Name("Subject"));
            BLL.Uptada up = new BLL.Uptada();
            // Eleven questions are posted, but Admin_msg returns only ten, newest first. Range(2,
            // 10) gives 2 to 11, and reversing it expects question 11 down to question 2, so
            // question 1 is left out.
            for (int i = 1; i <= 11; i++)
                Assert.True(up.Up_Question(s1, subject, "question " + i));

            DataRow[] rows = BLL.Validate.Admin_msg().Tables[0].Rows.Cast<DataRow>().ToArray();
            Assert.Equal(10, rows.Length);
            Assert.Equal(Enumerable.Range(2, 10).Reverse().Select(i => "question " + i), rows.Select(r => (string)r["Texts"]));
            Assert.All(rows, r => Assert.Equal(s1, r["StudentID"]));
        }
    }
}
