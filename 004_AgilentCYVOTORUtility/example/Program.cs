/*
 * Reads a Touchstone (.s2p) and a CITI file given on the command line and prints their
 * frequencies and values, expands a linear and a log segment, round-trips an array through
 * ArrayDataXmlSerializer and shows a Popup inside a WaitCursor.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Agilent.CYVOTOR.Utility;
using Agilent.CYVOTOR.Utility.Serialization;

/// <summary>
/// Both files go through Read, so a missing or malformed file prints an exception or a false result
/// and the program moves on to the next step. The segment, serializer and popup parts run whether
/// or not either file could be read.
/// </summary>
class Program
{
    static void Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.WriteLine("usage: UtilityExample.exe file.s2p file.cti");
            return;
        }
        Read("SnP", args[0], s =>
        {
            SnPReader snp = new SnPReader();
            if (!snp.ReadStream(s)) return false;
            // Each GetData array is indexed by point, the same index used for Frequencies, so
            // every printed line shows one frequency with its four values.
            for (int p = 0; p < snp.NumPoints; p++)
                Console.WriteLine("  {0} Hz  S11 {1}  S21 {2}  S12 {3}  S22 {4}", snp.Frequencies[p],
                    snp.GetData(1, 1)[p], snp.GetData(2, 1)[p], snp.GetData(1, 2)[p], snp.GetData(2, 2)[p]);
            return true;
        });
        Read("CITI", args[1], s =>
        {
            CitifileReader citi = new CitifileReader();
            if (!citi.ReadStream(s)) return false;
            double[] stim = citi.Stimulus.Data;
            // Data is indexed by [tag, point], so every tag's values are printed at every stimulus
            // point. string.Join lists the entries of one cell.
            for (int d = 0; d < citi.DataTags.Count; d++)
                for (int p = 0; p < stim.Length; p++)
                    Console.WriteLine("  {0} {1} {2}: {3}", citi.DataTags[d].Key, citi.StimulusDescription, stim[p],
                        string.Join(", ", citi.Data[d, p]));
            return true;
        });

        Segments segs = new Segments(new Segment(1e6, 5e6, 5));
        segs.AddSegment(new Segment(1e7, 1e9, 3, Segment.SegmentType.Log));
        Console.WriteLine("Segments {0}: {1}", segs, string.Join(" ", segs.Data));

        XmlSerializer xml = new XmlSerializer(typeof(ArrayDataXmlSerializer));
        StringWriter text = new StringWriter();
        xml.Serialize(text, new ArrayDataXmlSerializer(segs.Data));
        // Deserializes the text just written, so comparing DoubleData with segs.Data checks the
        // serializer against its own output.
        ArrayDataXmlSerializer back = (ArrayDataXmlSerializer)xml.Deserialize(new StringReader(text.ToString()));
        Console.WriteLine(text);
        Console.WriteLine("Round trip equal: {0}", CollectionEquality.OrderedEqual(segs.Data, back.DoubleData));

        Stopwatch watch = Stopwatch.StartNew();
        WaitCursor wait = new WaitCursor();
        // Enabled is printed here while the WaitCursor exists and again after Dispose, which shows
        // its state on both sides.
        Console.WriteLine("WaitCursor enabled: {0}", wait.Enabled);
        Popup popup = new Popup("Utility example", 1500, Popup.Mode.CenterScreen);
        popup.Shown += (s, e) => Console.WriteLine("Popup shown after {0} ms", watch.ElapsedMilliseconds);
        // Application.Run blocks until the popup form closes, so the next timing covers how long
        // it stayed open.
        Application.Run(popup);
        wait.Dispose();
        Console.WriteLine("Popup closed after {0} ms; WaitCursor enabled: {1}", watch.ElapsedMilliseconds, wait.Enabled);
    }

    /// <summary>
    /// A false return from read means the parser rejected the stream. Exceptions are reported
    /// separately; they include File.OpenRead failing on a bad path.
    /// </summary>
    static void Read(string kind, string path, Func<Stream, bool> read)
    {
        Console.WriteLine("{0} {1}:", kind, path);
        try
        {
            // The using disposes the stream even when read throws.
            using (Stream s = File.OpenRead(path))
                if (!read(s))
                    Console.WriteLine("  ReadStream returned false");
        }
        catch (Exception e)
        {
            Console.WriteLine("  {0}: {1}", e.GetType().Name, e.Message);
        }
    }
}
