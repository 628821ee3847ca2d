using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SelmeNex.Orca.ClaimReceiver;
using Xunit;

namespace SelmeNexOrcaClaim.Tests
{
    public class ReceiverTests : IDisposable
    {
        static readonly Encoding Sjis = Encoding.GetEncoding("Shift_JIS");
        static readonly string LogDir = Path.Combine(Application.StartupPath, "Log");
        static readonly string SampleText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample_reception.xml"));
        readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public ReceiverTests()
        {
            Directory.CreateDirectory(_dir);
            Directory.CreateDirectory(Path.Combine(LogDir, "Error"));
            Settings s = Settings.Default;
            s.ClaimXmlSaveDir = _dir;
            s.ExportFileSaveDir1 = _dir;
            s.ExportFileSaveDir2 = _dir;
            s.ExportConfigCount = 1;
            s.ExportType1 = "CSV";
            s.WriteMode1 = 1;
            s.WriteMode2 = 1;
            s.ExportConfigFileName1 = WriteConfig("PatientId,Padding,7", "PatientName,,0", "PatientTel,,0", "PubInsExpriredDate,Date,2");
            s.IsReception = true;
            s.IsClaim = false;
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            s.ReceivePort = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            LogUtil.ClearMessageQueue();
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
            Directory.Delete(LogDir, true);
        }

        string WriteConfig(params string[] lines)
        {
            string path = Path.Combine(_dir, Guid.NewGuid().ToString("N") + ".conf");
            File.WriteAllLines(path, lines);
            return path;
        }

        string ReadExport(string fileName)
        {
            return File.ReadAllText(Path.Combine(_dir, fileName), Sjis);
        }

        static string Logged()
        {
            return string.Join("\n", LogUtil.MessageQueue.Cast<string>());
        }

        static byte Send(string text, Action pump)
        {
            using (TcpClient client = new TcpClient("127.0.0.1", Settings.Default.ReceivePort))
            {
                NetworkStream stream = client.GetStream();
                byte[] data = Sjis.GetBytes(text);
                stream.Write(data, 0, data.Length);
                stream.WriteByte(0x04);
                for (int i = 0; i < 250 && !stream.DataAvailable; i++)
                {
                    pump();
                    Thread.Sleep(20);
                }
                return (byte)stream.ReadByte();
            }
        }

        static byte Receive(string text)
        {
            ReceiveUtil receiver = new ReceiveUtil();
            receiver.Start();
            try
            {
                return Send(text, receiver.Poll);
            }
            finally
            {
                receiver.Stop();
            }
        }

        [Fact]
        public void Reception_over_tcp_is_answered_ACK_saved_exported_and_logged()
        {
            Settings.Default.ExportConfigCount = 2;
            Settings.Default.ExportType2 = "FCR";

            string hourBefore = DateTime.Now.ToString("yyyy/MM/dd HH:");
            Assert.Equal(0x06, Receive(SampleText));
            string hourAfter = DateTime.Now.ToString("yyyy/MM/dd HH:");

            Assert.Equal(SampleText, ReadExport("0001234.xml"));
            Assert.Equal("0001234,山田　太郎,03-1234-5678,2021/03/31", ReadExport("0001234.csv"));
            string fcr = ReadExport("F0001234.xml");
            Assert.Contains("<Patient.ID>1234</Patient.ID>", fcr);
            Assert.Contains("<Patient.NameKana>ﾔﾏﾀﾞ ﾀﾛｳ</Patient.NameKana>", fcr);
            Assert.Contains("<Patient.NameKanji>山田　太郎</Patient.NameKanji>", fcr);
            Assert.Contains("<Patient.Sex>M</Patient.Sex>", fcr);
            Assert.Contains("<Patient.BirthDate>19850321</Patient.BirthDate>", fcr);
            string logFile = Path.Combine(LogDir, DateTime.Today.ToString("yyyyMMdd") + "Log.txt");
            Assert.Contains("患者ID=1234 のCLAIMデータを受信しました。", File.ReadAllText(logFile, Sjis));
            string firstLine = File.ReadAllLines(logFile, Sjis)[0];
            Assert.True(firstLine.StartsWith(hourBefore) || firstLine.StartsWith(hourAfter), firstLine);
        }

        [Theory]
        [InlineData("これはXMLではありません")]
        [InlineData("<Mml><MmlHeader /></Mml>")]
        public void A_message_that_cannot_be_handled_is_answered_NAK_and_kept_in_Log_Error(string text)
        {
            Assert.Equal(0x15, Receive(text));

            string[] errorFiles = Directory.GetFiles(Path.Combine(LogDir, "Error"));
            Assert.Equal(text, File.ReadAllText(errorFiles.Single(), Sjis));
            Assert.Contains("[エラー] 受信したCLAIMデータを処理できませんでした。", Logged());
            Assert.Empty(Directory.GetFiles(_dir, "*.csv"));
        }

