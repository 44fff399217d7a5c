using System;
using System.Runtime.InteropServices;

namespace Elnovex.RFID.Enumerations
{
    /// <summary>
    /// Contains information about a device interface for which notifications are requested.
    /// </summary>
    /// <remarks>
    /// When a window or service requests notification of device interface arrival and removal events,
    /// the data parameter of an IOCTL_DSPIO_ADD_NEW_INQUERY message must point to a
    /// DEV_BROADCAST_DEVICEINTERFACE structure to define the device classes about which the caller
    /// wants to be notified.
    /// </remarks>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct DEV_BROADCAST_DEVICEINTERFACE
    {
        /// <summary>
        /// The size of this structure, in bytes.
        /// </summary>
        public int dbcc_size;

        /// <summary>
        /// DBT_DEVTYP_DEVICEINTERFACE
        /// </summary>
        public int dbcc_devicetype;

        /// <summary>
        /// Reserved; do not use.
        /// </summary>
        public int dbcc_reserved;

        /// <summary>
        /// The GUID for a class of devices. This information is used to filter device notifications
        /// sent to applications. A Windows service can specify either a GUID for a device class
        /// or a handle (but not both).
        /// </summary>
        public Guid dbcc_classguid;

        /// <summary>
        /// An actual Begin to be determined.  varies by device type
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 1)]
        public String dbcc_name;
    }
}
