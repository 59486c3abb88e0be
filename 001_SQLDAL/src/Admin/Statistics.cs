/*
 * Supplies the admin side's student and score statistics. It maps reader rows into Student models,
 * calls the class score procedures, and builds count, paged and export queries over
 * StudentDetails. The last three methods share the same nested filter logic, so a record count
 * matches the rows that paging and export return for the same arguments. Callers normally pair
 * Get_Info_TotalRecords with the paged Admin_Statistics_Student to work out page ranges.
 */
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using DataAccess;
using Components.Model;
namespace SQLDAL.Admin
{
    public class Statistics  //学生的成绩统计
    {
        public Statistics ()
        { }
        /// <summary>
        /// 执行查询语句生成返回实体集合
        /// </summary>
        public IList<Components.Model.Student> Admin_Statistics_Student(string Sqlstr)
        {
            // Each row becomes one Student with six string columns. SqlDataReader.GetString throws
            // if any of those columns holds NULL, and that ends the whole read.
            List<Components.Model.Student> L_S = new List<Components.Model.Student>();
            using SqlDataReader dr = SqlHelper.ExecuteReader(Sqlstr);
            while (dr.Read())//ExecuteReader  read 方法
            {
                Components.Model.Student studentInfo = new Components.Model.Student();
                studentInfo.StudentID = dr.GetString(dr.GetOrdinal("StudentID"));
                studentInfo.School = dr.GetString(dr.GetOrdinal("School"));
                studentInfo.Major = dr.GetString(dr.GetOrdinal("Major"));
                studentInfo.Class = dr.GetString(dr.GetOrdinal("Class"));
                studentInfo.Name = dr.GetString(dr.GetOrdinal("Name"));
                studentInfo.Sex = dr.GetString(dr.GetOrdinal("Sex"));
                L_S.Add(studentInfo);
            }
            dr.Close();
            return L_S;
        }


        /// <summary>
        /// 获取该班级下的其他学生的成绩，用于统计
        /// </summary>
        /// <param name="SchoolID"></param>
        /// <param name="MajorID"></param>
        /// <param name="ClassID"></param>
        /// <param name="SubjectID"></param>
        /// <returns></returns>
        public DataSet Get_Score_Statistics(int SchoolID, int MajorID, int ClassID, int SubjectID)
        {
            // Both score methods build this same set of four integer parameters and differ only in
            // the stored procedure they call.
            SqlParameter[] paras = new SqlParameter[]{
             new SqlParameter("@SchoolID",SqlDbType.Int),
						 new SqlParameter("@MajorID",SqlDbType.Int),
						 new SqlParameter("@ClassID",SqlDbType.Int),
						 new SqlParameter("@SubjectID",SqlDbType.Int) 
             };
            paras[0].Value = SchoolID;
            paras[1].Value = MajorID;
            paras[2].Value = ClassID;
            paras[3].Value = SubjectID;
            // The returned DataSet's table is named "ds".
            return SqlHelper.RunProcedure("Class_Score_Statistics", paras, "ds");
        }


        /// <summary>
        /// 获取该班级下的其他学生的成绩，用于统计输出
        /// </summary>
        /// <param name="SchoolID"></param>
        /// <param name="MajorID"></param>
        /// <param name="ClassID"></param>
        /// <param name="SubjectID"></param>
        /// <returns></returns>
        public DataSet Output_Score_Statistics(int SchoolID, int MajorID, int ClassID, int SubjectID)
        {
            SqlParameter[] paras = new SqlParameter[]{
             new SqlParameter("@SchoolID",SqlDbType.Int),
						 new SqlParameter("@MajorID",SqlDbType.Int),
						 new SqlParameter("@ClassID",SqlDbType.Int),
						 new SqlParameter("@SubjectID",SqlDbType.Int) 
             };
            paras[0].Value = SchoolID;
            paras[1].Value = MajorID;
            paras[2].Value = ClassID;
            paras[3].Value = SubjectID;
            return SqlHelper.RunProcedure("Out_Class_Score_Statistics", paras, "ds");
        }


