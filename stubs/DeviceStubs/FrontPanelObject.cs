// Stand-in for the instrument's front panel (FrontPanelObject). The environment variable
// FRONTPANEL_FILE names a state file "<major>.<minor>[ microchip]"; with no such setting or
// file there is no panel and the constructor throws. A firmware download (ProgramFirmware,
// called by the boot loader client) writes the new version back into that file. Each flash row
// the boot loader erases or writes (FlashRow) takes FRONTPANEL_ROW_MS milliseconds (default 2).
using System;
using System.IO;
using System.Threading;

namespace Agilent.Cdf.Api.Hardware.FrontPanel
{
    public class FrontPanelObject
    {
        private byte m_Major, m_Minor;
        private bool m_Microchip;

        public FrontPanelObject()
        {
            string[] state = ReadState();
            if (state == null)
                throw new IOException("Front panel not present");
            string[] version = state[0].Split('.');
            m_Major = byte.Parse(version[0]);
            m_Minor = version.Length > 1 ? byte.Parse(version[1]) : (byte)0;
            m_Microchip = state.Length > 1 && state[1].Equals("microchip", StringComparison.OrdinalIgnoreCase);
        }

        public bool IsMicrochipFrontPanel
        {
            get { return m_Microchip; }
        }

        public void BeginNormalOperation()
        {
        }

        public void Close()
        {
        }

        /// <summary>Fills data[3] with the major and data[2] with the minor firmware version.</summary>
        public bool GetFirmwareInformation(byte[] data)
        {
            if (data == null || data.Length < 4)
                return false;
            data[3] = m_Major;
            data[2] = m_Minor;
            return true;
        }

        /// <summary>Puts the panel into its boot loader.</summary>
        public void ExecuteFirmwareDownloadCode()
        {
            Console.Error.WriteLine("FrontPanel: boot loader started");
        }

        /// <summary>True when a panel is there for the boot loader client to talk to.</summary>
        public static bool BootLoaderPresent
        {
            get { return ReadState() != null; }
        }

        /// <summary>Bytes the boot loader erases or writes at a time.</summary>
        public const int FlashRowSize = 64;

        /// <summary>Erases (data null) or writes one flash row; false when no panel is there or the row is too long.</summary>
        public static bool FlashRow(int row, byte[] data)
        {
            if (ReadState() == null || (data != null && data.Length > FlashRowSize))
                return false;
            int ms;
            if (!int.TryParse(Environment.GetEnvironmentVariable("FRONTPANEL_ROW_MS"), out ms))
                ms = 2;
            Thread.Sleep(ms);
            return true;
        }

        /// <summary>Takes a downloaded image; the panel then reports the given version.</summary>
        public static void ProgramFirmware(byte[] image, int major, int minor)
        {
            string[] state = ReadState();
            if (state == null)
                throw new IOException("Front panel not present");
            string flag = state.Length > 1 ? " " + state[1] : "";
            File.WriteAllText(StateFile, string.Format("{0}.{1}{2}", major, minor, flag));
            Console.Error.WriteLine("FrontPanel: {0} bytes programmed, version {1}.{2}", image.Length, major, minor);
        }

        private static string StateFile
        {
            get { return Environment.GetEnvironmentVariable("FRONTPANEL_FILE"); }
        }

        private static string[] ReadState()
        {
            if (string.IsNullOrEmpty(StateFile) || !File.Exists(StateFile))
                return null;
            return File.ReadAllText(StateFile).Split(new[] { ' ', '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
