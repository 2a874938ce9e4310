using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Agilent.CYVOTOR.Utility.Serialization
{
    [XmlRootAttribute(ElementName="NumericArray")]
    public class ArrayDataXmlSerializer : IXmlSerializable
    {
        #region Properties
        public float[] FloatData { get; private set; }

        public double[] DoubleData { get; private set; }

        public Complex[] ComplexData { get; private set; }

        /// <summary>
        /// Holds "Scalar" for real arrays and "ReIm" for complex ones; it is written as the content
        /// attribute and read back to choose how the values are parsed.
        /// </summary>
        private string Content { get; set; }

        /// <summary>
        /// Used only for complex data; the complex constructor sets it to true, so complex values
        /// are saved at float precision unless it is changed.
        /// </summary>
        public bool SaveComplexAsFloat { get; set; }

        /// <summary>
        /// Defaults to false, so values are written as Base64 unless ASCII is asked for.
        /// </summary>
        public bool EncodeAsAscii { get; set; }
        #endregion

        /// <summary>
        /// Leaves all three arrays null; in that state WriteXml writes nothing inside the root
        /// element.
        /// </summary>
        public ArrayDataXmlSerializer() { } //for use with xml serializer
        public ArrayDataXmlSerializer(float[] data)
        {
            FloatData = data;
            Content = "Scalar";
        }
        public ArrayDataXmlSerializer(double[] data)
        {
            DoubleData = data;
            Content = "Scalar";
        }
        public ArrayDataXmlSerializer(Complex[] data)
        {
            ComplexData = data;
            SaveComplexAsFloat = true;
            Content = "ReIm";
        }

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Clears all three arrays before reading, so a reused instance never keeps data from a
        /// previous read. It then reads the attributes of the inner Data element. A Data element
        /// without attributes, as SaveVal writes for an empty array, is skipped with the outer end
        /// element, and all three arrays stay null.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            reader.ReadStartElement();
            ComplexData = null;
            FloatData = null;
            DoubleData = null;
            string strPrecision;
            bool ascii = false;
            if (reader.HasAttributes)
            {
                strPrecision = reader.GetAttribute("precision");
                Content = reader.GetAttribute("content");
                // Only the exact value "ASCII" selects text parsing; any other value, or no
                // attribute, is decoded as Base64.
                ascii = reader.GetAttribute("encoding") == "ASCII";
            }
            else
            {
                reader.Skip();
                reader.ReadEndElement();
                return;
            }
            reader.ReadStartElement();
            string sValue = reader.ReadContentAsString();
            reader.ReadEndElement();

            if (ascii)
            {
                // Removes the line breaks that SaveVal inserts between chunks, so that splitting
                // on commas yields only the values.
                sValue = sValue.Replace("\r", "");
                sValue = sValue.Replace("\n", "");
                string[] splitValues = sValue.Split(',');
                switch (Content)
                {
                    case "ReIm":
                        // Values alternate real and imaginary: "1,2,3,4" gives (1,2) and (3,4); an
                        // odd value left at the end is dropped by the integer division.
                        ComplexData = new Complex[splitValues.Length/2];
                        for (int i = 0; i < splitValues.Length / 2; i++)
                        {
                            ComplexData[i].Real = Convert.ToDouble(splitValues[i * 2], CultureInfo.InvariantCulture);
                            ComplexData[i].Imaginary = Convert.ToDouble(splitValues[i * 2 + 1], CultureInfo.InvariantCulture);
                        }
                        break;
                    case "Scalar":
                        // Any precision other than "float", including "double" or a missing
                        // attribute, is parsed as double.
                        if (strPrecision == "float")
                        {
                            FloatData = new float[splitValues.Length];
                            for (int i = 0; i < splitValues.Length; i++)
                            {
                                FloatData[i] = Convert.ToSingle(splitValues[i], CultureInfo.InvariantCulture);
                            }
                        }
                        else
                        {
                            DoubleData = new double[splitValues.Length];
                            for (int i = 0; i < splitValues.Length; i++)
                            {
                                DoubleData[i] = Convert.ToDouble(splitValues[i], CultureInfo.InvariantCulture);
                            }
                        }
                        break;
                }
            }
            else
            {
                // Throws FormatException if the text is not valid Base64.
                byte[] bytes = Convert.FromBase64String(sValue);
                switch (Content)
                {
                    case "ReIm":
                        // The flag tells Complex.FromBytes whether the bytes hold floats, matching
                        // the precision used when the data was written.
                        ComplexData = Complex.FromBytes(bytes, strPrecision == "float");
                        break;
                    case "Scalar":
                        if (strPrecision == "float")
                        {
                            // The byte count must be a multiple of 4, or ToFloatArray throws
                            // ArgumentException.
                            FloatData = ToFloatArray(bytes);
                        }
                        else
                        {
                            DoubleData = ToDoubleArray(bytes);
                        }
                        break;
                }

            }
            // Closes the outer NumericArray element opened at the start.
            reader.ReadEndElement();
        }

        /// <summary>
        /// Only one array is written, checked in the order float, then double, then complex; the
        /// Content set by the constructor goes with it.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            if (FloatData != null) //float looses some precision, but is often preferred because of file size
            {
                SaveVal(writer, "Data", FloatData, Content, EncodeAsAscii);
            }
            else if (DoubleData != null)
            {
                SaveVal(writer, "Data", DoubleData, Content, EncodeAsAscii);
            }
            else if (ComplexData != null)
            {
                if (SaveComplexAsFloat)
                {
                    // Content stays "ReIm", so ReadXml reads the saved values back as real and
                    // imaginary pairs at float precision.
                    SaveVal(writer, "Data", Complex.ToFloat(ComplexData), Content, EncodeAsAscii);
                }
                else
                {
                    SaveVal(writer, "Data", Complex.ToDouble(ComplexData), Content, EncodeAsAscii);
                }
            }
        }

        #endregion

        private static void SaveVal(XmlWriter writer, string name, byte[] byteVal, string strVal, string precision, string dataArrayContent)
        {
            writer.WriteStartElement(name);
            if (byteVal != null && byteVal.Length > 0)
            {
                writer.WriteStartAttribute("precision"); writer.WriteValue(precision); writer.WriteEndAttribute();
                writer.WriteStartAttribute("encoding");
                writer.WriteValue((strVal != null) ? "ASCII" : "Base64");
                writer.WriteEndAttribute();
                if (dataArrayContent != null)
                {
                    writer.WriteStartAttribute("content");
                    writer.WriteValue(dataArrayContent);
                    writer.WriteEndAttribute();
                }
            }
            // Write the description string if there is one
            if (byteVal == null && strVal != null)
            {
                writer.WriteValue(strVal);
            }
            else
            {
                writer.WriteValue(Base64.ToBase64String(byteVal, Base64FormattingOptions.InsertLineBreaks));
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Float text is broken into lines every 8 values; double text every 4 (half of this
        /// count).
        /// </summary>
        private static int ASCII_WRAP_COUNT = 8;

        public static void SaveVal(XmlWriter writer, string name, float[] val, string dataArrayContent, bool asciiEncoding)
        {
            writer.WriteStartElement(name);
            // Attributes are written only for a non-empty array; an empty one gives a bare Data
            // element, which ReadXml skips.
            if (val != null && val.Length > 0)
            {
                writer.WriteStartAttribute("precision"); writer.WriteValue("float"); writer.WriteEndAttribute();
                writer.WriteStartAttribute("encoding");
                writer.WriteValue(asciiEncoding ? "ASCII" : "Base64");
                writer.WriteEndAttribute();
                if (dataArrayContent != null)
                {
                    writer.WriteStartAttribute("content");
                    writer.WriteValue(dataArrayContent);
                    writer.WriteEndAttribute();
                }
            }
            if (asciiEncoding)
            {
                StringBuilder sb = new StringBuilder(100);
                for (int i = 0; i < val.Length; i++)
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{0:G},", val[i]);
                    // The comma is removed only after the last value, so every flushed chunk ends
                    // with a comma, and the values stay separated when ReadXml joins the chunks
                    // back together.
                    if (i == val.Length - 1)
                    {
                        sb.Remove(sb.Length - 1, 1);
                    }
                    // The first flush comes after index 8, so the first line holds 9 values
                    // (indices 0 to 8) and each later line holds 8 (9 to 16, and so on).
                    if (( i > 0 ) && ((i % ASCII_WRAP_COUNT) == 0))
                    {
                        sb.AppendLine();
                        writer.WriteValue(sb.ToString());
                        sb.Remove(0, sb.Length);
                    }
                }
                // Writes whatever follows the last flush; this is an empty string when the final
                // index caused a flush.
                writer.WriteValue(sb.ToString());
            }
            else
            {
                writer.WriteValue(Base64.ToBase64String(ToByteArray(val), Base64FormattingOptions.InsertLineBreaks));
            }
            writer.WriteEndElement();
        }

        public static void SaveVal(XmlWriter writer, string name, double[] val, string dataArrayContent, bool asciiEncoding)
        {
            writer.WriteStartElement(name);
            if (val != null && val.Length > 0)
            {
                writer.WriteStartAttribute("precision"); writer.WriteValue("double"); writer.WriteEndAttribute();
                writer.WriteStartAttribute("encoding");
                writer.WriteValue(asciiEncoding ? "ASCII" : "Base64");
                writer.WriteEndAttribute();
                if (dataArrayContent != null)
                {
                    writer.WriteStartAttribute("content");
                    writer.WriteValue(dataArrayContent);
                    writer.WriteEndAttribute();
                }
            }
            if (asciiEncoding)
            {
                StringBuilder sb = new StringBuilder(100);
                for (int i = 0; i < val.Length; i++)
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, "{0:G},", val[i]);
                    if (i == val.Length - 1)
                    {
                        sb.Remove(sb.Length - 1, 1);
                    }
                    // Flushes at every fourth index, so the first line holds 5 values (indices 0
                    // to 4) and each later line holds 4.
                    if (( i > 0 ) && ((i % (ASCII_WRAP_COUNT / 2)) == 0))
                    {
                        sb.AppendLine();
                        writer.WriteValue(sb.ToString());
                        sb.Remove(0, sb.Length);
                    }
                }
                writer.WriteValue(sb.ToString());
            }
            else
            {
                writer.WriteValue(Base64.ToBase64String(ToByteArray(val), Base64FormattingOptions.InsertLineBreaks));
            }
            writer.WriteEndElement();
        }

        #region static utility methods
        /// <summary>
        /// Each double takes 8 bytes at offset 8*i: 3 values give 24 bytes. Byte order is that of
        /// the machine, so the bytes read back correctly only on a machine with the same order.
        /// </summary>
        public static byte[] ToByteArray(double[] x)
        {
            byte[] bytes = new byte[x.Length * 8];
            for (int i = 0; i < x.Length; i++)
            {
                Array.Copy(BitConverter.GetBytes(x[i]), 0, bytes, i * 8, 8);
            }
            return bytes;
        }

        public static byte[] ToByteArray(float[] x)
        {
            byte[] bytes = new byte[x.Length * 4];
            for (int i = 0; i < x.Length; i++)
            {
                Array.Copy(BitConverter.GetBytes(x[i]), 0, bytes, i * 4, 4);
            }
            return bytes;
        }

        /// <summary>
        /// The length must be a multiple of 8: 24 bytes give 3 doubles, and 20 bytes throw
        /// ArgumentException.
        /// </summary>
        public static double[] ToDoubleArray(byte[] x)
        {
            if (x.Length % 8 != 0)
            {
                throw new ArgumentException("Incorrect byte[] length.");
            }
            double[] y = new double[x.Length / 8];
            for (int i = 0; i < y.Length; i++)
            {
                y[i] = BitConverter.ToDouble(x, i * 8);
            }
            return y;
        }

        /// <summary>
        /// The length must be a multiple of 4: 12 bytes give 3 floats.
        /// </summary>
        public static float[] ToFloatArray(byte[] x)
        {
            if (x.Length % 4 != 0)
            {
                throw new ArgumentException("Incorrect byte[] length.");
            }
            float[] y = new float[x.Length / 4];
            for (int i = 0; i < y.Length; i++)
            {
                y[i] = BitConverter.ToSingle(x, i * 4);
            }
            return y;
        }
        #endregion
    }
}
