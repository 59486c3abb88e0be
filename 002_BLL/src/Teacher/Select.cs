/*
 * Creates, deletes, lists and updates choice questions as Mselect objects, each call passed to one
 * public, shared SQLDAL.Teacher.Select object. Unlike FillJiandaAnswer, these methods take no
 * type, table or procedure name.
 */
using System.Data;
using Components.Model;
namespace BLL.Teacher
{
    /// <summary>
    /// Select 的摘要说明
    /// </summary>
    public class Select
    {
        public static readonly SQLDAL.Teacher.Select dal = new SQLDAL.Teacher.Select();
        public Select()
        {
        }
        /// <summary>
        /// 新建一个选择题
        /// </summary>
        /// <param name="sel"></param>
        /// <returns></returns>
        public bool Add_One_Select(Mselect sel, string TeacherID)
        {
            // Records TeacherID with the new question, but Update_Select takes no teacher ID.
            return dal.Add_One_Select(sel, TeacherID);
        }
        /// <summary>
        /// 删除一个选择题
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool Del_One_Select(int ID)
        {
            // Deletes by ID alone, with no teacher or subject check here.
            return dal.Del_One_Select(ID);
        }
        /// <summary>
        /// 根据科目获取相应的数据
        /// </summary>
        /// <param name="SubjectID"></param>
        /// <returns></returns>
        public DataSet Get_InfoBy_SubjectID(int SubjectID)
        {
            // Lists by SubjectID alone and returns a DataSet, while the other methods work on
            // single Mselect objects.
            return dal.Get_InfoBy_SubjectID(SubjectID);
        }
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="sel"></param>
        /// <returns></returns>
        public bool Update_Select(Mselect sel)
        {
            return dal.Update_Select(sel);
        }
    }
}
