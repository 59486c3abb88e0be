// Stand-in for SQL Server's client library: a transaction, handed on to an Npgsql transaction.
using Npgsql;

namespace System.Data.SqlClient
{
    public sealed class SqlTransaction
    {
        internal readonly NpgsqlTransaction Inner;

        internal SqlTransaction(NpgsqlTransaction inner)
        {
            Inner = inner;
        }

        public void Commit()
        {
            Inner.Commit();
        }

        public void Rollback()
        {
            Inner.Rollback();
        }
    }
}
