/*
 * Fetches a student's saved answers for one subject as a DataSet, with the caller naming the
 * procedure through ProcName.
 */
using System.Data;
namespace BLL
{
    /// <summary>
    /// MyTopic 的摘要说明
    /// </summary>
    public class MyTopic
    {
        /// <summary>
        /// The field is public, so callers can reach this SQLDAL.MyTopic object directly without
        /// going through Edit_Dataset.
        /// </summary>
        public static readonly SQLDAL.MyTopic dal = new SQLDAL.MyTopic();
        public MyTopic()
        {

        }
        /// <summary>
        /// 获取考生答案
        /// </summary>
        /// <param name="StudentID"></param>
        /// <param name="SubjectID"></param>
        /// <returns></returns>
        public DataSet Edit_Dataset(string StudentID, int SubjectID, string ProcName)
        {
            return dal.Edit_Dataset(StudentID, SubjectID,ProcName);
        }

    }
}
