using System;
using System.Text;

namespace PrinoZa.CRC
{
    /// <summary>
    /// The standard CRC-32 (reflected polynomial 0xEDB88320, initial value and final XOR
    /// 0xFFFFFFFF; "123456789" gives 0xCBF43926).
    /// </summary>
    public static class Crc32
    {
        private const uint POLYNOMIAL = 0xEDB88320;
        private static readonly uint[] Table = CreateTable();

        private static uint[] CreateTable()
        {
            uint[] table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint value = i;
                for (int bit = 0; bit < 8; bit++)
                {
                    value = ((value & 1) != 0) ? (value >> 1) ^ POLYNOMIAL : value >> 1;
                }
                table[i] = value;
            }
            return table;
        }

        /// <summary>
        /// The CRC-32 of the whole array.
        /// </summary>
        public static uint Compute(byte[] data)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in data)
            {
                crc = Table[(crc ^ b) & 0xFF] ^ (crc >> 8);
            }
            return ~crc;
        }

        /// <summary>
        /// The CRC-32 of the data as 4 bytes, most significant first.
        /// </summary>
        public static byte[] Calculate(byte[] data)
        {
            byte[] result = BitConverter.GetBytes(Compute(data));
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(result);
            }
            return result;
        }

        /// <summary>
        /// The CRC-32 of the text's ASCII bytes.
        /// </summary>
        public static uint CRC32String(string text)
        {
            return Compute(Encoding.ASCII.GetBytes(text));
        }
    }
}
