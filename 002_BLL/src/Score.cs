/*
 * Reads one student's score for one subject as a single ScoreModel, taken straight from the
 * public, shared SQLDAL.Score object. The DataObject attribute marks the class for design-time
 * data-source binding.
 */
using Components.Model;
using System.ComponentModel;
namespace BLL
{
    /// <summary>
    /// 对成绩进行的一些操作
    ///  bll
    /// </summary>
    [DataObject]
    public class Score
    {
        /// <summary>
        /// 对象实体 成绩
        /// </summary>
        public static readonly SQLDAL.Score dal = new SQLDAL.Score();
        public Score()
        {
        }
        /// <summary>
        /// 返回Model的，类型ScoreModel
        /// </summary>
        /// <param name="StudentID"></param>
        /// <param name="SubjectID"></param>
        /// <returns></returns>
        public ScoreModel GetScoreByID(string StudentID, int SubjectID)
        {
            return dal.GetScoreByID(StudentID, SubjectID);
        }
    }
}
