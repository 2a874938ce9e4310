/*
 * Boots a splash-style shell form and drives it from text lines received over TCP. Main resolves
 * storage paths, polls the hardware in DiscoverPlatform to fill m_Platforms, picks the command
 * text file, and then builds the MagellanShell, since both values go to its constructor. A
 * listener on port 13100 raises a line event that OnScrollText queues onto the form's UI thread.
 * There Parse either runs a <NAME=argument/> command against the form, the SSItemCollection or
 * SBMAccess, or adds plain text to the scrolling window. The static mS, m_Platforms and
 * m_ItemCollection are shared by all of these.
 */
#region Using Directives 
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Reflection;

#region Agilent.CYVOTOR Namespaces
using Agilent.CYVOTOR.Explorer.FirmwareInstall;
using Agilent.FieldFox.Utility;
using Agilent.FieldFox.Utility.ExtUsbControl;
#endregion
#endregion

namespace StartupShell
{
    static class Program
    {                
        #region Magellan Startup Shell Application Members
        /// <summary>
        /// The one shell form; Parse and OnScrollText both dereference it, so it must be assigned
        /// in Main before any listener line is handled.
        /// </summary>
        static MagellanShell mS;
        static int counter;
        #endregion

        /// <summary>
        /// Port given to AllStreamsTcpListener in Main; command and scroll lines arrive through
        /// this listener.
        /// </summary>
        static private int m_allStreamsListenerPort = 13100;
        /// <summary>
        /// Item list that the ITEM command adds to, updates, removes from and clears; it is created
        /// once in Main.
        /// </summary>
        static private SSItemCollection m_ItemCollection;
        /// <summary>
        /// Trimmed from both ends of a command, so "&lt;TITLE=Boot/&gt;" becomes "TITLE=Boot"; a
        /// '/' or '&gt;' at the end of the argument is lost as well.
        /// </summary>
        static char[] delims = new[] { '<', '/', '>' };
        /// <summary>
        /// Splits a command at every '=', so an argument that itself holds '=' yields more than two
        /// parts.
        /// </summary>
        static char[] separators = new[] { '=' };
        /// <summary>
        /// Comma-separated platform string from DiscoverPlatform, passed to the shell constructor
        /// and to each SBMAccess call.
        /// </summary>
        static private string m_Platforms;

