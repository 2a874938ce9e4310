/*
 * Flashes the front-panel firmware from an image file and reports progress through three optional
 * callbacks. Start first opens the panel in normal mode, checks that it is Microchip hardware and
 * switches it to its download code. If the panel cannot be opened, Start goes straight to the
 * bootloader. It then opens the bootloader, hands it the file, and polls the bootloader's download
 * thread, turning its erase and write percentages into progress and status callbacks. ModifyNotify
 * surrounds the flashing phase with true and false.
 */
using System;
using System.Threading;
using Agilent.FieldFox.Utility;
using Agilent.Cdf.Api.Hardware.FrontPanel;

namespace Agilent.CYVOTOR.Utility.ProgramFrontPanel
{
    public class PicFrontPanelUpdater
    {
        /// <summary>
        /// delegate syntax to update the log window of the calling function
        /// </summary>
        public delegate void EraseWriteProgressDelegate(object sender, int percentage);
        /// <summary>
        /// Raised with true once the bootloader is open, and with false on each later exit path,
        /// including the exception handler.
        /// </summary>
        public delegate void ModifyNotifyDelegate(object sender, bool onoff);
        public delegate void StatusNotifyDelegate(object sender, string msg);

        private FrontPanelObject m_FrontPanel = null; /// the front panel object
        /// <summary>
        /// Created again on each Start and closed by Start on each path after it is created.
        /// </summary>
        private PicFrontPanelBootloader m_PicFrontPanelBootloader = null;
        /// <summary>
        /// Image path handed to ProcessTheBinFile; it is not checked before then.
        /// </summary>
        private string m_AgtFPFile_Update = "";
        public PicFrontPanelUpdater.EraseWriteProgressDelegate EraseWriteProgressNotify = null;
        public PicFrontPanelUpdater.StatusNotifyDelegate StatusNotify = null;
        public PicFrontPanelUpdater.ModifyNotifyDelegate ModifyNotify = null;

        public PicFrontPanelUpdater(string filename)
        {
            m_AgtFPFile_Update = filename;
        }

        /// <summary>
        /// This function puts the front panel into firmware download mode and
        /// programs it with the given firmware image file.
        /// </summary>
        /// <returns></returns>
        public bool Start()
        {
            //1. Put the front panel Into firmware mode
            try
            {
                // Constructing the object opens the panel in normal mode. An exception here is
                // reported as the panel already being in boot mode, and the update continues with
                // the bootloader step.
                m_FrontPanel = new FrontPanelObject();
            }
            catch (Exception)
            {
                if (StatusNotify != null)
                    StatusNotify(this, "Assuming FP in BootMode already");
                m_FrontPanel = null;
            }

            if (m_FrontPanel != null)
            {
                if (m_FrontPanel.IsMicrochipFrontPanel == true)
                {
                    if (StatusNotify != null)
                        StatusNotify(this, "Preparing FP for update");
                    // After the switch, the normal-mode handle is closed before the bootloader
                    // opens the device.
                    m_FrontPanel.ExecuteFirmwareDownloadCode();
                }
                else
                {
                    if (StatusNotify != null)
                        StatusNotify(this, "Incorrect Hardware");
                    // A panel that is not Microchip hardware ends the update before the bootloader
                    // is touched.
                    m_FrontPanel.Close();
                    return false;
                }
                m_FrontPanel.Close();
            }

            //2. erase the front panel
            try
            {

                m_PicFrontPanelBootloader = new PicFrontPanelBootloader();

                // A return of 0 means the bootloader opened; any other value skips to return false
                // with no further callbacks.
                if (m_PicFrontPanelBootloader.Open() == 0)
                {
                    if (StatusNotify != null)
                        StatusNotify(this, "FP Ready for update");

                    if (ModifyNotify != null)
                        ModifyNotify(this, true);
                    //4. write to the front panel
                    if (m_PicFrontPanelBootloader.ProcessTheBinFile(m_AgtFPFile_Update) == 0)
                    {
                        // wait until the thread starts up
                        for (int i = 0; i < 5 && m_PicFrontPanelBootloader.DownloadThreadIsAlive == false; ++i)
                        {
                            // Up to five 10 ms sleeps, so the download thread has about 50 ms to
                            // start. If it has not started by then, control falls through to the
                            // failure path below and returns false.
                            Thread.Sleep(10);
                        }

                        if (m_PicFrontPanelBootloader.DownloadThreadIsAlive == true)
                        {
                            while (m_PicFrontPanelBootloader.DownloadThreadIsAlive)
                            {
                                Thread.Sleep(100);

                                // Both at 100 means the thread is only waiting for the panel to
                                // reset. Erase is tested before write, so the progress bar runs
                                // through the erase percentage and then starts again for the write
                                // percentage.
                                if (m_PicFrontPanelBootloader.ErasePercentageComplete == 100 &&
                                    m_PicFrontPanelBootloader.WritePercentageComplete == 100)
                                {
                                    if (StatusNotify != null)
                                        StatusNotify(this, "Waiting for FP HW to RESET");
                                }
                                else if (m_PicFrontPanelBootloader.ErasePercentageComplete != 100)
                                {
                                    if (EraseWriteProgressNotify != null)
                                        EraseWriteProgressNotify(this, m_PicFrontPanelBootloader.ErasePercentageComplete);
                                    if (StatusNotify != null)
                                        StatusNotify(this, "Erasing FP Flash");
                                }
                                else if (m_PicFrontPanelBootloader.WritePercentageComplete != 100)
                                {
                                    if (EraseWriteProgressNotify != null)
                                        EraseWriteProgressNotify(this, m_PicFrontPanelBootloader.WritePercentageComplete);
                                    if (StatusNotify != null)
                                        StatusNotify(this, "Updating FP Flash");
                                }
                            }

                            // Read after the thread has ended, so it reflects the finished
                            // download.
                            bool ret = m_PicFrontPanelBootloader.DownloadSuccessful;

                            // normal mode here
                            if (ModifyNotify != null)
                                ModifyNotify(this, false);

                            if (EraseWriteProgressNotify != null)
                                EraseWriteProgressNotify(this, 0);

                            if (StatusNotify != null)
                                StatusNotify(this, string.Format("FP Firmware Updated {0}",
                                    ret ? "Successfully" : "Failed"));

                            m_PicFrontPanelBootloader.Close();
                            return ret;
                        }
                    }
                    else if (StatusNotify != null)
                        StatusNotify(this, string.Format("FP: Bad file {0}", m_AgtFPFile_Update));

                    // Reached when the file was rejected or the thread never started; this undoes
                    // the earlier ModifyNotify(true).
                    if (ModifyNotify != null)
                        ModifyNotify(this, false);
                    m_PicFrontPanelBootloader.Close();
                }

                return false;
            }
            catch (Exception e)
            {
                // The bootloader is null here if its constructor threw. ModifyNotify(false) is
                // sent even when ModifyNotify(true) never was.
                if (m_PicFrontPanelBootloader != null)
                    m_PicFrontPanelBootloader.Close();
                if (StatusNotify != null)
                    StatusNotify(this, string.Format("FP Firmware Update Failed: {0}", e.Message));
                if (ModifyNotify != null)
                    ModifyNotify(this, false);
                return false;
            }
        }
    }
}
