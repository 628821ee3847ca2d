/*
 * Implements the base DataUtil's three SQL helpers for MySQL: each casts the supplied connection
 * to MySqlConnection, wraps the SQL text in a MySqlCommand and runs it, so a connection from
 * another provider throws InvalidCastException.
 */
using System.Data;
using MySql.Data.MySqlClient;

namespace VelviTo.Data.MySql
{
    /// <summary>
    /// MySQLのデータベースを操作するためのメソッドを提供するクラスです。
    /// </summary>
    public class DataUtil : VelviTo.Data.DataUtil
    {
        public DataUtil()
        {
        }

        /// <summary>
        /// SQLとMySqlConnectionを指定して、取り出したテーブルを返します。
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public override DataTable CreateDataTable(string sql, IDbConnection conn)
        {
            // The adapter's Fill opens a closed connection for the duration of the call and closes
            // it again, so the caller need not open it first.
            DataTable dt = new DataTable();
            MySqlCommand cmd = new MySqlCommand(sql, (MySqlConnection)conn);
            MySqlDataAdapter da = new MySqlDataAdapter(cmd);
            da.Fill(dt);

            return dt;
        }

        /// <summary>
        /// SQLとMySqlConnectionを指定して、クエリを実行し、結果セットの最初の行の最初の列を返します。
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public override object ExecuteScalar(string sql, IDbConnection conn)
        {
            // Unlike the Fill path, this needs an already open connection; the result is the first
            // column of the first row, or null when the query returns no rows.
            MySqlCommand cmd = new MySqlCommand(sql, (MySqlConnection)conn);
            return cmd.ExecuteScalar();
        }

        /// <summary>
        /// SQLとMySqlConnectionを指定して、SQL 文を実行します。影響を受けた行数を返します。
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public override int ExecuteNonQuery(string sql, IDbConnection conn)
        {
            // Returns the affected-row count reported for the statement.
            MySqlCommand cmd = new MySqlCommand(sql, (MySqlConnection)conn);
            return cmd.ExecuteNonQuery();
        }
    }
}
