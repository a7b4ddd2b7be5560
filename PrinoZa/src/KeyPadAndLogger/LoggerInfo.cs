/*
 * Holds identity and status details for one logger as settable properties. The constructor sets
 * every string to empty, the numeric serial to zero, the logger type to NotAllocated and
 * DataSummary to null, so readers need not null-check those strings. FirmwareVersion and the three
 * test-result properties are left unset.
 */
using PrinoZa.Versioning;
using GalnozoWaterCowboy.DataTransfer;

namespace PrinoZa.KeyPadAndLogger
{
    public class LoggerInfo
    {
        public LoggerInfo()
        {
            SerialNumberStr = string.Empty;
            SerialNumberNumeric = 0;
            BarcodeStr = string.Empty;
            SDCardNumberStr = string.Empty;
            HardwareIDStr = string.Empty;
            PartIDStr = string.Empty;
            BatchStr = string.Empty;
            LoggingCode = string.Empty;
            LoggerType = Keypad.LoggerType.NotAllocated;
            DataSummary = null;
            HardwareVersion = string.Empty;
        }

        #region Properties

        public string BarcodeStr { get; set; }
        public string SerialNumberStr { get; set; }
        public int SerialNumberNumeric { get; set; }
        public string SDCardNumberStr { get; set; }

        public string HardwareIDStr { get; set; }

        public string PartIDStr { get; set; }

        public string LoggingCode { get; set; }
        public string BatchStr { get; set; }


        public VersionNumber FirmwareVersion { get; set; }

        public Keypad.LoggerType LoggerType { get; set; }


        public string HardwareVersion { get; set; }

        /// <summary>
        /// Typed as object, so readers must cast it to whatever summary type was stored.
        /// </summary>
        public object DataSummary { get; set; }


        public object IXLANEXManualTests { get; set; }

        public object AKPTCPTests { get; set; }

        public object IXLANEXSecondaryPortTests { get; set; }

        #endregion

    }
}
