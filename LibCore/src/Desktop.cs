/*
 * Captures a rectangle of the screen as an image. GetBitmap first copies the whole virtual screen
 * from the desktop window's device context into a bitmap with BitBlt, then crops the requested
 * area from that copy into a new bitmap.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Runtime.InteropServices;

namespace LibCore
{
	/// <summary>
	/// Summary description for Desktop.
	/// </summary>
	public class Desktop
	{
		const int SRCCOPY = 13369376;

		[DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling=true) ]
		static extern System.IntPtr GetDesktopWindow();
		[DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling=true) ]
		static extern System.IntPtr GetWindowDC(System.IntPtr hwnd);
		[DllImport("user32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling=true) ]
		static extern int ReleaseDC(System.IntPtr hwnd, System.IntPtr dc);
		[DllImport("gdi32.dll", CharSet=System.Runtime.InteropServices.CharSet.Ansi, ExactSpelling=true) ]
		static extern UInt64 BitBlt(System.IntPtr hDestDC, 
			int x, 
			int y, 
			int nWidth, 
			int nHeight, 
			System.IntPtr hSrcDC, 
			int xSrc, 
			int ySrc, 
			int dwRop);

		private Desktop()
		{

		}

		public static Image GetBitmap(int x, int y, int a_Width, int a_Height)
		{
			// The virtual screen spans all monitors, so its X and Y can be negative.
			Rectangle newR = SystemInformation.VirtualScreen;

			using (Bitmap newBM = new Bitmap(newR.Width, newR.Height))
			{
				using (System.Drawing.Graphics newG = System.Drawing.Graphics.FromImage(newBM))
				{
					IntPtr newBMDC = newG.GetHdc();
					IntPtr hwnd = GetDesktopWindow();
					IntPtr hscrdc = GetWindowDC(hwnd);
					// Copies from the virtual screen's origin to bitmap (0,0), so bitmap pixel
					// (0,0) is the virtual screen's top-left corner.
					BitBlt(newBMDC, 0, 0, newR.Width, newR.Height, hscrdc, newR.X, newR.Y, SRCCOPY);
					ReleaseDC(hwnd, hscrdc);
					// Releases the bitmap's HDC before the Graphics is disposed.
					newG.ReleaseHdc(newBMDC);
					newBMDC = IntPtr.Zero;
					hwnd = IntPtr.Zero;
					hscrdc = IntPtr.Zero;
				}
	
				Image newIMG = new Bitmap(a_Width, a_Height);
				using (System.Drawing.Graphics Graphics = System.Drawing.Graphics.FromImage(newIMG))
				{
					// Shifts screen coordinates into bitmap coordinates; with a virtual screen X
					// of -1920, x = 100 reads bitmap column 2020.
					Graphics.DrawImage(newBM, new Rectangle(new Point(0, 0), new Size(a_Width, a_Height)), new Rectangle(x-newR.X, y-newR.Y, a_Width, a_Height), GraphicsUnit.Pixel);
				}
				// Only the cropped image leaves the method; the full-screen bitmap is disposed
				// here, and the caller disposes the returned image.
				return newIMG;
			}
		}
	}
}
