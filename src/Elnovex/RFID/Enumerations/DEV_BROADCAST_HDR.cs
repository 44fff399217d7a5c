/*
 * Sequential layout of the three int fields that open each Windows device broadcast message.
 */
using System.Runtime.InteropServices;

namespace Elnovex.RFID.Enumerations
{
    /// <remarks>http://msdn.microsoft.com/library/default.asp?url=/library/en-us/ddkds/hh/ddkds/imguf_9d36020e-351d-46a8-a84b-8e1ec6bfdb94.xml.asp</remarks>
    [StructLayout(LayoutKind.Sequential)]
    public struct DEV_BROADCAST_HDR
    {
        public int dbch_size;

        /// <summary>
        /// Device type code that tells which longer structure the message holds.
        /// </summary>
        public int dbch_devicetype;

        public int dbch_reserved;
    }
}
