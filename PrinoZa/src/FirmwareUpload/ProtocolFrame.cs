namespace PrinoZa.FirmwareUpload
{
    /// <summary>
    /// The class handles the protocol frame.
    /// </summary>
    public class ProtocolFrame
    {
        /// <summary>
        /// The maximum payload;
        /// </summary>
        public const ushort MAX_PAY_LOAD_LENGTH = 261;

        /// <summary>
        /// The frame end.
        /// </summary>
        public const byte FRAME_END_DELIMITER = 0;

        /// <summary>
        /// The frame start.
        /// </summary>
        public const byte FRAME_START_DELIMITER = 255;

        /// <summary>
        /// The payload end.
        /// </summary>
        public const byte PAY_LOAD_END = 254;

        /// <summary>
        /// The CRC-24 decoded size.
        /// </summary>
        public const byte CRC_24_DECODED_SIZE = 0x03;

        /// <summary>
        /// The CRC-24 encoded size;
        /// </summary>
        public const byte CRC_24_ENCODED_SIZE = 0x04;

        /// <summary>
        /// Gets or sets the stage.
        /// </summary>
        public Stage stage { get; set; }

        /// <summary>
        /// Ctor.
        /// </summary>
        public ProtocolFrame()
        {
            // A new frame starts at EMPTY, so IsComplete returns false until something sets stage
            // to COMPLETE.
            stage = Stage.EMPTY;
        }

        /// <summary>
        /// The stage
        /// </summary>
        public enum Stage
        {
            /// <summary>
            /// These are declared in frame order and numbered 0 (EMPTY) to 6 (COMPLETE). Reordering
            /// them changes the numeric stage values.
            /// </summary>
            EMPTY,
            STARTED,
            PAYLOAD,
            PAYLOAD_DONE,
            CHECKSUM,
            CHECKSUM_DONE,
            COMPLETE
        }

        /// <summary>
        /// The method checks whether the packet is complete.
        /// </summary>
        /// <returns>True(complete), False(otherwise)</returns>
        public bool IsComplete()
        {
            if (stage == Stage.COMPLETE)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The method checks whether the character is valid.
        /// </summary>
        /// <param name="character">The specified character</param>
        /// <returns></returns>
        private bool IsValidPayloadCharacter(char character)
        {
            // The char is compared with the byte markers by numeric value, so only U+00FF, U+00FE
            // and U+0000 are rejected. Keeping the start, payload-end and frame-end markers out of
            // the payload stops them being read as delimiters.
            if (character == FRAME_START_DELIMITER || character == PAY_LOAD_END || 
                character == FRAME_END_DELIMITER)
            {
                return false;
            }

            return true;
        }
    }
}