        [Theory]
        [InlineData(false, false)]
        [InlineData(true, true)]
        public void A_claim_is_exported_only_when_IsClaim_is_set(bool isClaim, bool exported)
        {
            Settings.Default.IsClaim = isClaim;

            Assert.Equal(0x06, Receive(SampleText.Replace("claim:status=\"regist\"", "claim:status=\"perform\"")));

            Assert.True(File.Exists(Path.Combine(_dir, "0001234.xml")));
            Assert.Equal(exported, File.Exists(Path.Combine(_dir, "0001234.csv")));
            Assert.Equal(!exported, Logged().Contains("出力対象外"));
        }

        [Fact]
        public void Appending_export_adds_one_line_or_document_a_message()
        {
            Settings.Default.WriteMode1 = 2;
            Settings.Default.WriteMode2 = 2;
            Settings.Default.ExportFileName1 = "PatientInfo1.csv";
            Settings.Default.ExportFileName2 = "PatientInfo2.xml";
            PatientInfo info = new PatientInfo();
            info["PatientId"] = "1234";
            info["PatientName"] = "山田　太郎";
            info["PatientSex"] = "female";
            ExportUtil exportUtil = new ExportUtil();

            exportUtil.ExportCsv(1, info);
            info["PatientId"] = "5678";
            exportUtil.ExportCsv(1, info);
            exportUtil.ExportFcr(2, info);
            exportUtil.ExportFcr(2, info);

            Assert.Equal(new[] { "0001234,山田　太郎,,", "0005678,山田　太郎,," }, File.ReadAllLines(Path.Combine(_dir, "PatientInfo1.csv"), Sjis));
            Assert.Equal(2, ReadExport("PatientInfo2.xml").Split(new[] { "<Patient.Sex>F</Patient.Sex>" }, StringSplitOptions.None).Length - 1);
        }

        [Fact]
        public void Csv_export_errors_are_logged()
        {
            PatientInfo info = new PatientInfo();
            info["PatientId"] = "1234";
            info["PatientName"] = "山田";
            ExportUtil exportUtil = new ExportUtil();

            Settings.Default.ExportConfigFileName1 = WriteConfig("PatientId,,0", "PatientBirthday,Age,1", "PatientName,,0");
            exportUtil.ExportCsv(1, info);
            Assert.Equal("1234,,山田", ReadExport("0001234.csv"));
            Assert.Contains("出力項目「PatientBirthday」が取得できませんでした。", Logged());

            info["PatientId"] = "12/34";
            exportUtil.ExportCsv(1, info);
            Assert.Contains("患者ID=0012/34のCSVファイルを作成または追記することができませんでした。", Logged());

            info["PatientId"] = "5678";
            Settings.Default.ExportConfigFileName1 = Path.Combine(_dir, "missing.conf");
            exportUtil.ExportCsv(1, info);
            Assert.Contains("患者ID=5678\u3000出力項目定義が取得できませんでした。", Logged());
            Assert.Single(Directory.GetFiles(_dir, "*.csv"));
        }

        [Fact]
        public void DeletePatientFile_removes_export_files_of_earlier_days()
        {
            Settings.Default.ExportFileName1 = "old.csv";
            Settings.Default.ExportFileName2 = "today.csv";
            File.WriteAllText(Path.Combine(_dir, "old.csv"), "");
            File.SetLastWriteTime(Path.Combine(_dir, "old.csv"), DateTime.Today.AddMinutes(-1));
            File.WriteAllText(Path.Combine(_dir, "today.csv"), "");

            new ExportUtil().DeletePatientFile(DateTime.Today);

            Assert.Equal(new[] { "today.csv" }, Directory.GetFiles(_dir, "*.csv").Select(Path.GetFileName));
        }

        [Fact]
        public void LogUtil_DeleteFile_removes_files_older_than_the_save_days()
        {
            Settings.Default.LogSaveDays = 14;
            Settings.Default.ErrorClaimXmlSaveDays = 3;
            string[] files = { "old.txt", "kept.txt", @"Error/old.xml", @"Error/kept.xml" };
            DateTime[] written = { DateTime.Today.AddDays(-14).AddMinutes(-1), DateTime.Today.AddDays(-14), DateTime.Today.AddDays(-3).AddMinutes(-1), DateTime.Today.AddDays(-3) };
            for (int i = 0; i < files.Length; i++)
            {
                File.WriteAllText(Path.Combine(LogDir, files[i]), "");
                File.SetLastWriteTime(Path.Combine(LogDir, files[i]), written[i]);
            }

            LogUtil.DeleteFile();

            Assert.Equal(new[] { false, true, false, true }, files.Select(f => File.Exists(Path.Combine(LogDir, f))));
        }

        [Fact]
        public void Main_form_receives_and_lists_the_log_line()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();
                ListBox list = (ListBox)form.Controls["listBoxLog"];
                Task<byte> answer = Task.Run(() => Send(SampleText, () => { }));
                for (int i = 0; i < 250 && !list.Items.Cast<string>().Any(m => m.Contains("患者ID=1234 のCLAIMデータを受信しました。")); i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }

                Assert.Contains(list.Items.Cast<string>(), m => m.Contains("患者ID=1234 のCLAIMデータを受信しました。"));
                Assert.Equal(0x06, answer.Result);
                form.Close();
            }
        }
    }
}
