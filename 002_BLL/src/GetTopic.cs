/*
 * Loads one student's exam paper for a subject through one shared SQLDAL.GetTopic object. The
 * paper comes back either as full Topic objects or as Topic objects that carry only their ID. The
 * caller supplies ProcName, so the same two methods serve different kinds of operation.
 */
using System.Collections.Generic;
using Components.Model;
using System.Data.SqlClient;
using System.ComponentModel;
namespace BLL
{
    /// <summary>
    /// 得到卷子的对象
    /// </summary>
    [DataObject]
    public class GetTopic
    {
        private static readonly SQLDAL.GetTopic dal = new SQLDAL.GetTopic();
        public GetTopic()
        {
        }
        /// <summary>
        /// 取出整张卷子 int参数
        /// </summary>
        /// <param name="SubjectID"></param>
        /// <returns></returns>
        public IList<Topic> GetTopicInfo(string StudentID, int SubjectID, string ProcName)
        {
            // StudentID, SubjectID and ProcName pass through unchecked. An empty list or a failure
            // is whatever the data layer returns.
            return dal.GetTopicInfo(StudentID, SubjectID, ProcName);
        }
        /// <summary>
        /// 得到的IList<Topic>的结果集中 只有一个 实体Topic的ID属性值
        /// 2008-08-20为适应更多类型的操作添加了procName参数
        /// </summary>
        /// <param name="StudentID"></param>
        /// <param name="SubjectID"></param>
        /// <returns></returns>
        public IList<Topic> GetTopicID(string StudentID, int SubjectID, string ProcName)
        {
            // This takes the same three arguments as GetTopicInfo, so a caller can fetch only the
            // IDs first and the full paper later with identical values.
            return dal.GetTopicID(StudentID, SubjectID, ProcName);
        }
    }
}
