/*
 * Implements the base DataUtil's three SQL helpers for PostgreSQL through Npgsql, casting the
 * given connection to NpgsqlConnection, so a connection from another provider throws
 * InvalidCastException.
 */
using System.Data;
using Npgsql;
using NpgsqlTypes;

namespace VelviTo.Data.PostgreSql
{
    public class DataUtil : VelviTo.Data.DataUtil
    {
        public DataUtil()
        {
        }

        public override System.Data.DataTable CreateDataTable(string sql, System.Data.IDbConnection conn)
        {
            DataTable dt = new DataTable();
            // The adapter builds its own select command from the SQL text and connection, and Fill
            // opens and closes a closed connection itself.
            NpgsqlDataAdapter da = new NpgsqlDataAdapter(sql, (NpgsqlConnection)conn);
            da.Fill(dt);

            return dt;
        }

        public override object ExecuteScalar(string sql, System.Data.IDbConnection conn)
        {
            // Unlike the Fill path above, this needs an already open connection.
            NpgsqlCommand cmd = new NpgsqlCommand(sql, (NpgsqlConnection)conn);
            return cmd.ExecuteScalar();
        }

        public override int ExecuteNonQuery(string sql, System.Data.IDbConnection conn)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, (NpgsqlConnection)conn);
            return cmd.ExecuteNonQuery();
        }
    }
}
