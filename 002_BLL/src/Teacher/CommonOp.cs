/*
 * Gathers teacher-side work on questions and grading through one public, shared
 * SQLDAL.Teacher.CommonOp object. It lists, batch-deletes and re-rates questions, fetches answers
 * to mark or to check, sets and confirms scores, sends marking back, and loads and saves single
 * questions. The class holds no state between calls, so any grading order comes from the calling
 * pages.
 */
using System;
using System.Data;
using System.Collections;
using Components.Model;
namespace BLL.Teacher
{

    /// <summary>
    /// CommonOp 的摘要说明
    /// </summary>
    public class CommonOp
    {
        /// <summary>
        /// The field is public, so pages can call the data layer directly as well as through these
        /// methods.
        /// </summary>
        public static readonly SQLDAL.Teacher.CommonOp dal = new SQLDAL.Teacher.CommonOp();
        public CommonOp()
        {
        }
        /// <summary>
        /// 根据科目号，教师号取得试卷
        /// </summary>
        /// <param name="TeacherID"></param>
        /// <param name="SubjectID"></param>
        /// <returns></returns>
        public DataSet Get_InfoBy_SubjectID(string TeacherID, int SubjectID, int CheckId)
        {
            // CheckId is passed along with TeacherID and SubjectID; Delete_Topic_More takes a
            // CheckId too.
            return dal.Get_InfoBy_SubjectID(TeacherID, SubjectID, CheckId);
        }
        /// <summary>
        /// Deletes every question named in Ar in one call. Ar's element type and an empty list are
        /// handled by the data layer.
        /// </summary>
        public bool Delete_Topic_More(ArrayList Ar, int CheckId)
        {
            return dal.Delete_Topic_More(Ar, CheckId);
        }
        /// <summary>
        /// Updates the difficulty values for the entries in Ar, scoped by SubjectID and TeacherID.
        /// </summary>
        public bool Updata_HardQuotiety(ArrayList Ar, int SubjectID, string TeacherID)
        {
            return dal.Updata_HardQuotiety(Ar, SubjectID, TeacherID);
        }
        /// <summary>
        /// Resets a teacher's password to Pwd as given. This is separate from the admin-side
        /// Operate.Reset_pwd, which takes a StudentID.
        /// </summary>
        public bool reset_Pwd(string TeacherID, string Pwd)
        {
            return dal.reset_Pwd(TeacherID, Pwd);
        }
        /// <summary>
        /// 为批改提供数据
        /// </summary>
        /// <param name="SubjectID">科目号</param>
        /// <param name="TopicType">题型</param>
        /// <returns></returns>
        public DataSet get_Data_ForSetScore(int SubjectID, int TopicType)
        {
            return dal.get_Data_ForSetScore(SubjectID, TopicType);
        }
        /// <summary>
        /// 分数审核提供数据
        /// </summary>
        /// <param name="SubjectID"></param>
        /// <param name="TopicType"></param>
        /// <returns></returns>
        public DataSet get_Data_ForCheckScore(int SubjectID, int TopicType)
        {
            return dal.get_Data_ForCheckScore(SubjectID, TopicType);
        }
        /// <summary>
        /// 确认设置成绩
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="GetScore"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        public bool set_Score_ForTopic(int ID, int GetScore, int Type)
        {
            // Sets GetScore on the one record named by ID, with Type passed alongside. GetScore
            // has no range check here.
            return dal.set_Score_ForTopic(ID, GetScore, Type);
        }
        /// <summary>
        /// 多份试卷确认批改
        /// </summary>
        /// <param name="Ar"></param>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public bool confirm_SetScore_More(ArrayList Ar, string TableName)
        {
            // TableName is a string supplied by the caller and passed straight through, so the
            // caller chooses the table of the confirmed rows.
            return dal.confirm_SetScore_More(Ar, TableName);
        }
        /// <summary>
        /// 退回批改
        /// </summary>
        /// <param name="Ar"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        public bool return_SetScore_More(ArrayList Ar, int Type)
        {
            // Unlike confirm_SetScore_More, which names a table, this method takes an int Type.
            return dal.return_SetScore_More(Ar, Type);
        }
        /// <summary>
        /// 修改试题
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="TypeID"></param>
        /// <returns></returns>
        public Mselect get_Info_ByID(int ID, int TypeID)
        {
            // Loads one question into an Mselect object, which Updata_Topic accepts back with the
            // same TypeID.
            return dal.get_Info_ByID(ID, TypeID);
        }
        public bool Updata_Topic(Mselect Ms, int TypeID)
        {
            return dal.Updata_Topic(Ms, TypeID);
        }
    }

}
