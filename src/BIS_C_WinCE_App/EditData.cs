/*
 * Edits one entry of a DataGridItemCollection in a small dialog: the entry's start address and its
 * data, shown either as characters ("CH") or as space-separated two-digit hex bytes ("HE"). The
 * constructor picks the entry by index, Load copies its data and the global maximum length into
 * the form, and the format combo box converts the text between the two layouts in place. While the
 * data box has focus, a timer samples the caret so the key handlers and the position label can
 * work in byte units. OK checks the address and data against the maximum length, writes them back
 * into the shared entry and sets DialogResult.OK.
 */
namespace BIS_C_WinCE_App
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    public class EditData : Form
    {
        private Button btnClear;
        private Button btnOk;
        private IContainer components;
        /// <summary>
        /// Maximum data length in bytes, copied from AppWindow.MaxDatalength in Load; it is zero
        /// until Load has run, and every length check in btnOk_Click depends on it.
        /// </summary>
        private ushort MaxDL;
        private int m_ArraylistIndex;
        /// <summary>
        /// Collection shared with the caller; btnOk_Click writes the edited values straight into
        /// the item at m_ArraylistIndex.
        /// </summary>
        private DataGridItemCollection m_BindingSet;
        /// <summary>
        /// Holds "HE" or "CH" and always names the layout the text in tbNewData currently uses; the
        /// key, timer and conversion handlers branch on it.
        /// </summary>
        public string DataFormat;
        private Label label1;
        private Elnovex.RFID.Enumerations.R60Type R60Setting;
        private ComboBox lbDataFormat;
        private Label lbDataPos;
        private Label lbPos;
        private string OriginalText;
        /// <summary>
        /// Caret position in tbNewData as last sampled by InputTimer_Tick; the hex key handler
        /// reads this cached value rather than the live caret.
        /// </summary>
        private int selectionStart;
        private TextBox tbNewAddress;
        private TextBox tbNewData;
        private Timer InputTimer;

        /// <summary>
        /// Takes the entry's address and format from the item at index, but its data is loaded
        /// later in EditData_Load. DataFormat must be set here, before Load selects the combo box
        /// item, so that the selection-change handler sees no change and does not convert anything.
        /// </summary>
        public EditData(ref DataGridItemCollection oBindingSet, int index, Elnovex.RFID.Enumerations.R60Type R60Set)
        {
            this.InitializeComponent();
            this.m_BindingSet = oBindingSet;
            this.m_ArraylistIndex = index;
            this.lbDataPos.Text = "0";
            this.tbNewAddress.Text = this.m_BindingSet[this.m_ArraylistIndex].Address.ToString();
            this.DataFormat = this.m_BindingSet[this.m_ArraylistIndex].Format;
            this.R60Setting = R60Set;
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            this.tbNewAddress.Text = "0";
            this.tbNewData.Text = "";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string[] strArray;
            int startIndex = 0;
            ushort address;
            // The address box takes any characters, so one that is no number is refused here; the
            // parsed value is used below.
            if (!ushort.TryParse(this.tbNewAddress.Text, out address))
            {
                MessageBox.Show("Invalid address!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            // Hex input is counted in tokens, one byte per space-separated pair, so limits compare
            // the token count rather than the text length.
            if (this.DataFormat == "HE")
            {
                if (this.tbNewData.Text.Length < 1)
                {
                    return;
                }
                // Splitting on single spaces turns a doubled or trailing space into an empty
                // token, which the loop below rejects.
                strArray = this.tbNewData.Text.Split(new char[] { ' ' });
                if (strArray.Length > this.MaxDL)
                {
                    MessageBox.Show("Datalength is over " + this.MaxDL.ToString() + " characters!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }
                // The data must fit between the address and the end of memory. For example, with
                // MaxDL 12, address 10 and three tokens, 10 + 3 = 13 > 12, so the entry is
                // refused.
                if (strArray.Length + address > this.MaxDL)
                {
                    MessageBox.Show("Address and Data may exceed memory!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }
                for (int i = 0; i < strArray.Length; i++)
                {
                    // startIndex is the sum of the lengths of tokens 0..i, so the start of token i
                    // in the text is startIndex - length + i, with i counting the single spaces
                    // before it. For "AB C DE" and token "C", that is 3 - 1 + 1 = 3.
                    startIndex += strArray[i].Length;
                    // Empty tokens pass this test and are caught by the empty-token check further
                    // down.
                    if ((strArray[i].Length > 0) && (strArray[i].Length != 2))
                    {
                        this.tbNewData.Select(startIndex - strArray[i].Length + i, strArray[i].Length);
                        MessageBox.Show("Use 2-digit HEX format!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    if (this.tbNewData.Text.Length < 1)
                    {
                        return;
                    }
                    if (strArray[i].Length == 0)
                    {
                        MessageBox.Show("Too much space used!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    try
                    {
                        // Parses the token as base 16 only to raise FormatException for a non-hex
                        // token such as "ZZ"; the result is discarded.
                        Convert.ToChar(Convert.ToUInt32(strArray[i], 0x10));
                        continue;
                    }
                    catch (FormatException)
                    {
                        this.tbNewData.Select(startIndex - strArray[i].Length + i, strArray[i].Length);
                        MessageBox.Show("Invalid Hexadecimal format!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        return;
                    }
                }
                // The entry is written only after every token has passed the format checks, so
                // the stored values match the validated text.
                this.m_BindingSet[this.m_ArraylistIndex].Address = address;
                this.m_BindingSet[this.m_ArraylistIndex].Format = this.DataFormat;
                this.m_BindingSet[this.m_ArraylistIndex].Data = this.tbNewData.Text;
                // Length is the number of bytes, which is the token count, not the text length.
                // For example, "AB CD" is stored with length 2.
                this.m_BindingSet[this.m_ArraylistIndex].Length = (uint) strArray.Length;
            }
            else
            {
                if (this.tbNewData.Text.Length == 0)
                {
                    return;
                }
                // In character mode each character is one byte, so the text length serves as the
                // data length.
                if (this.tbNewData.Text.Length > this.MaxDL)
                {
                    MessageBox.Show("Data is over " + this.MaxDL + " character!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }
                if (this.tbNewData.Text.Length + address <= this.MaxDL)
                {
                    this.m_BindingSet[this.m_ArraylistIndex].Address = address;
                    this.m_BindingSet[this.m_ArraylistIndex].Format = this.DataFormat;
                    this.m_BindingSet[this.m_ArraylistIndex].Data = this.tbNewData.Text;
                    this.m_BindingSet[this.m_ArraylistIndex].Length = (uint) this.tbNewData.Text.Length;
                }
                else
                {
                    MessageBox.Show("Address and Data may exceed memory!", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    return;
                }
            }
            // Reached only when every check passed; each error path returns before this, so the
            // dialog stays open and the entry is left unchanged.
            base.DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both branches load the stored data unchanged, because the text is kept in the same
        /// layout as the entry's format.
        /// </summary>
        private void EditData_Load(object sender, EventArgs e)
        {
            this.MaxDL = AppWindow.MaxDatalength;
            if (this.DataFormat == "CH")
            {
                this.tbNewData.Text = this.m_BindingSet[this.m_ArraylistIndex].Data;
            }
            else
            {
                this.tbNewData.Text = this.m_BindingSet[this.m_ArraylistIndex].Data;
            }
            this.SetFormTitle(this.DataFormat);
            // Selecting the combo item that matches DataFormat fires
            // lbDataFormat_SelectedIndexChanged, which returns without converting because the
            // format already matches. An unknown format selects nothing.
            this.SetDataFormat(this.DataFormat);
            // Each setting limits the text box to a fixed number of bytes. In hex, n bytes take 3n
            // - 1 characters, such as 8 bytes for 23 (0x17) or 2 bytes for 5; in characters they
            // take n. The fixed settings also lock the address box.
            switch (this.R60Setting)
            {
                case Elnovex.RFID.Enumerations.R60Type._001:
                    if (this.DataFormat == "HE")
                    {
                        this.tbNewData.MaxLength = 2;
                    }
                    else
                    {
                        this.tbNewData.MaxLength = 1;
                    }
                    this.tbNewAddress.Enabled = false;
                    break;

                case Elnovex.RFID.Enumerations.R60Type._002:
                    if (this.DataFormat == "HE")
                    {
                        this.tbNewData.MaxLength = 0x17;
                    }
                    else
                    {
                        this.tbNewData.MaxLength = 8;
                    }
                    this.tbNewAddress.Enabled = false;
                    break;

                case Elnovex.RFID.Enumerations.R60Type._003:
                    if (this.DataFormat == "HE")
                    {
                        this.tbNewData.MaxLength = 5;
                    }
                    else
                    {
                        this.tbNewData.MaxLength = 2;
                    }
                    this.tbNewAddress.Enabled = false;
                    break;

                case Elnovex.RFID.Enumerations.R60Type.Not_set:
                    if (this.DataFormat == "HE")
                    {
                        // 3n - 1 characters for n hex bytes: two digits each plus one space
                        // between neighbours. For example, n = 3 gives "AB CD EF", which is 8
                        // characters.
                        this.tbNewData.MaxLength = (AppWindow.MaxDatalength * 2) + (AppWindow.MaxDatalength - 1);
                    }
                    else
                    {
                        this.tbNewData.MaxLength = (int) AppWindow.MaxDatalength;
                    }
                    this.tbNewAddress.Enabled = true;
                    break;
            }
            // Keeps the data text exactly as it stood once loading finished.
            this.OriginalText = this.tbNewData.Text;
        }

        /// <summary>
        /// Native key-event call from coredll.dll, the Windows CE core library; the hex key handler
        /// calls it with all-zero arguments.
        /// </summary>
        [DllImport("coredll.dll", SetLastError=true)]
        private static extern void keybd_event(byte bVk, byte bScan, int dwFlags, int dwExtraInfo);
        /// <summary>
        /// Converts the data text between the two layouts when the user picks Char (index 0) or Hex
        /// (index 1). Index 0 with CH and index 1 with HE leave the text untouched, which is why
        /// Load's selection and the error paths' reset to Hex cause no second conversion.
        /// </summary>
        private void lbDataFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            string str = "";
            int index = 0;
            switch (this.lbDataFormat.SelectedIndex)
            {
                case 0:
                    if (!(this.DataFormat == "CH"))
                    {
                        Converting message = new Converting();
                        // The progress form is shown, and DoEvents lets it paint, before the
                        // conversion blocks the UI thread; each exit path disposes it.
                        message.Show();
                        Application.DoEvents();
                        string[] strArray = this.tbNewData.Text.Split(new char[] { ' ' });

                        try
                        {
                            // Empty text splits into one empty token, so this test is skipped and
                            // the text switches to character mode empty.
                            if ((strArray.Length > 0) && (strArray[0].Length > 0))
                            {
                                for (index = 0; index < strArray.Length; index++)
                                {
                                    if (strArray[index].Length == 0)
                                    {
                                        message.Dispose();
                                        // On any bad token the combo box goes back to Hex.
                                        // DataFormat is still "HE" at that point, so the handler
                                        // re-entered by this assignment returns at once.
                                        this.lbDataFormat.SelectedIndex = 1;
                                        Common.ErrorMsgBox("Too much space used!");
                                        return;
                                    }
                                    if (strArray[index].Length != 2)
                                    {
                                        message.Dispose();
                                        this.lbDataFormat.SelectedIndex = 1;
                                        Common.ErrorMsgBox("Use 2-digit HEX format!");
                                        return;
                                    }
                                    // The hex bytes 00, 0A and 0D are stored as the characters
                                    // with codes 500, 0x1F5 and 0x1F6; the reverse conversion
                                    // below maps these codes back to the same bytes.
                                    if (strArray[index].ToUpper() == "00")
                                    {
                                        str = str + Convert.ToChar(500);
                                    }
                                    else if (strArray[index].ToUpper() == "0A")
                                    {
                                        str = str + Convert.ToChar(0x1f5);
                                    }
                                    else if (strArray[index].ToUpper() == "0D")
                                    {
                                        str = str + Convert.ToChar(0x1f6);
                                    }
                                    else
                                    {
                                        str = str + Convert.ToChar(Convert.ToUInt32(strArray[index], 0x10));
                                    }
                                }
                            }
                        }
                        catch (FormatException)
                        {
                            this.lbDataFormat.SelectedIndex = 1;
                            // The reported position is the zero-based index of the failing token.
                            Common.ErrorMsgBox("Invalid HEX value at char " + index.ToString() + "!");
                            message.Dispose();
                            return;
                        }
                        this.DataFormat = "CH";
                        this.SetFormTitle("CH");
                        this.tbNewData.MaxLength = (int) this.MaxDL;
                        message.Dispose();
                        this.tbNewData.Text = str;
                    }
                    return;

                case 1:
                    if (this.DataFormat == "HE")
                    {
                        return;
                    }
                    break;

                // Reached for any index other than 0 or 1, such as -1 for no selection; str is
                // still empty here, so the data box is cleared.
                default:
                    this.tbNewData.Text = str;
                    return;
            }
            Converting message2 = new Converting();
            message2.Show();
            Application.DoEvents();
            if (this.tbNewData.Text.Length > 0)
            {
                index = 0;
                // Every character except the last gets a trailing space, so the result has the "XX
                // XX" layout with no space at the end. For example, "AB" becomes "41 42".
                while (index < (this.tbNewData.Text.Length - 1))
                {
                    if (this.tbNewData.Text[index] == Convert.ToChar(500))
                    {
                        str = str + "00 ";
                    }
                    else if (this.tbNewData.Text[index] == Convert.ToChar(0x1f5))
                    {
                        str = str + "0A ";
                    }
                    else if (this.tbNewData.Text[index] == Convert.ToChar(0x1f6))
                    {
                        str = str + "0D ";
                    }
                    else
                    {
                        // Other characters become their code in hex padded to at least two digits,
                        // so 'A' (65) becomes "41".
                        str = str + string.Format("{0:X2}", (int)this.tbNewData.Text[index]) + " ";
                    }
                    index++;
                }
                if (this.tbNewData.Text[index] == Convert.ToChar(500))
                {
                    str = str + "00";
                }
                else if (this.tbNewData.Text[index] == Convert.ToChar(0x1f5))
                {
                    str = str + "0A";
                }
                else if (this.tbNewData.Text[index] == Convert.ToChar(0x1f6))
                {
                    str = str + "0D";
                }
                else
                {
                    str = str + Convert.ToUInt32(this.tbNewData.Text[index]).ToString("X2");
                }
                this.tbNewData.Text = str;
            }
            this.DataFormat = "HE";
            this.SetFormTitle("HE");
            // For one byte the hex box allows 2 characters; the general formula also gives 2 * 1 +
            // 0 = 2.
            if (this.MaxDL == 1)
            {
                this.tbNewData.MaxLength = this.MaxDL * 2;
            }
            else
            {
                this.tbNewData.MaxLength = (this.MaxDL * 2) + (this.MaxDL - 1);
            }
            message2.Dispose();
            this.tbNewData.Text = str;
        }

        /// <summary>
        /// Selects the combo item for the given format: "CH" picks index 0 and "HE" picks index 1.
        /// Setting the index fires the selection-change handler.
        /// </summary>
        private void SetDataFormat(string Format)
        {
            string str = Format;
            if (str != null)
            {
                if (!(str == "HE"))
                {
                    if (str == "CH")
                    {
                        this.lbDataFormat.SelectedIndex = 0;
                    }
                }
                else
                {
                    this.lbDataFormat.SelectedIndex = 1;
                }
            }
        }

        /// <summary>
        /// Shows the current layout in the title bar; null or an unknown format falls through to
        /// the plain title.
        /// </summary>
        public void SetFormTitle(string Format)
        {
            string str = Format;
            if (str != null)
            {
                switch (str)
                {
                    case "HE":
                        this.Text = "Edit data... [HEX]";
                        return;

                    case "CH":
                        this.Text = "Edit data... [CHAR]";
                        return;
                }
            }
            this.Text = "Edit data...";
        }

        /// <summary>
        /// Selects the whole address so the next key typed replaces it.
        /// </summary>
        private void tbNewAddress_GotFocus(object sender, EventArgs e)
        {
            this.tbNewAddress.SelectionStart = 0;
            this.tbNewAddress.SelectionLength = this.tbNewAddress.Text.Length;
        }

        /// <summary>
        /// On Enter, moves the data caret to the typed address: one character per byte in character
        /// mode, three per byte in hex. For example, address 2 puts the caret at 6, the start of
        /// the third pair. The empty catch ignores an address that does not parse, and any caret
        /// value the text box rejects.
        /// </summary>
        private void tbNewAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                int num;
                if (e.KeyChar == '\r')
                {
                    num = Convert.ToInt32(this.tbNewAddress.Text);
                    if (this.DataFormat == "CH")
                    {
                        this.tbNewData.SelectionStart = num;
                        this.tbNewData.Focus();
                    }
                    else
                    {
                        this.tbNewData.SelectionStart = num * 3;
                        this.tbNewData.Focus();
                    }
                }
            }
            catch
            {
            }
        }

        private void tbNewAddress_LostFocus(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The timer runs only while the data box has focus; LostFocus stops it and hides the
        /// labels again.
        /// </summary>
        private void tbNewData_GotFocus(object sender, EventArgs e)
        {
            this.InputTimer.Enabled = true;
            this.lbDataPos.Visible = true;
            this.lbPos.Visible = true;
        }

        /// <summary>
        /// Runs every 150 ms and caches the caret for tbNewData_KeyPress. In hex mode the label
        /// shows the byte index, caret / 3; for example, caret 7 gives byte 2.
        /// </summary>
        private void InputTimer_Tick(object sender, EventArgs e)
        {
            this.selectionStart = this.tbNewData.SelectionStart;
            if (this.DataFormat == "CH")
            {
                this.lbDataPos.Text = this.selectionStart.ToString();
            }
            else
            {
                this.lbDataPos.Text = Convert.ToString((int)(this.selectionStart / 3));
            }
        }

        /// <summary>
        /// Hex mode keeps the text in the "XX XX" layout by hand. Caret positions with remainder 0
        /// or 1 after dividing by 3 are digit slots and remainder 2 is the separator, so each
        /// handled key edits at most one pair and then suppresses the default input. Character mode
        /// only updates the position label.
        /// </summary>
        private void tbNewData_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.DataFormat == "HE")
            {
                string str;
                switch (e.KeyChar)
                {
                    case '0':
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                    case '7':
                    case '8':
                    case '9':
                    case 'A':
                    case 'B':
                    case 'C':
                    case 'D':
                    case 'E':
                    case 'F':
                    case 'a':
                    case 'b':
                    case 'c':
                    case 'd':
                    case 'e':
                    case 'f':
                        // The typed key is marked handled and written here in upper case, so
                        // lower-case hex digits are stored as upper case.
                        e.Handled = true;
                        keybd_event(0, 0, 0, 0);
                        str = "" + e.KeyChar;
                        str = str.ToUpper();
                        if ((this.selectionStart % 3) == 0)
                        {
                            if (this.selectionStart == this.tbNewData.Text.Length)
                            {
                                if (this.tbNewData.Text.Length != 0)
                                {
                                    // At the end of the text, typing starts a new byte as the
                                    // digit followed by "0" and leaves the caret on that "0", so
                                    // the next digit overwrites it. Both branches do the same
                                    // thing.
                                    this.tbNewData.Text = this.tbNewData.Text + str + "0";
                                    this.tbNewData.SelectionStart = this.selectionStart + 1;
                                }
                                else
                                {
                                    this.tbNewData.Text = this.tbNewData.Text + str + "0";
                                    this.tbNewData.SelectionStart = this.selectionStart + 1;
                                }
                            }
                            else
                            {
                                // Inside the text, the digit overwrites the character at the
                                // caret, keeping the text length.
                                this.tbNewData.Select(this.selectionStart, 1);
                                this.tbNewData.SelectedText = str;
                            }
                        }
                        else if ((this.selectionStart % 3) == 1)
                        {
                            this.tbNewData.Select(this.selectionStart, 1);
                            this.tbNewData.SelectedText = str;
                        }
                        else if ((this.selectionStart % 3) == 2)
                        {
                            if (this.tbNewData.Text.Length > this.selectionStart + 1)
                            {
                                this.tbNewData.Select(this.selectionStart + 1, 1);
                                this.tbNewData.SelectedText = str;
                                this.tbNewData.SelectionStart = this.selectionStart + 2;
                            }
                            else
                            {
                                this.tbNewData.Select(this.selectionStart + 1, 1);
                                this.tbNewData.SelectedText = " " + str + "0";
                                this.tbNewData.SelectionStart = this.selectionStart + 2;
                            }
                        }
                        return;
                    case '\b':
                        e.Handled = true;
                        // Backspace deletes a whole pair with its separator, chosen by the caret
                        // slot. For example, in "AB CD" with the caret at 5, the span from 2 to 4,
                        // " CD", is removed, leaving "AB".
                        if ((this.tbNewData.SelectionStart % 3) == 2)
                        {
                            if (this.tbNewData.SelectionStart > 2)
                            {
                                this.tbNewData.Select(this.selectionStart - 3, 3);
                                this.tbNewData.SelectedText = "";
                            }
                            else if (this.tbNewData.Text.Length == 2)
                            {
                                this.tbNewData.Select(0, 2);
                                this.tbNewData.SelectedText = "";
                            }
                            else
                            {
                                this.tbNewData.Select(this.selectionStart - 2, 3);
                                this.tbNewData.SelectedText = "";
                            }
                        }
                        else if ((this.tbNewData.SelectionStart % 3) == 1)
                        {
                            if (this.tbNewData.SelectionStart > 1)
                            {
                                this.tbNewData.Select(this.selectionStart - 2, 3);
                                this.tbNewData.SelectedText = "";
                            }
                            else
                            {
                                this.tbNewData.Select(0, 3);
                                this.tbNewData.SelectedText = "";
                            }
                        }
                        else if (((this.tbNewData.SelectionStart % 3) == 0) && (this.tbNewData.SelectionStart > 0))
                        {
                            // At the end of text whose length is a multiple of 3, a trailing space
                            // is removed too. For example, "AB CD " with the caret at 6 removes "
                            // CD " and leaves "AB".
                            if ((this.tbNewData.SelectionStart == this.tbNewData.Text.Length) && (this.tbNewData.Text.Length >= 4))
                            {
                                this.tbNewData.Select(this.selectionStart - 4, 4);
                                this.tbNewData.SelectedText = "";
                            }
                            else
                            {
                                this.tbNewData.Select(this.selectionStart - 3, 3);
                                this.tbNewData.SelectedText = "";
                            }
                        }
                        return;
                    case ' ':
                        e.Handled = true;
                        keybd_event(0, 0, 0, 0);
                        // A space only rewrites a separator with a space, so it can never add a
                        // space or break up a pair.
                        if ((this.tbNewData.SelectionStart % 3) == 2)
                        {
                            this.tbNewData.Select(this.selectionStart, 1);
                            this.tbNewData.SelectedText = " ";
                        }
                        return;
                    // The period is the only other key let through to the text box unchanged.
                    case '.':
                        e.Handled = false;
                        return;
                    default:
                        e.Handled = true;
                        keybd_event(0, 0, 0, 0);
                        return;
                }
            }
            else
            {
                this.lbDataPos.Text = Convert.ToString(this.tbNewData.SelectionStart);
            }
        }

        private void tbNewData_LostFocus(object sender, EventArgs e)
        {
            this.InputTimer.Enabled = false;
            this.lbDataPos.Text = "";
            this.lbDataPos.Visible = false;
            this.lbPos.Visible = false;
        }

        /// <summary>
        /// Places and wires the controls. The combo box items are added in the order Char then Hex,
        /// which the handlers rely on as indexes 0 and 1. The address box takes at most 4 digits,
        /// so any numeric entry fits a ushort. The data box limit of 1600 is replaced in Load, and
        /// the timer interval is 150 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbNewData = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.tbNewAddress = new System.Windows.Forms.TextBox();
            this.lbDataFormat = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.InputTimer = new System.Windows.Forms.Timer();
            this.lbDataPos = new System.Windows.Forms.Label();
            this.lbPos = new System.Windows.Forms.Label();
            this.btnClear = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbNewData
            // 
            this.tbNewData.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.tbNewData.Location = new System.Drawing.Point(39, 7);
            this.tbNewData.MaxLength = 1600;
            this.tbNewData.Name = "tbNewData";
            this.tbNewData.Size = new System.Drawing.Size(163, 19);
            this.tbNewData.TabIndex = 1;
            this.tbNewData.GotFocus += new System.EventHandler(this.tbNewData_GotFocus);
            this.tbNewData.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbNewData_KeyPress);
            this.tbNewData.LostFocus += new System.EventHandler(this.tbNewData_LostFocus);
            // 
            // btnOk
            // 
            this.btnOk.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.btnOk.Location = new System.Drawing.Point(208, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(25, 18);
            this.btnOk.TabIndex = 3;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // tbNewAddress
            // 
            this.tbNewAddress.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.tbNewAddress.Location = new System.Drawing.Point(3, 7);
            this.tbNewAddress.MaxLength = 4;
            this.tbNewAddress.Name = "tbNewAddress";
            this.tbNewAddress.Size = new System.Drawing.Size(33, 19);
            this.tbNewAddress.TabIndex = 0;
            this.tbNewAddress.Text = "0";
            this.tbNewAddress.GotFocus += new System.EventHandler(this.tbNewAddress_GotFocus);
            this.tbNewAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbNewAddress_KeyPress);
            this.tbNewAddress.LostFocus += new System.EventHandler(this.tbNewAddress_LostFocus);
            // 
            // lbDataFormat
            // 
            this.lbDataFormat.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.lbDataFormat.Items.Add("Char");
            this.lbDataFormat.Items.Add("Hex");
            this.lbDataFormat.Location = new System.Drawing.Point(48, 31);
            this.lbDataFormat.Name = "lbDataFormat";
            this.lbDataFormat.Size = new System.Drawing.Size(52, 19);
            this.lbDataFormat.TabIndex = 2;
            this.lbDataFormat.SelectedIndexChanged += new System.EventHandler(this.lbDataFormat_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(1, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(46, 16);
            this.label1.Text = "Format";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // InputTimer
            // 
            this.InputTimer.Interval = 150;
            this.InputTimer.Tick += new System.EventHandler(this.InputTimer_Tick);
            // 
            // lbDataPos
            // 
            this.lbDataPos.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbDataPos.Location = new System.Drawing.Point(137, 31);
            this.lbDataPos.Name = "lbDataPos";
            this.lbDataPos.Size = new System.Drawing.Size(28, 13);
            this.lbDataPos.Text = "9999";
            this.lbDataPos.Visible = false;
            // 
            // lbPos
            // 
            this.lbPos.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbPos.Location = new System.Drawing.Point(108, 31);
            this.lbPos.Name = "lbPos";
            this.lbPos.Size = new System.Drawing.Size(29, 14);
            this.lbPos.Text = "Pos.:";
            this.lbPos.Visible = false;
            // 
            // btnClear
            // 
            this.btnClear.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular);
            this.btnClear.Location = new System.Drawing.Point(172, 31);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(30, 14);
            this.btnClear.TabIndex = 8;
            this.btnClear.Text = "clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // EditData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.ClientSize = new System.Drawing.Size(238, 68);
            this.Controls.Add(this.btnClear);
            this.Controls.Add(this.lbDataPos);
            this.Controls.Add(this.lbPos);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbDataFormat);
            this.Controls.Add(this.tbNewAddress);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tbNewData);
            this.Font = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Regular);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Location = new System.Drawing.Point(3, 70);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditData";
            this.Text = "Edit data...";
            this.Load += new System.EventHandler(this.EditData_Load);
            this.ResumeLayout(false);
        }
    }
}
