/*
 * Supports building a random paper through one shared SQLDAL.RandomCs object. It reads difficulty
 * data, inserts generated questions, clears an earlier attempt that went wrong and records the
 * final score row, each as a single call. The class keeps no state between calls, so the caller
 * decides their order.
 */
using System.Data.SqlClient;
namespace BLL
{
    /// <summary>
    /// RandomCs 的摘要说明
    /// </summary>
    public class RandomCs
    {
        private static readonly SQLDAL.RandomCs dal = new SQLDAL.RandomCs();
        public RandomCs()
        {
        }
        /// <summary>
        /// 获取难度系数的datareader
        /// </summary>
        /// <param name="ProcName"></param>
        /// <param name="SubjectID"></param>
        /// <returns></returns>
        public SqlDataReader Get_HardQuotiety(string ProcName, int SubjectID)
        {
            // Returns an open SqlDataReader. The caller owns it and must close or dispose of it,
            // because a SqlDataReader keeps its connection busy until it is closed.
            return dal.Get_HardQuotiety(ProcName, SubjectID);
        }
        /// <summary>
        /// 插入一份自动产生的题目
        /// </summary>
        /// <param name="Sqlstr"></param>
        public void Insert_RandomTopic(string Sqlstr)
        {
            // Takes a complete SQL string from the caller and returns nothing, so success is never
            // reported back through this method.
            dal.Insert_RandomTopic(Sqlstr);
        }
        /// <summary>
        /// 删除上次操作错误的信息
        /// </summary>
        /// <param name="StudentID"></param>
        /// <param name="SubjectID"></param>
        public void DelErrorTopic(string StudentID, int SubjectID,string ProcName)
        {
            // Takes the same StudentID and SubjectID as the paper queries, plus a ProcName chosen
            // by the caller.
            dal.DelErrorTopic(StudentID, SubjectID,ProcName);
        }
        /// <summary>
        /// 插入最终答题情况
        /// </summary>
        /// <param name="StudentID"></param>
        /// <param name="SubjectID"></param>
        /// <returns></returns>
        public bool Insert_Into_FinalScore(string StudentID, int SubjectID)
        {
            // This is the only write here that reports success, through the data layer's boolean.
            return dal.Insert_Into_FinalScore(StudentID, SubjectID);
        }
    }
}
