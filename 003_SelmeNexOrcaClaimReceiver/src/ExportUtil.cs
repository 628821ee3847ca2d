/*
 * Writes one patient's data to disk, either as CSV whose columns come from a per-configuration
 * field definition file or as a fixed FCR XML document. The configuration index selects, through
 * ConfigUtil, the write mode, output directory, file name, padding length and encoding. In
 * per-patient mode each patient gets an overwritten file of their own, and in append mode every
 * export goes into one shared file. Failures are logged through LogUtil and the method returns
 * without rethrowing, while a successful write logs a history line. DeletePatientFile clears the
 * shared files of five numbered settings slots when they were last written before today.
 */
using System;
using System.IO;
using System.Text;
using SelmeNex.Orca.ClaimUtility;

namespace SelmeNex.Orca.ClaimReceiver
{

    internal class ExportUtil
    {
        public void ExportCsv(int configIndex, PatientInfo patientInfo)
        {

            // 患者ID
            string patientId = patientInfo.PatientId;

            // 出力項目定義ファイル名の取得
            string configFileName = ConfigUtil.GetConfigFileName(configIndex);
            // A null definition file name ends the export silently, with nothing written and
            // nothing logged.
            if (configFileName == null)
            {
                return;
            }
            // 出力項目定義の取得
            ExportFieldInfo[] exportFieldInfo = null;
            try
            {
                // Any failure while reading or parsing the definition file stops the export before
                // any output file is touched.
                exportFieldInfo = GetExportFieldInfo(configFileName);
            }
            catch (Exception exp)
            {
                LogUtil.ExportLogMessage("[エラー] 患者ID=" + patientId + "\u3000出力項目定義が取得できませんでした。ファイルの出力を中止します。", exp);
                return;
            }

            // CSVの書式に従って出力する値の配列を作成する。
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            string outputValue = string.Empty;
            // One value is produced per definition line, in file order, so column order follows
            // the definition file.
            foreach (ExportFieldInfo info in exportFieldInfo)
            {
                try
                {
                    // The raw property value is looked up by name and then passed through the
                    // conversion chosen for this column.
                    outputValue = patientInfo[info.PropertyName];
                    outputValue = ValueConverter.Convert(outputValue, info.Function, info.Argument);
                    // カンマまたは引用符を含む値は引用符で囲む
                    if (outputValue.IndexOfAny(new char[] { ',', '"' }) >= 0)
                    {
                        // Embedded quotes are doubled and the whole value is wrapped, e.g. a"b,c
                        // becomes "a""b,c".
                        outputValue = "\"" + outputValue.Replace("\"", "\"\"") + "\"";
                    }
                    list.Add(outputValue);
                }
                catch (Exception exp)
                {
                    // An empty entry keeps the column count fixed, so later columns stay in their
                    // positions even when one field fails.
                    list.Add(string.Empty);
                    LogUtil.ExportLogMessage("[エラー] 患者ID=" + patientId + "\u3000出力項目「" + info.PropertyName + "」が取得できませんでした。", exp);
                }
            }
            string[] csvData = (string[])list.ToArray(typeof(string));

            // ファイル名を決定してファイルを出力パスに書き込む
            StreamWriter sw;
            try
            {
                // If the mode is neither of the two handled here, no file is written, yet the
                // history message below is still logged.
                if (ConfigUtil.GetWriteMode(configIndex) == ConfigUtil.WriteModeEnum.患者別)
                {
                    // PadLeft only pads and never truncates: ID 123 with length 8 gives
                    // 00000123.csv, while a longer ID is used as is. The padded ID also appears in
                    // the log messages.
                    patientId = patientId.PadLeft(ConfigUtil.GetExportFileNameLength(configIndex), '0');
                    // The ArgumentException thrown here is caught below, so an unusable ID is
                    // logged as a write failure.
                    CheckFileNamePart(patientId);

                    // false overwrites any earlier file for the same patient, and Write adds no
                    // trailing newline.
                    sw = new StreamWriter(ConfigUtil.GetExportFileSaveDir(configIndex) + @"\" + patientId + ".csv", false, ConfigUtil.GetExportCharCode(configIndex));
                    sw.Write(string.Join(",", csvData));
                    sw.Flush();
                    sw.Close();
                }
                else if (ConfigUtil.GetWriteMode(configIndex) == ConfigUtil.WriteModeEnum.追記型)
                {
                    // true appends to the shared file, and WriteLine makes each patient one row.
                    sw = new StreamWriter(ConfigUtil.GetExportFileSaveDir(configIndex) + @"\" + ConfigUtil.GetExportFileName(configIndex), true, ConfigUtil.GetExportCharCode(configIndex));
                    sw.WriteLine(string.Join(",", csvData));
                    sw.Flush();
                    sw.Close();
                }
            }
            catch (Exception exp)
            {
                StringBuilder writeHistoryBuilder = new StringBuilder();
                writeHistoryBuilder.Append("[エラー] 患者ID=" + patientId + "のCSVファイルを作成または追記することができませんでした。");
                writeHistoryBuilder.Append("\n\tファイル出力先の定義が正しいか、またはファイル出力先にアクセス権があるか確認して下さい。");
                LogUtil.ExportLogMessage(writeHistoryBuilder.ToString(), exp);
                return;
            }

            // 履歴にファイル出力先などを書き込む
            string historyMessage = "患者ID=" + patientId + " のCLAIMデータをCSVで出力しました。出力定義ファイル=" + configFileName;
            LogUtil.ExportLogMessage(historyMessage);

        }


        /// <summary>
        /// Builds the FCR document by string concatenation in a fixed element order, then writes it
        /// using the same write modes as ExportCsv.
        /// </summary>
        public void ExportFcr(int configIndex, PatientInfo patientInfo)
        {
            // 患者ID
            string patientId = patientInfo.PatientId;
            // 患者カナ
            string patientNameKana = ValueConverter.Convert(patientInfo.PatientNamePhonetic, ConvertFunction.Phonetic, 2);
            // 患者氏名
            string patientNameKanji = patientInfo.PatientName;
            // 患者性別
            string patientSex = ValueConverter.Convert(patientInfo.PatientSex, ConvertFunction.Sex, 2);
            // 患者生年月日
            string patientBirthday = ValueConverter.Convert(patientInfo.PatientBirthday, ConvertFunction.Date, 1);

            // FCR形式XML文書の組み立て
            StringBuilder fcrStringBuilder = new StringBuilder();
            fcrStringBuilder.Append("<?xml version=\"1.0\" encoding=\"Shift_JIS\" ?>\r\n");
            fcrStringBuilder.Append("<Data>\r\n");
            fcrStringBuilder.Append(" <Format>PatientInfo</Format>\r\n");
            fcrStringBuilder.Append(" <Handle>Regist</Handle>\r\n");
            fcrStringBuilder.Append(" <Patient>\r\n");
            fcrStringBuilder.Append("  <Patient.ID>" + patientId + "</Patient.ID>\r\n");
            fcrStringBuilder.Append("  <Patient.NameKana>" + patientNameKana + "</Patient.NameKana>\r\n");
            fcrStringBuilder.Append("  <Patient.NameKanji>" + patientNameKanji + "</Patient.NameKanji>\r\n");
            fcrStringBuilder.Append("  <Patient.Sex>" + patientSex + "</Patient.Sex>\r\n");
            fcrStringBuilder.Append("  <Patient.BirthDate>" + patientBirthday + "</Patient.BirthDate>\r\n");
            fcrStringBuilder.Append(" </Patient>\r\n");
            fcrStringBuilder.Append("</Data>");

            // ファイル名を決定してファイルを出力パスに書き込む
            StreamWriter sw;
            try
            {
                if (ConfigUtil.GetWriteMode(configIndex) == ConfigUtil.WriteModeEnum.患者別)
                {
                    // Padding starts from the original ID, and the file gets an F prefix, e.g. ID
                    // 123 with length 8 gives F00000123.xml.
                    patientId = patientInfo.PatientId.PadLeft(ConfigUtil.GetExportFileNameLength(configIndex), '0');
                    CheckFileNamePart(patientId);

                    sw = new StreamWriter(ConfigUtil.GetExportFileSaveDir(configIndex) + @"\F" + patientId + ".xml", false, ConfigUtil.GetExportCharCode(configIndex));
                    sw.Write(fcrStringBuilder);
                    sw.Flush();
                    sw.Close();
                }
                else if (ConfigUtil.GetWriteMode(configIndex) == ConfigUtil.WriteModeEnum.追記型)
                {
                    sw = new StreamWriter(ConfigUtil.GetExportFileSaveDir(configIndex) + @"\" + ConfigUtil.GetExportFileName(configIndex), true, ConfigUtil.GetExportCharCode(configIndex));
                    // In append mode each document is written after the previous one and followed
                    // by a newline, so the shared file holds several root elements one after
                    // another.
                    sw.WriteLine(fcrStringBuilder);
                    sw.Flush();
                    sw.Close();
                }
            }
            catch (Exception exp)
            {
                StringBuilder writeHistoryBuilder = new StringBuilder();
                writeHistoryBuilder.Append("[エラー] 患者ID=" + patientId + "のFCRファイルを作成または追記することができませんでした。");
                writeHistoryBuilder.Append("\n\tファイル出力先の定義が正しいか、またはファイル出力先にアクセス権があるか確認して下さい。");
                LogUtil.ExportLogMessage(writeHistoryBuilder.ToString(), exp);
                return;
            }

            // 履歴にファイル出力先などを書き込む
            string historyMessage = "患者ID=" + patientId + " のCLAIMデータをFCR形式で出力しました。";
            LogUtil.ExportLogMessage(historyMessage);

        }


        /// <summary>
        /// ファイル名の一部として使用できない文字が含まれていれば例外を送出する。
        /// </summary>
        private static void CheckFileNamePart(string value)
        {
            // Path.GetInvalidFileNameChars includes directory separators such as '/', so a valid
            // ID cannot add a directory level to the path.
            if (value == null || value.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                throw new ArgumentException("患者IDにファイル名として使用できない文字が含まれています。");
            }
        }


        /// <summary>
        /// 出力項目定義を配列にして返す。
        /// </summary>
        private ExportFieldInfo[] GetExportFieldInfo(string configFileName)
        {
            // Each line is expected as PropertyName,Function,Argument, e.g. PatientId,none,0.
            System.Collections.ArrayList configList = new System.Collections.ArrayList(File.ReadAllLines(configFileName));

            // オブジェクトに格納
            ExportFieldInfo[] configArray = new ExportFieldInfo[configList.Count];
            for (int i = 0; i < configList.Count; i++)
            {
                string[] fields = configList[i].ToString().Split(',');
                configArray[i] = new ExportFieldInfo();
                configArray[i].PropertyName = fields[0];
                ConvertFunction function = ConvertFunction.none;
                try
                {
                    // An unknown function name or a missing second column falls back to none
                    // because the exception is swallowed.
                    function = (ConvertFunction)System.Enum.Parse(typeof(ConvertFunction), fields[1]);
                }
                catch
                {
                }
                configArray[i].Function = function;
                // This parse is not guarded: a missing or non-numeric third column throws to
                // ExportCsv, which logs it and cancels the whole export.
                configArray[i].Argument = int.Parse(fields[2]);
            }

            return configArray;
        }


        /// <summary>
        /// 出力先に前日以前のファイルがあれば削除する。
        /// </summary>
        public void DeletePatientFile(DateTime date)
        {
            string dir;
            string fileName;
            string filePath;

            // Settings slots 1 through 5 are read by building keys such as ExportFileSaveDir3 and
            // ExportFileName3.
            for (int i = 1; i <= 5; i++)
            {
                // 出力先ディレクトリとファイル名を取得
                dir = Settings.Default["ExportFileSaveDir" + i].ToString();
                fileName = Settings.Default["ExportFileName" + i].ToString();

                // ファイルパスを作成して存在確認
                filePath = Path.Combine(dir, fileName);

                // ファイルが存在すれば削除する
                FileInfo info = new FileInfo(filePath);
                // Exists is checked first, so a missing file is skipped without calling Delete.
                if (File.Exists(filePath) && info.LastWriteTime < DateTime.Today)
                {
                    File.Delete(filePath);
                }
            }
        }
    }

}
