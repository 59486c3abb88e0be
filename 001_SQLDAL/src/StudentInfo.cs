/*
 * Student data access: loading a profile, checking a login and inserting a new student, each
 * through its own stored procedure. The class implements IDisposable with the
 * Dispose/Dispose(bool) pair but declares no fields, so disposal releases nothing; callers can
 * still wrap it in using. GetStudentInfo is overloaded. With one argument it returns a Student.
 * With two it returns whether the login procedure returned 1.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace SQLDAL
{
    public class StudentInfo : IDisposable
    {
        public StudentInfo()
        { }

        #region DBUtility#SqlHelper高级查询
        public void Dispose()
        {
            // 必须为true
            Dispose(true);
            // 通知垃圾回收机制不再调用终结器（析构器）
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Within this class, only Dispose() calls this method, and it always passes true. A
        /// subclass that overrides it to release its own resources would need to call this base
        /// version as well.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                //清理托管资源
            }
        }
        /// <summary>
        /// 查询学生信息
        /// </summary>
        /// <param name="StudentID">学号</param>
        /// <returns>学生信息</returns>
        public Components.Model.Student GetStudentInfo(string StudentID)
        {
            // The object is created before the query, so the caller always gets a Student rather
            // than null. When no row matches, every property keeps its default value.
            Components.Model.Student student = new Components.Model.Student();
            #region SqlParameter数据集合
            SqlParameter[] parameters = {
                    new SqlParameter("@StudentID", SqlDbType.VarChar,20)};
            parameters[0].Value = StudentID.ToString();
            #endregion
            SqlDataReader result = SqlHelper.RunProcedure("Get_St_Info", parameters);
            // Only the first row is read, and any further rows are ignored. A NULL in any of the
            // five string columns makes GetString throw.
            if (result.Read())
            {
                student.Name = result.GetString(result.GetOrdinal("Name"));
                student.StudentID = result.GetString(result.GetOrdinal("StudentID"));
                student.School = result.GetString(result.GetOrdinal("School"));
                student.Major = result.GetString(result.GetOrdinal("Major"));
                student.Class = result.GetString(result.GetOrdinal("Class"));
            }
            result.Close();
            return student;
        }
        #endregion

        /// <summary>
        /// 学生登录验证
        /// </summary>
        /// <param name="StudentID"></param>
        /// <param name="StudentPW"></param>
        /// <returns></returns>
        public bool GetStudentInfo(string StudentID, string StudentPW)
        {
            int rowsAffected = 0;
            SqlParameter[] pm = new SqlParameter[] {
                new SqlParameter("@StudentID",SqlDbType.VarChar,20),
                new SqlParameter("@Pwd",SqlDbType.VarChar,20)};
            pm[0].Value = StudentID;
            pm[1].Value = StudentPW;
            // Login succeeds only when the procedure returns exactly 1. Nothing is caught here, so
            // database errors propagate, unlike in Insert_Student.
            if (1 == SqlHelper.RunProcedure("Student_Login", pm, out rowsAffected))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 插入到学生表
        /// </summary>
        /// <param name="model"></param>
        /// <returns>成功返回true,失败返回false</returns>
        public bool Insert_Student(Components.Model.Student model)
        {
            int rowsAffected = 0;
            SqlParameter[] pm = new SqlParameter[] { 
            new SqlParameter("@StudentID",SqlDbType.VarChar,20),
            new SqlParameter("@Pwd",SqlDbType.VarChar,20),
            new SqlParameter("@StudentName",SqlDbType.VarChar,20),
            new SqlParameter("@Sex",SqlDbType.VarChar,20),
            new SqlParameter("@SchoolID",SqlDbType.Int,4),
            new SqlParameter("@MajorID",SqlDbType.Int,4),
            new SqlParameter("@ClassID",SqlDbType.Int,4)
            };
            pm[0].Value = model.StudentID;
            pm[1].Value = model.Pwd;
            pm[2].Value = model.Name;
            pm[3].Value = model.Sex;
            pm[4].Value = model.SchoolID;
            pm[5].Value = model.MajorID;
            pm[6].Value = model.ClassID;
            try
            {
                // Exactly one affected row is required. Any exception, such as a constraint
                // violation on insert, is swallowed and reported as false.
                if (SqlHelper.RunProcedure("Insert_NewsStudent", pm, out rowsAffected) == 1)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

        }
    }
}
