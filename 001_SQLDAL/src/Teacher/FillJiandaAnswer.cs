/*
 * Adds, deletes, lists and updates questions. Add_One_Topic picks its stored procedure from TypeId
 * 1 to 4 (Judge, Fill, Jianda, Answer), the same numbering as CommonOp, and has no case for 0.
 * Del_One_Topic and Update_Topic take the procedure name from the caller, and Get_InfoBy_SubjectID
 * takes the table name. Every write reports success only when the call returns exactly 1. None of
 * these methods catches exceptions.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace SQLDAL.Teacher
{
    public class FillJiandaAnswer
    {
        public FillJiandaAnswer()
        { }
        /// <summary>
        /// 添加话题
        /// </summary>
        /// <param name="sel"></param>
        /// <param name="TeacherID"></param>
        /// <param name="TypeId"></param>
        /// <returns></returns>
        public bool Add_One_Topic(Components.Model.Mselect sel, string TeacherID,int TypeId)
        {
            int rowsAffected = 0;
            SqlParameter[] pm = new SqlParameter[]{
            new SqlParameter("@Texts",SqlDbType.VarChar,2000),
            new SqlParameter("@Keys",SqlDbType.VarChar,400),
            new SqlParameter("@SubjectID",SqlDbType.Int),
            new SqlParameter("@DifficultLevel ",SqlDbType.Int),
            new SqlParameter("@TeacherID",SqlDbType.VarChar,20)
            };
            pm[0].Value=sel.Texts;
            pm[1].Value=sel.Keys;
            pm[2].Value=sel.SubjectID;
            pm[3].Value=sel.DifficultLevel;
            pm[4].Value=TeacherID;
            string ProName="";
            // TypeId 0, or any value outside 1 to 4, leaves ProName empty, and the call below is
            // still made with that empty name.
            switch (TypeId)
            {
                case 1: ProName = "Teacher_Add_Judge"; break;
                case 2: ProName = "Teacher_Add_Fill"; break;
                case 3: ProName = "Teacher_Add_Jianda"; break;
                case 4: ProName = "Teacher_Add_Answer"; break;
            }
            if (1 == SqlHelper.RunProcedure(ProName, pm, out rowsAffected))
                return true;
            return false;
        }
        /// <summary>
        /// 删除一个选择题
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool Del_One_Topic(int ID,string ProcName)
        {
            int rowsAffected = 0;
            SqlParameter[] pm = new SqlParameter[] {
            new SqlParameter("@ID",SqlDbType.Int,8)
            };
            pm[0].Value = ID;
            // The procedure named by ProcName must accept a single @ID parameter.
            if (1 == SqlHelper.RunProcedure(ProcName, pm, out rowsAffected))
                return true;


            return false;

        }
        /// <summary>
        /// 根据科目得到选择题
        /// </summary>
        /// <param name="SubjectID"></param>
        /// <returns></returns>
        public DataSet Get_InfoBy_SubjectID(int SubjectID,string TableName)
        {
            // The table name is bracketed by QuoteTableName and SubjectID is an int, so these are
            // the only two values that shape the statement.
            string sql = "select*from "+QuoteTableName(TableName)+" where SubjectID=" + SubjectID + " ";
            return SqlHelper.Query(sql);
        }
        /// <summary>
        /// 把表名转换为带方括号的标识符
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static string QuoteTableName(string name)
        {
            // Same logic as CommonOp.QuoteTableName: "dbo.TopicFill" becomes "[dbo].[TopicFill]",
            // with any ] doubled.
            string[] parts = name.Trim().Split('.');
            for (int i = 0; i < parts.Length; i++)
                parts[i] = "[" + parts[i].Replace("]", "]]") + "]";
            return string.Join(".", parts);
        }
        /// <summary>
        /// 更新选择题
        /// </summary>
        /// <param name="sel"></param>
        /// <returns></returns>
        public bool Update_Topic(Components.Model.Mselect sel,string ProcName)
        {
            int rowsAffected = 0;
            SqlParameter[] pm = new SqlParameter[] { 
            new SqlParameter("@ID",SqlDbType.Int,8),
            new SqlParameter("@Texts",SqlDbType.VarChar,2000),
            new SqlParameter("@Keys",SqlDbType.VarChar,400),
            new SqlParameter("@DifficultLevel ",SqlDbType.Int)
            };
            // Only ID, Texts, Keys and DifficultLevel are passed; SubjectID and TeacherID are not
            // sent by this call.
            pm[0].Value = sel.ID;
            pm[1].Value = sel.Texts;
            pm[2].Value=sel.Keys;
            pm[3].Value=sel.DifficultLevel;
            if (1 == SqlHelper.RunProcedure(ProcName, pm, out rowsAffected))
                return true;


            return false;
        }
    }
}
