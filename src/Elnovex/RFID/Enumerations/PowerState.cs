using System;

namespace Elnovex.RFID.Enumerations
{
    /// <remarks>http://msdn.microsoft.com/library/default.asp?url=/library/en-us/wceoalpower/htm/power_control.asp</remarks>
    [Flags]
    public enum PowerState
    {
        /// <summary>
        /// fully on: full power to device, e.g., backlights, display, etc.
        /// </summary>
        POWER_STATE_ON = 0x00010000,
        /// <summary>
        /// partial power to device, e.g., display power off but system and I/O on
        /// </summary>
        POWER_STATE_OFF = 0x00020000,
        /// <summary>
        /// battery backup mode: power only to memory and (optionally) critical peripherals (e.g., power button)
        /// </summary>
        POWER_STATE_CRITICAL = 0x00040000,
        /// <summary>
        /// boot mode (e.g., for boot from USB): power to some non-memory devices
        /// </summary>
        POWER_STATE_BOOT = 0x00080000,
        /// <summary>
        /// low power mode: power only to RTC and any other essential peripheral
        /// </summary>
        POWER_STATE_IDLE = 0x00100000,
        /// <summary>
        /// Set if the device has been suspended 
        /// </summary>
        POWER_STATE_SUSPEND = 0x00200000,
        /// <summary>
        /// Each member is a single bit, so states combine with OR; 0x00400000 is left unused
        /// between SUSPEND and RESET, so a new member must not reuse an existing bit or break the
        /// Flags tests.
        /// </summary>
        POWER_STATE_RESET = 0x00800000
    }
}
