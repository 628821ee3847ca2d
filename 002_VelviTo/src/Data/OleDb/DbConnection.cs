/*
 * Provides a lazily created single OLE DB connection holder whose default connection string is
 * rebuilt on each use from the ADO_PROVIDER and ADO_DATA_SOURCE application settings. Connection
 * caches the first OleDbConnection it builds, and CreateNewConnection() returns a fresh one from
 * the same settings on each call. The four-argument overload combines ADO_PROVIDER with explicit
 * database, server and credential parts.
 */
using System.Data.OleDb;

namespace VelviTo.Data.OleDb
{
    public class DbConnection
    {
        /// <summary>
        /// Built on the first Connection access and returned unchanged afterwards, even if the
        /// settings change later.
        /// </summary>
        OleDbConnection _conn;

        private static DbConnection _instance ;

        private DbConnection()
        {
        }

        /// <summary>
        /// DbConnectionオブジェクトの取得
        /// </summary>
        public static DbConnection Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new DbConnection();
                }
                return _instance;
            }
        }

        public OleDbConnection Connection
        {
            get
            {
                if (_conn == null)
                {
                    _conn = new OleDbConnection(ConnectionString);
                }
                return _conn;
            }
        }

        public OleDbConnection CreateNewConnection()
        {
            // Reads the settings again on each call, so the new connection reflects their current
            // values.
            return new OleDbConnection(ConnectionString);
        }

        /// <summary>
        /// 新しいOleDbConnectionオブジェクトを生成し返す
        /// </summary>
        /// <param name="database">データベース名</param>
        /// <param name="server">データベースサーバー名</param>
        /// <param name="userId">データベースユーザーID</param>
        /// <param name="password">データベースユーザーパスワード</param>
        /// <returns>OleDbConnection</returns>
        public OleDbConnection CreateNewConnection(string database, string server, string userId, string password)
        {
            //'Provider=ADO_PROVIDER;Database=databasename;Data Source=localhost;User Id=user_id;Password=user_password;
            string connStrings = "Provider=" + System.Configuration.ConfigurationSettings.AppSettings["ADO_PROVIDER"] + ";Database=" + database + ";Data Source=" + server + ";User Id=" + userId + ";Password=" + password + ";";
            return new OleDbConnection(connStrings);
        }

        /// <summary>
        /// Produces "Provider=&lt;ADO_PROVIDER&gt;;Data Source=&lt;ADO_DATA_SOURCE&gt;"; a missing
        /// setting is null and concatenates as an empty value.
        /// </summary>
        private string ConnectionString
        {
            get
            {
                string provider = System.Configuration.ConfigurationSettings.AppSettings["ADO_PROVIDER"];
                string dataSource = System.Configuration.ConfigurationSettings.AppSettings["ADO_DATA_SOURCE"];
                return "Provider=" + provider + ";Data Source=" + dataSource;
            }
        }
    }
}
