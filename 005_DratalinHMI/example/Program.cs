/*
 * Builds a form with a circular meter, set up entirely through its properties, and a vector
 * voltmeter whose face and two-value readout are drawn by its own Paint handler, then runs the
 * form. With HMI_SCREENSHOT set, the Shown handler draws each control into one bitmap, saves it
 * and closes the form, which ends Application.Run.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Windows.Forms;
using Dratalin.HMI;

// Shows the Dratalin.HMI controls on a form:
//   HmiExample.exe [meterValue] [magnitude] [phase] [caption]
// The meter runs 0..10 with alarms below 2.5 and above 7.5. With HMI_SCREENSHOT=<file.png>
// the form is drawn to that file and the program ends.
static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        // A missing argument takes its default. A given one must parse under the invariant
        // culture, so "8.5" works, while a malformed value makes double.Parse throw.
        double meterValue = Arg(args, 0, 8.5), magnitude = Arg(args, 1, -12.3), phase = Arg(args, 2, 45.0);
        string caption = args.Length > 3 ? args[3] : "Power";

        Form form = new Form { Text = "Dratalin.HMI", ClientSize = new Size(720, 320), BackColor = Color.White };
        CircularMeterCYVOTOR meter = new CircularMeterCYVOTOR { Bounds = new Rectangle(10, 10, 300, 300) };
        meter.SetDarkBackGroundColors(false);
        meter.PointerColor = Color.DarkGreen;
        meter.LowAlarmEnable = true;
        meter.LowAlarmValue = 2.5;
        meter.HighAlarmEnable = true;
        meter.HighAlarmValue = 7.5;
        meter.CaptionText = caption;
        meter.CaptionVisible = true;
        meter.Value = meterValue;

        VectorVoltmeterCYVOTOR vvm = new VectorVoltmeterCYVOTOR { Bounds = new Rectangle(320, 10, 390, 300) };
        vvm.SetDarkBackGroundColors(true);
        vvm.CaptionText = "Vector voltmeter";
        vvm.CaptionVisible = true;
        // The built-in value display is hidden because the Paint handler draws its own readout for
        // magnitude and phase.
        vvm.DisplayValueVisible = false;
        vvm.Value = magnitude;
        // The fonts are created once, outside the handler, instead of on every repaint.
        Font numeric = new Font("Arial", 20F, FontStyle.Bold), small = new Font("Arial", 9F);
        vvm.Paint += (s, e) =>
        {
            Rectangle rc = vvm.ClientRectangle;
            vvm.DrawMeterFace(e.Graphics, rc, Brushes.White, Color.White, true);
            // Magnitude comes from vvm.Value and phase from the captured argument. The unit and
            // label arrays pair with these two values by index.
            vvm.DrawVectorVoltmeterOutputValue(e.Graphics, rc, new[] { (double)vvm.Value, phase }, new[] { "dB", "deg" },
                numeric, small, small, Brushes.White, true, true, new[] { "Magnitude", "Phase" }, 2);
        };
        form.Controls.Add(meter);
        form.Controls.Add(vvm);

        string shot = Environment.GetEnvironmentVariable("HMI_SCREENSHOT");
        if (!string.IsNullOrEmpty(shot))
        {
            form.Shown += (s, e) =>
            {
                using (Bitmap bmp = new Bitmap(form.ClientSize.Width, form.ClientSize.Height))
                {
                    // Each control draws itself at its own Bounds, so the bitmap keeps the layout
                    // of the client area. The form's own background is not drawn into it.
                    foreach (Control c in form.Controls)
                        c.DrawToBitmap(bmp, c.Bounds);
                    bmp.Save(shot, ImageFormat.Png);
                }
                form.Close();
            };
        }
        Application.Run(form);
    }

    static double Arg(string[] args, int i, double fallback)
    {
        // args[i] is parsed only when that argument exists.
        return args.Length > i ? double.Parse(args[i], CultureInfo.InvariantCulture) : fallback;
    }
}
