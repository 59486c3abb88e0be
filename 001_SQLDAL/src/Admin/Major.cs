/*
 * Data access for majors: Get_InfoBySchoolID runs a stored procedure with the school ID and
 * returns its results as a DataSet. Add_Major passes a major's name and school ID to a second
 * procedure. Both methods build a SqlParameter array in declaration order and then set each Value
 * by index, so the index positions must match the order of the array.
 */
using System.Data;
using System.Data.SqlClient;

namespace SQLDAL.Admin
{
    public class Major
    {
        public Major()
        { }
        /// <summary>
        /// 根据学院ID得到所有的专业名称
        /// </summary>
        /// <param name="SchoolID"></param>
        /// <returns></returns>
        public DataSet Get_InfoBySchoolID(int SchoolID)
        {
            SqlParameter[] pm = new SqlParameter[] { 
            new SqlParameter("@SchoolID",SqlDbType.Int)
            };
            pm[0].Value = SchoolID;
            return SqlHelper.RunProcedure("Admin_Get_MajorInfo", pm, "ds");
        }
        /// <summary>
        /// 增加专业
        /// </summary>
        /// <param name="mt"></param>
        /// <returns></returns>
        public bool Add_Major(Components.Model.Mmajor mt)
        {
            int rowsAffected = 0;
            SqlParameter[] pm = new SqlParameter[]{
            new SqlParameter("@MajorName",SqlDbType.VarChar,50),
            new SqlParameter("@SchoolID",SqlDbType.Int)
            };
            pm[0].Value=mt.Name;
            pm[1].Value=mt.SchoolID;
            // Success means the call returned exactly 1, so 0 or any count above 1 gives false.
            // Exceptions are not caught here and reach the caller.
            if (1 == SqlHelper.RunProcedure("Admin_Add_Major", pm, out rowsAffected))
                return true;
            return false;
        }
    }
}