        [MTAThread]
        static void Main(string[] args)
        {
            // An exception thrown out of setup or Application.Run lands in the catch below, which
            // writes it to the console and waits for Return before Main ends.
            try
            {
                // Called before anything reads FileSystem.SDCardStoragePath or
                // FileSystem.UserStoragePath.
                FileSystem.InitPaths();

                // Choose platform .....
                // - Discover which platform we are on
                DiscoverPlatform();

                #region Process the command line
                // Path of the running executable; its folder is the base for relative command-file
                // names.
                string name = System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;

                // Get directory
                string dir = Path.GetDirectoryName(name);

                string mainTextFileName;
                // With no argument the executable name with .txt in the same folder is used
                // (StartupShell.exe gives StartupShell.txt); an argument starting with a backslash
                // is taken as a full path; any other argument is joined to the executable's
                // folder.
                if (args.Length == 0)
                {
                    mainTextFileName = Path.Combine(dir,
                        Path.GetFileNameWithoutExtension(name) + ".txt");
                }
                else if (args[0].StartsWith(@"\"))
                {
                    mainTextFileName = args[0];
                }
                else
                {
                    mainTextFileName = Path.Combine(dir, args[0]);
                }
                #endregion

                 // Built after DiscoverPlatform so the platform string is final; that polling can
                 // take about ten seconds when no platform matches.
                 mS = new MagellanShell(mainTextFileName, m_Platforms);

                 AllStreamsTcpListener allStreamsTcpListener = new AllStreamsTcpListener(
                     m_allStreamsListenerPort);
                 m_ItemCollection = new SSItemCollection();

                // Set the software title
                mS.SoftwareTitle = "FieldFox";

                // The scrolling text is only visible if the shell log is enabled
                mS.ShowScrollText = File.Exists(Path.Combine(FileSystem.UserStoragePath, "EnableShellLog.txt"));
                // Initial display: progress bar hidden at 0 and main status text shown until PBAR,
                // PBAUTO or PMSG commands change them.
                mS.ShowProgressBar = false;
                mS.ShowMainStatusText = true;
                mS.ProgressBarValue = 0;

                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                timer.Interval = 250;
                timer.Enabled = false;
                timer.Tick += new EventHandler(timer_Tick);
                // Each received line goes to OnScrollText, which may run on the listener's thread
                // rather than the UI thread.
                allStreamsTcpListener.m_StreamsReadLine += new AllStreamsTcpListener.AllStreamsInDelegate(OnScrollText);                

                // Blocks on the form's message loop until the form closes, for example through the
                // QUIT command.
                Application.Run(mS);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Startup Shell had a fatal error!");
                Console.WriteLine("Exception: {0}", ex.Message);
                Console.WriteLine("Exception: {0}", ex.StackTrace);
                Console.WriteLine("Press Return to Continue");
                Console.ReadLine();
            }
        }


        #region OnScrollText
        // ***********************************************************************
        // Parse incoming Streams
        // ***********************************************************************       
        private static void OnScrollText(string line)
        {
             // BeginInvoke posts Parse to the UI thread without waiting, so the listener thread
             // does not block and lines are handled in the order they are queued.
             if (mS.InvokeRequired)
                 mS.BeginInvoke(new Action<string>(Parse), line); // the listener's thread must not touch the form
             else
                 Parse(line);
        }
        #endregion


        #region Timer Event handler
        // ===========================================================================
        // Event handler routine for the timer object, each event of this timer
        // increments the counter.
        // ===========================================================================
        static void timer_Tick(object sender, EventArgs e)
        {
            counter++;
        }
        #endregion

        /// <summary>
        /// Polls up to 50 times, sleeping 200 ms after each miss, so a platform that never matches
        /// costs about 10 seconds. The FTDI check and whether SDCardStoragePath holds a '2' must
        /// agree: both true gives Carson, both false gives Magellan,WilsonRF, and a mismatch stores
        /// an UNKNOWN string and retries. If every attempt fails, m_Platforms keeps the UNKNOWN
        /// string from the last attempt and false is returned.
        /// </summary>
        static private bool DiscoverPlatform()
        {
            bool Found = false;

            int TestCount = 50;
            do
            {
                bool Present = ExtUsb.IsInternalFTDIPresent();

                if (Present && FileSystem.SDCardStoragePath.Contains("2")) //If the FTDI port is found it is Carson platform, else it is Magellan
                {
                    // Setup for Carson platform ......
                    m_Platforms = "Carson";
                    Found = true;
                }
                else if (!Present && !FileSystem.SDCardStoragePath.Contains("2"))
                {
                    // Setup for Magellan platform ......
                    m_Platforms = "Magellan,WilsonRF";
                    Found = true;
                }
                else if (Present)
                { 
                    //FTDI for Wilson and SDCard Wrong
                    m_Platforms = "UNKNOWN,AgilentFTDI,NoInternalSDCard";
                }
                else 
                { 
                    //Ext FTDI for Wilson and Internal SDCard
                    m_Platforms = "UNKNOWN,NoAgilentFTDI,InternalSDCard";
                }

                // If we did not find the platform, wait for a bit and try again.
                if (!Found)
                {
                    Thread.Sleep(200);
                }
    
                TestCount--;
            }
            while (!Found && TestCount != 0);

            return Found;
        }

        // ===========================================================================
        // 
        //  This routine parses the strings that are send to the magshell application,
        //  If a command is found is will call that command, optional arguments my be
        //  required.  If a command is not found, the string is tested to determine
        //  if it is text to appear in the "Scrolling" window.
        //
        // <COMMANDNAME = argument, argument argument /> 
        // ===========================================================================
        static private void Parse(string input)
        {
            // If the input is a command, execute it
            if ((input.StartsWith("<") && input.EndsWith("/>")))
            {
                // Example: "<PMSG=ON,Loading/>" trims to "PMSG=ON,Loading" and splits into
                // ["PMSG", "ON,Loading"]. Spaces are not trimmed, so "< TITLE=x />" yields the
                // command " TITLE", which matches no case and is ignored.
                string[] strings = input.Trim(delims).Split(separators); // Break each command in 2 parts

                // Only the command name is upper-cased; arguments keep their case and are compared
                // case-insensitively only where a case upper-cases them itself.
                strings[0] = strings[0].ToUpper(); // Change command to All Caps to minimize ignored case problems.

                // Unknown command names fall through and do nothing. Most cases need at least two
                // parts and read only strings[1], so text after a second '=' is dropped.
                switch (strings[0])
                {
                    case "TITLE":          // Set title
                        if (strings.Length < 2)
                            break;

                        mS.Title = strings[1];
                        break;
                    case "PNAME":          // Set product name
                        if (strings.Length < 2)
                            break;

                        mS.ProductNumber = strings[1];
                        break;
                    case "PDESC":          // Set descriptor
                        if (strings.Length < 2)
                            break;

                        // Replaces any earlier descriptor list with a single entry; PDESC2 sets
                        // several at once from a comma list.
                        mS.ProductDescriptor = new string[] { strings[1] };
                        break;
                    case "PDESC2":
                        {
                            if (strings.Length < 2)
                                break;

                            string[] descriptors = strings[1].Split(new char[] { ',' });
                            mS.ProductDescriptor = descriptors;
                            break;
                        }
                    case "PURL":
                        break;
                    case "PVER":          // Set Firmware Version
                        if (strings.Length < 2)
                            break;

                        mS.FirmwareVersion = strings[1];
                        break;
                    case "PSER":          // Set Serial Number
                        if (strings.Length < 2)
                            break;

                        mS.SerialNumber = strings[1];
                        break;
                    case "PCPR":           // Set Copyright
                        if (strings.Length < 2)
                            break;

                        mS.CopyrightInfo = strings[1];
                        break;
                    case "PIMG":          // Set FileName of background image
                        if (strings.Length < 2)
                            break;

                        mS.BackgroundImageFile = strings[1];
                        break;
                    case "PMSG":          // Set the Main Status Text

                        if (strings.Length < 2)
                            break;

                        // Example: "ON,Loading" gives ["ON", "Loading"], and "OFF:Done" fails the
                        // comma split but succeeds on the colon split. A message holding its own
                        // comma gives three parts, the colon split then usually gives one, and the
                        // command is ignored.
                        string[] msgstr = strings[1].Split(new char[] { ',' });       // Split string

                        if (msgstr.Length != 2)        // If only 1 string, try 'colon' split instead
                            msgstr = strings[1].Split(new char[] { ':' });

                        if (msgstr.Length == 2)        // If 2 strings present, set the message
                        {
                            // A first part other than ON or OFF leaves visibility as it was but
                            // still sets the text.
                            if (msgstr[0].ToUpper() == "ON")
                                mS.ShowMainStatusText = true;
                            else if (msgstr[0].ToUpper() == "OFF")
                                mS.ShowMainStatusText = false;

                            mS.MainStatusText = msgstr[1];
                        }
                        break;
                    case "PBAR":            // Set Progress bar.  Must at least have 2 values

                        if (strings.Length < 2)
                            break;

                        string[] barArgs = strings[1].Split(new char[] { ',' });

                        // Exactly two parts are needed, e.g. "ON,40".
                        if (barArgs.Length != 2)
                            break;

                        // Visibility is applied before the number is parsed, so "ON,abc" shows the
                        // bar but leaves its value and end unchanged because the conversion
                        // throws.
                        if (barArgs[0].ToUpper() == "ON")
                            mS.ShowProgressBar = true;
                        else if (barArgs[0].ToUpper() == "OFF")
                            mS.ShowProgressBar = false;

                        try
                        {
                            mS.ProgressBarValue = Convert.ToInt32(barArgs[1]);
                            mS.ProgressBarEnd = 0;      // Clear the end value so there is no danger of overruning buffer

                        }
                        catch { }

                        break;
                    case "LOG":            // Append to Text file

                        // Requires exactly two parts, so a log line containing '=' is dropped.
                        if (strings.Length != 2)
                            break;

                        mS.AppendLogText(strings[1]);
                        // The re-parse sees "LOG: text", which does not start with '<', so the
                        // same text also appears in the scrolling window and the recursion stops
                        // there.
                        Parse("LOG: " + strings[1]);
                        break;
                    case "CLEARLOG":       // clear the log
                        mS.ClearLogText();

                        break;
                    case "SHOWLOGWINDOW":  // Show the log window
                        if (strings.Length != 2)
                            break;

                        // Any value other than "0", including "false", shows the log window.
                        mS.ShowLog = strings[1] != "0";
                        break;
                    case "ADDTEXT":        // Add text to display box
                        if (strings.Length < 2)
                            break;

                        // Each comma-separated piece becomes a separate entry, e.g. "a,b" gives
                        // two.
                        string[] texts = strings[1].Split(new char[] { ',' });
                        mS.SetAdditionalText(texts);
                        break;
                    case "PBAUTO":         // Run the progress bar automatically
                        if (strings.Length < 2)
                            break;

                        string[] bauto = strings[1].Split(new char[] { ',' });

                        // Expects duration,begin,end, e.g. "30,0,100" gives duration 30, begin 0
                        // and end 100.
                        if (bauto.Length != 3)
                            break;

                        try
                        {
                            // All three numbers are parsed before anything is set, so one bad
                            // number leaves the bar fully unchanged, visibility included.
                            int duration = Convert.ToInt32(bauto[0]);
                            int begin = Convert.ToInt32(bauto[1]);
                            int end = Convert.ToInt32(bauto[2]);

                            // Set progress bar
                            mS.ShowProgressBar = true;
                            // End and begin are set before duration because assigning
                            // ProgressBarDuration starts the run.
                            mS.ProgressBarEnd = end;
                            mS.ProgressBarBegin = begin;

                            // fore the bar to start
                            mS.ProgressBarDuration = duration; // This will start the bar.
                        }
                        catch { } // Catch any errors and go on.
                        break;

                    case "PBTN":           // Enable / disable a button  
                        if (strings.Length < 2)
                            break;

                        // Any argument other than DISABLE, not only ENABLE, leaves the button
                        // enabled.
                        bool disable = false;

                        if (strings[1].ToUpper() == "DISABLE")
                            disable = true;
                        else if (strings[1].ToUpper() == "ENABLE")
                            disable = false;

                        // The second argument is the negation of disable, so true means the power
                        // button is enabled.
                        SBMAccess.ConfigurePowerButton(m_Platforms, ! disable);
                        break;

                    case "KLED":           // Configure keyboard LED
                        if (strings.Length < 2)
                            break;

                        // BLINK starts blinking; ON turns the LED on, and every other value, OFF
                        // included, turns it off.
                        if (strings[1].ToUpper() == "BLINK")
                        {
                            SBMAccess.KeyLedBlink(m_Platforms, true);
                        }
                        else
                        {
                            SBMAccess.KeyLed(m_Platforms, (strings[1].ToUpper() == "ON"));
                        }
                        break;

                    case "ITEM":
                    {
                        SSItem item = null;
                        // A break inside these braces leaves the outer switch, so a malformed ITEM
                        // command does nothing.
                        if (strings.Length < 2)
                            break;

                        // Expects op,id,status,description, e.g. "ADD,net,OK,Network"; RMV and CLR
                        // still need four parts, such as "RMV,net,,".
                        string[] allitems = strings[1].Split(new char[] {','});

                        if (allitems.Length != 4)
                            break;

                        // Operation names are case-sensitive, and an unknown one leaves item null.
                        switch(allitems[0])
                        {
                            case "ADD":
                                // Add returns the existing item when the id is already present, so
                                // ADD on a known id acts like UPD.
                                item = m_ItemCollection.Add(allitems[1]);
                                break;

                            case "UPD":
                                item = m_ItemCollection.Find(allitems[1]);
                                break;

                            case "RMV":
                                m_ItemCollection.Remove(allitems[1]);
                                break;

                            case "CLR":
                                m_ItemCollection.Clear();
                                break;
                        }

                        // Only ADD, and UPD on a known id, get past this point; RMV, CLR and UPD
                        // on an unknown id stop here.
                        if (item == null)
                            break;

                        // An empty field keeps the item's previous value, so "UPD,net,FAIL,"
                        // changes only the status.
                        if (allitems[2] != "")
                            item.status = allitems[2];
                        
                        if (allitems[3] != "")
                            item.description = allitems[3];
                        }
                        
                        break;

                    case "SHOWDEBUG":
                        if (strings.Length != 2)
                            break;

                        // Any value other than "0" shows the scrolling text.
                        mS.ShowScrollText = strings[1] != "0";
                        break;
                    case "BEEP":           // Beep Function
                        break;
                    case "DBG":            // Send debug string to the shell
                        break;
                    case "ACTION":         // Perform an action
                        break;
                    case "MEMSAVE":
                        mS.MemorySave();
                        break;

                    case "QUIT":
                        // Closing the main form ends Application.Run in Main.
                        mS.Close();
                        break;
                }
            }
            else
            {
                // Non-command text: empty lines are skipped, and a newline is appended before the
                // text is handed to ScrollingText.
                if (input != "")
                {
                    // Posts the update to the UI thread when Parse runs on another thread.
                    if (mS.InvokeRequired)
                    {
                        Action<string> setText = delegate(string txt)
                        {
                            mS.ScrollingText = txt;
                        };

                        mS.BeginInvoke(setText, input + "\n");
                    }
                    else
                    {
                        mS.ScrollingText = input + "\n";

                    }
                }
               
            }
        }
    }
}
