/*
 * Double-buffers drawing: callers draw on Graphics, which normally targets an off-screen bitmap,
 * then call Flush to copy that bitmap onto the target Graphics at the drawing rectangle's X and Y.
 * When the rectangle has no width or height, no bitmap is made and Graphics is the target itself,
 * so drawing goes straight through and Flush does nothing. A caller-supplied bitmap can be used
 * instead, and its size is not checked against the rectangle. Flush disposes the buffered Graphics
 * and, unless told otherwise, the bitmap; Init sets up fresh ones for reuse.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Dratalin.HMI {
	/// <summary>
	/// Summary description for PaintBuffer.
	/// </summary>
	public class PaintBuffer {
		private Graphics m_bufferedGraphics;
		private Graphics m_targetGraphics;
		private Rectangle m_drawingRectangle;
		private Bitmap m_bitmap;

		public PaintBuffer(PaintEventArgs e, Rectangle drawingRectangle) {
			m_targetGraphics = e.Graphics;
			m_drawingRectangle = drawingRectangle;
			if ((m_drawingRectangle.Width > 0) && (m_drawingRectangle.Height > 0)) {
				m_bitmap = new Bitmap(m_drawingRectangle.Width, m_drawingRectangle.Height);
				m_bufferedGraphics = Graphics.FromImage(m_bitmap);
			} else {
				m_bufferedGraphics = m_targetGraphics;
			}
		}

		public PaintBuffer(Graphics g, Rectangle drawingRectangle) {
			m_targetGraphics = g;
			m_drawingRectangle = drawingRectangle;
			if ((m_drawingRectangle.Width > 0) && (m_drawingRectangle.Height > 0)) {
				m_bitmap = new Bitmap(m_drawingRectangle.Width, m_drawingRectangle.Height);
				m_bufferedGraphics = Graphics.FromImage(m_bitmap);
			} else {
				m_bufferedGraphics = m_targetGraphics;
			}
		}

		/// <summary>
		/// The supplied bitmap is disposed by Flush(), so pass false to Flush(bool) to keep it.
		/// </summary>
		public PaintBuffer(PaintEventArgs e, Rectangle drawingRectangle, Bitmap bitmap) {
			m_targetGraphics = e.Graphics;			
			m_drawingRectangle = drawingRectangle;
			m_bitmap = bitmap;
			m_bufferedGraphics = Graphics.FromImage(m_bitmap);
		}
		
		public void Init(Graphics g, Rectangle drawingRectangle) {
			m_targetGraphics = g;
			m_drawingRectangle = drawingRectangle;
			if ((m_drawingRectangle.Width > 0) && (m_drawingRectangle.Height > 0)) {
				m_bitmap = new Bitmap(m_drawingRectangle.Width, m_drawingRectangle.Height);
				m_bufferedGraphics = Graphics.FromImage(m_bitmap);
			} else {
				m_bufferedGraphics = m_targetGraphics;
			}
		}

		public void Init(PaintEventArgs e, Rectangle drawingRectangle, Bitmap bitmap) {
			m_targetGraphics = e.Graphics;			
			m_drawingRectangle = drawingRectangle;
			m_bitmap = bitmap;
			m_bufferedGraphics = Graphics.FromImage(m_bitmap);
		}


		public Graphics Graphics {
			get { return m_bufferedGraphics; }
			set { m_bufferedGraphics = value; }
		}

		public void Flush() {
			if ((m_bitmap != null) && (m_targetGraphics != null)) {
				m_targetGraphics.DrawImage(m_bitmap, m_drawingRectangle.X, m_drawingRectangle.Y);
				// The guard keeps Flush from disposing the target Graphics, which Graphics can
				// equal once the setter has assigned the target to it.
				if (m_bufferedGraphics != m_targetGraphics) {
					m_bufferedGraphics.Dispose();
				}
				m_bitmap.Dispose();
			}
		}

		/// <summary>
		/// With flushBitmap false the bitmap survives, so a later Init or constructor call can
		/// reuse it.
		/// </summary>
		public void Flush(bool flushBitmap) {
			if ((m_bitmap != null) && (m_targetGraphics != null)) {
				m_targetGraphics.DrawImage(m_bitmap, m_drawingRectangle.X, m_drawingRectangle.Y);
				if (m_bufferedGraphics != m_targetGraphics) {
					m_bufferedGraphics.Dispose();
				}
				if (flushBitmap) {
					m_bitmap.Dispose();
				}
			}
		}

		/// <summary>
		/// Copies to the given Graphics instead of the stored target; the stored target is neither
		/// used nor disposed.
		/// </summary>
		public void Flush(Graphics targetGraphics) {
			if ((m_bitmap != null) && (targetGraphics != null)) {
				targetGraphics.DrawImage(m_bitmap, m_drawingRectangle.X, m_drawingRectangle.Y);
				if (m_bufferedGraphics != targetGraphics) {
					m_bufferedGraphics.Dispose();
				}
				m_bitmap.Dispose();
			}
		}

		public Bitmap Bitmap {
			get { return m_bitmap; }
		}
	}
}
