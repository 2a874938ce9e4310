using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace Agilent.CYVOTOR.Utility
{
    /// <summary>
    /// Represents a segment
    /// </summary>
    public class Segment
    {
        // Types of segments
        public enum SegmentType
        {
            Fixed = 0,
            Linear,
            Log,
            Arbitrary
        };

        /// <summary>
        /// Copy constructor: Only copies this data - does NOT copy any subclass created on top of
        /// this class.
        /// </summary>
        /// <param name="segToCopy"></param>
        public Segment(Segment segToCopy)
        {
            m_Start = segToCopy.m_Start;
            m_Stop = segToCopy.m_Stop;
            m_NumPoints = segToCopy.m_NumPoints;
            m_Type = segToCopy.m_Type;
            if (m_Type == SegmentType.Arbitrary)
            {
                m_ArbitraryData = new ListWithDeepCopyConstructor<double>(segToCopy.m_ArbitraryData).ToArray();
            }
        }

        // Construct a linear segment from start to stop, with numPoints.
        public Segment(double start, double stop, int numPoints)
        {
            this.m_Start = start;
            this.m_Stop = stop;
            this.m_NumPoints = numPoints;
            this.m_Type = SegmentType.Linear;
        }
        // This constructor allows the type of the segment to be set
        // Only "valid" combinations will actually set the segment type
        // i.e. construction a fixed segment where start != stop will
        // force stop := start
        // i.e. attempting to construct an Arbitrary segment this way
        // will result in a Linear segment
        public Segment(double start, double stop, int numPoints, SegmentType type)
        {
            this.m_Start = start;
            this.m_Stop = stop;
            this.m_NumPoints = numPoints;
            this.m_Type = type;

            // Arbitrary segments need data, so fall back to linear.
            if (m_Type == SegmentType.Arbitrary)
            {
                m_Type = SegmentType.Linear;
                return;
            }

            // Set the correct type.
            if (m_Type == SegmentType.Fixed)
                m_Stop = m_Start;

        }

        public Segment(double[] data)
            : this(data, false)
        {
            
        }

        public Segment(double[] data, bool noCopy)
        {
            m_Type = SegmentType.Arbitrary;
            m_NumPoints = data.Length;

            if (noCopy)
            {
                m_ArbitraryData = data;
            }
            else
            {
                // Copy and hold the data.
                m_ArbitraryData = new double[data.Length];
                Array.Copy(data, m_ArbitraryData, data.Length);
            }
            // set the "beginning".
            if (m_ArbitraryData.Length > 0)
                m_Start = m_Stop = m_ArbitraryData[0];

            // set the end
            if (m_ArbitraryData.Length > 1)
                m_Stop = m_ArbitraryData[m_ArbitraryData.Length - 1];

        }

        /// <summary>
        /// Compare to segments. Checks all internal data for equality
        /// </summary>
        /// <param name="rhs"></param>
        /// <returns></returns>
        public bool Identical(Segment rhs)
        {

            // There is an optimization opportunity here, but I can't see where it would
            // be used frequently enough to justify the maintenance headaches

            // Same object?
            if (object.ReferenceEquals(this, rhs))
                return true;

            // Mismatch
            if (rhs.m_Type != m_Type)
                return false;

            // NumPoints mismatch
            if (rhs.NumPoints != this.NumPoints)
                return false;

            switch (m_Type)
            {
                case SegmentType.Arbitrary:

                    // Compare arbitrary data
                    for (int i = 0; i < m_ArbitraryData.GetLength(0); i++)
                        if (m_ArbitraryData[i] != rhs.m_ArbitraryData[i])
                            return false;
                    return true;
                case SegmentType.Fixed:
                case SegmentType.Linear:
                case SegmentType.Log:
                    return rhs.m_Start == m_Start && rhs.m_Stop == m_Stop;
                // Have to specify because type is an enum, and enums are integers, and numbers 
                // can hypothetically be cast to types from which we don't inherit.
                default:
                    return true;
            }

        }

        /// <summary>
        /// Returns the type (Fixed, Linear, Log or Arbitrary) of the segment.
        /// </summary>
        public SegmentType SegType
        {
            get
            {
                return this.m_Type;
            }
        }

        /// <summary>
        /// Returns the total number of points in the segment.
        /// </summary>
        public int NumPoints
        {
            get
            {
                return this.m_NumPoints;
            }
        }

        /// <summary>
        /// Returns the value of the first point in the segment.
        /// </summary>
        public double First
        {
            get
            {
                return this.m_Start;
            }
        }

        /// <summary>
        /// Returns the value of the last point in the segment.
        /// </summary>
        public double Last
        {
            get
            {
                return this.m_Stop;
            }
        }

        /// <summary>
        /// Returns the minimum and maximum values in the segment
        /// </summary>
        /// <param name="minValue">[out] Minimum Value in the segment</param>
        /// <param name="maxValue">[out] Maximum value in the segment</param>
        public void GetMinMaxValues(out double minValue, out double maxValue)
        {
            minValue = maxValue = 0;
            switch (this.SegType)
            {
                case SegmentType.Linear:
                case SegmentType.Log:
                    minValue = Math.Min(m_Start, m_Stop);
                    maxValue = Math.Max(m_Start, m_Stop);
                    break;
                case SegmentType.Fixed:
                    minValue = maxValue = m_Start;
                    break;
                case SegmentType.Arbitrary:
                    minValue = double.MaxValue;
                    maxValue = double.MinValue;
                    for (int i = 0; i < m_ArbitraryData.Length; i++)
                    {
                        minValue = Math.Min(minValue, m_ArbitraryData[i]);
                        maxValue = Math.Max(maxValue, m_ArbitraryData[i]);
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns the value of the point at position "pos" in the segment.
        /// </summary>
        /// <param name="pos">The position, counting from 0. Positions outside those in the segment
        /// will generate an exception</param>
        /// <returns>The value of the point</returns>
        public double this[int pos]
        {
            get
            {
                if (pos < 0 || pos >= this.m_NumPoints)
                    throw new ArgumentOutOfRangeException("pos", "Index out of range in Segment[pos]");
                double ret = 0;

                switch (this.m_Type)
                {
                    case SegmentType.Fixed:
                        ret = this.m_Start;
                        break;
                    case SegmentType.Linear:
                        if (pos == 0 || m_NumPoints == 1)
                            ret = this.m_Start;
                        else if (pos == m_NumPoints - 1)
                            ret = this.m_Stop;
                        else
                            ret = m_Start + pos * (this.m_Stop - this.m_Start) / (m_NumPoints - 1);
                        break;
                    case SegmentType.Log:
                        if (pos == 0 || m_NumPoints == 1)
                            ret = this.m_Start;
                        else if (pos == m_NumPoints - 1)
                            ret = this.m_Stop;
                        else
                            ret = m_Start * Math.Pow(10, pos * (Math.Log10(m_Stop) - Math.Log10(m_Start)) / (m_NumPoints - 1));
                        break;
                    case SegmentType.Arbitrary:
                        ret = this.m_ArbitraryData[pos];
                        break;
                }

                return ret;
            }
        }

        /// <summary>
        /// Tests the equality of two segments. They are "equal" only if the
        /// type, number of points, and value of the first and last points are the same (for
        /// arbitrary segments every point is compared).
        /// </summary>
        /// <param name="rhs">Segment to test.</param>
        /// <returns>True if the segments are "equal" by the definition in the descriptions.</returns>
        public bool Equals(Segment rhs)
        {
            return this.Equals(rhs, 1); // Allow 1 Hz of error.
        }

        /// <summary>
        /// Compares two segments as measured by their endpoints
        /// </summary>
        /// <param name="rhs">Segment to test against</param>
        /// <param name="cutoff">Allowable deviation between the endpoints</param>
        /// <returns>True if the endpoints of the two segments differ by less than the cutoff.</returns>
        public bool Equals(Segment rhs, double cutoff)
        {
            double diff;
            if (object.ReferenceEquals(this, rhs))
                return true;

            if (this.SegType != rhs.SegType)
                return false;

            if (this.NumPoints != rhs.NumPoints)
                return false;

            if (this.SegType != SegmentType.Arbitrary)
            {
                diff = Math.Abs(this.First - rhs.First);

                if (diff >= cutoff)
                    return false;

                diff = Math.Abs(this.Last - rhs.Last);

                if (diff >= cutoff)
                    return false;
            }
            else
            {
                // Compare arbitrary data
                for (int i = 0; i < this.NumPoints; i++)
                {
                    diff = Math.Abs(this.m_ArbitraryData[i] - rhs.m_ArbitraryData[i]);
                    if (diff >= cutoff)
                        return false;
                }
            }
            // If we got this far everything matches.
            return true;
        }

        /// <summary>
        /// Creates and returns a complete copy of this segment
        /// </summary>
        /// <returns>A full copy of this object.</returns>
        public Segment Clone()
        {
            if (this.m_Type == SegmentType.Arbitrary)
            {
                return new Segment(this.m_ArbitraryData);
            }
            else
            {
                return new Segment(this.m_Start, this.m_Stop, this.m_NumPoints, this.m_Type);
            }
        }

        /// <summary>
        /// Returns an array obtained by expanding all the points in this segment
        /// </summary>
        /// <returns>An array with all the points in the segment</returns>
        public double[] GetArray()
        {
            double[] ret = new double[NumPoints];
            this.FillArray(ret, 0);
            return ret;
        }

        /// <summary>
        /// Expand the segment points into the buffer, starting at the indicated offset
        /// </summary>
        /// <param name="buffer">double Buffer to expand the array into</param>
        /// <param name="offset">Offset into the buffer, in points (NOT BYTES)</param>
        public void FillArray(double[] buffer, int offset)
        {
            if (this.m_ArbitraryData != null)
            {
                Array.Copy(this.m_ArbitraryData, 0, buffer, offset, this.NumPoints);
                return;
            }

            buffer[offset] = m_Start;
            buffer[offset + NumPoints - 1] = m_Stop;

            if (m_Type == SegmentType.Fixed)
            {
                // Set each point to the same value
                for (int i = 1; i < NumPoints - 1; i++)
                    buffer[offset + i] = m_Start;
            }
            else if (m_Type == SegmentType.Linear)
            {
                // expand the array in a vectorized fashion.
                LocalNativeMethods.ExpandLinear(buffer, this.NumPoints, offset, m_Start, m_Stop);
            }
            else if (m_Type == SegmentType.Log)
            {
                LocalNativeMethods.ExpandLog(buffer, NumPoints, offset, this.m_Start, this.m_Stop);
            }
        }


        /// <summary>
        /// Construct a textual description of this object.
        /// </summary>
        /// <returns>A descriptive string.</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("{0},{1},{2},{3}", m_Start, m_Stop, m_NumPoints, m_Type.ToString());
            return sb.ToString();
        }


        /// <summary>
        /// Serialize a segment to a binary stream
        /// </summary>
        /// <param name="writer"></param>
        public void Serialize(BinaryWriter writer)
        {
            writer.Write((int)this.SegType);
            writer.Write(this.m_NumPoints);
            if (this.SegType != SegmentType.Arbitrary)
            {
                writer.Write(this.m_Start);
                writer.Write(this.m_Stop);
            }
            else
            {
                for (int i = 0; i < this.m_NumPoints; i++)
                {
                    writer.Write(this.m_ArbitraryData[i]);
                }
            }
        }

        /// <summary>
        /// Deserialize a segment from a binary stream
        /// </summary>
        /// <param name="reader"></param>
        /// <returns>A new Segment</returns>
        public static Segment Deserialize(BinaryReader reader)
        {
            Segment ret = null;
            SegmentType type = (SegmentType)reader.ReadInt32();
            int nPoints = reader.ReadInt32();
            if (type != SegmentType.Arbitrary)
            {
                double start = reader.ReadDouble();
                double stop = reader.ReadDouble();

                ret = new Segment(start, stop, nPoints, type);
            }
            else
            {
                double[] data = new double[nPoints];
                for (int i = 0; i < nPoints; i++)
                {
                    data[i] = reader.ReadDouble();
                }
                ret = new Segment(data);
            }
            return ret;
        }

        # region Internal Data

        // Start or "first" point of the segment. This is the only relevant value for 
        // a FixedSegment.
        private double m_Start;

        // Stop point or "last" point of the segment. This is ignored for 
        // "Fixed" segments
        private double m_Stop;

        // Number of points
        private int m_NumPoints;

        // Type of this segment
        private SegmentType m_Type;

        // Raw data if this is an arbritrary type.
        private double[] m_ArbitraryData;
        #endregion Internal Data
    }
    /// <summary>
    /// Set of segments
    /// </summary>
    public class Segments : IEnumerable<Segment>
    {
        #region Internal Data
        // Segments at our core.
        private List<Segment> m_Segments = new List<Segment>();
        private double[] m_Data;
        private double[] m_SortedData;

        // Not used unless SortedData is demanded. If we got that far, we have to keep the unsorted data around.
        private int[] m_IndicesIntoDataInSortedOrder;
        #endregion Internal Data
        #region Constructors - and -operator to support IEnumerable<Segment>

        // Construct an empty set
        public Segments()
        {
        }

        // Construct a set with a single segment
        public Segments(Segment s)
        {
            if (s == null)
                return;
            this.m_Segments.Add(s);
        }

        // Construct a set from a collection of segments
        public Segments(Segment[] segs)
        {
            if (segs == null || segs.Length == 0)
                return;
            this.m_Segments.InsertRange(0, segs);
        }
        
        /// <summary>
        /// Copy constructor.
        /// Note that cached data is also copied, this isn't ideal for big data sets.
        /// </summary>
        /// <param name="segs"></param>
        public Segments(Segments segs)
        {
            ListWithDeepCopyConstructor<Segment> copyOfSegments = new ListWithDeepCopyConstructor<Segment>(segs.m_Segments);
            this.m_Segments = new List<Segment>(copyOfSegments);
            if (segs.m_Data != null)
            {
                this.m_Data = new double[segs.m_Data.GetLength(0)];
                Array.Copy(segs.m_Data, this.m_Data, segs.m_Data.GetLength(0));
            }
            if (segs.m_SortedData != null)
            {
                this.m_SortedData = new double[segs.m_SortedData.GetLength(0)];
                Array.Copy(segs.m_SortedData, this.m_SortedData, segs.m_SortedData.GetLength(0));
            }
            if (segs.m_IndicesIntoDataInSortedOrder != null)
            {
                this.m_IndicesIntoDataInSortedOrder = new int[segs.m_IndicesIntoDataInSortedOrder.GetLength(0)];
                Array.Copy(segs.m_IndicesIntoDataInSortedOrder, this.m_IndicesIntoDataInSortedOrder, segs.m_IndicesIntoDataInSortedOrder.GetLength(0));
            }
        }

        /// <summary>
        /// Returns a segment from the set.
        /// </summary>
        /// <param name="pos">Index of the segment. Not the index of the point!</param>
        /// <returns></returns>
        public Segment this[int pos]
        {
            get { return GetSegment(pos); }
            set
            {
                SetSegment(pos, value);
                m_Data = null;
                m_SortedData = null;
            }
        }

        #region Explicit enumerator code


        IEnumerator<Segment> IEnumerable<Segment>.GetEnumerator()
        {
            return this.m_Segments.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.m_Segments.GetEnumerator();
        }

        #endregion Enumerator code

        #endregion Constructors - and -operator to support IEnumerable<Segment>

        #region Accessors
        /// <summary>
        /// Number of points across all segments
        /// </summary>
        public int NumPoints
        {
            get
            {
                int numPts = 0;
                for (int seg = 0; seg < m_Segments.Count; seg++)
                    numPts += m_Segments[seg].NumPoints;
                return numPts;
            }
        }

        /// <summary>
        /// Number of segments.
        /// </summary>
        public int Count
        {
            get { return this.m_Segments.Count; }
        }


        /// <summary>
        /// Adds a segment onto the back of this set
        /// </summary>
        /// <param name="seg">Segment</param>
        public void AddSegment(Segment seg)
        {
            if (seg == null)
                throw new ArgumentException("seg must not be null");

            this.m_Segments.Add(seg);
            m_Data = null;
            m_SortedData = null;
            m_IndicesIntoDataInSortedOrder = null;
        }

        /// <summary>
        /// Removes the segment at the index position from this set of segments
        /// </summary>
        /// <param name="index">number of the segment to cut from the set</param>
        public void RemoveSegment(int index)
        {
            m_Segments.RemoveAt(index);
            m_Data = null;
            m_SortedData = null;
            m_IndicesIntoDataInSortedOrder = null;
        }

        /// <summary>
        /// Returns the segment at the indicated index position
        /// </summary>
        /// <param name="segmentIndex"></param>
        /// <returns></returns>
        public Segment GetSegment(int segmentIndex)
        {
            return this.m_Segments[segmentIndex];
        }


        /// <summary>
        /// Sets a segment to the indicated position.
        /// </summary>
        /// <param name="segmentIndex">index position</param>
        /// <param name="seg">Segment to insert</param>
        public void SetSegment(int segmentIndex, Segment seg)
        {
            m_Segments[segmentIndex] = seg;
            m_Data = null;
            m_SortedData = null;
            m_IndicesIntoDataInSortedOrder = null;
        }

        /// <summary>
        /// Deep copy of this structure.
        /// </summary>
        /// <returns>Clone of this structure.</returns>
        public Segments Clone()
        {
            Segments ret = new Segments();
            foreach (Segment seg in this.m_Segments)
                ret.AddSegment(seg.Clone());

            return ret;
        }

        /// <summary>
        /// Returns the full data that results from expanding all the segments in the set.
        /// There is more overhead in this function in memory use, but results are cached so
        /// If it is called many times performance should be improved.
        /// </summary>
        /// <returns></returns>
        public double[] Data
        {
            get
            {
                if (m_Data == null)
                    GenData(ref m_Data);
                return m_Data;
            }
        }

        /// <summary>
        /// Returns a sorted version of the data that results from collapsing and sorting all the segments
        /// in the set. The internal cache is kept so that future versions will not have to recompute.
        /// As such, larger memory operations may result for big data sets.
        /// </summary>
        /// <returns></returns>
        public double[] SortedData
        {
            get
            {
                if (m_SortedData == null)
                    GenSortedData(ref m_SortedData);
                return m_SortedData;
            }
        }

        private void GenData(ref double[] dest)
        {
            dest = new double[NumPoints];
            int numDone = 0;
            for (int seg = 0; seg < m_Segments.Count; seg++)
            {
                m_Segments[seg].FillArray(dest, numDone);
                numDone += m_Segments[seg].NumPoints;
            }
        }

        /// <summary>
        /// Sorted trace data generated from segments
        /// Exposed as a sorted array in ascending order (lowest freq first)
        /// </summary>
        /// <param name="dest"></param>
        private void GenSortedData(ref double[] dest)
        {
            // If base data is cached, use it as a starting point for the sorted values
            if (m_Data != null)
            {
                dest = new double[m_Data.Length];
                Array.Copy(m_Data, dest, m_Data.Length);
            }
            else // Generate the base values.
                GenData(ref dest);

            // Sort the data.
            Array.Sort(dest);
        }
        #endregion Accessors

        /// <summary>
        /// Returns the minimum and maximum values in the segmentSet.
        /// </summary>
        /// <param name="minValue">[out] Minimum value of segment set</param>
        /// <param name="maxValue">[out] Maximum value of segment set</param>
        public void GetMinMaxValues(out double minValue, out double maxValue)
        {
            minValue = double.MaxValue;
            maxValue = double.MinValue;
            for (int i = 0; i < this.Count; i++)
            {
                double segMin;
                double segMax;
                this[i].GetMinMaxValues(out segMin, out segMax);
                minValue = Math.Min(minValue, segMin);
                maxValue = Math.Max(maxValue, segMax);
            }
        }

        /// <summary>
        /// Returns a string represenation of this set of segments.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < this.Count; i++)
            {
                sb.AppendFormat("{0}", this[i].ToString());
                if (i < this.Count-1)
                    sb.Append(";");
            }
            return sb.ToString();
        }
        /// <summary>
        /// Serialize.
        /// </summary>
        /// <param name="writer"></param>
        public void Serialize(BinaryWriter writer)
        {
            int version = 1;
            writer.Write(version);
            writer.Write(this.Count);
            for (int i = 0; i < this.Count; i++)
            {
                this[i].Serialize(writer);
            }
        }


        /// <summary>
        /// Deserialize a reader.
        /// </summary>
        /// <param name="reader"></param>
        /// <returns>A new segment set.</returns>
        public static Segments Deserialize(BinaryReader reader)
        {
            int version = reader.ReadInt32();
            Segments ret = new Segments();
            int numSegs = reader.ReadInt32();
            for (int i = 0; i < numSegs; i++)
            {
                Segment seg = Segment.Deserialize(reader);
                ret.AddSegment(seg);
            }

            return ret;
        }

        /// <summary>
        /// Check to see if another segment span lies within a segment span
        /// </summary>
        /// <param name="data">Segment set to check for subsetting</param>
        /// <param name="resolution">Acceptable deviation between segment points</param>
        /// <param name="exact">Set to true if the segments align exactly</param>
        /// <returns></returns>
        public bool IsSubset(Segments data, double resolution, out bool exact)
        {
            exact = true;
            bool ret = true;
            if (data == null)
            {
                exact = false;
                return false;
            }

            if (this.NumPoints != data.NumPoints)
            {
                exact = false;
                if (data.NumPoints > this.NumPoints)
                {
                    ret = false;
                }
                else
                {
                    int arrayPos = 0;
                    for (int dataPos = 0; dataPos < data.NumPoints && ret; dataPos++)
                    {
                        for (; arrayPos < this.NumPoints && ret; arrayPos++)
                        {
                            if (Math.Abs(data.Data[dataPos] - this.Data[arrayPos]) < resolution)
                                break;

                            if (data.Data[dataPos] < this.Data[arrayPos])
                            {
                                ret = false;
                                break;
                            }
                        }
                        if (arrayPos == this.NumPoints)
                            ret = false;

                    }
                }       
            }
            else
            {
                // Same num points, in theory everything links up by position or this isn't a subset
                for (int x = 0; x < this.NumPoints; x++)
                {
                    if (Math.Abs(data.Data[x] - this.Data[x]) > resolution)
                    {
                        exact = false;
                        ret = false;
                        break;
                    }

                }
            }
            return ret;
        }

        /// <summary>
        /// Test to see if the two segment structures contain the same segments in the same order.
        /// </summary>
        /// <param name="rhs"></param>
        /// <returns></returns>
        public bool Identical(Segments rhs)
        {
            if (object.ReferenceEquals(this, rhs))
                return true;

            int local_count = this.Count;
            if (local_count != rhs.Count)
                return false;

            for (int i = 0; i < local_count; i++)
            {
                if (!this.m_Segments[i].Identical(rhs.m_Segments[i]))
                    return false;
            }
            return true;
        }


        /// <summary>
        /// Simple test to see if the set of segments contains the same data
        /// points as the one presented
        /// </summary>
        /// <param name="rhs"></param>
        /// <returns>true of the two sets would generate the same data.</returns>
        public bool Equivalent(Segments rhs)
        {
            return this.Equivalent(rhs, 1); // Acquire an allowable cutoff of 1 Hz perhaps?
        }

        /// <summary>
        /// Simple test to see if the set of segments contains the same data
        /// points as the one presented
        /// </summary>
        /// <param name="rhs"></param>
        /// <param name="tolerance">Amount of deviation allowed between segment points</param>
        /// <returns></returns>
        public bool Equivalent(Segments rhs, double tolerance)
        {
            if ( object.ReferenceEquals(this,rhs))
                return true;

            if (rhs == null)
                return false;
            if (this.NumPoints != rhs.NumPoints)
                return false;

            int n = this.NumPoints;
            for (int i = 0; i < n; i++)
            {
                if (Math.Abs(this.Data[i] - rhs.Data[i]) >= tolerance)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the value of the indicated data point.
        /// </summary>
        /// <param name="pos"></param>
        /// <returns></returns>
        public double GetDataValue(int pos)
        {
            if (pos < 0 || pos >= this.NumPoints)
                throw new ArgumentOutOfRangeException("pos", "Index out of range in Segments.GetDataValue");
            int skipped = 0;
            foreach (Segment seg in this.m_Segments)
            {
                if (pos < skipped + seg.NumPoints)
                    return seg[pos - skipped];
                skipped += seg.NumPoints;
            }
            // Should not get here at all! 
            throw new Exception("Logic error");
        }

        /// <summary>
        /// Returns ranges for each segment within the specified inclusive limits.
        /// </summary>
        /// <param name="minValue">Minimum value, inclusive</param>
        /// <param name="maxValue">Maximum value, inclusive</param>
        /// <param name="minIndex">[out] Minimum index within the maximum range</param>
        /// <param name="maxIndex">[out] Maximum index within the maximum range</param>
        /// <returns>A bool indicating success (true) or that no points lie within the range of the segments</returns>
        public bool GetInclusivePointIndexRanges(double minValue, double maxValue, out int[] minIndex, out int[] maxIndex)
        {
            minIndex = null;
            maxIndex = null;

            List<int> minIndies = new List<int>();
            List<int> maxIndies = new List<int>();

            int currentIndex = 0;
            foreach (Segment segment in m_Segments)
            {
                int min = currentIndex;
                int max = currentIndex + segment.NumPoints - 1;

                if (segment.SegType != Segment.SegmentType.Arbitrary)
                {
                    // Get the min and max values of this segment and calc where within the segment the values
                    // lie and store that in the index arrays.
                    double segMin;
                    double segMax;
                    segment.GetMinMaxValues(out segMin, out segMax);

                    // First see if this segment is fully outside the test limits - if not
                    // we need to find out on which point within the segment the limits occur
                    if (minValue <= segMax && maxValue >= segMin)
                    {
                        bool bReversed = segment.First > segment.Last;
                        // This accounts for the ordering of values
                        // This because usually low -> hi, but in a MixerTip or 
                        // some other directions we have high -> low Specifically allows a 
                        // min value == to max value to be passed.
                        double value = bReversed ? maxValue : minValue;
                        
                        // Check to see if the minimum value is within the segment or not
                        // All this adjustment math is integralized. Maybe there is a better way
                        if (  (  bReversed ? (value < segment.First) :(value > segment.First)     
                            ))
                        {
                            switch (segment.SegType)
                            {
                                case Segment.SegmentType.Fixed:
                                    // There should only be one point in this segment anyway
                                    // so do nothing
                                    break;
                                case Segment.SegmentType.Linear:
                                    min = (int)((Math.Abs((value - segment.First))) / (segMax - segMin) * (segment.NumPoints - 1)) + currentIndex;
                                    break;
                                case Segment.SegmentType.Log:
                                    min = (int)((Math.Abs(Math.Log10(value)
                                        - Math.Log10(segment.First)))
                                        / (Math.Log10(segMax) - Math.Log10(segMin)) * (segment.NumPoints - 1)) + currentIndex;
                                    break;
                            }
                        }

                        value = bReversed ? minValue : maxValue;

                        // Now check for the maximum value, similar story
                        if (  (bReversed ? (value > segment.Last) : (value < segment.Last)))
                        {
                            switch (segment.SegType)
                            {
                                case Segment.SegmentType.Linear:
                                    max = (int)(Math.Abs(value - segment.First) / (segMax - segMin) * (segment.NumPoints - 1)) + currentIndex;
                                    break;
                                case Segment.SegmentType.Log:
                                    max = (int)(Math.Abs(Math.Log10(value) - Math.Log10(segment.First)) / (Math.Log10(segMax) - Math.Log10(segMin)) * (segment.NumPoints - 1)) + currentIndex;
                                    break;
                                // No third case because that is implicit. The first and last point already contain the correct value
                            }
                        }

                        // So due to clipping post segment creation, values on the actual segment ends may fail. This logic compensates
                        // For example, if passing spans of 3,000,000,000 - 3,000,000,001, (a one pixel sized zoom span) on a segment of 
                        // 1,000,000 - 1,500,000,000, the endpoint of this segment may fail to compare against the specified min value
                        if ( bReversed ? (GetDataValue(min) > maxValue) : (GetDataValue(min) < minValue) )
                        {
                            while (min < currentIndex + segment.NumPoints - 1)
                            {
                                min++;
                                if (!(bReversed ? (GetDataValue(min) > maxValue) : (GetDataValue(min) < minValue)))
                                    break;
                            }
                        }

                        // Max Index
                        if ( bReversed ? (GetDataValue(max) < minValue) : (GetDataValue(max) > maxValue) )
                        {
                            while (max > currentIndex)
                            {
                                max--;
                                if (!(bReversed ? (GetDataValue(max) < minValue) : (GetDataValue(max) > maxValue)))
                                    break;
                            }
                        }
                            minIndies.Add(min);
                            maxIndies.Add(max);
                        
                           
                    }
                }
                else
                {
                    // Arbitrary segments can produce several ranges each.
                    min = -1;
                    double[] data = segment.GetArray();
                    for (int i = 0; i < data.Length; i++)
                    {
                        if (data[i] >= minValue && data[i] <= maxValue)
                        {
                            if (min < 0)
                                min = currentIndex + i;

                            if (i == data.Length - 1)
                            {
                                minIndies.Add(min);
                                maxIndies.Add(currentIndex + i);
                            }
                        }
                        else
                        {
                            if (min >= 0)
                            {
                                minIndies.Add(min);
                                maxIndies.Add(currentIndex + i - 1);
                                min = -1;
                            }
                        }
                    }
                }

                currentIndex += segment.NumPoints;
            }

            minIndex = minIndies.ToArray();
            maxIndex = maxIndies.ToArray();

            return minIndex.Length > 0 && maxIndex.Length == minIndex.Length;
        }

        /// <summary>
        /// Returns true if the collection of segments is monotonically increasing by segment - sweeping upwards
        /// </summary>
        public bool IsMonotonic
        {
            get
            {
                for(int i = 0; i < m_Segments.Count; i ++)
                {
                    if (m_Segments[i].Last < m_Segments[i].First
                        || i > 0 && m_Segments[i].First < m_Segments[i-1].Last)
                    {
                        return false;
                    }

                    if (m_Segments[i].SegType == Segment.SegmentType.Arbitrary)
                    {
                        // Can be slow when a long arbitrary data set is given.
                        double[] tempData = m_Segments[i].GetArray();
                        for (int j = 1; j < tempData.Length; j++)
                            if (tempData[j] < tempData[j - 1])
                                return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Indices in sorted order into the original.
        /// </summary>
        public int[] IndicesIntoDataInSortedOrder
        {
            get
            {
                if (m_IndicesIntoDataInSortedOrder == null)
                {
                    List<int> tmp = new List<int>(NumPoints);
                    if (IsMonotonic)
                    {
                        for (int i = 0; i < NumPoints; i++)
                            tmp.Add(i);
                    }
                    else
                    {
                        double[] data = Data;
                        List<KeyValuePair<int, double>> pairList = new List<KeyValuePair<int, double>>(data.Length);
                        for (int i = 0; i < data.Length; i++)
                            pairList.Add(new KeyValuePair<int, double>(i, data[i]));

                        pairList.Sort( (KeyValuePair<int, double> firstPair, KeyValuePair<int, double> nextPair) =>
                        {return firstPair.Value.CompareTo(nextPair.Value); });


                        foreach (KeyValuePair<int, double> pair in pairList)
                        {
                            tmp.Add(pair.Key);
                        }
                    }
                    m_IndicesIntoDataInSortedOrder = tmp.ToArray();
                }
                return m_IndicesIntoDataInSortedOrder;
            }
        }
    }

    /// <summary>
    /// Contain raw Platform Invokes into the native signal processing library
    /// </summary>
    class LocalNativeMethods
    {
        // DLL Entry Points
        [DllImport("dsp.dll", EntryPoint = "vfpd_ExpandLinear")]
        extern static void vfpd_ExpandLinear(
            double[] data,
            int points,
            double start,
            double stop);

        [DllImport("dsp.dll", EntryPoint = "vfpd_ExpandLog")]
        extern static void vfpd_ExpandLog(
            double[] data,
            int points,
            double start,
            double stop);

        // Higher level entry points - you call these in the application 
        // layer

        /// <summary>
        /// Expand a linearly spaced swept into an array of equal size.
        /// </summary>
        /// <param name="points">Number of points</param>
        /// <param name="start">Initial point</param>
        /// <param name="stop">Last Point</param>
        /// <returns>The expanded array</returns>
        public static double[] ExpandLinear(int points, double start, double stop)
        {
            double[] ret = new double[points];
            vfpd_ExpandLinear(ret, points, start, stop);
            return ret;
        }

        /// <summary>
        /// Expands a linearly swept segmen into an array, the version that fills a subset of the array.
        /// </summary>
        /// <param name="data">buffer in which the expanded array will be placed</param>
        /// <param name="points">Number of points</param>
        /// <param name="offset">offset</param>
        /// <param name="start">Initial point</param>
        /// <param name="stop">Last Point</param>
        public static void ExpandLinear(double[] data, int points, int offset, double start, double stop)
        {
            if (points + offset > data.Length)
                throw new ArgumentException("Invalid arguments to ExpandLinear");

            double[] tmpBuffer = data;
            if (offset != 0)
                tmpBuffer = new double[points];

            vfpd_ExpandLinear(tmpBuffer, points, start, stop);
            if (!object.ReferenceEquals(data, tmpBuffer))
                Array.Copy(tmpBuffer, 0, data, offset, points);
        }

        /// <summary>
        /// Expand a logarithmically spaced swept into an array of equal size.
        /// </summary>
        /// <param name="points">Number of points</param>
        /// <param name="start">Initial point</param>
        /// <param name="stop">Last Point</param>
        /// <returns>The expanded array</returns>
        public static double[] ExpandLog(int points, double start, double stop)
        {
            double[] ret = new double[points];
            vfpd_ExpandLog(ret, points, start, stop);
            return ret;
        }


        /// <summary>
        /// Expands a log positioned segmen into an array, the version that fills a subset of the array.
        /// </summary>
        /// <param name="data">buffer in which the expanded array will be placed</param>
        /// <param name="points">Number of points</param>
        /// <param name="offset">offset</param>
        /// <param name="start">Initial point</param>
        /// <param name="stop">Last Point</param>
        public static void ExpandLog(double[] data, int points, int offset, double start, double stop)
        {
            if (points + offset > data.Length)
                throw new ArgumentException("Invalid arguments to ExpandLog");

            double[] tmpBuffer = data;
            if (offset != 0)
                tmpBuffer = new double[points];

            vfpd_ExpandLog(tmpBuffer, points, start, stop);

            if (!object.ReferenceEquals(data, tmpBuffer))
                Array.Copy(tmpBuffer, 0, data, offset, points);
        }
    };
}
