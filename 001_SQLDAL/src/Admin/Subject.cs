/*
 * Reads and updates rows of the Subject table through SqlHelper, using a Status column where 1
 * marks a subject not yet handled and 2 marks one whose exam is open. Adding goes through a stored
 * procedure with typed parameters, while loading and opening build SQL text directly.
 */
using System.Data;
using System.Collections;
using System.Data.SqlClient;
using Components.Model;

namespace SQLDAL.Admin
{
	public class Subject
	{
		public Subject()
		{}	
		
		#region 增加科目信息
		public bool Add_Subject(MSubject mt)
		{
			int rowsAffected=0;
						
			SqlParameter[] param={
									 new SqlParameter("@SubjectName",SqlDbType.VarChar,50), 
									 new SqlParameter("@ChapterCount",SqlDbType.Int), 
									 new SqlParameter("@Explain",SqlDbType.VarChar,200)
								 };
			
			param[0].Value=mt.SubjectName;
			param[1].Value=mt.ChapterCount;
			param[2].Value=mt.Explain;
			// Succeeds only when the call returns exactly 1; any other count is reported as false.
			if(1==SqlHelper.RunProcedure("Admin_Add_Subject", param,out rowsAffected))
				return true;
			else
				return false;

		}
		#endregion		
		
		#region 装载科目信息
		/// <summary>
		/// 装载科目
		/// </summary>
		/// <returns></returns>
		public DataSet Get_SubjectInfo()
		{	
			string sqlStr="SELECT*from Subject where Status>"+0+"";
			return SqlHelper.Query(sqlStr);
		}
		#endregion

		#region 开启多个考试科目
		public bool open_Exam_Subject(ArrayList ar)
		{
            // Resets every subject to 1 before opening the chosen ones, and this runs outside the
            // later transaction.
            string sql="Update Subject set Status="+1+"";          //首先把科目状态重新变更，开始的状态码为1科目未处理
				SqlHelper.ExecuteSql(sql);
				ArrayList sfs=new ArrayList();
				for(int i=0;i<ar.Count;i++)
				{
					int subjectID;
					// Skips null or non-integer entries, so only parsed integers reach the SQL
					// text.
					if(ar[i]==null || !int.TryParse(ar[i].ToString(), out subjectID))
						continue;
					string sql1="Update Subject set Status="+2+" where SubjectID="+subjectID+" ";   //开始的状态码为1科目未处理,状态名为2科目已经开考
					sfs.Add(sql1);
				}
				// Returns true whatever the updates did.
				SqlHelper.ExecuteSqlTran(sfs);
				return true;
		}
		#endregion
		
		#region 取所有处于开考状态的科目
		public DataSet get_Open_SubjectInfo()
		{	
			string sqlStr="SELECT*from Subject where Status="+2+"";
			return SqlHelper.Query(sqlStr);
		}
		#endregion
	} 
}
