/*
 * Marks classes, majors, students, teachers and subjects as deleted by setting their Status column
 * to 0 instead of removing rows, so the records stay in the tables. Each single-record method runs
 * one UPDATE through SqlHelper.ExecuteSql and reports success only when that call returns exactly
 * 1. A return of 0, or of 2 or more, gives false. The batch student method runs one such update
 * per ID and compares the running total against the list size.
 */
using System;
using System.Data.SqlClient;
using DataAccess;

namespace SQLDAL.Admin
{
    public class Delete
    {
        public Delete()
        {}
        /// <summary>
        /// 班级的删除
        /// </summary>
        public bool Delete_Class(int ClassID)
        {
            string Sqlstr = "Update Class set Status=" + 0 + " where ID=" + ClassID + "";
            if (1 == SqlHelper.ExecuteSql(Sqlstr))
                return true;
            else
                return false;
        }

        /// <summary>
        /// 专业的删除
        /// </summary>
        public bool Delete_Major(int MajorID)
        {
            string Sqlstr = "Update Major set Status=" + 0 + " where ID=" + MajorID + "";
            if (1 == SqlHelper.ExecuteSql(Sqlstr))
                return true;
            else
                return false;
        }
        /// <summary>
        /// 学生数据的删除
        /// </summary>
        public bool Delete_Student(string StudentID)
        {
            // Doubling single quotes keeps an ID containing an apostrophe inside the quoted SQL
            // literal.
            string Sqlstr = "Update Student set Status=" + 0 + " where StudentID='" + StudentID.Replace("'", "''") + "'";
            if (1 == SqlHelper.ExecuteSql(Sqlstr))
                return true;
            else
                return false;
        }

        /// <summary>
        /// 教师数据的删除
        /// </summary>
        public bool Delete_Teacher(string TeacherID)
        {
            string Sqlstr = "Update Teacher set Status=" + 0 + " where TeacherID='" + TeacherID.Replace("'", "''") + "'";
            if (1 == SqlHelper.ExecuteSql(Sqlstr))
                return true;
            else
                return false;
        }

        /// <summary>
        /// 科目的删除
        /// </summary>
        public bool Delete_Subject(int SubjectID)
        {
            string Sqlstr = "Update Subject set Status=" + 0 + " where SubjectID=" + SubjectID + "";
            if (1 == SqlHelper.ExecuteSql(Sqlstr))
                return true;
            else
                return false;
        }
       
        /// <summary>
        /// 批量删除学生功能
        /// </summary>
        public bool Delete_Student_More(System.Collections.ArrayList Ar)
        {
            // Re adds each update's return value and loses one for every update that throws. With
            // three IDs where two return 1 and one throws, Re is 1+1-1 = 1, which is not 3, so the
            // result is false.
            int Re = 0;
            for (int i = 0; i < Ar.Count; i++)
            {
                // The try sits inside the loop, so a failing ID does not stop the remaining IDs
                // from being updated.
                try
                {
                    string Sqlstr = "update Student set Status=0 where StudentID='" + Ar[i].ToString().Replace("'", "''") + "'";
                    Re = Re + SqlHelper.ExecuteSql(Sqlstr);
                }
                catch
                {
                    Re--;
                }
            }
            // An empty list leaves Re at 0, which equals Count, so it returns true.
            if (Re == Ar.Count)
                return true;
            else
                return false;
        }
      
    }
}
