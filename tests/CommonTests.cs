/*
 * Pins Common's conversions between the CH, BY, HE and BI data formats, the checked form that
 * follows each data byte with two copies of its bitwise complement, and the reading of .bis lines
 * into grid rows. Each test compares a whole result, so a change to separators, byte order or
 * padding fails here.
 */
using System.IO;
using Elnovex.RFID.Enumerations;
using Xunit;

namespace BIS_C_WinCE_App.Tests
{
    public class CommonTests
    {
        private const string Triple0 = "\0\u00FF\u00FF";

        [Theory]
        [InlineData(0, "CH", "AB")]
        [InlineData(1, "BY", "65 66")]
        [InlineData(2, "HE", "41 42")]
        [InlineData(3, "BI", "01000001 01000010")]
        [InlineData(4, "??", "")]
        public void ConvertDataShowsTheChosenFormat(ushort format, string formatName, string expected)
        {
            // Starts as ?? so the format 4 case holds whether the method leaves an unknown
            // format's name alone or writes ?? itself.
            string name = "??";
            Assert.Equal(expected, Common.ConvertData("AB", format, ref name));
            Assert.Equal(formatName, name);
        }

        /// <summary>
        /// Each data byte becomes itself plus two copies of its complement, so 0x41 gives 41 BE BE,
        /// and code points 500, 501 and 502 come out as bytes 00, 0A and 0D. Not_set adds nothing,
        /// while one data byte grows to eight triples under _002 and to two under _003.
        /// </summary>
        [Theory]
        [InlineData(R60Type.Not_set, "CH", "AB", "AB")]
        [InlineData(R60Type._001, "CH", "A", "A\u00BE\u00BE")]
        [InlineData(R60Type._001, "CH", "\u01F4", Triple0)]
        [InlineData(R60Type._001, "CH", "\u01F5\u01F6", "\n\u00F5\u00F5\r\u00F2\u00F2")]
        [InlineData(R60Type._002, "HE", "41", "A\u00BE\u00BE" + Triple0 + Triple0 + Triple0 + Triple0 + Triple0 + Triple0 + Triple0)]
        [InlineData(R60Type._003, "BY", "65", "A\u00BE\u00BE" + Triple0)]
        [InlineData(R60Type._003, "BI", "01000001 01000010", "A\u00BE\u00BEB\u00BD\u00BD")]
        public void ConvertDataToCharAddsComplementsAndPadding(R60Type type, string format, string data, string expected)
        {
            Assert.Equal(expected, Common.ConvertDataToChar(type, format, data));
        }

        [Fact]
        public void ConvertDataToCharLeavesBadTokensToTheCaller()
        {
            // Bad tokens raise straight out of ConvertDataToChar: 4G is not hex, 256 does not fit
            // a byte, and the trailing space under _001 ends in ArgumentOutOfRangeException, so
            // callers have to check the text first.
            Assert.Throws<System.FormatException>(() => Common.ConvertDataToChar(R60Type.Not_set, "HE", "4G"));
            Assert.Throws<System.OverflowException>(() => Common.ConvertDataToChar(R60Type.Not_set, "BY", "256"));
            Assert.Throws<System.ArgumentOutOfRangeException>(() => Common.ConvertDataToChar(R60Type._001, "HE", "41 "));
        }

        [Theory]
        [InlineData("CH", "A\u01F4\u01F5\u01F6", "41000A0D")]
        [InlineData("HE", "41 42", "4142")]
        [InlineData("BY", "65 66", "4142")]
        [InlineData("BI", "01000001 01000010", "4142")]
        public void ConvertDataToHexGivesTheCommandData(string format, string data, string expected)
        {
            Assert.Equal(expected, Common.ConvertDataToHex(format, data));
        }

        [Theory]
        [InlineData("A\u00BE\u00BE", true)]
        [InlineData("A\u00BE\u00BF", false)]
        [InlineData("A\u00BE\u00BEB\u00BD\u00BDC\u00BC\u00BC", false)]
        public void Check60RDataNeedsTwoComplementsAndAKnownLength(string data, bool good)
        {
            Assert.Equal(good, Common.Check60RData(data));
        }

        [Fact]
        public void Filter60RDataKeepsTheDataBytes()
        {
            Assert.Equal("AB", Common.Filter60RData("A\u00BE\u00BEB\u00BD\u00BD"));
        }

        [Fact]
        public void ProcessBISFileReadsEveryLine()
        {
            string path = Path.GetTempFileName();
            // The first four digits give the decimal address, so 0010 becomes 10, and the last
            // byte pair is not kept in Data, so 414243 followed by 7F yields three bytes.
            File.WriteAllLines(path, new[] { "001000004142437F", "002000004400" });
            DataGridItemCollection items = null;

            Assert.True(Common.ProcessBISFile(path, ref items));
            Assert.Equal(2, items.Count);
            Assert.Equal(10u, items[0].Address);
            Assert.Equal("41 42 43", items[0].Data);
            Assert.Equal("HE", items[0].Format);
            Assert.Equal(3u, items[0].Length);
            Assert.Equal(20u, items[1].Address);
            Assert.Equal("44", items[1].Data);
            File.Delete(path);
        }

        [Fact]
        public void ProcessBISFileRejectsAMalformedLine()
        {
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, new[] { "001000004142437F", "0010" });
            DataGridItemCollection items = null;

            // One short line fails the whole file and drops the good line before it, yet items is
            // still set to an empty collection rather than left null.
            Assert.False(Common.ProcessBISFile(path, ref items));
            Assert.Empty(items);
            File.Delete(path);
        }
    }
}
