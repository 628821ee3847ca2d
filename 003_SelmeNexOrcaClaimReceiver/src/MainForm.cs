using System.Windows.Forms;

namespace SelmeNex.Orca.ClaimReceiver
{
    public partial class MainForm : Form
    {
        private ReceiveUtil _receiveUtil = new ReceiveUtil();

        public MainForm()
        {
            InitializeComponent();
        }

        private void MainForm_Load(object sender, System.EventArgs e)
        {
            _receiveUtil.Start();
            this.timer1.Enabled = true;
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _receiveUtil.Stop();
        }

        /// <summary>
        /// 受信を確認し、ログのメッセージを一覧に移します。
        /// LogUtilのキューは同期されないため、受信もUIスレッドで行います。
        /// </summary>
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            _receiveUtil.Poll();

            foreach (string message in LogUtil.MessageQueue)
            {
                this.listBoxLog.Items.Add(message);
            }
            LogUtil.ClearMessageQueue();
        }
    }
}
