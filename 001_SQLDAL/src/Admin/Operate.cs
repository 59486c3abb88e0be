/*
 * Administrator data access. Operate switches two flags on the Contrals table (exam availability
 * and new registration) and resets student passwords, one at a time or all at once, through stored
 * procedures. Class reads the classes of a major and adds a class to one. Neither class holds any
 * fields, so the methods share no state and can be called in any order. Each method turns the
 * count that SqlHelper returns into a bool: it compares that count with 1, or with 0 for the bulk
 * password reset.
 */
using System.Data;
using System.Data.SqlClient;
using Components.Model;

namespace SQLDAL.Admin
{
    public class Operate
    {
        public Operate()
        { }

        /// <summary>
        /// 开启考试系统 
        /// </summary>
        /// <returns>true false</returns>
        public bool Open_ExamSystem()
        {
            // The update has no WHERE clause, so it writes every row of Contrals. It reports true
            // only when exactly one row changed, so an empty table or a table with two rows gives
            // false.
            string sql = "Update Contrals set IsAvailable=" + 1 + "";
            if (1 == SqlHelper.ExecuteSql(sql))
                return true;
            else
                return false;
        }

        /// <summary>
        /// 关闭考试系统
        /// </summary>
        /// <returns>true false</returns>
        public bool Close_ExamSystem()
        {
            // Same as Open_ExamSystem but writes 0, with the same exactly-one-row rule for true.
            string sql = "Update Contrals set IsAvailable=" + 0 + "";
            if (1 == SqlHelper.ExecuteSql(sql))
                return true;
            else
                return false;
        }

        /// <summary>
        /// 重置学生密码
        /// </summary>
        /// <param name="StudentID"></param>
        /// <param name="Pwd"></param>
        /// <returns></returns>
        public bool Reset_pwd(string StudentID, string Pwd)
        {
            int rowsAffected = 0;
            // Both values are sent as VarChar with size 20.
            SqlParameter[] parameters = {
					new SqlParameter("@StudentID", SqlDbType.VarChar,20),
                    new SqlParameter("@Pwd",SqlDbType.VarChar,20)};
            parameters[0].Value = StudentID;
            parameters[1].Value = Pwd;
            try
            {

                // The value compared is what RunProcedure returns, not rowsAffected, and only a
                // return of exactly 1 counts as success.
                if (1 == SqlHelper.RunProcedure("Admin_Reset_Stu_pwd", parameters, out  rowsAffected))
                {
                    return true;
                }
                else
                    return false;
            }
            catch
            {
                // Any exception from the call becomes false, so the caller cannot tell a database
                // error from a student that matched nothing.
                return false;
            }
        }

        /// <summary>
        /// 批量修改密码
        /// </summary>
        /// <param name="pwd"></param>
        /// <returns></returns>
        public bool Reset_All_Pwd(string pwd)
        {
            int rowsAffected = 0;
            SqlParameter[] parameters = {
                                            new SqlParameter("@Pwd",SqlDbType.VarChar,20)};
            parameters[0].Value = pwd;
            try
            {
                // Unlike the single reset, any positive count counts as success, because one call
                // can touch many students. A count of 0 gives false.
                if (0 < SqlHelper.RunProcedure("Admin_Reset_Stu_All_pwd", parameters, out  rowsAffected))
                {
                    return true;
                }
                else
                    return false;

            }
            catch
            {
                return false;
            }


        }

        /// <summary>
        /// 开启新注册
        /// </summary>
        /// <returns></returns>
        public bool Open_Reg()
        {
            // Same pattern on the IsValueReg column. Validate.IsValueReg reads this flag back.
            string sql = "Update Contrals set IsValueReg=" + 1 + "";
            if (1 == SqlHelper.ExecuteSql(sql))
                return true;
            else
                return false;
        }

        /// <summary>
        /// 关闭新注册
        /// </summary>
        /// <returns></returns>
        public bool Close_Reg()
        {
            string sql = "Update Contrals set IsValueReg=" + 0 + "";
            if (1 == SqlHelper.ExecuteSql(sql))
                return true;
            else
                return false;
        }

    }

    public class Class
    {
        public Class()
        {
        }

        /// <summary>
        /// 根据专业ID取得班级班息
        /// </summary>
        /// <param name="MajorID"></param>
        /// <returns></returns>
        public DataSet Get_ClassInfoByID(int MajorID)
        {
            SqlParameter[] para = {
									  new SqlParameter("@MajorID",SqlDbType.Int)
								  };
            para[0].Value = MajorID;
            // "ds" is passed as the name argument of the DataSet overload. The MajorID is sent as
            // an Int.
            return SqlHelper.RunProcedure("Admin_Get_ClassInfo", para, "ds");

        }

        /// <summary>
        /// 添加班级
        /// </summary>
        /// <param name="mc"></param>
        /// <returns></returns>
        public bool Add_Class(Mclass mc)
        {
            int rowsAffected = 0;
            SqlParameter[] para = 
                                  {
									  new SqlParameter("@ClassName",SqlDbType.VarChar,50),
                                      new SqlParameter("@MajorID",SqlDbType.Int)
                                  };
            // The fields are read straight from mc with no null check, so a null mc throws here
            // before the procedure runs.
            para[0].Value = mc.Name;
            para[1].Value = mc.MajorID;
            if (1 == SqlHelper.RunProcedure("Admin_Add_Class", para, out rowsAffected))
                return true;
            else
                return false;
        }


    }
}
