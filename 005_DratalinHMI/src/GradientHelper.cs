/*
 * Fills a rectangle with a two-colour linear gradient through the GDI GradientFill function,
 * falling back to a solid fill. FillGradientRectangle is the entry point: for Gradient.None it
 * paints a plain StartColor fill; otherwise it uses the Msimg32.dll binding when the component
 * site reports design mode and the Coredll.dll binding the rest of the time. Each wrapper builds
 * two TRIVERTEX corners and one GRADIENT_RECT mesh and borrows the Graphics HDC for the native
 * call. It returns false on failure so the caller paints the solid StartColor fill instead.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Dratalin.HMI {
	/// <summary>
	/// Summary description for GradientHelper.
	/// </summary>
	internal class GradientHelper {
		
		private const uint GRADIENT_FILL_RECT_H = 0x00000000;
		private const uint GRADIENT_FILL_RECT_V = 0x00000001;
		private const int GRADIENT_FILL_TRIANGLE = 0x00000002;
		private const int GRADIENT_FILL_OP_FLAG = 0x000000ff;
		private const int SRCCOPY = 0x00CC0020;

		/// <summary>
		/// Field order matches the native TRIVERTEX (position, then four 16-bit colour channels)
		/// because the struct is marshalled as laid out here.
		/// </summary>
		public struct TRIVERTEX {
			public int x;
			public int y;
			public ushort Red;
			public ushort Green;
			public ushort Blue; 			
			public ushort Alpha;

			public TRIVERTEX(int x, int y, Color color) : this(x, y, color.R, color.G, color.B, color.A) {
			}

			public TRIVERTEX(int x, int y, ushort red, ushort green, ushort blue, ushort alpha) {
				this.x = x;
				this.y = y;
				// GDI expects 16-bit channels with the 8-bit value in the high byte, so each byte
				// is shifted left by 8: 255 becomes 0xFF00 and 128 becomes 0x8000.
				this.Red = (ushort)(red << 8);
				this.Green = (ushort)(green << 8);
				this.Blue = (ushort)(blue << 8);
				this.Alpha = (ushort)(alpha << 8);
			}
		}

		/// <summary>
		/// Holds indexes into the vertex array naming the two corners of one gradient rectangle.
		/// </summary>
		public struct GRADIENT_RECT {
			public uint UpperLeft;
			public uint LowerRight;
			public GRADIENT_RECT(uint ul, uint lr) {
				UpperLeft = ul;
				LowerRight = lr;
			}
		}
		[DllImport("Coredll.dll", EntryPoint = "GradientFill")]
		internal static extern bool GradientFill(
			IntPtr hdc,
			[MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)]
			TRIVERTEX[] pVertex,
			uint dwNumVertex,
			
			[MarshalAs(UnmanagedType.LPArray, SizeParamIndex=4)]
			GRADIENT_RECT[] pMesh,
			uint dwNumMesh,
			uint dwMode
		);
		
		[DllImport("Msimg32.dll", EntryPoint = "GradientFill")]
		internal static extern bool GradientFill32(
			IntPtr hdc,
			[MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 2)]
			TRIVERTEX[] pVertex,
			uint dwNumVertex,
			
			[MarshalAs(UnmanagedType.LPArray, SizeParamIndex=4)]
			GRADIENT_RECT[] pMesh,
			uint dwNumMesh,
			uint dwMode
		);

		internal static bool GradientFillRect(Graphics Graphics, Rectangle Rectangle, Color StartColor, Color EndColor, bool Vertical) {
			TRIVERTEX[] trivertex = new TRIVERTEX[2];
			trivertex[0] = new TRIVERTEX(Rectangle.X, Rectangle.Y, StartColor);
			trivertex[1] = new TRIVERTEX(Rectangle.Right, Rectangle.Bottom, EndColor);
			// The mesh pairs vertex 0 with vertex 1; the two mode constants serve as those indexes
			// only because their values are 0 and 1.
			GRADIENT_RECT[] Gradient_Rectangle = new GRADIENT_RECT[] { new GRADIENT_RECT(GRADIENT_FILL_RECT_H, GRADIENT_FILL_RECT_V) };
			IntPtr hdc = IntPtr.Zero;
			try {
				hdc = Graphics.GetHdc();
				// The mode, not the mesh, chooses the direction: RECT_H blends left to right and
				// RECT_V blends top to bottom.
				return GradientFill(hdc, trivertex, (uint)trivertex.Length, Gradient_Rectangle, (uint)Gradient_Rectangle.Length, Vertical ? GRADIENT_FILL_RECT_V : GRADIENT_FILL_RECT_H);
			} catch {
				return false;
			} finally {
				// If GetHdc threw, hdc is still zero and nothing is released; otherwise the HDC is
				// released before the Graphics is used again.
				if (hdc != IntPtr.Zero) {
					Graphics.ReleaseHdc(hdc);
				}
			}
		}

		internal static bool GradientFillRect32(Graphics Graphics, Rectangle Rectangle, Color StartColor, Color EndColor, bool Vertical) {
			TRIVERTEX[] trivertex = new TRIVERTEX[2];
			trivertex[0] = new TRIVERTEX(Rectangle.X, Rectangle.Y, StartColor);
			trivertex[1] = new TRIVERTEX(Rectangle.Right, Rectangle.Bottom, EndColor);
			GRADIENT_RECT[] Gradient_Rectangle = new GRADIENT_RECT[] { new GRADIENT_RECT(GRADIENT_FILL_RECT_H, GRADIENT_FILL_RECT_V) };
			IntPtr hdc = IntPtr.Zero;
			try {
				hdc = Graphics.GetHdc();
				return GradientFill32(hdc, trivertex, (uint)trivertex.Length, Gradient_Rectangle, (uint)Gradient_Rectangle.Length, Vertical ? GRADIENT_FILL_RECT_V : GRADIENT_FILL_RECT_H);
			} catch {
				return false;
			} finally {
				if (hdc != IntPtr.Zero) {
					Graphics.ReleaseHdc(hdc);
				}
			}
		}

		internal static void FillGradientRectangle(Graphics g, Rectangle rc, Color StartColor, Color EndColor, Gradient Gradient, ISite Site) {
			SolidBrush brush = new SolidBrush(StartColor);			
			if (Gradient == Dratalin.HMI.Gradient.None) {
				g.FillRectangle(brush, rc);
			} else {
				if ((Site != null) && (Site.DesignMode)) {
					if (!GradientFillRect32(g, rc, StartColor, EndColor, (Gradient == Dratalin.HMI.Gradient.Vertical))) {
						g.FillRectangle(brush, rc);						
					}
				} else {
					if (!GradientFillRect(g, rc, StartColor, EndColor, (Gradient == Dratalin.HMI.Gradient.Vertical))) {
						g.FillRectangle(brush, rc);						
					}					
				}
			}
			brush.Dispose();
		}
	}
}
