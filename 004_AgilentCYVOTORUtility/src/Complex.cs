/*
 * Double-precision complex value type with the usual arithmetic, angle and exponential helpers,
 * and impedance and admittance mappings. Conversions move arrays to and from flat doubles, raw
 * bytes and binary streams. Mixed operators treat a double as a value with a zero imaginary part.
 * The binary writers put an Int32 count before the pairs. Each reader must match its writer's
 * element size: doubles go with ReadBinaryArray, singles with ReadBinaryArrayAsFloat.
 */
using System;
using System.IO;

namespace Agilent.CYVOTOR.Utility
{
  /// <summary>
  /// Complex number class for floating point real and imaginary numbers.
  /// </summary>
  public struct Complex
  {
    private double re;
    private double im;

    public Complex(double re)
    {
      this.re = re;
      this.im = 0.0;
    }

    public Complex(double re, double im)
    {
      this.re = re;
      this.im = im;
    }

    private static double _halfOfRoot2 = 0.5 * Math.Sqrt(2.0);

    /// <summary>
    /// Returns the principal root. The real part is sqrt((|c| + a) / 2), and the imaginary part
    /// takes the sign of b, because half of root 2 times sqrt(x) equals sqrt(x / 2). For (3, 4),
    /// |c| = 5 gives (2, 1). (-4, 0) gives (0, 2).
    /// </summary>
    public static Complex Sqrt(Complex c)
    {
      double a=c.re;
      double b=c.im;
      double mag = Math.Sqrt(a*a + b*b);
      int sign = (b < 0) ? -1 : 1;
      c.re = (_halfOfRoot2 * Math.Sqrt(mag + a));
      c.im = (_halfOfRoot2 * sign * Math.Sqrt(mag - a));
      return c;
    }

    /// <summary>Zero (0.0, 0.0)</summary>
    public static Complex Zero
    {
      get
      {
        return new Complex(0.0, 0.0);
      }
    }

    /// <summary>One (1.0, 0.0)</summary>
    public static Complex One
    {
      get
      {
        return new Complex(1.0, 0.0);
      }
    }
    /// <summary>(0.0, 1.0)</summary>
    public static Complex I
    {
      get
      {
        return new Complex(0.0, 1.0);
      }
    }

    // OPERATOR OVERLOADS

    public static bool operator ==(Complex arg1, Complex arg2)
    {
      // Compares components exactly, so values that differ only by rounding are unequal.
      return (arg1.Real == arg2.Real) && (arg1.Imaginary == arg2.Imaginary);
    }

    public static bool operator !=(Complex arg1, Complex arg2)
    {
      return (arg1.Real != arg2.Real) || (arg1.Imaginary != arg2.Imaginary);
    }

    public override bool Equals(object o)
    {
      if ((null != o) && (o is Complex))
      {
        Complex c = (Complex)o;
        return (this == c);
      }
      return false;
    }
    public override int GetHashCode()
    {
      return ToString().GetHashCode();
    }
    // Addition
    public static Complex operator +(Complex arg1, Complex arg2)
    {
      return new Complex((arg1.re + arg2.re), (arg1.im + arg2.im));
    }

    public static Complex operator +(Complex arg1, double arg2)
    {
      return new Complex(arg1.re + arg2, arg1.im);
    }
    public static Complex operator +(double arg1, Complex arg2)
    {
      return new Complex(arg1 + arg2.re, arg2.im);
    }

    // Subtraction
    public static Complex operator -(Complex arg1)
    {
      return new Complex(-arg1.re, -arg1.im);
    }

