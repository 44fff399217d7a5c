/*
 * Opens the EditData dialog on a one-row collection and checks what its OK button and format list
 * do to that row. The dialog gets the collection by ref with row index 0. A valid OK writes the
 * edited address, data, format and length back into that row, while bad input keeps the dialog
 * open and leaves the row untouched.
 */
using System.Windows.Forms;
using Elnovex.RFID.Enumerations;
using Xunit;

namespace BIS_C_WinCE_App.Tests
{
    public class EditDataTests
    {
        private static EditData Open(DataGridItemCollection items)
        {
            // The dialog is shown and pumped once so the form's load work has run before the tests
            // read or change its controls.
            EditData dialog = new EditData(ref items, 0, R60Type.Not_set);
            dialog.Show();
            Application.DoEvents();
            return dialog;
        }

        [Fact]
        public void OkWritesTheHexRow()
        {
            DataGridItemCollection items = new DataGridItemCollection();
            items.Add(new DataGridItem(0, "00", "HE", 1));
            using (EditData dialog = Open(items))
            {
                Ui.Get<TextBox>(dialog, "tbNewAddress").Text = "10";
                Ui.Get<TextBox>(dialog, "tbNewData").Text = "41 42 43";
                Assert.Empty(Ui.Run(() => Ui.Get<Button>(dialog, "btnOk").PerformClick()));

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal(10u, items[0].Address);
                Assert.Equal("41 42 43", items[0].Data);
                Assert.Equal("HE", items[0].Format);
                // Length counts the space-separated bytes, three here.
                Assert.Equal(3u, items[0].Length);
            }
        }

        [Theory]
        [InlineData("0", "41 4G 42", "Invalid Hexadecimal format!", "4G")]
        [InlineData("0", "41 4 42", "Use 2-digit HEX format!", "4")]
        [InlineData("0", "41  42", "Too much space used!", "")]
        [InlineData("2047", "41 42", "Address and Data may exceed memory!", "")]
        [InlineData("x1", "41 42", "Invalid address!", "")]
        public void BadDataKeepsTheDialogOpenAndTheRowUnchanged(string address, string data, string message, string selected)
        {
            DataGridItemCollection items = new DataGridItemCollection();
            // Address 3 and data 00 differ from every input below, so any partial write of the row
            // would show in the last two asserts.
            items.Add(new DataGridItem(3, "00", "HE", 1));
            using (EditData dialog = Open(items))
            {
                Ui.Get<TextBox>(dialog, "tbNewAddress").Text = address;
                Ui.Get<TextBox>(dialog, "tbNewData").Text = data;

                Assert.Equal(new[] { message }, Ui.Run(() => Ui.Get<Button>(dialog, "btnOk").PerformClick()));
                // On a bad hex token the dialog selects that token in the box, 4G or 4, while the
                // other faults select nothing.
                Assert.Equal(selected, Ui.Get<TextBox>(dialog, "tbNewData").SelectedText);
                Assert.Equal(DialogResult.None, dialog.DialogResult);
                Assert.Equal(3u, items[0].Address);
                Assert.Equal("00", items[0].Data);
            }
        }

        [Fact]
        public void SwitchingTheFormatConvertsTheText()
        {
            DataGridItemCollection items = new DataGridItemCollection();
            items.Add(new DataGridItem(0, "A" + (char)500 + "B", "CH", 3));
            using (EditData dialog = Open(items))
            {
                ComboBox format = Ui.Get<ComboBox>(dialog, "lbDataFormat");
                TextBox data = Ui.Get<TextBox>(dialog, "tbNewData");

                format.SelectedIndex = 1;
                // Code point 500 shows as 00 in hex. Switching back restores the original
                // character rather than one rebuilt from 00, so the CH text survives the round
                // trip.
                Assert.Equal("41 00 42", data.Text);
                Assert.Equal("HE", dialog.DataFormat);
                format.SelectedIndex = 0;
                Assert.Equal("A" + (char)500 + "B", data.Text);
                Assert.Equal("CH", dialog.DataFormat);
            }
        }
    }
}
