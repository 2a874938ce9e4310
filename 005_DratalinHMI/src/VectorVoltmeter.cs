using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Windows.Forms;

namespace Dratalin.HMI
{
	///<summary>
	/// Renders a VectorVoltmeter Control.
	///</summary>
	public class VectorVoltmeterCYVOTOR : System.Windows.Forms.Control
	{
		private System.ComponentModel.Container components = null;

		// New memebers
		private int m_MeterRight;
		private int m_MeterLeft;
		private static Point gxOffset = new Point();
		private int m_horizontalOffset;
		private int m_verticalOffset;
		private int m_scaleStretch;
		private DisplayAlignment m_displayValueAlign;
		private int fudgeY = -10;

		// The member variables are protected so that subclasses can make use of them.  In this
		// way subclasses don't have to re-declare all the same variables and the base class
		// can manage all the common maintenance including serialization, defaults and property
		// validation.

		///Indicates the value of the control.
		protected double m_value;
		
		///Internal copy of the control's value.
		protected double m_internalValue;

		// Controls
		protected Caption m_caption;
		protected BorderStyle m_BorderStyle = BorderStyle.Fixed3D;
		protected Color m_BorderColor = Color.Black;
		protected Color m_BorderShadowColor = Color.LightGray;
		protected short m_BorderSize = 1;
		protected Rectangle m_MeterRectangle = Rectangle.Empty;
		protected Region m_updateRgn;

		// Components
		protected ReadOnlyDisplay m_displayValue;
		protected Gradient m_BackgroundGradient;
		protected Color m_BackgroundGradientColor = Color.White;
		internal PaintBuffer m_paintBuffer;
		protected Bitmap m_bitmap;
		protected bool m_repaint = true;
		protected double m_fontRatio = 1.0;
		
		/// <summary>
		/// Initializes a new instance of VectorVoltmeterCYVOTOR.
		/// </summary>
		public VectorVoltmeterCYVOTOR() {
			// this call is required by the Windows.Forms Designer.
			InitializeComponent();			
			m_horizontalOffset = 0;
			m_verticalOffset = 0;
			m_displayValueAlign = DisplayAlignment.BottomCenter;

			// Initialize variables
			m_displayValue = new ReadOnlyDisplay();
			m_displayValue.Precision = 0;
			m_displayValue.Visible = true;

			m_caption = new Caption();
			m_caption.Visible = false;
			m_caption.Placement = CaptionPlacement.Top;
			m_caption.Text = "Meter 1";
		}

