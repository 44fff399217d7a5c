namespace Elnovex.RFID.Enumerations
{
    /// <summary>
    /// Not_set is zero, so a default or unassigned value reads as no module type.
    /// </summary>
    public enum R60Type
    {
        /// <summary>
        /// R60 module type not set
        /// </summary>
        Not_set = 0,

        /// <summary>
        /// R60 001 Module
        /// </summary>
        _001 = 1,

        /// <summary>
        /// R60 002 module
        /// </summary>
        _002 = 2,

        /// <summary>
        /// R60 003 module
        /// </summary>
        _003 = 3
    }
}
