/*
 * Tests how segments expand into stimulus points (linear, log, fixed and arbitrary lists), how the
 * merged points sort and map back to indices, and min/max, equality versus identity, binary
 * serialization, subset matching and index-range lookup.
 */
using System;
using System.IO;
using Agilent.CYVOTOR.Utility;
using Xunit;

public class SegmentTests
{
    /// <summary>
    /// Rounding to 9 places hides floating-point error from log spacing and linear steps.
    /// </summary>
    static double[] Round(double[] data) { return Array.ConvertAll(data, d => Math.Round(d, 9)); }

    [Fact]
    public void SegmentsExpandLinearAndLog()
    {
        Segments segs = new Segments(new Segment(1, 5, 5));
        segs.AddSegment(new Segment(10, 1000, 3, Segment.SegmentType.Log));
        segs.AddSegment(new Segment(7, 9, 2, Segment.SegmentType.Fixed));
        // Linear 1..5 with 5 points steps by 1. Log 10..1000 with 3 points multiplies by 10. Fixed
        // repeats its start 7 twice and ignores the stop 9.
        double[] expected = { 1, 2, 3, 4, 5, 10, 100, 1000, 7, 7 };
        Assert.Equal(expected, Round(segs.Data));
        for (int i = 0; i < expected.Length; i++)
            Assert.Equal(expected[i], segs.GetDataValue(i), 9);
        // SortedData merges all segments into one ascending list.
        Assert.Equal(new double[] { 1, 2, 3, 4, 5, 7, 7, 10, 100, 1000 }, Round(segs.SortedData));
    }

    [Theory]
    [InlineData(5, 1, Segment.SegmentType.Linear, 1, 5)]
    [InlineData(3, 8, Segment.SegmentType.Fixed, 3, 3)]
    [InlineData(3, 8, Segment.SegmentType.Arbitrary, 3, 8)]
    public void SegmentMinMax(double start, double stop, Segment.SegmentType type, double min, double max)
    {
        Segment seg = new Segment(start, stop, 4, type);
        double lo, hi;
        seg.GetMinMaxValues(out lo, out hi);
        Assert.Equal(min, lo);
        Assert.Equal(max, hi);
    }

    [Fact]
    public void ArbitrarySegmentsMinMax()
    {
        Segments segs = new Segments(new Segment(new double[] { 4, -2, 9, 3 }));
        segs.AddSegment(new Segment(20, 10, 3));
        double lo, hi;
        segs.GetMinMaxValues(out lo, out hi);
        Assert.Equal(-2, lo);
        Assert.Equal(20, hi);
        // The data runs 4,−2,9,3, then 20,15,10 (a linear 20→10 in 3 points). In ascending order
        // that is −2,3,4,9,10,15,20 at indices 1,3,0,2,6,5,4.
        Assert.Equal(new[] { 1, 3, 0, 2, 6, 5, 4 }, segs.IndicesIntoDataInSortedOrder);
    }

    [Theory]
    [InlineData(100.5, 200, 3, Segment.SegmentType.Linear, true, false)]
    [InlineData(101, 200, 3, Segment.SegmentType.Linear, false, false)]
    [InlineData(100, 200, 4, Segment.SegmentType.Linear, false, false)]
    [InlineData(100, 200, 3, Segment.SegmentType.Log, false, false)]
    [InlineData(100, 200, 3, Segment.SegmentType.Linear, true, true)]
    public void SegmentEquality(double start, double stop, int points, Segment.SegmentType type, bool equal, bool identical)
    {
        Segment a = new Segment(100, 200, 3);
        Segment b = new Segment(start, stop, points, type);
        Assert.Equal(equal, a.Equals(b));
        Assert.Equal(identical, a.Identical(b));
        // Equivalent on single-segment collections follows the segment's Equals.
        Assert.Equal(equal, new Segments(a).Equivalent(new Segments(b)));
    }

    [Fact]
    public void SegmentsSerializeRoundTrip()
    {
        Segments segs = new Segments(new Segment[] {
            new Segment(1, 2, 3, Segment.SegmentType.Log), new Segment(new double[] { 9, 8 }), new Segment(5, 5, 1, Segment.SegmentType.Fixed) });
        MemoryStream ms = new MemoryStream();
        segs.Serialize(new BinaryWriter(ms));
        ms.Position = 0;
        Segments back = Segments.Deserialize(new BinaryReader(ms));
        Assert.True(segs.Identical(back));
        // Reading must consume exactly the bytes that were written, so that a following record in
        // the same stream would start in the right place.
        Assert.Equal(ms.Length, ms.Position);
    }

    [Theory]
    [InlineData(new double[] { 1, 9 })]
    [InlineData(new double[] { 1, 2, 3, 4, 6 })]
    public void IsSubsetRejectsUnmatchedPoints(double[] points)
    {
        bool exact;
        Assert.False(new Segments(new Segment(1, 5, 5)).IsSubset(new Segments(new Segment(points)), 0.1, out exact));
    }

    [Theory]
    [InlineData(2, 4, true, new[] { 1 }, new[] { 3 })]
    [InlineData(6, 7, false, new int[0], new int[0])]
    [InlineData(0, 10, true, new[] { 0, 5 }, new[] { 4, 6 })]
    public void InclusivePointIndexRanges(double min, double max, bool found, int[] mins, int[] maxs)
    {
        Segments segs = new Segments(new Segment(1, 5, 5));
        segs.AddSegment(new Segment(new double[] { 8, 9, 20 }));
        int[] lo, hi;
        Assert.Equal(found, segs.GetInclusivePointIndexRanges(min, max, out lo, out hi));
        Assert.Equal(mins, lo);
        Assert.Equal(maxs, hi);
    }
}
