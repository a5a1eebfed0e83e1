/*
 * Win32 window message identifiers for mouse move and mouse leave notifications.
 */
namespace LibControls.Misc {
    // //////////////////////////// //
    // Window messages              //
    // //////////////////////////// //
    internal enum Msg {
        WM_MOUSEMOVE = 0x0200,
        WM_MOUSELEAVE = 0x02A3,
        WM_NCMOUSELEAVE = 0x02A2
    }
}
