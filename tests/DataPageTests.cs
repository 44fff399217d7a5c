/*
 * Drives the Data page of a shown AppWindow through its buttons. A .bis file is loaded through the
 * real file dialog, rows are edited and written, and the file named by ELNOVEX_TAG is then read
 * back to see which bytes the write changed. Each test builds a fresh window and files in the
 * constructor and removes them in Dispose.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace BIS_C_WinCE_App.Tests
{
    /// <summary>
    /// The Data page, with a tag file of 2048 zero bytes that ELNOVEX_TAG names.
    /// </summary>
    public class DataPageTests : IDisposable
    {
        private readonly string tag = Path.GetTempFileName();
        private readonly string bis = Path.GetTempFileName() + ".bis";
        private readonly AppWindow window = new AppWindow();
        private readonly DataGrid grid;

        public DataPageTests()
        {
            File.WriteAllBytes(this.tag, new byte[2048]);
            Environment.SetEnvironmentVariable("ELNOVEX_TAG", this.tag);
            this.window.Show();
            // Index 1 is the Data page, and DoEvents lets the switch and layout run before the
            // grid is fetched.
            Ui.Get<TabControl>(this.window, "tabControl").SelectedIndex = 1;
            Application.DoEvents();
            this.grid = Ui.Get<DataGrid>(this.window, "dgData");
        }

        public void Dispose()
        {
            this.window.Dispose();
            File.Delete(this.tag);
            File.Delete(this.bis);
            Environment.SetEnvironmentVariable("ELNOVEX_TAG", null);
        }

        private string[] Click(string button, Action<Form> dialog = null)
        {
            return Ui.Run(() => Ui.Get<Button>(this.window, button).PerformClick(), dialog).ToArray();
        }

        /// <summary>Loads the lines as a .bis file, chosen in the file dialog as a user does.</summary>
        private string[] Load(params string[] lines)
        {
            File.WriteAllLines(this.bis, lines);
            return this.Click("btnLoad", dialog =>
            {
                // Relies on the file dialog's focused control taking the path and on a button
                // captioned Open among its top-level controls.
                dialog.ActiveControl.Text = this.bis;
                foreach (Control control in dialog.Controls)
                    if (control.Text == "Open")
                        ((Button)control).PerformClick();
            });
        }

        private int Rows
        {
            // DataGrid has no row count of its own, so the count comes from the CurrencyManager
            // bound to its data source.
            get { return this.window.BindingContext[this.grid.DataSource].Count; }
        }

        [Fact]
        public void LoadShowsTheRowsOfTheFile()
        {
            Assert.Empty(this.Load("000000004142437F", "001000004445467F"));

            Assert.Equal(2, this.Rows);
            // The indexer is [row, column]. Columns 0 to 3 hold address, data, format and length,
            // and the second line's leading 0010 gives address 10.
            Assert.Equal("10", this.grid[1, 0].ToString());
            Assert.Equal("44 45 46", this.grid[1, 1].ToString());
            Assert.Equal("HE", this.grid[1, 2].ToString());
            Assert.Equal("3", this.grid[1, 3].ToString());
        }

        [Fact]
        public void AMalformedFileShowsAnErrorAndAnEmptyGridThatEditLeavesAlone()
        {
            this.Load("000000004142437F", "001000004445467F");
            // This current row will not exist after the failed load, so the later Edit click
            // checks that a stale index opens nothing.
            this.grid.CurrentRowIndex = 1;

            Assert.Equal(new[] { "Wrong format in the file " + this.bis + "!" }, this.Load("000000004142437F", "0010"));
            Assert.Equal(0, this.Rows);
            Assert.Empty(this.Click("btnEdit"));
        }

        [Fact]
        public void AnEditedRowShowsItsNewData()
        {
            this.Load("000000004142437F", "001000004445467F");
            this.grid.CurrentRowIndex = 1;

            Assert.Empty(this.Click("btnEdit", dialog =>
            {
                Ui.Get<TextBox>(dialog, "tbNewData").Text = "47 48";
                Ui.Get<Button>(dialog, "btnOk").PerformClick();
            }));
            Assert.Equal("47 48", this.grid[1, 1].ToString());
            Assert.Equal("2", this.grid[1, 3].ToString());
        }

        [Fact]
        public void WritePutsEveryRowAtItsAddress()
        {
            this.Load("000000004142437F", "001000004445467F");

            Assert.Empty(this.Click("btnWriteData"));
            byte[] memory = File.ReadAllBytes(this.tag);
            // Checks the bytes on both sides of each row, so neither a written trailing 7F nor a
            // shifted address goes unnoticed: the rows at 0 and 10 fill bytes 0 to 2 and 10 to 12.
            Assert.Equal(new byte[] { 0x41, 0x42, 0x43, 0 }, new ArraySegment<byte>(memory, 0, 4));
            Assert.Equal(new byte[] { 0, 0x44, 0x45, 0x46, 0 }, new ArraySegment<byte>(memory, 9, 5));
        }

        [Fact]
        public void WriteStopsAtTheFirstError()
        {
            // The middle row starts at 2047 and needs three bytes in a 2048-byte memory, so it
            // fails. By then the first row is written, and the third row, at 10, never is.
            this.Load("000000004142437F", "204700004445467F", "001000004748497F");

            Assert.Equal(new[] { "Data exceeds memory size." }, this.Click("btnWriteData"));
            byte[] memory = File.ReadAllBytes(this.tag);
            Assert.Equal(0x41, memory[0]);
            Assert.Equal(0, memory[10]);
        }
    }
}
