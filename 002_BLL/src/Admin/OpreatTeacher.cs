/*
 * Adds, deletes and lists teacher accounts through one shared SQLDAL.Admin.OpreatTeacher object,
 * and returns the data layer's result unchanged.
 */
using System.Data;
using Components.Model;

namespace BLL.Admin
{
    /// <summary>
    /// OpreatTeacher 的摘要说明
    /// </summary>
    public class OpreatTeacher
    {
        private static readonly SQLDAL.Admin.OpreatTeacher dal = new SQLDAL.Admin.OpreatTeacher();
        public OpreatTeacher()
        {
        }
        /// <summary>
        /// 增加教师
        /// </summary>
        /// <param name="TeacherID"></param>
        /// <param name="Pwd"></param>
        /// <param name="Name"></param>
        /// <param name="SubjectName"></param>
        /// <returns></returns>
        public bool Add_Teacher(string TeacherID, string Pwd, string Name, string SubjectName)
        {
            // The teacher is tied to a subject by SubjectName, not by a subject ID. All four
            // strings are passed as given, with no null or empty checks.
            return dal.Add_Teacher(TeacherID, Pwd, Name, SubjectName);
        }
        /// <summary>
        /// 删除教师
        /// </summary>
        /// <param name="TeacherID"></param>
        /// <returns></returns>
        public bool Del_Teacher(string TeacherID)
        {
            // This path is separate from Delete.Delete_Teacher, which goes to SQLDAL.Admin.Delete;
            // the two removal paths share no code here.
            return dal.Del_Teacher(TeacherID);
        }
        /// <summary>
        /// 取得教师信息
        /// </summary>
        /// <returns></returns>
        public DataSet Get_Teacher_Info()
        {
            return dal.Get_Teacher_Info();
        }
    }

}
