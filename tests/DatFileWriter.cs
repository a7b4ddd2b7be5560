/*
 * Builds logger .DAT file bytes in memory and writes them out. The constructor lays out a header,
 * Block appends fixed-length records, Corrupt damages the newest record, and Write saves the
 * header followed by the records in the order they were added. Each record holds a timestamp, the
 * values and its own CRC. StoreCrc fills the last four bytes of both the header and each record,
 * so each must be sized with those four bytes at its end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PrinoZa.CRC;

namespace PrinoZa.Tests
{
    /// <summary>
    /// Writes logger .DAT files in the layout LogFileInformation reads (shared/notes/logger.md).
    /// </summary>
    public class DatFileWriter
    {
        private readonly List<byte[]> blocks = new List<byte[]>();
        private readonly byte[] header;
        private readonly int words;

        public DatFileWriter(int version, int words, int slaveId = 0, string name = "PUMP1")
        {
            this.words = words;
            // Six timestamp bytes, two bytes per word and a four-byte CRC: with words = 3 a block
            // is 10 + 6 = 16 bytes.
            int blockLength = 10 + 2 * words;
            byte[] nameBytes = Encoding.UTF8.GetBytes(name);
            // A version-0 header is 16 bytes: length, version, block length and CRC. Later
            // versions add a slave id, bytes 16 to 27, a name length and the name before the CRC,
            // so PUMP1 gives 32 + 5 + 4 = 41.
            int length = version > 0 ? 32 + nameBytes.Length + 4 : 16;
            header = new byte[length];
            BitConverter.GetBytes(length).CopyTo(header, 0);
            BitConverter.GetBytes(version).CopyTo(header, 4);
            BitConverter.GetBytes(blockLength).CopyTo(header, 8);
            if (version > 0)
            {
                BitConverter.GetBytes(slaveId).CopyTo(header, 12);
                Enumerable.Range(1, 12).Select(i => (byte)i).ToArray().CopyTo(header, 16);
                BitConverter.GetBytes(nameBytes.Length).CopyTo(header, 28);
                nameBytes.CopyTo(header, 32);
            }
            StoreCrc(header);
        }

        /// <summary>
        /// The CRC of all but the last 4 bytes, stored in the reverse order of Crc32.Calculate.
        /// </summary>
        public static void StoreCrc(byte[] data)
        {
            // The CRC covers everything before the last four bytes, so the CRC slot itself is left
            // out and the caller must leave those bytes free.
            byte[] crc = Crc32.Calculate(data.Take(data.Length - 4).ToArray());
            Array.Reverse(crc);
            crc.CopyTo(data, data.Length - 4);
        }

        public DatFileWriter Block(DateTime time, params int[] values)
        {
            byte[] block = new byte[10 + 2 * words];
            // The year is kept as one byte counting from 2000, so years outside 2000 to 2255 wrap
            // in the byte cast.
            block[0] = (byte)(time.Year - 2000);
            block[1] = (byte)time.Month;
            block[2] = (byte)time.Day;
            block[3] = (byte)time.Hour;
            block[4] = (byte)time.Minute;
            block[5] = (byte)time.Second;
            for (int i = 0; i < values.Length; i++)
            {
                // The ushort cast keeps only 16 bits, so 70000 stores 4464. Words with no value
                // given stay zero.
                BitConverter.GetBytes((ushort)values[i]).CopyTo(block, 6 + 2 * i);
            }
            StoreCrc(block);
            blocks.Add(block);
            return this;
        }

        /// <summary>
        /// Spoils the CRC of the block last added.
        /// </summary>
        public DatFileWriter Corrupt()
        {
            // Flips the first value byte after its CRC was stored, so the stored CRC no longer
            // matches; Last throws if no block has been added.
            blocks.Last()[6] ^= 0xFF;
            return this;
        }

        public void Write(string path)
        {
            // The header comes first, then the blocks in the order they were added.
            File.WriteAllBytes(path, header.Concat(blocks.SelectMany(b => b)).ToArray());
        }
    }
}