        #region 获取记录总数/分页获取数据
        /// <summary>
        /// 获取分页的总记录数
        /// </summary>
        public int Get_Info_TotalRecords(int SchoolID, int MajorID, int ClassID,
            int Lschool, int Lmajor, int Lclass)
        {
            // The filters nest. The major filter is added only when Lschool is 1, and the class
            // filter only when Lmajor is also 1. For example, Lschool=1, Lmajor=0, Lclass=1
            // produces only "where SchoolID=…", and Lclass is ignored. Any Lschool other than 1
            // counts every row.
            string Sqlstr = "SELECT COUNT(*) from StudentDetails";
            if (1 == Lschool)
            {
                Sqlstr = Sqlstr + " where SchoolID=" + SchoolID + " ";
                if (1 == Lmajor)
                {
                    // The clause starts with "and" with no leading space, which relies on the
                    // trailing space left by the previous fragment.
                    Sqlstr = Sqlstr+"and MajorID=" + MajorID + " ";
                    if (1 == Lclass)
                    {
                        Sqlstr = Sqlstr + "and ClassID=" + ClassID + " ";
                    }
                }
            }

            return int.Parse(SqlHelper.GetSingle(Sqlstr).ToString());
        }

        /// <summary>
        /// 分页获取数据
        /// </summary>
        public DataSet Admin_Statistics_Student(int SchoolID, int MajorID, int ClassID,
            int Lschool, int Lmajor, int Lclass, int PageStar, int PageEnd)
        {
            // Only the ID column is selected here. This filtered query text is passed to the
            // procedure as @Sqlstr, next to the raw filter values and the page bounds.
            string Sqlstr = "select ID from StudentDetails";
            if (1 == Lschool)
            {
                Sqlstr = Sqlstr + " where SchoolID=" + SchoolID + " ";
                if (1 == Lmajor)
                {
                    Sqlstr = Sqlstr + "and MajorID=" + MajorID + " ";
                    if (1 == Lclass)
                    {
                        Sqlstr = Sqlstr + "and ClassID=" + ClassID + " ";
                    }
                }
            }
            SqlParameter[] paras = new SqlParameter[]{
             	new SqlParameter("@SchoolID",SqlDbType.Int),
						 new SqlParameter("@MajorID",SqlDbType.Int),
						 new SqlParameter("@ClassID",SqlDbType.Int),
						 new SqlParameter("@Lschool",SqlDbType.Int),
						 new SqlParameter("@Lmajor",SqlDbType.Int),
						 new SqlParameter("@Lclass",SqlDbType.Int),
						 new SqlParameter("@PageStar",SqlDbType.Int),
						 new SqlParameter("@PageEnd",SqlDbType.Int),
						 new SqlParameter("@Sqlstr",SqlDbType.VarChar , 300) 
             };
            paras[0].Value = SchoolID;
            paras[1].Value = MajorID;
            paras[2].Value = ClassID;
            paras[3].Value = Lschool;
            paras[4].Value = Lmajor;
            paras[5].Value = Lclass;
            paras[6].Value = PageStar;
            paras[7].Value = PageEnd;
            paras[8].Value = Sqlstr;
            // Unlike the score methods, the DataSet table here is named "dd".
            return SqlHelper.RunProcedure("Admin_Get_StudentInfo", paras, "dd");
        }

        /// <summary>
        /// 非分页查询获取数据，导出数据用
        /// </summary>
        public DataSet Admin_Statistics_StudentInfo(int SchoolID, int MajorID, int ClassID,
            int Lschool, int Lmajor, int Lclass)
        {
            // The export query returns every column of all matching rows, with no paging, using
            // the same filter nesting as the count.
            string Sqlstr = "select*from StudentDetails";
            if (1 == Lschool)
            {
                Sqlstr = Sqlstr + " where SchoolID=" + SchoolID + " ";
                if (1 == Lmajor)
                {
                    Sqlstr = Sqlstr + "and MajorID=" + MajorID + " ";
                    if (1 == Lclass)
                    {
                        Sqlstr = Sqlstr + "and ClassID=" + ClassID + " ";
                    }
                }
            }
            return SqlHelper.Query(Sqlstr);
        }

        #endregion

        
    }
}
