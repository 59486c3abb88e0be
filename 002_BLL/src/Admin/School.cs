/*
 * Lists schools as typed Mschool objects rather than as a DataSet. The DataObject attribute marks
 * the class for design-time data-source tools such as ObjectDataSource.
 */
using Components.Model;
using System.Collections.Generic;
using System.ComponentModel;
namespace BLL.Admin
{
    /// <summary>
    ///  bll
    /// </summary>
    [DataObject]
    public class School
    {
        /// <summary>
        /// 对象实体DAL
        /// </summary>
        private static readonly SQLDAL.Admin.School dal = new SQLDAL.Admin.School();
        /// <summary>
        /// 学校对象,构造函数
        /// </summary>
        public School()
        {
        }

        /// <summary>
        /// 此接口直接获取ILIst<类型>
        /// </summary>
        /// <returns></returns>
        public IList<Mschool> get_schoolInfo()
        {
            return dal.get_schoolInfo();
        }
    }
}
