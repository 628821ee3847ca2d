using System;
using System.IO;
using System.Windows.Forms;

namespace SelmeNex.Orca.ClaimReceiver
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // ログフォルダとエラーフォルダの作成
            Directory.CreateDirectory(Path.Combine(Application.StartupPath, Path.Combine("Log", "Error")));
            LogUtil.DeleteFile();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
