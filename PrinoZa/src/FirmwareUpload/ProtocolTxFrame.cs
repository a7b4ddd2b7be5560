/*
 * Builds an outgoing frame. feed collects payload bytes in groups of three, adds each group to a
 * running CRC-24 and writes it as four base64 characters after a reserved first byte. Finalize
 * encodes the last partial group, puts the start delimiter in that first byte, then appends the
 * payload end marker, the CRC as four more base64 characters and the end delimiter, and marks the
 * frame complete. GetRawFrame hands out the bytes only after that.
 */
using System;

namespace PrinoZa.FirmwareUpload
{
    public class ProtocolTxFrame : ProtocolFrame
    {
        /// <summary>
        /// Start delimiter, payload end marker, four checksum characters and end delimiter: 1 + 1 +
        /// 4 + 1.
        /// </summary>
        private const ushort FRAME_OVERHEAD = 7;
        /// <summary>
        /// 348 base64 characters hold 87 groups, which is 261 payload bytes.
        /// </summary>
        private const ushort MAX_RAW_DATA_LENGTH = 348;
        private const ushort MAX_FRAME_LENGTH = FRAME_OVERHEAD + MAX_RAW_DATA_LENGTH;
        private ushort PayloadCount { get; set; }
        private ushort RawFrameIndex { get; set; }
        private byte InputBufferIndex { get; set; }
        byte[] inputBuffer = new byte[3]; //operate on 3 bytes at a time which is 4 base64 characters
        byte[] rawFrame = new Byte[MAX_FRAME_LENGTH];
        uint crc;
        CRC.CRC24 crc24 = new PrinoZa.CRC.CRC24();
        public ProtocolTxFrame()
        {
            crc = crc24.crc_init();
            PayloadCount = 0;
            RawFrameIndex = 1; //reserve first byte for encoded length
            InputBufferIndex = 0;
        }
        /// <summary>
        /// Returns the internal array itself, not a copy; only the first size bytes belong to the
        /// frame.
        /// </summary>
        public Byte[] GetRawFrame(ref int size)
        {
            Byte[] retBuffer = null;
            if (IsComplete())
            {
                size = this.RawFrameIndex;
                retBuffer = this.rawFrame;
            }
            return retBuffer;
        }


        public int Finalize()
        {
            int finalize_result = -1;

            // feed sets PAYLOAD, so this branch is reached only after at least one byte was
            // accepted.
            if (this.stage == ProtocolFrame.Stage.PAYLOAD)
            {
                //encode the remaining buffer
                if (InputBufferIndex != 0)
                {
                    UpdateChecksumAndEncodeInputBuffer();
                }
                rawFrame[0] = ProtocolFrame.FRAME_START_DELIMITER;
                rawFrame[RawFrameIndex++] = ProtocolFrame.PAY_LOAD_END;

                // The CRC covers only the raw payload bytes; its own three bytes go straight to
                // EncodeInputBuffer and never enter it.
                crc = crc24.Crc_Finalize(crc);

                UInt32 temp = crc;
                for (int i = 0; i < 3; i++)
                {
                    inputBuffer[InputBufferIndex++] = (Byte)(temp & 0xFF);
                    temp = temp >> 8;
                }

                EncodeInputBuffer();

                rawFrame[RawFrameIndex++] = ProtocolFrame.FRAME_END_DELIMITER;
                this.stage = Stage.COMPLETE;
                finalize_result = 0;
            }
            else if (this.stage == ProtocolFrame.Stage.COMPLETE)
            {
                // A second call returns 0 without adding anything, so the frame is never encoded
                // twice.
                finalize_result = 0;
            }
            
            return finalize_result;
        }

        void UpdateChecksumAndEncodeInputBuffer()
        {
            try
            {
                crc = crc24.crc_update(crc, inputBuffer, InputBufferIndex);
                EncodeInputBuffer();
            }
            catch (Exception) { }
        }

        void EncodeInputBuffer()
        {
            try
            {
                // Keeps one slot free for the end delimiter; a group that does not fit is dropped,
                // though the group buffer is still reset.
                int check_buffer_length = MAX_FRAME_LENGTH - RawFrameIndex - 1;
                // Always 4 characters, since the group buffer holds 3 bytes; ToBase64CharArray
                // pads a group of 1 or 2 bytes with '='.
                char[] base64Buffer = new char[(int)Math.Ceiling(inputBuffer.Length / 3.0) * 4];
                int index = Convert.ToBase64CharArray(inputBuffer, 0, InputBufferIndex , base64Buffer, 0);
                if (check_buffer_length >= index)
                {
                    for (int i = 0; i < index; i++)
                    {
                        rawFrame[i + RawFrameIndex] = (Byte)base64Buffer[i];
                    }
                    RawFrameIndex += (ushort)index;
                }
                InputBufferIndex = 0; //start over
            }
            catch (Exception) { }
        }

        public uint feed(Byte character)
        {
            uint result = 0;
            // Once the payload limit is reached the byte is refused and 0 is returned, leaving the
            // stage as it was.
            if (PayloadCount < ProtocolFrame.MAX_PAY_LOAD_LENGTH)
            {
                inputBuffer[InputBufferIndex++] = character;
                if (InputBufferIndex == 3)
                {
                    UpdateChecksumAndEncodeInputBuffer();
                }
                //otherwise don't do anything, hang out until the buffer is full
                PayloadCount++;
                result = 1;
                stage = Stage.PAYLOAD;
            } 
            return result;
        }

        /// <summary>
        /// Stops at the first refused byte and returns how many bytes were accepted.
        /// </summary>
        public uint feed(Byte[] data, uint size)
        {
            uint index = 0;
            uint count_added = 1;
            while (index < size && count_added != 0)
            {
                Byte input = data[index];
                count_added = feed(input);
                index += count_added;
            }
            return index;
        }
    }
}
