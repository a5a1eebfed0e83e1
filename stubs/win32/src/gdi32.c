/* Stands in for gdi32.dll's BitBlt as SolraLia's LibCore Desktop.GetBitmap imports it: a copy
 * from the screen's device context (user32.c's GetWindowDC of the desktop, an X display) into a
 * bitmap's. Under Mono a bitmap Graphics' GetHdc hands out libgdiplus's own GpGraphics, so the
 * X root window's pixels are read with XGetImage and drawn into it through libgdiplus (which
 * draws only while the handle is not handed out, so it is taken back for the drawing). */
#include <stdint.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

/* libgdiplus's flat API, as it exports it. */
#define PixelFormat32bppARGB 0x0026200A
int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, void *scan0, void **bitmap);
int GdipDrawImageRectI(void *graphics, void *image, int x, int y, int width, int height);
int GdipDisposeImage(void *image);
int GdipGetDC(void *graphics, void **hdc);
int GdipReleaseDC(void *graphics, void *hdc);

uint64_t BitBlt(void *hDestDC, int x, int y, int nWidth, int nHeight, void *hSrcDC, int xSrc, int ySrc, int dwRop)
{
	Display *l_Display = hSrcDC;
	if (l_Display == 0)
		return 0;

	XImage *l_Image = XGetImage(l_Display, DefaultRootWindow(l_Display), xSrc, ySrc, nWidth, nHeight, AllPlanes, ZPixmap);
	if (l_Image == 0)
		return 0;

	/* A 24-bit TrueColor screen (Xvfb's WxHx24) comes as 32 bits a pixel, blue first, the top
	 * byte unused: made opaque, that is the layout of GDI+'s 32bppARGB. */
	for (int l_Y = 0; l_Y < nHeight; l_Y++)
		for (int l_X = 0; l_X < nWidth; l_X++)
			((uint32_t *)(l_Image->data + l_Y * l_Image->bytes_per_line))[l_X] |= 0xff000000;

	void *l_Bitmap = 0;
	int l_Status = GdipCreateBitmapFromScan0(nWidth, nHeight, l_Image->bytes_per_line, PixelFormat32bppARGB, l_Image->data, &l_Bitmap);
	if (l_Status == 0)
	{
		GdipReleaseDC(hDestDC, hDestDC);
		l_Status = GdipDrawImageRectI(hDestDC, l_Bitmap, x, y, nWidth, nHeight);
		GdipGetDC(hDestDC, &hDestDC);
		GdipDisposeImage(l_Bitmap);
	}
	XDestroyImage(l_Image);
	return l_Status == 0;
}
