using System;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using Elnovex.RFID.Enumerations;


namespace BIS_C_WinCE_App
{
    /// <summary>
    /// Helpers for cross-thread control access, tag error texts, data format conversion, file
    /// loading and the triple-redundant tag byte format.
    /// </summary>
    public class Common
    {
        #region Invoke of the User Interface
        /// <summary>
        /// Delagtae to inoke the controls of the user interface
        /// </summary>
        /// <param name="Ctrl">The control, whichshould be set.</param>
        /// <param name="Value">The value, whichshould be set.</param>
        delegate void SetNumericValueDelegate(NumericUpDown Ctrl, UInt16 Value);


        /// <summary>
        /// Set the numeric Value in the numeric up down control.
        /// </summary>
        /// <param name="Ctrl">The control, whichshould be set.</param>
        /// <param name="Value">The value, whichshould be set.</param>
        public static void SetNumbericValue(NumericUpDown Ctrl, UInt16 Value)
        {
            // Invoke blocks until the UI thread has run the setter, so the value is set when this
            // returns.
            Ctrl.Invoke(new SetNumericValueDelegate(onSetNumbericValue), new object[] { Ctrl, Value });
        }

        /// <summary>
        /// Subfunction to set the numeric Value in the numeric up down control.
        /// </summary>
        /// <param name="Ctrl">The control, whichshould be set.</param>
        /// <param name="Value">The value, whichshould be set.</param>
        static void onSetNumbericValue(NumericUpDown Ctrl, UInt16 Value)
        {
            // The UInt16 value must lie within the control's Minimum and Maximum, or setting Value
            // throws on the UI thread.
            Ctrl.Value = Convert.ToDecimal(Value);
            Ctrl.Refresh();
        }

        /// <summary>
        /// Delagtae to read the numeric from the numeric up down control.
        /// </summary>
        /// <param name="Ctrl">The control, whichshould be set.</param>
        /// <returns> The value is being returned.</returns>
        delegate ushort GetNumericValueDelegate(NumericUpDown Ctrl);


        /// <summary>
        /// Get the numeric Value in the numeric up down control.
        /// </summary>
        /// <param name="Ctrl">The control, whichshould be set.</param>
        /// <returns> The value is being returned.</returns>
        public static UInt16 GetNumbericValue(NumericUpDown Ctrl)
        {
            // Invoke returns object, so the boxed result is unboxed back to UInt16.
            return (UInt16)Ctrl.Invoke(new GetNumericValueDelegate(onGetNumbericValue), new object[] { Ctrl });
        }

        /// <summary>
        /// Subfunction to read the numeric from the numeric up down control.
        /// </summary>
        /// <param name="Ctrl">The control, whichshould be set.</param>
        /// <returns> The value is being returned.</returns>

        static UInt16 onGetNumbericValue(NumericUpDown Ctrl)
        {
            // Convert.ToUInt16 throws if the control holds a negative value or one above 65535 and
            // rounds fractions.
            return Convert.ToUInt16(Ctrl.Value);
        }



        /// <summary>
        /// Delagtae to set the text in the textbox.
        /// </summary>
        /// <param name="Ctrl">The control, whichshould be set.</param>
        /// <param name="Text">The test, whichshould be set.</param>
        delegate void SetTextBoxTextDelegate(TextBox Ctrl, string Text);


        /// <summary>
        /// Set the text on the textbox control.
        /// </summary>
        /// <param name="Ctrl">The control, whichshould be set.</param>
        /// <param name="Text">The test, whichshould be set.</param>
        public static void SetTextBoxText(TextBox Ctrl, string Text)
        {
            // Marshals to the UI thread because controls may only be touched by the thread that
            // created them.
            Ctrl.Invoke(new SetTextBoxTextDelegate(onSetTextBoxText), new object[] { Ctrl, Text });
        }

