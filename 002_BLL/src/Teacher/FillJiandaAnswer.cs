/*
 * Adds, deletes and lists questions through one public, shared SQLDAL.Teacher.FillJiandaAnswer
 * object. A TypeId, ProcName or TableName supplied by the caller selects which kind of question is
 * touched.
 */
using System.Data;
using Components.Model;
namespace BLL.Teacher
{
    /// <summary>
    /// FillJiandaAnswer 的摘要说明
    /// </summary>
    public class FillJiandaAnswer
    {
        public static readonly SQLDAL.Teacher.FillJiandaAnswer dal = new SQLDAL.Teacher.FillJiandaAnswer();
        public FillJiandaAnswer()
        {
        }
        public bool Add_One_Topic(Mselect sel, string TeacherID, int TypeId)
        {
            return dal.Add_One_Topic(sel, TeacherID, TypeId);
        }
        /// <summary>
        /// Deletes by ID alone; ProcName is passed straight on and not checked.
        /// </summary>
        public bool Del_One_Topic(int ID, string ProcName)
        {
            return dal.Del_One_Topic(ID, ProcName);
        }
        /// <summary>
        /// TableName is passed straight to the data layer.
        /// </summary>
        public DataSet Get_InfoBy_SubjectID(int SubjectID, string TableName)
        {
            return dal.Get_InfoBy_SubjectID(SubjectID, TableName);
        }
    }
}
