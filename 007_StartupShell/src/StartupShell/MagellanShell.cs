/*
 * Full-screen startup form that shows a splash screen with a progress bar and then runs a
 * line-based startup script. On Load it checks the platform string and internal storage, and on
 * either failure it logs a message and queues a reboot. It then waits for the front panel and
 * queues ProcessINIFile on the thread pool. ProcessINIFile expands path placeholders in each line,
 * splits it into tokens and passes them to ProcessCommand. ProcessCommand starts processes, copies
 * or deletes files, sleeps, sets memory division, drives the key LED and power button, or sets
 * splash text. Most display properties forward to the splash control. The designer timer advances
 * the progress bar automatically from ProgressBarBegin to ProgressBarEnd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using Agilent.FieldFox.Utility;
using Agilent.CYVOTOR.Explorer.FirmwareInstall;

namespace StartupShell
{
    public partial class MagellanShell : Form
    {
        private Dictionary<string, string> m_EnvVars;
        private string m_StartupFile;
        private bool m_showScrollText = false;
        /// <summary>
        /// Last value pushed to the splash, already clamped to 0–100. The setter compares against
        /// it to skip redundant updates.
        /// </summary>
        private int m_progressBarValue = 0;
        private string m_ProductNumber = "";
        private string m_FWRev = "", m_SerialNum = "";
        /// <summary>
        /// Length of the automatic progress run in seconds; the timer multiplies it by 1000 to
        /// compare with elapsed milliseconds.
        /// </summary>
        private int m_progressDuration;
        private int m_autoDuration;
        /// <summary>
        /// Environment.TickCount captured when ProgressBarDuration is set; the timer measures
        /// elapsed milliseconds from here.
        /// </summary>
        int m_StartTicks = 0;
        /// <summary>
        /// Null, or a value starting with "UNKNOWN", stops startup in Load. Otherwise it replaces
        /// %PLATFORMS% in script lines and is passed to every SBMAccess call.
        /// </summary>
        string m_Platforms;
        /// <summary>
        /// Extra splash lines shown after the product number; starts empty so
        /// UpdateSplashProductDescriptor can always read Length.
        /// </summary>
        private string[]m_ProductDescriptor = new string[0];
        private KeysightSplashControl m_KeysightSplash;
        /// <summary>
        /// File names written to the temp Fonts folder; LoadFonts finds each resource by the name
        /// without its extension.
        /// </summary>
        private string[] m_Fonts ={ "KeysightSans.ttf", "KeysightSansBold.ttf", "KeysightSansCondensed.ttf" };
        /// <summary>
        /// Disposed and dropped by the Resize handler when its size no longer matches the form.
        /// </summary>
        private Bitmap m_BackBitmap;
        private delegate void CloseDelegate();

        /// <summary>
        /// Used by SYSMEMDIV to read the current split of memory between storage and program RAM,
        /// in pages.
        /// </summary>
        [DllImport("CoreDll.dll")]
        public static extern int GetSystemMemoryDivision(ref uint lpdwStorePages, ref uint lpdwRamPages, ref uint lpdwPageSize);
        [DllImport("CoreDll.dll")]
        public static extern int SetSystemMemoryDivision(uint lpdwStorePages);
        [DllImport("CoreDll.dll")]
        public static extern bool SetCursorPos(int X, int Y);

        /// <summary>
        /// GDI returns the number of fonts added, or zero on failure.
        /// </summary>
        [DllImport("coredll.dll", SetLastError = true)]
        public static extern int AddFontResource(string lpName);

        [DllImport("coredll.dll", SetLastError = true)]
        public static extern int RemoveFontResource(string lpName);


        public bool ShowScrollText
        {
            get { return m_showScrollText; }
            // Only forwards to the splash debug-output switch.
            set { ShowDebugOutput(value); }
        }

        public string MainStatusText
        {
            get { return m_KeysightSplash.MainStatusText; }
            set { m_KeysightSplash.MainStatusText = value; }
        }

        


        /// <summary>
        /// Rebuilds both lines from the current fields, so setting either FirmwareVersion or
        /// SerialNumber refreshes both.
        /// </summary>
        void UpdateSplashAdditionalInfo()
        {
            m_KeysightSplash.SetAdditionalText(new string[]{"Version: " + m_FWRev, 
                                                            "S/N: " + m_SerialNum});
        }

        public string FirmwareVersion
        {
            get { return m_FWRev; }
            set { m_FWRev = value; UpdateSplashAdditionalInfo(); }
        }

        public string SerialNumber
        {
            get { return m_SerialNum; }
            set { m_SerialNum = value; UpdateSplashAdditionalInfo(); }
        }


        public string CopyrightInfo
        {
            get { return m_KeysightSplash.CopyrightYears; }
            set { m_KeysightSplash.CopyrightYears = value; } 
        }

        void UpdateSplashProductDescriptor()
        {
            // The product number always goes first, followed by the descriptor lines. For example,
            // ProductNumber "X" with descriptors {"A","B"} gives {"X","A","B"}.
            string[] temp_descriptors = new string[ProductDescriptor.Length + 1];
            Array.Copy(ProductDescriptor, 0, temp_descriptors, 1,
                    ProductDescriptor.Length);
                temp_descriptors[0] = ProductNumber;
            m_KeysightSplash.ProductDescriptor = temp_descriptors;
        }
        public string ProductNumber
        {
            get { return m_ProductNumber; }
            set { m_ProductNumber = value; 
                UpdateSplashProductDescriptor();
            }
        }

        public string Title
        {
            get { return m_KeysightSplash.SoftwareTitle; }
            set { m_KeysightSplash.SoftwareTitle = value; }
        }

        public string BackgroundImageFile
        {
            get { return m_KeysightSplash.BackgroundImageFile; }
            set { m_KeysightSplash.BackgroundImageFile = value; }
        }

        public int ProgressBarValue
        {
            get
            {
                return m_progressBarValue;
            }
            set
            {
                // Clamps to 0–100: 150 becomes 100 and -5 becomes 0. An unchanged value never
                // touches the splash.
                if (value > 100) value = 100;
                if (value < 0) value = 0;
                if (value != m_progressBarValue)
                {
                    ProgressPercent = value;
                    m_progressBarValue = value;
                }
            }

        }
        public int ProgressBarBegin { get; set; }
        public int ProgressBarEnd { get; set; }
        public int ProgressBarDuration
        {
            // Automatic progress bar advances on each tick from ProgressBarBegin to ProgressBarEnd
            get { return m_progressDuration; }
            // Set ProgressBarBegin and ProgressBarEnd before this. The bar is reset to Begin only
            // when End is nonzero, and the clock restarts either way.
            set
            {
                m_progressDuration = value;
                m_StartTicks = Environment.TickCount;
                m_autoDuration = 0;
                if (ProgressBarEnd != 0)
                {
                    // Writes the field and the splash directly, bypassing the clamp and change
                    // check, so the next tick starts from Begin.
                    m_progressBarValue = ProgressBarBegin;
                    ProgressPercent = ProgressBarBegin;
                }
            }
        }
        public string ScrollingText
        {
            // Write-only; each assignment appends one entry to the splash debug output.
            set { AddDebugLine(value); }
        }

        public bool ShowMainStatusText
        {
            // Always reads false, and the setter discards its value.
            get { return false; }
            set { }
        }

        public MagellanShell(string startupFile,string platforms)
        {
            // Removes any registration of the same temp font paths before LoadFonts rewrites those
            // files. The result is ignored, so it does not matter when nothing was registered.
            UnloadFonts();
            LoadFonts();

            // The designer sets ClientSize to 640×480, so the size from before InitializeComponent
            // is restored. The bounds then become the full primary screen.
            Size originalSize = Size;

            m_StartupFile = startupFile;
            m_Platforms = platforms;

            m_EnvVars = FileSystem.PathDictionary;
            InitializeComponent();
            m_ProgressStatus.Visible = false;

            Size = originalSize;
            StartPosition = FormStartPosition.Manual;
            Bounds = Screen.PrimaryScreen.Bounds; // a form on the target fills its screen

            // Added after the designer controls and docked to fill, so it covers the form.
            m_KeysightSplash = new KeysightSplashControl();

            m_KeysightSplash.Dock = DockStyle.Fill;
            m_KeysightSplash.Visible = true;
            m_KeysightSplash.SoftwareTitle = "FieldFox";
            Controls.Add(m_KeysightSplash);

            ShowProgressBar = true;
           
        }

        public string Platforms
        {
            get { return m_Platforms; }
        }


        /// <summary>
        /// Runs on the UI thread in this order: cursor, platform check, storage check, front panel
        /// wait, then the script. Platform and storage failures return early without running the
        /// script. A missing front panel is only reported.
        /// </summary>
        private void MagellanShell_Load(object sender, EventArgs e)
        {
            SetCursorOffscreen();

            if (Platforms == null || Platforms.StartsWith("UNKNOWN"))
            {

                if( Platforms == null )
                    ScrollingText = "Platform Error: Initialization";
                else
                    ScrollingText = "Platform Error: " + Platforms.Replace("UNKNOWN,","");
                AppendLogText("Expected hardware not");
                AppendLogText("present.  Please reboot.");
                // The reboot is queued so Load returns and the form can display the message during
                // ScheduleReboot's wait.
                ThreadPool.QueueUserWorkItem(ScheduleReboot, Platforms);
                return;
            }

            DiskVolume InternalStorage = new DiskVolume(FileSystem.UserStoragePath);
            if (InternalStorage.Available == false)
            {
                ScrollingText = "Internal Storage Error";
                AppendLogText("Expected hardware not");
                AppendLogText("present.  Please reboot.");
                ThreadPool.QueueUserWorkItem(ScheduleReboot, Platforms);
                return;
            }


            // Wait for the front panel to be present. 
            {
                // count-- == 0 breaks only on the sixth failure, so there are up to six attempts
                // with a one-second sleep after each of the first five. All of this blocks the UI
                // thread.
                int count = 5;
                bool found = false;

                while (found == false)
                {
                    Agilent.Cdf.Api.Hardware.FrontPanel.FrontPanelObject frontPanel = null;
                    try
                    {
                        // Presence means construction and BeginNormalOperation both succeed; the
                        // object is closed straight away in either case.
                        frontPanel = new Agilent.Cdf.Api.Hardware.FrontPanel.FrontPanelObject();
                        frontPanel.BeginNormalOperation();
                        found = true;
                        frontPanel.Close();
                    }
                    catch (Exception )
                    {
                        if (frontPanel != null)
                            frontPanel.Close();
                        MainStatusText = "Checking for FP Presence";
                        if (count-- == 0)
                            break;
                        Thread.Sleep(1000);
                    }
                }
                if (found == false)
                {
                    ScrollingText = "Front Panel not present.";
                }

            }

            if (File.Exists(m_StartupFile))
            {
                // Runs the script on a pool thread, so every command, including foreground
                // processes and SLEEP, runs off the UI thread.
                ThreadPool.QueueUserWorkItem(ProcessINIFile, m_StartupFile);
            }
            else
            {
                ScrollingText = "\nERROR: Startup File not found\n";
            }
        }

        /// <summary>
        /// Waits five seconds, then reboots through SBMAccess using the Platforms property.
        /// </summary>
        void ScheduleReboot(object platform)
        {
            Thread.Sleep(5000);
            SBMAccess.RebootSystem(Platforms);
        }
        /// <summary>
        /// Reads the script line by line. Lines whose first non-blank character is '#' are skipped.
        /// Placeholders are expanded before splitting, so an expanded path containing spaces
        /// becomes several tokens. Lines split only on single spaces, and empty tokens are dropped,
        /// so "  ECHO  hi there" gives {"ECHO","hi","there"}. Tabs are not separators.
        /// </summary>
        void ProcessINIFile(Object file)
        {
            Regex remarkPattern = new Regex(@"^\s*\#");
            string path = (string)file;

            using (TextReader tr = new StreamReader(path))
            {
                string Line;
                while ((Line = tr.ReadLine()) != null)
                {
                    if (!remarkPattern.IsMatch(Line))
                    {
                        Line = ReplaceEnvPaths(Line);
                        List<string> tokens = new List<string>(Line.Split(' '));
                        tokens.RemoveAll(item => item == string.Empty);

                        if (tokens.Count > 0)
                        {
                            ProcessCommand(tokens.ToArray(), 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// cmdidx indexes the command word; IF_1 and IF_0 call back with cmdidx + 2 so the rest of
        /// the line runs as its own command. The keyword is matched case-insensitively. Argument
        /// keywords such as BLINK, ON and DISABLE must match exactly. msgs joins the tokens from
        /// cmdidx onward, each followed by a space.
        /// </summary>
        private void ProcessCommand(string[] cmdtoken, int cmdidx)
        {

            if (cmdtoken.Length == 0) return;
            string cmd = cmdtoken[cmdidx].ToUpper().Trim();

            StringBuilder message = new StringBuilder();
            for (int i = cmdidx; i < cmdtoken.Length; i++)
            {
                message.Append(cmdtoken[i]); message.Append(' ');
            }
            string msgs = message.ToString();

            if (cmd.Length == 0) return;

            switch (cmd)
            {
               

              case "ECHO":
                    {
                        // Strips the keyword by its length: for tokens {"ECHO","hi","there"}, msgs
                        // is "ECHO hi there " and the result is "Echo: hi there \n".
                        ScrollingText = "Echo: " + msgs.Substring(cmd.Length).TrimStart(' ') + "\n";
                        break;
                    }
                case "FGEXE":
                    {
                        // The first flag runs in the background without waiting; the second runs
                        // through cmd.exe.
                        ExecuteCommand(cmdtoken, cmdidx + 1, false, false);
                        break;
                    }
                case "FGEXE_EXIT1":
                    {
                        // Exit code 1 closes the shell. A failed start returns -1 and does not
                        // close it.
                        if (ExecuteCommand(cmdtoken, cmdidx + 1, false, false) == 1)
                        {
                            CloseDown();
                            Thread.Sleep(50);
                        }
                        break;
                    }
                case "BGEXE":
                    {
                        ExecuteCommand(cmdtoken, cmdidx + 1, true, false);
                        break;
                    }
                case "FGCMD":
                    {
                        ExecuteCommand(cmdtoken, cmdidx + 1, false, true);
                        break;
                    }
                case "BGCMD":
                    {
                        ExecuteCommand(cmdtoken, cmdidx + 1, true, true);
                        break;
                    }

                case "SLEEP":
                    {
                        // The argument is in milliseconds; zero skips the sleep.
                        int timeout = Convert.ToInt32(cmdtoken[cmdidx + 1]);
                        if (timeout != 0)
                        {
                            Thread.Sleep(timeout);
                        }
                        break;
                    }
                // The argument is a percentage of all pages given to storage, with integer
                // division. For example, store 1000 + RAM 3000 at 25 gives (4000 × 25) / 100 =
                // 1000 store pages.
                case "SYSMEMDIV":
                    {
                        uint store_pages = 0, ram_pages = 0, page_size = 0;
                        // Get current allocation.
                        GetSystemMemoryDivision(ref store_pages, ref ram_pages, ref page_size);

                        // Total memory is fixed. New Windows Storage = new configuration (100% of total).
                        uint new_store_memory = System.Convert.ToUInt32(cmdtoken[cmdidx + 1]); // In %
                        // Work out new Windows Storage # of Pages.
                        store_pages = ((store_pages + ram_pages) * new_store_memory) / 100;

                        SetSystemMemoryDivision(store_pages);
                        break;
                    }
                case "FCOPY":
                    {
                        // Needs exactly a source and a destination, with an existing source.
                        // Otherwise nothing happens and no message is shown. An existing
                        // destination is overwritten.
                        if (cmdtoken.Length == cmdidx + 3 && File.Exists(cmdtoken[cmdidx + 1]))
                        {
                            // make the destination directory if the ini file didn't
                                string dir = Path.GetDirectoryName(cmdtoken[cmdidx + 2]);
                                if (!Directory.Exists(dir))
                                    Directory.CreateDirectory(dir);
                            
                            File.Copy(cmdtoken[cmdidx + 1], cmdtoken[cmdidx + 2], true);
                        }
                        break;
                    }
                case "FDEL":
                    {
                        // Needs exactly one existing path; otherwise nothing happens.
                        if (cmdtoken.Length == cmdidx + 2 && File.Exists(cmdtoken[cmdidx + 1]))
                        {
                            File.Delete(cmdtoken[cmdidx + 1]);
                        }
                        break;
                    }
                case "IF_1":
                    {
                        // Runs the rest of the line only if the file exists. "IF_1 a.txt ECHO hi"
                        // echoes only when a.txt is present, and conditions can be chained.
                        if (File.Exists(cmdtoken[cmdidx + 1]))
                        {
                            ProcessCommand(cmdtoken, cmdidx + 2);
                        }
                        else
                            ScrollingText = "SKIP:" + msgs + "\n";
                        break;
                    }

                case "IF_0":
                    {
                        if (!File.Exists(cmdtoken[cmdidx + 1]))
                        {
                            ProcessCommand(cmdtoken, cmdidx + 2);
                        }
                        else
                            ScrollingText = "SKIP:" + msgs + "\n";
                        break;

                    }
                case "KEYLED":
                    // BLINK blinks the LED, ON lights it, and any other value turns it off.
                    if (cmdtoken[cmdidx + 1] == "BLINK")
                    {
                        SBMAccess.KeyLedBlink(Platforms, true);
                    }
                    else
                    {
                        SBMAccess.KeyLed(Platforms, cmdtoken[cmdidx + 1] == "ON");
                    }
                    break;
                case "PWRBTN":
                    // Any value other than DISABLE enables the button.
                    SBMAccess.ConfigurePowerButton(Platforms, cmdtoken[cmdidx + 1] != "DISABLE");
                    break;
                case "PNUM":
                    // Takes everything after the keyword, including the trailing space: "PNUM AB
                    // 1" sets "AB 1 ". The setter refreshes the splash.
                    ProductNumber = msgs.Substring(msgs.IndexOf(' ') + 1);
                    break;
                case "PDES":
                    // Replaces the whole descriptor list with this one line.
                    ProductDescriptor = new string[]{msgs.Substring(msgs.IndexOf(' ') + 1)};
                    break;
                case "PCPR":
                    CopyrightInfo = msgs.Substring(msgs.IndexOf(' ') + 1);
                    break;
                // SPLASH and PURL are accepted and ignored, so they do not reach the syntax-error
                // branch.
                case "SPLASH":
                    break;
                case "PURL":
                    break;
                default:
                    {
                        // An unknown keyword makes the debug output visible so the error is seen.
                        ShowScrollText = true;
                        ScrollingText = "Syntax Error\n ->" + msgs + "\n";
                        break;
                    }
            }

        }
        

        /// <summary>
        /// cmdTokens[cmdidx] is the program, and later tokens are joined with single spaces. In
        /// shell mode the program and its arguments go to \Windows\cmd.exe via "/c" with shell
        /// execute on. Returns the exit code for a foreground run, 0 for a background run, and -1
        /// if starting or waiting throws.
        /// </summary>
        private int ExecuteCommand(string[] cmdTokens, int cmdidx, bool bg, bool shell)
        {
            int exitCode = 0;
            ProcessStartInfo info = null;
            StringBuilder argsBuilder = new StringBuilder();

            for (int i = cmdidx + 1; i < cmdTokens.Length; i++)
            {
                argsBuilder.Append(cmdTokens[i]);
                if (i != cmdTokens.Length - 1) argsBuilder.Append(' ');
            }
            if (shell)
            {
                info = new ProcessStartInfo("\\Windows\\cmd.exe", "/c " + cmdTokens[cmdidx] + " " + argsBuilder.ToString());
            }
            else
            {
                info = new ProcessStartInfo(cmdTokens[cmdidx], argsBuilder.ToString());
            }
            info.UseShellExecute = shell;
            try
            {
                ScrollingText = "Execute: " + info.FileName + " " + info.Arguments;
                // Disposing the Process object releases only the handle; a background process
                // keeps running.
                using (Process exeProc = Process.Start(info))
                {
                    if (!bg)
                    {
                        exeProc.WaitForExit();
                        exitCode = exeProc.ExitCode;
                        ScrollingText = "    Exit Code=" + exitCode + "\n";
                    }
                    else
                    {
                        ScrollingText = " & \n";
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure the debug output is shown, followed by the command, the exception
                // text and a blank line.
                ShowMainStatusText = true;
                ShowScrollText = true;
                ScrollingText = "Error executing " + cmdTokens[cmdidx] + " " + argsBuilder.ToString();
                ScrollingText = ex.ToString();
                ScrollingText = "\n";
                exitCode = -1;
            }
            return exitCode;
        }

        /// <summary>
        /// Called from the script thread, so it reposts itself to the UI thread before closing.
        /// </summary>
        private void CloseDown()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new CloseDelegate(CloseDown));
                return;
            }
            Close();
        }

        /// <summary>
        /// KeyPreview is on, so these keys reach the form even when a child control has focus:
        /// Escape toggles debug output, 'q' closes and 'r' repaints.
        /// </summary>
        private void MagellanShell_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Escape)
            {
                m_KeysightSplash.ShowDebugOutput = !m_KeysightSplash.ShowDebugOutput;
            }
            else if (e.KeyChar == 'q')
            {
                this.Close();
            }
            else if (e.KeyChar == 'r')
            {
                SafeInvalidate();
            }
        }

        private void m_timer1_Tick(object sender, EventArgs e)
        {
            // Advance progress bar automatically
            if (ProgressBarEnd != 0)
            {
                // Reaching End sets it to zero, which stops automatic progress until it is set up
                // again.
                if (ProgressBarValue >= ProgressBarEnd)
                {
                    ProgressBarEnd = 0;
                }
                else
                {
                    int elapse = Environment.TickCount - m_StartTicks;
                    // Linear in elapsed time, not tick count. For example, with Begin 20, End 80,
                    // duration 10 and 5000 ms elapsed: 20 + 60 × 5000 / 10000 = 50. The setter
                    // clamps the result to 0–100.
                    ProgressBarValue =
                        ProgressBarBegin + (int)((ProgressBarEnd - (double)ProgressBarBegin) *
                        elapse / (m_progressDuration * 1000));
                }
                m_autoDuration++;
            }

        }

        private string ReplaceEnvPaths(string orgLine)
        {
            // FileSystem placeholders are expanded first, then %PLATFORMS% is replaced literally.
            string newLine = FileSystem.EvalPathAll(orgLine);
            return newLine.Replace("%PLATFORMS%", m_Platforms);
        }

        public static void SetCursorOffscreen()
        {
            // (639, 479) is the last pixel of the designer's 640×480 client area.
            SetCursorPos(639, 479);
        }

        #region KeysightSplashControl Proxies

        #region Controller Proxies
        public string SoftwareTitle
        {
            get { return m_KeysightSplash.SoftwareTitle; }
            set { m_KeysightSplash.SoftwareTitle = value; }
        }

        public string SoftwareTitle2
        {
            get { return m_KeysightSplash.SoftwareTitle2; }
            set { m_KeysightSplash.SoftwareTitle2 = value; }
        }

        public string[] ProductDescriptor
        {
            get { return m_ProductDescriptor; }
            // Each assignment rebuilds the splash list with ProductNumber first.
            set { m_ProductDescriptor = value; UpdateSplashProductDescriptor(); }
        }

        public string CopyrightYears
        {
            get { return m_KeysightSplash.CopyrightYears; }
            set { m_KeysightSplash.CopyrightYears = value; }
        }

        public void SetAdditionalText(IEnumerable<string> items)
        {
            m_KeysightSplash.SetAdditionalText(items);
        }

        #endregion

        #region Progress Bar Proxies
        public bool ShowProgressBar
        {
            get { return m_KeysightSplash.ShowProgress; }
            set { m_KeysightSplash.ShowProgress = value; }
        }

        public int ProgressPercent
        {
            get { return m_KeysightSplash.ProgressPercent; }
            set { m_KeysightSplash.ProgressPercent = value; }
        }
        #endregion
        #region Log Window Proxies
        public bool ShowLog
        {
            get { return m_KeysightSplash.ShowLog; }
            set { m_KeysightSplash.ShowLog = value; }
        }

        public string[] LogText
        {
            get { return m_KeysightSplash.LogText; }

        }

        public void AppendLogText(string line)
        {
            m_KeysightSplash.AppendLogText(line);
        }

        public void ClearLogText()
        {
            m_KeysightSplash.ClearLogText();
        }
        #endregion

        #endregion

        /// <summary>
        /// Can be called from any thread; off the UI thread it reposts itself with BeginInvoke.
        /// </summary>
        private void SafeInvalidate()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action(SafeInvalidate));
                return;
            }
            Invalidate();
        }

        #region LogWindow
        public void AddDebugLine(string line)
        {
            m_KeysightSplash.AddDebugLine(line);
        }

        private void ShowDebugOutput(bool show)
        {
            m_KeysightSplash.ShowDebugOutput = show;
        }

        #endregion

        private void m_FieldFoxSplashScreen_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Creates the temp Fonts folder and writes each font resource there, overwriting any file.
        /// Each one is then registered with GDI. The return value sums AddFontResource results. An
        /// exception for one font, such as a missing resource, skips only that font.
        /// </summary>
        private int LoadFonts()
        {
            int retval = 0;

            string fontFolder = Path.Combine(FileSystem.TempPath, "Fonts");
            System.IO.Directory.CreateDirectory(fontFolder);

            foreach (string font in m_Fonts)
            {

                string outPath = Path.Combine(fontFolder, font);

                try
                {
                    using (FileStream fs = new FileStream(outPath, FileMode.Create))
                    {
                        string resName = Path.GetFileNameWithoutExtension(font);
                        byte[] buf = (byte[])Properties.Resources.ResourceManager.GetObject(resName);
                        fs.Write(buf, 0, buf.Length);
                    }

                    // Load the font in GDI.
                    retval += MagellanShell.AddFontResource(outPath);


                }
                catch (Exception)
                {
                }

            }

            return retval;
        }

        /// <summary>
        /// Returns true only if every RemoveFontResource call returned nonzero.
        /// </summary>
        private bool UnloadFonts()
        {
            bool retval = true;

            foreach (string font in m_Fonts)
            {
                string fullPath = Path.Combine(Path.Combine(FileSystem.TempPath, "Fonts"), font);

                retval &= MagellanShell.RemoveFontResource(fullPath) != 0;
            }
            return retval;
        }

        private void m_FieldFoxSplashScreen_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void m_FieldFoxSplashScreen_Closed(object sender, EventArgs e)
        {
            UnloadFonts();
        }

        private void MagellanShell_KeyDown(object sender, KeyEventArgs e)
        {
            // Up and Down are left unhandled; PageUp and PageDown do nothing.
            if (e.KeyValue == (int)Win32.VK.UP)
            {
                e.Handled = false;
            }
            else if (e.KeyValue == (int)Win32.VK.DOWN)
            {
                e.Handled = false;
            }
            else if (e.KeyValue == (int)Win32.VK.PRIOR)
            {
                return;
            }
            else if (e.KeyValue == (int)Win32.VK.NEXT)
            {
            }
        }

        private void MagellanShell_Resize(object sender, EventArgs e)
        {
            // The bitmap is recreated elsewhere when needed; a mismatched one is only freed here.
            if (m_BackBitmap != null)
            {
                if (m_BackBitmap.Width != Width || m_BackBitmap.Height != Height)
                {
                    m_BackBitmap.Dispose();
                    m_BackBitmap = null;
                }

            }
        }
        public void MemorySave()
        {
            // Forwarded to the splash control.
            m_KeysightSplash.MemorySave();
        }
    }
}
