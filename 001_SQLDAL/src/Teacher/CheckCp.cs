/*
 * Decides whether a teacher may work on a subject. The teacher's SubjectName field holds a
 * comma-separated list, which is split and compared entry by entry against the requested name.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Components;
using Components.Model;
using System.Resources;

namespace SQLDAL.Teacher
{
	public class CheckCp
	{
		public CheckCp()
		{
		}
		
		private static string Get_OperateSubject(string TeacherID)
		{
			string sql="SELECT SubjectName from Teacher where TeacherID=@TeacherID";
			SqlParameter []param={
									 new SqlParameter("@TeacherID",SqlDbType.VarChar,20)
								 };
			param[0].Value=TeacherID;
			object obs=SqlHelper.GetSingle(sql,param);
			// If no teacher matches, GetSingle yields null, which Convert.ToString turns into an
			// empty string rather than null.
			return Convert.ToString(obs);
		}
		
		public static bool IsValueOpreate(string SubName,string TeacherID)
		{
			string Allsubject=Get_OperateSubject(TeacherID);
			string[] strarr=OpreateString.splitstr(Allsubject,",");
			for(int i=0;i<strarr.Length;i++)
			{
				// Only the list entry is trimmed, and Equals is case-sensitive. For example, the
				// entry " C#" from "Math, C#" matches "C#", but not "c#".
				if(strarr[i].Trim().Equals(SubName))
					return true;									
			}
			return false;
		}
	}

	
}
