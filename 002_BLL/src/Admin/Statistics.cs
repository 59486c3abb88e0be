/*
 * Feeds the admin statistics pages with student lists, record counts and score summaries, each
 * call passed unchanged to one shared SQLDAL.Admin.Statistics object. The student queries take the
 * same six filter integers: SchoolID, MajorID, ClassID, Lschool, Lmajor and Lclass. A count from
 * Get_Info_TotalRecords matches the paged rows from Admin_Statistics_Student only when both calls
 * get identical values. Score data comes through two methods with matching arguments,
 * Get_Score_Statistics and Output_Score_Statistics.
 */
using System.Data;
using System.Collections;
using Components.Model;
using System.Collections.Generic;
namespace BLL.Admin
{
    /// <summary>
    /// Statistics 的摘要说明
    /// </summary>
    public class Statistics
    {
        private static readonly SQLDAL.Admin.Statistics dal = new SQLDAL.Admin.Statistics();
        public Statistics()
        {
        }
        /// <summary>
        /// This overload sends a SQL string built by the caller straight to the data layer and
        /// returns Student objects. Nothing here builds or inspects the string.
        /// </summary>
        public IList<Student> Admin_Statistics_Student(string Sqlstr)
        {
            return dal.Admin_Statistics_Student(Sqlstr);
        }
        /// <summary>
        /// 获取统计的记录总数
        /// </summary>
        /// <param name="SchoolID"></param>
        /// <param name="MajorID"></param>
        /// <param name="ClassID"></param>
        /// <param name="Lschool"></param>
        /// <param name="Lmajor"></param>
        /// <param name="Lclass"></param>
        /// <returns></returns>
        public int Get_Info_TotalRecords(int SchoolID, int MajorID, int ClassID, int Lschool, int Lmajor,
            int Lclass)
        {
            // Takes the same six filters as the paged Admin_Statistics_Student overload but no
            // page bounds, and returns a single int.
            return dal.Get_Info_TotalRecords(SchoolID, MajorID, ClassID, Lschool, Lmajor, Lclass);
        }
        /// <summary>
        /// 按统计学生信息
        /// 需要分页
        /// </summary>
        /// <param name="SchoolID"></param>
        /// <param name="MajorID"></param>
        /// <param name="ClassID"></param>
        /// <param name="Lschool"></param>
        /// <param name="Lmajor"></param>
        /// <param name="Lclass"></param>
        /// <returns></returns>
        public DataSet Admin_Statistics_Student(int SchoolID, int MajorID,
                int ClassID, int Lschool, int Lmajor, int Lclass, int PageStar, int PageEnd)
        {
            // PageStar and PageEnd are passed on as given. Whether the bounds are inclusive, and
            // what happens when PageStar is larger than PageEnd, is settled in the data layer.
            return dal.Admin_Statistics_Student(SchoolID, MajorID, ClassID,
                Lschool, Lmajor, Lclass, PageStar, PageEnd);
        }
        /// <summary>
        /// 学生详细信息
        /// </summary>
        /// <param name="SchoolID"></param>
        /// <param name="MajorID"></param>
        /// <param name="ClassID"></param>
        /// <param name="Lschool"></param>
        /// <param name="Lmajor"></param>
        /// <param name="Lclass"></param>
        /// <returns></returns>
        public DataSet Admin_Statistics_StudentInfo(int SchoolID, int MajorID,
            int ClassID, int Lschool, int Lmajor, int Lclass)
        {
            // Uses the same six filters as the paged query, with no PageStar or PageEnd, so the
            // whole result comes back in one DataSet.
            return dal.Admin_Statistics_StudentInfo(SchoolID, MajorID, ClassID,
                Lschool, Lmajor, Lclass);
        }
        /// <summary>
        /// 获取统计成绩
        /// 2008-08-24
        /// </summary>
        /// <param name="SchoolID"></param>
        /// <param name="MajorID"></param>
        /// <param name="ClassID"></param>
        /// <param name="SubjectID"></param>
        /// <returns></returns>
        public DataSet Get_Score_Statistics(int SchoolID, int MajorID,
            int ClassID, int SubjectID)
        {
            // Takes exactly the same four IDs as Output_Score_Statistics; any difference between
            // the two results comes from the data layer.
            return dal.Get_Score_Statistics(SchoolID, MajorID, ClassID, SubjectID);
        }
        /// <summary>
        /// 输出统计成绩
        /// 2008-08-24
        /// </summary>
        /// <param name="SchoolID"></param>
        /// <param name="MajorID"></param>
        /// <param name="ClassID"></param>
        /// <param name="SubjectID"></param>
        /// <returns></returns>
        public DataSet Output_Score_Statistics(int SchoolID, int MajorID,
            int ClassID, int SubjectID)
        {
            return dal.Output_Score_Statistics(SchoolID, MajorID, ClassID, SubjectID);
        }
    }

}
