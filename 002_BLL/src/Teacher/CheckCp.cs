/*
 * Answers whether a teacher may work on a subject, identified by its name SubName rather than an
 * ID, by calling SQLDAL.Teacher.CheckCp.IsValueOpreate.
 */
namespace BLL.Teacher
{
    /// <summary>
    /// CheckCp 的摘要说明
    /// </summary>
    public class CheckCp
    {
        private static readonly SQLDAL.Teacher.CheckCp dal = new SQLDAL.Teacher.CheckCp();
        public CheckCp()
        {
        }
        /// <summary>
        /// 教师是否有权操作该科目
        /// </summary>
        /// <returns></returns>
        public bool IsValueOpreate(string SubName, string TeacherID)
        {
            // Goes through the static data-layer method by its type name and returns the boolean
            // unchanged.
            return SQLDAL.Teacher.CheckCp.IsValueOpreate(SubName, TeacherID);
        }

    }

}
