/*
 * Reassembles a received frame one byte at a time with a state machine. A start delimiter resets
 * it, payload characters are base64-decoded in groups of four into the payload buffer, a payload
 * end marker switches to four checksum characters, and the end delimiter checks a CRC-24 over the
 * decoded payload. Any byte that does not fit the current stage drops the frame to EMPTY, so
 * parsing resumes only at the next start delimiter. GetPayLoad hands out the decoded bytes once
 * the frame is complete.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace PrinoZa.FirmwareUpload
{
    public class ProtocolRxFrame : ProtocolFrame
    {
        /// <summary>
        /// Count of decoded payload bytes; also the length reported by GetPayLoad and the span
        /// covered by the checksum.
        /// </summary>
        private ushort PayloadIndex { get; set; }
        private byte InputBufferIndex { get; set; }
        byte[] inputBuffer = new byte[4]; //operate on 4 base64 characters at a time which is 3 output bytes
        byte[] payload = new byte[ProtocolFrame.MAX_PAY_LOAD_LENGTH];
        CRC.CRC24 crc24 = new PrinoZa.CRC.CRC24();

        public ProtocolRxFrame()
        {
            PayloadIndex = 0;
            InputBufferIndex = 0;
        }

        /// <summary>
        /// Returns null and leaves size unchanged unless the frame is complete; the copy is the
        /// full buffer, so only the first size bytes are payload.
        /// </summary>
        public Byte[] GetPayLoad(ref int size)
        {
            Byte[] retBuffer = null;
            try
            {
                if (IsComplete())
                {
                    size = PayloadIndex;
                    retBuffer = new Byte[payload.Count()];
                    System.Buffer.BlockCopy(payload, 0, retBuffer, 0, payload.Count());
                }
            }
            catch (Exception) { }
            return retBuffer;
        }

        /// <summary>
        /// Returns 1 while the frame is still in a live stage and 0 when this byte left it in
        /// EMPTY.
        /// </summary>
        public uint feed(Byte character)
        {
            Stopwatch stopwatch = new Stopwatch();
            stopwatch.Start();

            if (character == ProtocolFrame.FRAME_START_DELIMITER)
            {
                // Restarts parsing from any stage, discarding a partly received frame.
                PayloadIndex = 0;
                InputBufferIndex = 0;
                stage = Stage.STARTED;
            }
            else if (character == ProtocolFrame.PAY_LOAD_END)
            {
                // A payload end marker outside the payload stage, for example right after the
                // start delimiter, rejects the frame.
                if (stage == Stage.PAYLOAD)
                {
                    //decode the remaining buffer
                    if (InputBufferIndex != 0)
                    {
                        decodeInputBuffer();
                    }
                    stage = Stage.PAYLOAD_DONE;
                }
                else
                {
                    stage = Stage.EMPTY;
                }
            }
            else if (character == ProtocolFrame.FRAME_END_DELIMITER)
            {
                Stage end_stage = Stage.EMPTY;
                if (stage == Stage.CHECKSUM_DONE)
                {
                    char[] checkSumBuffer = new char[InputBufferIndex];
                    for (int i = 0; i < InputBufferIndex; i++)
                    {
                        checkSumBuffer[i] = (char)inputBuffer[i];
                    }
                    byte[] base64CheckSumBuffer;
                    try
                    {
                        base64CheckSumBuffer = Convert.FromBase64CharArray(checkSumBuffer, 0, InputBufferIndex);
                    }
                    catch (FormatException)
                    {
                        // Noise that is not base64 fails the checksum like any other.
                        base64CheckSumBuffer = new byte[0];
                    }

                    // Four base64 characters decode to exactly 3 bytes; any other result,
                    // including a failed decode, leaves end_stage EMPTY.
                    if (base64CheckSumBuffer.Count() == 3)
                    {
                        // Bytes arrive low first, matching how the transmit side packs its CRC:
                        // bytes 0x56, 0x34, 0x12 give 0x123456.
                        int checkSum = ((int)base64CheckSumBuffer[0]) | ((int)(base64CheckSumBuffer[1]) << 8) | ((int)(base64CheckSumBuffer[2]) << 16);
                        uint local_checksum = crc24.crc_init();
                        local_checksum = crc24.crc_update(local_checksum, payload, PayloadIndex);
                        local_checksum = crc24.Crc_Finalize(local_checksum);
                        if (checkSum == (int)local_checksum)
                        {
                            end_stage = Stage.COMPLETE;
                        }
                    }

                }
                stage = end_stage;
            }
            else if ((stage == Stage.STARTED) || (stage == Stage.PAYLOAD))
            {
                stage = Stage.PAYLOAD;
                // Once the decoded payload has reached the maximum length, the next payload
                // character rejects the frame.
                if (PayloadIndex < ProtocolFrame.MAX_PAY_LOAD_LENGTH)
                {
                    inputBuffer[InputBufferIndex++] = character;
                    if (InputBufferIndex == 4)
                    {
                        decodeInputBuffer();
                    } //otherwise don't do anything, hang out until the buffer is full
                }
                else //too many characters received and no end of payload
                {
                    stage = Stage.EMPTY;
                }
            }
            else if ((stage == Stage.PAYLOAD_DONE) || (stage == Stage.CHECKSUM))
            {
                // Checksum characters are only gathered here; the end delimiter decodes them.
                stage = Stage.CHECKSUM;
                inputBuffer[InputBufferIndex++] = character;
                if (InputBufferIndex == 4)
                {
                    // A fifth checksum character would reach the last else branch and reject the
                    // frame.
                    stage = Stage.CHECKSUM_DONE;
                }
            }
            else
            {
                stage = Stage.EMPTY;
            }

            stopwatch.Stop();
            long timeTaken = stopwatch.ElapsedMilliseconds;

            if (stage != Stage.EMPTY)
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Decoding needs a whole padded group of four; a partial group throws and is dropped by
        /// the catch. Decoded bytes are stored only if all of them fit.
        /// </summary>
        void decodeInputBuffer()
        {
            try
            {

                char[] base64Buffer = new char[InputBufferIndex];
                for (int i = 0; i < InputBufferIndex; i++)
                {
                    base64Buffer[i] = (char)inputBuffer[i];
                }
                byte[] decoded = Convert.FromBase64CharArray(base64Buffer, 0, InputBufferIndex);
                if ((ProtocolFrame.MAX_PAY_LOAD_LENGTH - PayloadIndex) >= decoded.Count())
                {
                    for (int i = 0; i < decoded.Count(); i++)
                    {
                        payload[i + PayloadIndex] = decoded[i];
                    }
                    PayloadIndex += (ushort)decoded.Count();
                }
            }
            catch(Exception) { }
            finally
            {
                // Also runs after a failed decode, so the next group starts at the front of the
                // buffer.
                InputBufferIndex = 0; //start over. this buffer is only used to encode and decode base64
            }
        }
    }
}
