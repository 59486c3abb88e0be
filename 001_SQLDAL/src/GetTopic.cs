/*
 * Fetches exam questions for a student and a course through a stored procedure whose name the
 * caller supplies. The same two methods therefore serve any procedure that takes @StudentID and
 * @SubjectID. GetTopicInfo keeps each row's ID and Texts, while GetTopicID keeps ID and TID,
 * stored as TopicID. The chosen procedure must return the columns the method reads, or GetOrdinal
 * throws. Both methods return an empty list when no rows come back.
 */
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Text;

namespace SQLDAL
{
    public class GetTopic
    {
        public GetTopic()
        { }

        #region DBUtility#SqlHelper高级查询
        /// <summary>
        /// 抓取题库试题目,目前用于抓取选择题
        /// </summary>
        /// <param name="StudentID">学号</param>
        /// <param name="SubjectID">课程编号</param>
        /// <param name="ProcName">过程名称</param>
        /// <returns>IList<Components.Model.Topic></Components.Model.Topic></returns>
        public IList<Components.Model.Topic> GetTopicInfo(string StudentID, int SubjectID, string ProcName)
        {
            IList<Components.Model.Topic> ListTopic = new List<Components.Model.Topic>();
            #region SqlParameter数据集合
            SqlParameter[] parameters = {
                    new SqlParameter("@StudentID", SqlDbType.VarChar,20),
                    new SqlParameter("@SubjectID", SqlDbType.Int,4)
                                        };
            // ToString on a string returns the same text. A null StudentID throws
            // NullReferenceException here, before any database call.
            parameters[0].Value = StudentID.ToString();
            parameters[1].Value = SubjectID;
            #endregion
            using SqlDataReader result = SqlHelper.RunProcedure(ProcName, parameters);
            while (result.Read())
            {
                Components.Model.Topic topic = new Components.Model.Topic();
                topic.ID = result.GetInt32(result.GetOrdinal("ID"));
                topic.Texts = result.GetString(result.GetOrdinal("Texts"));
                ListTopic.Add(topic);
            }
            result.Close();
            return ListTopic;
        }
        /// <summary>
        /// 抓试题题库ID,目前用于抓击选择题
        /// </summary>
        /// <param name="StudentID">学号</param>
        /// <param name="SubjectID">课程编号</param>
        /// <param name="ProcName">存储过程名称</param>
        /// <returns>IList<Components.Model.Topic></Components.Model.Topic></returns>
        public IList<Components.Model.Topic> GetTopicID(string StudentID, int SubjectID, string ProcName)
        {
            IList<Components.Model.Topic> ListTopic = new List<Components.Model.Topic>();
            #region SqlParameter数组集
            SqlParameter[] parameters = {
                    new SqlParameter("@StudentID", SqlDbType.VarChar,20),
                    new SqlParameter("@SubjectID", SqlDbType.Int)
                                        };
            parameters[0].Value = StudentID;
            parameters[1].Value = SubjectID;
            #endregion
            SqlDataReader result = SqlHelper.RunProcedure(ProcName, parameters);
            while (result.Read())
            {
                Components.Model.Topic topic = new Components.Model.Topic();
                // Both columns are read with GetInt32, so a NULL in ID or TID throws instead of
                // producing a default value.
                topic.ID = result.GetInt32(result.GetOrdinal("ID"));
                topic.TopicID = result.GetInt32(result.GetOrdinal("TID"));
                ListTopic.Add(topic);
            }
            result.Close();
            return ListTopic;
        }
        #endregion
    }
}
