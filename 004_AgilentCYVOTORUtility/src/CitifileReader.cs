using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

namespace Agilent.CYVOTOR.Utility
{
	/// <summary>
	/// Reads a citifile containing DATA tags, a stimulus description (VAR with either VAR_LIST_BEGIN/VAR_LIST_END
	/// values or SEG_LIST_BEGIN/SEG_LIST_END segments), CONSTANT lines and BEGIN-END data blocks.
	/// Returns: Name, Stimulus description, Stimulus segments, Data tags, Constants,
	///        and the Data matrix of one value array per data set and stimulus point.
	/// </summary>
	public class CitifileReader
	{
		string m_name;
		string m_stimDesc;
		Segments m_stimSegs;
		List<KeyValuePair<string, string>> m_dataTags;
		double[,][] m_data;
		List<string> m_constants;
		public CitifileReader()
		{
			m_name = "";
			m_stimDesc = "";
			m_stimSegs = new Segments();
			m_dataTags = new List<KeyValuePair<string,string>>();
			m_data = new double[0, 0][];
			m_constants = new List<string>(0);
		}
		public string Name { get { return m_name; } }
		public string StimulusDescription { get { return m_stimDesc; } }
		public Segments Stimulus { get { return m_stimSegs; } }
		public List<KeyValuePair<string, string>> DataTags { get { return m_dataTags; } }
		public double[,][] Data { get { return m_data; } }
		public List<string> Constants { get { return m_constants; } }
		public bool ReadStream(Stream citiStream)
		{
			bool IsError = true;
			int nPointsPerStimulus = 0;
			int nDataSets = -1;
			m_dataTags = new List<KeyValuePair<string, string>>(1);
			StreamReader streamReader = new StreamReader(citiStream);
			string token = GetToken(streamReader, false).ToUpper();
			while (true)
			{
				switch (token)
				{
					case "CITIFILE":
						IsError = false;
						break;
					case "NAME":
						m_name = GetToken(streamReader, false);
						break;
					case "VAR":
						m_stimDesc = GetToken(streamReader, false).ToUpper();
						GetToken(streamReader, false);
						nPointsPerStimulus = Int32.Parse(GetToken(streamReader, false));
						m_data = new double[0, 0][];
						break;
					case "DATA":
						string dataMarker = GetToken(streamReader, false);
						string dataName = streamReader.ReadLine().Trim().ToUpper();
						m_dataTags.Add(new KeyValuePair<string, string>(dataMarker, dataName));
						m_dataTags.Capacity++;
						break;
					case "VAR_LIST_BEGIN":
						GetArbitraryValuesSegment(streamReader, nPointsPerStimulus);
						break;
					case "SEG_LIST_BEGIN":
						GetLinearSegments(streamReader);
						break;
					case "CONSTANT":
						m_constants.Add(streamReader.ReadLine());
						break;
					case "BEGIN":
						nDataSets++;
						GetDataList(streamReader, nDataSets, nPointsPerStimulus);
						break;
				}
				/* Return to caller if any error upon encountering a start-of-file item, because citifile must start
				 * with the "CITIFILE A.01.00" keyword pair. */
				if (IsError)
				{
					return false;
				}
				/* Terminate upon finishing all expected data sets. */
				if (nDataSets >= 0 && nDataSets == m_dataTags.Count - 1)
				{
					break;
				}
				/* Keep reading tokens as long as there is data, running out of tags before data is a problem. */
				token = GetToken(streamReader, false).ToUpper();
			}
			return true;
		}
		void GetDataList(StreamReader streamReader, int dataSet, int points)
		{
			/* streamReader on entry has just read the term "begin", so that the next expected token will be the
			 * first floating point number in the data list. The exit stream should have consumed the term "end".
			 * Each token should consist of a floating point number in readable ASCII format (e.g. "1.2345E-12").
			 * The reading of individual tokens should stop upon the first first delimiting
			 * character of white space or comma. 
			 * Limitations: Doesn't check for an unsigned hexadecimal float-point format yet (= 64-bit IEEE 754).
			 *              Trusts the file is formatted correctly.*/
			Int32 datumIndex = 0;
			double[,][] resizedData = new double[dataSet + 1, points][];
			Array.Copy(m_data, resizedData, m_data.Length);
			m_data = resizedData;
			List<double> dataInVectorFormat = new List<double>((points * 3));
			while (true)
			{
				string tokenIgnoreCaseButProviderIsUS = GetToken(streamReader, true).ToUpper();
				if (tokenIgnoreCaseButProviderIsUS == "END")
				{
					if (datumIndex != (points * 3) && datumIndex != (points * 2) && datumIndex != (points))
					{
						throw (new Exception(m_dataTags[dataSet].Key + " data has total number of floating point values = " + datumIndex + ", expected " + (points * 3) + " or " + (points * 2) + " or " + (points)));
					}
					break;
				}
				else if (datumIndex == (points * 3))
				{ // Exceeded numbers of data values allowed
					throw (new Exception(m_dataTags[dataSet].Key + " data has more total floating point values than expected number of " + (points * 3)));
				}
				dataInVectorFormat.Add(Double.Parse(tokenIgnoreCaseButProviderIsUS, CultureInfo.InvariantCulture));
				datumIndex++;
			} // before "end"
			/* By this point, all data have been read in successfully, but they are arranged in vector format. */
			int valuesPerPoint = datumIndex/points; // (i.e. 1, 2, or 3).
			for (int j = 0; j < points; j++)
			{
				m_data[dataSet, j] = new double[valuesPerPoint];
				for (int k = 0; k < valuesPerPoint; k++)
				{
						m_data[dataSet, j][k] = dataInVectorFormat[j * valuesPerPoint + k];
				}
			}
		} // GetDataList()
		private string GetToken(System.IO.StreamReader streamReader, bool includeCommaInDelimiterList)
		{
			int ch = 0;
			while (true)
			{
				ch = streamReader.Read();
				if (ch == -1)
				{
					throw (new Exception("Encountered end-of-file while more keywords and/or data expected."));
				}
				else if (ch == 32 || ch == 9 || ch == 10 || ch == 13 || (includeCommaInDelimiterList && ch == 44))
				{ // ASCII: space,tab,LF,CR,comma
					continue;
				}
				else
				{
					break;
				}
			}
			StringBuilder builder = new StringBuilder();
			while (true)
			{
				builder.Append((Char)ch);
				ch = streamReader.Read();
				if (ch == -1)
				{
					return builder.ToString();
				}
				else if (ch == 32 || ch == 9 || ch == 10 || ch == 13 || (includeCommaInDelimiterList && ch == 44))
				{ // ASCII: space,tab,LF,CR,comma
					break;
				}
			}
			return builder.ToString();
		} // GetToken()
		private void GetLinearSegments(StreamReader streamReader)
		{
			m_stimSegs = new Segments();
			while (true)
			{
				string tokenIgnoreCaseButProviderIsUS = GetToken(streamReader, false).ToUpper();
				if (tokenIgnoreCaseButProviderIsUS == "SEG_LIST_END")
				{
					break;
				}
				Double val1 = Double.Parse(GetToken(streamReader, false), CultureInfo.InvariantCulture);
				Double val2 = Double.Parse(GetToken(streamReader, false), CultureInfo.InvariantCulture);
				Int32 points = Int32.Parse(GetToken(streamReader, false));
				m_stimSegs.AddSegment(new Segment(val1, val2, points));
			}
		}
		private void GetArbitraryValuesSegment(StreamReader streamReader, int points)
		{
			m_stimSegs = new Segments();
			double[] varList = new double[points];
			int expectedVarIndex = 0;
			while (true)
			{
				string tokenIgnoreCaseButProviderIsUS = GetToken(streamReader, false).ToUpper();
				if (tokenIgnoreCaseButProviderIsUS == "VAR_LIST_END")
				{
					if (expectedVarIndex != points)
					{
						throw (new Exception("Stimulus value list has number of values = " + expectedVarIndex + ", expected = " + points));
					}
					m_stimSegs.AddSegment(new Segment(varList, true));
					break;
				}
				else if (expectedVarIndex == points)
				{ // Exceeded numbers of data values allowed
					throw (new Exception("Stimulus value list has more values than expected number of " + points));
				}
				varList[expectedVarIndex] = Double.Parse(tokenIgnoreCaseButProviderIsUS, CultureInfo.InvariantCulture);
				expectedVarIndex++;
			}
		} // GetArbitraryValuesSegment(StreamReader streamReader, Int32 points)
	} // CitifileReader
}
