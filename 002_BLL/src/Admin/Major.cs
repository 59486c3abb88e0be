/*
 * Reads and adds majors through one shared SQLDAL.Admin.Major object. Get_InfoBySchoolID takes a
 * school ID and Class.Get_ClassInfoByID takes a major ID, so lookups go from school to major to
 * class.
 */
using System.Data;
using Components.Model;
namespace BLL.Admin
{
    /// <summary>
    /// Major 的摘要说明
    /// </summary>
    public class Major
    {
        private static readonly SQLDAL.Admin.Major dal = new SQLDAL.Admin.Major();
        public Major()
        {
        }
        /// <summary>
        /// 根据学校编号获取学校的相关专业信息
        /// </summary>
        /// <param name="SchoolID"></param>
        /// <returns></returns>
        public DataSet Get_InfoBySchoolID(int SchoolID)
        {
            return dal.Get_InfoBySchoolID(SchoolID);
        }
        /// <summary>
        /// 增加专业
        /// </summary>
        /// <param name="mt"></param>
        /// <returns></returns>
        public bool Add_Major(Mmajor mt)
        {
            return dal.Add_Major(mt);
        }

    }
}
