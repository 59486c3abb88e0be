/*
 * Supports drawing exam topics at random. It reads candidate topics for a subject through a
 * procedure the caller names, and it passes a prepared SQL string to a procedure that inserts the
 * drawn topics. It also removes a student's earlier draw for a subject and records the student and
 * subject pair in FinalScore. Every method builds its own parameters and calls SqlHelper directly,
 * without shared state.
 */
using System.Data;
using System.Data.SqlClient;
using Components;
using Components.Model;
using System.Resources;


namespace SQLDAL
{
	/// <summary>
	/// 随机抽科目
	/// </summary>
	public class RandomCs
	{
		public RandomCs()
		{}
			
		/// <summary>
		/// 难度系数抽科目
		/// </summary>
		/// <param name="ProcName">存储过程名称</param>
		/// <param name="SubjectID">随机ID</param>
		/// <returns></returns>
		
         public  SqlDataReader Get_HardQuotiety(string ProcName,int SubjectID)
		{   
 			SqlParameter []param={
                                  new SqlParameter("@SubjectID",SqlDbType.Int)
			     						 };
                      
            param[0].Value=SubjectID; 
			// Returns an open SqlDataReader that the caller owns and must close. ProcName decides
			// which difficulty query runs.
			return SqlHelper.RunProcedure(ProcName,param);
		}

		/// <summary>
		/// 插入题目信息
		/// </summary>
		/// <param name="Sqlstr"></param>
        
		public void Insert_RandomTopic(string Sqlstr)
		{

			int rowsAffected=0;
			SqlParameter []param={
									 new SqlParameter("@StrSql",SqlDbType.VarChar,2000)
								 };
			// The whole statement text travels as one VarChar parameter of size 2000, so the
			// string has to fit within that size.
			param[0].Value=Sqlstr;
			// The return value and rowsAffected are both discarded, so the caller gets no signal
			// of success.
			SqlHelper.RunProcedure("Insert_random_Topic",param,out rowsAffected);

		}

        /// <summary>
        /// 重复抽科目删除上次所抽
        /// </summary>
        /// <param name="StudentID"></param>
        /// <param name="SubjectID"></param>
        /// <param name="ProcName"></param>
		
		public void  DelErrorTopic(string StudentID,int SubjectID,string ProcName)
		{
			int rowsAffected=0;
			SqlParameter []param={
									new SqlParameter("@StudentID",SqlDbType.VarChar,20),
									new SqlParameter("@SubjectID",SqlDbType.Int)
             						};
			param[0].Value=StudentID;
			param[1].Value=SubjectID;
			// The caller picks the procedure. StudentID and SubjectID are always sent with it.
			SqlHelper.RunProcedure(ProcName,param,out rowsAffected);
		}
		
		/// <summary>
		/// 插入考生信息到存故科目成绩表
		/// </summary>
		/// <param name="StudentID"></param>
		/// <param name="SubjectID"></param>
		/// <returns></returns>
		
		public bool Insert_Into_FinalScore(string StudentID,int SubjectID)
		{
			// Holds the expected row count. The insert counts as successful only when exactly one
			// row is reported.
			int result=1;
			SqlParameter []param={
									new SqlParameter("@StudentID",SqlDbType.VarChar,20),
									new SqlParameter("@SubjectID",SqlDbType.Int)
             						};
			param[0].Value=StudentID;
			param[1].Value=SubjectID;
			// Parameterized insert that sets only StudentID and SubjectID. Any other FinalScore
			// columns get their table defaults.
			if(result==SqlHelper.ExecuteSql("Insert into FinalScore(StudentID,SubjectID) values(@StudentID,@SubjectID)",param))
				return true;
			else
				return false;
		
		 }

		
	}
}
