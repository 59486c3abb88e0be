/*
 * Answers yes-or-no checks before a student acts: whether a paper already exists, whether exams
 * and registration are open, and whether a login repeats. It also fetches admin messages. Every
 * check goes through one shared SQLDAL.Validate object.
 */
using System.Data;
namespace BLL
{
    /// <summary>
    /// Validate 的摘要说明
    /// </summary>
    public class Validate
    {
        /// <summary>
        /// Validate.dal对象
        /// </summary>
        private static readonly SQLDAL.Validate dal = new SQLDAL.Validate();
        public Validate()
        {
        }
        /// <summary>
        /// 检查已经存在的论文
        /// </summary>
        /// <param name="StudentID"></param>
        /// <param name="SubjectID"></param>
        /// <returns></returns>
        public bool Is_HavedTopic(string StudentID, int SubjectID)
        {
            return dal.Is_HavedTopic(StudentID, SubjectID);
        }
        /// <summary>
        /// 判断学生开放和关闭
        /// </summary>
        /// <returns></returns>
        public static bool IsValueExam()
        {
            // This method is static, like IsValueReg and Admin_msg, so pages can call it without
            // creating a Validate. That works because dal is static too.
            return dal.IsValueExam();
        }
        /// <summary>
        /// 检查学生是否重复登录
        /// </summary>
        /// <returns></returns>
        public bool IsValueReLogin(string StudentID, string IP)
        {
            // Takes the same StudentID and IP pair that Uptada.Insert_IP writes.
            return dal.IsValueReLogin(StudentID, IP);
        }
        /// <summary>
        /// 是否开放了注册
        /// </summary>
        /// <returns></returns>
        public static bool IsValueReg()
        {
            return dal.IsValueReg();
        }

        /// <summary>
        /// Returns the data layer's DataSet unchanged.
        /// </summary>
        public static DataSet Admin_msg()
        {
            return dal.Admin_msg();
        }
    }
}
