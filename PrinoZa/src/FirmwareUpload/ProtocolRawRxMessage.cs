/*
 * Turns a completed receive frame into a message type and a list of arguments. Factory reads the
 * decoded payload as a type byte, an argument count byte, then one block per argument, and
 * replaces the message's state only when the count and the total length both match exactly.
 * GetArgument then hands out arguments by index, returning null for anything out of range.
 */
using System;
using System.Collections.Generic;

namespace PrinoZa.FirmwareUpload
{
    class ProtocolRawRxMessage
    {
        public List<ProtocolRawRxArgument> Raw_RX_Argument_Array { get; private set; }
        public Byte GetNumberOfArguments { get; private set; }
        public Byte GetType { get; private set; }
        public ProtocolRxFrame RxFrame { get; private set; }
        /// <summary>
        /// Counts must be strictly below this, so a message carries at most 10 arguments.
        /// </summary>
        private const Byte MAX_ARGUMENTS = 11;

        public ProtocolRawRxMessage()
        {
            Raw_RX_Argument_Array = new List<ProtocolRawRxArgument>();
            GetNumberOfArguments = 0;
            GetType = 0;
            RxFrame = null;
        }

        /// <summary>
        /// Returns null when index is not below the parsed argument count, including on a message
        /// that was never parsed successfully.
        /// </summary>
        public ProtocolRawRxArgument GetArgument(Byte index)
        {
            ProtocolRawRxArgument argument = null;
            try
            {
                if (index < GetNumberOfArguments)
                {
                    argument = Raw_RX_Argument_Array[index];
                }
            }
            catch (Exception) { argument = null; }
            return argument;
        }

        /// <summary>
        /// A null frame, a payload under 2 bytes, too many arguments or a length mismatch all
        /// return without touching the current state; an exception clears it instead.
        /// </summary>
        public void Factory(ProtocolRxFrame rx_frame)
        {
            List<ProtocolRawRxArgument> temp_rx_raw_args = new List<ProtocolRawRxArgument>();
            try
            {
                if (rx_frame == null)
                {
                    return;
                }
                    
                int size = 0;
                Byte[] pay_load = rx_frame.GetPayLoad(ref size);
                if (size >= 2)
                {
                    Byte type = pay_load[0];
                    Byte args = pay_load[1];
                    if (args < MAX_ARGUMENTS)
                    {
                        Byte[] local_buffer = new Byte[size];
                        int index = 2;
                        Byte i;
                        for (i = 0; (i < args) && (index < size - 2); i++)
                        {
                            // Copies everything from the current position to the end, so the next
                            // argument's bytes start at the front of local_buffer.
                            System.Buffer.BlockCopy(pay_load, index, local_buffer, 0, size - index);
                            ProtocolRawRxArgument new_raw_rx_argument = new ProtocolRawRxArgument();
                            new_raw_rx_argument.SetRawData(local_buffer);
                            int raw_size = new_raw_rx_argument.GetSize();
                            if (raw_size == 0)
                            {
                                break;
                            }
                            temp_rx_raw_args.Add(new_raw_rx_argument);
                            // Skips the argument data plus its 2-byte length prefix. For example,
                            // a payload of type, 1, a 2-byte length and 3 data bytes has size 7;
                            // if the argument reports size 3, index goes from 2 to 7.
                            index += (raw_size + 2);
                        }
                        // Accepts only when every announced argument was read and the last one
                        // ends exactly at the payload end; in the example, i is 1 and index equals
                        // size 7.
                        if ((i == args) && (index == size))
                        {
                            this.RxFrame = rx_frame;
                            Raw_RX_Argument_Array.Clear();
                            Raw_RX_Argument_Array.AddRange(temp_rx_raw_args);
                            GetNumberOfArguments = i;
                            GetType = type;
                        }
                    }
                }
            }
            catch (Exception) {
                RxFrame = null;
                Raw_RX_Argument_Array.Clear();
                GetNumberOfArguments = 0;
                GetType = 0;
            }
        }
    }
}
