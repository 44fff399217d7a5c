using System.Runtime.InteropServices;

namespace Elnovex.RFID.Enumerations
{
    /// <summary>
    /// Options of a Windows CE message queue, handed to CreateMsgQueue.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public class MSGQUEUEOPTIONS
    {
        /// <summary>
        /// The size of this structure, in bytes.
        /// </summary>
        public int dwSize;

        /// <summary>
        /// Describes the behavior of the message queue.
        /// </summary>
        public int dwFlags;

        /// <summary>
        /// The number of messages the queue can hold; 0 means no limit.
        /// </summary>
        public int dwMaxMessages;

        /// <summary>
        /// The maximum size of one message, in bytes.
        /// </summary>
        public int cbMaxMessage;

        /// <summary>
        /// True for read access to the queue, false for write access.
        /// </summary>
        public bool bReadAccess;
    }
}
