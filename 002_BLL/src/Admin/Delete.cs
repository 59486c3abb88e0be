/*
 * Groups admin deletions of classes, majors, students, teachers and subjects. Each is passed
 * unchanged to one shared SQLDAL.Admin.Delete object, and its boolean result is returned. Nothing
 * here checks the IDs or combines calls, so each call stands on its own.
 */
using System.Collections;

namespace BLL.Admin
{
    /// <summary>
    /// Delete 的摘要说明
    /// </summary>
    public class Delete
    {
        /// <summary>
        /// Every Delete instance shares this object, but StudentInfo.Del_Student builds its own
        /// separate SQLDAL.Admin.Delete instead of using it.
        /// </summary>
        private static readonly SQLDAL.Admin.Delete dal = new SQLDAL.Admin.Delete();
        public Delete()
        {
        }
        /// <summary>
        /// 根据班级号删除班级
        /// </summary>
        public bool Delete_Class(int ClassID)
        {
            return dal.Delete_Class(ClassID);
        }
        /// <summary>
        /// 删除专业
        /// </summary>
        /// <param name="MajorID"></param>
        /// <returns></returns>
        public bool Delete_Major(int MajorID)
        {
            return dal.Delete_Major(MajorID);
        }
        /// <summary>
        /// 删除学生
        /// </summary>
        /// <param name="StudentID"></param>
        /// <returns></returns>
        public bool Delete_Student(string StudentID)
        {
            return dal.Delete_Student(StudentID);
        }
        /// <summary>
        /// 删除某科目教师
        /// </summary>
        /// <param name="TeacherID"></param>
        /// <returns></returns>
        public bool Delete_Teacher(string TeacherID)
        {
            return dal.Delete_Teacher(TeacherID);
        }
        /// <summary>
        /// 删除科目
        /// </summary>
        /// <param name="SubjectID"></param>
        /// <returns></returns>
        public bool Delete_Subject(int SubjectID)
        {
            return dal.Delete_Subject(SubjectID);
        }
        /// <summary>
        /// This is the batch form of Delete_Student. The ArrayList goes to the data layer as it is,
        /// so its element type, duplicates and what an empty list does are all decided there.
        /// </summary>
        public bool Delete_Student_More(ArrayList Ar)
        {
            return dal.Delete_Student_More(Ar);
        }

    }

}
