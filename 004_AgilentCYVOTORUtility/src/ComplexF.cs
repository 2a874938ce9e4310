/*
 * Single-precision twin of Complex with the same arithmetic, angle, exponential and impedance
 * helpers. Components are float, while Abs, Log10, Atan, Exp and the trig calls run in double and
 * cast back to float. Its binary array layout, an Int32 count followed by two singles per value,
 * matches Complex.WriteBinaryArrayAsFloat and ReadBinaryArrayAsFloat. The two types can therefore
 * exchange streams.
 */
using System;
using System.IO;

namespace Agilent.CYVOTOR.Utility
{
  /// <summary>
  /// Complex number with single-precision real and imaginary parts.
  /// </summary>
  public struct ComplexF
  {
    private float re;
    private float im;

    public ComplexF(float re)
    {
      this.re = re;
      this.im = 0F;
    }

    public ComplexF(float re, float im)
    {
      this.re = re;
      this.im = im;
    }

    /// <summary>Zero (0.0, 0.0)</summary>
    public static ComplexF Zero
    {
      get
      {
        return new ComplexF(0.0F, 0.0F);
      }
    }

    /// <summary>One (1.0, 0.0)</summary>
    public static ComplexF One
    {
      get
      {
        return new ComplexF(1.0F, 0.0F);
      }
    }
    /// <summary>(0.0, 1.0)</summary>
    public static ComplexF I
    {
      get
      {
        return new ComplexF(0.0F, 1.0F);
      }
    }

    public override bool Equals(object o)
    {
      if ((null != o) && (o is ComplexF))
      {
        ComplexF c = (ComplexF)o;
        return (this == c);
      }
      return false;
    }
    public override int GetHashCode()
    {
      return ToString().GetHashCode();
    }
    // OPERATOR OVERLOADS

    public static bool operator ==(ComplexF arg1, ComplexF arg2)
    {
      // Compares the float parts exactly. Equals reuses this for boxed ComplexF values only.
      return (arg1.Real == arg2.Real) && (arg1.Imaginary == arg2.Imaginary);
    }

    public static bool operator !=(ComplexF arg1, ComplexF arg2)
    {
      return (arg1.Real != arg2.Real) || (arg1.Imaginary != arg2.Imaginary);
    }

    // Addition
    public static ComplexF operator +(ComplexF arg1, ComplexF arg2)
    {
      return new ComplexF((arg1.re + arg2.re), (arg1.im + arg2.im));
    }
    public static ComplexF operator +(ComplexF arg1, float arg2)
    {
      return new ComplexF(arg2 + arg1.re, arg1.im);
    }
    public static ComplexF operator +(float arg1, ComplexF arg2)
    {
      return new ComplexF(arg1 + arg2.re, arg2.im);
    }

    // Subtraction
    public static ComplexF operator -(ComplexF arg1)
    {
      return new ComplexF(-arg1.re, -arg1.im);
    }

    public static ComplexF operator -(ComplexF arg1, ComplexF arg2)
    {
      return new ComplexF(arg1.re - arg2.re, arg1.im - arg2.im);
    }
    public static ComplexF operator -(ComplexF arg1, float arg2)
    {
      return new ComplexF(arg1.re - arg2, arg1.im);
    }
    public static ComplexF operator -(float arg1, ComplexF arg2)
    {
      return new ComplexF(arg1 - arg2.re, -arg2.im);
    }
    public static ComplexF operator *(ComplexF arg1, ComplexF arg2)
    {
      return new ComplexF(((arg1.re * arg2.re) - (arg1.im * arg2.im)),
        ((arg1.re * arg2.im) + (arg2.re * arg1.im)));
    }
    public static ComplexF operator *(ComplexF arg1, float arg2)
    {
      return new ComplexF((arg1.re * arg2), (arg1.im * arg2));
    }
    public static ComplexF operator *(float arg1, ComplexF arg2)
    {
      return new ComplexF((arg1 * arg2.re), (arg1 * arg2.im));
    }
    /// <summary>Just like above but conjugates the second operand</summary>
    public static ComplexF operator /(ComplexF arg1, ComplexF arg2)
    {
      // Multiplies by the conjugate in float. (1, 2) / (3, 4) gives (11, 2) / 25 = (0.44, 0.08),
      // subject to single-precision rounding. A zero divisor returns Zero.
      float magSqu = arg2.re * arg2.re + arg2.im * arg2.im;
      if (magSqu == 0.0F) return new ComplexF(0.0F, 0.0F);
      float realTerm = arg1.re * arg2.re + arg1.im * arg2.im;
      float imaginaryTerm = (arg1.im * arg2.re) - (arg1.re * arg2.im);
      return new ComplexF(realTerm / magSqu, imaginaryTerm / magSqu);
    }
    public static ComplexF operator /(ComplexF arg1, float arg2)
    {
      // A zero divisor makes the reciprocal infinite, so the parts come out infinite or NaN.
      return arg1 * (1.0F/arg2);
    }
    public static ComplexF operator /(float arg1, ComplexF arg2)
    {
      ComplexF c = new ComplexF(arg1);
      return c/arg2;
    }

