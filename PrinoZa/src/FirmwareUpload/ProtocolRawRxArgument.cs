using System;
using System.Collections.Generic;

namespace PrinoZa.FirmwareUpload
{
    /// <summary>
    /// The protocol raw rx argument class.
    /// </summary>
    public class ProtocolRawRxArgument
    {
        /// <summary>
        /// Gets or sets the raw data.
        /// </summary>
        private List<byte> RawData { get; set; }

        /// <summary>
        /// Ctor.
        /// </summary>
        public ProtocolRawRxArgument()
        {
            // Stays null until SetRawData succeeds, so IsValid is false and GetArgument returns
            // null.
            RawData = null;
        }

        /// <summary>
        /// The method returns the argument.
        /// </summary>
        /// <returns></returns>
        public byte[] GetArgument()
        {
            byte[] arg = null;

            try
            {
                if (IsValid())
                {
                    ushort size = 0;
                    byte[] rawDataBytes = RawData.ToArray();

                    size = (ushort)BitConverter.ToInt16(rawDataBytes, 0);

                    arg = new byte[size];

                    // The payload begins after the two size bytes. If fewer than size bytes
                    // follow, the call throws and the catch below returns null.
                    Buffer.BlockCopy(rawDataBytes, 2, arg, 0, size);
                }
            }
            catch (Exception)
            {
                arg = null;
            }

            // A zero-size argument is returned as null, the same as invalid or unreadable data.
            if (arg != null && arg.Length == 0)
            {
                arg = null;
            }

            return arg;
        }

        /// <summary>
        /// The method checks whether the raw data is valid.
        /// </summary>
        /// <returns>True(valid), False(otherwise)</returns>
        public bool IsValid()
        {
            return (RawData != null);
        }

        /// <summary>
        /// The method sets the raw data.
        /// </summary>
        /// <param name="_rawData"></param>
        public void SetRawData(byte[] _rawData)
        {
            try
            {
                // The first two bytes hold the payload length in machine byte order, little-endian
                // on Windows. The value is read as Int16 and cast back, so bytes 03 00 give 3 and
                // FF FF give 65535. A null or one-byte input throws here and leaves RawData
                // unchanged.
                ushort size = (ushort)BitConverter.ToInt16(_rawData, 0);

                List<byte> rawData = new List<byte>();
                // Keeps the two size bytes plus size payload bytes and drops anything after them.
                // For example, size 4 copies 6 bytes. Fewer bytes than the size leave RawData
                // unchanged.
                int end = size + 2;
                for (int i = 0; i < end; i++)
                {
                    rawData.Add(_rawData[i]);
                }
                RawData = rawData;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The method returns the size of the data.
        /// </summary>
        /// <returns></returns>
        public ushort GetSize()
        {
            ushort size = 0;

            try
            {
                if (IsValid())
                {
                    // Reads the size again from the stored prefix. It is 0 when no data has been
                    // set.
                    size = (ushort)BitConverter.ToInt16(RawData.ToArray(), 0);
                }
            }
            catch (Exception)
            {
                size = 0;
            }

            return size;
        }

        /// <summary>
        /// The method reads the data from the RawData bytes.
        /// </summary>
        /// <param name="data">the returned data</param>
        /// <param name="type">the type of data to read</param>
        /// <returns>true if there's data</returns>
        public bool Read(ref object data, Type type)
        {
            bool ret = false;

            try
            {
                byte[] arg = GetArgument();

                if (type == typeof(uint))
                {
                    // The stored size must equal the width of the type: 4 bytes for uint, 1 for
                    // byte.
                    if (GetSize() == 4 && IsValid())
                    {
                        ret = true;
                        data = (object)BitConverter.ToUInt32(arg, 0);
                    }
                }
                else if (type == typeof(byte))
                {
                    if (GetSize() == 1 && IsValid())
                    {
                        ret = true;
                        data = (object)arg[0];
                    }
                }
                else
                {
                    // Only uint and byte are read. Any other type returns false and leaves data as
                    // passed in.
                    ret = false;
                }
            }
            catch (Exception)
            {
                ret = false;
            }

            return ret;
        }
    }
}
