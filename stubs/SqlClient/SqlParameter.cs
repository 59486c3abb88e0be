// Stand-in for SQL Server's client library: a parameter as SqlHelper and the DAL build it.
// The SqlDbType is kept only for the constructor's sake; the value goes to PostgreSQL with its own CLR type,
// and a string longer than the size given is cut to that size, as SQL Server's client does.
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
            Size = size;
        }

        public string ParameterName { get; set; }

        public object Value { get; set; }

        internal int Size { get; private set; }

        public ParameterDirection Direction { get; set; } = ParameterDirection.Input;
    }
}