    public float Abs()
    {
      // Squares in float, then takes the root in double and casts back.
      return (float)Math.Sqrt(re * re + im * im);
    }

    public float MagSqu()
    {
      return (float)(re * re + im * im);
    }

    public float LogMag()
    {
      // Gives decibels of the squared magnitude, as in Complex. Zero yields negative infinity.
      return (float)(10 * Math.Log10(MagSqu()));
    }

    public float Arg()
    {
      float angle = 0.0F;
      // Based on Atan, so the range is -90 to 90 degrees, and a zero real part returns 0. For the
      // full circle, Phase gives radians from -π to π.
      if (re != 0.0)
      {
        angle = (float)((180.0 / Math.PI) * Math.Atan(im / re));
      }
      return angle;
    }

    public float Phase()
    {
      return (float)Math.Atan2(im, re);
    }

    public override string ToString()
    {
      return string.Format("({0}, {1})", re, im);
    }

    public ComplexF Exp()
    {
      ComplexF exp = new ComplexF(0.0F, 0.0F);
      if (re == 0.0 && im == 0.0)
      {
        exp.Real = 1.0F;
        exp.Imaginary = 0.0F;
        return exp;
      }
      // e^re is computed in double and cast to float, so re above about 88 already becomes
      // infinity here.
      float e = (float)Math.Exp(re);
      exp.Real = (float)(e * Math.Cos(im));
      exp.Imaginary = (float)(e * Math.Sin(im));
      return exp;
    }

    public ComplexF Impedance(float systemZ0)
    {
      // The int 1 converts to float and uses the mixed float operators. With Z0 = 50, c = 0.5
      // gives 150. c = 1 hits the zero divisor and returns Zero.
      return systemZ0 * (1 + this) / (1 - this);
    }

    public ComplexF Admittance(float systemZ0)
    {
      // 1 / Z0 is computed in double, then cast to float before scaling.
      return ((float)(1.0/systemZ0)) * (1 - this) / (1 + this);
    }

    public static ComplexF[] FromFloat(float[] ReImVals)
    {
      // An odd trailing element is dropped: five floats give two values.
      ComplexF[] cpxVals = new ComplexF[ReImVals.Length / 2];
      for (int i = 0, j = 0; i < cpxVals.Length; i++, j += 2)
      {
        cpxVals[i].Real = (ReImVals[j]);
        cpxVals[i].Imaginary = (ReImVals[j + 1]);
      }
      return cpxVals;
    }

    public static float[] ToFloat(ComplexF[] cpxVals)
    {
      // Writes two floats per value, re then im, the inverse of FromFloat.
      float[] fvals = new float[cpxVals.Length * 2];
      for (int i = 0, j = 0; i < cpxVals.Length; i++, j += 2)
      {
        fvals[j] = cpxVals[i].Real;
        fvals[j + 1] = cpxVals[i].Imaginary;
      }
      return fvals;
    }

    public float Real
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

    public float Imaginary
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

    public static void WriteBinaryArray(BinaryWriter w, ComplexF[] data)
    {
      int valsLength = (data == null) ? 0 : data.Length;
      // Writes the count, then two singles per value, for 4 + 8n bytes. Null writes 0 and reads
      // back as an empty array.
      w.Write(valsLength);
      for (int i = 0; i < valsLength; ++i)
      {
        w.Write(data[i].Real);
        w.Write(data[i].Imaginary);
      }
    }

    public static ComplexF[] ReadBinaryArray(BinaryReader r)
    {
      // Expects the layout above. A stream written with doubles would misalign every value.
      int length = r.ReadInt32();
      ComplexF[] data = new ComplexF[length];
      for (int i = 0; i < length; ++i)
      {
        data[i].Real = r.ReadSingle();
        data[i].Imaginary = r.ReadSingle();
      }
      return data;
    }

  }
}
