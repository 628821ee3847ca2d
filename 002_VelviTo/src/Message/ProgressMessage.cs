/*
 * Shows a topmost progress dialog with a title, message and detail text, an elapsed-time label,
 * and a progress bar that cycles continuously instead of tracking real work. The three text
 * properties reach the controls only in the Load handler, so they must be set before the form is
 * shown. Load also records the start time that each timer tick measures against.
 */
using System.Windows.Forms;

namespace VelviTo.Message
{
    public partial class ProgressMessage : Form
    {
        private System.DateTime _startTime;

        /// <summary>
        /// Defaults to the application's product name when FormText is not set.
        /// </summary>
        string _text = Application.ProductName;
        string _message = string.Empty;
        string _information = string.Empty;
        
        public ProgressMessage()
        {
            InitializeComponent();
        }

        public string FormText
        {
            get { return _text; }
            set { _text = value; }
        }

        public string Message
        {
            get { return _message; }
            set { _message = value; }
        }

        public string Infomation
        {
            get { return _information; }
            set { _information = value; }
        }

        private void ProgressMessage_Load(object sender, System.EventArgs e)
        {
            this.Text = _text;
            this.labelメッセージ.Text = _message;
            this.label詳細.Text = Infomation;

            _startTime = System.DateTime.Now;
        }

        private void timer1_Tick(object sender, System.EventArgs e)
        {
            // Subtracting the start ticks from now leaves a DateTime whose time of day is the
            // elapsed time: a start at 10:00:00 and a tick at 10:01:30 show 00:01:30, and HH wraps
            // after 24 hours.
            System.TimeSpan startTime = new System.TimeSpan(_startTime.Ticks);
            System.DateTime endTime = System.DateTime.Now ;

            endTime = endTime - startTime;
            this.label経過時間.Text = endTime.ToString("HH:mm:ss");

            // With the designer's Step of 5 and the default Maximum of 100, the bar fills in 20
            // ticks and then restarts from Minimum.
            if (progressBar1.Value < progressBar1.Maximum)
            {
                progressBar1.PerformStep();
            }
            else
            {
                progressBar1.Value = progressBar1.Minimum;
            }

            this.Refresh();
        }
    }
}
