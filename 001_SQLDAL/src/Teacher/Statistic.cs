/*
 * Runs the Teacher_Deal_Lest stored procedure for one subject and returns true when the call
 * returns a positive count. Zero or a negative count gives false, and exceptions reach the caller.
 */
using System.Data;
using System.Data.SqlClient;

namespace SQLDAL.Teacher
{
    public class Statistic
    {
        public Statistic()
        { }
        public bool Teacher_Deal_Lest(int SubjectID)
        {
            int rowsAffected = 0;
            SqlParameter[] pm = new SqlParameter[] { 
            new SqlParameter("@SubjectID",SqlDbType.Int)
            };
            pm[0].Value = SubjectID;

            if (SqlHelper.RunProcedure("Teacher_Deal_Lest", pm, out rowsAffected) > 0)
                return true;

            return false;
        }
    }
}
