/*
 * Writes student exam data through one shared SQLDAL.Uptada object: single answers, the login IP,
 * a question to staff, and a submit-all call. Each returns the data layer's boolean. The class
 * holds no state, so the caller decides whether Up_Answer calls come before Up_All_Answer.
 */
using Components.Model;
namespace BLL
{
    /// <summary>
    /// Uptada 的摘要说明
    /// </summary>
    public class Uptada
    {
        /// <summary>
        /// UPtada.dal对象
        /// </summary>
        private static readonly SQLDAL.Uptada dal = new SQLDAL.Uptada();
        public Uptada()
        {
        }
        /// <summary>
        /// 上交学生答案
        /// </summary>
        /// <param name="tp"></param>
        /// <returns></returns>
        public bool Up_Answer(MTopic tp, string ProcName)
        {
            // ProcName from the caller decides which procedure stores the answer held in tp.
            return dal.Up_Answer(tp, ProcName);
        }
        /// <summary>
        /// 插入学生登录IP
        /// </summary>
        /// <param name="StudentID"></param>
        /// <param name="IP"></param>
        /// <returns></returns>
        public bool Insert_IP(string StudentID, string IP)
        {
            // Writes the StudentID and IP pair that Validate.IsValueReLogin later takes as its two
            // arguments.
            return dal.Insert_IP(StudentID, IP);
        }
        /// <summary>
        /// 学生留言
        /// </summary>
        /// <param name="StudentID"></param>
        /// <param name="SubjectID"></param>
        /// <param name="Q"></param>
        /// <returns></returns>
        public bool Up_Question(string StudentID, int SubjectID, string Q)
        {
            // Q is passed as given, with no length or empty check here.
            return dal.Up_Question(StudentID, SubjectID, Q);
        }
        /// <summary>
        /// 使用
        /// </summary>
        /// <param name="StudentID"></param>
        /// <param name="SubjectID"></param>
        /// <returns></returns>
        public bool Up_All_Answer(string StudentID, int SubjectID)
        {
            // Works on all of one student's answers for SubjectID in a single call, unlike
            // Up_Answer, which takes one MTopic.
            return dal.Up_All_Answer(StudentID, SubjectID);
        }
    }

}
