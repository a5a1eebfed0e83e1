/* Stands in for gdi32.dll's BitBlt as SolraLia's LibCore Desktop.GetBitmap imports it: a copy
 * from the screen's device context, which has no counterpart here (GetWindowDC gives none), so
 * nothing is copied and 0 (failed) is returned. */
#include <stdint.h>

uint64_t BitBlt(void *hDestDC, int x, int y, int nWidth, int nHeight, void *hSrcDC, int xSrc, int ySrc, int dwRop)
{
	return 0;
}
