/*
 * Tests the Read/Write page against a temporary tag file of 2048 zero bytes. Each test sets up
 * controls with Set, then clicks with Click, and checks the data text box, the file's bytes, or
 * the message-box texts that Click collects. xUnit builds a fresh instance per test, so every test
 * gets its own file and a newly shown window, and Dispose cleans up both. The variable is
 * process-wide, and Ui.cs turns off test parallelization.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace BIS_C_WinCE_App.Tests
{
    /// <summary>
    /// The Read/Write page with a tag file of 2048 zero bytes that ELNOVEX_TAG names.
    /// </summary>
    public class ReadWriteTests : IDisposable
    {
        /// <summary>
        /// A field initializer, so each test instance creates its own unique temporary file.
        /// </summary>
        private readonly string tag = Path.GetTempFileName();
        private readonly AppWindow window = new AppWindow();

        public ReadWriteTests()
        {
            File.WriteAllBytes(this.tag, new byte[2048]);
            Environment.SetEnvironmentVariable("ELNOVEX_TAG", this.tag);
            this.window.Show();
            // Pumps pending messages once so the shown window is handled before the tests reach
            // its controls.
            Application.DoEvents();
        }

        public void Dispose()
        {
            this.window.Dispose();
            File.Delete(this.tag);
            // Clears the variable so the next test sees only the file it creates itself.
            Environment.SetEnvironmentVariable("ELNOVEX_TAG", null);
        }

        private void Set(int address, int length, string format, string r60, bool crc)
        {
            Ui.Get<NumericUpDown>(this.window, "nudAddress").Value = address;
            Ui.Get<NumericUpDown>(this.window, "nudLength").Value = length;
            // format and r60 are names of private radio-button fields, read through reflection by
            // Ui.Get.
            Ui.Get<RadioButton>(this.window, format).Checked = true;
            Ui.Get<RadioButton>(this.window, r60).Checked = true;
            Ui.Get<CheckBox>(this.window, "cbCRC").Checked = crc;
        }

        private string[] Click(string button, string data = null)
        {
            if (data != null)
                Ui.Get<TextBox>(this.window, "tbData").Text = data;
            // Returns the texts of any message boxes shown during the click, so an empty array
            // means no message.
            return Ui.Run(() => Ui.ClickAndWait(this.window, button, "pnlReadWrite")).ToArray();
        }

        private string Data
        {
            get { return Ui.Get<TextBox>(this.window, "tbData").Text; }
        }

        [Fact]
        public void CharWrittenAtAnAddressReadsBackInHex()
        {
            this.Set(5, 2, "rbChar", "rbNotSet", false);
            Assert.Empty(this.Click("btnWrite", "AB"));
            this.Set(5, 2, "rbHex", "rbNotSet", false);
            Assert.Empty(this.Click("btnRead", ""));

            Assert.Equal("41 42", this.Data);
            // 'A' is 0x41 and 'B' is 0x42, written at offsets 5 and 6. The four-byte window from
            // offset 4 also checks that bytes 4 and 7 stay zero.
            Assert.Equal(new byte[] { 0, 0x41, 0x42, 0 }, new ArraySegment<byte>(File.ReadAllBytes(this.tag), 4, 4));
        }

        [Fact]
        public void R60CodeTagRoundTrip()
        {
            this.Set(0, 1, "rbByte", "rb002", false);
            Assert.Empty(this.Click("btnWrite", "65 0 67"));
            Assert.Equal(0xBE, File.ReadAllBytes(this.tag)[1]);
            this.Set(0, 1, "rbChar", "rb002", false);
            Assert.Empty(this.Click("btnRead", ""));

            // Expects eight characters back, though the length is 1: 'A' and 'C' in the first and
            // third places, with (char)500 everywhere else.
            Assert.Equal("A" + (char)500 + "C" + new string((char)500, 5), this.Data);
        }

        [Fact]
        public void WithoutATagFileNoTagIsShown()
        {
            // Dispose's later File.Delete does not throw when the file is already gone.
            File.Delete(this.tag);
            this.Set(0, 1, "rbChar", "rbNotSet", false);

            Assert.Equal(new[] { "No Tag in the field." }, this.Click("btnRead"));
            Assert.Equal(new[] { "No Tag in the field." }, this.Click("btnWrite", "A"));
        }

        [Fact]
        public void DataWrittenWithoutCrcGivesACrcErrorWhenReadWithCrc()
        {
            this.Set(0, 2, "rbChar", "rbNotSet", false);
            Assert.Empty(this.Click("btnWrite", "AB"));
            this.Set(0, 2, "rbChar", "rbNotSet", true);

            Assert.Equal(new[] { "CRC error." }, this.Click("btnRead", ""));
            Assert.Equal("", this.Data);
        }

        [Fact]
        public void DataWrittenWithCrcReadsBackWithCrc()
        {
            this.Set(0, 2, "rbChar", "rbNotSet", true);
            Assert.Empty(this.Click("btnWrite", "AB"));

            Assert.Empty(this.Click("btnRead", ""));
            Assert.Equal("AB", this.Data);
        }

        [Fact]
        public void DataThatIsNoCodeTagOfTheR60TypeIsRejected()
        {
            this.Set(0, 1, "rbChar", "rb001", false);

            // The box is pre-filled with "unchanged" so that the next assertion proves the
            // rejected read did not overwrite it.
            Assert.Equal(new[] { "The Code Tag type is wrong to this process." }, this.Click("btnRead", "unchanged"));
            Assert.Equal("unchanged", this.Data);
        }

        [Theory]
        [InlineData("rbByte", "rbNotSet", "65 6x")]
        [InlineData("rbByte", "rb001", "256")]
        [InlineData("rbBin", "rbNotSet", "")]
        public void DataTheFormatCannotTakeShowsAnErrorAndWritesNothing(string format, string r60, string data)
        {
            this.Set(0, 1, format, r60, false);

            Assert.Equal(new[] { "Invalid data for this format!" }, this.Click("btnWrite", data));
            // Comparing the whole file with 2048 zero bytes proves the rejected write changed
            // nothing.
            Assert.Equal(new byte[2048], File.ReadAllBytes(this.tag));
        }
    }
}
