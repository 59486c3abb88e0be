/*
 * Loads exam subjects for drop-downs, with a separate Status filter for each audience. The general
 * list keeps only Status 2 and puts a placeholder entry first. The teacher list keeps every
 * non-zero Status and then drops any subject for which CheckCp.IsValueOpreate does not return true
 * for that teacher. The admin list keeps Status above 0 with no extra filtering.
 */
using System.Collections.Generic;
using System.Text;
using DataAccess;
using System.Data.SqlClient;
using System.Data;
using Components.Model;
using SQLDAL.Teacher;
using System.Collections;
namespace SQLDAL
{
    public class Subject
    {
        public Subject()
        { }
        /// <summary>
        /// 获取考试科目信息
        /// </summary>
        public IList<MSubject> GetSubjectInfo()
        {
            List<MSubject> L = new List<MSubject>();
            SqlDataReader dr = SqlHelper.ExecuteReader("select*from Subject where Status=" + 2 + "");
            //创建列表，作为下拉框的内容
            MSubject ms = new MSubject();
            // The placeholder is added before any rows are read, so it is always first and is
            // present even when no subject matches.
            ms.SubjectID = 0;
            ms.SubjectName = "请选择考试科目";
            //将下拉框内容添加到列表中
            L.Add(ms);
            while (dr.Read())//ExecuteReader  read 方法
            {
                MSubject m = new MSubject();
                m.SubjectID = dr.GetInt32(dr.GetOrdinal("SubjectID"));
                m.SubjectName = dr.GetString(dr.GetOrdinal("SubjectName"));
                L.Add(m);
            }
            dr.Close();
            return L;
        }

         /// <summary>
        /// 获取考试科目信息(判断教师是否拥有操作权限)
        /// </summary>
        public IList<MSubject> GetSubjectForTeacher(string TeacherID)
        {
            List<MSubject> L = new List<MSubject>();
            // Status<>0 also admits negative Status values, which the admin query's Status>0 would
            // exclude.
            SqlDataReader dr = SqlHelper.ExecuteReader("select*from Subject where Status<>"+0+"");
            //创建列表，作为下拉框的内容
            while (dr.Read())//ExecuteReader  read 方法
            {
                MSubject m = new MSubject();
                m.SubjectID = dr.GetInt32(dr.GetOrdinal("SubjectID"));
                m.SubjectName = dr.GetString(dr.GetOrdinal("SubjectName"));
                L.Add(m);
            }
            dr.Close();

            //创建列表，作为判断依据
            for (int i = 0; i < L.Count; i++)
            {
                // Permission is checked by subject name and teacher ID, not by SubjectID.
                if (Teacher.CheckCp.IsValueOpreate(L[i].SubjectName, TeacherID) != true)
                {
                    L.Remove(L[i]);
                    // Stepping i back stops the loop from skipping the next element, which has
                    // shifted into the removed slot. For example, with [A,B,C] and B denied, i
                    // becomes 0 after removing B, then 1 again, so C is still checked.
                    i--;
                }
            }
            return L;
        } 

        /// <summary>
        /// 获取考试科目信息
        /// </summary>
        public IList<MSubject> admin_getSubjectInfo()
        {
            List<MSubject> L = new List<MSubject>();
            SqlDataReader dr = SqlHelper.ExecuteReader("select*from Subject where Status>" + 0 + "");
            //创建列表，作为下拉框的内容
            while (dr.Read())//ExecuteReader  read 方法
            {
                MSubject m = new MSubject();
                m.SubjectID = dr.GetInt32(dr.GetOrdinal("SubjectID"));
                m.SubjectName = dr.GetString(dr.GetOrdinal("SubjectName"));
                L.Add(m);
            }
            dr.Close();
            return L;
        }
    }
}
