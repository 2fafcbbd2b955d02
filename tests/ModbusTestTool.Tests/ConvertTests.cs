/*
 * Checks CRC and FormatConvert against hand-worked values: the CRC's byte order, the letter codes
 * that map wire bytes to 16- and 32-bit values, hex text in both directions, the offset BCD
 * readers and a text-to-hex round trip. Each test uses fixed arrays, so every expected value can
 * be traced by hand.
 */
using System;
using Xunit;

namespace ModbusTestTool.Tests
{
    public class ConvertTests
    {
        /// <summary>
        /// Four distinct bytes, so each order yields a different value. The letter A names the
        /// first wire byte, and an order string lists the bytes from most to least significant:
        /// BADC reads 34 12 78 56.
        /// </summary>
        static readonly byte[] Wire = { 0x12, 0x34, 0x56, 0x78 };

        [Fact]
        public void CrcIsAppendedLowByteFirst()
        {
            // The register ends at 0x0A84 for this read request, printed low byte first as 84 then
            // 0A.
            Assert.Equal("840A", CRC.ToModbusCRC16("010300000001"));
            Assert.Equal("8974", CRC.ToModbusCRC16("0106000003E8"));
            // CRC 0x0A48: the high byte keeps its leading zero.
            Assert.Equal("480A", CRC.ToModbusCRC16("010600000001"));
        }

        [Fact]
        public void DWordOrdersMapTheWireBytes()
        {
            Assert.Equal(0x12345678u, FormatConvert.BytesToUInt32(Wire, 0, "ABCD"));
            Assert.Equal(0x34127856u, FormatConvert.BytesToUInt32(Wire, 0, "BADC"));
            // CDAB swaps the two 16-bit words and DCBA reverses all four bytes.
            Assert.Equal(0x56781234u, FormatConvert.BytesToUInt32(Wire, 0, "CDAB"));
            Assert.Equal(0x78563412u, FormatConvert.BytesToUInt32(Wire, 0, "DCBA"));
            byte[] negative = { 0xFF, 0xFF, 0xFF, 0xFE };
            // FF FF FF FE read as ABCD is 0xFFFFFFFE = -2. As CDAB it is 0xFFFEFFFF = -65537, so
            // the sign follows whichever byte lands on top.
            Assert.Equal(-2, FormatConvert.BytesToInt32(negative, 0, "ABCD"));
            Assert.Equal(-65537, FormatConvert.BytesToInt32(negative, 0, "CDAB"));
            Assert.Equal(unchecked((int)0xFEFFFFFF), FormatConvert.BytesToInt32(negative, 0, "DCBA"));
            Assert.Equal(unchecked((int)0xFFFFFEFF), FormatConvert.BytesToInt32(negative, 0, "BADC"));
            byte[] single = { 0x00, 0x00, 0xC1, 0x48, 0x00, 0x00 };
            // 0xC1480000 is -12.5 in IEEE 754 single precision. Starting at offset 2 shows the
            // reader skips the leading bytes, and each following array lays out the same value for
            // its own order.
            Assert.Equal(-12.5f, FormatConvert.BytesToSingle(single, 2, "ABCD"));
            Assert.Equal(-12.5f, FormatConvert.BytesToSingle(new byte[] { 0x48, 0xC1, 0x00, 0x00 }, 0, "BADC"));
            Assert.Equal(-12.5f, FormatConvert.BytesToSingle(new byte[] { 0x00, 0x00, 0xC1, 0x48 }, 0, "CDAB"));
            Assert.Equal(-12.5f, FormatConvert.BytesToSingle(new byte[] { 0x00, 0x00, 0x48, 0xC1 }, 0, "DCBA"));
        }

        [Fact]
        public void UnknownOrderGivesZero()
        {
            // Any order string other than the uppercase ones above gives zero rather than an
            // exception, including lowercase and empty strings; the hex writer gives eight zeros.
            Assert.Equal(0u, FormatConvert.BytesToUInt32(Wire, 0, "XYZW"));
            Assert.Equal(0, FormatConvert.BytesToInt32(Wire, 0, ""));
            Assert.Equal(0f, FormatConvert.BytesToSingle(Wire, 0, "abcd"));
            Assert.Equal("00000000", FormatConvert.SingleBytesToHex(Wire, "?"));
        }

