using System;
using System.Linq;
using System.Text;
namespace ModbusTestTool
{
    class FormatConvert
    {
        /// <summary>
        ///  2个bytes合成1个无符号整数
        /// </summary>
        /// <param name="bytes">传输的字节数组</param>
        /// <param name="BeginIndex">起始位置</param>
        /// <param name="DataFormat">字节顺序</param>
        /// <returns>ushort数</returns>
        public static ushort BytesToUInt16(byte[] bytes, int BeginIndex, string DataFormat)
        {
            byte[] temp = new byte[2];
            // Only "AB" means the high byte comes first. Any other string is read low byte first.
            if (DataFormat == "AB")
            {
                temp[0] = bytes[BeginIndex + 1];
                temp[1] = bytes[BeginIndex];
            }
            else
            {
                temp[0] = bytes[BeginIndex];
                temp[1] = bytes[BeginIndex + 1];
            }
            return BitConverter.ToUInt16(temp, 0);
        }
        public static short BytesToInt16(byte[] bytes, int BeginIndex, string DataFormat)
        {
            byte[] temp = new byte[2];
            // Only "AB" means the high byte comes first. Any other string is read low byte first.
            if (DataFormat == "AB")
            {
                temp[0] = bytes[BeginIndex + 1];
                temp[1] = bytes[BeginIndex];
            }
            else
            {
                temp[0] = bytes[BeginIndex];
                temp[1] = bytes[BeginIndex + 1];
            }
            return BitConverter.ToInt16(temp, 0);
        }
        /// <summary>
        ///  4个bytes合成1个无符号整数
        /// </summary>
        /// <param name="bytes">传输的字节数组</param>
        /// <param name="BeginIndex">起始位置</param>
        /// <param name="DataFormat">字节顺序</param>
        /// <returns>UInt32数</returns>
        public static UInt32 BytesToUInt32(byte[] bytes, int BeginIndex, string DataFormat)
        {
            byte[] temp = new byte[4];
            // BitConverter reads temp least significant byte first on this platform, so each case
            // copies the wire bytes into that order. For wire bytes 12 34 56 78: ABCD gives
            // 0x12345678, BADC gives 0x34127856, CDAB gives 0x56781234 and DCBA gives 0x78563412.
            // Any other format string leaves temp zeroed, so the result is 0.
            switch (DataFormat)
            {
                case "ABCD":
                    temp[0] = bytes[BeginIndex + 3];
                    temp[1] = bytes[BeginIndex + 2];
                    temp[2] = bytes[BeginIndex + 1];
                    temp[3] = bytes[BeginIndex];
                    break;
                case "BADC":
                    temp[0] = bytes[BeginIndex + 2];
                    temp[1] = bytes[BeginIndex + 3];
                    temp[2] = bytes[BeginIndex];
                    temp[3] = bytes[BeginIndex + 1];
                    break;
                case "CDAB":
                    temp[0] = bytes[BeginIndex + 1];
                    temp[1] = bytes[BeginIndex];
                    temp[2] = bytes[BeginIndex + 3];
                    temp[3] = bytes[BeginIndex + 2];
                    break;
                case "DCBA":
                    temp[0] = bytes[BeginIndex];
                    temp[1] = bytes[BeginIndex + 1];
                    temp[2] = bytes[BeginIndex + 2];
                    temp[3] = bytes[BeginIndex + 3];
                    break;
            }
            return BitConverter.ToUInt32(temp, 0);
        }

        /// <summary>
        /// 四个byte转Single
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="BeginIndex"></param>
        /// <param name="DataFormat"></param>
        /// <returns></returns>
        public static float BytesToSingle(byte[] bytes, int BeginIndex, string DataFormat)
        {
            byte[] temp = new byte[4];
            // Same byte order mapping as BytesToUInt32. The reordered bits are read as an IEEE
            // single, and an unknown format returns 0.0f.
            switch (DataFormat)
            {
                case "ABCD":
                    temp[0] = bytes[BeginIndex + 3];
                    temp[1] = bytes[BeginIndex + 2];
                    temp[2] = bytes[BeginIndex + 1];
                    temp[3] = bytes[BeginIndex];
                    break;
                case "BADC":
                    temp[0] = bytes[BeginIndex + 2];
                    temp[1] = bytes[BeginIndex + 3];
                    temp[2] = bytes[BeginIndex];
                    temp[3] = bytes[BeginIndex + 1];
                    break;
                case "CDAB":
                    temp[0] = bytes[BeginIndex + 1];
                    temp[1] = bytes[BeginIndex];
                    temp[2] = bytes[BeginIndex + 3];
                    temp[3] = bytes[BeginIndex + 2];
                    break;
                case "DCBA":
                    temp[0] = bytes[BeginIndex];
                    temp[1] = bytes[BeginIndex + 1];
                    temp[2] = bytes[BeginIndex + 2];
                    temp[3] = bytes[BeginIndex + 3];
                    break;
            }
            return BitConverter.ToSingle(temp, 0);
        }

