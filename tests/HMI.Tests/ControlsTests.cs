/*
 * Renders the meter, vector voltmeter and bare scale controls into bitmaps and checks them by
 * pixel colour: pointer direction, alarm arcs, caption ink, output text and tick marks. Render
 * captures a control into a bitmap the caller disposes, Same compares colours by RGB alone, and
 * PointerAngle turns the pixels of the pointer colour into a direction in screen degrees. The
 * pointer tests compare that direction with angles worked out from the scale's clock positions,
 * while the scale tests draw straight onto a white bitmap and probe along rays from the hub.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dratalin.HMI;
using Xunit;

public class ControlsTests
{
    /// <summary>
    /// The bitmap matches the control's size, so pixel coordinates are client coordinates; the
    /// caller owns and disposes it.
    /// </summary>
    static Bitmap Render(Control c)
    {
        Bitmap bmp = new Bitmap(c.Width, c.Height);
        c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));
        return bmp;
    }

    /// <summary>
    /// Only red, green and blue are compared because Color equality also weighs names and
    /// known-colour state, so a pixel read back by GetPixel would never equal Color.Red.
    /// </summary>
    static bool Same(Color a, Color b)
    {
        return a.R == b.R && a.G == b.G && a.B == b.B;
    }

    // Direction (screen degrees, y down) of the pointer, from its pixel nearest the hub to its farthest.
    static double PointerAngle(Bitmap bmp, Color pointer, Point hub)
    {
        // near and far hold the smallest and largest hub distance seen among pointer pixels; if no
        // pixel matches, both points stay empty and the angle comes out 0.
        double near = double.MaxValue, far = -1;
        Point from = Point.Empty, to = Point.Empty;
        for (int x = 0; x < bmp.Width; x++)
            for (int y = 0; y < bmp.Height; y++)
            {
                if (!Same(bmp.GetPixel(x, y), pointer)) continue;
                double d = Math.Sqrt((x - hub.X) * (x - hub.X) + (y - hub.Y) * (y - hub.Y));
                if (d < near) { near = d; from = new Point(x, y); }
                if (d > far) { far = d; to = new Point(x, y); }
            }
        // Atan2 gives -180..180 degrees; adding 360 and taking the remainder maps it to 0..360, so
        // a pointer straight up (-90) reads 270 and one toward 4 o'clock reads about 30.
        return (Math.Atan2(to.Y - from.Y, to.X - from.X) * 180 / Math.PI + 360) % 360;
    }

    [Fact]
    public void FormShowsMeterPastAlarmAndVectorVoltmeter()
    {
        using (Form form = new Form { ClientSize = new Size(520, 220) })
        {
            CircularMeterCYVOTOR meter = new CircularMeterCYVOTOR { Bounds = new Rectangle(0, 0, 200, 220) };
            meter.PointerColor = Color.DarkGreen;
            meter.HighAlarmEnable = true;
            meter.HighAlarmValue = 7.5;
            meter.CaptionText = "Power";
            meter.CaptionVisible = true;
            meter.Value = 15.0;
            VectorVoltmeterCYVOTOR vvm = new VectorVoltmeterCYVOTOR { Bounds = new Rectangle(210, 0, 300, 220) };
            vvm.SetDarkBackGroundColors(true);
            // The handler runs on every Paint, including the one DrawToBitmap raises inside
            // Render, so the magnitude and phase text lands in the captured bitmap.
            vvm.Paint += (s, e) => vvm.DrawVectorVoltmeterOutputValue(e.Graphics, vvm.ClientRectangle, new[] { -12.3, 45.0 },
                new[] { "dB", "deg" }, form.Font, form.Font, form.Font, Brushes.White, true, true, new[] { "Mag", "Phase" }, 2);
            form.Controls.Add(meter);
            form.Controls.Add(vvm);
            // Showing the form creates the controls' windows before they are rendered.
            form.Show();

            using (Bitmap m = Render(meter))
            using (Bitmap v = Render(vvm))
            {
                // The caption takes the top line; the pointer is clamped to the end of the scale, 4 o'clock.
                Point hub = new Point(100, 115);
                // A margin of 3 degrees either side of 30 allows for the pixel staircase of the
                // drawn pointer.
                Assert.InRange(PointerAngle(m, Color.DarkGreen, hub), 27.0, 33.0);
                int red = 0, captionInk = 0, vvmText = 0;
                for (int x = 0; x < m.Width; x++)
                    for (int y = 0; y < m.Height; y++)
                    {
                        if (Same(m.GetPixel(x, y), Color.Red)) red++;
                        // Rows 3 to 15 form the caption band; dark pixels there (red below 128)
                        // count as caption text.
                        if (y > 2 && y < 16 && m.GetPixel(x, y).R < 128) captionInk++;
                    }
                for (int x = 0; x < v.Width; x++)
                    for (int y = 0; y < v.Height; y++)
                        if (v.GetPixel(x, y).R > 200) vvmText++;
                Assert.True(red > 50, "high alarm arc");
                Assert.True(captionInk > 10, "caption");
                // The native gradient is not there: the background falls back on a solid fill.
                Assert.True(Same(v.GetPixel(v.Width / 2, 5), Color.Gray));
                Assert.True(vvmText > 100, "magnitude and phase");
            }
        }
    }

    /// <summary>
    /// Expected angles are screen degrees on a 0..10 scale: 8 o'clock is 150 and 4 o'clock is 30, a
    /// 240-degree clockwise sweep, so 8.5 lands at 150 + 8.5 × 24 = 354; 9 to 3 o'clock sweeps 180,
    /// so 10 ends at 0; 1 to 2 o'clock spans 300 to 330, so 5 sits at 315.
    /// </summary>
    [Theory]
    [InlineData(Position.EightOClock, Position.FourOClock, 15.0, 30.0)]   // above the range: held at the end
    [InlineData(Position.EightOClock, Position.FourOClock, -5.0, 150.0)]  // below the range: held at the start
    [InlineData(Position.EightOClock, Position.FourOClock, 8.5, 354.0)]
    [InlineData(Position.NineOClock, Position.ThreeOClock, 10.0, 0.0)]
    [InlineData(Position.OneOClock, Position.TwoOClock, 5.0, 315.0)]     // stop past start: the short arc
    public void PointerFollowsTheScale(Position start, Position stop, double value, double expected)
    {
        using (CircularMeterCYVOTOR meter = new CircularMeterCYVOTOR { Size = new Size(200, 200) })
        {
            meter.StartPosition = start;
            meter.StopPosition = stop;
            meter.PointerColor = Color.DarkGreen;
            meter.Value = value;
            using (Bitmap bmp = Render(meter))
            {
                double angle = PointerAngle(bmp, Color.DarkGreen, new Point(100, 100));
                // Adding 540 and taking the remainder before subtracting 180 folds any gap into
                // -180..180, so an angle of 358 against 0 gives (358 + 540) % 360 - 180 = -2, a
                // pass, where a plain subtraction would give 358.
                double diff = Math.Abs((angle - expected + 540) % 360 - 180);
                Assert.True(diff < 3, "pointer at " + angle);
            }
        }
    }

    [Theory]
    [InlineData("abc", 4.0)]                       // not a number: the value stays
    [InlineData(new[] { 2.0, 4.0 }, 3.0)]           // an array gives its mean
    [InlineData(new[] { 20.0, 30.0 }, 25.0)]        // ... which is not held to the range
    public void MeterValueHandling(object value, double expected)
    {
        using (CircularMeterCYVOTOR meter = new CircularMeterCYVOTOR())
        {
            // Setting 4.0 first gives a rejected value something to leave in place.
            meter.Value = 4.0;
            meter.Value = value;
            // Value comes back as a boxed double, so the cast unboxes it; the last array case
            // shows the mean is stored as is, even though the drawn pointer stops at the scale's
            // ends.
            Assert.Equal(expected, (double)meter.Value);
        }
    }

    [Theory]
    [InlineData(true, 2.5, true, 7.5, 1.5, "Blue")]
    [InlineData(true, 2.5, true, 7.5, 5.5, "")]
    [InlineData(true, 2.5, true, 7.5, 8.5, "Red")]
    [InlineData(false, 2.5, false, 7.5, 1.5, "")]   // disabled alarms are not drawn
    [InlineData(false, 2.5, false, 7.5, 8.5, "")]
    [InlineData(true, 0.0, true, 10.0, 0.5, "")]    // alarms at the ends of the range are not drawn
    [InlineData(true, 0.0, true, 10.0, 9.5, "")]
    public void AlarmZonesOnTheScale(bool lowOn, double low, bool highOn, double high, double probe, string expected)
    {
        // The scale is drawn without any control, straight onto a Graphics over a white bitmap.
        AlarmedCircularScale scale = new AlarmedCircularScale();
        scale.LowAlarmEnable = lowOn;
        scale.LowAlarmValue = low;
        scale.HighAlarmEnable = highOn;
        scale.HighAlarmValue = high;
        using (Bitmap bmp = new Bitmap(200, 200))
        using (Graphics g = Graphics.FromImage(bmp))
        {
            g.Clear(Color.White);
            scale.Draw(g, 100, new Rectangle(0, 0, 200, 200), Color.Black);
            // Default scale: 7 o'clock (120 deg) to 5 o'clock, 300 deg over 0..10.
            double a = (120 + probe * 30) * Math.PI / 180;
            string found = "";
            // Walks outward along the ray from radius 30 to 99; red is checked last, so where both
            // colours appear on the ray red wins.
            for (int r = 30; r < 100; r++)
            {
                Color c = bmp.GetPixel(100 + (int)(r * Math.Cos(a)), 100 + (int)(r * Math.Sin(a)));
                if (Same(c, Color.Blue)) found = "Blue";
                if (Same(c, Color.Red)) found = "Red";
            }
            Assert.Equal(expected, found);
        }
    }

    [Theory]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    public void ScaleFromParametersDrawsTicksAndLabels(int arguments)
    {
        Font font = new Font("Arial", 8F);
        // The overloads taking five, six and seven arguments must all give the same drawn scale.
        CircularScale scale = arguments == 5 ? new CircularScale(0m, 10m, 9, font, 0)
            : arguments == 6 ? new CircularScale(0m, 10m, 9, 0, font, 0)
            : new CircularScale(0m, 10m, 9, 0, font, 0, LabelFormat.Default);
        using (Bitmap bmp = new Bitmap(300, 300))
        using (Graphics g = Graphics.FromImage(bmp))
        {
            g.Clear(Color.White);
            scale.Draw(g, 50, new Rectangle(0, 0, 300, 300), Color.Black);
            // 7 o'clock (120 deg) to 5 o'clock (60 deg): ticks at radius 65, labels "0" and "10" at radius 85.
            foreach (double deg in new[] { 120.0, 60.0 })
                foreach (int r in new[] { 65, 85 })
                {
                    // For 120 degrees at radius 65: cx = 150 + (int)(-32.5) = 118 and cy = 150 +
                    // (int)(56.3) = 206; the 17 by 17 window around that point must hold more than
                    // five dark pixels.
                    int cx = 150 + (int)(r * Math.Cos(deg * Math.PI / 180)), cy = 150 + (int)(r * Math.Sin(deg * Math.PI / 180)), ink = 0;
                    for (int x = cx - 8; x <= cx + 8; x++)
                        for (int y = cy - 8; y <= cy + 8; y++)
                            if (bmp.GetPixel(x, y).R < 128) ink++;
                    Assert.True(ink > 5, "ink at " + deg + " deg, radius " + r);
                }
        }
    }
}
