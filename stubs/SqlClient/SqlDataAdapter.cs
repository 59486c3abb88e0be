// Stand-in for SQL Server's client library: fills a DataSet through an Npgsql adapter.
using Npgsql;

namespace System.Data.SqlClient
{
    public sealed class SqlDataAdapter
    {
        private readonly SqlCommand selectCommand;

        public SqlDataAdapter(SqlCommand selectCommand)
        {
            this.selectCommand = selectCommand;
        }

        public int Fill(DataSet dataSet, string srcTable)
        {
            using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(selectCommand.ToNpgsql()))
            {
                return adapter.Fill(dataSet, srcTable);
            }
        }
    }
}
