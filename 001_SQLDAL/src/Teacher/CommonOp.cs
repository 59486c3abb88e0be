/*
 * Handles teacher-side question management and marking. CheckId, TypeID and TopicType values 0 to
 * 4 select one of five question kinds. The switches map each value either to a kind word (Select,
 * Judge, Fill, Jianda, Answer) passed to a procedure, or to a table name with the Topic prefix
 * used in SQL text. Batch methods loop over an ArrayList of IDs and run one statement per ID. They
 * then compare a running count with the list length to decide success. Values built into SQL text
 * first pass through ToSqlNumber, QuoteTableName, Convert.ToInt32 or quote doubling.
 */
using System;
using System.Globalization;
using System.Text;
using System.Data;
using System.Data.SqlClient;

namespace SQLDAL.Teacher
{
    public class CommonOp
    {
        public CommonOp()
        { }
        /// <summary>
        /// 根据Type查话题
        /// </summary>
        /// <param name="SubjectID">SubjectID</param>
        /// <param name="CheckId">类型的Type</param>
        /// <returns></returns>
        public DataSet Get_InfoBy_SubjectID(string TeacherID,int SubjectID, int CheckId)
        {
            // A CheckId outside 0 to 4 leaves type empty, so the procedure receives an empty
            // @TopicType instead of the call failing here.
            string type = "";
            switch (CheckId)
            {
                case 0:
                    type = "Select";
                    break;
                case 1:
                    type = "Judge";
                    break;
                case 2:
                    type = "Fill";
                    break;
                case 3:
                    type = "Jianda";
                    break;
                case 4:
                    type = "Answer";
                    break;
            }
            SqlParameter[] pm = new SqlParameter[]{
             new SqlParameter("@TeacherID",SqlDbType.VarChar,20),
             new SqlParameter("@SubjectID",SqlDbType.Int),
             new SqlParameter("@TopicType",SqlDbType.VarChar,20)
             };
            pm[0].Value = TeacherID;
            pm[1].Value = SubjectID;
            pm[2].Value = type;
            return SqlHelper.RunProcedure("Teacher_Get_Topic", pm, "dd");

        }
        /// <summary>
        /// 根据Type批处理ID
        /// </summary>
        /// <param name="Ar">ID集合</param>
        /// <param name="CheckId">类型的Type</param>
        /// <returns></returns>
        public bool Delete_Topic_More(System.Collections.ArrayList Ar,int CheckId)
        {
            int rowsAffected=0;
            string type = "";
            // A CheckId outside 0 to 4 leaves the table name empty. Every generated statement then
            // reads "delete from  where ID=...", which the database rejects, so each ID counts as
            // a failure.
            switch (CheckId)
            {
                case 0:
                    type = "TopicSelect";
                    break;
                case 1:
                    type = "TopicJudge";
                    break;
                case 2:
                    type = "TopicFill";
                    break;
                case 3:
                    type = "TopicJianda";
                    break;
                case 4:
                    type = "TopicAnswer";
                    break;
            }
            for (int i = 0; i < Ar.Count; i++)
            {
                try
                {
                    // Convert.ToInt32 turns each element into an integer before it enters the
                    // text. A non-numeric element such as "abc" throws FormatException, and the
                    // catch counts it as a failure.
                    string strsql = "delete from "+type.Trim()+" where ID=" + Convert.ToInt32(Ar[i]) + "";
                    rowsAffected += SqlHelper.ExecuteSql(strsql);
                }
                catch
                {
                    // A failure subtracts one instead of adding. For example, three IDs with one
                    // failure give 1 + 1 - 1 = 1, and the method returns false.
                    rowsAffected--;
                }
            }
           // An empty list gives 0 == 0, so the method returns true without touching the database.
           if (rowsAffected==Ar.Count)
               return true;

            return false;
        }
        /// <summary>
        /// 老师设置本科目下的测试参数
        /// </summary>
        /// <param name="Ar"></param>
        /// <param name="SubjectID"></param>
        /// <param name="TeacherID"></param>
        /// <returns></returns>
        public bool Updata_HardQuotiety(System.Collections.ArrayList Ar, int SubjectID, string TeacherID)
        {
            // Ar must hold at least 20 entries, which fewer would throw
            // ArgumentOutOfRangeException. For each kind in turn they are easy count, easy score,
            // hard count and hard score, for Select, Fill, Judge, Jianda and Answer. Fill comes
            // before Judge here, unlike the 0 to 4 numbering in the switches. An entry that is not
            // a number becomes an empty string, leaving text like "SelectEasy=," that the database
            // rejects. That exception is not caught here.
            string str = "update HardQuotiety set SelectEasy=" + ToSqlNumber(Ar[0]) + ",";
            str += "SelectEasyScore=" + ToSqlNumber(Ar[1]) + ",SelectHard=" + ToSqlNumber(Ar[2]) + ",SelectHardScore=" + ToSqlNumber(Ar[3]) + ",";
            str += "FillEasy=" + ToSqlNumber(Ar[4]) + ",FillEasyScore=" + ToSqlNumber(Ar[5]) + ",FillHard=" + ToSqlNumber(Ar[6]) + ",FillHardScore=" + ToSqlNumber(Ar[7]) + ",";
            str += "JudgeEasy=" + ToSqlNumber(Ar[8]) + ",JudgeEasyScore=" + ToSqlNumber(Ar[9]) + ",JudgeHard=" + ToSqlNumber(Ar[10]) + ",JudgeHardScore=" + ToSqlNumber(Ar[11]) + ",";
            str += "JiandaEasy=" + ToSqlNumber(Ar[12]) + ",JiandaEasyScore=" + ToSqlNumber(Ar[13]) + ",JiandaHard=" + ToSqlNumber(Ar[14]) + ",JiandaHardScore=" + ToSqlNumber(Ar[15]) + ",";
            str += "AnswerEasy=" + ToSqlNumber(Ar[16]) + ",AnswerEasyScore=" + ToSqlNumber(Ar[17]) + ",AnswerHard=" + ToSqlNumber(Ar[18]) + ",AnswerHardScore=" + ToSqlNumber(Ar[19]) + ",";
            // Single quotes in TeacherID are doubled so the value stays one string literal. A null
            // TeacherID throws at Trim.
            str += "OperateTeacherID='"+TeacherID.Trim().Replace("'", "''")+"'";
            str += " where SubjectID='" + SubjectID + "' ";
           // Success requires exactly one updated row. A subject with no HardQuotiety row, or with
           // several, therefore returns false.
           if (1==SqlHelper.ExecuteSql(str))
               return true;
           return false;
        }
        /// <summary>
        /// 把数值转换为可直接写入SQL的文本，非数值返回空串
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string ToSqlNumber(object value)
        {
            decimal number;
            // Parsing uses the invariant culture and NumberStyles.Number, so "1,234.5" becomes
            // 1234.5 and is written back as "1234.5" without grouping. Null input and unparsable
            // text both fall through to the empty string.
            if (value != null && decimal.TryParse(value.ToString(), NumberStyles.Number, CultureInfo.InvariantCulture, out number))
                return number.ToString(CultureInfo.InvariantCulture);
            return "";
        }
        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="TeacherID"></param>
        /// <param name="Pwd"></param>
        /// <returns></returns>
        public bool reset_Pwd(string TeacherID, string Pwd)
        {
            int rowsAffected = 0;
            SqlParameter[] pm = new SqlParameter[] {
            new SqlParameter("@TeacherID",SqlDbType.VarChar,20),
            new SqlParameter("@Pwd",SqlDbType.VarChar,20)
            };
            pm[0].Value = TeacherID;
            pm[1].Value = Pwd;
            try
            {
                // A caught exception and any return other than 1 both produce false.
                if (1 == SqlHelper.RunProcedure("Teacher_Reset_Pwd", pm, out rowsAffected))
                {
                    return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 得到要批改的试题
        /// </summary>
        /// <param name="SubjectID"></param>
        /// <param name="TopicType"></param>
        /// <returns></returns>
        public DataSet get_Data_ForSetScore(int SubjectID, int TopicType)
        {
            SqlParameter[] pm = new SqlParameter[] { 
            new SqlParameter("@SubjectID",SqlDbType.Int),
            new SqlParameter("@TopicType",SqlDbType.Int)};
            pm[0].Value = SubjectID;
            pm[1].Value = TopicType;
            return SqlHelper.RunProcedure("Teacher_Get_ForSetScore", pm, "dd");

        }
        /// <summary>
        /// 得到审查试题
        /// </summary>
        /// <param name="SubjectID"></param>
        /// <param name="TopicType"></param>
        /// <returns></returns>
        public DataSet get_Data_ForCheckScore(int SubjectID, int TopicType)
        {
            SqlParameter[] pm = new SqlParameter[] { 
            new SqlParameter("@SubjectID",SqlDbType.Int),
            new SqlParameter("@TopicType",SqlDbType.Int)};
            pm[0].Value = SubjectID;
            pm[1].Value = TopicType;
            return SqlHelper.RunProcedure("Teacher_Get_ForCheckScore", pm, "dd");

        }
        /// <summary>
        /// 批改话题
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="GetScore"></param>
        /// <returns></returns>
        public bool set_Score_ForTopic(int ID, int GetScore,int Type)
        {
            int rowsAffected = 0;
            SqlParameter[] pm = new SqlParameter[] { 
          new SqlParameter("@ID",SqlDbType.Int),
          new SqlParameter("@GetScore",SqlDbType.Int),
          new SqlParameter("@Type",SqlDbType.Int)
            };
            pm[0].Value = ID;
            pm[1].Value = GetScore;
            pm[2].Value = Type;
            // Exactly one affected row means success. Unlike reset_Pwd, exceptions are not caught
            // and reach the caller.
            if (1 == SqlHelper.RunProcedure("Teacher_Set_ScoreForTopic", pm, out rowsAffected))
                return true;

            return false;
        }
        /// <summary>
        /// 批改同时确认
        /// </summary>
        /// <param name="Ar"></param>
        /// <param name="TableName"></param>
        /// <returns></returns>
        public bool confirm_SetScore_More(System.Collections.ArrayList Ar,string TableName)
        {
            int Uc = 0;
            for (int i = 0; i < Ar.Count; i++)
            {
                try
                {
                    // The table name goes through QuoteTableName and each ID through
                    // Convert.ToInt32, and IsMakeSure is always set to 2. Each update adds its row
                    // count and each exception subtracts one. The method returns true only when
                    // the total equals Ar.Count, which also holds for an empty list.
                    string sql = "update "+QuoteTableName(TableName)+" set IsMakeSure=" + 2 + " where ID=" + Convert.ToInt32(Ar[i]) + "";
                    Uc += SqlHelper.ExecuteSql(sql);
                }
                catch
                {
                    Uc--;
                }
            }
            if (Uc == Ar.Count)
                return true;
            return false;
        }
        /// <summary>
        /// 把表名转换为带方括号的标识符
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static string QuoteTableName(string name)
        {
            // Each dot-separated part is bracketed with any ] doubled, so "dbo.Topic]X" becomes
            // "[dbo].[Topic]]X]". Trim applies to the whole name, not to each part, and a null
            // name throws at Trim.
            string[] parts = name.Trim().Split('.');
            for (int i = 0; i < parts.Length; i++)
                parts[i] = "[" + parts[i].Replace("]", "]]") + "]";
            return string.Join(".", parts);
        }
        /// <summary>
        /// 返回多个话题
        /// </summary>
        /// <param name="Ar"></param>
        /// <param name="Type"></param>
        /// <returns></returns>
        public bool return_SetScore_More(System.Collections.ArrayList Ar,int Type)
        {
            int Uc = 0, rowsAffected = 0;
            for (int i = 0; i < Ar.Count; i++)
            {
                try
                {
                    rowsAffected = 0;

                    SqlParameter[] pm = new SqlParameter[] { 
                 new SqlParameter("@ID",SqlDbType.VarChar),
                 new SqlParameter("@Type",SqlDbType.Int)
                     };
                    // The cast unboxes, so each element must be a boxed int. A string or long
                    // element throws InvalidCastException, which the catch counts as a failure.
                    pm[0].Value = (int)Ar[i];
                    pm[1].Value = Type;
                    Uc += SqlHelper.RunProcedure("Teacher_return_SetScore", pm, out rowsAffected);
                }
                catch
                {
                    Uc--;
                }
            }
            // The comparison is >= rather than ==, so a surplus from one call can offset a failure
            // in another. For example, returns of 2, 2 and -1 give 3 for three IDs, and the method
            // returns true.
            if (Uc >= Ar.Count)
                return true;
            return false;
        }
        /// <summary>
        /// 根据ID和Type得到内容
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="TypeID"></param>
        /// <returns></returns>
        public Components.Model.Mselect get_Info_ByID(int ID, int TypeID)
        {
            string type = "";
            // A TypeID outside 0 to 4 leaves the table name empty, and the query then fails when
            // executed.
            switch (TypeID)
            {
                case 0:
                    type = "TopicSelect";
                    break;
                case 1:
                    type = "TopicJudge";
                    break;
                case 2:
                    type = "TopicFill";
                    break;
                case 3:
                    type = "TopicJianda";
                    break;
                case 4:
                    type = "TopicAnswer";
                    break;
            }
            string strsql = "select*from " + type.Trim() + " where ID=" + ID + "";
            SqlDataReader sR;
            Components.Model.Mselect Ms = new Components.Model.Mselect();
            sR = SqlHelper.ExecuteReader(strsql);
            // The loop means that the last matching row wins. With no match, the returned Mselect
            // keeps its default Texts and Keys and is never null. A NULL in either column makes
            // GetString throw.
            while (sR.Read())
            {
                Ms.Texts = sR.GetString(sR.GetOrdinal("Texts"));
                Ms.Keys = sR.GetString(sR.GetOrdinal("Keys"));

            }
            sR.Close();
            return Ms;
        }
        /// <summary>
        /// 更新话题
        /// </summary>
        /// <param name="Ms"></param>
        /// <param name="TypeID"></param>
        /// <returns></returns>
        public bool Updata_Topic(Components.Model.Mselect Ms, int TypeID)
        {
            int rowsAffected = 0;
            SqlParameter[] pm = new SqlParameter[] { 
             new SqlParameter("@ID",SqlDbType.Int),
             new SqlParameter("@Texts",SqlDbType.VarChar,2000),
             new SqlParameter("@Keys",SqlDbType.VarChar,500),
             new SqlParameter("@DifficultLevel",SqlDbType.Int),
             new SqlParameter("@TypeID",SqlDbType.Int)
            };
            pm[0].Value = Ms.ID;
            pm[1].Value = Ms.Texts;
            pm[2].Value = Ms.Keys;
            pm[3].Value = Ms.DifficultLevel;
            // TypeID is passed to the procedure as a parameter instead of being mapped to a table
            // through a switch as in get_Info_ByID.
            pm[4].Value = TypeID;
            if (1 == SqlHelper.RunProcedure("Teacher_Update_Topic", pm, out rowsAffected))
                return true;

            return false;
        }

    }
}
