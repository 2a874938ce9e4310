using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Drawing;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace StartupShell
{
    /// <summary>
    /// A control similar to a SplashScreen control, but
    /// with support for Keysight FieldFox look and feel requirements.   
    /// When Keysight branding is in effect, the user must not 
    /// be able to interact with the application via the mouse or 
    /// keyboard until the progress bar reaches 100%, and the user is
    /// not allowed to set focus to the form/control with the tab key.
    /// Additionally the user is not allowed to interact with application 
    /// until the Splash screen is disposed. 
    /// </summary>    
    public class KeysightSplashControl : System.Windows.Forms.UserControl
    {
        #region Constants
        /// <summary>
        /// The maximum number of lines that should be displayed in the log.
        /// </summary>
        private const int MAX_LOG_ITEMS = 5;        
        #endregion Constants

        #region Fields
        /// <summary>
        /// The progress bars control.
        /// </summary>
        private ProgressStatus m_ProgressStatus;
        /// <summary>
        /// The color to use for the progress bar's foreground color.
        /// </summary>
        private System.Drawing.Color m_ProgressForeColor;
        /// <summary>
        /// The color to use for the progress bar's background color.
        /// </summary>
        private System.Drawing.Color m_ProgressBackColor;
        /// <summary>
        /// The text to display at the top of the Splash (app name).
        /// </summary>
        private string m_SoftwareTitle;
        /// <summary>
        /// The text to display in the product descriptor area on the Splash.
        /// </summary>
        private string[] m_ProductDescriptor;
        /// <summary>
        /// Show the progress bar?
        /// </summary>
        private bool m_ShowProgressBar;
        /// <summary>
        /// The progress bar's percentage value. This value will be normalized
        /// to be a value between 0 and 100.
        /// </summary>
        private int m_ProgressPercent;
        /// <summary>
        /// Should the splash show text log messages.
        /// </summary>
        private bool m_ShowLog;
        /// <summary>
        /// The text to display as log in the bottom of the Splash.
        /// </summary>
        private List<string> m_LogText;
        /// <summary>
        /// The index in the collection of the debug text to start displaying from.
        /// </summary>
        private int m_CurrentDebugLineStart;
        /// <summary>
        /// All the text for the debug output.
        /// </summary>
        private List<string> m_DebugLines = new List<string>();
        /// <summary>
        /// Indicates that the debug output should be shown.
        /// </summary>
        private bool m_ShowDebugOutput;
        /// <summary>
        /// The maximum number of lines of debug output to display at one time.
        /// </summary>
        private int m_MaxVisibleDebugLines = 26;
        /// <summary>
        /// The background image filename to use for the splash.
        /// </summary>
        private string m_BackgroundImageFile = null;
        /// <summary>
        /// The background image to use for the splash.
        /// </summary>
        private Image m_BackgroundImage = null;
        /// <summary>
        /// The backbuffer bitmap used to draw the verbage on the splash.
        /// </summary>
        private Bitmap m_BackBitmap = null;
        /// <summary>
        /// The backbuffer bitmap has been recreated and the background image
        /// needs to be re-loaded and partially written to the backbuffer.
        /// </summary>
        private bool m_ForceRepaintBackground = false;
        /// <summary>
        /// The rectangle where the copyright text is drawn. 
        /// </summary>
        private Rectangle m_CopyrightRect;
        /// <summary>
        /// The rectangle of a customer's image will be displayed in the splash.
        /// </summary>
        private Rectangle m_AppGraphicRect;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The label showing the debug output.
        /// </summary>
        private System.Windows.Forms.Label m_DebugLabel;
        /// <summary>
        /// The panel bordering the debug output.
        /// </summary>
        private System.Windows.Forms.Panel m_BorderPanel;
        /// <summary>
        /// The panel drawing the vertical scroll indicator for the debug output.
        /// </summary>
        private System.Windows.Forms.Panel m_VScrollPanel;
        #endregion Fields
        
        #region Iniitalization
        /// <summary>
        /// Initializes a new instance of the KeysightSplashControl class.
        /// </summary>
        public KeysightSplashControl()
        {
            InitializeComponent();

            

            m_ProgressStatus = new ProgressStatus(); 
            m_ProgressStatus.Height = Math.Max(this.Height / 10, 40);
            m_ProgressStatus.Dock = DockStyle.Bottom;
            m_ProgressStatus.Visible = false;
            m_ProgressStatus.ProgressBackColor = KeysightLightGray;
            m_ProgressStatus.ProgressForeColor = KeysightRed;
            m_ProgressStatus.KeyDown += new KeyEventHandler(KeysightSplashControl_KeyDown);
            this.Controls.Add(m_ProgressStatus);           

            this.ProgressForeColor = KeysightDarkGray;
            this.ProgressBackColor = KeysightLightGray;


            SizeF size;
            using (Graphics g = this.CreateGraphics())
            {
                // Measure the string.
                size = g.MeasureString("gX", m_DebugLabel.Font);
                int debugoutputlinespacing = 2;
                m_MaxVisibleDebugLines = (int)(m_DebugLabel.Height / (size.Height + debugoutputlinespacing));
            }

            string[] fileCandidateNames = new string[] { "KeysightFFoxSplash2_640x480.png", "KeysightFFoxSplash_640x480.png" };
            foreach (string candidateFileName in fileCandidateNames)
            {
                string fileCandidate = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName), candidateFileName);
                if (File.Exists(fileCandidate))
                {
                    m_BackgroundImageFile = fileCandidate;
                    break;
                }
            }

        }
        #endregion Iniitalization

        

        #region Progress Control Properties
        /// <summary>
        /// Gets/sets the fill color for the progress bar.
        /// </summary>
        public System.Drawing.Color ProgressForeColor
        {
            get
            {
                return m_ProgressForeColor;
            }
            set
            {
                m_ProgressForeColor = value;
                // not thread safe, doesn't seem to require it though
                SafeInvalidate();
            }
        }

        /// <summary>
        /// Gets/sets the background color for the progress bar.
        /// </summary>
        public System.Drawing.Color ProgressBackColor
        {
            get
            {
                return m_ProgressBackColor;
            }
            set
            {
                m_ProgressBackColor = value;
                // not thread safe, doesn't seem to require it though
                SafeInvalidate();
            }
        }
        #endregion Progress Control Properties

        #region Splash Specific Properties
        /// <summary>
        /// Gets/sets the text to display as the title of the program.
        /// </summary>
        public string SoftwareTitle
        {
            get
            {
                return m_SoftwareTitle;
            }
            set
            {
                m_SoftwareTitle = value;
                SafeInvalidate();
            }
        }

        /// <summary>
        /// Gets/sets text to display after SoftwareTitle.
        /// </summary>
        public string SoftwareTitle2 { get; set; }

        /// <summary>
        /// Gets/sets ther text to be displayed in the product descriptor area on the Splash.
        /// </summary>
        public string[] ProductDescriptor
        {
            get
            {
                return m_ProductDescriptor;
            }
            set
            {
                m_ProductDescriptor = value;
                SafeInvalidate();
            }
        }

        /// <summary>
        /// Gets/sets the text to use for the copyright years.
        /// </summary>
        public string CopyrightYears { get; set; }

        /// <summary>
        /// Sets the text for to appear in the additional text area.
        /// </summary>
        /// <param name="items"></param>
        public void SetAdditionalText(IEnumerable<string> items)
        {
            AdditionalText = new List<string>(items).ToArray();
            SafeInvalidate();
        }

        /// <summary>
        /// The additional text to show on the splash.
        /// </summary>
        private string[] AdditionalText { get ; set ; }

        #endregion Splash Specific Properties

        
    

        #region Progress Bar Properties
        /// <summary>
        /// Gets/sets whether the progress bar should be displayed on the Splash.
        /// </summary>
        public bool ShowProgress
        {
            get 
            {
                return m_ShowProgressBar;
            }
            set
            {
                if (m_ShowProgressBar == value)
                {
                    return;
                }

                m_ShowProgressBar = value;

                SafeInvalidate();
            }
        }

        /// <summary>
        /// Gets/sets the progress percent to use for the progress bar.
        /// </summary>
        public int ProgressPercent
        {
            get 
            {
                return m_ProgressPercent;
            }
            set
            {
                var progressValue = Math.Min(100, Math.Max(0, value));

                if(progressValue == m_ProgressPercent)
                    return;

                m_ProgressPercent = progressValue;

                // during normal startup, progress is shown on top of the background image.
                // during debug output, the debug label is on top, so we need to use the progress panel control.
                if (m_ShowDebugOutput)
                {
                    m_ProgressStatus.ProgressValue = m_ProgressPercent;
                }

                SafeInvalidate();
            }
        }
        #endregion Progress Bar Properties

        #region Main Status Property        
        /// <summary>
        /// Gets/sets the status to be displayed above the progress bar visual.
        /// </summary>
        public string MainStatusText
        {
            get
            {
                return m_ProgressStatus.StatusText;
            }
            set
            {
                m_ProgressStatus.StatusText = value;
            }
        }        
        #endregion Main Status Property        

        #region Log Properties
        /// <summary>
        /// Gets/sets whether log messages should be displayed in the splash.
        /// </summary>
        public bool ShowLog
        {
            get
            {
                return m_ShowLog;
            }
            set
            {
                m_ShowLog = value;
                SafeInvalidate();
            }
        }

        /// <summary>
        /// Gets the text log messages to be displayed in the scoreboard; up to 5 lines.
        /// </summary>
        public string[] LogText
        {
            get
            {
                if (m_LogText != null)
                {
                    return m_LogText.ToArray();
                }
                return null;
            }
        }

        /// <summary>
        /// Appends the given string to the end of the Log.
        /// </summary>
        /// <param name="line">The string to append to the Log.</param>
        public void AppendLogText(string line)
        {
            if (m_LogText == null)
            {
                m_LogText = new List<string>();
            }
            m_LogText.Add(line);
            while (m_LogText.Count > MAX_LOG_ITEMS)
            {
                m_LogText.RemoveAt(0);
            }

            SafeInvalidate();
        }

        /// <summary>
        /// Deletes all text from the Log.
        /// </summary>
        public void ClearLogText()
        {
            m_LogText = null;
            SafeInvalidate();
        }
        #endregion Log Properties

        #region Debug Output Methods/Properties
        /// <summary>
        /// Gets/sets the index in the collection of all debug lines which is to be displayed as the first visible.
        /// </summary>
        private int CurrentDebugLineStart
        {
            get { return m_CurrentDebugLineStart; }
            set 
            { 
                int theValue = Math.Max(0, Math.Min(value, m_DebugLines.Count - m_MaxVisibleDebugLines));
                if (theValue == m_CurrentDebugLineStart)
                    return; 

                m_CurrentDebugLineStart = theValue;

                UpdateDebugLabel();                

                m_VScrollPanel.Invalidate();
            }
        }

        /// <summary>
        /// Updates the debug label 
        /// </summary>
        private void  UpdateDebugLabel()
        {
 	        if(this.InvokeRequired)
            {
                this.BeginInvoke(new Action(UpdateDebugLabel));
                return;
            }

            m_DebugLabel.Text = GetDebugText(-1);
            m_VScrollPanel.Invalidate();
        }

        /// <summary>
        /// Gets the number of lines indicated by the given index.
        /// </summary>
        /// <param name="startLineIndex">The index in the collection where to get lines of output.</param>
        /// <returns>The lines of text to display.</returns>
        private string GetDebugText(int startLineIndex)
        {
            if(startLineIndex < 0 )
            {
                startLineIndex = m_CurrentDebugLineStart;
            }

            StringBuilder sb = new StringBuilder();

            lock (m_DebugLines) // lines come from the loader thread too
                for (int i = startLineIndex; 
                        i < m_DebugLines.Count && i < startLineIndex + m_MaxVisibleDebugLines;
                         i++)
                {
                    sb.Append(m_DebugLines[i]);
                    sb.Append("\r\n");
                }
            return sb.ToString();
        }

        /// <summary>
        /// Add a line of debug text to the end of the debug output.
        /// </summary>
        /// <param name="line">A single line of debug output.</param>
        public void AddDebugLine(String line)
        {
            string crlf = "\r\n";
            line = line.Replace(crlf, "\n");
            //if there is a line-feed at the end of the pattern, substr it out, otherwise
            if (line.EndsWith("\n"))
                line = line.Substring(0, line.Length - 1);

            lock (m_DebugLines)
            {
                bool isPinnedToBottom = m_CurrentDebugLineStart >= m_DebugLines.Count - m_MaxVisibleDebugLines;

                //now, split the lines into distinct lines as delimited by line feeds
                m_DebugLines.AddRange(line.Split('\n'));
                if (isPinnedToBottom)
                    m_CurrentDebugLineStart = Math.Max(0, m_DebugLines.Count - m_MaxVisibleDebugLines);
            }

            
            UpdateDebugLabel();
        }

        /// <summary>
        /// Clears out the current collection of debug output.
        /// </summary>
        public void ClearDebugText()
        {
            lock (m_DebugLines)
                m_DebugLines.Clear();
            CurrentDebugLineStart = 0;
            UpdateDebugLabel();
        }

        /// <summary>
        /// Gets/sets whether the debug output panel should be displayed instead of the splash image.
        /// </summary>
        public bool ShowDebugOutput
        {
            get
            {
                return m_ShowDebugOutput;
            }
            set
            {
                if (value == m_ShowDebugOutput)
                    return;

                Action <bool> f = (bool theValue) =>           
                {             
                    m_ShowDebugOutput = theValue;

                    m_DebugLabel.Visible = theValue;
                    m_BorderPanel.Visible = theValue;
                    m_ProgressStatus.Visible = theValue;

                    if(theValue)
                    {
                        this.Focus();
                        m_ProgressStatus.ProgressValue = m_ProgressPercent;
                        // free the background image.
                        KillBitmap(BitmapID.BackBuffer);
                    }

                    SafeInvalidate();
                };

                if (this.InvokeRequired)
                {
                    this.BeginInvoke(f, new object[] { value });
                    return;
                }

                // already on the correct thread
                f(value);

            }
        }

             

        #endregion Debug Output Methods/Properties

      

        /// <summary>
        /// Gets/sets the file name for an people image.
        /// </summary>
        public string BackgroundImageFile
        {
            set
            {
                if (m_BackgroundImageFile == value)
                    return;

                this.Invoke(new Action<string>(SetBackgroundImage), value);
            }
            get
            {
                return m_BackgroundImageFile;
            }
        }


        /// <summary>
        /// Sets the background image used in the splash.
        /// </summary>
        /// <param name="imageFile"></param>
        private void SetBackgroundImage(string imageFile)
        {
            if (imageFile == null && m_BackgroundImageFile == null)
                return;

            if (m_BackgroundImageFile == imageFile && m_BackgroundImage!=null)
                return;

            m_BackgroundImageFile = imageFile;

            // clean up the old image.
            if (m_BackgroundImage != null)
            {
                m_BackgroundImage.Dispose();
                m_BackgroundImage = null;
            }

            if (m_BackgroundImageFile != null && File.Exists(m_BackgroundImageFile))
            {
                try
                {
                    m_BackgroundImage = new Bitmap(m_BackgroundImageFile);
                }
                catch { m_BackgroundImageFile = null; }

            }

            this.Invalidate();
        }

        /// <summary>
        /// Invalidates the area that should be repainted.
        /// </summary>
        private void SafeInvalidate()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(SafeInvalidate));
                return;
            }

            this.Invalidate();
        }


       #region Paint Support
        /// <summary>
        /// Keysight trademark light gray.
        /// </summary>
        private Color KeysightLightGray
        {
            get { return Color.FromArgb(235, 235, 235); }
        }

        /// <summary>
        /// Keysight trademark mid gray.
        /// </summary>
        private Color KeysightMidGray
        {
            get { return Color.FromArgb(190, 190, 190); }
        }

        /// <summary>
        /// Keysight trademark dark gray.
        /// </summary>
        private Color KeysightDarkGray
        {
            get { return Color.FromArgb(156, 156, 156); }
        }

        /// <summary>
        /// Keysight trademark dark gray variant (where they actually use it).
        /// </summary>
        private Color KeysightDarkGray2
        {
            get { return Color.FromArgb(113, 113, 113); }
        }

        /// <summary>
        /// Keysight trademark black.
        /// </summary>
        private Color KeysightBlack
        {
            get { return Color.FromArgb(21, 19, 12); }
        }

        /// <summary>
        /// Keysight trademark red.
        /// </summary>
        private Color KeysightRed
        {
            get { return Color.FromArgb(233, 0, 41); }
        }


        /// <summary>
        /// Handles the PaintBackground event by doing nothing so that the Paint is used instead.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // do nothing (see remarks)
        }

        /// <summary>
        /// Handles the Paint event, which is overridden for MSPaint.
        /// Note: we must handle the Paint event (and override the OnPaintBackground),
        /// because GDI doesn't have proper support for redraw events within 
        /// a Splash screen loading.  See KB page:
        /// http://support.microsoft.com/kb/150867
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KeysightSplashControl_Paint(object sender, PaintEventArgs e)
        {
            if (ShowDebugOutput)
            {
                return;
            }

            this.UpdateKeysightBackground(true);


            Graphics gr = Graphics.FromImage(m_BackBitmap);
            int boxWidth = 404; //this was specified in the UI design            
            int boxHeight = boxWidth; //box is square

            //small left indent of red box 
            int appgfxLeftMargin = (int)(0.03217822f * boxWidth);
            //top margin is ~(1 - 368/404)
            int appgfxTopMargin = (int)(0.9108911f * boxHeight);
            //red rectangle is 128/404 by 12/404 units
            Rectangle progressRect = new Rectangle(appgfxLeftMargin + m_AppGraphicRect.Left,
                    appgfxTopMargin + m_AppGraphicRect.Top,                    
                    (int)(0.35148516f * boxWidth),
                    (int)(0.02970297f * boxHeight)
                );

            if (ShowProgress)
            {
                DrawProgress(gr, progressRect, this.ProgressPercent);
            }


            if (ShowLog)
            {
                Rectangle logRect = progressRect;
                logRect.Y = m_AppGraphicRect.Bottom + 12;
                logRect.Height = progressRect.Top - 3 - logRect.Y;
                using (SolidBrush genericBrush = new SolidBrush(KeysightLightGray))
                {
                    gr.FillRectangle(genericBrush, logRect);
                }
                if (LogText != null && LogText.Length > 0)
                {
                    logRect.Inflate(-2, -2);

                    using (System.Drawing.Font stdFont = new System.Drawing.Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular))
                    {
                        // Measure the string.
                        SizeF size = gr.MeasureString("gT", stdFont);
                        using (SolidBrush genericBrush = new SolidBrush(Color.Black))
                        {
                            for (int i = 0; i < LogText.Length; i++)
                            {
                                gr.DrawString(LogText[i], stdFont, genericBrush, logRect);
                                logRect.Y += (int)size.Height;
                                logRect.Height -= (int)size.Height;
                            }
                        }
                    }
                }


            }
            e.Graphics.DrawImage(this.m_BackBitmap, 0, 0);
            gr.Dispose();
        }

        /// <summary>
        /// Updates the backbuffer that contains the background image.
        /// </summary>
        private void UpdateKeysightBackground(bool force)
        {
            bool repaint = force || m_ForceRepaintBackground || m_BackBitmap == null;

            if (m_BackBitmap == null)
            {
                m_BackBitmap = new Bitmap(this.Width, this.Height);
            }

            if (!repaint)
            {
                return;
            }
            m_ForceRepaintBackground = false;
            SetBackgroundImage(this.m_BackgroundImageFile);

            bool userSpecifiedImage = m_BackgroundImage != null && m_BackgroundImage.Height == 480 && m_BackgroundImage.Width == 640;

            Graphics gr = Graphics.FromImage(m_BackBitmap);



            int sideRectRight = 0;
            SizeF textRectSize;//the measureString return type

            //fix the splash box sizes
            int boxWidth = 404; //this was specified in the UI design            
            int boxHeight = boxWidth; //box is square

            int copyrightHeight = (int)Math.Round(0.00990099f * boxHeight);

            //measure line is the remaining length between the splash screen bottom (the red box) and the bottom of the text box.
            //however Validate f/f VNA (L/SLA) still needs this as a constant.
            int redboxHeight = (int)(.418f * boxHeight);

            int measureLineFooterBuffer = (int)(0.685 * boxHeight);

            //zero the sidewall color box and the inner rectangle

            //this is the fixed width border
            Rectangle positionRect = new Rectangle((Width - boxWidth) / 2, (Height - boxHeight) / 2, boxWidth, boxHeight);

            Rectangle topWallOuterRect = new Rectangle(0,
                    0,
                    Width,
                    measureLineFooterBuffer + copyrightHeight + 15 + positionRect.Y);

                //copyright../keysight logo blue box
            Rectangle topWallInnerRect = new Rectangle(0,
                   topWallOuterRect.Height,
                   Width,
                   copyrightHeight);

                //black box
            Rectangle blackOuterRect = new Rectangle(0,
                    topWallInnerRect.Bottom,
                    Width,
                    Height - topWallInnerRect.Bottom
                );



            //the wallpaint rectangle in the drawing document is border and the rectangle inscribed in it (they are not drawn separately)
            Rectangle splashWallColorRect = new Rectangle(positionRect.X, positionRect.Y,
                redboxHeight,
                measureLineFooterBuffer);

            //this is the light gray wall
            Rectangle sideWallOuterRect = new Rectangle(splashWallColorRect.Right,
                positionRect.Y,
                boxWidth - splashWallColorRect.Width,
                measureLineFooterBuffer
                );

            //inner rectangle dark gray rectangle
            Rectangle backdropInnerRect = new Rectangle(positionRect.X,
                    splashWallColorRect.Bottom,
                    boxWidth,
                    copyrightHeight);


            //bottom rectangle dark gray             
            Rectangle backdropRect = new Rectangle(positionRect.X,
                    backdropInnerRect.Bottom,
                    boxWidth,
                    boxHeight - backdropInnerRect.Bottom + positionRect.Y);


            ////rectangle to help determine location of app graphic
            m_AppGraphicRect = splashWallColorRect;

            if (userSpecifiedImage)
            {
                gr.DrawImage(this.m_BackgroundImage, 0, 0);
                sideRectRight = 309;
                redboxHeight = 131;

                if (this.AdditionalText != null)
                {
                    using (System.Drawing.Font textFont = new System.Drawing.Font("Keysight Sans Condensed", 10, FontStyle.Regular))
                    using (SolidBrush textBrush = new SolidBrush(Color.Black))
                    {
                        for (int i = 0; i < this.AdditionalText.Length && i < 4; i++)
                        {
                            RectangleF textRect = new RectangleF(sideRectRight, redboxHeight, 300, 400);
                            gr.DrawString(this.AdditionalText[i], textFont, textBrush, textRect);
                            textRectSize = gr.MeasureString(this.AdditionalText[i], textFont);
                            redboxHeight += (int)(textRectSize.Height + 2);
                        }
                    }
                }

            }
            else
            {
                
                FillRect(gr, topWallOuterRect, KeysightDarkGray);
                FillRect(gr, topWallInnerRect, KeysightLightGray);
                FillRect(gr, blackOuterRect, KeysightBlack);

                FillRect(gr, splashWallColorRect, KeysightDarkGray);
                FillRect(gr, sideWallOuterRect, KeysightLightGray);               
                FillRect(gr, backdropInnerRect, KeysightDarkGray2);
                FillRect(gr, backdropRect, KeysightRed);

                Image foxImage = m_BackgroundImage ?? StartupShell.Properties.Resources.red_fox_sm;
  
                //draw the red fox
                gr.DrawImage(foxImage,
                    splashWallColorRect,
                    new Rectangle(0, 0, foxImage.Width, foxImage.Height),
                    GraphicsUnit.Pixel);
                if (foxImage != m_BackgroundImage)
                    foxImage.Dispose();
                int copyrightbaseline = 73;
                int copyrightOffsetCorrection = 7; 
                redboxHeight = copyrightbaseline  ;

                

                //currently "Keysight Technologies" logo
                Bitmap bitmap = StartupShell.Properties.Resources.KeysightLogo;
                int xpos = backdropRect.Left + backdropRect.Width/2 + (backdropRect.Width / 2 - bitmap.Width) /2;
                int ypos = backdropRect.Y   + (backdropRect.Height - bitmap.Height) /2;
                gr.DrawImage(bitmap, xpos, ypos);
                bitmap.Dispose();

                bitmap = StartupShell.Properties.Resources.FieldFoxAnalyzerAntialiased;
                xpos = (int)(positionRect.X + boxWidth * ((310 - positionRect.X) / 404.0f));
                ypos = (int)(positionRect.Y + boxHeight * ((76 - positionRect.Y) / 404.0f));
                gr.DrawImage(bitmap, xpos, ypos);

                int keysightLogoFontyPos = (int)(ypos + bitmap.Height + .028f*boxHeight);
                bitmap.Dispose();
                //currently the copyright image
                bitmap = StartupShell.Properties.Resources.KeysightTechnologiesCopyright2014Antialiased;
                xpos = (int)(positionRect.X + boxWidth * ((132 - positionRect.X) / 404.0f));
                ypos = (int)(positionRect.Y + boxHeight * ((421 - positionRect.Y) / 404.0f));
                gr.DrawImage(bitmap, xpos, ypos);
                bitmap.Dispose();
                m_CopyrightRect = new Rectangle(positionRect.X + boxWidth / 30, ypos, boxWidth, boxHeight / 20);
                

                
                using (SolidBrush textBrush = new SolidBrush(Color.Black))
                {
                    sideRectRight = positionRect.X + (int)(.47f * boxWidth);

                    if (this.AdditionalText != null)
                    {
                        redboxHeight = keysightLogoFontyPos;
                        using (System.Drawing.Font textFont = new System.Drawing.Font("Keysight Sans Condensed", 10, FontStyle.Regular))
                        {
                            for (int i = 0; i < this.AdditionalText.Length && i < 4; i++)
                            {
                                RectangleF textRect = new RectangleF(sideRectRight + 2, redboxHeight, 300, 400);
                                gr.DrawString(this.AdditionalText[i], textFont, textBrush, textRect);
                                textRectSize = gr.MeasureString(this.AdditionalText[i], textFont);
                                redboxHeight = (int)(redboxHeight + textRectSize.Height + 2);
                            }
                        }
                    }                   
                }
                DrawMeasureBars(gr, splashWallColorRect, positionRect.X + boxWidth, copyrightbaseline + copyrightOffsetCorrection, boxWidth);
                
            }
            gr.Dispose();
        }

        /// <summary>
        /// Use multiple bars for each measure bar (indexed by lineLength's indexes).
        /// </summary>
        /// <param name="clientRect"></param>
        /// <param name="lineLength"></param>
        private void GetMeasureBarLengths(int clientRectHeight, out int[] lineLength)
        {
            lineLength = new int[3];
            lineLength[0] = (int)((clientRectHeight * 14.0 / 318.0));
            lineLength[1] = lineLength[0] * 2;
            lineLength[2] = (int)(1.66 * lineLength[1]);
        }

        /// <summary>
        /// Gets the spacing between measure bar increments.
        /// </summary>
        /// <param name="boxWidth"></param>
        /// <returns></returns>
        private double GetMeasureIncrementSpacing(int boxWidth)
        {
            return boxWidth / 36.0;
        }

        /// <summary>
        /// Draws measure bars.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="logRect"></param>
        /// <param name="gfxRectYPos"></param>
        /// <param name="lineSpacing"></param>
        /// <param name="lineIndices"></param>
        /// <param name="c"></param>
        private void DrawBars(Graphics g, Point lowerLeftStart, int clientRectHeight, double lineSpacing, int[] lineIndices, Color c)
        {
            int[] lineLength;
            GetMeasureBarLengths(clientRectHeight, out lineLength);

            using (Pen bPen = new Pen(c, 1.0f))
            {
                for (int j = 0; j < lineIndices.Length; j++)
                {
                    int xpos = lowerLeftStart.X + (int)Math.Round((j + 1) * lineSpacing);
                    g.DrawLine(bPen,
                        xpos, lowerLeftStart.Y,
                        xpos, lowerLeftStart.Y - lineLength[lineIndices[j]]
                    );
                }
            }
        }

        /// <summary>
        /// Draws the measure bars below the right and left box of the 404x404 splash.
        /// Also draws a straight red verical line above the right hand side bar.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="appGraphicRectangle"></param>
        /// <param name="boxRectRight"></param>
        /// <param name="indicatorLineTopY"></param>
        /// <param name="totalSplashBoxWidth"></param>
        private void DrawMeasureBars(Graphics g, Rectangle appGraphicRectangle, int boxRectRight, int indicatorLineTopY, int totalSplashBoxWidth)
        {

            int[] lineIndices = new int[] { 0, 1, 0, 2, 0, 1, 0, 2, 0, 1, 0, 2, 0, 1 /*nothing right*/ };


            int lineLowerLeftStartY = (int)(0.8731884f * appGraphicRectangle.Height) + appGraphicRectangle.Top;
            double measureIncrementSpacing = GetMeasureIncrementSpacing(totalSplashBoxWidth);

            //lower left start from the top left box corner (a straight line off the end)

            DrawBars(g,
                    new Point(appGraphicRectangle.Left, lineLowerLeftStartY),
                    appGraphicRectangle.Height,
                    measureIncrementSpacing,
                    lineIndices,
                    KeysightLightGray
                );

            //lower left start from the top right box corner (a straight line off the end)
            lineIndices = new int[] { 0, 0, 1, 0, 2, 0, 1, 0, 2, 0, 1, 0, 2, 0, 1, 0, 2, 0, 1, 0 /*nothing left*/ };
            DrawBars(g,
                    new Point(appGraphicRectangle.Right, lineLowerLeftStartY),
                    appGraphicRectangle.Height,
                    measureIncrementSpacing,
                    lineIndices,
                    KeysightRed
                );


            //need gray bars infront of the red ones             
            lineIndices = new int[] { 0, 1, 0, 2, 0, 1, 0, 2, 0, 1 /*nothing right and nothing left*/ };
            DrawBars(g,
                            new Point(appGraphicRectangle.Left, lineLowerLeftStartY),
                            appGraphicRectangle.Height, -measureIncrementSpacing,
                            lineIndices,
                            KeysightLightGray
                        );

            DrawBars(g,
                            new Point(boxRectRight, lineLowerLeftStartY),
                            appGraphicRectangle.Height,
                            measureIncrementSpacing, lineIndices, KeysightLightGray
                        );


            //this is the upper straight red line
            using (Pen p = new Pen(KeysightRed, 1.0f))
            {
                int lineX = (int)(appGraphicRectangle.Right + measureIncrementSpacing);
                g.DrawLine(p, lineX, lineLowerLeftStartY, lineX, indicatorLineTopY);
            }
        }


        /// <summary>
        /// Fills the given rectangle with the given color.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="r"></param>
        /// <param name="c"></param>
        private static void FillRect(Graphics g, Rectangle r, Color c)
        {
            using (SolidBrush sb = new SolidBrush(c))
            {
                g.FillRectangle(sb, r);
            }
        }

        /// <summary>
        /// Handles the Paint event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_FieldFoxSplashScreen_Paint(object sender, PaintEventArgs e)
        {
            if (ShowDebugOutput)
                return;

            this.UpdateKeysightBackground(true);


            Graphics gr = Graphics.FromImage(m_BackBitmap);


            //progress bar should be the width of the copyright
            //but it should be near the top of the logo box
            Rectangle progressRect = new Rectangle(m_CopyrightRect.Left, m_CopyrightRect.Top - 15,
                 m_AppGraphicRect.Width - 2 * (m_CopyrightRect.Left - m_AppGraphicRect.Left),
                    12);

            if (ShowProgress)
            {
                DrawProgress(gr, progressRect, this.ProgressPercent);
            }


            if (ShowLog)
            {
                Rectangle logRect = progressRect;
                logRect.Y = this.m_AppGraphicRect.Bottom + 12;
                logRect.Height = progressRect.Top - 3 - logRect.Y;
                using (SolidBrush genericBrush = new SolidBrush(KeysightLightGray))
                {
                    gr.FillRectangle(genericBrush, logRect);
                }
                if (LogText != null && LogText.Length > 0)
                {
                    logRect.Inflate(-2, -2);

                    using (System.Drawing.Font stdFont = new System.Drawing.Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular))
                    {
                        // Measure the string.
                        SizeF size = gr.MeasureString("gT", stdFont);
                        using (SolidBrush genericBrush = new SolidBrush(Color.Black))
                        {
                            for (int i = 0; i < LogText.Length; i++)
                            {
                                gr.DrawString(LogText[i], stdFont, genericBrush, logRect);
                                logRect.Y += (int)size.Height;
                                logRect.Height -= (int)size.Height;
                            }
                        }
                    }
                }
            }
            e.Graphics.DrawImage(this.m_BackBitmap, 0, 0);

        }

        /// <summary>
        /// Draws the progress bar and the progress percent.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="progressRect"></param>
        /// <param name="progressPercent"></param>
        private void DrawProgress(Graphics g, Rectangle progressRect, int progressPercent)
        {
            //black background, flush with the inner edges of the splash
            using (SolidBrush sb = new SolidBrush(ProgressBackColor))
            {
                g.FillRectangle(sb, progressRect);
            }            

            using (SolidBrush progSB = new SolidBrush(ProgressForeColor))
            {

                Rectangle progRect = progressRect;                
                progRect.Width = (int)((double)progRect.Width * this.ProgressPercent / 100.0);
                g.FillRectangle(progSB, progRect);
            }


            using (System.Drawing.Font stdFont = new System.Drawing.Font("Keysight Sans", 8, FontStyle.Regular))
            {                
                using (SolidBrush genericBrush = new SolidBrush(Color.Black))
                {
                    StringFormat format = new StringFormat();
                    format.LineAlignment = StringAlignment.Center;
                    format.Alignment = StringAlignment.Center;
                    g.DrawString(string.Format("{0}%", progressPercent), stdFont, genericBrush, progressRect, format);
                    format.Dispose();
                }
            }

        }

        #endregion

        #region Added utility Methods

        /// <summary>
        /// Handles the resize event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KeysightSplashControl_Resize(object sender, System.EventArgs e)
        {
            //Free up the membery associated with the (potentially) large back buffer.
            if (m_BackBitmap != null)
            {
                if (m_BackBitmap.Width != this.Width || m_BackBitmap.Height != this.Height)
                {
                    m_BackBitmap.Dispose();
                    m_BackBitmap = null;
                }
            }
        }

        /// <summary>
        /// Identify the bitmaps that can be freed.
        /// </summary>
        enum BitmapID
        {
            /// <summary>
            /// The main background image used to draw the splash.
            /// </summary>
            BackBuffer,
            /// <summary>
            /// The bitmap holding a custom people image.
            /// </summary>
            UserImage
        };

        /// <summary>
        /// Frees the specified bitmap.
        /// </summary>
        /// <param name="bitmap"></param>
        private void KillBitmap(BitmapID id)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<BitmapID>(KillBitmap), id);
                return;
            }

            switch (id)
            {
                case BitmapID.BackBuffer:
                    if (m_BackBitmap != null)
                    {
                        m_BackBitmap.Dispose();
                        m_BackBitmap = null;
                    }
                    break;
                case BitmapID.UserImage:
                    if (m_BackgroundImage != null)
                    {
                        m_BackgroundImage.Dispose();
                        m_BackgroundImage = null;
                    }
                    break;
            }
        }
        /// <summary>
        /// Release any memory allocated by bitmaps.
        /// </summary>
        internal void MemorySave()
        {
            KillBitmap(BitmapID.BackBuffer);
            KillBitmap(BitmapID.UserImage);
        }

        #endregion


        
        #region DebugOutputMethods

        /// <summary>
        /// handle keydown events for moving around the log outputs on the splash screen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KeysightSplashControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyValue == (int)Keys.Down)
                CurrentDebugLineStart = CurrentDebugLineStart + 1;
            
            if (e.KeyValue == (int)Keys.Up)
                CurrentDebugLineStart = CurrentDebugLineStart - 1;

            if (e.KeyValue == (int)Keys.PageDown)
                CurrentDebugLineStart = CurrentDebugLineStart + m_MaxVisibleDebugLines;

            if (e.KeyValue == (int)Keys.PageUp)
                CurrentDebugLineStart = CurrentDebugLineStart - m_MaxVisibleDebugLines;

            if (e.KeyValue == (int)Keys.Home || e.KeyValue == (int)Keys.Back)
                CurrentDebugLineStart = 0;

            if (e.KeyValue == (int)Keys.End || e.KeyValue == (int)Keys.Enter)
                CurrentDebugLineStart = int.MaxValue;

            if (e.KeyCode == Keys.S && e.Control) // KeyCode, as Mono's KeyValue keeps the modifiers
            {
                //save the debug text to a text file in the user storage folder
                using (StreamWriter sw = new StreamWriter(Path.Combine(Agilent.FieldFox.Utility.FileSystem.UserStoragePath, "SplashLog.txt")))
                {
                    sw.Write(m_DebugLabel.Text); 
                    sw.Flush(); 
                }
            }            
        }



        /// <summary>
        /// Paints the simple vertical scrollbar for the debug output scrolling.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_VScrollPanel_Paint(object sender, PaintEventArgs e)
        {
            int borderThickness = 1;

            //given the total output and the number of lines of output
            double shownPercentage = (double)m_MaxVisibleDebugLines / m_DebugLines.Count;
            if (shownPercentage >= 1.0)
            {
                //not enough lines of output to scroll yet, just return                
                return;

            }

            double scrollThumbHeight = Math.Max(8, shownPercentage * m_VScrollPanel.Height);
                        
            //the scroll thump top is proportional to the how far down the current scroll start is relative to the total number of lines.
            double scrollThumbTop = borderThickness + ((double)CurrentDebugLineStart / (m_DebugLines.Count - m_MaxVisibleDebugLines)) * (m_VScrollPanel.Height - scrollThumbHeight - borderThickness);
            using (SolidBrush sb = new SolidBrush(Color.Black))
            {
                e.Graphics.FillRectangle(sb, new Rectangle(borderThickness, (int)scrollThumbTop, m_VScrollPanel.Width - 2 * borderThickness, (int)scrollThumbHeight));
            }            
            
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_DebugLabel = new System.Windows.Forms.Label();
            this.m_BorderPanel = new System.Windows.Forms.Panel();
            this.m_VScrollPanel = new System.Windows.Forms.Panel();
            this.m_BorderPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_DebugLabel
            // 
            this.m_DebugLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_DebugLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.m_DebugLabel.Location = new System.Drawing.Point(1, 1);
            this.m_DebugLabel.Name = "m_DebugLabel";
            this.m_DebugLabel.Size = new System.Drawing.Size(625, 478);
            this.m_DebugLabel.Text = "Test";
            this.m_DebugLabel.Visible = false;
            // 
            // m_BorderPanel
            // 
            this.m_BorderPanel.BackColor = System.Drawing.Color.Black;
            this.m_BorderPanel.Controls.Add(this.m_VScrollPanel);
            this.m_BorderPanel.Controls.Add(this.m_DebugLabel);
            this.m_BorderPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_BorderPanel.Location = new System.Drawing.Point(0, 0);
            this.m_BorderPanel.Name = "m_BorderPanel";
            this.m_BorderPanel.Size = new System.Drawing.Size(640, 480);
            this.m_BorderPanel.Visible = false;
            // 
            // m_VScrollPanel
            // 
            this.m_VScrollPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_VScrollPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(235)))), ((int)(((byte)(235)))));
            this.m_VScrollPanel.Location = new System.Drawing.Point(628, 1);
            this.m_VScrollPanel.Name = "m_VScrollPanel";
            this.m_VScrollPanel.Size = new System.Drawing.Size(11, 478);
            this.m_VScrollPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.m_VScrollPanel_Paint);
            // 
            // KeysightSplashControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.m_BorderPanel);
            this.Name = "KeysightSplashControl";
            this.Size = new System.Drawing.Size(640, 480);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.KeysightSplashControl_Paint);
            this.Resize += new System.EventHandler(this.KeysightSplashControl_Resize);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeysightSplashControl_KeyDown);
            this.m_BorderPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        }
    }
