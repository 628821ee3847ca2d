/*
 * Defines the shared base for the provider-specific data helpers. Subclasses supply the three SQL
 * entry points, each running a statement against an IDbConnection the caller passes in. This class
 * adds a static connection-string lookup and file helpers that need no database. CreateDataTable
 * reads a delimited text file into a DataTable of string columns, taking the column names from the
 * first line. The ExportText overloads write a DataTable or DataView back out as Shift_JIS
 * delimited text, and the shorter ones only fill in defaults (no enclosure, no header, every row)
 * before forwarding to the two full versions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;

namespace VelviTo.Data
{
    /// <summary>
    /// 基本的なデータを操作をするメソッドを提供するクラスです。
    /// </summary>
    abstract public class DataUtil
    {
        public DataUtil()
        {
        }

        /// <summary>
        /// IDbConnectionオブジェクト, SQL文を指定して、取り出したテーブルを返します。
        /// </summary>
        /// <param name="sql">実行する SQL 文</param>
        /// <param name="conn">使用する割り当て先の SqlConnection。</param>
        /// <returns></returns>
        abstract public DataTable CreateDataTable(string sql, IDbConnection conn);

        /// <summary>
        /// IDbConnectionオブジェクト、 SQL文を指定して、クエリを実行し、結果セットの最初の行の最初の列を返します。
        /// </summary>
        /// <param name="sql">実行する SQL 文</param>
        /// <param name="conn">使用する割り当て先の SqlConnection</param>
        /// <returns></returns>
        abstract public object ExecuteScalar(string sql, IDbConnection conn);

        /// <summary>
        /// IDbConnectionオブジェクト、 SQL文を指定して、 SQL 文を実行します。影響を受けた行数を返します。
        /// </summary>
        /// <param name="sql">実行する SQL 文</param>
        /// <param name="conn">使用する割り当て先の SqlConnection</param>
        /// <returns></returns>
        abstract public int ExecuteNonQuery(string sql, IDbConnection conn);


        /// <summary>
        /// ConnectionStringsの名称から、接続文字列を取得する
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetConnectionStrings(string name)
        {
            // Reads the named entry from the application's connectionStrings configuration
            // section; when no entry has that name the indexer returns null and this line throws
            // NullReferenceException.
            return System.Configuration.ConfigurationManager.ConnectionStrings[name].ConnectionString;
        }

        #region "ファイル処理"

        #region "テキストファイルからデータテーブル作成"

        /// <summary>
        /// テキストファイルから取得した一行目をフィールド名として取り込んで、
        /// データテーブルを作る関数
        /// </summary>
        /// <param name="textFileName">テキストファイル名</param>
        /// <param name="delimiter">区切り文字</param>
        /// <param name="ignore">読み込まない先頭文字</param>
        /// <param name="encoding"></param>
        /// <returns>テーブル</returns>
        public DataTable CreateDataTable(string textFileName, string delimiter, string ignore, System.Text.Encoding encoding)
        {
            // The reader is opened before the try block, so a missing file throws here with
            // nothing to close; once it is open, the finally block closes it whether parsing
            // succeeds or not.
            System.IO.StreamReader sr = new System.IO.StreamReader(textFileName, encoding);
            string exText;
            DataTable dt = new DataTable();

            try
            {
                // The first line, if any, is the header; an empty file yields a table with no
                // columns and no rows.
                if ((exText = sr.ReadLine()) != null)
                {
                    string fname;
                    //フィールドの作成
                    foreach (string fieldName in exText.Split(new string[] { delimiter }, StringSplitOptions.None))
                    {
                        fname = fieldName;
                        // Every occurrence of ignore is stripped from header names, so with ignore
                        // "#" the header "#id,name" becomes columns id and name. Columns are added
                        // with the default string type, and a repeated name makes Columns.Add
                        // throw DuplicateNameException.
                        if (ignore.Length > 0)
                        {
                            fname = fname.Replace(ignore, "");
                        }
                        dt.Columns.Add(fname);
                    }
                }

                // The reader is already past the header, so every remaining line is treated as
                // data.
                while ((exText = sr.ReadLine()) != null)
                {
                    // A line is skipped when it is empty or its first character equals ignore.
                    // Because a one-character substring is compared with the whole ignore string,
                    // only a one-character ignore can skip lines; with "" or a longer marker,
                    // every non-empty line is read.
                    if (exText.Length > 0 && !exText.Substring(0, 1).Equals(ignore))
                    {
                        // StringSplitOptions.None keeps empty fields, so "1,,3" gives three values
                        // and the positions stay aligned with the header columns.
                        string[] words = exText.Split(new string[] { delimiter }, StringSplitOptions.None);
                        DataRow dr = dt.NewRow();
                        // Fields beyond the column count are dropped, and missing trailing fields
                        // stay DBNull. For example, with columns id and name, "1,Taro,x" stores 1
                        // and Taro and discards x, while "2" leaves name as DBNull.
                        for (int i = 0; i < words.Length && i < dt.Columns.Count; i++)
                        {
                            dr[i] = words[i];
                        }
                        dt.Rows.Add(dr);
                    }
                }
            }
            finally
            {
                sr.Close();
            }

            return dt;
        }
        #endregion

        #region "テキストファイルへデータテーブルの各行の出力"

        /// <summary>
        /// データテーブルの各行のデータをテキストファイルに出力します。
        /// </summary>
        /// <param name="dt">データテーブル</param>
        /// <param name="filePath">保存先のファイルパス</param>
        /// <param name="delimiter">区切り文字</param>
        /// <param name="columnCaption">True:カラム名を先頭行に付加する、False:付加しない</param>
        /// <param name="startRowIndex">行開始インデックス</param>
        /// <param name="endRowIndex">行終了インデックス</param>
        public void ExportText(DataTable dt, string filePath, string delimiter, string enclosure, bool columnCaption, int startRowIndex, int endRowIndex)
        {
            // Output is always Shift_JIS and replaces any existing file at filePath.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(filePath, false, System.Text.Encoding.GetEncoding("Shift_JIS"));
            string strLine = string.Empty;

            if (columnCaption)
            {
                foreach (DataColumn dc in dt.Columns)
                {
                    // Each header name gets the enclosure on both sides and a delimiter after it;
                    // the final delimiter is then cut off so the line does not end with one.
                    strLine = strLine + enclosure + dc.ColumnName + enclosure + delimiter;
                }
                strLine = strLine.Remove(strLine.Length - delimiter.Length, delimiter.Length);

                sw.WriteLine(strLine);
            }

            // Both indexes are inclusive row positions in the table. The wrapper overloads pass 0
            // and Rows.Count - 1, so an empty table gives -1 and only the optional header line is
            // written.
            for (int i = startRowIndex; i <= endRowIndex; i++)
            {
                DataRow dr = dt.Rows[i];
                strLine = string.Empty;
                
                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    // Empty values, including DBNull, which converts to an empty string, are
                    // written without the enclosure. So the values A, DBNull and C with delimiter
                    // , and enclosure " become "A",,"C".
                    if (dr[j].ToString().Length > 0)
                    {
                        strLine = strLine + enclosure + dr[j].ToString() + enclosure;
                    }
                    strLine += delimiter;
                }
                // Every field was followed by a delimiter, so the last one is trimmed; the guard
                // skips the trim when the delimiter is empty.
                if (delimiter.Length > 0)
                {
                    strLine = strLine.Remove(strLine.Length - delimiter.Length, delimiter.Length);
                }
                sw.WriteLine(strLine);
            }

            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// Writes every row of the table, from 0 through Rows.Count - 1.
        /// </summary>
        public void ExportText(DataTable dt, string filePath, string delimiter, string enclosure, bool columnCaption)
        {
            ExportText(dt, filePath, delimiter, enclosure, columnCaption, 0, dt.Rows.Count - 1);
        }

        /// <summary>
        /// Writes every row with no enclosure, with a header only when columnCaption is true.
        /// </summary>
        public void ExportText(DataTable dt, string filePath, string delimiter, bool columnCaption)
        {
            ExportText(dt, filePath, delimiter, "", columnCaption, 0, dt.Rows.Count - 1);
        }

        /// <summary>
        /// Writes every row with no enclosure and no header line.
        /// </summary>
        public void ExportText(DataTable dt, string filePath, string delimiter)
        {
            ExportText(dt, filePath, delimiter, "", false, 0, dt.Rows.Count - 1);
        }

        /// <summary>
        /// Rows are read through the view, so its Sort and RowFilter decide which rows appear and
        /// in what order, and the indexes are positions in the view, not in the table. Columns
        /// still come from the underlying table, so every table column is written.
        /// </summary>
        public void ExportText(DataView dv, string filePath, string delimiter, string enclosure, bool columnCaption, int startRowIndex, int endRowIndex)
        {
            System.IO.StreamWriter sw = new System.IO.StreamWriter(filePath, false, System.Text.Encoding.GetEncoding("Shift_JIS"));
            string strLine = string.Empty;
            DataTable dt = dv.Table;

            if (columnCaption)
            {
                foreach (DataColumn dc in dt.Columns)
                {
                    strLine = strLine + enclosure + dc.ColumnName + enclosure + delimiter;
                }
                strLine = strLine.Remove(strLine.Length - delimiter.Length, delimiter.Length);

                sw.WriteLine(strLine);
            }

            for (int i = startRowIndex; i <= endRowIndex; i++)
            {
                DataRowView drv = dv[i];
                strLine = string.Empty;

                for (int j = 0; j < dt.Columns.Count; j++)
                {
                    if (drv[j].ToString().Length > 0)
                    {
                        strLine = strLine + enclosure + drv[j].ToString() + enclosure;
                    }
                    strLine = strLine + delimiter;
                }
                if (delimiter.Length > 0)
                {
                    strLine = strLine.Remove(strLine.Length - delimiter.Length, delimiter.Length);
                }
                sw.WriteLine(strLine);
            }

            sw.Flush();
            sw.Close();
        }

        /// <summary>
        /// Writes every row visible in the view, from 0 through dv.Count - 1.
        /// </summary>
        public void ExportText(DataView dv, string filePath, string delimiter, string enclosure, bool columnCaption)
        {
            ExportText(dv, filePath, delimiter, enclosure, columnCaption, 0, dv.Count - 1);
        }

        public void ExportText(DataView dv, string filePath, string delimiter, bool columnCaption)
        {
            ExportText(dv, filePath, delimiter, "", columnCaption, 0, dv.Count - 1);
        }

        public void ExportText(DataView dv, string filePath, string delimiter)
        {
            ExportText(dv, filePath, delimiter, "", false, 0, dv.Count - 1);
        }
        #endregion

        #endregion
    }
}
