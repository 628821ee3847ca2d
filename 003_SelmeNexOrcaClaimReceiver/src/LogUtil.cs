/*
 * Writes timestamped log lines to a per-day Shift_JIS file under the application's Log folder and
 * keeps each line in a static in-memory list that callers can read and clear. DeleteFile prunes
 * old files from Log and Log\Error, using retention days read from ConfigUtil.
 */
using System;
using System.Text;
using System.Windows.Forms ;
using System.IO;
using System.Collections;

namespace SelmeNex.Orca.ClaimReceiver
{
    class LogUtil
    {
        /// <summary>
        /// One list shared by the whole process; MessageQueue hands out this same instance, not a
        /// copy.
        /// </summary>
        static private ArrayList _queue = new ArrayList();
        static public ArrayList MessageQueue
        {
            get
            {
                return _queue;
            }
        }
        static public void AddMessageQueue(string message)
        {
            _queue.Add(message);
        }

        static public void ClearMessageQueue()
        {
            _queue.Clear();
        }

        static public void ExportLogMessage(string message)
        {
            message = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " : " + message;
            // The file is written before the line is queued, so if Write throws, the message never
            // reaches the queue.
            LogUtil.Write(message);
            _queue.Add(message);
        }

        static public void ExportLogMessage(string message, Exception ex)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            sb.Append(DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + " : " + message);
            // The message and stack trace go on tab-indented lines of one entry; a null ex throws
            // here before anything is written.
            sb.Append("\n\t" + ex.Message);
            sb.Append("\n\t" + ex.StackTrace);
            LogUtil.Write(sb.ToString());
            _queue.Add(sb.ToString());
        }

        static public void DeleteFile()
        {
            string logDir = Path.Combine(Application.StartupPath, "Log");
            int saveDays = ConfigUtil.LogFileSaveDays;
            DeleteFile(logDir, saveDays);
            string errDir = logDir + "\\Error";
            int errSaveDays = ConfigUtil.ErrorFileSaveDays;
            DeleteFile(errDir, errSaveDays);
        }

        static private void DeleteFile(string dir, int saveDays) 
        {
            DirectoryInfo di = new DirectoryInfo(dir);
            // GetFiles lists only the top level, so the call on Log leaves the Error subfolder's
            // files alone; a missing directory throws.
            FileInfo[] fi = di.GetFiles();
            DateTime dt;
            foreach (FileInfo f in fi)
            {
                // The cutoff is midnight today minus saveDays. With 14, a file last written 15
                // days ago is deleted, while one written 14 days ago at 09:00 is kept.
                dt = DateTime.Today.AddDays(saveDays*-1);
                if (DateTime.Compare(dt, f.LastWriteTime) >0)
                {
                    f.Delete();
                }
            }
        }

        static private void Write(string contents)
        {
            // One file per calendar day, opened in append mode; the Log folder must already exist
            // or the StreamWriter constructor throws.
            string fileName = Path.Combine(Application.StartupPath, "Log\\" + DateTime.Today.ToString("yyyyMMdd") + "Log.txt");
            StreamWriter sw = new StreamWriter(fileName, true, System.Text.Encoding.GetEncoding("Shift_JIS"));
            sw.WriteLine(contents);
            sw.Flush();
            sw.Close();
        }
    }
}
