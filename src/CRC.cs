using System;
namespace ModbusTestTool
{
    class CRC
    {
        /// <summary>
        /// Modbus RTU 的 CRC16 校验码
        /// </summary>
        /// <param name="hexString">帧内容的十六进制字符串</param>
        /// <returns>4个十六进制字符，低字节在前，可直接拼在帧后</returns>
        public static string ToModbusCRC16(string hexString)
        {
            byte[] bytes = FormatConvert.StrToHexByte(hexString);
            // Reflected polynomial 0xA001, starting from 0xFFFF. The low byte goes out first.
            ushort crc = 0xFFFF;
            for (int i = 0; i < bytes.Length; i++)
            {
                crc ^= bytes[i];
                for (int j = 0; j < 8; j++)
                {
                    if ((crc & 0x0001) != 0)
                    {
                        crc = (ushort)((crc >> 1) ^ 0xA001);
                    }
                    else
                    {
                        crc = (ushort)(crc >> 1);
                    }
                }
            }
            return (crc & 0xFF).ToString("X2") + (crc >> 8).ToString("X2");
        }
    }
}
