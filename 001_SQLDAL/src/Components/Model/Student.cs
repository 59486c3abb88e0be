/*
 * Carries a student's ID, password, name and sex, plus school, major and class both as numeric IDs
 * and as name strings, with no logic.
 */
namespace Components.Model
{
    /// <summary>
    /// 学生
    /// </summary>
    public class Student
    {
        public string StudentID { get; set; }

        public string Pwd { get; set; }

        public string Name { get; set; }

        public string Sex { get; set; }

        public int SchoolID { get; set; }

        public int MajorID { get; set; }

        public int ClassID { get; set; }

        public string School { get; set; }

        public string Major { get; set; }

        public string Class { get; set; }
    }
}
