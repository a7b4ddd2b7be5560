/*
 * Carries the outcome of FirmwareUpload: a success flag, a readable message, a result code and the
 * firmware file information the upload started with. The constructor and Reset set the same
 * defaults.
 */
namespace PrinoZa.FirmwareUpload
{
    public class UploadCompletionInfo
    {
        /// <summary>
        /// Defaults to FAILED with an empty message. Upload's catch block relies on that empty
        /// message.
        /// </summary>
        public UploadCompletionInfo()
        {
            Success = false;
            CompletionMessage = string.Empty;
            Result = UploadResult.FAILED;
        }

        /// <summary>
        /// Returns the outcome fields to the constructor defaults. FirmwareFileInfo keeps its
        /// value.
        /// </summary>
        public void Reset()
        {
            Success = false;
            CompletionMessage = string.Empty;
            Result = UploadResult.FAILED;
        }

        public FirmwareFileVersionInfo FirmwareFileInfo { get; set; }

        public bool Success { get; set; }
        public string CompletionMessage { get; set; }
        public UploadResult Result { get; set; }

        public enum UploadResult
        {
            SUCCESS,
            TIMEOUT,
            CANCELLED,
            CONNECT_FAILED,
            INVALID_RCV_MESSAGE,
            FAILED,
            NO_VALID_FIRMWARE_FILE_FOUND,
            CORRUPT_FIRMWARE_FILE,
        }
    }
}
