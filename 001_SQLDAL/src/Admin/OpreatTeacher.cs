/*
 * Manages teacher records on the admin side. Adding and removing a teacher each go through a
 * stored procedure, while listing reads the Teacher table with a fixed query. The add and delete
 * methods wrap the call in a catch-all. Any exception, such as a failed connection, therefore
 * comes back as false, the same result as zero rows affected.
 */
using System.Data;
using System.Data.SqlClient;

namespace SQLDAL.Admin
{
    public class OpreatTeacher
    {
        public OpreatTeacher()
        { }

        public bool Add_Teacher(string TeacherID, string Pwd, string Name,string SubjectName)
        {
            int rowsAffected = 0;
            SqlParameter[] pm = new SqlParameter[] { 
           new SqlParameter("@TeacherID",SqlDbType.VarChar,20),
           new SqlParameter("@Pwd",SqlDbType.VarChar,20),
           new SqlParameter("@Name",SqlDbType.VarChar,50),
            new SqlParameter("@SubjectName",SqlDbType.VarChar,150)
            };
            pm[0].Value = TeacherID;
            pm[1].Value = Pwd;
            pm[2].Value = Name;
            pm[3].Value = SubjectName;

            try
            {
                // Any positive return counts as success, unlike Major.Add_Major, which requires
                // exactly 1.
                if (SqlHelper.RunProcedure("Admin_Add_Teacher", pm, out rowsAffected) > 0)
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

        public bool Del_Teacher(string TeacherID)
        {
            int rowsAffected = 0;
            SqlParameter[] pm = new SqlParameter[] { 
            new SqlParameter("@TeacherID",SqlDbType.VarChar,20)
            };
            pm[0].Value = TeacherID;
            try
            {
                if (SqlHelper.RunProcedure("Admin_Del_Teacher", pm, out rowsAffected) > 0)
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
        /// 得到status=1的老师信息
        /// </summary>
        /// <returns></returns>
        public DataSet Get_Teacher_Info()
        {
            // The status filter is the constant 1, so the concatenation always yields the same
            // text and no caller input reaches it.
            string sql = "select*from Teacher where status=" + 1 + "";
            return SqlHelper.Query(sql);
        }
    }
}
