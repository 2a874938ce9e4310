/*
 * Adds a stored text to a read-only display and draws that text centered in a given rectangle when
 * the display is visible and the text is not empty. Precision starts at 0.
 */
using System;
using System.Drawing;

namespace Dratalin.HMI
{
	public class TextDisplay : ReadOnlyDisplay
	{
		#region Data Members

		protected string m_text;

		#endregion 

		#region Constructors
		
		public TextDisplay ()
		{
			m_text = String.Empty;
			m_precision = 0;
		}

		public TextDisplay (
			bool visible, string text, Font font, Color color)
			: base (visible, font, color, 0)
		{
			m_text = text;
		}

		#endregion

		#region Accessors
		
		public string Text
		{
			get{return m_text;}
			set
			{
				m_text = value;
				NotifyControl ();
			}
		}

		public override int Precision
		{
			get{return base.Precision;}
			set
			{
				// Stores the value without the base class's 0 to 5 clamp, so setting 9 keeps 9.
				m_precision = value;
				NotifyControl ();
			}
		}

		#endregion

		#region Drawing

		internal virtual void Draw (Graphics g, Rectangle textRectangle)
		{
			if (m_bVisible && m_text != String.Empty)
			{
				SolidBrush brush = new SolidBrush (m_color);
				GraphicsHelper.DrawStringCenter (
					g, brush, textRectangle, m_text, m_font);
				brush.Dispose ();
			}
		}

		#endregion
	}
}
