using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using SelmeNex.Orca.ClaimUtility;

namespace SelmeNex.Orca.ClaimReceiver
{
    /// <summary>
    /// レセプトシステムからCLAIMデータを受信し、保存・出力するクラスです。
    /// 送信側はXMLの後にEOTを送り、ACKまたはNAKの1バイトを待ちます。
    /// </summary>
    class ReceiveUtil
    {
        private const byte EOT = 0x04;
        private const byte ACK = 0x06;
        private const byte NAK = 0x15;

        // レセプトシステムは受付を "regist"、患者登録を "info" とする
        private const string STATUS_XPATH = "/Mml/MmlBody/MmlModuleItem/content/claim:ClaimModule/claim:information/@claim:status";

        private TcpListener _listener;

        #region 受信待機

        public void Start()
        {
            _listener = new TcpListener(IPAddress.Any, Settings.Default.ReceivePort);
            _listener.Start();
            LogUtil.ExportLogMessage("ポート" + Settings.Default.ReceivePort + "でCLAIMデータの受信を開始しました。");
        }

        public void Stop()
        {
            _listener.Stop();
        }

        /// <summary>
        /// 待機中の接続があれば1件受信します。
        /// </summary>
        public void Poll()
        {
            if (_listener.Pending())
            {
                Receive(_listener.AcceptTcpClient());
            }
        }
        #endregion

        #region 受信処理

        /// <summary>
        /// EOTまで読み込んで処理し、ACKまたはNAKを返して切断します。
        /// </summary>
        public void Receive(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            MemoryStream data = new MemoryStream();
            int b;
            while ((b = stream.ReadByte()) != -1 && b != EOT)
            {
                data.WriteByte((byte)b);
            }
            string claimXml = Encoding.GetEncoding(Settings.Default.ReceiveCharCode).GetString(data.ToArray());

            stream.WriteByte(Handle(claimXml) ? ACK : NAK);
            stream.Flush();
            client.Close();
        }

        /// <summary>
        /// 受信したCLAIMデータを保存・出力します。処理できなければエラーフォルダに保存してfalseを返します。
        /// </summary>
        public bool Handle(string claimXml)
        {
            Encoding encoding = Encoding.GetEncoding(Settings.Default.ReceiveCharCode);
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(claimXml);
                XmlNamespaceManager xmlnsManager = new MmlUtil(xmlDoc).XmlNamespaceManager;

                XmlNode idNode = xmlDoc.SelectSingleNode(Settings.Default.PatientIdXPath, xmlnsManager);
                if (idNode == null || idNode.InnerText.Trim().Length == 0)
                {
                    throw new Exception("患者IDが取得できませんでした。");
                }
                string patientId = idNode.InnerText.Trim();

                // CLAIMデータの保存
                if (Settings.Default.ClaimXmlSave)
                {
                    string fileName = patientId.PadLeft(Settings.Default.ClaimXmlFileNameLength, '0') + ".xml";
                    File.WriteAllText(Path.Combine(Settings.Default.ClaimXmlSaveDir, fileName), claimXml, encoding);
                }

                // 受付か請求か
                XmlNode statusNode = xmlDoc.SelectSingleNode(STATUS_XPATH, xmlnsManager);
                bool isReception = statusNode != null && statusNode.Value == "regist";
                if (isReception ? Settings.Default.IsReception : Settings.Default.IsClaim)
                {
                    Export(xmlDoc);
                }
                else
                {
                    LogUtil.ExportLogMessage("患者ID=" + patientId + " のCLAIMデータは出力対象外のため出力しませんでした。");
                }

                LogUtil.ExportLogMessage("患者ID=" + patientId + " のCLAIMデータを受信しました。");
                return true;
            }
            catch (Exception exp)
            {
                string errorFile = Path.Combine(Application.StartupPath, "Log\\Error\\" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".xml");
                File.WriteAllText(errorFile, claimXml, encoding);
                LogUtil.ExportLogMessage("[エラー] 受信したCLAIMデータを処理できませんでした。ファイル=" + errorFile, exp);
                return false;
            }
        }

        /// <summary>
        /// 患者情報を取り出して、各出力設定に従って出力します。
        /// </summary>
        private void Export(XmlDocument xmlDoc)
        {
            ClaimUtility.ClaimUtility claimUtility = new ClaimUtility.ClaimUtility(xmlDoc);
            PatientInfo patientInfo = new PatientInfo();
            foreach (ClaimItem item in Enum.GetValues(typeof(ClaimItem)))
            {
                patientInfo[item.ToString()] = claimUtility.GetItemValue(item, ConvertFunction.none, 0);
            }

            ExportUtil exportUtil = new ExportUtil();
            exportUtil.DeletePatientFile(DateTime.Today);
            for (int i = 1; i <= Settings.Default.ExportConfigCount; i++)
            {
                switch (Settings.Default["ExportType" + i].ToString())
                {
                    case "CSV":
                        exportUtil.ExportCsv(i, patientInfo);
                        break;
                    case "FCR":
                        exportUtil.ExportFcr(i, patientInfo);
                        break;
                }
            }
        }
        #endregion
    }
}
