/*
 * Draws a circular scale with coloured low and high alarm bands, line-segment ticks and labels,
 * reusing the base class's angle range, label list and point-on-circle math. Draw is the entry
 * point. It measures the widest label and shrinks the given rectangle to fit labels and ticks. It
 * then stores the centre and radius it used, which CenterPoint and Radius expose, and paints the
 * alarm bands first so the ticks and labels land on top. Angles are in degrees from the positive x
 * axis, growing clockwise on screen, and span m_range from m_minAngle. FillArc builds each band as
 * one closed polygon and is static, so it can be used without an instance.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing.Design;

namespace Dratalin.HMI
{
    /// <summary>
    /// AlarmedCircularScale class definition. Inherits from CircularScale
    /// </summary>
    public class AlarmedCircularScale : CircularScale
    {
        #region Member class variables
        /// <summary>
        /// Alarm settings. A band is drawn only when its flag is set and its value lies strictly
        /// inside the scale: the low value must be above MinValue and the high value below
        /// MaxValue.
        /// </summary>
        private bool m_bLowAlarmEnable;
        private bool m_bHighAlarmEnable;
        private double m_lowAlarmValue;
        private double m_highAlarmValue;
        private Color m_lowAlarmColor;
        private Color m_highAlarmColor;
        /// <summary>
        /// Pen colours for the line ticks; the major colour also colours the labels.
        /// </summary>
        private Color m_majorTickColor;
        private Color m_minorTickColor;
        /// <summary>
        /// Filled in by each Draw call and left at Point.Empty and 0 until the first draw.
        /// </summary>
        private Point m_centerPoint;
        private int m_radius;
        #endregion

        #region Constructors
        /// <summary>
        /// base() first sets the range 0..10, the positions, 11 internal major ticks and the
        /// default labels. This constructor then sets only colours, the centre and the alarm
        /// settings. The default thresholds 2.5 and 7.5 fall at a quarter and three quarters of
        /// that default range.
        /// </summary>
        public AlarmedCircularScale() 
            : base()
        {
            // default to black regardless of action of base class
            m_minorTickColor = Color.Black;
            m_majorTickColor = Color.Black;
            m_lowAlarmColor = Color.Blue;
            m_highAlarmColor = Color.Red;

            m_centerPoint = Point.Empty;

            m_bLowAlarmEnable = false;
            m_bHighAlarmEnable = false;

            m_lowAlarmValue = 2.5;
            m_highAlarmValue = 7.5;
        }
			
	    /// <summary>
	    /// The parameterless base constructor runs first; this body then overwrites its fields and
	    /// rebuilds both label lists. Unlike the base StartPosition and StopPosition setters, it
	    /// does not clamp positions to 1..12 or wrap angles into 0..360.
	    /// </summary>
	    public AlarmedCircularScale(decimal minValue,
		    decimal maxValue,
		    int majorTickCount, 
		    int minorTickCount, 
		    Font labelFont,
		    int precision,
		    int startPosition, 
		    int stopPosition,
		    Color majorTickColor,
		    Color minorTickColor,
		    bool   lowAlarmEnable,
		    bool   highAlarmEnable,
		    double lowAlarmValue,
		    double highAlarmValue,
		    Color lowAlarmColor,
		    Color highAlarmColor)
			{
			
			m_minValue = minValue;
			m_maxValue = maxValue;

			// Constraints
			m_majorTickCount = majorTickCount + 2;	
			// This is really the number of label displayed plus the beginning and
			// and ending label. But there are only m_majorTickCount-1 line segments drawn.
			m_minorTickCount = minorTickCount;
			m_startPosition = startPosition;
			m_stopPosition = stopPosition;

			m_majorTickColor = majorTickColor;
			m_minorTickColor = minorTickColor;

			m_bLowAlarmEnable = lowAlarmEnable;
			m_bHighAlarmEnable = highAlarmEnable;
			m_lowAlarmValue = lowAlarmValue;
			m_highAlarmValue = highAlarmValue;
			m_lowAlarmColor = lowAlarmColor;
			m_highAlarmColor = highAlarmColor;
			
			// Example: start 7 and stop 5 give m_minAngle 120 and m_maxAngle 60, so m_range is 360
			// - 60 = 300 degrees.
			m_minAngle = 30.0f * m_startPosition - 90.0f;
			m_maxAngle = 30.0f * m_stopPosition - 90.0f;
			m_range = 360 - Math.Abs(m_minAngle - m_maxAngle);

			m_font = labelFont;
			m_labelPrecision = precision;

            // Replaces the lists the base constructor built, so UpdateLabels fills them for this
            // range and tick count.
            m_defaultLabels = new ArrayList(m_majorTickCount);
            m_customLabels = new ArrayList(m_majorTickCount);
            m_labelFormat = LabelFormat.Default;
            this.UpdateLabels();
        }
    
        #endregion

        #region Properties
        /// <summary>
        /// Stores the value as given; unlike the base setter, it does not clamp negatives to zero.
        /// </summary>
        public override int MinorTickCount { 
            get { return m_minorTickCount; }
            set { m_minorTickCount = value; }
        }

        public bool LowAlarmEnable {
            get{ return m_bLowAlarmEnable;}
            set{ m_bLowAlarmEnable = value; }
        }

        public bool HighAlarmEnable {
            get { return m_bHighAlarmEnable; }
            set { m_bHighAlarmEnable = value; }
        }

        public double LowAlarmValue {
            get { return m_lowAlarmValue; }
            set { m_lowAlarmValue = value; }
        }

        public double HighAlarmValue {
            get { return m_highAlarmValue; }
            set { m_highAlarmValue = value; }
        }

        public Color LowAlarmColor {
            get { return m_lowAlarmColor; }
            set { m_lowAlarmColor = value; }
        }

        public Color HighAlarmColor {
            get { return m_highAlarmColor; }
            set { m_highAlarmColor = value; }
        }

        public Color MinorTickColor {
            get { return m_minorTickColor; }
            set { m_minorTickColor = value; }
        }

        public Color MajorTickColor {
            get { return m_majorTickColor; }
            set { m_majorTickColor = value; }
        }

        /// <summary>
        /// Meaningful only after Draw has run, and reflects the rectangle from the last draw.
        /// </summary>
        internal Point CenterPoint {
            get { return m_centerPoint; }
        }

        internal int Radius {
            get { return m_radius; }
        }
        #endregion

        #region Methods
		
        // Called externally by Gauge Control to draws the scale minor tick marks, major tick marks and labels.
        public override bool Draw(Graphics g, 
            int radius,
            Rectangle rc,
            Color color)
        {
            // Half the widest label width, which already includes the 10% margin added by
            // GetMaxLabelSize.
            int labelSize = (int)(GetMaxLabelSize(g)/2);

            // Make the rectangle a little small to keep the labels from going over the edge
            Rectangle drawRect = rc;
            drawRect.Inflate(-labelSize, -labelSize);

            // Further reduce the rectangle and radius
            int tickLength = (int)(0.1 * rc.Width);
            // tickLength is 10% of the original width, and the rectangle shrinks by a further
            // quarter of it. Example: rc 200 wide with labels 20 wide gives labelSize 10,
            // tickLength 20, drawRect 170 wide, halfHeight 85 and m_radius 63.
            drawRect.Inflate(-tickLength/4, -tickLength/4);
            // Taken from the width, so a non-square rectangle is sized by its width alone.
            int halfHeight = drawRect.Width / 2;
            m_radius = (int)(0.75 * halfHeight);
            m_centerPoint.X = drawRect.X + (drawRect.Width/2);
            m_centerPoint.Y = drawRect.Y + (drawRect.Height/2);

            // The outer edge is the tick base radius plus a quarter tick length, and the band is a
            // quarter tick thick. The band therefore covers the same ring as the minor ticks:
            // 63.75 to 68.75 in the example above.
            DrawAlarms(g, (0.75 * halfHeight) + tickLength/4, 
                drawRect, m_centerPoint, tickLength/4);

            if (m_minorTickCount > 0)
                DrawMinorTicks(g, halfHeight, drawRect, m_centerPoint, tickLength/4);
            // Major ticks get half a tick length, twice the minor length, and start at the same
            // inner radius.
            DrawMajorTicks(g, halfHeight, drawRect, m_centerPoint, tickLength/2);

            Rectangle labelRect = rc;
            labelRect.Inflate(-labelSize, -labelSize);
            // Labels are placed from the caller's radius, not from halfHeight.
            DrawLabels(g, radius, m_centerPoint, labelRect);

            return true;
        }
    
        /// <summary>
        /// Draws minor ticks as radial segments from 0.75 * radius outward by tickLength, including
        /// ticks at the major positions. tickCount splits every major gap into m_minorTickCount + 1
        /// steps: 11 internal major ticks with 4 minors give 5 * 10 + 1 = 51 ticks.
        /// </summary>
        protected void DrawMinorTicks(Graphics g, 
            int radius, 
            Rectangle rc, 
            Point centerPoint,
            int tickLength)
        {	
            float tickRadius = 0.75f * radius;
            int tickCount = ((m_minorTickCount + 1) * (m_majorTickCount - 1)) + 1;
            float currentAngle= m_minAngle;
            float angleStep = m_range/((float)tickCount - 1.0f);
            Point p, p2;
            Pen tickPen = new Pen(m_minorTickColor);
            // With 9 minors each major gap has 10 steps. Every 5th tick (indices 0, 5, 10, ...)
            // then falls on a major tick or a gap midpoint, and it is drawn half again as long in
            // the major colour.
            if (m_minorTickCount == 9)
            {
                Pen majorTickPen = new Pen(m_majorTickColor);
                for(int i = 0; i < tickCount; i++)
                {
                    p = CalculatePointOnScale(tickRadius, currentAngle, centerPoint);

                    float left = i % 5;
                    if (left == 0)
                    {
                        p2 = CalculatePointOnScale(tickRadius + (1.5f * tickLength), currentAngle, centerPoint);
                        g.DrawLine(majorTickPen, p.X, p.Y, p2.X, p2.Y);
                        currentAngle += angleStep;
                    }
                    else
                    {
                        p2 = CalculatePointOnScale(tickRadius + tickLength, currentAngle, centerPoint);
                        g.DrawLine(tickPen, p.X, p.Y, p2.X, p2.Y);
                        currentAngle += angleStep;
                    }
                }
                majorTickPen.Dispose();
            }
            else
            {
                for(int i = 0; i < tickCount; i++)
                {
                    p = CalculatePointOnScale(tickRadius, currentAngle, centerPoint);
                    p2 = CalculatePointOnScale(tickRadius + tickLength, currentAngle, centerPoint);
                    g.DrawLine(tickPen, p.X, p.Y, p2.X, p2.Y);
                    currentAngle += angleStep; // Increment the angle
                }
            }
            tickPen.Dispose();
        }

        /// <summary>
        /// Draws m_majorTickCount evenly spaced line ticks. Because the step divides the range by
        /// count - 1, the first and last ticks sit exactly on m_minAngle and m_minAngle + m_range.
        /// </summary>
        protected void DrawMajorTicks(Graphics g,
            int radius,
            Rectangle rc,
            Point centerPoint,
            int tickLength)
        {
                
            float tickRadius = 0.75f * radius;
            float currentAngle = m_minAngle;
            float angleStep = m_range / ((float)m_majorTickCount - 1.0f);
            Point p, p2;
            Pen majorTickPen = new Pen(m_majorTickColor);
            for (int i = 0; i < m_majorTickCount; i++)
            {
                p = CalculatePointOnScale(tickRadius, currentAngle, centerPoint);
                p2 = CalculatePointOnScale(tickRadius + tickLength, currentAngle, centerPoint);
                g.DrawLine(majorTickPen, p.X, p.Y, p2.X, p2.Y);
                currentAngle += angleStep; // Increment the angle
            }

            majorTickPen.Dispose();
        }

        /// <summary>
        /// Draws one label per internal major tick around a ring at 0.83 * radius. It reads
        /// m_defaultLabels by index, so the list must hold at least m_majorTickCount entries, as
        /// UpdateLabels builds it.
        /// </summary>
        protected override void DrawLabels(Graphics g, 
            int radius, 
            Point centerPoint,
            Rectangle rc)
        {
            // Don't draw labels if there are none
            if (m_defaultLabels.Count <= 0)  return;

            float tickRadius = 0.83f * radius;
            Rectangle labelRect = Rectangle.Empty;
            float angleStep = m_range / ((float)m_majorTickCount - 1.0f);
            float currentAngle = m_minAngle;
            Point ptTemp;
            SizeF dimensions = this.GetMaxLabelSizeF(g);

            float maxWidth = dimensions.Width * 1.1f;
            SolidBrush labelBrush = new SolidBrush(m_majorTickColor);

            for (int i = 0; i < m_majorTickCount; i++)
            {
                TickLabel value = (TickLabel)m_defaultLabels[i];
                string label = value.Label;
                dimensions.Width = GraphicsHelper.GetLabelSize(g, label, m_font).Width;
                // Each label is pulled toward the centre by half the gap between its width and the
                // widest label's padded width. Example: maxWidth 22 and a label 10 wide moves that
                // label 6 pixels inward.
                ptTemp = CalculatePointOnScale(tickRadius - (maxWidth - dimensions.Width)/2.0f, currentAngle, centerPoint);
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
        /// radius is the outer edge of the bands and tickLength is their thickness. Each band's
        /// angle is the alarm value's fraction of MinValue..MaxValue times m_range, measured from
        /// m_minAngle.
        /// </summary>
        protected virtual void DrawAlarms(Graphics g, 
            double radius, 
            Rectangle rc, 
            Point centerPoint,
            int tickLength)
        {
			
            // Draw the low alarm first if enabled and the alarm value is within
            // the scale range.
            if(m_bLowAlarmEnable && m_lowAlarmValue > (double)m_minValue)
            {
                float proportion = (float)Math.Abs((m_lowAlarmValue - (double) m_minValue) /
                    (double)(m_maxValue - m_minValue));

                // Calculate the scale angle corresponding to the alarm value.
                float alarmAngle = m_minAngle + (proportion * m_range);

                // Draw the area representing the low alarm.
                SolidBrush br = new SolidBrush(m_lowAlarmColor);

                float sweepAngle = alarmAngle - m_minAngle;
                if(sweepAngle < 0.0f)
                    sweepAngle += 360.0f;
                // Sets the polygon resolution: at least 11 points, 100 across a full scale, or
                // more when many minor ticks fall in the band. Example: range 0..10, low 2.5,
                // m_range 300 and m_minAngle 120 give proportion 0.25 and sweep 75. numPointsInArc
                // is (int)2.75 = 2, so with 4 minors points = max(11, 25, 8) = 25.
                int numPointsInArc = (int)(proportion * m_majorTickCount);
                int points = (int)Math.Max(Math.Max(11.0f, 100.0f * proportion), numPointsInArc * m_minorTickCount);
                FillArc(g, br, centerPoint, m_minAngle, sweepAngle, tickLength, radius, points);
                br.Dispose();
            }

            // Draw the high alarm second if enabled and the alarm value is within
            // the scale range.
            if(m_bHighAlarmEnable && m_highAlarmValue < (double)m_maxValue)
            {
                float proportion = (float)Math.Abs((m_highAlarmValue - (double)m_minValue) / 
                    (double)(m_maxValue - m_minValue));

                // Calculate the scale angle corresponding to the alarm value.
                float alarmAngle = m_minAngle + (proportion * m_range);

                // Draw the area representing the high alarm.
                SolidBrush br = new SolidBrush(m_highAlarmColor);

                // The high band runs from the alarm angle to the scale end, and the +360 handles a
                // band that crosses 0 degrees. Example: high 7.5 on the same scale gives
                // alarmAngle 345 and m_maxAngle 60, so 60 - 345 = -285 becomes 75.
                float sweepAngle = m_maxAngle - alarmAngle;
                if(sweepAngle < 0)
                    sweepAngle += 360;
                float numPointsInArc = (1.0f - proportion) * m_majorTickCount;
                int points = (int)Math.Max(Math.Max(11.0f, 100.0f * (1.0f - proportion)), numPointsInArc * m_minorTickCount);
                FillArc(g, br, centerPoint, alarmAngle, sweepAngle, tickLength, radius, points);	
                br.Dispose();
            }
        }

        /// <summary>
        /// Fills a ring segment as one polygon. It places points vertices along the outer arc from
        /// startAngle forward, then points vertices along the inner arc (radius - width) back from
        /// the end, so the outline closes without crossing itself. points must be at least 2
        /// because the step divides by points - 1; DrawAlarms always passes at least 11.
        /// </summary>
        internal static void FillArc(Graphics g, SolidBrush brush, Point center, double startAngle, double sweepAngle, 
            double width, double radius, int points)
        {
            Point[] pts = new Point[points * 2];
            double angleStep = sweepAngle / (points - 1);
            double degreesToRadians = Math.PI / 180.0;

            // Draw the outside of the arc
            double currentAngle = startAngle;
            for (int i = 0; i < points; i++)
            {
                pts[i].X = (int)(center.X + Math.Cos(currentAngle * degreesToRadians) * radius);
                pts[i].Y = (int)(center.Y + Math.Sin(currentAngle * degreesToRadians) * radius);
                currentAngle += angleStep;
            }

            radius -= width;

            // Draw the inside of the arc
            currentAngle = startAngle + sweepAngle;
            for (int i = points; i < points*2; i++)
            {
                pts[i].X = (int)(center.X + Math.Cos(currentAngle * degreesToRadians) * radius);
                pts[i].Y = (int)(center.Y + Math.Sin(currentAngle * degreesToRadians) * radius);
                currentAngle -= angleStep;
            }

            g.FillPolygon(brush, pts);
        }

        /// <summary>
        /// Names of the properties this scale exposes: the base class's six plus the positions, the
        /// tick colours and the six alarm settings, returned as a new array on each call.
        /// </summary>
        internal override string[] GetNames()
        {
            string[] names = { "MinValue", "MaxValue", "StartPosition", "StopPosition", "MajorTickCount", "MinorTickCount", 
                "MajorTickColor", "MinorTickColor", "LowAlarmEnable", "LowAlarmValue","LowAlarmColor", 
                "HighAlarmEnable", "HighAlarmValue","HighAlarmColor", "LabelPrecision","LabelFont" };

            return names;
        }
        #endregion

    } // class AlarmedCircularScale
}
