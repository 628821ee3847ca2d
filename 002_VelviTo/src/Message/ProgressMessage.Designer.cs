namespace VelviTo.Message
{
    partial class ProgressMessage
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.labelメッセージ = new System.Windows.Forms.Label();
            this.label詳細 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label経過時間 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.BackColor = System.Drawing.SystemColors.Control;
            this.progressBar1.Location = new System.Drawing.Point(12, 94);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(370, 15);
            this.progressBar1.Step = 5;
            this.progressBar1.TabIndex = 0;
            this.progressBar1.UseWaitCursor = true;
            // 
            // labelメッセージ
            // 
            this.labelメッセージ.AutoSize = true;
            this.labelメッセージ.Location = new System.Drawing.Point(12, 18);
            this.labelメッセージ.Name = "labelメッセージ";
            this.labelメッセージ.Size = new System.Drawing.Size(50, 12);
            this.labelメッセージ.TabIndex = 1;
            this.labelメッセージ.Text = "メッセージ";
            this.labelメッセージ.UseWaitCursor = true;
            // 
            // label詳細
            // 
            this.label詳細.AutoSize = true;
            this.label詳細.Location = new System.Drawing.Point(12, 47);
            this.label詳細.Name = "label詳細";
            this.label詳細.Size = new System.Drawing.Size(29, 12);
            this.label詳細.TabIndex = 2;
            this.label詳細.Text = "詳細";
            this.label詳細.UseWaitCursor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(142, 112);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "経過時間";
            this.label1.UseWaitCursor = true;
            // 
            // label経過時間
            // 
            this.label経過時間.AutoSize = true;
            this.label経過時間.Location = new System.Drawing.Point(202, 112);
            this.label経過時間.Name = "label経過時間";
            this.label経過時間.Size = new System.Drawing.Size(45, 12);
            this.label経過時間.TabIndex = 4;
            this.label経過時間.Text = "00:00:00";
            this.label経過時間.UseWaitCursor = true;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ProgressMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(394, 133);
            this.Controls.Add(this.label経過時間);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label詳細);
            this.Controls.Add(this.labelメッセージ);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressMessage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ProgressMessage";
            this.TopMost = true;
            this.UseWaitCursor = true;
            this.Load += new System.EventHandler(this.ProgressMessage_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label labelメッセージ;
        private System.Windows.Forms.Label label詳細;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label経過時間;
        private System.Windows.Forms.Timer timer1;
    }
}
