/*
 * Console entry point that brings the front-panel firmware up to date from image files in a
 * directory. It connects DPrint to the local splash-screen socket and picks the image whose name
 * sorts last. It compares that name with one built from the version the panel reports. On a match
 * it exits with 0; otherwise it runs PicFrontPanelUpdater, forwards its callbacks to SplashScreen,
 * and exits with 1 on success or -1 on failure.
 */
using System;
using Agilent.Cdf.Api.Hardware.FrontPanel;
using Agilent.FieldFox.Utility;
using System.IO;
using System.Reflection;

namespace Agilent.CYVOTOR.Utility.ProgramFrontPanel
{
    class ProgramFrontPanel
    {
        private static FrontPanelObject s_FrontPanel = null;
        /// <summary>
        /// Filling both fields with "*" gives the search pattern AgtFp_*_*_ZeroChecksum.bin.
        /// </summary>
        private static string s_AgtFP_Filename = "AgtFp_{0}_{1}_ZeroChecksum.bin";

        // Identifies the directory of the executing file
        private static string GetExePath()
        {
            string exePath = Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName;
            return Path.GetDirectoryName(exePath);
        }

        static int Main(string[] args)
        {
            // A null host means localhost, so debug and splash output go to port 13100 on this
            // machine; if the connection fails, that output is dropped.
            DPrint.EnableSocket(null, 13100);

            string fpFilePath;
            if (args.Length == 0)
            {
                // Without an argument, the images are looked for next to the executable.
                fpFilePath = GetExePath();
            }
            else
            {
                fpFilePath = args[0];
            }

            DirectoryInfo directory = new DirectoryInfo(fpFilePath);

            FileInfo[] files;
            if (directory.Exists)
            {
                files = directory.GetFiles(string.Format(s_AgtFP_Filename, "*", "*"));
            }
            else
            {
                DPrint.Print(0, "Directory {0} does not exist", fpFilePath);
                return -1;
            }

            if (files == null || files.Length == 0)
            {
                DPrint.Print(0, "Directory {0} does not have {1} files", fpFilePath, string.Format(s_AgtFP_Filename, "*", "*"));
                return -1;
            }
            // The ordinal comparison compares digits character by character, so AgtFp_1_9 sorts
            // after AgtFp_1_10 and would be chosen.
            Array.Sort(files, (a, b) => string.CompareOrdinal(a.Name, b.Name));
            string filename = files[files.Length - 1].Name;

            //Check the firmware version
            string filenameVer = null;
            
            try
            {
                byte[] data = new byte[63];
                s_FrontPanel = new FrontPanelObject();
                // Bytes 3 and 2 of the reply fill the two version fields. If the panel cannot be
                // opened or returns no information, filenameVer stays null and an update is always
                // tried.
                if (s_FrontPanel.GetFirmwareInformation(data))
                    filenameVer = string.Format(s_AgtFP_Filename, data[3], data[2]);
            }
            catch (Exception)
            {
                s_FrontPanel = null;
            }

            if (filenameVer != null && filename == filenameVer)
            {
                if (s_FrontPanel != null)
                    s_FrontPanel.Close();

                DPrint.Print(0, "FrontPanel FW Version OK");
                return 0;
            }
            // The updater opens the panel itself.
            if (s_FrontPanel != null)
                s_FrontPanel.Close();

            SplashScreen.Url = "Updating Hardware [FP]";
            SplashScreen.AppendLogWindow("Updating Hardware [FP]");

            filename = Path.Combine(fpFilePath, filename);

            PicFrontPanelUpdater updater = new PicFrontPanelUpdater(filename);

            updater.StatusNotify += new PicFrontPanelUpdater.StatusNotifyDelegate(StatusReporter);
            updater.EraseWriteProgressNotify += new PicFrontPanelUpdater.EraseWriteProgressDelegate(ProgressReporter);
            updater.ModifyNotify += new PicFrontPanelUpdater.ModifyNotifyDelegate(ModifyEnterLeave);
            if (updater.Start() == false)
            {
                return -1;
            }

            return 1;
        }

        /// <summary>
        /// Bound to ModifyNotify: true shows a warning and disables the power button; false clears
        /// the text and the progress bar and enables the button again.
        /// </summary>
        static void ModifyEnterLeave(object sender, bool enterLeave)
        {
            if (enterLeave)
            {
                SplashScreen.Description = "DO NOT POWER DOWN";
                DPrint.SplashScreen("<PBTN=DISABLE/>\n");
            }
            else
            {
                SplashScreen.Description = "";
                SplashScreen.Url = "";
                SplashScreen.ProgressBarOff();
                DPrint.SplashScreen("<PBTN=ENABLE/>\n");
            }
        }

        static void StatusReporter(object sender, string msg)
        {
            SplashScreen.StatusMsg = msg;
        }
        static void ProgressReporter(object sender, int percent)
        {
            SplashScreen.ProgressBarValue = percent;
        }
    }
}
