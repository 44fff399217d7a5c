using System.Collections.Generic;

namespace BIS_C_WinCE_App
{
    /// <summary>
    /// provides the class for the for the grid on the second page
    /// </summary>
    public class DataGridItemCollection : List<DataGridItem> { }
    /// <summary>
    /// provides the class elements for the grid on the second page
    /// </summary>
    public class DataGridItem
    {
        //fields
        private uint address_;
        /// <summary>
        /// Holds the cell text in the format named by format_, e.g. "HE" rows from a file keep hex
        /// pairs separated by single spaces.
        /// </summary>
        private string data_;
        private string format_;
        /// <summary>
        /// Number of bytes in the row; for a file row this is the hex pair count, not the length of
        /// the data string.
        /// </summary>
        private uint length_;
        //constructor
        public DataGridItem(uint Address, string Data, string Format, uint Length)
        {
            address_ = Address;
            data_ = Data;
            format_ = Format;
            length_ = Length;
        }
        //properties
        public uint Address
        {
            get { return address_; }
            set { address_ = value; }
        }
        public string Format
        {
            get { return format_; }
            set { format_ = value; }
        }
        public string Data
        {
            get { return data_; }
            set { data_ = value; }
        }
        public uint Length
        {
            get { return length_; }
            set { length_ = value; }
        }
    }
}