        [Fact]
        public void WordOrderAbIsHighByteFirst()
        {
            // Offset 1 reads Wire[1] and Wire[2], 34 56: AB keeps that order and BA swaps it.
            Assert.Equal((ushort)0x3456, FormatConvert.BytesToUInt16(Wire, 1, "AB"));
            Assert.Equal((ushort)0x5634, FormatConvert.BytesToUInt16(Wire, 1, "BA"));
            byte[] minusTwo = { 0xFF, 0xFE };
            // FF FE is -2 as AB and 0xFEFF = -257 as BA.
            Assert.Equal((short)-2, FormatConvert.BytesToInt16(minusTwo, 0, "AB"));
            Assert.Equal((short)-257, FormatConvert.BytesToInt16(minusTwo, 0, "BA"));
        }

        [Fact]
        public void SingleBytesToHexWritesTheChosenOrder()
        {
            // BitConverter returns the host's byte order, 00 00 48 C1 on a little-endian machine,
            // and ABCD prints the value most significant first.
            byte[] little = BitConverter.GetBytes(-12.5f);
            Assert.Equal("C1480000", FormatConvert.SingleBytesToHex(little, "ABCD"));
            Assert.Equal("48C10000", FormatConvert.SingleBytesToHex(little, "BADC"));
            Assert.Equal("0000C148", FormatConvert.SingleBytesToHex(little, "CDAB"));
            Assert.Equal("000048C1", FormatConvert.SingleBytesToHex(little, "DCBA"));
        }

        [Fact]
        public void HexTextAndBytes()
        {
            // Spaces are skipped, lowercase digits are accepted, and a trailing lone digit becomes
            // a byte of its own: A gives 0x0A.
            Assert.Equal(new byte[] { 0x01, 0x03, 0xAB }, FormatConvert.StrToHexByte("01 03 ab"));
            Assert.Equal(new byte[] { 0x01, 0x03, 0x0A }, FormatConvert.StrToHexByte("01 03 A"));
            // The count limits how many bytes are written, 3 of 4 here, and a null array gives an
            // empty string.
            Assert.Equal("0103AB", FormatConvert.ByteToHexStr(new byte[] { 0x01, 0x03, 0xAB, 0xFF }, 3));
            Assert.Equal("", FormatConvert.ByteToHexStr(null, 3));
            // The Re variant writes the bytes in reverse order.
            Assert.Equal("0201", FormatConvert.byteToHexStrRe(new byte[] { 0x01, 0x02 }, 2));
            Assert.Equal("0A", FormatConvert.byteToHexStr(new byte[] { 0x0A }));
        }

        [Fact]
        public void BcdDigitsAreOffsetBy33()
        {
            Assert.Equal(3412m * 2, FormatConvert.BCDToFloat(new byte[] { 0x33, 0x45, 0x67, 0x33 }, 0, 2));
            Assert.Equal(12.3456m, FormatConvert.BCDToFloat_P(new byte[] { 0x00, 0x89, 0x67, 0xC5 }, 1, 1));
            Assert.Equal(-12.3456m, FormatConvert.BCDToFloat_P(new byte[] { 0x89, 0x67, 0x45 }, 0, 1));
            // Per the test's name, 0x33 is taken off each byte, so 0x3D leaves 0x0A, which is not
            // a decimal digit and makes BCDToFloat throw FormatException.
            Assert.Throws<FormatException>(() => FormatConvert.BCDToFloat(new byte[] { 0x3D, 0x33, 0x33, 0x33 }, 0, 1));
        }

        [Fact]
        public void ToHexAndUnHexRoundTrip()
        {
            // With true, ToHex writes lowercase pairs separated by commas, so the first eight
            // characters are 41,42,0a.
            Assert.Equal("41,42,0a", FormatConvert.ToHex("AB\n", "utf-8", true).Substring(0, 8));
            string hex = FormatConvert.ToHex("Modbus\t测试", "utf-8", true);
            // Decoding gives the text back with one trailing space added, and the assertion
            // expects that space.
            Assert.Equal("Modbus\t测试 ", FormatConvert.UnHex(hex, "utf-8"));
            // UnHex skips spaces and the newline between pairs.
            Assert.Equal("AB", FormatConvert.UnHex("41 42\n", "utf-8"));
            // A character that is not a hex digit throws ArgumentException with ParamName set to
            // hex.
            ArgumentException error = Assert.Throws<ArgumentException>(() => FormatConvert.UnHex("4G", "utf-8"));
            Assert.Equal("hex", error.ParamName);
        }
    }
}
