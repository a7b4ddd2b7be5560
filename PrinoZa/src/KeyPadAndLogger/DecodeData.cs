/*
 * Static helpers that decode a logger's binary file through a BinaryReader, plus shared file and
 * folder names and a licence property. Each reader seeks to an absolute offset from the stream
 * start and makes one Read call for a fixed byte count. If fewer bytes arrive, it throws an
 * Exception carrying the caller's message. Calls can therefore come in any order, but each leaves
 * the stream just past what it read. A data block is a six-byte timestamp, then little-endian
 * 16-bit words, then a four-byte CRC-32. CheckCRC verifies the CRC, and DecodeTimeStamp and
 * DecodeDataValues split the rest apart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PrinoZa.CRC;
using System.IO;
using PrinoZa.Licencing;

namespace PrinoZa.KeyPadAndLogger
{
    public class DecodeData
    {
        #region Definitions

        public static string COMPANY_NAME = "Northfield Instruments";
        public static string APP_FOLDER = "Data Harvester";
        public static string DECODE_LIBRARY_FOLDER = "Decode Library";
        public static string LICENCE_FILENAME = "GalnozoDataLoggerDecode.lic";
        private static string ENCRYPTION_KEY =
          @"AAIAAAAAAAHkrZxnbZXqyci8NJvDlVYhEHxLY9ptunAhdqLjlCBCh0TvqUFInXu5C/aUsHoXAvZ5DSr1314up0wB+cR+e/5Sugo0ppxvNZoi15A/hfQnpInOohZo9iwYUSO5I4lxT0Zpw9Q2ugB+j62qlX1lDihez0grrtOH/JlJ5k4HW03dmWLvNo/0fIsEb7WeDBTUmmvvEoHpf5GMb8iNlSLwzeW1O1+lu1w3HsdNV5L02svOXonMB3f4/emMHJg36y4FfDG9Auv/KIyMRl/nUw9J6rvXgrYdfA7PBrhW0ggpVvhLp+ktYArC+YGKpjPs3lsGC17/5HYJvzOO/eL9rbCO/XqAp4p98xDT48bzSlXt/V0=";

        public static string MODBUS_ERROR_FILE = "ModbusErrors.txt";
        public static string MODBUS_ERROR_FULL_FILENAME = string.Empty;

        /// <summary>
        /// Added to the one-byte year field, so stored years run from 2000 to 2255.
        /// </summary>
        public const int YEAR_BASE = 2000;
        /// <summary>
        /// A timestamp is six bytes: year offset, month, day, hour, minute, second.
        /// </summary>
        private static int TIMESTAMP_LENGTH = 6;
        private static int CRC_LENGTH = 4;

        /// <summary>
        /// OK when the stored and computed CRCs match. CommsError when they differ and the stored
        /// CRC is all zeros. DataCorruptError for any other mismatch. UnknownError when the check
        /// itself throws.
        /// </summary>
        public enum CRC_CHECK { OK, CommsError, DataCorruptError, UnknownError }

        #endregion

        #region Read and Decode Files from SDCard (these are compatible with ICR methods)

        /// <summary>
        /// Uses only the first six bytes and ignores the rest. It throws on fewer than six bytes,
        /// and the DateTime constructor also throws on out-of-range fields such as month 0 or 13,
        /// or hour 24.
        /// </summary>
        public static void DecodeTimeStamp(byte[] dataBlock, out DateTime dt)
        {
            dt = DateTime.MaxValue;

            try
            {
                if (dataBlock.Length < TIMESTAMP_LENGTH)
                {
                    throw new Exception("At least 6 bytes required to decode a Timestamp");
                }

                int yearOffset = (int)dataBlock[0];
                int month = (int)dataBlock[1];
                int timeDay = (int)dataBlock[2];
                int realYear = yearOffset + YEAR_BASE;
                int hour = (int)dataBlock[3];
                int min = (int)dataBlock[4];
                int sec = (int)dataBlock[5];

                dt = new DateTime(realYear, month, timeDay, hour, min, sec);

            }
            catch (Exception)
            {
                // Because dt is an out parameter, the caller's variable holds DateTime.MaxValue
                // when the exception propagates.
                dt = DateTime.MaxValue;
                throw;
            }
        }

        /// <summary>
        /// Reads six bytes at an absolute offset and passes them to the array overload, throwing
        /// errorMsg if the stream ends first.
        /// </summary>
        public static void DecodeTimeStamp(BinaryReader b, long offset, out DateTime dt, string errorMsg)
        {
            dt = DateTime.MaxValue;

            try
            {
                byte[] timeStampBytes = new byte[TIMESTAMP_LENGTH];

                b.BaseStream.Seek(offset, SeekOrigin.Begin);
                if (b.Read(timeStampBytes, 0, TIMESTAMP_LENGTH) != TIMESTAMP_LENGTH)
                {
                    throw new Exception(errorMsg);
                }

                DecodeTimeStamp(timeStampBytes, out dt);

            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Reads numBytes at an absolute offset into a new array. On a short read, the caller's
        /// variable is set to null before the errorMsg exception propagates. A negative numBytes
        /// fails at the allocation, outside the try.
        /// </summary>
        public static void ReadDataBlock(BinaryReader b, long offset, out byte[] dataRead, int numBytes, string errorMsg)
        {
            dataRead = new byte[numBytes];

            try
            {
                b.BaseStream.Seek(offset, SeekOrigin.Begin);
                if (b.Read(dataRead, 0, numBytes) != numBytes)
                {
                    dataRead = null;
                    throw new Exception(errorMsg);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Skips the leading timestamp and trailing CRC and turns the bytes between them into
        /// 16-bit words, so a block needs at least twelve bytes. An odd middle length drops its
        /// last byte: a 17-byte block leaves 7 data bytes and yields 3 words.
        /// </summary>
        public static void DecodeDataValues(byte[] dataBlock, out List<ushort> dataValues)
        {
            dataValues = new List<ushort>();

            try
            {
                int dataBytesLength = dataBlock.Length - TIMESTAMP_LENGTH - CRC_LENGTH;
                if (dataBytesLength < 2)
                {
                    throw new Exception("Invalid data block");
                }

                byte[] dataBytes = new byte[dataBytesLength];
                ushort[] dataWords = new ushort[dataBytesLength / 2];


                Buffer.BlockCopy(dataBlock, TIMESTAMP_LENGTH, dataBytes, 0, dataBytesLength);

                for (int i = 0; i < dataBytesLength / 2; i++)
                {
                    // The second byte of each pair is the high byte, so bytes 0x34, 0x12 give
                    // 0x1234.
                    dataWords[i] = (ushort)(dataBytes[2 * i + 1] << 8);
                    dataWords[i] += dataBytes[2 * i];
                }

                dataValues = dataWords.ToList();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Converts four bytes at offset with BitConverter, which follows the machine's byte order.
        /// A short read throws errorMsg.
        /// </summary>
        public static void AsInt32(BinaryReader b, int offset, out int decodedValue, string errorMsg)
        {
            decodedValue = 0;

            try
            {
                byte[] intBytes = new byte[4];

                b.BaseStream.Seek(offset, SeekOrigin.Begin);
                if (b.Read(intBytes, 0, 4) == 4)
                {
                    decodedValue = BitConverter.ToInt32(intBytes, 0);
                }
                else
                {
                    throw new Exception(errorMsg);
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Treats the last four bytes as the stored CRC and compares them, reversed, with
        /// Crc32.Calculate over the bytes before them. Any exception is caught and reported as
        /// UnknownError rather than thrown; a null block or one shorter than four bytes, which
        /// gives a negative array size, ends up here.
        /// </summary>
        public static CRC_CHECK CheckCRC(byte[] dataBlock)
        {
            CRC_CHECK retVal = CRC_CHECK.OK;

            try
            {
                byte[] dataCRCbytes = new byte[4];
                byte[] dataBytes = new byte[dataBlock.Length - 4];
                Buffer.BlockCopy(dataBlock, dataBlock.Length - 4, dataCRCbytes, 0, 4);
                Buffer.BlockCopy(dataBlock, 0, dataBytes, 0, dataBlock.Length - 4);

                byte[] calcCRCbytes = PrinoZa.CRC.Crc32.Calculate(dataBytes);

                // The stored CRC is in the reverse byte order of what Calculate returns, so it is
                // flipped before the byte-by-byte comparison.
                Array.Reverse(dataCRCbytes);

                if ((dataCRCbytes[0] == calcCRCbytes[0]) && (dataCRCbytes[1] == calcCRCbytes[1]) &&
                    (dataCRCbytes[2] == calcCRCbytes[2]) && (dataCRCbytes[3] == calcCRCbytes[3]))
                {
                    retVal = CRC_CHECK.OK;
                }
                else if ((dataCRCbytes[0] == 0) && (dataCRCbytes[1] == 0) &&
                    (dataCRCbytes[2] == 0) && (dataCRCbytes[3] == 0))
                {
                    retVal = CRC_CHECK.CommsError;
                }
                else
                {
                    retVal = CRC_CHECK.DataCorruptError;
                }

            }
            catch (Exception)
            {
                retVal = CRC_CHECK.UnknownError;
            }

            return retVal;
        }

        /// <summary>
        /// Reads the first headerLength bytes, CRC included, and throws unless CheckCRC returns OK.
        /// CommsError and UnknownError therefore also count as a bad header.
        /// </summary>
        public static void CheckHeaderCRC(BinaryReader b, int headerLength)
        {
            try
            {
                byte[] headerBlock = new byte[headerLength];

                b.BaseStream.Seek(0, SeekOrigin.Begin);
                if (b.Read(headerBlock, 0, headerLength) == headerLength)
                {
                    if (CheckCRC(headerBlock) != CRC_CHECK.OK)
                    {
                        throw new Exception("Bad CRC on header block");
                    }
                }
                else
                {
                    throw new Exception("Failed to read header");
                }
            }
            catch (Exception)
            {
                throw;
            }


        }

        /// <summary>
        /// Turns twelve bytes into 24 uppercase hex digits as three 4-byte groups, each written
        /// last byte first. A group 01 02 03 04 becomes "04030201".
        /// </summary>
        public static void DecodeSerialNumber(BinaryReader b, int offset, out string decodedStr, string errorMsg)
        {
            decodedStr = string.Empty;

            try
            {
                byte[] serialNumBytes = new byte[12];

                b.BaseStream.Seek(offset, SeekOrigin.Begin);
                if (b.Read(serialNumBytes, 0, 12) == 12)
                {
                    for (int i = 0; i <= 8; i = i + 4)
                    {
                        byte[] block = new byte[4];
                        Buffer.BlockCopy(serialNumBytes, i, block, 0, 4);
                        for (int j = 3; j >= 0; j--)
                        {
                            decodedStr += block[j].ToString("X2");
                        }
                    }
                }
                else
                {
                    throw new Exception(errorMsg);
                }

            }
            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// If the nameLen bytes equal DailyStatsHeader, the name is the marker "STATS". Because
        /// SequenceEqual also compares length, only nameLen 16 can match. Otherwise the bytes are
        /// decoded as UTF-8, and any zero padding is kept as NUL characters.
        /// </summary>
        public static void DecodeDeviceName(BinaryReader b, int offset, out string decodedName, int nameLen, string errorMsg)
        {
            decodedName = string.Empty;

            try
            {
                byte[] decodedNameBytes = new byte[nameLen];

                b.BaseStream.Seek(offset, SeekOrigin.Begin);
                if (b.Read(decodedNameBytes, 0, nameLen) == nameLen)
                {
                    if (decodedNameBytes.SequenceEqual(DailyStatsHeader))
                    {
                        decodedName = "STATS";
                    }
                    else
                    {
                        decodedName = System.Text.Encoding.UTF8.GetString(decodedNameBytes, 0, decodedNameBytes.Length);
                    }
                }
                else
                {
                    throw new Exception(errorMsg);
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Combines the two B1/B2 arrays into a little endian byte stream, and has
        /// little endian order and uses them to decode an int32 number.
        /// </summary>
        /// <param name="B1"></param>
        /// <param name="B2"></param>
        /// <returns></returns>
        public static int DecodeAsInt32LittleEndian(byte[] B1, byte[] B2)
        {
            // Takes the first two bytes of each array, with B1 as the low half. B1 {1,0} and B2
            // {2,0} give 0x00020001, which is 131073 on a little-endian machine.
            byte[] intBytes = new byte[4];
            Array.Copy(B1, 0, intBytes, 0, 2);
            Array.Copy(B2, 0, intBytes, 2, 2);

            return BitConverter.ToInt32(intBytes, 0);
        }

        /// <summary>
        /// Combines the two B1/B2 arrays into a big endian byte stream, and has
        /// big endian order and uses them to decode an int32 number.
        /// </summary>
        /// <param name="B1"></param>
        /// <param name="B2"></param>
        /// <returns></returns>
        public static int DecodeAsInt32BigEndian(byte[] B1, byte[] B2)
        {
            // The pairs are swapped so B2 is the low half, but each pair keeps its own byte order.
            // B1 {1,0} and B2 {2,0} give 0x00010002, which is 65538.
            byte[] intBytes = new byte[4];
            Array.Copy(B2, 0, intBytes, 0, 2);
            Array.Copy(B1, 0, intBytes, 2, 2);

            return BitConverter.ToInt32(intBytes, 0);
        }

        /// <summary>
        /// Sixteen-byte marker that DecodeDeviceName compares with a name field in order to report
        /// it as STATS.
        /// </summary>
        private static byte[] DailyStatsHeader = new byte[] {
            173, 222, 140, 205, 177, 197, 194, 141, 229, 234, 147, 169, 168, 229, 203, 193
        };

        #endregion

        #region LoggerLic Stuff

        /// <summary>
        /// Static, so one licence object is shared across the process, and nothing in this class
        /// assigns it.
        /// </summary>
        public static LoggerLicence LoggerLicenceInfo { get; set; }

        #endregion
    }
}
