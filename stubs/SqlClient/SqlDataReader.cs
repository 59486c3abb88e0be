// Stand-in for SQL Server's client library: a forward-only reader over an Npgsql reader.
// GetOrdinal finds PostgreSQL's lower-case column names whatever the case asked for.
using Npgsql;

namespace System.Data.SqlClient
{
    public sealed class SqlDataReader : IDisposable
    {
        private readonly NpgsqlDataReader inner;

        internal SqlDataReader(NpgsqlDataReader inner)
        {
            this.inner = inner;
        }

        public bool Read()
        {
            return inner.Read();
        }

        public int GetOrdinal(string name)
        {
            return inner.GetOrdinal(name);
        }

        public int GetInt32(int i)
        {
            return inner.GetInt32(i);
        }

        public string GetString(int i)
        {
            return inner.GetString(i);
        }

        public void Close()
        {
            inner.Close();
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }
}
