/*
 * Keeps a single PostgreSQL connection holder with a static connection string that GetInstance
 * overwrites on each call. Connection lazily builds and caches one NpgsqlConnection, and
 * CreateNewConnection() builds a new one per call. Both pass it through SetClientEncording, which
 * opens it, sends a set client_encoding statement taken from the PGSQL_CLIENT_ENCORDING
 * application setting, and closes it again. Getting a connection through these two members
 * therefore contacts the server, and any failure to open surfaces from them. The four-argument
 * overload builds its string from parts and skips that step.
 */
using Npgsql;

namespace VelviTo.Data.PostgreSql
{
    /// <summary>
    /// PostgreSqlのデータベース接続を制御をするクラスです。
    /// </summary>
    public class DbConnection
    {
        /// <summary>
        /// Cached result of the Connection property, created from the string stored at its first
        /// access.
        /// </summary>
        NpgsqlConnection _conn;
        private static DbConnection _instance = null;
        /// <summary>
        /// Shared and static; Instance leaves it untouched, so using Instance before any
        /// GetInstance call leaves it empty.
        /// </summary>
        static string _connectionStrings = string.Empty;
    
        private DbConnection()
        {
        }

        private DbConnection(string connectionStrings)
        {
            _connectionStrings = connectionStrings;
        }

        /// <summary>
        /// DbConnectionオブジェクトの取得
        /// </summary>
        public static DbConnection Instance
        {
            // Returns the single instance without touching the connection string, so a usable
            // string depends on an earlier GetInstance call.
            get
            {
                if (_instance == null)
                {
                    _instance = new DbConnection();
                }
                return _instance;
            }
        }

        /// <summary>
        /// DbConnectionオブジェクトの取得
        /// </summary>
        /// <param name="connectionStrings">接続文字列</param>
        /// <returns></returns>
        public static DbConnection GetInstance(string connectionStrings)
        {
            // Stored even when the instance already exists, which changes CreateNewConnection()
            // but not an already cached Connection.
            _connectionStrings = connectionStrings;

            if (_instance == null)
            {
                _instance = new DbConnection(_connectionStrings);
            }
            return _instance;
        }

        /// <summary>
        /// NpgsqlConnectionオブジェクトを取得するプロパティ
        /// </summary>
        public NpgsqlConnection Connection
        {
            get
            {
                if (_conn == null)
                {
                    _conn = new NpgsqlConnection(_connectionStrings);
                    // Runs only when the connection is first created; later accesses return the
                    // same object without reopening it.
                    SetClientEncording(_conn);
                }
                return _conn;
            }
        }

        /// <summary>
        /// クラスで定義された接続文字列で新しいNpgsqlConnectionオブジェクトを作成します。
        /// </summary>
        /// <returns></returns>
        public NpgsqlConnection CreateNewConnection()
        {
            NpgsqlConnection conn = new NpgsqlConnection(_connectionStrings);
            SetClientEncording(conn);
            return conn; 
        }

        /// <summary>
        /// 新しいNpgsqlConnectionオブジェクトを生成し返す
        /// </summary>
        /// <param name="database">データベース名</param>
        /// <param name="server">データベースサーバー名</param>
        /// <param name="userId">データベースユーザーID</param>
        /// <param name="password">データベースユーザーパスワード</param>
        /// <returns>NpgsqlConnection</returns>
        public NpgsqlConnection CreateNewConnection(string database, string server, string userId, string password)
        {
            //'Database=databasename;Server=localhost;User Id=user_id;Password=user_password;
            string connStrings = "Database=" + database + ";Server=" + server + ";User Id=" + userId + ";Password=" + password + ";";
            // No client-encoding statement is sent for connections built here.
            return new NpgsqlConnection(connStrings);
        }


        /// <summary>
        /// クライアントのエンコーディングの設定
        /// </summary>
        /// <param name="conn"></param>
        void SetClientEncording(NpgsqlConnection conn)
        {
            // The encoding name is read from configuration and appended unquoted, so a setting of
            // UTF8 gives "set client_encoding = UTF8;".
            string clientEncording = System.Configuration.ConfigurationSettings.AppSettings["PGSQL_CLIENT_ENCORDING"];
            NpgsqlCommand cmd = new NpgsqlCommand("set client_encoding = " + clientEncording + ";", conn);
            // The finally block closes the connection even when Open or the statement fails, so
            // the caller gets it back closed while any exception still propagates.
            try
            {
                conn.Open();
                cmd.ExecuteNonQuery();
            }
            finally
            {
                conn.Close();
            }
        }

    }
}
