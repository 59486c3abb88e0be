/*
 * Holds checks used around an exam: whether a student already holds a topic for a subject, whether
 * the exam system is open, and whether a student's login conflicts with an existing one by IP. It
 * also checks whether new registration is open and fetches the latest admin messages. The
 * procedure-based checks return true only when the procedure call returns exactly 1. The
 * registration check reads the flag that Operate.Open_Reg and Operate.Close_Reg write.
 */
using System.Data;
using System.Data.SqlClient;

namespace SQLDAL
{
    /*************各种有效性判断*********************/
    public class Validate
    {
        public Validate()
        { }

        #region  判断学生是否已经抽到科目
        /// <summary>
        /// 判断学生是否已经抽到科目
        /// </summary>
        /// <param name="StudentID"></param>
        /// <param name="SubjectID"></param>
        /// <returns></returns>
        public bool Is_HavedTopic(string StudentID,int SubjectID)
        {
            int rowsAffected = 0;
            SqlParameter[] parameters ={ 
                                       new SqlParameter("@StudentID",SqlDbType.VarChar,20),
                                       new SqlParameter("@SubjectID",SqlDbType.Int)
                                       
                                       };
            parameters[0].Value = StudentID;
            parameters[1].Value = SubjectID;
            // True only when RunProcedure returns 1. The procedure decides what a match means.
            if(1 == SqlHelper.RunProcedure("Is_HaveoutTopic",parameters,out rowsAffected))
                return true;
            else
                return false;
        }
        #endregion

        #region 判断考试系统是否开启
        /// <summary>
        /// 判断考试系统是否开启
        /// </summary>
        /// <returns></returns>
        public bool IsValueExam()
        { 
            int rowsAffected=0;
            SqlParameter[] parameters ={ 
                                       new SqlParameter("@SubjectID",SqlDbType.Int)
                                       };           
            // The method takes no argument, so the procedure always receives SubjectID 1.
            parameters[0].Value = 1;
            if(1 == SqlHelper.RunProcedure("IsValueExam",parameters,out rowsAffected))
                return true;
            else
                return false;          
        }
        #endregion

        #region 判断是否已经占有科目or在同一台机重复登陆
        /// <summary>
        /// 判断是否已经占有科目or在同一台机重复登陆
        /// </summary>
        /// <param name="StudentID"></param>
        /// <param name="IP"></param>
        /// <returns></returns>
        public bool IsValueReLogin(string StudentID,string IP)
        {
            int rowsAffected=0;
            SqlParameter[] parameters ={ 
                                       new SqlParameter("@StudentID",SqlDbType.VarChar,20),
                                       new SqlParameter("@IP",SqlDbType.VarChar,30)};
            parameters[0].Value = StudentID;
            parameters[1].Value = IP;
            // Same exactly-1 rule. The IP is sent as VarChar(30) alongside the student ID.
            if(1 == SqlHelper.RunProcedure("IsValueReLogin",parameters,out rowsAffected))
                return true;
            else
                return false;   
        }
        #endregion

        #region 判断新注册是否关闭
        /// <summary>
        /// 判断新注册是否关闭
        /// </summary>
        /// <returns></returns>
        public bool IsValueReg()
        {
            // Looks for any Contrals row whose IsValueReg is 1. A non-null result, as after
            // Operate.Open_Reg, returns true. After Close_Reg no row matches, GetSingle's result
            // is compared with null, and the method returns false.
            string sql = "Select IsValueReg from Contrals where IsValueReg=" + 1 + "" ;
            if (SqlHelper.GetSingle(sql) != null)
                return true;
            else
                return false;

        }
        #endregion

        #region admin消息
        /// <summary>
        /// admin消息
        /// </summary>
        /// <returns></returns>
        public DataSet Admin_msg()
        {
            // Returns the ten Question rows with the highest ID among those whose Stacts is 1,
            // highest ID first.
            return SqlHelper.Query("select top 10 *from Question where Stacts=" + 1 + " order by ID desc");

        }
        #endregion
    }
}
