/*
 * A user control that paints a status string and a percentage bar itself in its Paint handler.
 * Property setters store the value and call SafeInvalidate, which re-posts itself through
 * BeginInvoke when called from a non-UI thread, so other threads can update the control without
 * touching it directly. The repaint then reads StatusText, ProgressValue, ProgressHeight and the
 * bar colours; ProgressValue is clamped to 0–100 when set.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace StartupShell
{
    [DesignTimeVisible(true)]
    [DesignerCategory("FireFox")]
    public class ProgressStatus : UserControl
    {
        private string m_Text;
        private string m_StatusText;
        private int m_ProgressValue;

        public ProgressStatus()
        {
            InitializeComponent();

            // ProgressHeight starts at 0, so this always runs; with the designer height of 59 it
            // gives Math.Min(15, 29) = 15.
            if (ProgressHeight == 0)
            {
                ProgressHeight = Math.Min(15, Height / 2);
            }

            Font = new Font("Keysight Sans", 12, FontStyle.Regular);
        }

        public string Text
        {
            get
            {
                return m_Text;
            }
            set
            {
                m_Text = value;
                SafeInvalidate();
            }
        }

        public string StatusText
        {
            get
            {
                return m_StatusText;
            }
            set
            {
                m_StatusText = value;  
                SafeInvalidate(); 
            }
        }

        public int ProgressHeight { get; set; }
        public Color ProgressBackColor { get; set; }
        public Color ProgressForeColor { get; set; }


        public int ProgressValue
        {
            get
            {
                return m_ProgressValue;
            }
            set
            {
                 // Clamps to 0–100, e.g. 130 becomes 100 and -5 becomes 0.
                 m_ProgressValue = Math.Max(0,Math.Min(100,value));
                 SafeInvalidate();
            }
        }

        void SafeInvalidate()
        {
            if (this.InvokeRequired)
            {
                // Re-enters on the UI thread, where InvokeRequired is false and Invalidate runs.
                this.BeginInvoke(new Action(SafeInvalidate));
            }
            else
            {
                Invalidate();
            }
        }


        void ProgressStatus_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            
            using (SolidBrush b = new SolidBrush(ForeColor))
            {
                // The status text is laid out across the whole client area; the bar drawn after it
                // covers its lower part.
                g.DrawString(StatusText,Font, b, ClientRectangle);

                int gap = 1;
                // The bar sits 1 px inside the bottom and side edges: for a 550×59 control with
                // ProgressHeight 15 it spans X=1, Y=43, width 548, height 15.
                Rectangle r = ClientRectangle;
                r.Height = ProgressHeight;
                r.Y = Height - (ProgressHeight + gap);
                r.Width = Width - 2 * gap;
                r.X = gap;

                using (SolidBrush b2 = new SolidBrush(ProgressBackColor))
                {
                    g.FillRectangle(b2, r);
                }

                using (SolidBrush b2 = new SolidBrush(ProgressForeColor))
                {
                    Rectangle r2 = r;
                    // Filled width scales with the value: 40 gives (int)(548 * 40 / 100.0f) = 219
                    // pixels.
                    r2.Width = (int)(r.Width * ProgressValue / 100.0f);

                    g.FillRectangle(b2, r2);
                    using (StringFormat format = new StringFormat()
                    {
                        LineAlignment = StringAlignment.Center,
                        Alignment = StringAlignment.Center
                    })
                    {
                        // The percentage label is centred in the whole bar and drawn with the
                        // ForeColor brush from the outer using.
                        g.DrawString(string.Format("{0}%", ProgressValue), Font, b, r, format);
                    }
                }
            }
        }



        #region Designer generated code
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // ProgressStatus
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "ProgressStatus";
            this.Size = new System.Drawing.Size(550, 59);
            this.ResumeLayout(false);

            this.Paint += new PaintEventHandler(ProgressStatus_Paint);
        }
        #endregion
        #endregion
    }
}
