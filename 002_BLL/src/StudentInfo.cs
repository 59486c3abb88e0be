/*
 * Covers a student's own account: loading their details, checking their login, registering and
 * deregistering. The first three go through one shared SQLDAL.StudentInfo object, while
 * deregistering uses the admin delete path.
 */
using Components.Model;
namespace BLL
{
    /// <summary>
    /// bll
    /// </summary>
    public class StudentInfo
    {
        /// <summary>
        /// 对象实体类
        /// </summary>
        private static readonly SQLDAL.StudentInfo dal = new SQLDAL.StudentInfo();
        /// <summary>
        /// 传入学号，返回登陆者信息
        /// </summary>
        /// <param name="StudentID">学号</param>
        /// <returns>学生信息</returns>
        public Student GetStudentInfo(string StudentID)
        {
            // The two GetStudentInfo overloads differ in result. An ID alone returns a Student,
            // while an ID plus a password returns only whether the pair matched.
            return dal.GetStudentInfo(StudentID);
        }
        /// <summary>
        /// 检查登陆
        /// </summary>
        /// <param name="StudentID">学号</param>
        /// <param name="StudentPW">密码</param>
        /// <returns>真 假类型</returns>
        public bool GetStudentInfo(string StudentID, string StudentPW)
        {
            return dal.GetStudentInfo(StudentID, StudentPW);
        }
        /// <summary>
        /// 注册
        /// </summary>
        public bool Insert_Student(Student model)
        {
            return dal.Insert_Student(model);
        }
        /// <summary>
        /// 注销
        /// </summary>
        /// <returns></returns>
        public bool Del_Student(string StudentID)
        {
            // Builds a new SQLDAL.Admin.Delete on each call, so a student deregistering runs the
            // same data-layer deletion as the admin's Delete.Delete_Student.
            return new SQLDAL.Admin.Delete().Delete_Student(StudentID);
        }
    }
}
