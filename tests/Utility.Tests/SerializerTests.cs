/*
 * Tests XML round trips of ArrayDataXmlSerializer for double, float and complex arrays, both as
 * base64 binary and as ASCII text, including under a comma-decimal culture. It also covers how
 * empty arrays read back, alone and inside an array, and a byte buffer the double conversion
 * rejects.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Serialization;
using Agilent.CYVOTOR.Utility;
using Agilent.CYVOTOR.Utility.Serialization;
using Xunit;

public class SerializerTests
{
    /// <summary>
    /// Both helpers build a fresh XmlSerializer for the type, so every test does a full
    /// serialize/deserialize cycle.
    /// </summary>
    static string Write(ArrayDataXmlSerializer data)
    {
        StringWriter text = new StringWriter();
        new XmlSerializer(typeof(ArrayDataXmlSerializer)).Serialize(text, data);
        return text.ToString();
    }

    static ArrayDataXmlSerializer Read(string xml)
    {
        return (ArrayDataXmlSerializer)new XmlSerializer(typeof(ArrayDataXmlSerializer)).Deserialize(new StringReader(xml));
    }

    [Fact]
    public void DoubleArrayRoundTripsAsBase64()
    {
        double[] data = new double[20];
        for (int i = 0; i < data.Length; i++)
            data[i] = i * 1.5e9 - 7.25;
        string xml = Write(new ArrayDataXmlSerializer(data));
        // Pulls the text of the Data element. Line breaks may come back as "\n", so they are
        // changed to "\r\n", and "\r\r" collapses back in case the text already had "\r\n", before
        // comparing with Convert's line-broken base64.
        string base64 = Regex.Match(xml, ">([^<]*)</Data>").Groups[1].Value;
        Assert.Equal(Convert.ToBase64String(ArrayDataXmlSerializer.ToByteArray(data), System.Base64FormattingOptions.InsertLineBreaks),
            base64.Replace("\n", "\r\n").Replace("\r\r", "\r"));
        Assert.Equal(data, Read(xml).DoubleData);
    }

    [Theory]
    [InlineData(1, false)]
    [InlineData(2, false)]
    [InlineData(3, false)]
    [InlineData(12, true)]
    public void FloatAndComplexRoundTrip(int count, bool ascii)
    {
        float[] floats = new float[count];
        Complex[] cplx = new Complex[count];
        // Values such as i−0.5 and i+0.25 are exact in float, so complex data saved as float still
        // compares equal to the doubles.
        for (int i = 0; i < count; i++)
        {
            floats[i] = i - 0.5f;
            cplx[i] = new Complex(i + 0.25, -i);
        }
        Assert.Equal(floats, Read(Write(new ArrayDataXmlSerializer(floats) { EncodeAsAscii = ascii })).FloatData);
        Assert.Equal(cplx, Read(Write(new ArrayDataXmlSerializer(cplx) { EncodeAsAscii = ascii })).ComplexData);
        // SaveComplexAsFloat = false stores full double components instead.
        Assert.Equal(cplx, Read(Write(new ArrayDataXmlSerializer(cplx) { EncodeAsAscii = ascii, SaveComplexAsFloat = false })).ComplexData);
        double[] doubles = Complex.ToDouble(cplx);
        Assert.Equal(doubles, Read(Write(new ArrayDataXmlSerializer(doubles) { EncodeAsAscii = ascii })).DoubleData);
    }

    [Fact]
    public void AsciiRoundTripsUnderCommaCulture()
    {
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            // Reuses the theory body in ASCII mode, so numbers written under de-DE must read back
            // unchanged.
            FloatAndComplexRoundTrip(3, true);
        }
        finally
        {
            Thread.CurrentThread.CurrentCulture = culture;
        }
    }

    [Fact]
    public void EmptyArrayReadsBackAsNull()
    {
        // An empty array reads back as null. Inside an array of serializers, the empty first
        // element must not throw off reading the second.
        ArrayDataXmlSerializer back = Read(Write(new ArrayDataXmlSerializer(new double[0])));
        Assert.Null(back.DoubleData);
        XmlSerializer xml = new XmlSerializer(typeof(ArrayDataXmlSerializer[]));
        StringWriter text = new StringWriter();
        xml.Serialize(text, new[] { new ArrayDataXmlSerializer(new double[0]), new ArrayDataXmlSerializer(new double[] { 1, 2 }) });
        ArrayDataXmlSerializer[] pair = (ArrayDataXmlSerializer[])xml.Deserialize(new StringReader(text.ToString()));
        Assert.Equal(new double[] { 1, 2 }, pair[1].DoubleData);
        // 20 bytes isn't a multiple of a double's 8 bytes, and this buffer is expected to raise
        // ArgumentException.
        Assert.Throws<ArgumentException>(() => ArrayDataXmlSerializer.ToDoubleArray(new byte[20]));
    }
}