    public static Complex operator -(Complex arg1, Complex arg2)
    {
      return new Complex(arg1.re - arg2.re, arg1.im - arg2.im);
    }
    public static Complex operator -(Complex arg1, double arg2)
    {
      return new Complex(arg1.re - arg2, arg1.im);
    }
    public static Complex operator -(double arg1, Complex arg2)
    {
      return new Complex(arg1 - arg2.re, -arg2.im);
    }
    public static Complex operator *(Complex arg1, Complex arg2)
    {
      return new Complex(((arg1.re * arg2.re) - (arg1.im * arg2.im)),
        ((arg1.re * arg2.im) + (arg2.re * arg1.im)));
    }
    public static Complex operator *(Complex arg1, double arg2)
    {
      return new Complex((arg1.re * arg2), (arg1.im * arg2));
    }
    public static Complex operator *(double arg1, Complex arg2)
    {
      return new Complex((arg1 * arg2.re), (arg1 * arg2.im));
    }
    /// <summary>Just like above but conjugates the second operand</summary>
    public static Complex operator /(Complex arg1, Complex arg2)
    {
      // Multiplies by the conjugate and divides by the squared magnitude. For (1, 2) / (3, 4): (3
      // + 8, 6 - 4) / 25 = (0.44, 0.08). A zero divisor returns Zero rather than infinities.
      double magSqu = arg2.re * arg2.re + arg2.im * arg2.im;
      if (magSqu == 0.0) return new Complex(0.0, 0.0);
      double realTerm = arg1.re * arg2.re + arg1.im * arg2.im;
      double imaginaryTerm = (arg1.im * arg2.re) - (arg1.re * arg2.im);
      return new Complex(realTerm / magSqu, imaginaryTerm / magSqu);
    }
    public static Complex operator /(Complex arg1, double arg2)
    {
      // Scales by the reciprocal. A zero divisor therefore gives infinite parts, or NaN where a
      // part is zero, unlike the complex-divisor case.
      return arg1 * (1.0/arg2);
    }
    public static Complex operator /(double arg1, Complex arg2)
    {
      // Promotes the double to a complex value, so a zero arg2 returns Zero through complex
      // division.
      Complex c = new Complex(arg1);
      return c/arg2;
    }

    public double Abs()
    {
      return Math.Sqrt(re * re + im * im);
    }

    public double MagSqu()
    {
      return re * re + im * im;
    }

    public double LogMag()
    {
      // Gives the power in decibels, equal to 20 log10 of Abs. A magnitude of 0.1 gives -20, and
      // zero gives negative infinity.
      return 10.0 * Math.Log10(this.MagSqu());
    }

    public double SWR()
    {
      // Computes (1 + |c|) / |1 - |c||. A magnitude of 0.5 gives 1.5 / 0.5 = 3. A magnitude of
      // exactly 1 divides by zero and returns positive infinity.
      double mag = Abs();
      return (1.0 + mag) / Math.Abs(1.0 - mag);
    }

    public static double Dot(Complex lhs, Complex rhs)
    {
      return lhs.Real * rhs.Real + lhs.Imaginary * rhs.Imaginary;
    }

    public double Arg()
    {
      // Computes degrees from Atan(im / re), so results lie between -90 and 90 and (-1, 1) gives
      // -45. A zero real part returns 0. Arg2 spans -180 to 180 and gives 135 for the same value.
      double angle = 0.0;
      if (re != 0.0)
      {
        angle = (180.0 / Math.PI) * Math.Atan(im / re);
      }
      return angle;
    }

    public double Arg2()
    {
      return (180.0 / Math.PI) * Math.Atan2(im, re);
    }

    public double Phase()
    {
      // Same angle as Arg2, but in radians.
      return Math.Atan2(im, re);
    }

    public override string ToString()
    {
      return string.Format("({0}, {1})", re, im);
    }

    public Complex Exp()
    {
      Complex exp = new Complex(0.0, 0.0);
      // Computes e^re times (cos im + i sin im). The zero case returns (1, 0), matching the
      // general formula. (0, π) gives about (-1, 0).
      if (re == 0.0 && im == 0.0)
      {
        exp.Real = 1.0;
        exp.Imaginary = 0.0;
        return exp;
      }
      double e = Math.Exp(re);
      exp.Real = e * Math.Cos(im);
      exp.Imaginary = e * Math.Sin(im);
      return exp;
    }

    public Complex Impedance(double systemZ0)
    {
      // Maps this value through Z0 (1 + c) / (1 - c). With Z0 = 50, c = 0.5 gives 150 and c = 0
      // gives 50. c = 1 hits the zero divisor and returns Zero.
      return systemZ0 * (1 + this) / (1 - this);
    }

    public Complex Admittance(double systemZ0)
    {
      // Uses (1 / Z0)(1 - c) / (1 + c). With Z0 = 50 and c = 0.5, it gives 0.02 × 0.5 / 1.5 ≈
      // 0.00667, which is 1/150. c = -1 returns Zero.
      return 1.0/systemZ0 * (1 - this) / (1 + this);
    }