        /// <summary>
        /// Subfunction to set the text on the textbox control.
        /// </summary>
        /// <param name="Ctrl">The control, whichshould be set.</param>
        /// <param name="Text">The test, whichshould be set.</param>
        static void onSetTextBoxText(TextBox Ctrl, string Text)
        {
            Ctrl.Text = Text;
            Ctrl.Refresh();
        }



        /// <summary>
        /// Delagtae to read a radiobuttoncontrol
        /// </summary>
        /// <param name="Ctrl">The control, whichshould be read.</param>
        /// <returns>The value, whichshould be returned.</returns>
        delegate bool GetRadioButtonDelegate(RadioButton Ctrl);


        /// <summary>
        /// Get the state from a radiobutton.
        /// </summary>
        /// <param name="Ctrl">The control, whichshould be read.</param>
        /// <returns>The value, whichshould be returned.</returns>
        public static bool GetRadioButton(RadioButton Ctrl)
        {
            // Reads Checked on the UI thread so a worker thread gets a consistent state.
            return (bool)Ctrl.Invoke(new GetRadioButtonDelegate(onGetRadioButton), new object[] { Ctrl });
        }

        /// <summary>
        /// subfunction to read a radiobuttoncontrol
        /// </summary>
        /// <param name="Ctrl">The control, whichshould be read.</param>
        /// <returns>The value, whichshould be returned.</returns>
        static bool onGetRadioButton(RadioButton Ctrl)
        {
            return Ctrl.Checked;
        }



        /// <summary>
        /// Delagtae to set the radiobuttoncontrol
        /// </summary>
        /// <param name="Ctrl">The control, whichshould be set.</param>
        /// <param name="Checked">The value, whichshould be set.</param>
        delegate void SetRadioButtonDelegate(RadioButton Ctrl, bool Checked);


        /// <summary>
        /// Set the state of a radiobutton.
        /// </summary>
        /// <param name="Ctrl">The control, whichshould be set.</param>
        /// <param name="Checked">The value, whichshould be set.</param>
        public static void SetRadioButton(RadioButton Ctrl, bool Checked)
        {
            Ctrl.Invoke(new SetRadioButtonDelegate(onSetRadioButton), new object[] { Ctrl, Checked });
        }

        /// <summary>
        /// subfunction to set the radiobuttoncontrol
        /// </summary>
        /// <param name="Ctrl">The control, whichshould be set.</param>
        /// <param name="Checked">The value, whichshould be set.</param>
        static void onSetRadioButton(RadioButton Ctrl, bool Checked)
        {
            Ctrl.Checked = Checked;
            Ctrl.Refresh();
        }


        /// <summary>
        /// Delagtae to read the checkbox control
        /// </summary>
        /// <param name="Ctrl">The control, whichshould be read.</param>
        /// <returns>The value, whichshould be returned.</returns>
        delegate bool GetCheckBoxDelegate(CheckBox Ctrl);

        /// <summary>
        /// Get the state from a checkbox.
        /// </summary>
        /// <param name="Ctrl">The control, whichshould be read.</param>
        /// <returns>The value, whichshould be returned.</returns>
        public static bool GetCheckBox(CheckBox Ctrl)
        {
            // Blocks the calling worker until the UI thread answers; calling it while the UI
            // thread waits on that worker would deadlock.
            return (bool)Ctrl.Invoke(new GetCheckBoxDelegate(onGetCheckBox), new object[] { Ctrl });
        }

        /// <summary>
        /// Subfunction to read the checkbox control
        /// </summary>
        /// <param name="Ctrl">The control, whichshould be read.</param>
        /// <returns>The value, whichshould be returned.</returns>
        static bool onGetCheckBox(CheckBox Ctrl)
        {
            return Ctrl.Checked;
        }

        /// <summary>
        /// Delagtae to set the checkbox control
        /// </summary>
        /// <param name="Ctrl">The control, whichshould be set.</param>
        /// <param name="Checked">The value, whichshould be set.</param>
        delegate void SetCheckBoxDelegate(CheckBox Ctrl, bool Checked);


