/*
 * Tests arithmetic on the double and float complex types, square roots, conversion to impedance,
 * and the rule that division by zero gives zero.
 */
using Agilent.CYVOTOR.Utility;
using Xunit;

public class ComplexTests
{
    [Fact]
    public void ComplexArithmetic()
    {
        Complex a = new Complex(1, 2), b = new Complex(3, 4);
        Assert.Equal(new Complex(4, 6), a + b);
        Assert.Equal(new Complex(-2, -2), a - b);
        Assert.Equal(new Complex(-5, 10), a * b);
        // (1+2i)/(3+4i) = (1+2i)(3−4i)/25 = (11+2i)/25 = 0.44+0.08i.
        Assert.Equal(0.44, (a / b).Real, 12);
        Assert.Equal(0.08, (a / b).Imaginary, 12);
        Assert.Equal(new Complex(1, -2), 2 - new Complex(1, 2));
        // Dividing by zero gives Zero instead of infinities or NaN.
        Assert.Equal(Complex.Zero, a / Complex.Zero);
        // 50·(1+0.5)/(1−0.5) = 150, the value a reflection coefficient of 0.5 gives against 50.
        Assert.Equal(150, new Complex(0.5).Impedance(50).Real, 9);
    }

    [Theory]
    [InlineData(3, 4, 2, 1)]
    [InlineData(3, -4, 2, -1)]
    [InlineData(-4, 0, 0, 2)]
    public void ComplexSqrt(double re, double im, double rootRe, double rootIm)
    {
        Complex root = Complex.Sqrt(new Complex(re, im));
        Assert.Equal(rootRe, root.Real, 12);
        Assert.Equal(rootIm, root.Imaginary, 12);
    }

    [Fact]
    public void ComplexFArithmetic()
    {
        ComplexF a = new ComplexF(1, 2), b = new ComplexF(3, 4);
        Assert.Equal(new ComplexF(4, 6), a + b);
        Assert.Equal(new ComplexF(-5, 10), a * b);
        Assert.Equal(new ComplexF(-2, -2), a - b);
        Assert.Equal(0.44f, (a / b).Real, 6);
        Assert.Equal(0.08f, (a / b).Imaginary, 6);
        Assert.Equal(ComplexF.Zero, 1f / ComplexF.Zero);
    }
}
