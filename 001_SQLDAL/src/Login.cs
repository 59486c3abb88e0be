/*
 * Checks teacher and system administrator credentials. Each method passes an ID and a password to
 * a stored procedure and treats a return of exactly 1 as a match. Both build the same pair of
 * VarChar(20) parameters and differ only in the procedure and the ID parameter name. Neither
 * method catches exceptions, so database errors reach the caller.
 */
using System.Data;
using System.Data.SqlClient;

namespace SQLDAL
{
    /*********教师*****系管理员*******系统管理员*登陆用*********/
    public class Login
    {
        public Login()
        { }
        /// <summary>
        /// 教师登录
        /// </summary>
        /// <returns></returns>
        public bool TeacherLogin(string Name, string pwd)
        {

            int rowsAffected = 0;
            //调用存储过程
            SqlParameter[] parameters ={ 
                                       new SqlParameter("@TeacherID",SqlDbType.VarChar,20),
                                       new SqlParameter("@Pwd ",SqlDbType.VarChar,20)
                                       };
            parameters[0].Value = Name;
            parameters[1].Value = pwd;
            // Login succeeds only when RunProcedure returns 1. rowsAffected is filled but never
            // read.
            if (1 == SqlHelper.RunProcedure("Teacher_Login", parameters, out rowsAffected))
                return true;
            else
                return false;
        }

        /// <summary>
        /// 系统管理员登录
        /// </summary>
        /// <returns></returns>
        public bool AdminLogin(string Name, string pwd)
        {

            int rowsAffected = 0;
            SqlParameter[] parameters ={ 
                                       new SqlParameter("@AdminID",SqlDbType.VarChar,20),
                                       new SqlParameter("@Pwd ",SqlDbType.VarChar,20)
                                       };
            parameters[0].Value = Name;
            parameters[1].Value = pwd;
            // Same rule as TeacherLogin, using the Admin_Login procedure.
            if (1 == SqlHelper.RunProcedure("Admin_Login", parameters, out rowsAffected))
                return true;
            else
                return false;

        }


    }
}
