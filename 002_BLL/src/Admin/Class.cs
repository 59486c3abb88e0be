/*
 * Serves class records by passing every call to one shared SQLDAL.Admin.Class object. It adds no
 * checks or conversions, so results and failures come straight from the data layer.
 */
using System.Data;
using Components.Model;
namespace BLL.Admin
{
    /// <summary>
    /// Class 的摘要说明
    /// </summary>
    public class Class
    {
        /// <summary>
        /// The field is static, so every Class instance uses this same data-layer object.
        /// </summary>
        private static readonly SQLDAL.Admin.Class dal = new SQLDAL.Admin.Class();
        public Class()
        {
        }
        /// <summary>
        /// 根据专业ID取得班级信息
        /// </summary>
        /// <param name="MajorID"></param>
        /// <returns></returns>
        public DataSet Get_ClassInfoByID(int MajorID)
        {
            return dal.Get_ClassInfoByID(MajorID);
        }
        /// <summary>
        /// 增加班级
        /// </summary>
        /// <param name="mc"></param>
        /// <returns></returns>
        public bool Add_Class(Mclass mc)
        {
            return dal.Add_Class(mc);
        }

    }

}