        /// <summary>
        /// Set the state from a checkbox.
        /// </summary>
        /// <param name="Ctrl">The control, whichshould be set.</param>
        /// <param name="Checked">The value, whichshould be set.</param>
        public static void SetCheckBox(CheckBox Ctrl, bool Checked)
        {
            Ctrl.Invoke(new SetCheckBoxDelegate(onSetCheckBox), new object[] { Ctrl, Checked });
        }

        /// <summary>
        /// Subfunction to set the checkbox control.
        /// </summary>
        /// <param name="Ctrl">The control, whichshould be set.</param>
        /// <param name="Checked">The value, whichshould be set.</param>
        static void onSetCheckBox(CheckBox Ctrl, bool Checked)
        {
            Ctrl.Checked = Checked;
            Ctrl.Refresh();
        }


        /// <summary>
        /// Deleagtae to set the enabled or disabled state of the panel control.
        /// </summary>
        /// <param name="Ctrl">The control, whichshould be set.</param>
        /// <param name="Enabled">The value, whichshould be set.</param>
        delegate void SetPanelDelegate(System.Windows.Forms.Panel Ctrl, bool Enabled);


        /// <summary>
        /// Set the enabled or disabled state of the panel control.
        /// </summary>
        /// <param name="Ctrl">The control, whichshould be set.</param>
        /// <param name="Enabled">The value, whichshould be set.</param>
        public static void SetPanel(System.Windows.Forms.Panel Ctrl, bool Enabled)
        {
            // Disabling the panel also disables every child control inside it.
            Ctrl.Invoke(new SetPanelDelegate(onSetPanel), new object[] { Ctrl, Enabled });
        }

        /// <summary>
        /// Subfunction to set the enabled or disabled sate of the panel control.
        /// </summary>
        /// <param name="Ctrl">The control, whichshould be set.</param>
        /// <param name="Enabled">The value, whichshould be set.</param>
        static void onSetPanel(System.Windows.Forms.Panel Ctrl, bool Enabled)
        {
            Ctrl.Enabled = Enabled;
            Ctrl.Refresh();
        }
        #endregion

        #region Helper Functions

        /// <summary>
        /// Reads the crc checkbox control.
        /// </summary>
        /// <param name="CB">The control, whichshould be read.</param>
        /// <returns>The value, whichshould be returned.</returns>
        public static bool CRCCheck(CheckBox CB)
        {
            // Goes through Invoke, so this may be called from worker threads.
            return GetCheckBox(CB);
        }

