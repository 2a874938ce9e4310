/*
 * Parses SnP network-parameter text from a stream. Lines starting with '!' are kept as comments,
 * and the first line starting with '#' sets the frequency unit, the data format, the parameter
 * letter and the reference resistance. Every other non-empty line is a data row: a frequency
 * followed by pairs of numbers, each pair turned into one Complex value in its own column list.
 * The frequency multiplier and format come from the parsed options, so the option line must come
 * before the data rows. ReadStream must succeed before Parameter, Resistance or GetData are used.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.IO;
using System.Globalization;

namespace Agilent.CYVOTOR.Utility
{
    #region History
    /// <summary>
    /// SnPReader reads SnP network parameter data, including the option header.
    /// </summary>
    #endregion
    public class SnPReader
    {
        public SnPReader()
        {
            
        }

        #region Properties
        /// <summary>
        /// Counts complex columns, not raw text columns: a row holding a frequency and 8 numbers
        /// gives 4 columns.
        /// </summary>
        public int NumColumns
        {
            get { return Data.Count; }
        }

        public int NumPoints
        {
            get { return Frequencies.Count; }
        }

        /// <summary>
        /// Reads from m_Options, which stays null until ReadStream parses an option line, so this
        /// throws before that.
        /// </summary>
        public char Parameter
        {
            get { return m_Options.Parameter; }
        }

        public double Resistance
        {
            get { return m_Options.Resistance; }
        }

        /// <summary>
        /// Holds the raw text of the first '#' line, including the '#'.
        /// </summary>
        public string OptionLine { get; private set; }
        #endregion
        #region Private classes
        /// <summary>
        /// Its defaults (MA format, 50 ohm, GHz, parameter 'S') apply to every field that the
        /// option line does not name.
        /// </summary>
        private class SnPOptions
        {
            private string m_FreqUnit;

            public SnPOptions()
            {
                Format = SnpDataFormat.MA;
                Resistance = 50.0;
                FrequencyUnit = "GHZ";
                FrequencyMultiplier = 1e9;
                Parameter = 'S';
            }

            public SnpDataFormat Format { get; set; }
            public double Resistance { get; set; }
            public string FrequencyUnit
            {
                get { return m_FreqUnit; }
                // Upper-cases the unit and sets FrequencyMultiplier in the same step, so the two
                // always agree; an unknown unit throws ArgumentException and leaves both
                // unchanged.
                set
                {
                    string unit = value.ToUpper();
                    switch (unit)
                    {
                        case "GHZ": FrequencyMultiplier = 1e9; break;
                        case "MHZ": FrequencyMultiplier = 1e6; break;
                        case "KHZ": FrequencyMultiplier = 1e3; break;
                        case "HZ": FrequencyMultiplier = 1.0; break;
                        default: throw new ArgumentException("Invalid frequency unit.");
                    }
                    m_FreqUnit = unit;
                }
            }
            public double FrequencyMultiplier { get; private set; }
            public char Parameter { get; set; }
        }
        #endregion
        #region Private enums
        /// <summary>
        /// As ReadStream converts them: MA is magnitude and angle in degrees, DB is dB magnitude
        /// and angle in degrees, RI is real and imaginary parts.
        /// </summary>
        private enum SnpDataFormat
        {
            MA, DB, RI
        }
        #endregion
        #region Private fields

        private SnPOptions m_Options;
        #endregion

        public List<string> Comments = new List<string>();
        public List<double> Frequencies = new List<double>();
        /// <summary>
        /// Holds one list per complex column, in the column order of the file, each with one entry
        /// per data row.
        /// </summary>
        List<List<Complex>> Data = new List<List<Complex>>();

        /// <summary>
        /// Matches a '!' that has only whitespace before it.
        /// </summary>
        static Regex m_sLineComment = new Regex(@"^\s*!");
        #region Public methods
        public List<Complex> GetData(int columnIndex)
        {
            return Data[columnIndex];
        }

        public List<Complex> GetData(int rcvP, int srcP)
        {
            // Ports are 1-based and the columns are taken as an N-by-N grid with N =
            // sqrt(NumColumns), so the index is (srcP-1)*N + (rcvP-1). With 4 columns N is 2:
            // receiver 2 and source 1 give column 1, receiver 1 and source 2 give column 2.
            return Data[((srcP - 1) * (int)Math.Sqrt(NumColumns) + (rcvP - 1))];
        }

        /// <summary>
        /// Reads SnP data from stream.
        /// </summary>
        /// <param name="snpStream"></param>
        /// <returns>False if the option header can not be found. True otherwise.</returns>
        public bool ReadStream(Stream snpStream)
        {
            // Clears the lists filled by an earlier read, so one reader can be used for several
            // streams.
            Comments.Clear();
            Frequencies.Clear();
            Data.Clear();

            StreamReader sr = new StreamReader(snpStream);

            string line;
            // Holds the number of values after the frequency; it is fixed by the first data row
            // and stays 0 until then.
            int n = 0;
            bool foundOptionHeader = false;
            char[] whitespaceSplitter = new char[] { ' ', '\t' };
            do
            {
                line = sr.ReadLine();
                if ((line != null) && (line.Trim().Length > 0))
                {
                    if (m_sLineComment.IsMatch(line))
                    {
                        Comments.Add(line);
                    }
                    else
                    {
                        // The '#' must be the first character of the line; only the first option
                        // line is parsed, and later ones are ignored.
                        if (line[0] == '#')
                        {
                            if (!foundOptionHeader)
                            {
                                // Splitting on single spaces and tabs leaves empty strings between
                                // runs of whitespace; these are removed so that only real tokens
                                // remain.
                                List<string> Options = new List<string>(line.Substring(1).Split(whitespaceSplitter));
                                Options.RemoveAll(delegate(string s)
                                { return s.Length == 0; });
                                m_Options = ParseOptions(Options);
                                foundOptionHeader = true;

                                OptionLine = line;
                            }
                        }
                        else
                        {
                            List<string> nums = new List<string>(line.Split(whitespaceSplitter));
                            nums.RemoveAll(delegate(string s)
                                    { return s.Length == 0; });
                            int curColumn;
                            // For the row "1.0 0.5 10 0.2 20" there are 5 tokens, so n = 4 and the
                            // loop creates two columns (curColumn 0 and 2).
                            if (n == 0) // Create the necessary columns
                            {
                                n = nums.Count - 1;
                                for (curColumn = 0; curColumn < n; curColumn += 2)
                                {
                                    Data.Add(new List<Complex>());
                                }
                            }
                            // Scales the frequency to hertz; with a MHZ option line, 2.4 becomes
                            // 2.4e6.
                            Frequencies.Add((m_Options.FrequencyMultiplier) * Convert.ToDouble(nums[0], CultureInfo.InvariantCulture));

                            Complex cplxData = Complex.Zero;

                            // Every later row must have at least n+1 tokens, or indexing throws;
                            // any extra tokens are ignored.
                            for (int i = 0; i < n; i += 2)
                            {
                                double data0 = Convert.ToDouble(nums[i + 1], CultureInfo.InvariantCulture);
                                double data1 = Convert.ToDouble(nums[i + 2], CultureInfo.InvariantCulture);

                                switch (m_Options.Format)
                                {
                                    case SnpDataFormat.RI: cplxData = new Complex(data0, data1); break;
                                    case SnpDataFormat.MA:
                                        {
                                            // Converts the angle from degrees to radians for
                                            // Math.Cos and Math.Sin.
                                            double ang = data1 * Math.PI / 180;
                                            // The magnitude times a unit phasor: 0.5 at 90 degrees
                                            // gives roughly (0, 0.5).
                                            cplxData = data0 * new Complex(Math.Cos(ang), Math.Sin(ang));
                                            break;
                                        }
                                    case SnpDataFormat.DB:
                                        {
                                            double ang = data1 * Math.PI / 180;
                                            // Converts dB to linear magnitude as 10^(dB/20): 20 dB
                                            // at 0 degrees gives (10, 0).
                                            cplxData = Math.Pow(10, data0 / 20) * new Complex(Math.Cos(ang), Math.Sin(ang));
                                            break;
                                        }
                                }

                                // Pair i/2 goes to its own column: the values at tokens 3 and 4 (i
                                // = 2) go to column 1.
                                Data[i / 2].Add(cplxData);
                            }
                        }
                    }
                }
            } while (line != null);

            // Comments and any data read are kept even when the result is false.
            if (!foundOptionHeader)
            {
                return false;
            }
            return true;
        }
        #endregion
        #region Private methods

        /// <summary>
        /// Tokens are matched without regard to case, and unknown tokens are skipped. S, Y, Z, H and
        /// G are recognized as parameter letters; without one the default 'S' stays.
        /// </summary>
        private SnPOptions ParseOptions(List<string> opts)
        {
            SnPOptions retVal = new SnPOptions();
            for (int i = 0;i < opts.Count;++i)
            {

                string tmpResult = opts[i].ToUpper();
                switch (tmpResult)
                {
                    case "#": break;
                    case "HZ": 
                    case "KHZ": 
                    case "MHZ":
                    case "GHZ": retVal.FrequencyUnit = tmpResult; break;
                    case "S":
                    case "Y":
                    case "Z":
                    case "H":
                    case "G": retVal.Parameter = tmpResult[0]; break;
                    case "DB":
                    case "MA":
                    case "RI": retVal.Format = (SnpDataFormat)Enum.Parse(typeof(SnpDataFormat), tmpResult, true); break;
                    // R consumes the token after it as the resistance, and the index skips that
                    // token whether or not it exists.
                    case "R":
                        
                        // Only read the resistance if a value follows R.
                        if (i < opts.Count - 1)
                        {
                            // For "R 75" the resistance becomes 75; a non-numeric token throws
                            // FormatException.
                            retVal.Resistance = Convert.ToDouble(opts[i+1], CultureInfo.InvariantCulture);
                            
                        }
                        // increases the index so that the value of resistance
                        // isn't parsed again.
                        ++i;
                        break;
                }
            }

            return retVal;
        }
        #endregion
    }
}