    public static Complex[] FromBytes(byte[] ReImVals, bool @float)
    {
      if ((ReImVals == null) || (ReImVals.Length == 0))
      {
        return new Complex[0];
      }
      // Each part is 4 bytes as Single or 8 bytes as Double, read by BitConverter in the machine's
      // byte order. 16 bytes with @float true give two values. Null or empty input returns an
      // empty array. A length that is not a whole number of pairs throws.
      int oneValSize = @float ? 4 : 8;
      int pairSize = 2 * oneValSize;
      if ((ReImVals.Length % pairSize) != 0 )
      {
        throw new ArgumentException("ReImVals");
      }
      Complex[] complexVals = new Complex[ReImVals.Length / pairSize];
      if (@float)
      {
        for(int i = 0; i < complexVals.Length; i++)
        {
          // Assigning through the array element changes it in place, because an element of a
          // struct array is a variable.
          complexVals[i].Real = BitConverter.ToSingle(ReImVals, i * pairSize);
          complexVals[i].Imaginary = BitConverter.ToSingle(ReImVals, i*pairSize + oneValSize);
        }
      }
      else
      {
        for(int i = 0; i < complexVals.Length; i++)
        {
          complexVals[i].Real = BitConverter.ToDouble(ReImVals, i * pairSize);
          complexVals[i].Imaginary = BitConverter.ToDouble(ReImVals, i*pairSize + oneValSize);
        }
      }
      return complexVals;
    }

    public static Complex[] FromDouble(double[] ReImVals)
    {
      if (null == ReImVals)
        return null;
      // An odd trailing element is dropped: five doubles give two values.
      Complex[] cpxVals = new Complex[ReImVals.Length / 2];
      for (int i = 0, j = 0; i < cpxVals.Length; i++, j += 2)
      {
        cpxVals[i].Real = ReImVals[j];
        cpxVals[i].Imaginary = ReImVals[j + 1];
      }
      return cpxVals;
    }

    public static double[] ToDouble(Complex[] cpxVals)
    {
      if (null == cpxVals)
        return null;
      // Interleaves re then im for each value, the inverse of FromDouble.
      double[] dvals = new double[cpxVals.Length * 2];
      for (int i = 0, j = 0; i < cpxVals.Length; i++, j += 2)
      {
        dvals[j] = cpxVals[i].Real;
        dvals[j + 1] = cpxVals[i].Imaginary;
      }
      return dvals;
    }

    public static float[] ToFloat(Complex[] cpxVals)
    {
      if (null == cpxVals)
        return null;
      float[] dvals = new float[cpxVals.Length * 2];
      for (int i = 0, j = 0; i < cpxVals.Length; i++, j += 2)
      {
        // Narrowing to float can lose precision or overflow to infinity.
        dvals[j] = (float)(cpxVals[i].Real);
        dvals[j + 1] = (float)(cpxVals[i].Imaginary);
      }
      return dvals;
    }

    public double Real
    {
      get
      {
        return re;
      }
      set
      {
        re = value;
      }
    }

    public double Imaginary
    {
      get
      {
        return im;
      }
      set
      {
        im = value;
      }
    }

    /// <summary>
    /// Writes the array as 2 doubles per point
    /// </summary>
    public static void WriteBinaryArray(BinaryWriter w, Complex[] data)
    {
      // Null writes a count of 0, so it reads back as an empty array, not null. The stream holds 4
      // + 16n bytes.
      int valsLength = (data == null) ? 0 : data.Length;
      w.Write(valsLength);
      for (int i = 0; i < valsLength; ++i)
      {
        w.Write(data[i].Real);
        w.Write(data[i].Imaginary);
      }
    }

    /// <summary>
    /// Writes the array as 2 floats per point
    /// </summary>
    public static void WriteBinaryArrayAsFloat(BinaryWriter w, Complex[] data)
    {
      // Same layout with singles, 4 + 8n bytes. This is also the layout ComplexF.ReadBinaryArray
      // reads.
      int valsLength = (data == null) ? 0 : data.Length;
      w.Write(valsLength);
      for (int i = 0; i < valsLength; ++i)
      {
        w.Write((float)(data[i].Real));
        w.Write((float)(data[i].Imaginary));
      }
    }


    /// <summary>Reads complex array written as 2 doubles per point.</summary>
    public static Complex[] ReadBinaryArray(BinaryReader r)
    {
      // The count comes from the stream. The data must have come from WriteBinaryArray, or every
      // pair is misread.
      int length = r.ReadInt32();
      Complex[] data = new Complex[length];
      for (int i = 0; i < length; ++i)
      {
        data[i].Real = r.ReadDouble();
        data[i].Imaginary = r.ReadDouble();
      }
      return data;
    }

    /// <summary>Reads complex array written as 2 floats per point .</summary>
    public static Complex[] ReadBinaryArrayAsFloat(BinaryReader r)
    {
      int length = r.ReadInt32();
      Complex[] data = new Complex[length];
      for (int i = 0; i < length; ++i)
      {
        data[i].Real = r.ReadSingle();
        data[i].Imaginary = r.ReadSingle();
      }
      return data;
    }
  }
}