        public static string SingleBytesToHex(byte[] bytes, string DataFormat)
        {
            byte[] temp = new byte[4];
            // This always reads bytes[0..3], with no start offset. bytes holds the value least
            // significant byte first, as BitConverter.GetBytes gives it, so ABCD prints the value
            // most significant byte first. An unknown format gives "00000000".
            switch (DataFormat)
            {
                case "ABCD":
                    temp[0] = bytes[3];
                    temp[1] = bytes[2];
                    temp[2] = bytes[1];
                    temp[3] = bytes[0];
                    break;
                case "BADC":
                    temp[0] = bytes[2];
                    temp[1] = bytes[3];
                    temp[2] = bytes[0];
                    temp[3] = bytes[1];
                    break;
                case "CDAB":
                    temp[0] = bytes[1];
                    temp[1] = bytes[0];
                    temp[2] = bytes[3];
                    temp[3] = bytes[2];
                    break;
                case "DCBA":
                    temp[0] = bytes[0];
                    temp[1] = bytes[1];
                    temp[2] = bytes[2];
                    temp[3] = bytes[3];
                    break;
            }
            return temp[0].ToString("X2") + temp[1].ToString("X2") + temp[2].ToString("X2") + temp[3].ToString("X2");
        }

        /// <summary>
        ///  4个bytes合成1个整数
        /// </summary>
        /// <param name="bytes">传输的字节数组</param>
        /// <param name="BeginIndex">起始位置</param>
        /// <param name="DataFormat">字节顺序</param>
        /// <returns>整数</returns>
        public static Int32 BytesToInt32(byte[] bytes, int BeginIndex, string DataFormat)
        {
            byte[] temp = new byte[4];
            // Same byte order mapping as BytesToUInt32, read as a signed value. An unknown format
            // returns 0.
            switch (DataFormat)
            {
                case "ABCD":
                    temp[0] = bytes[BeginIndex + 3];
                    temp[1] = bytes[BeginIndex + 2];
                    temp[2] = bytes[BeginIndex + 1];
                    temp[3] = bytes[BeginIndex];
                    break;
                case "BADC":
                    temp[0] = bytes[BeginIndex + 2];
                    temp[1] = bytes[BeginIndex + 3];
                    temp[2] = bytes[BeginIndex];
                    temp[3] = bytes[BeginIndex + 1];
                    break;
                case "CDAB":
                    temp[0] = bytes[BeginIndex + 1];
                    temp[1] = bytes[BeginIndex];
                    temp[2] = bytes[BeginIndex + 3];
                    temp[3] = bytes[BeginIndex + 2];
                    break;
                case "DCBA":
                    temp[0] = bytes[BeginIndex];
                    temp[1] = bytes[BeginIndex + 1];
                    temp[2] = bytes[BeginIndex + 2];
                    temp[3] = bytes[BeginIndex + 3];
                    break;
            }
            return BitConverter.ToInt32(temp, 0);
        }

        /// <summary>
        /// BCD 码转浮点数
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="begin"></param>
        /// <returns></returns>
        public static decimal BCDToFloat(byte[] temp, int begin, int Multiplier)
        {
            // Each byte has 0x33 subtracted, and the hex digits of the result are read as decimal
            // digits, so every nibble must then be 0 to 9 or ToUInt16 throws FormatException. The
            // byte at begin is the lowest pair and gives hundredths, and Multiplier scales every
            // term. Example: 33 45 67 33 gives 00, 12, 34, 00, so the result is (3400 + 12) *
            // Multiplier = 3412 * Multiplier.
            return Convert.ToUInt16((temp[begin + 3] - 0x33).ToString("X")) * 10000m * Multiplier
                                + Convert.ToUInt16((temp[begin + 2] - 0x33).ToString("X")) * 100m * Multiplier
                                + Convert.ToUInt16((temp[begin + 1] - 0x33).ToString("X")) * Multiplier * 1m
                                + Convert.ToUInt16((temp[begin] - 0x33).ToString("X")) * 0.01m * Multiplier;
        }
        public static decimal BCDToFloat_P(byte[] temp, int begin, int Multiplier)
        {
            // The top bit of the raw byte at begin + 2 selects the sign: when set the result keeps
            // the sign of Multiplier, otherwise Multiplier is negated. Only the low 7 bits of that
            // byte minus 0x33 count as digits. The three pairs give units, hundredths and
            // ten-thousandths.
            if (Convert.ToString(temp[begin + 2], 2).PadLeft(8, '0').Substring(0, 1) == "1")
            {
                return Convert.ToUInt16(((temp[begin + 2] - 0x33) % 128).ToString("X")) * Multiplier * 1m
                                + Convert.ToUInt16((temp[begin + 1] - 0x33).ToString("X")) * 0.01m * Multiplier
                                + Convert.ToUInt16((temp[begin] - 0x33).ToString("X")) * 0.0001m * Multiplier;
            }
            else
            {
                Multiplier = -Multiplier;
                return Convert.ToUInt16(((temp[begin + 2] - 0x33) % 128).ToString("X")) * Multiplier * 1m
                                + Convert.ToUInt16((temp[begin + 1] - 0x33).ToString("X")) * 0.01m * Multiplier
                                + Convert.ToUInt16((temp[begin] - 0x33).ToString("X")) * 0.0001m * Multiplier;
            }
        }
        /// <summary>
        /// 十六进制字符串转化为Byte[]
        /// </summary>
        /// <param name="hexString">待转化字串</param>
        /// <returns>转化后的Byte[]</returns>
        public static Byte[] StrToHexByte(string hexString)
        {
            // Spaces are removed first, so "01 03" and "0103" give the same two bytes. A lone last
            // digit is a byte of its own: "01 03 A" gives 01 03 0A.
            hexString = hexString.Replace(" ", "");
            if ((hexString.Length % 2) != 0)
                hexString = hexString.Insert(hexString.Length - 1, "0");
            byte[] returnBytes = new byte[hexString.Length / 2];
            for (int i = 0; i < returnBytes.Length; i++)
                returnBytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            return returnBytes;
        }

