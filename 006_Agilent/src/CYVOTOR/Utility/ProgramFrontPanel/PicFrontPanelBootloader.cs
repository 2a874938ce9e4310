/*
 * Checks a firmware file by its name and its byte sum, then erases and writes the panel's flash on
 * a background thread while callers poll the progress properties. The volatile counters and the
 * success flag are what the two threads share. DownloadSuccessful becomes true only after every
 * row has been erased, every row written and ProgramFirmware has returned. ProcessTheBinFile must
 * succeed before a thread exists, and Close joins it.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Agilent.Cdf.Api.Hardware.FrontPanel;

namespace Agilent.CYVOTOR.Utility.ProgramFrontPanel
{
    /// <summary>
    /// Client side of the front panel's boot loader: checks a firmware bin file
    /// (AgtFp_major_minor_ZeroChecksum.bin, bytes summing to zero), then erases and
    /// writes the panel's flash row by row on its own thread.
    /// </summary>
    public class PicFrontPanelBootloader
    {
        /// <summary>
        /// The pattern is anchored on the whole file name and ignores case, so
        /// "agtfp_1_2_zerochecksum.BIN" matches. The directory part of the path is stripped before
        /// matching.
        /// </summary>
        private static Regex s_BinName = new Regex(@"^AgtFp_(\d+)_(\d+)_ZeroChecksum\.bin$", RegexOptions.IgnoreCase);

        private Thread m_DownloadThread = null;
        private byte[] m_Image = null;
        private byte m_Major, m_Minor;
        /// <summary>
        /// volatile so that a polling thread sees the values the download thread writes.
        /// </summary>
        private volatile int m_ErasePercentageComplete = 0;
        private volatile int m_WritePercentageComplete = 0;
        private volatile bool m_DownloadSuccessful = false;

        public bool DownloadThreadIsAlive
        {
            get { return m_DownloadThread != null && m_DownloadThread.IsAlive; }
        }

        public int ErasePercentageComplete
        {
            get { return m_ErasePercentageComplete; }
        }

        public int WritePercentageComplete
        {
            get { return m_WritePercentageComplete; }
        }

        public bool DownloadSuccessful
        {
            get { return m_DownloadSuccessful; }
        }

        /// <summary>
        /// Connects to the panel's boot loader; 0 when it answers.
        /// </summary>
        public int Open()
        {
            return FrontPanelObject.BootLoaderPresent ? 0 : -1;
        }

        /// <summary>
        /// Reads and checks the bin file and starts the download thread; 0 when started.
        /// </summary>
        public int ProcessTheBinFile(string filename)
        {
            Match match = s_BinName.Match(Path.GetFileName(filename));
            // Each version part must fit in a byte: "AgtFp_256_0_ZeroChecksum.bin" matches the
            // pattern but fails TryParse, and the call returns -1.
            if (!match.Success ||
                !byte.TryParse(match.Groups[1].Value, out m_Major) ||
                !byte.TryParse(match.Groups[2].Value, out m_Minor))
                return -1;

            try
            {
                m_Image = File.ReadAllBytes(filename);
            }
            catch (Exception)
            {
                return -1;
            }

            // The sum is a byte and wraps modulo 256, so bytes 0x01 and 0xFF together sum to 0 and
            // pass.
            byte sum = 0;
            foreach (byte b in m_Image)
                sum += b;
            // An empty file also sums to zero, so it is rejected explicitly.
            if (m_Image.Length == 0 || sum != 0)
                return -1;

            m_DownloadThread = new Thread(Download);
            // A background thread, so an unfinished download does not keep the process alive.
            m_DownloadThread.IsBackground = true;
            m_DownloadThread.Start();
            return 0;
        }

        private void Download()
        {
            // Rounds up so that a partial last row is counted: 130 bytes in 64-byte rows give (130
            // + 63) / 64 = 3 rows.
            int rows = (m_Image.Length + FrontPanelObject.FlashRowSize - 1) / FrontPanelObject.FlashRowSize;
            try
            {
                for (int row = 0; row < rows; ++row)
                {
                    // Erasing passes null data. A false return ends the thread with
                    // DownloadSuccessful still false and the percentage stopped where it was.
                    if (!FrontPanelObject.FlashRow(row, null))
                        return;
                    // Integer division: with 3 rows the values go 33, 66, 100, reaching 100 only
                    // on the last row.
                    m_ErasePercentageComplete = (row + 1) * 100 / rows;
                }

                for (int row = 0; row < rows; ++row)
                {
                    int offset = row * FrontPanelObject.FlashRowSize;
                    // The last row can be short: with 130 bytes, row 2 starts at offset 128 and
                    // takes 2 bytes.
                    byte[] data = new byte[Math.Min(FrontPanelObject.FlashRowSize, m_Image.Length - offset)];
                    Array.Copy(m_Image, offset, data, 0, data.Length);
                    if (!FrontPanelObject.FlashRow(row, data))
                        return;
                    m_WritePercentageComplete = (row + 1) * 100 / rows;
                }

                // Reached only when both passes finish. The whole image goes to the panel along
                // with the version parsed from the file name.
                FrontPanelObject.ProgramFirmware(m_Image, m_Major, m_Minor);
                m_DownloadSuccessful = true;
            }
            catch (Exception)
            {
                // An exception from any FlashRow or ProgramFirmware call leaves the download
                // marked as failed.
                m_DownloadSuccessful = false;
            }
        }

        /// <summary>
        /// Waits for the download to end and leaves the boot loader.
        /// </summary>
        public void Close()
        {
            // Join has no timeout, so Close blocks until the download ends. When no thread was
            // started it returns at once.
            if (m_DownloadThread != null)
                m_DownloadThread.Join();
        }
    }
}
