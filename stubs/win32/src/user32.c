/* Stands in for the user32.dll functions SolraLia's LibCore imports (Desktop, MessageHelper,
 * WinAPI): they find, message and draw other programs' windows, which Linux does not have, so
 * each one does nothing and reports "no window" / "not done". */
#include <stdint.h>

void *GetDesktopWindow(void)
{
	return 0;
}

void *GetWindowDC(void *hWnd)
{
	return 0;
}

int ReleaseDC(void *hWnd, void *hDC)
{
	return 0;
}

uint64_t SendMessage(uint32_t hWnd, int32_t Msg, uint32_t wParam, uint64_t lParam)
{
	return 0;
}

uint64_t PostMessage(uint32_t hWnd, int32_t Msg, uint32_t wParam, uint64_t lParam)
{
	return 0;
}

int FindWindow(const char *lpClassName, const char *lpWindowName)
{
	return 0;
}
