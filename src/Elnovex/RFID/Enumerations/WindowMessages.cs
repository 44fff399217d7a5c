using System;

namespace Elnovex.RFID.Enumerations
{
    /// <summary>
    /// These are not all enumerated, just the ones we need for our code
    /// </summary>
    /// <remarks>As a note, the Windows message value ranges are as follows (Range/Value/Class):
    /// 0 - 0x7FFF			0x0000 - 0x7FFF		Messages reserved for use by Windows
    /// 0x8000 - 0xBFFF		0x8000 - 0xBFFF		Message available for use by applications
    /// 0xC000 - 0xFFFF		0xC000 - 0xFFFF		String messages for use by applications
    /// > 0xFFFF			> 0xFFFF			Global message values through AddAtom</remarks>
    public enum WindowMessages
    {
        /// <summary>
        /// The WM_ACTIVATE message is sent to both the window being activated and 
        /// the window being deactivated. If the windows use the same input queue, 
        /// the message is sent synchronously, first to the window procedure of the 
        /// top-level window being deactivated, then to the window procedure of the 
        /// top-level window being activated. If the windows use different input queues, 
        /// the message is sent asynchronously, so the window is activated immediately.
        /// </summary>
        /// <remarks>
        /// WParam = LOWORD indicates whether the window is being activated or deactivated
        /// 
        /// WParam = HIWORD specifies the minimized state of the window being activated 
        /// or deactivated. A nonzero value indicates the window is minimized. 
        /// For this value to be nonzero (not 0), the WINVER constants value is greater
        /// than 0x0500, the OS version is < 2000, the WS_POPUP constants value is dwStyle, and 
        /// the window has associated Handle to a window (WS_POPUP value that equals Handle to window,
        /// which is nonzero, versus 0 value that equals WS_POPUP).
        /// 
        /// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/winui/winui/windowsuserinterface/windowing/windows/windowreference/windowmessages/wm_activate.asp
        /// </remarks>
        WM_ACTIVATE = 0x0006,

        /// <summary>
        /// The WM_SIZE message is sent to a window after its size has changed. 
        /// Applications should use the information provided by the WM_SIZE message
        /// instead of attempting to size or position display items in response to a
        /// WM_NCCALCSIZE, WM_NCCREATE, WM_GETMINMAXINFO, or WM_WINDOWPOSCHANGED message.
        /// </summary>
        /// <remarks>
        /// WParam = The Window's size has been changed. The low-order word of lParam 
        /// specifies the new width of the client area. The high-order word of lParam 
        /// specifies the new height of the client area.
        /// 
        /// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/winui/winui/windowsuserinterface/windowing/windows/windowreference/windowmessages/wm_size.asp
        /// </remarks>
        WM_SIZE = 0x0005,

        /// <summary>
        /// Message is sent to all pop-up windows when some other window is maximized.
        /// </summary>
        SIZE_MAXHIDE = 4,

        /// <summary>
        /// The window has been maximized.
        /// </summary>
        SIZE_MAXIMIZED = 2,

        /// <summary>
        /// Message is sent to all pop-up windows when some other window has been restored 
        /// to its former size.
        /// </summary>
        SIZE_MAXSHOW = 3,

        /// <summary>
        /// The window has been minimized.
        /// </summary>
        SIZE_MINIMIZED = 1,

        /// <summary>
        /// The window has been resized, but neither the SIZE_MINIMIZED nor SIZE_MAXIMIZED
        /// value applies
        /// </summary>
        SIZE_RESTORED = 0
    }
}
