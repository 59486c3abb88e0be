/*
 * Lists subjects as typed MSubject objects in three ways: for everyone, for one teacher, and for
 * the admin pages. Each goes through one shared SQLDAL.Subject object. The DataObject attribute
 * marks the class for design-time data-source binding.
 */
using Components.Model;
using System.Collections.Generic;
using System.ComponentModel;
namespace BLL
{
    /// <summary>
    ///  bll
    /// </summary>
    [DataObject]
    public class Subject
    {
        private static readonly SQLDAL.Subject dal = new SQLDAL.Subject();
        public Subject()
        {
        }
        /// <summary>
        /// 取出所有科目的信息
        /// </summary>
        /// <returns></returns>
        public IList<MSubject> GetSubjectInfo()
        {
            return dal.GetSubjectInfo();
        }
        /// <summary>
        /// 根据教师登陆号取出相应科目
        /// </summary>
        /// <param name="TeacherID"></param>
        /// <returns></returns>
        public IList<MSubject> GetSubjectForTeacher(string TeacherID)
        {
            // Filters by teacher login ID. What an unknown ID returns is left to the data layer.
            return dal.GetSubjectForTeacher(TeacherID);
        }
        /// <summary>
        /// 后台管理时科目列表
        /// </summary>
        /// <returns></returns>
        public IList<MSubject> admin_getSubjectInfo()
        {
            return dal.admin_getSubjectInfo();
        }
    }

}