        /// <summary>
        /// byte数组转换十六进制字符串
        /// </summary>
        /// <param name="bytes">待转换的数组</param>
        /// <param name="lenth">转换的长度</param>
        /// <returns></returns>
        public static string ByteToHexStr(byte[] bytes, int lenth)
        {
            StringBuilder returnStr = new StringBuilder();
            if (bytes != null)
            {

                // lenth must not exceed bytes.Length. A null array gives an empty string.
                for (int i = 0; i < lenth; i++)
                {
                    returnStr.Append(bytes[i].ToString("X2"));
                }
            }
            return returnStr.ToString();
        }
        public static string byteToHexStrRe(byte[] bytes, int lenth)
        {
            string returnStr = "";
            if (bytes != null)
            {

                for (int i = 0; i < lenth; i++)
                {
                    // The output starts from bytes[lenth - 1], so {01, 02} with lenth 2 gives
                    // "0201".
                    returnStr = returnStr + bytes[lenth - i - 1].ToString("X2");
                }
            }
            return returnStr;
        }
        public static string byteToHexStr(byte[] bytes)
        {
            string returnStr = "";
            if (bytes != null)
            {

                for (int i = 0; i < bytes.Length; i++)
                {
                    returnStr = returnStr + bytes[i].ToString("X2");
                }
            }
            return returnStr;
        }
        /// <summary>
        /// 字符串转十六进制
        /// </summary>
        /// <param name="s">源字符串</param>
        /// <param name="charset">字符集,utf-8,gb2312</param>
        /// <param name="fenge">是否每字符用逗号分隔</param>
        /// <returns></returns>
        public static string ToHex(string s, string charset, bool fenge)
        {
            // The padding space is added to the characters before encoding, so the byte count can
            // still be odd with a multibyte charset.
            if ((s.Length % 2) != 0)
            {
                s += " ";//空格
            }
            System.Text.Encoding chs = System.Text.Encoding.GetEncoding(charset);
            byte[] bytes = chs.GetBytes(s);
            string str = "";
            for (int i = 0; i < bytes.Length; i++)
            {
                // Each byte takes two digits (0x0A gives "0a"), so UnHex can pair them again, and
                // the text is lowercased at the end.
                str += string.Format("{0:X2}", bytes[i]);
                // Commas go only between bytes, never after the last one.
                if (fenge && (i != bytes.Length - 1))
                {
                    str += string.Format("{0}", ",");
                }
            }
            return str.ToLower();
        }
        /// <summary>
        /// 十六进制转字符串
        /// </summary>
        /// <param name="hex">十六进制字符串</param>
        /// <param name="charset">字符集utf-8,gb2312</param>
        /// <returns></returns>

        public static string UnHex(string hex, string charset)
        {
            if (hex == null)
                throw new ArgumentNullException("hex");
            // Commas, newlines, backslashes and spaces are stripped, so the output of ToHex with
            // separators can be fed back in.
            hex = hex.Replace(",", "");
            hex = hex.Replace("\n", "");
            hex = hex.Replace("\\", "");
            hex = hex.Replace(" ", "");
            // A lone last digit is a byte of its own, as in StrToHexByte.
            if (hex.Length % 2 != 0)
            {
                hex = hex.Insert(hex.Length - 1, "0");
            }
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
            {
                // Any parse failure becomes an ArgumentException naming hex, and the original
                // exception is dropped.
                try
                {
                    // 每两个字符是一个byte.  
                    bytes[i] = byte.Parse(hex.Substring(i * 2, 2),
                    System.Globalization.NumberStyles.HexNumber);
                }
                catch
                {
                    // Rethrow an exception with custom message.  
                    throw new ArgumentException("hex is not a valid hex number!", "hex");
                }
            }
            // GetEncoding throws ArgumentException for a charset name it does not know.
            System.Text.Encoding chs = System.Text.Encoding.GetEncoding(charset);
            return chs.GetString(bytes);
        }
    }
}
