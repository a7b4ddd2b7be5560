namespace PrinoZa.FirmwareUpload
{
    /// <summary>
    /// The class handles the file object to contain information about 
    /// files version and device hw revision.
    /// </summary>
    public class FirmwareFilesPair
    {
        /// <summary>
        /// Gets or sets the file firmware version info.
        /// </summary>
        public FirmwareFileVersionInfo FirmwareFileVersionInfo { get; set; }

        /// <summary>
        /// Gets or sets the HW revision.
        /// </summary>
        public int HWRevision { get; set; }

        /// <summary>
        /// Gets or sets the device type.
        /// </summary>
        public DeviceType DevType { get; set; }

        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="hwRevision">The hardware revision.</param>
        /// <param name="devType">The device type.</param>
        /// <param name="ffvi">The firmware file version info</param>
        public FirmwareFilesPair(int hwRevision, DeviceType devType, FirmwareFileVersionInfo ffvi)
        {
            // The three values are stored exactly as passed, with no checks. A null ffvi or a
            // negative hwRevision is kept, so callers must validate before building a pair.
            this.HWRevision = hwRevision;
            this.DevType = devType;            
            this.FirmwareFileVersionInfo = ffvi;
        }
    }
}