        /// <summary>
        /// Because of fault in .NET CF 1.0 the error message from message box has another caption.
        /// </summary>
        /// <param name="ErrorText">The text, which will be shown in the message box.</param>
        public static void ErrorMsgBox(string ErrorText)
        {
            // Passes an explicit caption and icon so the box always shows "ERROR".
            MessageBox.Show(ErrorText, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Function to pop up the error messages based on the error numbers occur at the commands.
        /// </summary>
        /// <param name="MessageNumber">Message is according the number.</param>
        public static void PopUpMessage(int MessageNumber)
        {
            string Message;
            // MessageNumber is compared against ErrorCode values cast to int; any value outside
            // the listed codes shows "Unknown error.".
            switch (MessageNumber)
            {
                case (int)ErrorCode.E_NO_TAG:
                    Message = "No Tag in the field.";
                    break;
                case (int)ErrorCode.E_FAIL_READ:
                    Message = "Read from Tag failed.";
                    break;
                case (int)ErrorCode.E_REMOVED_READ:
                    Message = "Tag was removed during read.";
                    break;
                case (int)ErrorCode.E_FAIL_WRITE:
                    Message = "Write to Tag failed.";
                    break;
                case (int)ErrorCode.E_REMOVED_WRITE:
                    Message = "Tag was removed druing write.";
                    break;
                case (int)ErrorCode.E_TELEGRAM_FORMAT:
                    Message = "Telegram format error.";
                    break;
                case (int)ErrorCode.E_BCC:
                    Message = "BCC error.";
                    break;
                case (int)ErrorCode.E_CRC:
                    Message = "CRC error.";
                    break;
                case (int)ErrorCode.E_OM:
                    Message = "Data exceeds memory size.";
                    break;
                case (int)ErrorCode.E_OK:
                    // E_OK maps to an empty text so that no box is shown for success.
                    Message = "";
                    break;
                case (int)ErrorCode.E_NOT_SUPP:
                    Message = "This process is not supported by this Tag type.";
                    break;
                case (int)ErrorCode.E_COMM_PR_RD:
                    Message = "Read error on Port.";
                    break;
                case (int)ErrorCode.E_COMM_PR_WR:
                    Message = "Write error on Port.";
                    break;
                case (int)ErrorCode.E_WRONG_CODE:
                    Message = "The Code Tag type is wrong to this process.";
                    break;
                default:
                    Message = "Unknown error.";
                    break;
            }
            // Only non-empty texts are shown, which suppresses the success case.
            if (Message != "")
                MessageBox.Show(Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// The function takes as input the control value, the format and will return the data to write or read based on the format and the characters read.
        /// </summary>
        /// <param name="InputData"></param>
        /// <param name="iDataFormat"></param>
        /// <param name="Format"></param>
        /// <returns></returns>
        public static string ConvertData(string InputData, ushort iDataFormat, ref string Format)
        {
            string sOutputData = "";
            // iDataFormat 0 to 3 selects CH, BY, HE or BI; any other value leaves Format unchanged
            // and returns "".
            switch (iDataFormat)
            {
                case 0:
                    sOutputData = InputData;
                    Format = "CH";
                    break;
                case 1:
                    Format = "BY";
                    // The loop stops one short so the last value is appended without a trailing
                    // space, e.g. "AB" gives "65 66".
                    int i = 0;
                    for (; i < InputData.Length - 1; i++)
                        sOutputData += Convert.ToUInt32(InputData[i]).ToString() + " ";
                    // InputData must not be empty; with length 0, i stays 0 and InputData[0]
                    // throws.
                    sOutputData += Convert.ToUInt32(InputData[i]).ToString();
                    break;
                case 2:
                    Format = "HE";
                    i = 0;
                    for (; i < InputData.Length - 1; i++)
                        sOutputData += Convert.ToUInt32(InputData[i]).ToString("X2") + " ";
                    // "AB" gives "41 42"; characters above 255 produce more than two hex digits.
                    sOutputData += Convert.ToUInt32(InputData[i]).ToString("X2");
                    break;
                case 3:
                    Format = "BI";
                    i = 0;
                    for (; i < InputData.Length - 1; i++)
                        sOutputData += ConvertCharToBinary(InputData[i]) + " ";
                    // "A" gives "01000001".
                    sOutputData += ConvertCharToBinary(InputData[i]);
                    break;
                default:
                    break;
            }
            return sOutputData;
        }

        public static string ConvertCharToBinary(char Input)
        {
            string NumberString;
            string BinaryString = "";
            int iRest = 0;
            int iValue;
            char[] cArray = new char[8];
            iValue = Convert.ToInt32(Input);

            // Produces bits least significant first, e.g. 5 gives "101" reversed later; do-while
            // yields "0" for input 0.
            do
            {
                iRest = iValue % 2;
                BinaryString += iRest.ToString();
                iValue = iValue / 2;
            } while (iValue > 0);

            // Pads to 8 bits before the reversal so the zeros become leading zeros; values above
            // 255 give more than 8 digits.
            while (BinaryString.Length < 8)
                BinaryString += "0";

            cArray = BinaryString.ToCharArray();
            // Reversal puts the most significant bit first.
            Array.Reverse(cArray);
            NumberString = new string(cArray);

            return NumberString;
        }



        /// <summary>
        /// The function takes as input the chosen radiobutton, the format of the data and the data and returns the data in form a char string
        /// known by the transponder.
        /// </summary>
        /// <param name="R60"></param>
        /// <param name="Format"></param>
        /// <param name="InputData"></param>
        /// <returns></returns>
        public static string ConvertDataToChar(R60Type R60, string Format, string InputData)
        {
            string sOutputData = "";
            // Splitting on single spaces means doubled spaces yield empty parts, which
            // Convert.ToByte rejects.
            string[] SeparatedData = InputData.Split(new char[] { ' ' });
            switch (Format)
            {
                #region CH format
                case "CH":
                    for (int i = 0; i < InputData.Length; i++)
                    {
                        //Convert "500" to "000"
                        if (InputData[i] == Convert.ToChar(500))
                        {
                            // Character 500 stands in for a zero byte inside CH text, since a
                            // literal NUL cannot be typed; it is written as byte 0 with
                            // complements 255 255.
                            sOutputData += Convert.ToChar(0);
                            // For types _001, _002 and _003 every data byte is followed by two
                            // copies of its complement, e.g. 0x41 gives 0x41 0xBE 0xBE.
                            if (R60 == R60Type._001 || R60 == R60Type._002 || R60 == R60Type._003)
                            {
                                sOutputData += Convert.ToChar(255);
                                sOutputData += Convert.ToChar(255);
                            }
                        }
                        else
                        {
                            // Characters 501 and 502 stand for LF and CR, as in ConvertDataToHex;
                            // of any other character the cast keeps the low 8 bits.
                            byte bData = (InputData[i] == Convert.ToChar(501)) ? (byte)10 : (InputData[i] == Convert.ToChar(502)) ? (byte)13 : (byte)InputData[i];
                            sOutputData += (char)bData;
                            if (R60 == R60Type._001 || R60 == R60Type._002 || R60 == R60Type._003)
                            {
                                sOutputData += (char)(255 - bData);
                                sOutputData += (char)(255 - bData);
                            }
                        }
                    }

                    // _002 data is padded to 8 bytes, each pad being 0 with complements 255 255,
                    // so 3 input bytes yield 24 characters.
                    if (R60 == R60Type._002 && InputData.Length < 8)
                        for (int i = InputData.Length; i < 8; i++)
                        {
                            sOutputData += '\0';
                            sOutputData += (char)255;
                            sOutputData += (char)255;
                        }

                    // _003 data is padded to 2 bytes in the same way, giving 6 characters.
                    if (R60 == R60Type._003 && InputData.Length < 2)
                        for (int i = InputData.Length; i < 2; i++)
                        {
                            sOutputData += '\0';
                            sOutputData += (char)255;
                            sOutputData += (char)255;
                        }
                    break;
                #endregion

                #region HE format
                case "HE":
                    for (int i = 0; i < SeparatedData.Length; i++)
                    {
                        try
                        {
                            // A bad token throws FormatException or OverflowException, and an
                            // empty one ArgumentOutOfRangeException, to the caller.
                            byte bData = Convert.ToByte(SeparatedData[i], 16);
                            sOutputData += Convert.ToChar(bData);
                            if (R60 == R60Type._001 || R60 == R60Type._002 || R60 == R60Type._003)
                            {
                                sOutputData += (char)(255 - bData);
                                sOutputData += (char)(255 - bData);
                            }
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            // An empty token (a doubled or trailing space) is not written; the
                            // caller shows it as an error.
                            throw;
                        }
                    }


                    // Padding counts tokens; each one reaching here is one byte.
                    if (R60 == R60Type._002 && SeparatedData.Length < 8)
                        for (int i = SeparatedData.Length; i < 8; i++)
                        {
                            sOutputData += '\0';
                            sOutputData += (char)255;
                            sOutputData += (char)255;
                        }


                    if (R60 == R60Type._003 && SeparatedData.Length < 2)
                        for (int i = SeparatedData.Length; i < 2; i++)
                        {
                            sOutputData += '\0';
                            sOutputData += (char)255;
                            sOutputData += (char)255;
                        }
                    break;
                #endregion


                #region BI format
                case "BI":
                    for (int i = 0; i < SeparatedData.Length; i++)
                    {
                        try
                        {
                            // Each token is parsed base 2, e.g. "00000001" gives byte 1.
                            byte bData = Convert.ToByte(SeparatedData[i], 2);
                            sOutputData += Convert.ToChar(bData);
                            if (R60 == R60Type._001 || R60 == R60Type._002 || R60 == R60Type._003)
                            {
                                sOutputData += (char)(255 - bData);
                                sOutputData += (char)(255 - bData);
                            }
                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            throw;
                        }

                    }

                    if (R60 == R60Type._002 && SeparatedData.Length < 8)
                        for (int i = SeparatedData.Length; i < 8; i++)
                        {
                            sOutputData += '\0';
                            sOutputData += (char)255;
                            sOutputData += (char)255;
                        }


                    if (R60 == R60Type._003 && SeparatedData.Length < 2)
                        for (int i = SeparatedData.Length; i < 2; i++)
                        {
                            sOutputData += '\0';
                            sOutputData += (char)255;
                            sOutputData += (char)255;
                        }
                    break;
                #endregion

                #region BY format
                case "BY":
                    for (int i = 0; i < SeparatedData.Length; i++)
                    {
                        try
                        {

                            // Parsed as decimal; values above 255 throw OverflowException, which
                            // is not caught here.
                            byte bData = Convert.ToByte(SeparatedData[i]);
                            sOutputData += Convert.ToChar(bData);
                            if (R60 == R60Type._001 || R60 == R60Type._002 || R60 == R60Type._003)
                            {
                                sOutputData += (char)(255 - bData);
                                sOutputData += (char)(255 - bData);
                            }

                        }
                        catch (ArgumentOutOfRangeException)
                        {
                            sOutputData = "";
                        }
                    }

                    // The else links the _003 padding to this check; since the type cannot be
                    // both, the result matches the other formats.
                    if (R60 == R60Type._002 && SeparatedData.Length < 8)
                        for (int i = SeparatedData.Length; i < 8; i++)
                        {
                            sOutputData += '\0';
                            sOutputData += (char)255;
                            sOutputData += (char)255;
                        }


                    else if (R60 == R60Type._003 && SeparatedData.Length < 2)
                        for (int i = SeparatedData.Length; i < 2; i++)
                        {
                            sOutputData += '\0';
                            sOutputData += (char)255;
                            sOutputData += (char)255;
                        }
                    break;
                #endregion
                default:
                    break;
            }
            return sOutputData;
        }


        /// <summary>
        /// To put into CM2 command, convert the data from other format to hex value
        /// </summary>
        /// <returns></returns>
        public static string ConvertDataToHex(string Format, string InputData)
        {
            string sOutputData = "";
            string[] SeparatedData;
            switch (Format)
            {
                // CH codes 500, 501 and 502 stand for bytes 0, 10 and 13 so NUL, LF and CR can be
                // held in the grid text.
                case "CH":
                    for (int i = 0; i < InputData.Length; i++)
                        if (InputData[i] == Convert.ToChar(500))
                        {
                            uint bData = Convert.ToUInt32(0);
                            sOutputData += bData.ToString("X2");
                        }
                        else if (InputData[i] == Convert.ToChar(501))
                        {
                            uint bData = Convert.ToUInt32(10);
                            sOutputData += bData.ToString("X2");
                        }
                        else if (InputData[i] == Convert.ToChar(502))
                        {
                            uint bData = Convert.ToUInt32(13);
                            sOutputData += bData.ToString("X2");
                        }
                        else
                        {
                            // Each character becomes two hex digits without separators, e.g. "AB"
                            // gives "4142".
                            uint bData = Convert.ToUInt32(InputData[i]);
                            sOutputData += bData.ToString("X2");
                        }
                    break;
                case "HE"://no need for conversion; in order to change the contents of the cells
                    // Hex tokens are joined unchanged, so "41 42" gives "4142" with no validation.
                    SeparatedData = InputData.Split(new char[] { ' ' });
                    for (int i = 0; i < SeparatedData.Length; i++)
                        sOutputData += SeparatedData[i];
                    break;
                case "BI":
                    SeparatedData = InputData.Split(new char[] { ' ' });
                    for (int i = 0; i < SeparatedData.Length; i++)
                        sOutputData += Convert.ToUInt32(SeparatedData[i], 2).ToString("X2");
                    break;
                case "BY":
                    SeparatedData = InputData.Split(new char[] { ' ' });
                    for (int i = 0; i < SeparatedData.Length; i++)
                        sOutputData += Convert.ToUInt32(SeparatedData[i]).ToString("X2");
                    break;
                default:
                    break;
            }
            return sOutputData;
        }


        public static string ConvertStringWithNULL(string InputString, int CharPosition, int NewCharValue)
        {
            string strOutputString = "";
            char[] cArray = InputString.ToCharArray();
            // CharPosition must be within the string or the array index throws; NewCharValue must
            // be a valid char value.
            cArray[CharPosition] = Convert.ToChar(NewCharValue);
            strOutputString = new string(cArray);

            return strOutputString;
        }        

        /// <summary>
        /// This function reads the test that is contained in the input path
        /// </summary>
        /// <param name="Path">patch where the .bis file is located</param>
        /// <param name="tempDataSet">datagrids data</param>
        /// <returns>True if success</returns>
        public static bool ProcessBISFile(string Path, ref DataGridItemCollection tempDataSet)
         {
            string sPosition = "";
            string sTempData;
            
            // The reader is closed on both return paths; an exception thrown by ReadLine outside
            // the try would leave it open.
            StreamReader sr = new StreamReader(Path);
            tempDataSet = new DataGridItemCollection();
            while (!sr.EndOfStream)
            {
                sTempData = sr.ReadLine();
                //mesure regarding format error
                try
                {
                    //last 2 bytes are CRC
                    int j = 0;
                    // Each line holds a 4-digit decimal address, 4 more header characters, hex
                    // pairs, then 2 trailing characters that are skipped.
                    for (; j < sTempData.Substring(8, sTempData.Length - 12).Length; j = j + 2)
                        sPosition = sPosition + sTempData.Substring(8 + j, 2) + " ";
                    // After the loop 8 + j is the last data pair, appended without a space; the 2
                    // check characters after it are not read.
                    sPosition = sPosition + sTempData.Substring(8 + j, 2);
                    // Any malformed line empties the whole collection and returns false, so
                    // partial files are never loaded.
                    tempDataSet.Add(new DataGridItem(Convert.ToUInt32(sTempData.Substring(0, 4)), sPosition, "HE", (UInt32)(j + 2) / 2));
                    sPosition = "";      
                }
                catch
                {
                    sr.Close();
                    // Replaces any rows already added so the caller sees an empty grid on failure.
                    tempDataSet = new DataGridItemCollection();
                    return false;
                }                
            }

            sr.Close();
            return true;
        }



        /// <summary>
        /// Checks if respone data follows the G60 syntax for sinle memrory cell and genereates the resulting string.
        /// </summary>
        /// <param name="Data">longer repsone string form long read command.</param>
        /// <returns>True if the data is good.</returns>
        public static bool Check60RData(string Data)
        {
            // Accepts only 1, 2 or 8 triples, the lengths produced by padding for the tag types;
            // anything else fails.
            if (Data.Length == 3 || Data.Length == 6 || Data.Length == 24)
            {
                for (int j = 0; j < Data.Length; j += 3)
                {                   
                   
                    // Every triple must pass, so one bad byte rejects the whole response.
                    if (!CheckCharacter(Data.Substring(j, 3)))
                    {
                        return false;
                    }
                }
            }
            else
                return false;

            return true;
        }

        /// <summary>
        /// Checks the format of three characters
        /// </summary>
        /// <param name="Data">Data which has to be checked</param>
        /// <returns>True if Character depenencies follows G60 rules</returns>
        private static bool CheckCharacter(string Data)
        {
            // Both copies must equal the bitwise complement of the first character, e.g. 0x41
            // needs 0xBE 0xBE.
            if (Data[1] == (Data[0] ^ 255) && Data[2] == (Data[0] ^ 255))
                return true;
            return false;
        }

        /// <summary>
        /// Takes the data in G60 format, filters it, and returns the original
        /// bit string.
        /// </summary>
        /// <param name="OriginalData">Data to be filtered</param>
        /// <returns>filtered data</returns>
        public static string Filter60RData(string OriginalData)
        {
            string sData = "";
            // Takes every third character starting at 0, so "A\xBE\xBE" gives "A"; callers should
            // check the data first with Check60RData.
            for (int i = 0; i < OriginalData.Length; i += 3)
                sData += OriginalData.Substring(i, 1);
            return sData;
        }
        #endregion
        
        #region API's
        // ===============Calling API's ============================
        [DllImport("coredll.dll", EntryPoint = "CreateEvent")]
        public static extern IntPtr CreateEvent(int dwReserved1, bool bManualReset, bool bInitialState, [MarshalAs(UnmanagedType.LPTStr)] string Name);

        /// <summary>
        /// The imports target coredll.dll, the Windows CE system library.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "EventModify")]
        public static extern bool EventModify(IntPtr hEvent, int func);

        [DllImport("coredll.dll", EntryPoint = "CloseHandle")]
        public static extern bool CloseHandle(IntPtr h);

        [DllImport("coredll.dll", EntryPoint = "RequestPowerNotifications")]
        public static extern IntPtr RequestPowerNotifications(IntPtr hMsgQ, PowerEventType Flags);

        [DllImport("coredll.dll", EntryPoint = "WaitForSingleObject")]
        public static extern int WaitForSingleObject(IntPtr hHandle, int dwMilliseconds);

        [DllImport("coredll.dll", EntryPoint = "WaitForMultipleObjects")]
        public static extern int WaitForMultipleObjects(int nCount, IntPtr[] hHandlesArray, bool bWaitAll, int dwMilliseconds);

        [DllImport("coredll.dll", EntryPoint = "CreateMsgQueue")]
        public static extern IntPtr CreateMsgQueue(string Name, MSGQUEUEOPTIONS Options);

        [DllImport("coredll.dll", EntryPoint = "ReadMsgQueue")]
        public static extern bool ReadMsgQueue(IntPtr hMsgQ, byte[] lpBuffer, int cbBufferSize, out int lpNumberOfBytesRead, int dwTimeout, out int pdwFlags);

        /// <summary>
        /// The class name argument is meant to be zero so the search is by caption only.
        /// </summary>
        [DllImport("coredll.dll", EntryPoint = "FindWindow", SetLastError = true)]
        public static extern IntPtr FindWindowByCaption(IntPtr ZeroOnly, string lpWindowName);

        [DllImport("coredll.dll", EntryPoint = "GetWindowLong")]
        public static extern IntPtr GetWindowLong(IntPtr hWnd, int nIndex);

        [DllImport("coredll.dll", EntryPoint = "SetWindowLong")]
        public static extern int SetWindowLong(IntPtr hWnd, int nIndex, IntPtr newWndProc);

        [DllImport("coredll.dll", EntryPoint = "CallWindowProc")]
        public static extern IntPtr CallWindowProc(IntPtr lpPrevWndFunc, IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        [DllImport("coredll.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        #endregion
    }
}
