/*
 * Runs the front-panel bootloader and updater against a panel whose firmware version is held in a
 * text state file named by an environment variable. The constructor points that variable at a
 * per-test state file in a fresh temporary folder and sets the per-row delay to 1 ms, and Dispose
 * removes the folder. WriteBin makes bin images with a chosen byte sum, RunMain calls the
 * bootloader program's entry point on a folder, and the tests check return codes, the state file
 * afterwards, progress figures and the version read back from the panel object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Agilent.Cdf.Api.Hardware.FrontPanel;
using Agilent.CYVOTOR.Utility.ProgramFrontPanel;
using Xunit;

public class ProgramFrontPanelTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own folder and never shares
    /// files.
    /// </summary>
    private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "pfp_" + Guid.NewGuid().ToString("N"));
    private readonly string m_State;

    public ProgramFrontPanelTests()
    {
        Directory.CreateDirectory(m_Dir);
        m_State = Path.Combine(m_Dir, "state.txt");
        Environment.SetEnvironmentVariable("FRONTPANEL_FILE", m_State);
        // 1 ms per row keeps downloads short; one test raises it to slow the download down.
        Environment.SetEnvironmentVariable("FRONTPANEL_ROW_MS", "1");
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("FRONTPANEL_FILE", null);
        Directory.Delete(m_Dir, true);
    }

    // A bin image of the given length whose bytes sum to zero (mod 256), plus the given offset.
    private string WriteBin(string name, int length, int sumOffset)
    {
        byte[] image = new byte[length];
        byte sum = 0;
        // Every byte but the last follows i*7+3 with byte wrap, and the last is chosen so the
        // whole image sums to sumOffset mod 256: for length 3, bytes 3 and 10 sum to 13, and with
        // offset 0 the last byte is (byte)(0 - 13) = 243, giving 256, which is 0.
        for (int i = 0; i < length - 1; ++i)
            sum += image[i] = (byte)(i * 7 + 3);
        // A zero length writes an empty file with nothing to adjust.
        if (length > 0)
            image[length - 1] = (byte)(sumOffset - sum);
        string path = Path.Combine(m_Dir, name);
        File.WriteAllBytes(path, image);
        return path;
    }

    private static int RunMain(string folder)
    {
        // The entry point takes the folder as its only argument, and its int return is the exit
        // code under test.
        return (int)typeof(PicFrontPanelBootloader).Assembly.EntryPoint.Invoke(null, new object[] { new[] { folder } });
    }

    [Fact]
    public void MainUpdatesOlderPanelThenFindsItCurrent()
    {
        // The state is older than the 2_5 in the bin file's name, so the first run updates and
        // returns 1, and the second finds the versions equal and returns 0.
        File.WriteAllText(m_State, "2.4 microchip");
        WriteBin("AgtFp_2_5_ZeroChecksum.bin", 1000, 0);
        Assert.Equal(1, RunMain(m_Dir));
        Assert.Equal("2.5 microchip", File.ReadAllText(m_State));
        Assert.Equal(0, RunMain(m_Dir));
    }

    [Theory]
    [InlineData("2.4 microchip", "missing folder")]
    [InlineData("2.4 microchip", "no bin")]
    [InlineData("2.4 microchip", "bad checksum")]
    [InlineData("2.4", "good bin")]
    [InlineData(null, "good bin")]
    public void MainReturnsMinusOneAndLeavesPanelAlone(string state, string folder)
    {
        if (state != null)
            File.WriteAllText(m_State, state);
        if (folder == "good bin")
            WriteBin("AgtFp_2_5_ZeroChecksum.bin", 1000, 0);
        else if (folder == "bad checksum")
            WriteBin("AgtFp_2_5_ZeroChecksum.bin", 1000, 1);
        // Each case must return -1: a missing folder, a folder with no bin, a bin whose bytes sum
        // to 1, a state without its second word, or no state file at all.
        Assert.Equal(-1, RunMain(folder == "missing folder" ? Path.Combine(m_Dir, "none") : m_Dir));
        // The state file must read exactly as before, and must still be absent when it was absent.
        Assert.Equal(state, File.Exists(m_State) ? File.ReadAllText(m_State) : null);
    }

    [Fact]
    public void UpdaterFailingAfterBootLoaderOpenedReportsAndLeavesModifyMode()
    {
        File.WriteAllText(m_State, "1.0 microchip");
        PicFrontPanelUpdater updater = new PicFrontPanelUpdater(null);
        List<bool> modify = new List<bool>();
        string status = null;
        updater.ModifyNotify += (sender, on) => modify.Add(on);
        updater.StatusNotify += (sender, msg) => status = msg;
        // With null passed to the constructor Start fails, and the modify events must show modify
        // mode entered and then left, in that order.
        Assert.False(updater.Start());
        Assert.Equal(new[] { true, false }, modify);
        Assert.StartsWith("FP Firmware Update Failed", status);
    }

    [Fact]
    public void DownloadTakesVersionFromNameAndEndsAtFullPercentages()
    {
        File.WriteAllText(m_State, "1.0 microchip");
        PicFrontPanelBootloader loader = new PicFrontPanelBootloader();
        Assert.Equal(0, loader.Open());
        Assert.Equal(0, loader.ProcessTheBinFile(WriteBin("AgtFp_3_17_ZeroChecksum.bin", 130, 0)));
        // The results are read after Close, so they reflect the finished download.
        loader.Close();
        Assert.True(loader.DownloadSuccessful);
        Assert.Equal(100, loader.ErasePercentageComplete);
        Assert.Equal(100, loader.WritePercentageComplete);
        byte[] data = new byte[4];
        new FrontPanelObject().GetFirmwareInformation(data);
        // Byte 3 of the firmware information holds the major number and byte 2 the minor, matching
        // the 3 and 17 in the file name.
        Assert.Equal(new byte[] { 3, 17 }, new[] { data[3], data[2] });
    }

    [Theory]
    [InlineData("AgtFp_x_5_ZeroChecksum.bin", 64, 0)]
    [InlineData("AgtFp_256_5_ZeroChecksum.bin", 64, 0)]
    [InlineData("AgtFp_2_5_ZeroChecksum.bin", 0, 0)]
    [InlineData("AgtFp_2_5_ZeroChecksum.bin", 64, 0x80)]
    public void BinFileWithBadNameOrContentIsRefused(string name, int length, int sumOffset)
    {
        File.WriteAllText(m_State, "1.0 microchip");
        PicFrontPanelBootloader loader = new PicFrontPanelBootloader();
        // Cases: a non-numeric major, a major of 256 that does not fit a byte, an empty image, and
        // one whose sum is 0x80; none of them may start the download thread.
        Assert.Equal(-1, loader.ProcessTheBinFile(WriteBin(name, length, sumOffset)));
        Assert.False(loader.DownloadThreadIsAlive);
        // A path that does not exist is refused the same way.
        Assert.Equal(-1, loader.ProcessTheBinFile(Path.Combine(m_Dir, "AgtFp_2_5_ZeroChecksum.bin.missing")));
    }

    [Fact]
    public void DownloadFailsWhenPanelGoesAway()
    {
        File.WriteAllText(m_State, "1.0 microchip");
        // 20 ms per row makes the 640-byte download long enough for the state file to vanish part
        // way through.
        Environment.SetEnvironmentVariable("FRONTPANEL_ROW_MS", "20");
        PicFrontPanelBootloader loader = new PicFrontPanelBootloader();
        Assert.Equal(0, loader.Open());
        Assert.Equal(0, loader.ProcessTheBinFile(WriteBin("AgtFp_2_5_ZeroChecksum.bin", 640, 0)));
        File.Delete(m_State);
        loader.Close();
        Assert.False(loader.DownloadSuccessful);
        Assert.NotEqual(100, loader.WritePercentageComplete);
    }
}
