/*
 * Builds an outgoing message inside a transmit frame: the constructor writes the type byte and the
 * argument count byte, and each FeedArgument call appends one length-prefixed argument until the
 * announced count is reached.
 */
using System;
using System.Linq;

namespace PrinoZa.FirmwareUpload
{
    class ProtocolRawTxMessage
    {
        public byte Arguments { get; set; }
        public byte ExpectedArguments { get; set; }
        public bool Valid { get; set; }
        public ProtocolTxFrame txFrame = new ProtocolTxFrame();

        public ProtocolRawTxMessage(byte message_type, byte expectedArguments)
        {
            Arguments = 0;
            ExpectedArguments = expectedArguments;
            Valid = true;

            txFrame.feed(message_type);
            txFrame.feed(expectedArguments);
        }

        public ProtocolTxFrame GetTxFrame()
        { 
            return txFrame; 
        }

        /// <summary>
        /// ProtocolStack.SendMessage sends only when this is true.
        /// </summary>
        public Boolean IsComplete() 
        {
            if (Arguments == ExpectedArguments)
                return true;

            return false; 
        }

        /// <summary>
        /// Returns false once ExpectedArguments arguments were added. The prefix is the 2 bytes of
        /// size in host byte order from BitConverter, matching the 2 bytes the receive side skips
        /// per argument.
        /// </summary>
        public bool FeedArgument(byte[] data, ushort size)
        {
            bool status = false;
            try
            {
                if (Arguments < ExpectedArguments)
                {
                    Arguments++;
                    byte[] size_buffer = BitConverter.GetBytes(size);
                    txFrame.feed(size_buffer, (uint)size_buffer.Count());
                    for (int i = 0; i < data.Count(); i++)
                    {
                        txFrame.feed(data[i]);
                    }
                    status = true;
                }
            }
            catch (Exception) { }

            return status;
        }
    }
}
