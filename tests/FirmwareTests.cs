/*
 * Tests firmware files and the upload protocol. Each test starts from an empty RIO app-files
 * folder, where WriteFirmware puts an image together with an MD5 file holding its hex digest.
 * GetLatestFirmware scans that folder by name pattern, and FirmwareFileVersionInfo checks an image
 * against its MD5 file. UploadTo opens a serial port to a RIO StandIn, switches the device into
 * its bootloader, and then runs Upload on that port. The framing test passes a ProtocolTxFrame's
 * raw bytes one at a time into a ProtocolRxFrame.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using PrinoZa.FileUtils;
using PrinoZa.FirmwareUpload;
using PrinoZa.RIO;
using PrinoZa.SerialIO;
using Xunit;

namespace PrinoZa.Tests
{
    /// <summary>
    /// P11 and L15: firmware files and the upload protocol against the RIO stand-in.
    /// </summary>
    public class FirmwareTests : IDisposable
    {
        /// <summary>
        /// This is the real app-files location, so each test instance clears it before use and
        /// deletes it afterwards.
        /// </summary>
        private readonly string folder = LocalAppFiles.GetRIOAppFilesLocation();

        public FirmwareTests()
        {
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Writes an image and its MD5 file as the firmware name pattern has them.
        /// </summary>
        public static byte[] WriteFirmware(string folder, string baseName, int size)
        {
            // Each byte is i * 7 + size cut to a byte, so the content can be rebuilt and images of
            // different sizes differ; for size 16 the first bytes are 16, 23 and 30.
            byte[] image = Enumerable.Range(0, size).Select(i => (byte)(i * 7 + size)).ToArray();
            File.WriteAllBytes(Path.Combine(folder, baseName + ".GALNOZO_2"), image);
            using (MD5 md5 = MD5.Create())
            {
                // The MD5 file holds the lowercase hex digest, 32 characters, with no line ending.
                File.WriteAllText(Path.Combine(folder, baseName + "_MD5.MD5_2"),
                    string.Concat(md5.ComputeHash(image).Select(b => b.ToString("x2"))));
            }
            return image;
        }

        private static UploadCompletionInfo UploadTo(StandIn rio, FirmwareFileVersionInfo firmware)
        {
            using (SerialPortIo portIO = SerialPortIo.OpenPort(new SerialPortConfig(rio.PortName, 115200), 3, null))
            {
                // The device must enter bootloader mode before the upload starts, or the test
                // fails here.
                Assert.True(RioModule.BootloaderMode(portIO.Port, 3));
                Thread.Sleep(100);
                portIO.Port.ReadTimeout = 5;
                UpdateFirmwareRequest request = new UpdateFirmwareRequest(firmware) { Port = portIO.Port };
                return new Upload().FirmwareUpload(request, "");
            }
        }

        [Fact]
        public void UploadSendsTheImageToTheRio()
        {
            // Twelve chunks from a device that pauses a second before asking for each: the pauses
            // are not a lost device.
            byte[] image = WriteFirmware(folder, "RF_03127", 3000);
            FirmwareFileVersionInfo newest;
            // With only RF_03127 in the folder and '*' accepting any hardware revision, newest is
            // that file.
            FirmwareFileVersionInfo.GetLatestFirmware("*", DeviceType.RIOFirmware, out newest);
            // The device reports revision 3, matching the 03 in the file name, and writes what it
            // receives to image.bin in its folder.
            using (StandIn rio = new StandIn("rio-device/rio_device.py", "--hw-revision 3 --pace 1 --image {folder}/image.bin"))
            {
                string received = Path.Combine(rio.Folder, "image.bin");
                UploadCompletionInfo result = UploadTo(rio, newest);
                Assert.Equal(UploadCompletionInfo.UploadResult.SUCCESS, result.Result);
                Assert.Equal(image, File.ReadAllBytes(received));
            }
        }

        [Fact]
        public void UploadRefusesAnotherHardwareRevision()
        {
            WriteFirmware(folder, "RF_03127", 300);
            using (StandIn rio = new StandIn("rio-device/rio_device.py", "--hw-revision 4"))
            {
                // The 03 in the file name disagrees with the device's revision 4, and the message
                // gives both revisions as two digits.
                UploadCompletionInfo result = UploadTo(rio, new FirmwareFileVersionInfo("RF_03127.GALNOZO_2", DeviceType.RIOFirmware));
                Assert.Equal(UploadCompletionInfo.UploadResult.NO_VALID_FIRMWARE_FILE_FOUND, result.Result);
                Assert.Equal("Firmware file hardware revision 03 does not match device hardware revision 04 !", result.CompletionMessage);
            }
        }

        [Fact]
        public void GetLatestFirmwarePicksTheNewestOfTheRevision()
        {
            WriteFirmware(folder, "RF_03126", 10);
            // RF_031210 reads as revision 03 with version 1.2.10 and must rank above 1.2.6, so
            // versions compare as numbers, not as text.
            WriteFirmware(folder, "RF_031210", 10);
            WriteFirmware(folder, "RF_04139", 10);
            // An RB_ name is listed only when bootloader files are asked for.
            WriteFirmware(folder, "RB_03200", 10);
            // A name that does not fit the pattern is left out of the list.
            File.WriteAllText(Path.Combine(folder, "RF_notes.GALNOZO_2"), "not a firmware name");

            FirmwareFileVersionInfo newest;
            var all = FirmwareFileVersionInfo.GetLatestFirmware("*", DeviceType.RIOFirmware, out newest);
            Assert.Equal(new[] { "RF_03126.GALNOZO_2", "RF_031210.GALNOZO_2", "RF_04139.GALNOZO_2" }, all.Select(f => f.FileName).ToArray());
            // With '*' the newest is taken across all revisions, so the revision-04 file wins.
            Assert.Equal("1.3.9", newest.Version.AsString);
            Assert.Equal(4, newest.HardwareRevision);

            // Limiting the search to revision 03 drops RF_04139 and leaves 1.2.10 as the newest.
            FirmwareFileVersionInfo.GetLatestFirmware("03", DeviceType.RIOFirmware, out newest);
            Assert.Equal("1.2.10", newest.Version.AsString);

            var loaders = FirmwareFileVersionInfo.GetLatestFirmware("*", DeviceType.RIOBootloader, out newest);
            Assert.Equal("RB_03200.GALNOZO_2", loaders.Single().FileName);
        }

        [Fact]
        public void CheckMD5HashCodesFailsForAChangedImage()
        {
            WriteFirmware(folder, "RF_03126", 64);
            var firmware = new FirmwareFileVersionInfo("RF_03126.GALNOZO_2", DeviceType.RIOFirmware);
            Assert.True(firmware.CheckMD5HashCodes());
            // Zeroing the image after it was hashed makes the stored digest disagree with it.
            File.WriteAllBytes(firmware.FullFileName, new byte[64]);
            Assert.False(firmware.CheckMD5HashCodes());
            // Without its MD5 file the check fails instead of passing.
            File.Delete(firmware.MD5FileName);
            Assert.False(firmware.CheckMD5HashCodes());
        }

        [Fact]
        public void ReceivedFrameWithABadCrcIsRefused()
        {
            ProtocolTxFrame tx = new ProtocolTxFrame();
            byte[] payload = { 0x23, 1, 4, 0, 1, 2, 3, 4 };
            tx.feed(payload, (uint)payload.Length);
            // The test treats 0 from Finalize as success and reads the raw frame only after it.
            Assert.Equal(0, tx.Finalize());
            int size = 0;
            // GetRawFrame returns a buffer and sets size to the length used, so Take(size) cuts
            // off the rest.
            byte[] raw = tx.GetRawFrame(ref size).Take(size).ToArray();

            ProtocolRxFrame good = new ProtocolRxFrame();
            foreach (byte b in raw)
            {
                good.feed(b);
            }
            Assert.True(good.IsComplete());
            int length = 0;
            Assert.Equal(payload, good.GetPayLoad(ref length).Take(length).ToArray());

            // One checksum character changed.
            raw[size - 3] = (byte)(raw[size - 3] == (byte)'A' ? 'B' : 'A');
            ProtocolRxFrame bad = new ProtocolRxFrame();
            foreach (byte b in raw)
            {
                bad.feed(b);
            }
            // With one checksum character changed, IsComplete stays false even after every byte
            // has been fed.
            Assert.False(bad.IsComplete());
        }
    }
}
