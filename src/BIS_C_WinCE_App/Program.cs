using System;
using System.Windows.Forms;

namespace BIS_C_WinCE_App
{
    /// <summary>
    /// Main for application
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>

        [MTAThread]
        static void Main()
        {
            // Only one instance should run; if a window with this caption already exists, it is
            // activated instead of starting a second application.
            IntPtr hWindow = IntPtr.Zero;
            //try to find window with name                   
            if ((hWindow = Common.FindWindowByCaption(IntPtr.Zero, "Elnovex RFID Reader DEMO")) != IntPtr.Zero)
            {
                //send message to activate window
                int msg = (int)Elnovex.RFID.Enumerations.WindowMessages.WM_ACTIVATE;
                int WPARAM = 1;
                int LPARAM = 0;

                // WM_ACTIVATE with WPARAM 1 (WA_ACTIVE) is sent to the running window; no new
                // window is created on this path.
                Common.SendMessage(hWindow, (uint)msg, new IntPtr(WPARAM), (IntPtr)LPARAM);
            }
            else
            {
                // Runs only when no window with the caption was found.
                Application.Run(new AppWindow());
                
            }
            
        }
    }
}
