using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SelmeNex.Orca.ClaimReceiver
{
    /// <summary>
    /// 番号付きの出力設定などを Settings.Default から取得するクラスです。
    /// </summary>
    static class ConfigUtil
    {
        /// <summary>
        /// ファイルの書き込み方法(WriteMode1～5)
        /// </summary>
        public enum WriteModeEnum
        {
            患者別 = 1,
            追記型 = 2
        }

        #region 出力設定

        /// <summary>
        /// 出力項目定義ファイルのパス(プログラムのフォルダ)。設定が空ならnullを返します。
        /// </summary>
        public static string GetConfigFileName(int index)
        {
            string fileName = GetSetting("ExportConfigFileName", index);
            if (fileName.Length == 0)
            {
                return null;
            }
            return Path.Combine(Application.StartupPath, fileName);
        }

        public static WriteModeEnum GetWriteMode(int index)
        {
            return (WriteModeEnum)int.Parse(GetSetting("WriteMode", index));
        }

        public static int GetExportFileNameLength(int index)
        {
            return int.Parse(GetSetting("ExportFileNameLength", index));
        }

        public static string GetExportFileSaveDir(int index)
        {
            return GetSetting("ExportFileSaveDir", index);
        }

        public static Encoding GetExportCharCode(int index)
        {
            return Encoding.GetEncoding(GetSetting("ExportCharCode", index));
        }

        public static string GetExportFileName(int index)
        {
            return GetSetting("ExportFileName", index);
        }

        private static string GetSetting(string name, int index)
        {
            return Settings.Default[name + index].ToString();
        }
        #endregion

        #region ログ設定

        /// <summary>
        /// ログファイルの保存日数
        /// </summary>
        public static int LogFileSaveDays
        {
            get { return Settings.Default.LogSaveDays; }
        }

        /// <summary>
        /// エラーになったCLAIMデータの保存日数
        /// </summary>
        public static int ErrorFileSaveDays
        {
            get { return Settings.Default.ErrorClaimXmlSaveDays; }
        }
        #endregion
    }
}
