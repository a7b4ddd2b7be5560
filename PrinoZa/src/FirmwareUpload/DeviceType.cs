/*
 * Lists firmware upload targets in groups of three: a firmware or bootloader kind, then its Local
 * and FTP variants.
 */
namespace PrinoZa.FirmwareUpload
{
    public enum DeviceType
    {
        /// <summary>
        /// Values follow declaration order, so inserting a member renumbers every later one.
        /// </summary>
        Deragger, DeraggerLocal, DeraggerFTP, Keypad, KeypadLocal, KeypadFTP,
        DeraggerBootloader, DeraggerBootloaderLocal, DeraggerBootloaderFTP,
        KeypadBootloader, KeypadBootloaderLocal, KeypadBootloaderFTP,
        RIOFirmware, RIOFirmwareLocal, RIOFirmwareFTP,
        RIOBootloader, RIOBootloaderLocal, RIOBootloaderFTP,
        AdvancedKeypad, AdvancedKeypadLocal, AdvancedKeypadFTP,
        AdvancedKeypadBootloader, AdvancedKeypadBootloaderLocal, AdvancedKeypadBootloaderFTP
    }
}
