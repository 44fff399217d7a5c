namespace Elnovex.RFID.Enumerations
{
    /// <summary>
    /// Result codes of the reader commands; E_OK is zero, every other value is an error.
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// The command succeeded
        /// </summary>
        E_OK = 0,
        /// <summary>
        /// No tag in the field
        /// </summary>
        E_NO_TAG = 1,
        /// <summary>
        /// Read from the tag failed
        /// </summary>
        E_FAIL_READ = 2,
        /// <summary>
        /// Tag was removed during read
        /// </summary>
        E_REMOVED_READ = 3,
        /// <summary>
        /// Write to the tag failed
        /// </summary>
        E_FAIL_WRITE = 4,
        /// <summary>
        /// Tag was removed during write
        /// </summary>
        E_REMOVED_WRITE = 5,
        /// <summary>
        /// Telegram format error
        /// </summary>
        E_TELEGRAM_FORMAT = 6,
        /// <summary>
        /// BCC error
        /// </summary>
        E_BCC = 7,
        /// <summary>
        /// CRC error
        /// </summary>
        E_CRC = 8,
        /// <summary>
        /// Data exceeds the memory size of the tag
        /// </summary>
        E_OM = 9,
        /// <summary>
        /// The process is not supported by this tag type
        /// </summary>
        E_NOT_SUPP = 10,
        /// <summary>
        /// Read error on the port
        /// </summary>
        E_COMM_PR_RD = 11,
        /// <summary>
        /// Write error on the port
        /// </summary>
        E_COMM_PR_WR = 12,
        /// <summary>
        /// The code tag type is wrong for this process
        /// </summary>
        E_WRONG_CODE = 13
    }
}
