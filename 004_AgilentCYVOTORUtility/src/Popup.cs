/*
 * Shows a borderless, always-on-top message form that closes itself when a timer elapses. The
 * constructor stores the text and mode and builds the timers. OnLoad then places the form on the
 * primary screen and starts the timers, so nothing moves or closes before the form has loaded. In
 * Toast mode a second timer slides the form up from below the working area until it sits against
 * the bottom right corner. The duration countdown keeps running during the slide.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Agilent.CYVOTOR.Utility
{
  
        public class Popup : Form
        {
            
            /// <summary>
            /// milliseconds becomes the timer interval, so it must be greater than zero. The
            /// countdown includes any slide-in time, because both timers start together.
            /// </summary>
            public Popup(string message, int milliseconds, Mode mode)
            {
                InitializeComponent(); 

                Label1.Text = message;
                m_mode = mode;
                TopMost = true;
                m_durationTimer = new Timer { Interval = milliseconds };
                m_durationTimer.Tick += new EventHandler(durationTimer_Tick);
                if (mode == Mode.Toast)
                {
                    // The slide timer is created only in Toast mode and stays null otherwise, so
                    // every use of it first checks the mode.
                    m_animationTimer = new Timer { Interval = 50 };
                    m_animationTimer.Tick += new EventHandler(animationTimer_Tick);
                }
            }

            protected override void OnLoad(EventArgs e)
            {
                switch (m_mode)
                {
                    case Mode.CenterScreen:
                        // Centers the form. With a 1920-pixel working area and a 300-pixel form, x
                        // is 960 - 150 = 810.
                        m_startPosX = Screen.PrimaryScreen.WorkingArea.Width/2 - Width/2;
                        m_startPosY = Screen.PrimaryScreen.WorkingArea.Height/2 - Height/2;
                        break;
                    case Mode.Toast:
                        // Puts the form against the right edge with its top at the working area
                        // height, just below the visible area, so the slide brings it into view.
                        m_startPosX = Screen.PrimaryScreen.WorkingArea.Width - Width;
                        m_startPosY = Screen.PrimaryScreen.WorkingArea.Height;
                        break;
                }
                Location = new Point(m_startPosX, m_startPosY);
                base.OnLoad(e);
                m_durationTimer.Enabled = true;
                if (m_mode == Mode.Toast)
                {
                    m_animationTimer.Enabled = true;
                }
            }

            private void durationTimer_Tick(object sender, EventArgs e)
            {
                Close();
            }

            private void animationTimer_Tick(object sender, EventArgs e)
            {
                // Each 50 ms tick raises the form 5 pixels. With a 60-pixel form, tick 12 places
                // it at Height - 60, flush with the bottom. Tick 13 goes past that limit and stops
                // the timer without moving the form, so it never overshoots.
                m_startPosY -= 5;
                if (m_startPosY < (Screen.PrimaryScreen.WorkingArea.Height - Height))
                {
                    m_animationTimer.Enabled = false;
                    return;
                }
                Location = new Point(m_startPosX, m_startPosY);
            }

            // Summary:
            //     Specifies the position of the toast.
            public enum Mode
            {
                // Summary:
                //     The toast will show up at the center of the primary screen with all other
                //     windows overlap. The parent has no effect here.
                CenterScreen = 0,
                //
                // Summary:
                //     The toast will show up at the bottom right corner of the primary screen.
                //     The parent has no effect here.
                Toast = 1,
            }

            #region Windows generated code
            /// <summary>
            /// Clean up any resources being used.
            /// </summary>
            /// <remarks>This method overrides Windows Form Designer generated method.</remarks>
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                    m_durationTimer.Dispose();
                    if (m_animationTimer != null)
                    {
                        m_animationTimer.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            private System.Windows.Forms.Timer m_durationTimer;
            private System.Windows.Forms.Timer m_animationTimer;

            private Mode m_mode;
            /// <summary>
            /// Holds the current placement. OnLoad sets it, and each slide tick lowers the Y value.
            /// </summary>
            private int m_startPosX = 0;
            private int m_startPosY = 0;

            private System.ComponentModel.IContainer components = null;

            private System.Windows.Forms.Label Label1;

            private void InitializeComponent()
            {
            this.Label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Label1
            // 
            this.Label1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.Label1.Location = new System.Drawing.Point(4, 18);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(292, 38);
            this.Label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // Popup
            // 
            this.BackColor = System.Drawing.Color.Cyan;
            this.ClientSize = new System.Drawing.Size(300, 60);
            this.ControlBox = false;
            this.Controls.Add(this.Label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Popup";
            this.Text = "Popup";
            this.ResumeLayout(false);

            }
            #endregion
        }
    
}
