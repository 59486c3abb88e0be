/*
 * Loads the schools for a selection list by reading one stored procedure row by row into Mschool
 * objects. A placeholder entry with SchoolID 0 always comes first. The list is therefore never
 * empty and holds one item more than the procedure returns, so three schools give four entries.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.Collections.Generic;

using SQLDAL;
using Components.Model;
namespace SQLDAL.Admin
{
    public class School
    {
        public School()
        {
        }
        /// <summary>
        /// 返回学院的ID和Name
        /// </summary>
        /// <returns></returns>
        public IList<Components.Model.Mschool> get_schoolInfo()
        {
            IList<Components.Model.Mschool> ListMschool = new List<Components.Model.Mschool>();
            SqlParameter[] parameters = {};
            using SqlDataReader result = SqlHelper.RunProcedure("GET_School_Info", parameters);
            // The placeholder is added before the read loop, so index 0 holds it whatever the
            // query returns.
            Components.Model.Mschool ms0 = new Components.Model.Mschool();
            ms0.SchoolID = 0;
            ms0.SchoolName = "--请选择学院---";
            ListMschool.Add(ms0);
            while (result.Read())
            {
                Components.Model.Mschool School = new Components.Model.Mschool();
                School.SchoolID = result.GetInt32(result.GetOrdinal("ID"));
                School.SchoolName = result.GetString(result.GetOrdinal("Name"));
                ListMschool.Add(School);
            }
            result.Close();
            return ListMschool;

        }
    }

}
