using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PrinoZa.FileUtils;
using PrinoZa.MD5Utils;
using PrinoZa.Versioning;

namespace PrinoZa.FirmwareUpload
{
    /// <summary>
    /// A firmware file and what its name tells: prefix, two digit hardware revision, then the
    /// version as major digit, minor digit and a build of one or two digits. E.g.
    /// RF_03126.GALNOZO_2 is RIO firmware 1.2.6 for hardware revision 03. Its MD5 sits beside it
    /// in RF_03126_MD5.MD5_2, as 32 hex characters.
    /// </summary>
    public class FirmwareFileVersionInfo
    {
        public const string IMAGE_EXTENSION = ".GALNOZO_2";
        public const string MD5_EXTENSION = ".MD5_2";
        public const string MD5_SUFFIX = "_MD5";
        public const string RIO_FIRMWARE_PREFIX = "RF_";
        public const string RIO_BOOTLOADER_PREFIX = "RB_";

        /// <summary>
        /// Reads the revision and version from the file name. A name that does not fit the pattern
        /// leaves IsValid false.
        /// </summary>
        public FirmwareFileVersionInfo(string fileName, DeviceType deviceType)
        {
            FileName = Path.GetFileName(fileName);
            DeviceType = deviceType;
            HardwareRevision = -1;
            Version = null;
            IsValid = false;

            string prefix = GetPrefix(deviceType);
            if ((prefix != null) && FileName.ToUpper().StartsWith(prefix) && FileName.ToUpper().EndsWith(IMAGE_EXTENSION))
            {
                string digits = FileName.Substring(prefix.Length, FileName.Length - prefix.Length - IMAGE_EXTENSION.Length);
                if (((digits.Length == 5) || (digits.Length == 6)) && digits.All(char.IsDigit))
                {
                    HardwareRevision = int.Parse(digits.Substring(0, 2));
                    Version = new VersionNumber(int.Parse(digits.Substring(2, 1)), int.Parse(digits.Substring(3, 1)), int.Parse(digits.Substring(4)));
                    IsValid = true;
                }
            }
        }

        public string FileName { get; set; }
        public int HardwareRevision { get; set; }
        public VersionNumber Version { get; set; }
        public DeviceType DeviceType { get; set; }
        public bool IsValid { get; set; }

        /// <summary>
        /// The image's full path in its device type's app-files folder.
        /// </summary>
        public string FullFileName
        {
            get { return Path.Combine(GetFolder(DeviceType), FileName); }
        }

        /// <summary>
        /// The full path of the MD5 file that goes with the image.
        /// </summary>
        public string MD5FileName
        {
            get { return Path.Combine(GetFolder(DeviceType), Path.GetFileNameWithoutExtension(FileName) + MD5_SUFFIX + MD5_EXTENSION); }
        }

        /// <summary>
        /// True when the MD5 file exists and holds the image's MD5. A missing or unreadable file
        /// gives false.
        /// </summary>
        public bool CheckMD5HashCodes()
        {
            bool retVal = false;
            try
            {
                string hex = File.ReadAllText(MD5FileName).Trim();
                if (hex.Length >= 32)
                {
                    byte[] md5 = new byte[16];
                    for (int i = 0; i < 16; i++)
                    {
                        md5[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
                    }
                    retVal = GALNOZO_MD5.CheckFileHash(md5, FullFileName);
                }
            }
            catch (Exception)
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>
        /// Lists the valid image files of the device type whose hardware revision is hwRevision
        /// ("*" takes any), oldest version first. newest is the last of them, or null when there
        /// are none. A missing folder gives an empty list.
        /// </summary>
        public static List<FirmwareFileVersionInfo> GetLatestFirmware(string hwRevision, DeviceType deviceType, out FirmwareFileVersionInfo newest)
        {
            List<FirmwareFileVersionInfo> files = new List<FirmwareFileVersionInfo>();
            newest = null;
            string folder = GetFolder(deviceType);
            if (Directory.Exists(folder))
            {
                int revision = -1;
                bool anyRevision = (hwRevision == "*") || !int.TryParse(hwRevision, out revision);
                foreach (string file in Directory.GetFiles(folder, "*" + IMAGE_EXTENSION))
                {
                    FirmwareFileVersionInfo info = new FirmwareFileVersionInfo(file, deviceType);
                    if (info.IsValid && (anyRevision || (info.HardwareRevision == revision)))
                    {
                        files.Add(info);
                    }
                }
                files = files.OrderBy(f => f.Version).ThenBy(f => f.HardwareRevision).ToList();
                newest = files.LastOrDefault();
            }
            return files;
        }

        private static string GetPrefix(DeviceType deviceType)
        {
            switch (deviceType)
            {
                case DeviceType.RIOFirmware:
                case DeviceType.RIOFirmwareLocal:
                case DeviceType.RIOFirmwareFTP:
                    return RIO_FIRMWARE_PREFIX;
                case DeviceType.RIOBootloader:
                case DeviceType.RIOBootloaderLocal:
                case DeviceType.RIOBootloaderFTP:
                    return RIO_BOOTLOADER_PREFIX;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The folder that Upload reads the device type's files from.
        /// </summary>
        private static string GetFolder(DeviceType deviceType)
        {
            if (GetPrefix(deviceType) != null)
            {
                return LocalAppFiles.GetRIOAppFilesLocation();
            }
            return (LocalAppFiles.branding == LocalAppFiles.Branding.VELVIRIA) ? LocalAppFiles.GetVelviriaDTCAppFilesLocation() : LocalAppFiles.GetDeraggerAppFilesLocation();
        }
    }
}
