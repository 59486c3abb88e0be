/*
 * Records a student's exam activity and reads back final marks. Uptada saves single answers
 * through a caller-named procedure, stores the registration IP, saves a question text and submits
 * the whole paper. Each Uptada method wraps its call in a catch-all, so any failure comes back as
 * false. Each treats a positive return as success, except Insert_IP, which needs exactly one
 * updated row. Score reads the final marks for one student and subject.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace SQLDAL
{
    public class Uptada
    {
        public Uptada()
        { }

        #region DBUtility#SqlHelper高级查询
        /// <summary>
        /// 提交考试答案
        /// </summary>
        /// <param name="tp">题库类</param>
        /// <param name="ProcName">存储过程名称</param>
        /// <returns></returns>
        public bool Up_Answer(Components.Model.MTopic tp, string ProcName)
        {
            int rowsAffected = 0;
            SqlParameter[] pm = new SqlParameter[] { 
                new SqlParameter("@StudentID",SqlDbType.VarChar,20),
                new SqlParameter("@SubjectID",SqlDbType.Int),
                new SqlParameter("@TopicID",SqlDbType.Int,8),
                new SqlParameter("@UserAnswer",SqlDbType.VarChar,500)};
            // The procedure named by ProcName must declare @StudentID, @SubjectID, @TopicID and
            // @UserAnswer, because these four are always sent.
            pm[0].Value = tp.StudentID;
            pm[1].Value = tp.SubjectID;
            pm[2].Value = tp.TopicID;
            pm[3].Value = tp.UserAnswer;
            try
            {
                if (SqlHelper.RunProcedure(ProcName, pm, out rowsAffected) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 插入学生的IP地址
        /// </summary>
        /// <param name="StudentID">学号</param>
        /// <param name="IP">用户的IP</param>
        /// <returns>正常插入true,不正常false</returns>
        public bool Insert_IP(string StudentID, string IP)
        {
            try
            {
                // A null IP or StudentID becomes an empty string, and single quotes are doubled,
                // so a'b is sent as 'a''b'. Exactly one Student row must match the StudentID for
                // the method to return true.
                int row = SqlHelper.ExecuteSql("update Student SET RegIP='" + (IP ?? "").Replace("'", "''") + "' where StudentID='" + (StudentID ?? "").Replace("'", "''") + "'");
                if (1 == row)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        ///  给自己的值
        /// </summary>
        /// <param name="StudentID"></param>
        /// <param name="SubjectID"></param>
        /// <param name="Q"></param>
        /// <returns></returns>
        public bool Up_Question(string StudentID, int SubjectID, string Q)
        {
            int rowsAffected = 0;
            SqlParameter[] pm = new SqlParameter[] {
             new SqlParameter("@StudentID",SqlDbType.VarChar,20),
             new SqlParameter("@SubjectID",SqlDbType.Int),
             new SqlParameter("@Texts",SqlDbType.VarChar,500)
            };
            pm[0].Value = StudentID;
            pm[1].Value = SubjectID;
            // Q is sent as @Texts, declared VarChar with size 500.
            pm[2].Value = Q;

            try
            {
                if (SqlHelper.RunProcedure("Up_Up_Question", pm, out rowsAffected) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 交卷
        /// </summary>
        /// <param name="StudentID"></param>
        /// <returns></returns>
        public bool Up_All_Answer(string StudentID, int SubjectID)
        {
            int rowsAffected = 0;
            SqlParameter[] pm = new SqlParameter[] { 
             new SqlParameter("@StudentID",SqlDbType.VarChar,20),
             new SqlParameter("@SubjectID",SqlDbType.Int)
            };
            pm[0].Value = StudentID;
            pm[1].Value = SubjectID;
            try
            {
                // Any positive return from Student_Sub_All counts as a successful submission,
                // while zero or an exception gives false.
                if (SqlHelper.RunProcedure("Student_Sub_All", pm, out rowsAffected) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }


        #endregion
    }
    /// <summary>
    /// Reads one student's final marks for a subject from Student_Check_FinalScore into a
    /// ScoreModel.
    /// </summary>
    public class Score
    {
        public Score()
        { }
        /// <summary>
        /// 根据StudentID和SubjectID查分数
        /// </summary>
        /// <param name="StudentID"></param>
        /// <param name="SubjectID"></param>
        /// <returns></returns>
        public Components.Model.ScoreModel GetScoreByID(string StudentID, int SubjectID)
        {
            SqlParameter[] pm = new SqlParameter[] { 
        new SqlParameter("@StudentID",SqlDbType.VarChar,20),
        new SqlParameter("@SubjectID",SqlDbType.Int)    
        };
            pm[0].Value = StudentID;
            pm[1].Value = SubjectID;
            // The model is created up front, so the caller always gets an object. With no row,
            // every score stays 0 and StudentID keeps its default.
            Components.Model.ScoreModel ScoreModel = new Components.Model.ScoreModel();

            using SqlDataReader SR = SqlHelper.RunProcedure("Student_Check_FinalScore", pm);
            // The loop means the last row returned wins. Every score column is read with GetInt32,
            // so a NULL in any of them throws.
            while (SR.Read())
            {
                ScoreModel.ID = SR.GetInt32(SR.GetOrdinal("ID"));
                ScoreModel.StudentID = SR.GetString(SR.GetOrdinal("StudentID"));
                ScoreModel.SelectScore = SR.GetInt32(SR.GetOrdinal("SelectScore"));
                ScoreModel.FillScore = SR.GetInt32(SR.GetOrdinal("FillScore"));
                ScoreModel.JiandaScore = SR.GetInt32(SR.GetOrdinal("JiandaScore"));
                ScoreModel.JudgeScore = SR.GetInt32(SR.GetOrdinal("JudgeScore"));
                ScoreModel.AnswerScore = SR.GetInt32(SR.GetOrdinal("AnswerScore"));
                ScoreModel.TotalScore = SR.GetInt32(SR.GetOrdinal("TotalScore"));

            }
            // The using declaration above also disposes the reader if a column read throws before
            // this Close is reached.
            SR.Close();
            return ScoreModel;
        }
    }
}
