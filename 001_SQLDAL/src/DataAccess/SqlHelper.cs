/*
 * Static helpers that run SQL text or stored procedures on the database named by the
 * ConnectionString app setting. Every public method builds its command through PrepareCommand,
 * which attaches the parameters and opens a new connection. Methods returning a DataSet, scalar or
 * count close that connection before returning, while the two returning a SqlDataReader hand the
 * open connection to the reader, so the caller must close the reader. Only ExecuteSqlTran runs
 * several statements on one connection and transaction.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace DataAccess
{
    /// <summary>
    /// 数据访问基础类: SQL text and stored procedures on the database that
    /// AppSettings["ConnectionString"] names.
    /// </summary>
    public abstract class SqlHelper
    {
        /// <summary>
        /// Read once, when the class is first used; a missing key leaves it null, and every Open
        /// then fails.
        /// </summary>
        public static readonly string connectionString = ConfigurationManager.AppSettings["ConnectionString"];

        #region 执行SQL语句
        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        public static int ExecuteSql(string SQLString)
        {
            return ExecuteSql(SQLString, new SqlParameter[0]);
        }

        /// <summary>
        /// 执行带参数的SQL语句，返回影响的记录数
        /// </summary>
        public static int ExecuteSql(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                // The command is built and the connection opened inside the using block, so the
                // connection closes even if ExecuteNonQuery throws.
                return PrepareCommand(connection, SQLString, CommandType.Text, cmdParms).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 在一个事务中执行多条SQL语句，出错时回滚
        /// </summary>
        public static void ExecuteSqlTran(ArrayList SQLStringList)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                connection.Open();
                SqlTransaction tx = connection.BeginTransaction();
                try
                {
                    // Each item becomes SQL through ToString, so the list may hold any objects; an
                    // empty list commits an empty transaction.
                    foreach (object strsql in SQLStringList)
                    {
                        SqlCommand cmd = new SqlCommand(strsql.ToString(), connection);
                        // SqlClient refuses to run a command on a connection with a pending local
                        // transaction unless the command is enlisted in it.
                        cmd.Transaction = tx;
                        cmd.ExecuteNonQuery();
                    }
                    tx.Commit();
                }
                catch
                {
                    // A failing statement undoes every earlier one in the list, and the original
                    // exception still reaches the caller.
                    tx.Rollback();
                    throw;
                }
            }
        }

        /// <summary>
        /// 执行查询语句，返回第一行第一列(没有时为null)
        /// </summary>
        public static object GetSingle(string SQLString)
        {
            return GetSingle(SQLString, new SqlParameter[0]);
        }

        /// <summary>
        /// 执行带参数的查询语句，返回第一行第一列(没有时为null)
        /// </summary>
        public static object GetSingle(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                object obj = PrepareCommand(connection, SQLString, CommandType.Text, cmdParms).ExecuteScalar();
                // ExecuteScalar gives null when there are no rows and DBNull when the first cell
                // is SQL NULL; both come back as null, so callers need only one check.
                return obj == DBNull.Value ? null : obj;
            }
        }

        /// <summary>
        /// 执行查询语句，返回SqlDataReader(关闭它时连接也关闭)
        /// </summary>
        public static SqlDataReader ExecuteReader(string strSQL)
        {
            // No using block here: the reader still needs the open connection, and
            // CommandBehavior.CloseConnection closes it when the reader is closed. RunProcedure's
            // reader overload works the same way.
            SqlConnection connection = new SqlConnection(connectionString);
            return PrepareCommand(connection, strSQL, CommandType.Text, new SqlParameter[0]).ExecuteReader(CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// 执行查询语句，返回DataSet(表名"ds")
        /// </summary>
        public static DataSet Query(string SQLString)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                DataSet ds = new DataSet();
                // Fill leaves an already open connection open; the using block closes it once the
                // table named "ds" is filled.
                new SqlDataAdapter(PrepareCommand(connection, SQLString, CommandType.Text, new SqlParameter[0])).Fill(ds, "ds");
                return ds;
            }
        }
        #endregion

        #region 存储过程操作
        /// <summary>
        /// 执行存储过程，返回SqlDataReader(关闭它时连接也关闭)
        /// </summary>
        public static SqlDataReader RunProcedure(string storedProcName, SqlParameter[] parameters)
        {
            SqlConnection connection = new SqlConnection(connectionString);
            return PrepareCommand(connection, storedProcName, CommandType.StoredProcedure, parameters).ExecuteReader(CommandBehavior.CloseConnection);
        }

        /// <summary>
        /// 执行存储过程，返回DataSet，表名为tableName
        /// </summary>
        public static DataSet RunProcedure(string storedProcName, SqlParameter[] parameters, string tableName)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                DataSet dataSet = new DataSet();
                new SqlDataAdapter(PrepareCommand(connection, storedProcName, CommandType.StoredProcedure, parameters)).Fill(dataSet, tableName);
                return dataSet;
            }
        }

        /// <summary>
        /// 执行存储过程，返回存储过程的返回值，rowsAffected为影响的行数
        /// </summary>
        public static int RunProcedure(string storedProcName, SqlParameter[] parameters, out int rowsAffected)
        {
            using (SqlConnection connection = new SqlConnection(connectionString))
            {
                SqlCommand command = PrepareCommand(connection, storedProcName, CommandType.StoredProcedure, parameters);
                // Added after the caller's parameters. Its direction makes it receive the
                // procedure's RETURN value, which SQL Server sets to 0 when the procedure has no
                // RETURN.
                SqlParameter returnValue = command.Parameters.Add(new SqlParameter("ReturnValue", SqlDbType.Int, 4));
                returnValue.Direction = ParameterDirection.ReturnValue;
                // This is whatever ExecuteNonQuery reports, -1 when the procedure runs with SET
                // NOCOUNT ON.
                rowsAffected = command.ExecuteNonQuery();
                // The value is filled only once the command has run.
                return (int)returnValue.Value;
            }
        }
        #endregion

        /// <summary>
        /// 打开连接，构造命令
        /// </summary>
        private static SqlCommand PrepareCommand(SqlConnection connection, string cmdText, CommandType cmdType, SqlParameter[] cmdParms)
        {
            SqlCommand cmd = new SqlCommand(cmdText, connection);
            cmd.CommandType = cmdType;
            // A SqlParameter can belong to only one command's collection, so each call needs fresh
            // parameter objects.
            foreach (SqlParameter parameter in cmdParms)
                cmd.Parameters.Add(parameter);
            // Opened last, so every caller gets a command ready to run; closing is left to the
            // caller's using block or to the reader.
            connection.Open();
            return cmd;
        }
    }
}
