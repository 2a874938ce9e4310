/*
 * Tests the two text readers against in-memory files. SnPReader is checked for option-line units,
 * data formats, reference resistance, which pair each port index returns, and input with no option
 * line. CitifileReader is checked for variable lists, segment lists, several data blocks and
 * malformed input. Both readers must parse dot decimals under a culture that uses commas.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using Agilent.CYVOTOR.Utility;
using Xunit;

public class ReaderTests
{
    /// <summary>
    /// ASCII bytes in a MemoryStream give each reader a plain seekable stream.
    /// </summary>
    static Stream Text(string s) { return new MemoryStream(Encoding.ASCII.GetBytes(s)); }

    [Fact]
    public void SnPReaderReadsTouchstoneByPort()
    {
        SnPReader snp = new SnPReader();
        // MHZ scales frequencies by 1e6 and R 75 sets the resistance. Eight values per row make
        // four complex pairs. GetData(2,1) gets the second pair (3+4i), GetData(1,2) the third
        // (5+6i), and GetData(3)[1] the fourth pair of row two (4+4i).
        Assert.True(snp.ReadStream(Text("! c\n# MHZ S RI R 75\n100 1 2 3 4 5 6 7 8\n200 1 1 2 2 3 3 4 4\n")));
        Assert.Equal(new[] { 100e6, 200e6 }, snp.Frequencies);
        Assert.Equal(75.0, snp.Resistance);
        Assert.Equal(new Complex(3, 4), snp.GetData(2, 1)[0]);
        Assert.Equal(new Complex(5, 6), snp.GetData(1, 2)[0]);
        Assert.Equal(new Complex(4, 4), snp.GetData(3)[1]);
    }

    [Theory]
    [InlineData("# HZ S MA\n1 2 90\n", 0, 2)]
    [InlineData("# KHZ DB\n1 20 180\n", -10, 0)]
    [InlineData("#\n1 0.5 0\n", 0.5, 0)]
    public void SnPReaderConvertsFormats(string file, double re, double im)
    {
        SnPReader snp = new SnPReader();
        Assert.True(snp.ReadStream(Text(file)));
        Assert.Equal(re, snp.GetData(0)[0].Real, 9);
        Assert.Equal(im, snp.GetData(0)[0].Imaginary, 9);
    }

    [Fact]
    public void SnPReaderWithoutOptionLine()
    {
        SnPReader snp = new SnPReader();
        // A file with no option line returns false, and data before the option line throws
        // NullReferenceException.
        Assert.False(snp.ReadStream(Text("! only a comment\n")));
        Assert.Throws<NullReferenceException>(() => snp.ReadStream(Text("1 2 3\n# HZ\n")));
    }

    [Fact]
    public void ReadersTakeDotDecimalsUnderCommaCulture()
    {
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            SnPReader snp = new SnPReader();
            // The trailing whitespace-only line is skipped. de-DE uses comma decimals, so 1.5,
            // 62.5 and 0.25 parse correctly only if the reader ignores the current culture.
            Assert.True(snp.ReadStream(Text("# MHZ RI R 62.5\n1.5 0.25 -0.5\n \t \n")));
            Assert.Equal(new[] { 1.5e6 }, snp.Frequencies);
            Assert.Equal(62.5, snp.Resistance);
            Assert.Equal(new Complex(0.25, -0.5), snp.GetData(0)[0]);
            CitifileReader citi = new CitifileReader();
            // SEG 1.5 2.5 2 expands to the two points 1.5 and 2.5, and each RI row becomes one
            // real/imaginary pair.
            Assert.True(citi.ReadStream(Text("CITIFILE A.01.00\nVAR F MAG 2\nDATA A RI\nSEG_LIST_BEGIN\nSEG 1.5 2.5 2\nSEG_LIST_END\n" +
                "BEGIN\n0.5,-0.25\n1,2\nEND\n")));
            Assert.Equal(new[] { 1.5, 2.5 }, citi.Stimulus.Data);
            Assert.Equal(new[] { 0.5, -0.25 }, citi.Data[0, 0]);
            citi = new CitifileReader();
            Assert.True(citi.ReadStream(Text("CITIFILE A.01.00\nVAR F MAG 1\nDATA A MAG\nVAR_LIST_BEGIN\n2.5\nVAR_LIST_END\nBEGIN\n1\nEND\n")));
            Assert.Equal(new[] { 2.5 }, citi.Stimulus.Data);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact]
    public void CitifileReaderReadsVarListAndData()
    {
        CitifileReader citi = new CitifileReader();
        // CONSTANT keeps the rest of its line as "Z0 50". Data is indexed [block, point], so
        // Data[0,2] is the third row, 5,6.
        Assert.True(citi.ReadStream(Text("CITIFILE A.01.00\nNAME MEM\nVAR FREQ MAG 3\nDATA S[1,1] RI\nCONSTANT Z0 50\n" +
            "VAR_LIST_BEGIN\n1\n5\n9\nVAR_LIST_END\nBEGIN\n1,2\n3,4\n5,6\nEND\n")));
        Assert.Equal("MEM", citi.Name);
        Assert.Equal("FREQ", citi.StimulusDescription);
        Assert.Equal(new double[] { 1, 5, 9 }, citi.Stimulus.Data);
        Assert.Equal("RI", citi.DataTags[0].Value);
        Assert.Equal("Z0 50", citi.Constants[0]);
        Assert.Equal(new double[] { 5, 6 }, citi.Data[0, 2]);
    }

    [Fact]
    public void CitifileReaderReadsSegmentsAndSets()
    {
        CitifileReader citi = new CitifileReader();
        // Two DATA lines expect two BEGIN/END blocks. The second block is written on one line and
        // still parses, and Data[1,1] is its second value, 4.
        Assert.True(citi.ReadStream(Text("CITIFILE A.01.00\nVAR FREQ MAG 2\nDATA A MAG\nDATA B MAG\n" +
            "SEG_LIST_BEGIN\nSEG 10 20 2\nSEG_LIST_END\nBEGIN\n1\n2\nEND\nBEGIN 3 4 END\n")));
        Assert.Equal(new double[] { 10, 20 }, citi.Stimulus.Data);
        Assert.Equal(2, citi.Data.GetLength(0));
        Assert.Equal(new double[] { 4 }, citi.Data[1, 1]);
    }

    [Theory]
    [InlineData("NAME X\nCITIFILE A.01.00\n", false)]
    [InlineData("CITIFILE A.01.00\nVAR F MAG 2\nDATA A RI\nBEGIN\n1 2 3\nEND\n", true)]
    [InlineData("CITIFILE A.01.00\nVAR F MAG 1\nDATA A RI\nBEGIN\n1 2 3 4\nEND\n", true)]
    [InlineData("CITIFILE A.01.00\nVAR F MAG 2\nVAR_LIST_BEGIN\n1\nVAR_LIST_END\n", true)]
    [InlineData("CITIFILE A.01.00\nVAR F MAG 2\nDATA A RI\n", true)]
    public void CitifileReaderRejectsMalformed(string file, bool throws)
    {
        CitifileReader citi = new CitifileReader();
        if (throws)
            Assert.ThrowsAny<Exception>(() => citi.ReadStream(Text(file)));
        else
            Assert.False(citi.ReadStream(Text(file)));
    }
}
