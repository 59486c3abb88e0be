/*
 * Adds, deletes and updates a teacher's exam questions through stored procedures, and lists a
 * subject's questions through a plain query. Each write method fills a typed SqlParameter array in
 * the procedure's declared order. It returns true only when SqlHelper.RunProcedure returns exactly
 * 1. Add records the owning TeacherID and the SubjectID. Update changes only the text, key,
 * difficulty and type of the row matching the ID.
 */
using System.Data.SqlClient;
using System.Data;
using DataAccess;
using Components.Model;

namespace SQLDAL.Teacher
{
    public class Select
    {
        public Select()
        {}

        #region 添加、删除、更新
        /// <summary>
        /// 增加试题
        /// </summary>
        public bool Add_One_Select(Mselect sel,string TeacherID)
        {
            int rowsAffected = 0;
            SqlParameter[] param = new SqlParameter[]{
                new SqlParameter("@Texts",SqlDbType.VarChar,2000),
                new SqlParameter("@Keys",SqlDbType.VarChar,20),
                new SqlParameter("@SubjectID",SqlDbType.Int),
                new SqlParameter("@DifficultLevel ",SqlDbType.Int),
                new SqlParameter("@SelectType",SqlDbType.VarChar,20),
                new SqlParameter("@TeacherID",SqlDbType.VarChar,20)                
            };
            param[0].Value = sel.Texts;
            param[1].Value = sel.Keys;
            param[2].Value = sel.SubjectID;
            param[3].Value = sel.DifficultLevel;
            param[4].Value = sel.SelectType;
            param[5].Value = TeacherID;
            // Success means RunProcedure returns exactly 1. rowsAffected is filled in but not
            // consulted.
            if (1 == SqlHelper.RunProcedure("Teacher_Add_Select", param, out rowsAffected))
                return true;
            else
                return false;
        }
        /// <summary>
        /// 删除试题
        /// </summary>
        public bool Del_One_Select(int ID)
        {
            int rowsAffected = 0;
            SqlParameter[] param = new SqlParameter[]{
              new SqlParameter("@ID",SqlDbType.Int,8)
            };
            param[0].Value = ID;
            if (1 == SqlHelper.RunProcedure("Teacher_Del_Select", param, out rowsAffected))
                return true;
            else
                return false;
        }
        /// <summary>
        /// 更新试题
        /// </summary>
        public bool Update_Select(Mselect sel)
        {
            int rowsAffected = 0;
            // SubjectID and TeacherID are not sent, so an update leaves those columns to whatever
            // the procedure does with them.
            SqlParameter[] param = new SqlParameter[]{
                new SqlParameter("@ID",SqlDbType.Int,8),
                new SqlParameter("@Texts",SqlDbType.VarChar,2000),
                new SqlParameter("@Keys",SqlDbType.VarChar,20),
                new SqlParameter("@DifficultLevel ",SqlDbType.Int),
                new SqlParameter("@SelectType",SqlDbType.VarChar,20)
            };
            param[0].Value = sel.ID;
            param[1].Value = sel.Texts;
            param[2].Value = sel.Keys;
            param[3].Value = sel.DifficultLevel;
            param[4].Value = sel.SelectType;
            if (1 == SqlHelper.RunProcedure("Teacher_Update_Select", param, out rowsAffected))
                return true;
            else
                return false;
        }
        #endregion

        /// <summary>
        /// 根据科目ID获取对应的试题信息
        /// </summary>
        public DataSet Get_InfoBy_SubjectID(int SubjectID)
        {
            // Returns every TopicSelect row for the subject regardless of any status value, as a
            // DataSet from SqlHelper.Query.
            string Sqlstr = "select*from TopicSelect where SubjectID=" + SubjectID + " ";
            return SqlHelper.Query(Sqlstr);
        }
    }
}
