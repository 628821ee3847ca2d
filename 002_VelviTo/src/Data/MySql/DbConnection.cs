/*
 * Holds one process-wide MySQL connection holder. GetInstance creates the single instance on first
 * use and, on every call, replaces the static connection string that the connection-creating
 * members read. Connection lazily builds one MySqlConnection and keeps returning it, while the
 * CreateNewConnection overloads return a fresh connection on each call. That connection is built
 * from the stored string, from a string passed in, or from database, server, user and password
 * parts. GetInstance has to run before Connection or the parameterless CreateNewConnection can
 * give a usable connection.
 */
using System;
using MySql.Data.MySqlClient;

namespace VelviTo.Data.MySql
{
    /// <summary>
    /// MySqlのデータベース接続を制御をするクラスです。
    /// </summary>
    public class DbConnection
    {
        /// <summary>
        /// The single instance, created on the first GetInstance call and never replaced.
        /// </summary>
        private static DbConnection _instance = null;

        /// <summary>
        /// Static and shared by every caller; each GetInstance call overwrites it, even after the
        /// instance exists.
        /// </summary>
        static string _connectionStrings = string.Empty;
        /// <summary>
        /// Cached behind the Connection property; it is built from the string stored at its first
        /// access and is not rebuilt when the string later changes.
        /// </summary>
        MySqlConnection _conn;
        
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
        [Obsolete("GetInstance()を使用して下さい。",true)]
        public static DbConnection Instance
        {
            // The Obsolete attribute has error set to true, so any code that references this
            // property fails to compile; it also never sets a connection string.
            get
            {
                if (_instance == null )
                {
                    _instance = new DbConnection() ;
                }
                return _instance;
            }
        }

        /// <summary>
        /// DbConnectionオブジェクトを取得
        /// </summary>
        /// <param name="connectionStrings"></param>
        /// <returns></returns>
        public static DbConnection GetInstance(string connectionStrings)
        {
            // The string is stored before the null check, so a second call with a different string
            // changes what CreateNewConnection() uses, although the existing instance is returned.
            _connectionStrings = connectionStrings;

            if (_instance == null)
            {
                _instance = new DbConnection(connectionStrings);
            }
            return _instance;
        }

        /// <summary>
        /// MySqlConnectionオブジェクトを取得するプロパティ
        /// </summary>
        public MySqlConnection Connection
        {
            get
            {
                if (_conn == null)
                {
                    _conn = new MySqlConnection(_connectionStrings);
                }
                return _conn; 
            }
        }

        /// <summary>
        /// クラスで定義された接続文字列で新しい
        /// MySqlConnectionオブジェクトを作成する。
        /// </summary>
        /// <returns></returns>
        public MySqlConnection CreateNewConnection()
        {
            // An empty stored string means GetInstance never supplied one, so this throws instead
            // of returning a connection with no target.
            if (_connectionStrings.Equals(string.Empty))
            {
                throw new Exception("データベース接続文字列が指定されていません。");
            }

            return new MySqlConnection(_connectionStrings);
        }

        /// <summary>
        /// 渡された接続文字列で新しいMySqlConnectionオブジェクトを作成します。
        /// </summary>
        /// <param name="connectionStrings"></param>
        /// <returns></returns>
        public MySqlConnection CreateNewConnection(string connectionStrings)
        {
            // Uses only the given string and leaves the stored one unchanged.
            return new MySqlConnection(connectionStrings);
        }

        /// <summary>
        /// 新しいMySqlConnectionオブジェクトを生成し返す
        /// </summary>
        /// <param name="database">データベース名</param>
        /// <param name="server">データベースサーバー名</param>
        /// <param name="userId">データベースユーザーID</param>
        /// <param name="password">データベースユーザーパスワード</param>
        /// <returns>MySqlConnection</returns>
        public MySqlConnection CreateNewConnection(string database, string server, string userId, string password)
        {
            //'Database=databasename;Data Source=localhost;User Id=user_id;Password=user_password;
            string connStrings = "Database=" + database + ";Data Source=" + server + ";User Id=" + userId + ";Password=" + password + ";";
            // The parts are concatenated as given: ("shop", "localhost", "app", "pw") produces
            // "Database=shop;Data Source=localhost;User Id=app;Password=pw;".
            return new MySqlConnection(connStrings);
        }
    }
}
