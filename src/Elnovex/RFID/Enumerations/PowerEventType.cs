using System;
using System.Runtime.InteropServices; 

namespace Elnovex.RFID.Enumerations
{
    /// <remarks>http://msdn.microsoft.com/library/default.asp?url=/library/en-us/wceoalpower/htm/power_ioctls.asp</remarks>
    [Flags]
    public enum PowerEventType
    {
        /// <summary>
        /// The device is changing power states, i.e. changing power state to suspend. 
        /// </summary>
        PBT_TRANSITION = 0x0001,
        /// <summary>
        /// The system is resuming after a suspend.
        /// </summary>
        PBT_RESUME = 0x0002,
        /// <summary>
        /// The power status of the device is changing.  For example, a system might support dual primary
        /// power supplies or could include a second power source like a spare battery.  In such configurations,
        /// another part of the system might send a PBT_POWERINFOCHANGE event to the power management PDD, causing
        /// the PBT_POWERSTATUSCHANGE event to be sent to all IOCTL handlers.  Any configuration
        /// involving multiple power sources must be extended by OEMs to that specific power design.
        /// </summary>
        PBT_POWERSTATUSCHANGE = 0x0004,
        /// <summary>
        /// The device's power configuration has changed.  For example, the backlight time out time is changed
        /// to be 10 seconds, but the display is able to remain visible for 5 minutes.  Additionally, the user
        ///  might have requested faster UI response, but due to battery status, power management - which governs
        /// the boost setting for the CPU - has restricted the CPU to run at 133 MHz.  This event is normally only 
        /// sent by the power state interface when a user provides a new policy.
        /// </summary>
        PBT_POWERINFOCHANGE = 0x0008
    }
}
