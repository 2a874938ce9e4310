/*
 * Measures and draws text and borders on a Graphics, scaling fonts by one process-wide ratio.
 * SetFontRatio stores the ratio in a static field shared by every caller. The scaled measuring and
 * drawing methods then build a temporary font of Size times that ratio, use it and dispose it; a
 * ratio of exactly 1 uses the given font directly. The Unscaled variants ignore the ratio.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Dratalin.HMI {
	/// <summary>
	/// Summary description for GraphicsHelper.
	/// </summary>
	internal class GraphicsHelper {
		protected static float m_fontRatio = 1.0F;

		public static void SetFontRatio(double ratio) {
			m_fontRatio = (float)ratio;
		}
		public static SizeF GetLabelSize(Graphics g, string label, Font font) {
			if (m_fontRatio != 1.0) {
				using (Font f = new Font(font.Name, font.Size * m_fontRatio, font.Style))
					return g.MeasureString(label, f);
			} else {
				return g.MeasureString(label, font);
			}
		}


		public static void DrawString(Graphics g, string str, Font font, SolidBrush brush, float x, float y) {
			if (m_fontRatio != 1.0) {
				using (Font f = new Font(font.Name, font.Size * m_fontRatio, font.Style))
					g.DrawString(str, f, brush, x, y);
			} else {
				g.DrawString(str, font, brush, x, y);
			}
		}

		
		public static void DrawStringRight(Graphics g, SolidBrush brush, Rectangle rect, string str, Font font) {
			if (m_fontRatio != 1.0) {
				using (Font f = new Font(font.Name, font.Size * m_fontRatio, font.Style)) {
					// Right alignment puts the text's right edge on rect's right edge: with X 10,
					// width 100 and text 40 wide, x = 70; text wider than rect starts left of
					// rect.X.
					float x = rect.X + (rect.Width - g.MeasureString(str, f).Width);
					g.DrawString(str, f, brush, x, rect.Y);
				}
			} else {
				float x = rect.X + (rect.Width - g.MeasureString( str, font).Width);
				g.DrawString(str, font, brush, x, rect.Y);
			}
		}

		public static void DrawStringCenter(Graphics g, SolidBrush brush, Rectangle rect, string str, Font font) {
			if (m_fontRatio != 1.0) {
				using (Font f = new Font(font.Name, font.Size * m_fontRatio, font.Style)) {
					// Centering uses half the spare width: with the same numbers, x = 10 + 60 / 2
					// = 40.
					float x = rect.X + (rect.Width - g.MeasureString(str, f).Width) / 2; 
					g.DrawString(str, f, brush, x, rect.Y);
				}
			} else {
				float x = rect.X + (rect.Width - g.MeasureString(str, font).Width) / 2;
				g.DrawString(str, font, brush, x, rect.Y);
			}
		}

		
		public static void DrawUnscaledString(Graphics g, string str, Font font, SolidBrush brush, float x, float y) {
			g.DrawString(str, font, brush, x, y);
		}


		public static void DrawUnscaledStringRight(Graphics g, SolidBrush brush, Rectangle rect, string str, Font font) {
			float x = rect.X + (rect.Width - g.MeasureString(str, font).Width);
			g.DrawString(str, font, brush, x, rect.Y);
		}

		public static void DrawUnscaledStringCenter(Graphics g, SolidBrush brush, Rectangle rect, string str, Font font) {
			float x = rect.X + (rect.Width - g.MeasureString(str, font).Width) / 2; 
			g.DrawString(str, font, brush, x, rect.Y);
		}

		public static void DrawBorder(Graphics g, Rectangle rc, System.Windows.Forms.BorderStyle style, Color color, Color shadowColor, short size) {
			if (style == System.Windows.Forms.BorderStyle.None || size <= 0) {
				return;
			}
			// Shrinking by half the pen width keeps the centred pen inside rc. Integer division
			// makes size 1 shrink by 0 and size 3 shrink by 1. The extra minus one is needed
			// because DrawRectangle covers Width + 1 pixels.
			rc.Inflate(-size / 2, -size / 2);
			rc.Width -= 1;
			rc.Height -= 1;
			using (Pen p = new Pen(color, size)) {
				g.DrawRectangle(p, rc);
			}
			// The shadow pen redraws only the right and bottom edges, on top of the border just
			// drawn.
			if (style == System.Windows.Forms.BorderStyle.Fixed3D) {
				using (Pen p = new Pen(shadowColor, size)) {
					g.DrawLine(p, rc.Right, rc.Top, rc.Right, rc.Bottom);
					g.DrawLine(p, rc.Left, rc.Bottom, rc.Right, rc.Bottom);
				}
			}
		}
	}
}
