/*
 * Holds the value range, tick counts, clock-face start and stop positions and label list of a
 * circular gauge scale, and draws it as dots and text around a dial. A position maps to degrees as
 * 30 * position - 90, so 3 o'clock is 0 and angles grow clockwise on screen; the scale sweeps
 * m_range degrees from m_minAngle. Setters that change the range, the major tick count or the
 * precision call UpdateLabels, which rebuilds one label per internal major tick. The drawing
 * methods then walk the same number of evenly spaced angles and place each point with
 * CalculatePointOnScale. Draw picks a large, medium or small tick style from the radius.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Dratalin.HMI
{
    /// <summary>
    /// CircularScale class definition.
    /// </summary>
    public class CircularScale 
    {
        #region Member class variables
        /// <summary>
        /// Internal count that includes both end ticks: the public MajorTickCount plus 2. The scale
        /// has m_majorTickCount - 1 gaps.
        /// </summary>
        protected int m_majorTickCount;
        /// <summary>
        /// Number of minor ticks in each gap between two major ticks.
        /// </summary>
        protected int m_minorTickCount;
        /// <summary>
        /// Clock positions, kept within 1..12 by the property setters, from which m_minAngle and
        /// m_maxAngle are derived.
        /// </summary>
        protected int m_startPosition;
        protected int m_stopPosition;
        protected decimal m_minValue;
        protected decimal m_maxValue;
        /// <summary>
        /// Degrees with 0 at 3 o'clock, growing clockwise; m_range is the clockwise sweep from
        /// m_minAngle to m_maxAngle.
        /// </summary>
        protected float m_minAngle;
        protected float m_maxAngle;
        protected float m_range;
        protected Color m_tickLabelColor;
        protected Font m_font;
        protected int m_labelPrecision;
        /// <summary>
        /// TickLabel entries running from MinValue to MaxValue, rebuilt by UpdateLabels.
        /// </summary>
        protected ArrayList m_defaultLabels;
        protected ArrayList m_customLabels;
        protected LabelFormat m_labelFormat;
		/// <summary>
		/// When set, the MinValue and MaxValue setters refuse values that would leave the range
		/// empty.
		/// </summary>
		protected bool m_bDesignMode;
	
		#endregion

		#region Constructors
		/// <summary>
		/// Defaults: range 0..10, 11 internal major ticks (9 public) and no minor ticks, so the
		/// labels read 0 to 10 in steps of 1.
		/// </summary>
		public CircularScale() 
		{
            m_bDesignMode = false;
 
            m_minValue = (decimal)0.0;
            m_maxValue = (decimal)10.0;

            m_startPosition = (int)Position.SevenOClock;
            m_stopPosition = (int)Position.FiveOClock;

            // Example: positions 7 and 5 give 120 and 60 degrees. The range is then 360 - 60 =
            // 300, the clockwise sweep from lower left, over the top, to lower right.
            m_minAngle = 30.0f * m_startPosition - 90.0f;
            m_maxAngle = 30.0f * m_stopPosition - 90.0f;

            m_range = 360.0f - System.Math.Abs(m_minAngle - m_maxAngle);

            m_majorTickCount = 11;
            m_minorTickCount = 0;
            m_labelPrecision = 0;
            m_tickLabelColor = Color.Black;

            m_font = new Font("Arial", 8.0f, FontStyle.Regular);

            m_defaultLabels = new ArrayList(m_majorTickCount);
            m_customLabels = new ArrayList(m_majorTickCount);
            m_labelFormat = LabelFormat.Default;
            
            this.UpdateLabels();
		}

		/// <summary>
		/// Takes the public major tick count and adds the two end ticks; the positions default as
		/// in the parameterless constructor.
		/// </summary>
		public CircularScale(decimal minValue, decimal maxValue, int majorTickCount, int minorTickCount,
			Font labelFont, int precision) 
		{
            m_bDesignMode = false;

            m_minValue = minValue;
            m_maxValue = maxValue;

            // Constraints
            m_majorTickCount = majorTickCount + 2;     // This is really the number of label displayed plus the beginning and
                                                       // and ending label. But there are only m_majorTickCount-1 line segments drawn.
            m_minorTickCount = minorTickCount;
            
            m_startPosition = (int)Position.SevenOClock;
            m_stopPosition = (int)Position.FiveOClock;

            m_minAngle = 30.0f * m_startPosition - 90.0f;
            m_maxAngle = 30.0f * m_stopPosition - 90.0f;

            m_range = 360.0f - System.Math.Abs(m_minAngle - m_maxAngle);

            m_font = labelFont;
            m_labelPrecision = precision;
            m_tickLabelColor = Color.Black;

            m_defaultLabels = new ArrayList(m_majorTickCount);
            m_customLabels = new ArrayList(m_majorTickCount);
            m_labelFormat = LabelFormat.Default;

            this.UpdateLabels();
        }

		
        /// <summary>
        /// Same as the constructor above but with no minor ticks.
        /// </summary>
        public CircularScale(decimal minValue, decimal maxValue, int tickCount, Font labelFont, int precision) 
		{
            m_bDesignMode = false;

            m_minValue = minValue;
            m_maxValue = maxValue;

            // Constraints
            m_majorTickCount = tickCount + 2;     // This is really the number of label displayed plus the beginning and
                                           // and ending label. But there are only m_majorTickCount-1 line segments drawn.
            m_minorTickCount = 0;
            m_startPosition = (int)Position.SevenOClock;
            m_stopPosition = (int)Position.FiveOClock;

            m_minAngle = 30.0f * m_startPosition - 90.0f;
            m_maxAngle = 30.0f * m_stopPosition - 90.0f;

            m_range = 360.0f - System.Math.Abs(m_minAngle - m_maxAngle);

            m_font = labelFont;
            m_labelPrecision = precision;
            m_tickLabelColor = Color.Black;

            m_defaultLabels = new ArrayList(m_majorTickCount);
            m_customLabels = new ArrayList(m_majorTickCount);
            m_labelFormat = LabelFormat.Default;

            this.UpdateLabels();
        }

        /// <summary>
        /// Also takes a label format and leaves m_bDesignMode at its default of false. With any
        /// format other than Default, UpdateLabels skips the rebuild, so the new label list stays
        /// empty.
        /// </summary>
        public CircularScale(decimal minValue, decimal maxValue, int majorTickCount, int minorTickCount,
            Font labelFont, int precision, LabelFormat labelFormat) 
        {
            m_minValue = minValue;
            m_maxValue = maxValue;

            // Constraints
            m_majorTickCount = majorTickCount + 2;     // This is really the number of label displayed plus the beginning and
                                                       // and ending label. But there are only m_majorTickCount-1 line segments drawn.
            m_minorTickCount = minorTickCount;

            m_startPosition = (int)Position.SevenOClock;
            m_stopPosition = (int)Position.FiveOClock;

            m_minAngle = 30.0f * m_startPosition - 90.0f;
            m_maxAngle = 30.0f * m_stopPosition - 90.0f;

            m_range = 360.0f - System.Math.Abs(m_minAngle - m_maxAngle);

            m_font = labelFont;
            m_labelPrecision = precision;
            m_tickLabelColor = Color.Black;

            m_defaultLabels = new ArrayList(m_majorTickCount);
            m_customLabels = new ArrayList(m_majorTickCount);
            m_labelFormat = labelFormat;

            this.UpdateLabels();
        }
        #endregion

        #region Properties
        /// <summary>
        /// In design mode, a value not below MaxValue is refused with a message box and the old
        /// value is kept; otherwise any value is stored. UpdateLabels runs either way but does
        /// nothing while MaxValue is not above MinValue, so the labels keep their old text in that
        /// case.
        /// </summary>
        public decimal MinValue {
			get { return m_minValue; }
			set {
                if (m_bDesignMode)
                {
                    // Only allow valid values to enter through the UI
                    if (value < m_maxValue)
                    {
                        m_minValue = value;
                    }
                    else
                    {
                        MessageBox.Show("MinValue must be less than MaxValue", "Invalid Value");
                    }
                }
                else
                {
                    m_minValue = value;
                }

                UpdateLabels();
			}
		}

		/// <summary>
		/// Mirror of MinValue: in design mode, a value not above MinValue is refused.
		/// </summary>
		public decimal MaxValue { 
			get { return m_maxValue; }
			set {
                if (m_bDesignMode)
                {
                    // Only allow valid values to enter through the UI
                    if (value > m_minValue)
                    {
                        m_maxValue = value;
                    }
                    else
                    {
                        MessageBox.Show("MaxValue must be greater than MinValue", "Invalid Value");
                    }
                }
                else
                {
                    m_maxValue = value;
                }

                UpdateLabels();
            }
		}

		/// <summary>
		/// The public count excludes the two end ticks. Example: setting 9 stores 11, giving 10
		/// gaps; a negative value stores 2, which leaves only the end ticks.
		/// </summary>
		public int MajorTickCount {
			get { return m_majorTickCount - 2 ; }
			set {
                if (value < 0)
                    m_majorTickCount = 2;
                else
				    m_majorTickCount = value + 2;

                UpdateLabels();
			}
		}

        /// <summary>
        /// Negatives clamp to 0. The labels do not depend on minor ticks, so they are not rebuilt.
        /// </summary>
        public virtual int MinorTickCount { 
			get { return m_minorTickCount; }
			set { 
                if (value < 0)
                {
                    m_minorTickCount = 0;
                    return;
                }
                
                m_minorTickCount = value;
            }
		}

        /// <summary>
        /// Values outside 1..12 become 12. The angle is wrapped into 0..360, so position 1 gives
        /// -60 and then 300. The range is max - min when the stop angle is larger, otherwise the
        /// clockwise sweep through 0; equal angles give 360, a full turn.
        /// </summary>
        internal Position StartPosition {
            get { return (Position)m_startPosition; }
            set {
	            m_startPosition = (int) value;

                if (m_startPosition > 12 || m_startPosition <= 0)
                {
                    m_startPosition = 12;
                }
	            
                m_minAngle = 30.0f * m_startPosition - 90.0f;
                if(m_minAngle < 0.0f)
                {
                    m_minAngle += 360.0f;
                }

                if(m_maxAngle > m_minAngle)
                {
                    m_range = m_maxAngle - m_minAngle; 
                }
                else
                {
                    m_range = 360.0f - System.Math.Abs(m_minAngle - m_maxAngle);
                }
            }
		}
		
        /// <summary>
        /// Applies the same clamping, wrapping and range rule as StartPosition, to the stop angle.
        /// </summary>
        internal Position StopPosition { 
			get { return (Position)m_stopPosition; }
			set { 
	            m_stopPosition = (int) value;

                if (m_stopPosition > 12 || m_stopPosition <= 0)
                {
                    m_stopPosition = 12;
                }

                m_maxAngle = 30.0f * m_stopPosition - 90.0f;
                if(m_maxAngle < 0.0f)
                {
                    m_maxAngle += 360.0f;
                }

                if(m_maxAngle > m_minAngle)
                {
                    m_range = m_maxAngle - m_minAngle; 
                }
                else
                {
                    m_range = 360.0f - System.Math.Abs(m_minAngle - m_maxAngle);
                }
            }
		}

		public Font LabelFont { 
			get { return m_font;} 
			set { m_font = value; }
		}

		/// <summary>
		/// Number of decimals shown in each label; changing it rebuilds the labels.
		/// </summary>
		public int LabelPrecision { 
			get { return m_labelPrecision;} 
			set { 
                m_labelPrecision = value;
                UpdateLabels();
            }
		}

		/// <summary>
		/// Setting an angle directly does not recompute m_range, unlike the StartPosition and
		/// StopPosition setters.
		/// </summary>
		internal float MinAngle {
			get {return m_minAngle; }
			set {m_minAngle = value; }
		}

		internal float MaxAngle {
			get { return m_maxAngle; }
			set { m_maxAngle = value; }
		}

		internal float Range {
			get{return m_range; }
		}

		/// <summary>
		/// These internal setters skip the design-mode check and always rebuild the labels.
		/// </summary>
		internal decimal minValue {
            set { m_minValue = value; UpdateLabels();}
            get { return m_minValue; }
        }

        internal decimal maxValue {
            set { m_maxValue = value; UpdateLabels();}
            get { return m_maxValue; }
        }

		internal bool DesignMode {
			get { return m_bDesignMode; }
			set { m_bDesignMode = value; }
		}
        #endregion

        #region Methods

		// Called externally by Gauge Control to draws the scale minor tick marks, major tick marks and labels.
		public virtual bool Draw(Graphics g, 
								 int radius,
								 Rectangle rc,
                                 Color color)
		{
			// The centre is the middle of rc. The tick style follows the radius: above 25, large
			// dots with labels; 21 to 25, medium dots with labels; 20 or less, small dots only,
			// returning false to report that no labels were drawn.
			Point centerPoint = Point.Empty;

			centerPoint.X = rc.X + (rc.Width / 2);
			centerPoint.Y = rc.Y + (rc.Height / 2);
			
			// Darkens each channel by 100, floored at 0, so (200, 120, 50) becomes (100, 20, 0);
			// FromArgb with three values gives an opaque colour.
			Color shadowColor = Color.FromArgb(System.Math.Max(color.R - 100, 0), 
													System.Math.Max(color.G - 100, 0),
													System.Math.Max(color.B - 100, 0));

			if(radius > 25)
			{
                if (m_minorTickCount > 0)
				    this.DrawMinorTicks(g, radius, rc, centerPoint, shadowColor);

				this.DrawMajorTicks(g, radius, rc, centerPoint, shadowColor);

				this.DrawLabels(g, radius, centerPoint, rc);
                
				return true;
			}
			else if (radius > 20)
			{
                if (m_minorTickCount > 0)
                    this.DrawMinorTicks(g, radius, rc, centerPoint, shadowColor);
				this.DrawMediumMajorTicks(g, radius, rc, centerPoint, shadowColor);

				this.DrawLabels(g, radius, centerPoint, rc);	
				return true;
			}
			else
			{
				this.DrawSmallMajorTicks(g, radius, rc, centerPoint, shadowColor);
				return false;
			}
		}

		public virtual void DrawValue(Graphics g, 
			int radius,
			Rectangle rc,
            Color color)
		{
            // Make the radius larger so we draw outside the face
            radius = radius + Math.Max((int)(0.65 * radius), 10);

            // We alway want an odd radius
            if (radius % 2 == 0) radius++;

            Point center = new Point();
            center.X = rc.X + (rc.Width / 2);
            center.Y = rc.Y + (rc.Height / 2);
            Rectangle dimen = Rectangle.Empty;
		}

        /// <summary>
        /// Draws each major tick as a dot on a ring just outside radius: the ring is at radius +
        /// max(0.3r, 4) and the dot size is max(0.13r, 6). Example: r = 40 gives ring 52 and size 6
        /// because 5.2 is below the floor; r = 100 gives ring 130 and size 13.
        /// </summary>
        protected virtual void DrawMajorTicks(Graphics g, 
                                              int radius, 
                                              Rectangle rc, 
                                              Point centerPoint,
                                              Color color)
		{
			float tickRadius = radius + (float)System.Math.Max(0.30 * radius, 4.0);
			Rectangle ellipseRect = Rectangle.Empty;
			float angleStep = m_range / ((float)m_majorTickCount - 1.0f);
			float currentAngle = m_minAngle;
			Point ptTemp;
			
			float tickSize = (float)System.Math.Max(0.13 * radius, 6.0);

			SolidBrush fillBrush = new SolidBrush(Color.White); 
			SolidBrush majorTickBrush = new SolidBrush(color);
			
			for (int i = 0; i < m_majorTickCount; i++)
			{
				ptTemp = CalculatePointOnScale(tickRadius,
												currentAngle, 
												centerPoint);
				ellipseRect.X = (int)(ptTemp.X - tickSize / 2.0f);
				ellipseRect.Y = (int)(ptTemp.Y - tickSize / 2.0f);
				ellipseRect.Width = (int)tickSize;
				ellipseRect.Height = (int)tickSize;

				// Dots on the right half of the dial, above 270 or below 90 degrees, move one
				// pixel right.
				if(currentAngle > (270.0f) || currentAngle < (90.0f))
				{
					ellipseRect.Offset(1, 0);
				}

                // The coloured dot is drawn over a white one after shrinking by 1 with the same
                // top-left corner, which leaves a one-pixel white rim on its right and bottom.
                if (tickSize > 2)
                {
				    // Draw the fill ellipse
				    g.FillEllipse(fillBrush, ellipseRect);

				    // Make the fill ellipse a little smaller
				    ellipseRect.Width -= 1;
				    ellipseRect.Height -= 1;
                }

				// Draw the major tickSize ellipse
				g.FillEllipse(majorTickBrush, ellipseRect);
				
				// Increment the angle
				currentAngle += angleStep;
			}

			fillBrush.Dispose();
			majorTickBrush.Dispose();
		}

		/// <summary>
		/// Medium style, used by Draw for radius 21 to 25: fixed 5-pixel dots on a ring at radius +
		/// max(0.3r, 5), with the same white rim and right-half shift as DrawMajorTicks.
		/// </summary>
		protected virtual void DrawMediumMajorTicks(Graphics g, 
													int radius, 
													Rectangle rc, 
													Point centerPoint,
                                                    Color color)
		{
			float tickRadius = radius + (float)System.Math.Max(0.30 * radius, 5.0);
			Rectangle ellipseRect = Rectangle.Empty;
			float angleStep = m_range / ((float)m_majorTickCount - 1.0f);
			float currentAngle = m_minAngle;
			Point ptTemp;
			float tickSize = 5.0f;

			SolidBrush fillBrush = new SolidBrush(Color.White); 
			SolidBrush majorTickBrush = new SolidBrush(color);
			
			for (int i = 0; i < m_majorTickCount; i++)
			{
				ptTemp = CalculatePointOnScale(tickRadius,
											   currentAngle, 
											   centerPoint);
				ellipseRect.X = (int)(ptTemp.X - tickSize / 2.0f);
				ellipseRect.Y = (int)(ptTemp.Y - tickSize / 2.0f);
				ellipseRect.Width = (int)tickSize;
				ellipseRect.Height = (int)tickSize;

				if(currentAngle > (270.0f) || currentAngle < (90.0f))
				{
					ellipseRect.Offset(1, 0);
				}

				// Draw the fill ellipse
				g.FillEllipse(fillBrush, ellipseRect);

				// Make the fill ellipse a little smaller
				ellipseRect.Width -= 1;
				ellipseRect.Height -= 1;

				// Draw the major tickSize ellipse
				g.FillEllipse(majorTickBrush, ellipseRect);
				
				// Increment the angle
				currentAngle += angleStep;
			}

			fillBrush.Dispose();
			majorTickBrush.Dispose();
		}

		/// <summary>
		/// Small style: fixed 4-pixel dots on a ring at radius + max(0.4r, 7), farther out relative
		/// to the radius than the other styles.
		/// </summary>
		protected virtual void DrawSmallMajorTicks(Graphics g, 
												   int radius, 
												   Rectangle rc, 
												   Point centerPoint,
												   Color color)
		{
			float tickRadius = radius + (float)System.Math.Max(0.4 * radius, 7.0);
			Rectangle ellipseRect = Rectangle.Empty;
			float angleStep = m_range / ((float)m_majorTickCount - 1.0f);
			float currentAngle = m_minAngle;
			Point ptTemp = Point.Empty;
			float tickSize = 4.0f;

			SolidBrush fillBrush = new SolidBrush(Color.White); 
			SolidBrush majorTickBrush = new SolidBrush(color);

			for (int i = 0; i < m_majorTickCount; i++)
			{
				ptTemp = CalculatePointOnScale(tickRadius,
												currentAngle, 
												centerPoint);
				ellipseRect.X = ptTemp.X - (int)tickSize/2;
				ellipseRect.Y = ptTemp.Y - (int)tickSize/2;
				ellipseRect.Width = (int)tickSize;
				ellipseRect.Height = (int)tickSize;

				// Draw the fill ellipse
				g.FillEllipse(fillBrush, ellipseRect);

				// Make the fill ellipse a little smaller
				ellipseRect.Width -= 1;
				ellipseRect.Height -= 1;

                // Here the shift comes after the white fill, so only the coloured dot moves right
                // and the white rim shows on its left and bottom.
                if (currentAngle > (270.0f) || currentAngle < (90.0f))
				{
					ellipseRect.Offset(1, 0);
				}

				// Draw the major tickSize ellipse
				g.FillEllipse(majorTickBrush, ellipseRect);
				
				// Increment the angle
				currentAngle += angleStep;
			}
			fillBrush.Dispose();
			majorTickBrush.Dispose();
		}

        /// <summary>
        /// Draws 2-pixel dots on the same ring as the large major dots, before the majors, so the
        /// dots at major positions end up covered. tickCount splits each of the m_majorTickCount -
        /// 1 gaps into m_minorTickCount + 1 steps: 11 majors with 3 minors give 4 * 10 + 1 = 41
        /// dots.
        /// </summary>
        protected virtual void DrawMinorTicks(Graphics g, 
            int radius, 
            Rectangle rc, 
            Point centerPoint,
            Color color)
        {
            float tickRadius = (float)radius + (float)System.Math.Max(0.3 * radius, 4.0);
            int tickCount = ((m_minorTickCount + 1) * (m_majorTickCount - 1)) + 1;
            Rectangle ellipseRect = Rectangle.Empty;
            float angleStep = m_range/((float)tickCount - 1.0f);
            float currentAngle = m_minAngle;
            Point ptTemp;
            float tickSize = 2.0f;
            SolidBrush brush = new SolidBrush(color);

            // Draw the minor ticks
            for(int i = 0; i < tickCount; i++)
            {
                ptTemp = CalculatePointOnScale(tickRadius,
                    currentAngle, 
                    centerPoint);
                ellipseRect.X = ptTemp.X - (int)tickSize/2;
                ellipseRect.Y = ptTemp.Y - (int)tickSize/2;
                ellipseRect.Width = (int)tickSize;
                ellipseRect.Height = (int)tickSize;

                // Draw the minor tick ellipse
                g.FillEllipse(brush, ellipseRect);

                // Increment the angle
                currentAngle += angleStep;
            }

            brush.Dispose();
        }

        protected virtual void DrawMinorTicks(Graphics g, 
			int radius, 
			Rectangle rc) { }

		// This function draws the labels on all scales except the small scales
		protected virtual void DrawLabels(Graphics g, 
			int radius, 
			Point centerPoint,
			Rectangle rc)
		{
            // Do nothing if there are no labels
            if (m_defaultLabels.Count <= 0) return;

			// Label centres sit on a ring at radius + max(0.7r, 10), for example 68 when r = 40.
			// Every box takes the widest label's size plus 10% width, so each text is centred in a
			// box of the same size.
			float tickRadius = (float)radius + (float) System.Math.Max(0.70 * radius, 10.0);
			Rectangle labelRect = Rectangle.Empty;
			float angleStep = m_range / ((float)m_majorTickCount - 1.0f);
			float currentAngle = m_minAngle;
			Point ptTemp;
            SizeF dimensions = this.GetMaxLabelSizeF(g);

			dimensions.Width *= 1.1f;
			SolidBrush labelBrush = new SolidBrush(m_tickLabelColor);

			for (int i = 0; i < m_majorTickCount; i++)
			{
				ptTemp = CalculatePointOnScale(tickRadius,
												currentAngle,
												centerPoint);
                // Labels are read by tick number, so m_defaultLabels must hold at least
                // m_majorTickCount entries, as UpdateLabels builds it.
                TickLabel value = (TickLabel)m_defaultLabels[i];
                string label = value.Label;
		
				labelRect.X = (int)(ptTemp.X - dimensions.Width / 2.0f);
				labelRect.Y = (int)(ptTemp.Y - dimensions.Height / 2.0f);
				labelRect.Width = (int)dimensions.Width;
				labelRect.Height = (int)dimensions.Height;
				GraphicsHelper.DrawStringCenter(g, labelBrush, labelRect, label, m_font);

				currentAngle += angleStep;
			}

			labelBrush.Dispose();
		}

        /// <summary>
        /// Converts a polar position in degrees to pixels: 0 points right and, because screen y
        /// grows downward, 90 points down. Coordinates are truncated by the int cast. Example:
        /// centre (100, 100), radius 50 and angle 120 give (75, 143).
        /// </summary>
        protected Point CalculatePointOnScale(float radius, double angle, Point centerPoint)
        {
            // Correct for angles beyond a full turn
            Point point = Point.Empty;
            double tempAngle = angle;

            if(tempAngle > 360.0f)
                tempAngle -= 360.0f;

            double angleInRadians = tempAngle * (Math.PI / 180.0);
            double cosAngle = System.Math.Cos(angleInRadians);
            double sinAngle = System.Math.Sin(angleInRadians);
            point.X = (int)(centerPoint.X + (radius * cosAngle));
            point.Y = (int)(centerPoint.Y + (radius * sinAngle));

            return point;
        }

        /// <summary>
        /// Rebuilds m_defaultLabels only when the format is Default and MaxValue is above MinValue;
        /// otherwise the list is left as it was. A rebuilt list has m_majorTickCount entries: the
        /// exact MinValue, evenly spaced values in between, then the exact MaxValue.
        /// </summary>
        protected void UpdateLabels()
        {
            // Do nothing if the range is zero or negative or if the label format is not normal
	        if (m_labelFormat == LabelFormat.Default && m_maxValue > m_minValue)
	        {
                string stLabel;
                // Builds a composite format such as "{0:f2}" for precision 2; numbers are
                // formatted with the current culture.
                string stFormat = string.Format("0:f{0}", m_labelPrecision);
                string stX = "{" + stFormat + "}";

                m_defaultLabels.Clear();

                stLabel = string.Format(stX, m_minValue);
                m_defaultLabels.Add(new TickLabel((double)m_minValue, stLabel));

                for (int i = 1; i <= m_majorTickCount-2; i++)
                {
                    // The step is computed in decimal and then converted to double. Example: 0..10
                    // with 11 internal ticks gives a step of 1, so the labels are 0, 1, ..., 10,
                    // or 0.0 to 10.0 with precision 1.
                    double value = (double)(i * ((m_maxValue - m_minValue) / (m_majorTickCount - 1)));
                    value += (double)m_minValue;
                    stLabel = string.Format(stX, value);
                    m_defaultLabels.Add(new TickLabel(value, stLabel ));
                }

                stLabel = string.Format(stX, m_maxValue);
                m_defaultLabels.Add(new TickLabel((double)m_maxValue, stLabel));
	        }
        }

        /// <summary>
        /// Widest label width in pixels for m_font, plus a 10% margin; 0 when there are no labels.
        /// </summary>
        internal float GetMaxLabelSize(Graphics g)
        {
            float max = 0.0f;
            float temp = 0.0f;
            string stl = string.Empty;

            // Find the maximum width of the labels.
            foreach (TickLabel value in m_defaultLabels)
            {
                stl = value.Label;
                temp = GraphicsHelper.GetLabelSize(g, stl, m_font).Width;

                if (temp > max)
                    max = temp;
            }

            // Include a 10% safety margin.
            max *= 1.1f;

            return max;
        }

        /// <summary>
        /// Full size of the widest label, without a margin; on a tie the first label wins, and
        /// SizeF.Empty is returned when there are no labels. DrawLabels uses its height for every
        /// label box.
        /// </summary>
        internal SizeF GetMaxLabelSizeF(Graphics g)
        {
            float max = 0.0f;
            float temp = 0.0f;
            SizeF dimensions;
            SizeF maxDimensions = SizeF.Empty;
            string stl = string.Empty;

            // Find the maximum width of the labels.
            foreach (TickLabel value in m_defaultLabels)
            {
                stl = value.Label;
                dimensions = GraphicsHelper.GetLabelSize(g, stl, m_font);
                temp = dimensions.Width;

                if (temp > max)
                {
                    max = temp;
                    maxDimensions = dimensions;
                }

            }

            return maxDimensions;
        }

        /// <summary>
        /// Names of the properties this scale exposes; AlarmedCircularScale overrides it with a
        /// longer list.
        /// </summary>
        internal virtual string[] GetNames()
        {
            string[] names = { "MinValue", "MaxValue", "MajorTickCount", "MinorTickCount",
                                   "LabelPrecision", "LabelFont"};

            return names;
        }

		/// <summary>
		/// Negative results get 360 added, so -π/2 gives 270.
		/// </summary>
		internal float RadiansToDegrees(float rads)
		{
			float angle = rads * (180.0f / (float)Math.PI);
			if(angle < 0)
			{
				angle += 360.0f;
			}
			return angle;
		}

		/// <summary>
		/// Results above π have 2π taken off, so 270 degrees gives about -1.571.
		/// </summary>
		internal float DegreesToRadians(float degrees)
		{
			float rads = degrees * ((float)Math.PI / 180.0f);
			if(rads > Math.PI)
			{
				rads -= 2 * (float)Math.PI;
			}
			return rads;
		}
    }
    #endregion
}
