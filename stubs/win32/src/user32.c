/* Stands in for the user32.dll functions SolraLia's LibCore imports (Desktop, MessageHelper,
 * WinAPI). The desktop window's DC is the X display (DISPLAY), which gdi32.c's BitBlt copies
 * from. The others find and message other programs' windows, which Linux does not have, so each
 * one does nothing and reports "no window" / "not done". */
#include <stdint.h>
#include <X11/Xlib.h>

static char g_DesktopWindow;

void *GetDesktopWindow(void)
{
	return &g_DesktopWindow;
}

void *GetWindowDC(void *hWnd)
{
	if (hWnd != &g_DesktopWindow)
		return 0;
	return XOpenDisplay(0);
}

int ReleaseDC(void *hWnd, void *hDC)
{
	if (hDC == 0)
		return 0;
	XCloseDisplay(hDC);
	return 1;
}

intptr_t SendMessage(void *hWnd, int32_t Msg, uintptr_t wParam, intptr_t lParam)
{
	return 0;
}

int PostMessage(void *hWnd, int32_t Msg, uintptr_t wParam, intptr_t lParam)
{
	return 0;
}

int FindWindow(const char *lpClassName, const char *lpWindowName)
{
	return 0;
}
