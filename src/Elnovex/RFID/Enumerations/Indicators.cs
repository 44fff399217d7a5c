namespace Elnovex.RFID.Enumerations
{
    /// <summary>
    /// Values are separate bits, so both lights together are 0x0003.
    /// </summary>
    public enum Indicators
    {
        /// <summary>
        /// Set if the reader/writer should be on (solid green)
        /// </summary>
        RW_Led = 0x0001,
        /// <summary>
        /// Set if the Lock indication is on the solid red
        /// </summary>
        Lock_Led = 0x0002
    }
}
