/*
 * Holds the visibility, color, font and decimal precision shared by read-only displays, and draws
 * a centered string with them. Each setter stores its value and then calls NotifyControl. Each
 * call to Draw creates a brush from the current color, passes it to
 * GraphicsHelper.DrawStringCenter and disposes of it afterwards.
 */
using System;
using System.Drawing;


namespace Dratalin.HMI
{
	public class ReadOnlyDisplay : ViComponent
	{
		#region Data Members

		protected bool m_bVisible;
		protected Color m_color;
		protected Font m_font;
		protected int m_precision;
		protected Rectangle m_rectangle;

		internal Rectangle Rectangle;

		#endregion 

		#region Constructors

		public ReadOnlyDisplay ()
		{
			m_bVisible = false;
			m_font = new Font ("Arial", 8.0F, FontStyle.Regular);
			m_color = Color.Black;
			Rectangle = Rectangle.Empty;
		}

		public ReadOnlyDisplay (
			bool visible, Font font, Color color, int precision)
		{
			m_bVisible = visible;
			m_font = font;
			m_color = color;
			m_precision = precision;
			Rectangle = Rectangle.Empty;
		}

		#endregion

		#region Accessors
		
		public bool Visible
		{
			get{return m_bVisible;}
			set
			{
				m_bVisible = value;
				NotifyControl ();
			}
		}

		public Color Color
		{
			get{return m_color;}
			set
			{
				m_color = value;
				NotifyControl ();
			}
		}

		public Font Font
		{
			get{return m_font;}
			set
			{
				m_font = value;
				NotifyControl ();
			}
		}

		public virtual int Precision
		{
			get{return m_precision;}
			set
			{
				m_precision = value;
				// Out-of-range values are clamped into 0 to 5 before notifying: setting 7 stores
				// 5, and setting -2 stores 0.
				if (m_precision < 0)
				{
					m_precision = 0;
				}
				else if (m_precision > 5)
				{
					m_precision = 5;
				}
				NotifyControl ();
			}
		}

		#endregion

		#region Drawing

		internal virtual void Draw (Graphics g, Rectangle textRectangle, string text)
		{
			// Nothing is drawn while the display is hidden or when the text is empty.
			if (m_bVisible && text != String.Empty)
			{
				SolidBrush brush = new SolidBrush (m_color);
				GraphicsHelper.DrawStringCenter (
					g, brush, textRectangle, text, m_font);
				brush.Dispose ();
			}
		}

		#endregion
	}
}
