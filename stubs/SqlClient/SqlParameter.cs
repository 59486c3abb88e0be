// Stand-in for SQL Server's client library: a parameter as SqlHelper and the DAL build it.
// The SqlDbType and size are kept only for the constructor's sake; the value goes to PostgreSQL with its own CLR type.
namespace System.Data.SqlClient
{
    public sealed class SqlParameter
    {
        public SqlParameter(string parameterName, SqlDbType dbType)
        {
            ParameterName = parameterName;
        }

        public SqlParameter(string parameterName, SqlDbType dbType, int size)
            : this(parameterName, dbType)
        {
        }

        public string ParameterName { get; set; }

        public object Value { get; set; }

        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;
    }
}
