using System;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using Components.Model;
using DataAccess;

namespace Tests
{
    /// <summary>
    /// What the tests make before the calls they test: new names, schools (no call adds one), classes, students and
    /// subjects, made through the BLL as a front end would.
    /// </summary>
    internal static class Data
    {
        private static readonly string run = DateTime.UtcNow.Ticks.ToString("x");
        private static int count;

        /// <summary>A name that no other test or earlier run has used.</summary>
        public static string Name(string prefix)
        {
            return prefix + run + "_" + Interlocked.Increment(ref count);
        }

        public static SqlParameter Param(string name, SqlDbType type, object value)
        {
            SqlParameter p = new SqlParameter(name, type);
            p.Value = value;
            return p;
        }

        public static int AddSchool(string name)
        {
            SqlHelper.ExecuteSql("insert into School(Name) values(@Name)", Param("@Name", SqlDbType.VarChar, name));
            return (int)SqlHelper.GetSingle("select ID from School where Name=@Name", Param("@Name", SqlDbType.VarChar, name));
        }

        /// <summary>The value of idColumn in the row whose nameColumn is name; 0 when there is none.</summary>
        public static int IdOf(DataSet ds, string idColumn, string nameColumn, string name)
        {
            foreach (DataRow row in ds.Tables[0].Rows)
                if ((string)row[nameColumn] == name)
                    return (int)row[idColumn];
            return 0;
        }

        /// <summary>A new school with one major and one class: their IDs and names, as a Student.</summary>
        public static Student NewClass()
        {
            Student place = new Student { School = Name("School"), Major = Name("Major"), Class = Name("Class") };
            place.SchoolID = AddSchool(place.School);
            new BLL.Admin.Major().Add_Major(new Mmajor { Name = place.Major, SchoolID = place.SchoolID });
            place.MajorID = IdOf(new BLL.Admin.Major().Get_InfoBySchoolID(place.SchoolID), "ID", "Name", place.Major);
            new BLL.Admin.Class().Add_Class(new Mclass { Name = place.Class, MajorID = place.MajorID });
            place.ClassID = IdOf(new BLL.Admin.Class().Get_ClassInfoByID(place.MajorID), "ID", "Name", place.Class);
            return place;
        }

        /// <summary>Registers a new student in the class of place; returns the StudentID, or null when refused.</summary>
        public static string Register(Student place, string pwd)
        {
            Student student = new Student
            {
                StudentID = Name("S"), Pwd = pwd, Name = Name("Name"), Sex = "F",
                SchoolID = place.SchoolID, MajorID = place.MajorID, ClassID = place.ClassID
            };
            return new BLL.StudentInfo().Insert_Student(student) ? student.StudentID : null;
        }

        /// <summary>Adds a subject through the admin's call; returns its SubjectID.</summary>
        public static int AddSubject(string name)
        {
            BLL.Admin.Subject subjects = new BLL.Admin.Subject();
            subjects.Add_Subject(new MSubject { SubjectName = name, ChapterCount = 3, Explain = "about " + name });
            return IdOf(subjects.Get_SubjectInfo(), "SubjectID", "SubjectName", name);
        }

        /// <summary>Makes a call 101 times, more than the connection pool and the server (100 each) keep open, so a call
        /// that leaves its connection open fails.</summary>
        public static void BeyondPool(Action call)
        {
            for (int i = 0; i <= 100; i++)
                call();
        }
    }
}
