/*
 * Sends one data-layer call per subject through one public, shared SQLDAL.Teacher.Statistic object
 * and returns its boolean.
 */
namespace BLL.Teacher
{
    /// <summary>
    /// Statistic 的摘要说明
    /// </summary>
    public class Statistic
    {
        public static readonly SQLDAL.Teacher.Statistic dal
            = new SQLDAL.Teacher.Statistic();
        public Statistic()
        {

        }
        /// <summary>
        /// 处理剩余考生
        /// </summary>
        /// <param name="SubjectID"></param>
        /// <returns></returns>
        public bool Teacher_Deal_Lest(int SubjectID)
        {
            // Takes only SubjectID; no teacher is named in the call.
            return dal.Teacher_Deal_Lest(SubjectID) ;
        }
    }
}
