// Stand-in for SQL Server's client library: a command, run by Npgsql on PostgreSQL.
// This is the one place where SQL Server's behaviour is stood in for:
// - text commands: [name] becomes name, and "select top N ..." becomes "select ... limit N";
// - a stored procedure P with @A, @B runs as SELECT * FROM P(A => @A, B => @B);
// - a string parameter longer than its declared size is cut to that size;
// - ExecuteNonQuery on a procedure sets the ReturnValue parameter from the first column of the
//   first row and returns -1, as SQL Server does with NOCOUNT.
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Npgsql;

namespace System.Data.SqlClient
{
    public sealed class SqlCommand
    {
        private readonly SqlConnection connection;

        public SqlCommand(string cmdText, SqlConnection connection)
        {
            CommandText = cmdText;
            this.connection = connection;
        }

        public string CommandText { get; set; }

        public CommandType CommandType { get; set; } = CommandType.Text;

        public SqlParameterCollection Parameters { get; } = new SqlParameterCollection();

        public SqlTransaction Transaction { get; set; }

        public int ExecuteNonQuery()
        {
            if (CommandType != CommandType.StoredProcedure)
                return ToNpgsql().ExecuteNonQuery();
            object value = ToNpgsql().ExecuteScalar();
            foreach (SqlParameter p in Parameters.Items)
                if (p.Direction == ParameterDirection.ReturnValue)
                    p.Value = value;
            return -1;
        }

        public object ExecuteScalar()
        {
            return ToNpgsql().ExecuteScalar();
        }

        public SqlDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new SqlDataReader(ToNpgsql().ExecuteReader(behavior));
        }

        internal NpgsqlCommand ToNpgsql()
        {
            NpgsqlCommand cmd = new NpgsqlCommand(null, connection.Inner, Transaction?.Inner);
            List<string> args = new List<string>();
            foreach (SqlParameter p in Parameters.Items)
            {
                if (p.Direction == ParameterDirection.ReturnValue)
                    continue;
                string name = p.ParameterName.Trim().TrimStart('@');
                object value = p.Value is string text && p.Size > 0 && text.Length > p.Size ? text.Substring(0, p.Size) : p.Value;
                cmd.Parameters.AddWithValue(name, value ?? DBNull.Value);
                args.Add(name + " => @" + name);
            }
            if (CommandType == CommandType.StoredProcedure)
            {
                cmd.CommandText = "SELECT * FROM " + CommandText + "(" + string.Join(", ", args) + ")";
                return cmd;
            }
            string sql = Regex.Replace(CommandText, @"\[(\w+)\]", "$1");
            Match top = Regex.Match(sql, @"^\s*select\s+top\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            cmd.CommandText = top.Success ? "select " + top.Groups[2].Value + " limit " + top.Groups[1].Value : sql;
            return cmd;
        }
    }
}
