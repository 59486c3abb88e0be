/*
 * Runs a stored procedure named by the caller with a student ID and a subject ID, and returns its
 * result as a DataSet.
 */
using System.Data;
using System.Data.SqlClient;
namespace SQLDAL
{
	/// <summary>
	/// 主题(如果这个试题题型是选择题，那么题号为试题的题库号；如果这个试题是填空题，那它就是主题的题号)
	/// </summary>
	public class MyTopic
	{
		public MyTopic()
		{
		}
		
		public DataSet Edit_Dataset(string StudentID,int SubjectID,string ProcName)        
		{               
			SqlParameter[] parameters = {
											new SqlParameter("@StudentID", SqlDbType.VarChar),
											new SqlParameter("@SubjectID", SqlDbType.Int)};
			parameters[0].Value = StudentID;
			parameters[1].Value= SubjectID;
			// Any procedure taking these two parameters can be used.
			return SqlHelper.RunProcedure(ProcName, parameters,"dd");
		}
	}
}