		/// <summary>
		/// Release any resources we are using.
		/// </summary>
		override protected void Dispose( bool disposing ) {
			if( disposing ) {
				if(m_bitmap != null) {
					m_bitmap.Dispose();
				}
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
		}
		#endregion


		/// <summary>
		/// You may use this method to set a number of colors used in the control
		/// to their appropriate values for a dark colored background.
		/// </summary>
		/// <param name="setDarkColors">If true the colors will be set to a dark color
		/// scheme, if false they will be set to a default light color scheme.</param>
		public void SetDarkBackGroundColors(bool setDarkColors) {
			if(setDarkColors) {
				BackgroundGradient = Gradient.Horizontal;
				BackColor = Color.Gray;
				BackgroundGradientColor = Color.DimGray;
				BorderColor = Color.White;
				BorderShadowColor = Color.White;
				CaptionColor = Color.White;
				DisplayValueColor = Color.White;
			} else {
				BackgroundGradient = Gradient.None;
				BackColor = Color.White;
				BackgroundGradientColor = Color.DimGray;
				BorderColor = Color.Black;
				BorderShadowColor = Color.Black;
				CaptionColor = Color.Black;
				DisplayValueColor = Color.Black;
			}
		}
		

		/// <summary>
		/// Called when the control is resized.  Image surfaces must be re-drawn.
		/// </summary>
		/// <param name="e">Information about the event.</param>
		protected override void OnResize(EventArgs e) {
			// Execute default functionality
			if(Height != 200 || Width != 200) {
				m_sizeInit = true;
			}
			base.OnResize(e);

			Height = Math.Max(Height, 20);
			Width  = Math.Max(Width, 20);

			Refresh();

		}


		/// <summary>
		/// Overrided to suppress background painting
		/// </summary>
		/// <param name="e">PaintEventArgs</param>
		protected override void OnPaintBackground(PaintEventArgs e) {
			//<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<
			// This function is here purely to
			// prevent the default behavior of
			// painting the control background
			//>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>
		}

		protected bool m_init;
		protected double m_oldValue;
		protected bool m_sizeInit;

		/// <summary>
		/// Paints the background, border, caption and value into a buffer, then raises Paint
		/// on the buffer so that the client draws the meter face and outputs.
		/// </summary>
		/// <param name="e">Information about the event.</param>
		protected override void OnPaint( PaintEventArgs e ) {
			Rectangle rc = ClientRectangle;
			m_paintBuffer = new PaintBuffer(e, rc);
			Graphics g = m_paintBuffer.Graphics;
			GradientHelper.FillGradientRectangle(g, rc, BackColor, m_BackgroundGradientColor, m_BackgroundGradient, Site);
			GraphicsHelper.DrawBorder(g, rc, m_BorderStyle, m_BorderColor, m_BorderShadowColor, m_BorderSize);
			if(m_caption.Visible) {
				int captionHeight = (int)GraphicsHelper.GetLabelSize(g, m_caption.Text, m_caption.Font).Height + 2;
				int captionY = (m_caption.Placement == CaptionPlacement.Top) ? rc.Y + 1 : rc.Bottom - captionHeight - 1;
				m_caption.Draw(g, new Rectangle(rc.X, captionY, rc.Width, captionHeight));
			}
			m_MeterRectangle = rc;
			if(m_displayValue.Visible) {
				int x = 0, y = 0;
				FindRectangleBoxCoordinate(rc, m_displayValueAlign, ref x, ref y);
				m_displayValue.Rectangle = new Rectangle(x, y, rc.Width / 3, rc.Height / 3);
				m_displayValue.Draw(g, m_displayValue.Rectangle, GetDisplayValue(m_internalValue, m_displayValue.Precision));
			}
			base.OnPaint(new PaintEventArgs(g, e.ClipRectangle));
			m_paintBuffer.Flush();
		}

		/// <summary>
		/// Returns or sets the control's value.
		/// </summary>
		public object Value {
			get {
				return m_value;
			}
			set {
				// Perform property validation and cause the
				// meter and display areas to be redrawn.
				if (value != null) {
					Type valueType = value.GetType();
					if (valueType.IsArray) {
						System.Array valueArray = value as System.Array;
						int rank = valueArray.Rank;
						if(rank == 1) {
							// Calculate the average
							int arrayLength = valueArray.Length;
							double valueSum = 0.0;
							for(int aryIdx = 0; aryIdx < arrayLength; ++aryIdx) {
								try {
									valueSum = valueSum + (double)Convert.ChangeType(valueArray.GetValue(aryIdx), TypeCode.Double);
								} catch {
									arrayLength = aryIdx;
									break;
								}
							}
							if(arrayLength > 0)
								m_value = valueSum / (double)arrayLength;
						}
					} else {
						try {
							m_value = (double)Convert.ChangeType(value, TypeCode.Double);
						} catch {
						}
					}
					m_internalValue = m_value;
					m_repaint = false;
					this.Invalidate(m_MeterRectangle);
					if(m_displayValue.Visible && m_displayValue.Rectangle != Rectangle.Empty) {
						this.Invalidate(m_displayValue.Rectangle);
					}
				}
			}
		}

		/// <summary>
		/// Returns or sets the control's BackgroundGradientColor value.
		/// </summary>
		public System.Drawing.Color BackgroundGradientColor {
			get {
				return m_BackgroundGradientColor;
			}
			set {
				m_BackgroundGradientColor = value;
				Refresh();
			}
		}
		
		/// <summary>
		/// Returns or sets the control's BackgroundGradient value.
		/// </summary>
		public Gradient BackgroundGradient {
			get {
				return m_BackgroundGradient;
			}
			set {
				m_BackgroundGradient = value;
				Refresh();
			}
		}
		
		/// <summary>
		/// Returns or sets the control's BorderStyle value.
		/// </summary>
		public BorderStyle BorderStyle {
			get {
				return m_BorderStyle;
			}
			set {
				m_BorderStyle = value;
				Refresh();
			}
		}

		/// <summary>
		/// Returns or sets the control's BorderColor value.
		/// </summary>
		public System.Drawing.Color BorderColor {
			get {
				return m_BorderColor;
			}
			set {
				m_BorderColor = value;
				Refresh();
			}
		}
		
		/// <summary>
		/// Returns or sets the control's BorderShadowColor value.
		/// </summary>
		public System.Drawing.Color BorderShadowColor {
			get {
				return m_BorderShadowColor;
			}
			set {
				m_BorderShadowColor = value;
				Refresh();
			}
		}

		/// <summary>
		/// Returns or sets the control's BorderSize value.
		/// </summary>
		public short BorderSize {
			get {
				return m_BorderSize;
			}
			set {
				m_BorderSize = value;
				Refresh();
			}
		}
		
		/// <summary>
		/// Returns or sets the caption's color.
		/// </summary>
		public Color CaptionColor {
			get {
				return m_caption.Color;
			}
			set {
				m_caption.Color = value;
				Refresh();
			}
		}

		public override Font Font {  
			get {return base.Font; }
			set { 
				base.Font = value;
				GraphicsHelper.SetFontRatio(base.Font.Size / 9.0);
			}
		}

		/// <summary>
		/// Returns or sets the caption's font.
		/// </summary>
		public Font CaptionFont {
			get {
				return m_caption.Font;
			}
			set {
				m_caption.Font = value;
				Refresh();
			}
		}

		/// <summary>
		/// Returns or sets the control's captionPlacement value.
		/// </summary>
		public CaptionPlacement CaptionPlacement {
			get {
				return m_caption.Placement;
			}
			set {
				m_caption.Placement = value;
				Refresh();
			}
		}
		
		/// <summary>
		/// Returns or sets the control's captionText value.
		/// </summary>
		public string CaptionText {
			get {
				return m_caption.Text;
			}
			set {
				m_caption.Text = value;
				Refresh();
			}
		}
		
		/// <summary>
		/// Returns or sets the control's captionVisible value.
		/// </summary>
		public bool CaptionVisible {
			get {
				return m_caption.Visible;
			}
			set {
				m_caption.Visible = value;
				Refresh();
			}
		}
		
		/// <summary>
		/// Returns or sets the display's foreground value.
		/// </summary>
		public Color DisplayValueColor {
			get {
				return m_displayValue.Color;
			}
			set {
				m_displayValue.Color = value;
				Refresh();
			}
		}
		
		/// <summary>
		/// Returns or sets the display's font value.
		/// </summary>
		public Font DisplayValueFont {
			get {
				return m_displayValue.Font;
			}
			set {
				m_displayValue.Font = value;
				Refresh();
			}
		}
		
		/// <summary>
		/// Returns or sets the control's displayPrecision value.
		/// </summary>
		public int DisplayValuePrecision {
			get {
				return m_displayValue.Precision;
			}
			set {
				m_displayValue.Precision = value;
				Refresh();
			}
		}
		
		/// <summary>
		/// Returns or sets the control's displayVisible value.
		/// </summary>
		public bool DisplayValueVisible {
			get {
				return m_displayValue.Visible;
			}
			set {
				m_displayValue.Visible = value;
				Refresh();
			}
		}

		/// <summary>
		/// Returns or sets the horizontal offset of the meter face.
		/// </summary>
		public int HorizontalOffset {
			get {return m_horizontalOffset;}
			set {
				m_horizontalOffset = value;
				Refresh();
			}
		}

		/// <summary>
		/// Returns or sets the vertical offset of the meter face.
		/// </summary>
		public int VerticalOffset {
			get {return m_verticalOffset;}
			set {
				m_verticalOffset = value;
				Refresh();
			}
		}

		/// <summary>
		/// Returns or sets the control's ScaleStretch value.
		/// </summary>
		public int ScaleStretch {
			get {return m_scaleStretch;}
			set {
				m_scaleStretch = value;
				Refresh();
			}
		}

		/// <summary>
		/// Returns or sets where the display is placed on the control.
		/// </summary>
		public DisplayAlignment DisplayValueAlignment {
			get {return m_displayValueAlign;}
			set {
				m_displayValueAlign = value;
				Refresh();
			}
		}

		#region other functions
		/// <summary>
		/// This function takes the double version of the input and converts it to
		/// a string with specified resolution.
		/// </summary>
		protected string GetDisplayValue(double value, int NumRes) {
			int width = 5 + NumRes;
			string format = string.Format("{{0,{0}:f{1}}}", width, NumRes);
			return string.Format(format, value);
		}
		#endregion

		/// <summary>
		/// This function draws the meter face in either single or dual mode. 
		/// </summary>
		public void DrawMeterFace(Graphics g, Rectangle clientRectangle, System.Drawing.Brush UnitBrush, Color scaleColor, bool drawPhaseBox) {
			int OutputRectNum;
			Pen gxScalePen = new Pen(scaleColor);
			OutputRectNum = 2;
			if(!drawPhaseBox)
				OutputRectNum = 1;
			for(int i = 0; i < OutputRectNum; i++) {
				Rectangle rect;
				rect = this.GetOutputBoxRect(i, clientRectangle, OutputRectNum);
				g.DrawRectangle(gxScalePen, rect);
				m_MeterLeft = rect.X;
				m_MeterRight = rect.X + rect.Width;
			}
			gxScalePen.Dispose();
		}

		/// <summary>
		/// This function gets the Rectanlge
		/// </summary>
		private Rectangle GetOutputBoxRect(int rectNum, Rectangle clientRectangle, int maxRectNum) {  // maxRectNum, how much to fit in the client rectangle
			if((rectNum<0) || (rectNum > maxRectNum-1)) {
				// throw exception
				throw new ArgumentOutOfRangeException();
			}
			int offsetX, offsetY;
			int rectWidth = (int)(clientRectangle.Width*80.0/100);
			int rectHeight = (int)(clientRectangle.Height*28.0/100);

			DisplayAlignment displayAlign = DisplayAlignment.MiddleLeft;
			if(rectNum == 1)
				displayAlign = DisplayAlignment.BottomLeft;

			offsetX = offsetY = 0;
			FindRectangleBoxCoordinate(clientRectangle, displayAlign, ref offsetX, ref offsetY);

			return new Rectangle(offsetX, offsetY, rectWidth,
				rectHeight);
		}

		/// <summary>
		/// <PRE>This function computes the X,Y coordinate given the Rectangle and the positioning.
		///
		/// boxAlign = DisplayAlignment.TopLeft
		/// X = rc.Left, Y = rc.Top
		///
		/// boxAlign = DisplayAlignment.TopCenter
		/// X = rc.Left + rc.width/3, Y = rc.Top
		///
		/// boxAlign = DisplayAlignment.TopRight
		/// X = rc.Left + 2*(rc.width/3), Y = rc.Top
		///
		/// boxAlign = DisplayAlignment.MiddleLeft
		/// X = rc.Left, Y = rc.Top + rc.Height/4
		///
		/// boxAlign = DisplayAlignment.MiddleCenter
		/// X = rc.Left + rc.width/3, Y = rc.Top + rc.height/4
		///
		/// boxAlign = DisplayAlignment.MiddleRight
		/// X = rc.Left + 2*(rc.width/3), Y = rc.Top + rc.height/4
		///
		/// boxAlign = DisplayAlignment.BottomLeft
		/// X = rc.Left, Y = rc.Top + 2*(rc.height/3)
		///
		/// boxAlign = DisplayAlignment.BottomRight
		/// X = rc.Left + 2*(rc.width/3), Y = rc.Top + 2*(rc.height/3)
		/// 
		/// boxAlign = DisplayAlignment.BottomCenter
		/// X = rc.Left + rc.width/3, Y = rc.Top + 2*(rc.height/3)
		///
		/// default:
		/// X = rc.Left + rc.width/3, Y = rc.Top + 2*(rc.height/3)
		///
		/// In every case Y is then shifted by fudgeY.
		///</PRE>
		/// </summary>
		/// <param name="rc">Rectangle to use as reference.</param>
		/// <param name="boxAlign">A DisplayAlignment type.</param>
		/// <param name="X">The computed X coordinate.</param>
		/// <param name="Y">The computed Y coordinate.</param>
		public void FindRectangleBoxCoordinate(Rectangle rc, DisplayAlignment boxAlign, ref int X, ref int Y) {
			switch(boxAlign) {
				case DisplayAlignment.TopLeft:		X = rc.Left;
													Y = rc.Top;
													break;

				case DisplayAlignment.TopCenter:	X = rc.Left + rc.Width/3;
													Y = rc.Top;
													break;

				case DisplayAlignment.TopRight:		X = rc.Left + 2*(rc.Width/3);
													Y = rc.Top;
													break;

				case DisplayAlignment.MiddleLeft:	X = rc.Left;
													Y = rc.Top + rc.Height/4;
													break;

				case DisplayAlignment.MiddleCenter:	X = rc.Left + rc.Width/3;
													Y = rc.Top + rc.Height/4;
													break;

				case DisplayAlignment.MiddleRight:	X = rc.Left + 2*(rc.Width/3);
													Y = rc.Top + rc.Height/4;
													break;

				case DisplayAlignment.BottomLeft:	X = rc.Left;
													Y = rc.Top + 2*(rc.Height/3);
													break;

				case DisplayAlignment.BottomRight:	X = rc.Left + 2*(rc.Width/3);
													Y = rc.Top + 2*(rc.Height/3);
													break;

				default:							X = rc.Left + rc.Width/3;
													Y = rc.Top + 2*(rc.Height/3);
													break;
			}
			Y += fudgeY;
		}	// end:: FindRectangleBoxCoordinate

		public void DrawVectorVoltmeterOutputValue(Graphics g, Rectangle clientRectangle, double[] output, string[] unit, Font numericFont, Font terminatorFont, Font DisplayIndicatorFont, System.Drawing.Brush textBrush, bool isLogMag, bool printPhase, string[] VVMBoxTitleString, int res) {
			int[] outputResolution = {res, res};
			if(!isLogMag) {
				for(int i = 0; i < unit.Length; i++)
					unit[i] = "";
				outputResolution[0] = 4;
				outputResolution[1] = 4;
			}
			
			string[] outString = new string[2];
			for(int i = 0; i < output.Length; i++)
				outString[i] = GetDisplayValue(output[i], outputResolution[i]);

			StringFormat textVAlign = new StringFormat();
			SizeF sizeNumeric, sizeTitles, sizeTerminator;                               
			sizeNumeric = g.MeasureString("0", numericFont);
			sizeTitles = g.MeasureString("0", DisplayIndicatorFont);
			sizeTerminator = g.MeasureString("0", terminatorFont);
			Point xyMargin = new Point(0,0);

			int OutputRectNum;
			OutputRectNum = 2;
			if(!printPhase)
				OutputRectNum = 1;
			for(int k = 0; k < OutputRectNum; k++) {
				Rectangle rect;

				rect = this.GetOutputBoxRect(k, clientRectangle, OutputRectNum);

				textVAlign.LineAlignment = StringAlignment.Center;
				textVAlign.Alignment = StringAlignment.Far;

				int offsetScaleY = 0;

				// calc X offset to center string horizontally
				int offsetScaleX = (int)(sizeNumeric.Width/2.0*(4-outputResolution[k]));

				xyMargin.X = -offsetScaleX;
				xyMargin.Y = -offsetScaleY;
				DrawVVMStrings(g, rect, outString[k], xyMargin, gxOffset, numericFont, textBrush, textVAlign);
				xyMargin.X = xyMargin.Y = 0;

				int ratioSpacing = 4;
				gxOffset.X = (int)(sizeTerminator.Width * ratioSpacing);
				Rectangle tempRect = new Rectangle(m_MeterRight, rect.Y, gxOffset.X, rect.Height);
				g.DrawString(unit[k], terminatorFont, textBrush, tempRect, textVAlign);

				textVAlign.Alignment = StringAlignment.Near;
				textVAlign.LineAlignment = StringAlignment.Near;

				gxOffset.X = (int)(sizeTitles.Width * ratioSpacing);
				gxOffset.Y = (int)(-sizeTitles.Height);
				DrawVVMStrings(g, rect, VVMBoxTitleString[k], xyMargin, gxOffset, DisplayIndicatorFont, textBrush, textVAlign );
				gxOffset.X = gxOffset.Y = 0;
			}
			textVAlign.Dispose();
		}	// end:: DrawVectorVoltmeterOutputValue




		public void DrawVVMStrings(Graphics g, Rectangle rect, string s, Point XYMargin, Point offsetScale, Font stringFont, System.Drawing.Brush textBrush, StringFormat sf) {
			rect.Inflate(XYMargin.X, XYMargin.Y);
			rect.Offset(offsetScale.X, offsetScale.Y);
			g.DrawString(s, stringFont, textBrush, rect, sf);

		}

		public void DrawVVMFreqValue(Graphics g, Rectangle clientRectangle, double freqValue, string freqUnit, Font numericFont, Brush textBrush) {
			Rectangle rect = clientRectangle;
			SizeF freqSize = g.MeasureString("Freq", numericFont);
			// convert the frequency value to a string
			string FreqOutString = GetDisplayValue(freqValue,6);
			FreqOutString = "f = " + FreqOutString + " " + freqUnit;
			

			int freqY = clientRectangle.Height - (int) freqSize.Height;
			if(clientRectangle.Height > 200)
				freqY += fudgeY;
			rect.X = clientRectangle.Left;
			rect.Y = clientRectangle.Top + freqY;
			g.DrawString(FreqOutString, numericFont, textBrush, rect);
		}

		public void DrawVVMMeasTypeTitle(Graphics g, Rectangle clientRectangle, string MeasurementTitle, Font numericFont, Brush textBrush) {
			// Find the location of the upper corner of the VVM
			int upperX=0, upperY=0;
			FindRectangleBoxCoordinate(clientRectangle, DisplayAlignment.TopCenter, ref upperX, ref upperY);
			g.DrawString(MeasurementTitle, numericFont, textBrush, new Rectangle(upperX, upperY, clientRectangle.Width, clientRectangle.Height));
		}
		
		public void DrawVectorVoltMeterTitle(Graphics g, Rectangle clientRectangle,string VVMtitleStr, Font StringFont, Brush textBrush) {
		
			Rectangle rect = clientRectangle;
			rect.X = (clientRectangle.Right - clientRectangle.Left)/2;
			rect.Y = this.ClientRectangle.Top;
			
			g.DrawString(VVMtitleStr, StringFont, textBrush, rect);
		}
		
	}	// end:: VectorVoltmeterCYVOTOR declaration
}		// end:: Dratalin.Hmi namespace declaration




namespace Dratalin.HMI {
	/// <summary>
	/// Indicates whether a Caption is placed on a Control at the top or bottom.
	/// </summary>
	public enum CaptionPlacement {
		Top,
		Bottom
	}
	
	/// <summary>
	/// This enum is used to determine where the display for a given meter is to be placed, at 9 possible locations
	/// </summary>
	public enum DisplayAlignment {
		TopLeft,
		TopCenter,
		TopRight,
		MiddleLeft,
		MiddleCenter,
		MiddleRight,
		BottomLeft,
		BottomCenter,
		BottomRight
	}

	/// <summary>
	/// This enum is used to indicate in which direction a Gradient is expressed.
	/// </summary>
	public enum Gradient {
		None,
		Horizontal,
		Vertical
	}

	/// <summary>
	/// This enum is used to specify how labels are formatted.
	/// </summary>
	public enum LabelFormat {
		Default,
		Custom
	}

	/// <summary>
	/// This enum indicates the numeric position to place a numeric display.
	/// </summary>
	public enum Position {
		OneOClock = 1,
		TwoOClock = 2,
		ThreeOClock = 3,
		FourOClock = 4,
		FiveOClock = 5,
		SixOClock = 6,
		SevenOClock = 7,
		EightOClock = 8,
		NineOClock = 9,
		TenOClock = 10,
		ElevenOClock = 11,
		TwelveOClock = 12
	}
}
