/*
 * Manages subjects on the admin side through one shared SQLDAL.Admin.Subject object. It adds
 * subjects, lists all of them or only the opened ones, and opens subjects for exams.
 */
using System.Data;
using Components.Model;
using System.Collections;

namespace BLL.Admin
{
    /// <summary>
    /// Subject 的摘要说明
    /// </summary>
    public class Subject
    {
        private static readonly SQLDAL.Admin.Subject dal = new SQLDAL.Admin.Subject();
        public Subject()
        {
        }
        /// <summary>
        /// 增加科目
        /// </summary>
        /// <param name="mt"></param>
        /// <returns></returns>
        public bool Add_Subject(MSubject mt)
        {
            return dal.Add_Subject(mt);
        }
        /// <summary>
        /// 获取科目信息
        /// </summary>
        /// <returns></returns>
        public DataSet Get_SubjectInfo()
        {
            return dal.Get_SubjectInfo();
        }
        /// <summary>
        /// 取得开设的科目
        /// </summary>
        /// <returns></returns>
        public DataSet get_Open_SubjectInfo()
        {
            // Calls a different data-layer method from Get_SubjectInfo, so the two lists can
            // differ even though neither takes any argument.
            return dal.get_Open_SubjectInfo();
        }
        /// <summary>
        /// 开设考试科目
        /// </summary>
        /// <param name="ar"></param>
        /// <returns></returns>
        public bool open_Exam_Subject(ArrayList ar)
        {
            // The ArrayList is handed over untouched, so its element type, duplicates and an empty
            // list are all handled in the data layer.
            return dal.open_Exam_Subject(ar);
        }
    }

}
