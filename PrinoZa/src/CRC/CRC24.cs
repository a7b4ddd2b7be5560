namespace PrinoZa.CRC
{
    /// <summary>
    /// Table-driven CRC-24 (polynomial 0x864CFB, initial value 0xB704CE, no reflection, no final
    /// XOR; "123456789" gives 0x21CF02). Use: crc_init, crc_update for each piece of data, then
    /// Crc_Finalize.
    /// </summary>
    public class CRC24
    {
        private const uint POLYNOMIAL = 0x864CFB;
        private const uint INITIAL_VALUE = 0xB704CE;
        private const uint MASK = 0xFFFFFF;
        private static readonly uint[] Table = CreateTable();

        private static uint[] CreateTable()
        {
            uint[] table = new uint[256];
            for (uint i = 0; i < 256; i++)
            {
                uint value = i << 16;
                for (int bit = 0; bit < 8; bit++)
                {
                    value = ((value & 0x800000) != 0) ? (value << 1) ^ POLYNOMIAL : value << 1;
                }
                table[i] = value & MASK;
            }
            return table;
        }

        public uint crc_init()
        {
            return INITIAL_VALUE;
        }

        /// <summary>
        /// Folds the first len bytes of data into crc.
        /// </summary>
        public uint crc_update(uint crc, byte[] data, int len)
        {
            for (int i = 0; i < len; i++)
            {
                crc = (Table[((crc >> 16) ^ data[i]) & 0xFF] ^ (crc << 8)) & MASK;
            }
            return crc;
        }

        public uint Crc_Finalize(uint crc)
        {
            return crc & MASK;
        }
    }
}
