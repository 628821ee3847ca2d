/*
 * Implements the base DataUtil's three SQL helpers for OLE DB by casting the supplied connection
 * to OleDbConnection and running the SQL through an OleDbCommand; a connection from another
 * provider throws InvalidCastException.
 */
using System.Data.OleDb;
using System.Data;

namespace VelviTo.Data.OleDb
{
    public class DataUtil : VelviTo.Data.DataUtil
    {
        public DataUtil()
        {
        }

        public override System.Data.DataTable CreateDataTable(string sql, System.Data.IDbConnection conn)
        {
            DataTable dt = new DataTable();
            OleDbCommand cmd = new OleDbCommand(sql, (OleDbConnection)conn);
            OleDbDataAdapter da = new OleDbDataAdapter(cmd);
            // Fill opens a closed connection itself and closes it afterwards.
            da.Fill(dt);
            return dt;
        }

        public override object ExecuteScalar(string sql, System.Data.IDbConnection conn)
        {
            // Requires an open connection; returns the first column of the first row, or null when
            // there are no rows.
            OleDbCommand cmd = new OleDbCommand(sql, (OleDbConnection)conn);
            return cmd.ExecuteScalar();

        }

        public override int ExecuteNonQuery(string sql, System.Data.IDbConnection conn)
        {
            OleDbCommand cmd = new OleDbCommand(sql, (OleDbConnection)conn);
            return cmd.ExecuteNonQuery();
        }
    }
}
