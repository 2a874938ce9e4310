/*
 * Draws a circular analog meter as a Windows Forms control: a scale with tick marks and alarm
 * settings, a pointer with a gray shadow, a centre hub, an optional caption and a numeric readout
 * of the value. OnPaint renders through a cached bitmap and picks either a full redraw or a
 * pointer-only update. The Value setter clears m_repaint before it invalidates, so the next paint
 * erases the old pointer in the background color and draws the new one. Every appearance setter
 * calls Refresh with m_repaint still true, which gives a full redraw. Separate public methods
 * (DrawMeterFace, DrawMeterPointer, DrawGateValues and the power meter text methods) paint a
 * larger meter layout onto a caller's Graphics, and DrawMeterFace must run before DrawMeterPointer
 * because it records the bottom edge the pointer clip uses.
 */
namespace Dratalin.HMI
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Summary description for CircularMeterCYVOTOR.
    /// </summary>
    public class CircularMeterCYVOTOR : Control
    {
        private Container components;
        /// <summary>
        /// Bottom edge of the frame drawn by DrawMeterFace. DrawMeterPointer uses it as the height
        /// of its clip region, so it stays zero until DrawMeterFace has run once.
        /// </summary>
        private int m_MeterFaceYBottom;
        /// <summary>
        /// Left and right edges of the same frame, also recorded by DrawMeterFace.
        /// </summary>
        private int m_MeterFaceXLeft;
        private int m_MeterFaceXRight;
        /// <summary>
        /// Any value above zero makes DrawPowerMeterFreqValue show dashes in place of the
        /// frequency.
        /// </summary>
        private int m_SecurityLevel;
        protected BorderStyle m_BorderStyle = BorderStyle.Fixed3D;
        protected Color m_BorderColor = Color.Black;
        protected Color m_BorderShadowColor = Color.LightGray;
        protected short m_BorderSize = 1;
        /// <summary>
        /// Rectangle last passed to DrawMeter, with the caption area removed. The Value setter
        /// invalidates only this area so that a value change repaints the meter and not the
        /// caption.
        /// </summary>
        protected Rectangle m_MeterRectangle = Rectangle.Empty;
        /// <summary>
        /// Holds the scale's range, angles, ticks, alarm settings and centre point. Both drawing
        /// paths and the pointer angle math read it.
        /// </summary>
        private AlarmedCircularScale m_scale;
        private Color m_pointerColor;
        private Point m_centerPoint;
        /// <summary>
        /// The horizontal offset, vertical offset and stretch are percentages of the client width,
        /// height or meter width, applied in DrawMeter and DrawMeterFace.
        /// </summary>
        private int m_horizontalOffset;
        private int m_verticalOffset;
        private int m_scaleStretch;
        private DisplayAlignment m_displayValueAlign;

        /// <summary>
        /// Last accepted value, clamped to the scale range when set as a scalar. m_internalValue is
        /// the copy the drawing code reads.
        /// </summary>
        protected double m_value;
        protected double m_internalValue;
        protected Caption m_caption;
        protected Region m_updateRgn;
        protected Color m_BackgroundGradientColor = Color.White;
        protected ReadOnlyDisplay m_displayValue;
        protected Gradient m_BackgroundGradient;

        /// <summary>
        /// Recreated on every paint around the cached bitmap and flushed at the end of OnPaint.
        /// </summary>
        internal PaintBuffer m_paintBuffer;
        /// <summary>
        /// Kept between paints, so an incremental paint only has to change the pointer and the
        /// value text. It is replaced only when the client size changes.
        /// </summary>
        protected Bitmap m_bitmap;
        /// <summary>
        /// False until one full paint has been done on the current bitmap. While false, OnPaint and
        /// DrawMeter always take the full-redraw path.
        /// </summary>
        protected bool m_init;

        /// <summary>
        /// Value at which the pointer was last drawn. The incremental path in DrawMeter redraws
        /// this position in the background color to erase it.
        /// </summary>
        protected double m_oldValue;
        /// <summary>
        /// True asks for a full redraw. Only the Value setter clears it, and OnPaint sets it back
        /// to true after every paint, so only the paint that directly follows a value change is
        /// incremental.
        /// </summary>
        protected bool m_repaint = true;
        protected bool m_sizeInit;
        protected double m_fontRatio = 1.0;
        #region public methods

        /// <summary>
        /// Sets up the default look: the scale runs from the eight o'clock position to the four
        /// o'clock position with 9 major and 4 minor ticks, the pointer is yellow, the caption is
        /// hidden and the readout sits bottom centre.
        /// </summary>
        public CircularMeterCYVOTOR()
        {
            InitializeComponent();

            // Default data.
            m_scale = new AlarmedCircularScale();
            m_scale.StartPosition = Position.EightOClock;
            m_scale.StopPosition = Position.FourOClock;
            m_scale.MajorTickCount = 9;
            m_scale.MinorTickCount = 4;
            m_scale.LabelFont = new Font("Arial", 8.0F, FontStyle.Regular);
            m_scale.LabelPrecision = 1;
            m_pointerColor = Color.Yellow;
            m_centerPoint = new Point(0, 0);
            m_horizontalOffset = 0;
            m_verticalOffset = 0;
            m_scaleStretch = 0;
            m_displayValueAlign = DisplayAlignment.BottomCenter;

            m_displayValue = new ReadOnlyDisplay();
            m_displayValue.Precision = 0;
            this.IntegratedBWValuePrecision = 2;
            m_displayValue.Visible = true;
            
            m_caption = new Caption();
            m_caption.Visible = false;
            m_caption.Placement = CaptionPlacement.Top;
            m_caption.Text = "Meter 1";

            // The meter starts at the bottom of the scale. Setting m_oldValue to the same value
            // means the first incremental erase targets the pointer that was actually drawn.
            m_value = m_internalValue = (double)m_scale.MinValue;
            m_oldValue = m_value;
        }

        #endregion

        /// <summary>
        /// Release the Meter.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The bitmap and the component container are released only on an explicit Dispose. A
            // finalizer-driven call does nothing here beyond the base class.
            if (disposing)
            {
                if (m_bitmap != null)
                    m_bitmap.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Set bitmap theme for dark background clients, else reverts it to white background color
        /// </summary>
        /// <param name="setDarkColors"></param>
        public void SetDarkBackGroundColors(bool setDarkColors)
        {
            // Each assignment goes through a public property, and most of those setters call
            // Refresh, so one call here repaints the control several times. The last repaint shows
            // the complete theme.
            if (setDarkColors)
            {
                this.BackgroundGradient = Gradient.Horizontal;
                this.BackColor = Color.Gray;
                this.BackgroundGradientColor = Color.DimGray;

                this.BorderColor = Color.White;
                this.BorderShadowColor = Color.White;
                this.CaptionColor = Color.White;

                this.DisplayValueColor = Color.White;

                this.HighAlarmColor = Color.Red;
                this.LowAlarmColor = Color.Blue;
                this.MajorTickColor = Color.White;
                this.MinorTickColor = Color.LightSlateGray;
                this.PointerColor = Color.DarkRed;
            }
            else
            {
                // The light theme still sets the gradient second color to DimGray, but with
                // Gradient.None that color is passed to the fill helper without a gradient mode.
                this.BackgroundGradient = Gradient.None;
                this.BackColor = Color.White;
                this.BackgroundGradientColor = Color.DimGray;

                this.BorderColor = Color.Black;
                this.BorderShadowColor = Color.Black;
                this.CaptionColor = Color.Black;

                this.DisplayValueColor = Color.Black;

                this.HighAlarmColor = Color.Red;
                this.LowAlarmColor = Color.Blue;
                this.MajorTickColor = Color.Black;
                this.MinorTickColor = Color.Black;
                this.PointerColor = Color.DarkRed;
            }
        }

        #region protected methods

        protected override void OnResize(EventArgs e)
        {
            // Records that the control has been given a size other than 200 by 200.
            if (this.Height != 200 || this.Width != 200)
            {
                m_sizeInit = true;
            }

            base.OnResize(e);

            // Clamps both dimensions to at least 20 pixels. Changing Height or Width from inside
            // OnResize raises another resize, which then finds the values already within range.
            this.Height = Math.Max(this.Height, 20);
            this.Width = Math.Max(this.Width, 20);
 
            // Refresh to bring control into a consistent state after its size has changed.
            this.Refresh();
        }

        /// <summary>
        /// Adjust how the control initially paints the background.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Skipping the default background erase avoids flicker, because OnPaint fills the whole
        /// background itself on a full redraw. On an incremental redraw it touches only the readout
        /// and the pointer.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle rc = this.ClientRectangle;
            // A bitmap of the wrong size is replaced. Clearing m_init forces the next draw to be
            // full, since the new bitmap has nothing on it yet.
            if (m_bitmap == null || m_bitmap.Size != rc.Size)
            {
                if (m_bitmap != null)
                    m_bitmap.Dispose();
                m_bitmap = new Bitmap(rc.Width, rc.Height);
                m_init = false;
            }
            m_paintBuffer = new PaintBuffer(e, rc, m_bitmap);
            Graphics g = m_paintBuffer.Graphics;
            // Full when a property changed or the bitmap is new. Otherwise this paint follows a
            // Value change, and only the readout area is cleared here while DrawMeter handles the
            // pointer.
            bool full = m_repaint || !m_init;

            if (full)
            {
                GradientHelper.FillGradientRectangle(g, rc, BackColor, m_BackgroundGradientColor, m_BackgroundGradient, Site);
                GraphicsHelper.DrawBorder(g, rc, m_BorderStyle, m_BorderColor, m_BorderShadowColor, m_BorderSize);
            }
            else if (m_displayValue.Visible)
            {
                // Clear the previous value text before the new one is drawn.
                using (SolidBrush b = new SolidBrush(BackColor))
                    g.FillRectangle(b, m_displayValue.Rectangle);
            }
            // The caption takes its height from the meter area: top placement moves the meter down
            // and bottom placement only shortens it. For example, a 200 by 200 client with a 15
            // pixel caption on top leaves the meter the area (0, 15, 200, 185).
            if (m_caption.Visible)
            {
                Rectangle captionRect = CalculateCaptionRectangle(g, rc);
                // On incremental paints the caption is not redrawn, but its rectangle is still
                // measured so that the meter area matches the one used on the last full paint.
                if (full)
                    m_caption.Draw(g, captionRect);
                rc.Height -= captionRect.Height;
                if (m_caption.Placement == CaptionPlacement.Top)
                    rc.Y += captionRect.Height;
            }

            m_MeterRectangle = rc;
            DrawMeter(g, rc);
            if (m_displayValue.Visible)
                DrawDisplayValue(g, string.Empty, rc);

            // Resetting m_repaint here means any later paint not triggered by Value, such as one
            // from a window overlap or Refresh, redraws everything.
            m_init = true;
            m_repaint = true;
            m_paintBuffer.Flush(false);
        }

        #endregion

        /// <summary>
        /// Value is not used by the control design-time
        /// because it is a non-browsable property.
        /// </summary>
        [Browsable(false)]
        public object Value
        {
            // Returns the stored double, boxed, no matter what type was assigned.
            get
            {
                return m_value;
            }

            set
            {
                // A null value is ignored completely, with no repaint.
                if (value == null) return;

                Type type = value.GetType();
                // For a one-dimensional array the meter shows the average of its elements. Each
                // element is converted with Convert.ChangeType, so numeric strings are accepted.
                // Conversion stops at the first element that fails, and only the elements before
                // it are averaged. For example, {2, 4, "x", 8} gives size 2, total 6 and value 3.
                // The average is not clamped to the scale range.
                if (type.IsArray)
                {
                    Array array = value as Array;
                    int dim = array.Rank;
                    if (dim == 1 && array.Length > 0)
                    {
                        int size = array.Length;
                        double total = 0.0;

                        for (int i = 0; i < size; ++i)
                        {
                            try
                            {
                                total += (double)Convert.ChangeType(array.GetValue(i), TypeCode.Double, null);
                            }
                            catch
                            {
                                // Stop at invalid data: average what came before it.
                                size = i;
                                break;
                            }
                        }
                        // If the first element already fails, size is 0 and the previous value is
                        // kept.
                        if (size > 0) m_value = total / size;
                    }
                    // Do nothing for an empty array.
                }
                else
                {
                    // A scalar is converted to double and then clamped to the scale limits. For
                    // example, with MinValue 0 and MaxValue 100, an input of 150 shows 100 and an
                    // input of -3 shows 0.
                    try
                    {
                        m_value = (double)Convert.ChangeType(value, TypeCode.Double, null);
                        if (m_value < (double)m_scale.MinValue)
                        {
                            m_value = (double)m_scale.MinValue;
                        }
                        if (m_value > (double)m_scale.MaxValue)
                        {
                            m_value = (double)m_scale.MaxValue;
                        }
                    }
                    catch
                    {
                        // Discard invalid data.
                    }
                }

                // Clearing m_repaint makes the resulting paint incremental. The readout rectangle
                // is invalidated as well, because after layout it may lie outside the meter area.
                m_internalValue = m_value;
                m_repaint = false;
                this.Invalidate( m_MeterRectangle);
                // The readout rectangle stays empty until DrawDisplayValue has run once. Before
                // the first paint only the meter area is invalidated.
                if (m_displayValue.Visible &&  m_displayValue.Rectangle != Rectangle.Empty)
                {
                    this.Invalidate(m_displayValue.Rectangle);
                }
            }
        }

        [Browsable(true)]
        public Color BackgroundGradientColor
        {
            get
            {
                return ( m_BackgroundGradientColor );
            }

            set
            {
                 // Like every appearance setter below, this stores the setting and calls Refresh,
                 // which repaints at once with m_repaint true and so redraws background, border,
                 // caption, scale and pointer.
                 m_BackgroundGradientColor = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public Gradient BackgroundGradient
        {
            get
            {
                return(m_BackgroundGradient);
            }

            set
            {
                m_BackgroundGradient = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public BorderStyle BorderStyle
        {
            get
            {
                return ( m_BorderStyle );
            }

            set
            {
               m_BorderStyle =  value;

               Refresh(); 
            }
        }

        [Browsable(true)]
        public Color BorderColor
        {
            get
            {
                return ( m_BorderColor );
            }

            set
            {
                m_BorderColor =  value;
                Refresh();
            }
        }


        [Browsable(true)]
        public Color BorderShadowColor
        {
            get
            {
                return (m_BorderShadowColor);
            }

            set
            {
                m_BorderShadowColor = value;
                Refresh();
            }
        }


        [Browsable(true)]
        public short BorderSize
        {
            get
            {
                return ( m_BorderSize );
            }

            set
            {
                m_BorderSize = value;
                Refresh();
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public Color CaptionColor
        {
            get
            {
                return(m_caption.Color);
            }

            set
            {
                m_caption.Color = value;
                this.Refresh();
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public override Font Font
        {
            get
            {
                return base.Font;
            }

            set
            {
                base.Font = value;
                // Publishes the size relative to a 9 point base to GraphicsHelper. For example, a
                // 12 point font gives a ratio of about 1.33. This setter does not call Refresh
                // itself.
                GraphicsHelper.SetFontRatio(base.Font.Size / 9.0);
            }
        }


        [Browsable(true)]
        public Font CaptionFont
        {
            get
            {
                return(m_caption.Font);
            }

            set
            {
                m_caption.Font = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public CaptionPlacement CaptionPlacement
        {
            get 
            {
                return(m_caption.Placement);
            }

            set
            {
                m_caption.Placement = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public string CaptionText
        {
            get
            {
                return(m_caption.Text);
            }

            set
            {
                m_caption.Text = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public bool CaptionVisible
        {
            get
            {
                return(m_caption.Visible);
            }

            set
            {
                m_caption.Visible = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public Color DisplayValueColor
        {
            get
            {
                return(m_displayValue.Color);
            }

            set
            {
                m_displayValue.Color = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public Font DisplayValueFont
        {
            get
            {
                return(m_displayValue.Font);
            }

            set
            {
                m_displayValue.Font = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public int MeasValuePrecision
        {
            get 
            {
                return(m_displayValue.Precision);
            }

            set
            {
                // Stores the precision on the readout object. The text shown by GetDisplayValue is
                // always formatted with two decimals.
                m_displayValue.Precision = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public bool DisplayValueVisible
        {
            get
            {
                return(m_displayValue.Visible);
            }

            set
            {
                m_displayValue.Visible = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public Position StartPosition
        {
            get
            {
                return(m_scale.StartPosition);
            }

            set
            {
                m_scale.StartPosition = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public Position StopPosition
        {
            get
            {
                return(m_scale.StopPosition);
            }

            set
            {
                m_scale.StopPosition = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public decimal MaxValue
        {
            get
            {
                return(m_scale.MaxValue);
            }

            set
            {
                // Changing the range does not re-clamp the current value. Only the next scalar
                // assignment to Value applies the new limits.
                m_scale.MaxValue = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public decimal MinValue
        {
            get
            {
                return(m_scale.MinValue);
            }

            set
            {
                m_scale.MinValue = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public Font LabelFont
        {
            get
            {
                return(m_scale.LabelFont);
            }

            set
            {
                m_scale.LabelFont = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public int LabelPrecision
        {
            get
            {
                return(m_scale.LabelPrecision);
            }

            set
            {
                m_scale.LabelPrecision = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public int MajorTickCount
        {
            get
            {
                return(m_scale.MajorTickCount);
            }

            set
            {
                m_scale.MajorTickCount = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public int MinorTickCount
        {
            get
            {
                return(m_scale.MinorTickCount);
            }

            set
            {
                m_scale.MinorTickCount = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public Color MajorTickColor
        {
            get
            {
                return(m_scale.MajorTickColor);
            }

            set
            {
                m_scale.MajorTickColor = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public Color MinorTickColor
        {
            get
            {
                return(m_scale.MinorTickColor);
            }

            set
            {
                m_scale.MinorTickColor = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public Color PointerColor
        {
            get
            {
                return(m_pointerColor);
            }

            set
            {
                m_pointerColor = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public int HorizontalOffset
        {
            get
            {
                return(m_horizontalOffset);
            }

            set
            {
                m_horizontalOffset = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public int VerticalOffset
        {
            get
            {
                return(m_verticalOffset);
            }

            set
            {
                m_verticalOffset = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public int ScaleStretch
        {
            get
            {
                return(m_scaleStretch);
            }

            set
            {
                m_scaleStretch = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public DisplayAlignment DisplayValueAlignment
        {
            get
            {
                return(m_displayValueAlign);
            }

            set
            {
                m_displayValueAlign = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public bool LowAlarmEnable
        {
            get
            {
                return(m_scale.LowAlarmEnable);
            }

            set
            {
                m_scale.LowAlarmEnable = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public bool HighAlarmEnable
        {
            get
            {
                return(m_scale.HighAlarmEnable);
            }

            set
            {
                m_scale.HighAlarmEnable = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public double LowAlarmValue
        {
            get
            {
                return(m_scale.LowAlarmValue);
            }

            set 
            {
                m_scale.LowAlarmValue = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public double HighAlarmValue
        {
            get
            {
                return (m_scale.HighAlarmValue);
            }

            set
            {
                m_scale.HighAlarmValue = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public Color LowAlarmColor
        {
            get
            {
                return(m_scale.LowAlarmColor);
            }

            set
            {
                m_scale.LowAlarmColor = value;
                Refresh();
            }
        }

        [Browsable(true)]
        public Color HighAlarmColor
        {
            get
            {
                return(m_scale.HighAlarmColor);
            }

            set
            {
                m_scale.HighAlarmColor = value;
                Refresh(); 
            }
        }

        [Browsable(false)]
        internal AlarmedCircularScale CircularScale
        {
            get
            {
                return ( m_scale );
            }

            set
            {
                // Swapping the scale object triggers no repaint, and the old scale's settings are
                // not copied to the new one.
                m_scale = value;
            }
        }

        #region protected methods


        /// <summary>
        /// The height is the measured label height plus 2, rounded down. For example, a label 13.6
        /// pixels high gives 15. A top caption starts 1 pixel below the client top. A bottom
        /// caption ends 1 pixel above the client bottom: with Bottom 200 it starts at 185 and is
        /// then moved to 184.
        /// </summary>
        protected Rectangle CalculateCaptionRectangle(Graphics g,  Rectangle clientRectangle)
        {
            SizeF captionSize = GraphicsHelper.GetLabelSize(g, m_caption.Text, m_caption.Font);

            int captionHeight = (int)captionSize.Height + 2;

            Rectangle captionRectangle = Rectangle.Empty;

            captionRectangle.X = clientRectangle.X;
            captionRectangle.Y = clientRectangle.Y;
            captionRectangle.Width = clientRectangle.Width;

            if (m_caption.Placement == CaptionPlacement.Top)
            {
                //Move the caption down slightly.
                captionRectangle.Offset(0, 1);
            }
            else
            {
                captionRectangle.Y = clientRectangle.Bottom - captionHeight;
                //Move the caption up slightly.
                captionRectangle.Offset(0, -1);
            }

            captionRectangle.Height = captionHeight;

            return (captionRectangle);
        }

        /// <summary>
        /// Builds the format string "{0:f2}", so the value is always shown with two decimals. For
        /// example, 3.14159 becomes "3.14" and 7 becomes "7.00".
        /// </summary>
        protected string GetDisplayValue(double value)
        {
            string precString = string.Format("0:f{0}", 2);
            string displayString = "{" + precString + "}";
            return string.Format(displayString, value);
        }

        #endregion

        /// <summary>
        /// On a full draw this lays out the scale square and draws the scale, the pointer, its
        /// shadow and the hub. On an incremental draw it leaves the scale alone and only erases and
        /// redraws the pointer. That works because the bitmap still holds the previous frame.
        /// </summary>
        public void DrawMeter(Graphics g, Rectangle clientRectangle)
        {
            Rectangle rect = clientRectangle;

            if (m_repaint == true || m_init == false)
            {
                // Margin of 5 pixels, then the rectangle is cut to a square with even sides so
                // that halfWidth divides exactly. For example, (0, 15, 200, 185) becomes (5, 20,
                // 190, 175), then 175 by 175, then 176 by 176.
                rect.Inflate(-5, -5);

                //Make sure the rectangle is a square.
                if (rect.Width > rect.Height)
                {
                    rect.Width = rect.Height;
                }
                else if (rect.Height > rect.Width)
                {
                    rect.Height = rect.Width;
                }
                //Make sure that the Height and Width are even numbers.
                if (rect.Width % 2 != 0)
                {
                    rect.Width += 1;
                }
                if (rect.Height % 2 != 0)
                {
                    rect.Height += 1;
                }

                // The square is centred across the client width, while Y keeps the inset top.
                // Continuing the example, X = (200 - 176) / 2 = 12.
                rect.X = (clientRectangle.Width - rect.Width) / 2;
                // The offsets are percentages of the client size. For example, a HorizontalOffset
                // of 10 on a 200 pixel wide client shifts the meter 20 pixels right.
                int horizOffset = (int)(clientRectangle.Width * ((float)m_horizontalOffset / 100.0F));
                int vertOffset = (int)(clientRectangle.Height * ((float)m_verticalOffset / 100.0F));

                rect.Offset(horizOffset, vertOffset);

                // The stretch is a percentage of the square's width, spread over both sides. For
                // example, 10 percent of 176 is 17, so the square grows by 8 pixels on each side.
                int scaleStretch = (int)(rect.Width * ((float)m_scaleStretch / 100.0F));
                //Set the size of the meter.
                rect.Inflate(scaleStretch / 2, scaleStretch / 2);

                int halfWidth = rect.Width / 2;

                // The scale is drawn before the pointer, because CenterPoint and Radius are read
                // from m_scale right after this call.
                m_scale.Draw(g, halfWidth, rect, Color.White);

                //Save the old value to know where to erase the last indicator.
                m_oldValue = m_internalValue;

                //Calculate the angle of the pointer.
                float angle = CalculatePointerAngle(m_internalValue);
                float radius = m_scale.Radius;
                // CalculatePointerAngle returns radians, while CalculatePointOnMeter expects
                // degrees, hence the conversion back.
                Point pt = CalculatePointOnMeter(radius, m_scale.RadiansToDegrees(angle));
                Point center = m_scale.CenterPoint;

                Point pt2 = pt;
                // Add a shadow to the pointer using the Gray pointer. This is done by 
                // offsetting the Gray pointer slightly from the Red pointer.
                if (angle >= m_scale.DegreesToRadians(225) && angle <= m_scale.DegreesToRadians(45))
                {
                    center.Offset(1, 1);
                    pt2.Offset(1, 1);
                }
                else
                {
                    center.Offset(-1, 1);
                    pt2.Offset(-1, 1);
                }

                using (Pen p = new Pen(Color.Gray))
                    g.DrawLine(p, center.X, center.Y, pt2.X, pt2.Y);

                using (Pen p = new Pen(m_pointerColor))
                    g.DrawLine(p, m_scale.CenterPoint.X, m_scale.CenterPoint.Y, pt.X, pt.Y);

                // A 10 by 10 hub filled in ForeColor, centred on the square, covers the point
                // where the pointer lines meet.
                Rectangle hub = new Rectangle(rect.X + rect.Width / 2 - 5,
                                              rect.Y + rect.Height / 2 - 5,
                                              10, 10);
                using (SolidBrush b = new SolidBrush(this.ForeColor))
                    g.FillEllipse(b, hub);

            }
            else
            {

                //Save the old value to know where to erase the last indicator.
                //Erase it by drawing it in the background color.
                float angle = CalculatePointerAngle(m_oldValue);
                float radius = m_scale.Radius;
                Point pt = CalculatePointOnMeter(radius, m_scale.RadiansToDegrees(angle));
                Point center = m_scale.CenterPoint;
                Point pt2 = pt;

                // Create a shadow offset for the Gray pointer.
                // Add a shadow to the pointer using the Gray pointer. This is done by 
                // offsetting the Gray pointer slightly from the Red pointer.
                if (angle >= m_scale.DegreesToRadians(225) && angle <= m_scale.DegreesToRadians(45))
                {
                    center.Offset(1, 1);
                    pt2.Offset(1, 1);
                }
                else
                {
                    center.Offset(-1, 1);
                    pt2.Offset(-1, 1);
                }

                using (Pen p = new Pen(BackColor))
                {
                    // Draw the Gray pointer shadow using the background color.
                    g.DrawLine(p, center.X, center.Y, pt2.X, pt2.Y);
                    // Draw the previously positioned Red pointer using the background color.
                    g.DrawLine(p, m_scale.CenterPoint.X, m_scale.CenterPoint.Y, pt.X, pt.Y);
                }

                // Recalculate the new Red pointer position that will be drawn.
                //Save the old value to know where to erase the last indicator.
                m_oldValue = m_internalValue;
                //Calculate the angle of the pointer.
                angle = CalculatePointerAngle(m_internalValue);
                radius = m_scale.Radius;
                pt = CalculatePointOnMeter(radius, m_scale.RadiansToDegrees(angle));
                center = m_scale.CenterPoint;

                // With Red pointer recalculated also recalculate the Gray pointer offset position.
                pt2 = pt;
                if (angle >= m_scale.DegreesToRadians(225) && angle <= m_scale.DegreesToRadians(45))
                {
                    center.Offset(1, 1);
                    pt2.Offset(1, 1);
                }
                else
                {
                    center.Offset(-1, 1);
                    pt2.Offset(-1, 1);
                }

                // Update the Gray pointer shadow again.
                using (Pen p = new Pen(Color.Gray))
                    g.DrawLine(p, center.X, center.Y, pt2.X, pt2.Y);

                // Redraw the new Red pointer.
                using (Pen p = new Pen(m_pointerColor))
                    g.DrawLine(p, m_scale.CenterPoint.X, m_scale.CenterPoint.Y, pt.X, pt.Y);

                // Here rect is the unadjusted client rectangle, so the hub is centred on that
                // rectangle.
                Rectangle hub = new Rectangle(rect.X + rect.Width / 2 - 5,
                                              rect.Y + rect.Height / 2 - 5,
                                              10, 10);
                using (SolidBrush b = new SolidBrush(this.ForeColor))
                    g.FillEllipse(b, hub);
            }
        }

        public void DrawMeterPointer(Graphics g, Rectangle clientRectangle)
        {
            // Limits drawing to a region 640 pixels wide down to the bottom of the meter face
            // frame, so the longer pointer cannot draw below the frame. The clip is reset and the
            // region is disposed at the end.
            Region updateRegion = new Region(new Rectangle(0, 0,
                                                            640,
                                                            m_MeterFaceYBottom // prior to stretch
                                ));
            g.Clip = updateRegion;

            float angle = CalculatePointerAngle(m_oldValue);
            float radius = m_scale.Radius *1.1f;
            Point pt = CalculatePointOnMeter(radius, m_scale.RadiansToDegrees(angle));
            Point center = m_scale.CenterPoint;
            Point pt2 = pt;

            // Recalculate the new Red pointer position that will be drawn.
            //Save the old value to know where to erase the last indicator.
            m_oldValue = m_internalValue;
            //Calculate the angle of the pointer.
            angle = CalculatePointerAngle(m_internalValue);
            // The pointer reaches 10 percent beyond the scale radius and is drawn 2.3 pixels wider
            // than the default pen. No erase pass runs here, so the caller has to redraw the face
            // before calling this to clear the old pointer.
            radius = m_scale.Radius *1.1f;
            pt = CalculatePointOnMeter(radius, m_scale.RadiansToDegrees(angle));
            center = m_scale.CenterPoint;

            // With Red pointer recalculated also recalculate the Gray pointer offset position.
            pt2 = pt;
            if (angle >= m_scale.DegreesToRadians(225) && angle <= m_scale.DegreesToRadians(45))
            {
                center.Offset(1, 1);
                pt2.Offset(1, 1);
            }
            else
            {
                center.Offset(-1, 1);
                pt2.Offset(-1, 1);
            }

            // Update the Gray pointer shadow again.
            using (Pen p = new Pen(Color.Gray))
                g.DrawLine(p, center.X, center.Y, pt2.X, pt2.Y);

            // Redraw the new Red pointer.
            using (Pen p = new Pen(m_pointerColor))
            {
                p.Width += 2.3f;
                g.DrawLine(p, m_scale.CenterPoint.X, m_scale.CenterPoint.Y, pt.X, pt.Y);
            }
            g.ResetClip();
            updateRegion.Dispose();
        }

        // Display Meter Face

        public void DrawMeterFace(Graphics g, Rectangle clientRectangle, string PM_UnitNotation, Brush UnitBrush, Color scaleColor, Color minorTickColor)
        {
            // Draws a frame over the top part of the client area, a large unit label, and then a
            // much larger scale whose centre lies far below the visible area.
            Rectangle rect = clientRectangle;

            // The frame height is three fifths of the client height minus 1. For example, a height
            // of 500 gives y = 200 and a frame 299 pixels high. The frame begins 8 pixels left of
            // the given X.
            int y = 2 * clientRectangle.Height / 5;
            int height = clientRectangle.Height - y;

            Rectangle rect0 = new Rectangle(clientRectangle.X-8, clientRectangle.Y, this.Width - clientRectangle.X, height-1);
            using (Pen p = new Pen(scaleColor))
                g.DrawRectangle(p, rect0);

            // Records the frame edges. DrawMeterPointer uses the bottom edge as its clip height.
            m_MeterFaceYBottom = rect0.Y + rect0.Height;
            m_MeterFaceXLeft = rect0.Left;
            m_MeterFaceXRight = rect0.Right;

            //Draw the meter unit notation
            Rectangle displayRect = base.ClientRectangle;
            // The unit label starts 5 pixels right of the horizontal middle, 20 + half the width -
            // 15, and its bottom is 40 pixels above the frame bottom, using its measured height in
            // a 22 point bold serif font.
            int width =20+ ((displayRect.X + displayRect.Width) / 2);
            Font Unitfont = new Font(System.Drawing.FontFamily.GenericSerif, 22, FontStyle.Bold);
            SizeF size = g.MeasureString(PM_UnitNotation, Unitfont);
            displayRect.X = width-15;
            displayRect.Y = rect0.Bottom - (int)size.Height - 40;
            g.DrawString(PM_UnitNotation, Unitfont, UnitBrush, displayRect);

            // Grows the rectangle by 450 on every side before it is squared and made even.
            // Combined with the extra 356 pixel downward offset below, only the upper arc of the
            // large scale falls inside the frame.
            rect.Inflate(450, 450);

            //Make sure the rectangle is a square.
            if (rect.Width > rect.Height)
            {
                rect.Width = rect.Height;
            }
            else if (rect.Height > rect.Width)
            {
                rect.Height = rect.Width;
            }
            //Make sure that the Height and Width are even numbers.
            if (rect.Width % 2 != 0)
            {
                rect.Width += 1;
            }
            if (rect.Height % 2 != 0)
            {
                rect.Height += 1;
            }

            // Unlike DrawMeter, this centring adds clientRectangle.Left, so a rectangle that does
            // not start at X = 0 is centred correctly.
            rect.X = clientRectangle.Left + (clientRectangle.Width - rect.Width) / 2;
            int horizOffset = (int)(clientRectangle.Width * ((float)m_horizontalOffset / 100.0F));
            int vertOffset = (int)(clientRectangle.Height * ((float)m_verticalOffset / 100.0F));

            rect.Offset(horizOffset, vertOffset + 356);

            int scaleStretch = (int)(rect.Width * ((float)m_scaleStretch / 100.0F));
            //Set the size of the meter.
            rect.Inflate(scaleStretch / 2, scaleStretch / 2);

            // The tick colors passed in are stored on the shared scale and so also apply to later
            // DrawMeter calls.
            m_scale.MinorTickColor = minorTickColor;
            m_scale.MajorTickColor = scaleColor;

            int halfWidth = rect.Width / 2;

            m_scale.Draw(g, halfWidth, rect, scaleColor);

            // Marks the current value as drawn, so that a pointer update after this face draw
            // starts from it.
            m_oldValue = m_internalValue;

            Unitfont.Dispose();
        }

        /// <summary>
        /// Writes the gate start and stop strings on two text rows at 12 and 13 fifteenths of the
        /// client height, 16 pixels left of the given X. For example, a height of 450 puts them at
        /// y = 360 and y = 390.
        /// </summary>
        public void DrawGateValues(Graphics g, Rectangle clientRectangle, string gateStartString, string gateStopString, Font numericFont, Font terminatorFont, Brush textBrush)
        {
            SizeF StopSizef = g.MeasureString(gateStopString, numericFont);

            Rectangle rect = clientRectangle;

            // Draw Display  Digit 
            int y = 12 * clientRectangle.Height / 15;
            rect.X -= 10 + 6;

            rect.Y = y;

            g.DrawString(gateStartString, numericFont, textBrush, rect);
            // Draw Display  Digit 
            y = 13 * clientRectangle.Height / 15;
            rect.Y = y;
            g.DrawString(gateStopString, numericFont, textBrush, rect);
        }

        public int SecurityLevel { get { return m_SecurityLevel; } set { m_SecurityLevel = value; } }

        /// <summary>
        /// Writes the frequency row at 14 fifteenths of the client height, such as "f = 1.50 GHz"
        /// with the two decimal format of GetDisplayValue. A positive SecurityLevel replaces it
        /// with "f = --.--".
        /// </summary>
        public void DrawPowerMeterFreqValue(Graphics g, Rectangle clientRectangle, double freqValue,
                                            string freqUnit, string radioStd, Font numericFont,
                                            Font terminatorFont, Brush textBrush)
        {
            string strFreq = string.Format("f = {0} {1}", GetDisplayValue(freqValue), freqUnit);
            string strRadioStd = string.Empty;

            if (!String.IsNullOrEmpty(radioStd))
            {
                strRadioStd = string.Format("Radio Standard = {0}", radioStd);
            }
            if (m_SecurityLevel > 0)
            {
                strFreq = "f = --.--";
            }
            SizeF StopSizef = g.MeasureString(strFreq, numericFont);

            int y = 14 * clientRectangle.Height / 15;

            Rectangle rect = clientRectangle;
            rect.X -= 10 + 6;
            rect.Y = y;

            g.DrawString(strFreq, numericFont, textBrush, rect);

            // The radio standard text shares the frequency row and ends at x = 625, measured from
            // its width. It is drawn only when a standard was supplied.
            if (!string.IsNullOrEmpty(strRadioStd))
            {
                SizeF size = g.MeasureString(strRadioStd, numericFont);
                rect.X = 625 - (int)size.Width;
                g.DrawString(strRadioStd, numericFont, textBrush, rect);
            }
        }

        /// <summary>
        /// The title starts at the horizontal middle of the rectangle, so its left edge, not its
        /// centre, sits there. The top margin is one eightieth of the height, such as 6 pixels for
        /// a height of 480.
        /// </summary>
        public void DrawPowerMeterTitle(Graphics g, Rectangle clientRectangle, string PMTitleString,Font StringFont, Brush textBrush)
        {
            int ymargin = clientRectangle.Height / 80;

            Rectangle rect = clientRectangle;

            // Draw PM Tietle
            int x = (clientRectangle.Right - clientRectangle.Left) / 2;
            rect.X = x;
            rect.Y = ymargin;

            g.DrawString(PMTitleString, StringFont, textBrush, rect);
        }

        public void DrawDisplayValue(Graphics g, string units, Rectangle rc)
        {
            // Places the readout in a three by three grid of the meter area: X at 0, 1/3 or 2/3 of
            // the width, and Y at 0, 1/3 or 2/3 of the height. Bottom centre, the default, uses
            // 3/4 of the height instead. For example, with rc = (0, 15, 200, 185), bottom centre
            // gives X = 66 and Y = 15 + 3 * 46 = 153.
            switch (m_displayValueAlign)
            {
                case DisplayAlignment.TopLeft:
                    m_displayValue.Rectangle.X = rc.Left;
                    m_displayValue.Rectangle.Y = rc.Top;

                    break;

                case DisplayAlignment.TopCenter:
                    m_displayValue.Rectangle.X = rc.Left + rc.Width / 3;
                    m_displayValue.Rectangle.Y = rc.Top;
                    break;

                case DisplayAlignment.TopRight:
                    m_displayValue.Rectangle.X = rc.Left + (2 * (rc.Width / 3));
                    m_displayValue.Rectangle.Y = rc.Top;
                    break;

                case DisplayAlignment.MiddleLeft:
                    m_displayValue.Rectangle.X = rc.Left;
                    m_displayValue.Rectangle.Y = rc.Top + rc.Height / 3;
                    break;

                case DisplayAlignment.MiddleCenter:
                    m_displayValue.Rectangle.X = rc.Left + rc.Width / 3;
                    m_displayValue.Rectangle.Y = rc.Top + rc.Height / 3;
                    break;

                case DisplayAlignment.MiddleRight:
                    m_displayValue.Rectangle.X = rc.Left + (2 * (rc.Width / 3));
                    m_displayValue.Rectangle.Y = rc.Top + rc.Height / 3;
                    break;

                case DisplayAlignment.BottomLeft:
                    m_displayValue.Rectangle.X = rc.Left;
                    m_displayValue.Rectangle.Y = rc.Top + (2 * (rc.Height / 3));
                    break;

                case DisplayAlignment.BottomRight:
                    m_displayValue.Rectangle.X = rc.Left + (2 * (rc.Width / 3));
                    m_displayValue.Rectangle.Y = rc.Top + (2 * (rc.Height / 3));
                    break;
                
                default:
                    // DisplayAlignment.BottomCenter
                    m_displayValue.Rectangle.X = rc.Left + rc.Width / 3;
                    m_displayValue.Rectangle.Y = rc.Top + (3 * (rc.Height / 4));
                    break;
            }

            // The box is one third of the area in each direction while the text is drawn.
            // Afterwards its height is reduced to the measured text height plus 2. That smaller
            // rectangle is the one OnPaint clears and the Value setter invalidates next time.
            m_displayValue.Rectangle.Width = rc.Width/3;
            m_displayValue.Rectangle.Height = rc.Height / 3;

            // Shows m_internalValue, not m_value, so it always matches the pointer. With an empty
            // units string the text ends in a trailing space.
            string val = GetDisplayValue(m_internalValue);
            val = val + " " + units;
            m_displayValue.Draw(g, m_displayValue.Rectangle, val);

            // Draw rectangle for debug indication
            Pen pDebug = new Pen(Color.LightGray);
            SizeF sz = g.MeasureString(val, m_displayValue.Font);
            m_displayValue.Rectangle.Height = (int)sz.Height + 2;
            g.DrawRectangle(pDebug, m_displayValue.Rectangle);
            pDebug.Dispose();

        }

        /// <summary>
        /// Draws an arbitrary value in one of two slots at 4/5 of the height, at one third or two
        /// thirds of the width. It does not move m_displayValue.Rectangle, so the incremental paint
        /// does not clear this text.
        /// </summary>
        public void DrawDisplayValue(Graphics g, double value, string units, bool left, Rectangle rc)
        {
            Rectangle displayRectangle = rc;

            if (left)
            {
                displayRectangle.X = rc.Left + rc.Width / 3;
            }
            else
            {
                displayRectangle.X = rc.Left + (2 * (rc.Width / 3));
            }
            displayRectangle.Y = rc.Top + (4 * (rc.Height / 5));
            displayRectangle.Width = rc.Width / 3;
            displayRectangle.Height = rc.Height / 3;

            string val = GetDisplayValue(value);
            val = val + " " + units;
            m_displayValue.Draw(g, displayRectangle, val);
        }

        #region private methods

        /// <summary>
        /// Maps the value linearly onto the scale's sweep and returns radians. The fraction is
        /// (value - min) / (max - min). For example, with a range of 0 to 100, a value of 25, a
        /// Range of 240 and a MinAngle of 150, the result is 0.25 * 240 + 150 = 210 degrees in
        /// radians. If max equals min, the double division gives infinity or NaN rather than an
        /// exception.
        /// </summary>
        protected float CalculatePointerAngle(double value)
        {
            double tempValue = (value - (double)m_scale.minValue) / (double)(m_scale.maxValue - m_scale.minValue);
            float tempRange = (float)tempValue * this.m_scale.Range;
            float angle = tempRange + this.m_scale.MinAngle;

            return m_scale.DegreesToRadians(angle);
        }

        /// <summary>
        /// Takes degrees, folds one turn above 360 back into 0 to 360, and returns the point at
        /// that angle and radius from the scale centre. Y grows downward on screen, so 90 degrees
        /// points straight down: a radius of 80 gives (cx, cy + 80). The products are cast to int,
        /// which truncates toward zero.
        /// </summary>
        protected Point CalculatePointOnMeter(float radius, float angle)
        {
            Point tempPoint = Point.Empty;

            float tempAngle = angle;

            if (angle > 360)
            {
                tempAngle = angle - 360;
            }

            float radianAngle = m_scale.DegreesToRadians(tempAngle);

            float cos = (float)Math.Cos(radianAngle);
            float sin = (float)Math.Sin(radianAngle);

            Point center = m_scale.CenterPoint;
            tempPoint.X = center.X + (int)(radius * cos);
            tempPoint.Y = m_scale.CenterPoint.Y + (int)(radius * sin);

            return ( tempPoint );
        }
        #endregion

        public int IntegratedBWValuePrecision { get; set; }
    }
}
