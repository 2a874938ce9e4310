namespace StartupShell
{
    partial class MagellanShell
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.m_splashScreen = new System.Windows.Forms.PictureBox();
            this.m_timer1 = new System.Windows.Forms.Timer();
            this.m_DebugText = new System.Windows.Forms.TextBox();
            this.m_LogWindowText = new System.Windows.Forms.TextBox();
            this.m_ProgressStatus = new ProgressStatus();
            this.SuspendLayout();
            // 
            // m_splashScreen
            // 
            this.m_splashScreen.BackColor = System.Drawing.Color.LightGray;
            this.m_splashScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_splashScreen.Location = new System.Drawing.Point(0, 0);
            this.m_splashScreen.Name = "m_splashScreen";
            this.m_splashScreen.Size = new System.Drawing.Size(640, 480);
            this.m_splashScreen.Visible = false;
            // 
            // m_timer1
            // 
            this.m_timer1.Enabled = true;
            this.m_timer1.Interval = 200;
            this.m_timer1.Tick += new System.EventHandler(this.m_timer1_Tick);
            // 
            // m_DebugText
            // 
            this.m_DebugText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_DebugText.Font = new System.Drawing.Font("Courier New", 8F, System.Drawing.FontStyle.Regular);
            this.m_DebugText.Location = new System.Drawing.Point(0, 0);
            this.m_DebugText.Multiline = true;
            this.m_DebugText.Name = "m_DebugText";
            this.m_DebugText.ReadOnly = true;
            this.m_DebugText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.m_DebugText.Size = new System.Drawing.Size(640, 436);
            this.m_DebugText.TabIndex = 1;
            this.m_DebugText.Visible = false;
            // 
            // m_LogWindowText
            // 
            this.m_LogWindowText.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.m_LogWindowText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.m_LogWindowText.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.m_LogWindowText.Location = new System.Drawing.Point(128, 329);
            this.m_LogWindowText.Multiline = true;
            this.m_LogWindowText.Name = "m_LogWindowText";
            this.m_LogWindowText.ReadOnly = true;
            this.m_LogWindowText.Size = new System.Drawing.Size(148, 72);
            this.m_LogWindowText.TabIndex = 3;
            this.m_LogWindowText.Text = "Starting Application...";
            this.m_LogWindowText.Visible = false;
            // 
            // m_ProgressStatus
            // 
            this.m_ProgressStatus.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.m_ProgressStatus.Location = new System.Drawing.Point(0, 436);
            this.m_ProgressStatus.Name = "m_ProgressStatus";
            this.m_ProgressStatus.Size = new System.Drawing.Size(640, 44);
            this.m_ProgressStatus.TabIndex = 0;
            this.m_ProgressStatus.Visible = false;
            // 
            // MagellanShell
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.ControlBox = false;
            this.Controls.Add(this.m_LogWindowText);
            this.Controls.Add(this.m_DebugText);
            this.Controls.Add(this.m_ProgressStatus);
            this.Controls.Add(this.m_splashScreen);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "MagellanShell";
            this.Text = "MagellanShell";
            this.Load += new System.EventHandler(this.MagellanShell_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.MagellanShell_KeyPress);
            this.Resize += new System.EventHandler(this.MagellanShell_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MagellanShell_KeyDown);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TextBox m_DebugText;
        private ProgressStatus m_ProgressStatus;
        private System.Windows.Forms.PictureBox m_splashScreen;
        private System.Windows.Forms.Timer m_timer1;
        private System.Windows.Forms.TextBox m_LogWindowText;
    }
}
