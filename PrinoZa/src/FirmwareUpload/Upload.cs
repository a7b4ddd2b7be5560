/*
 * Drives a firmware upload over a serial port, answering requests that the device makes. A hello
 * message (type 33) is repeated for up to two seconds to learn the device's hardware revision and,
 * when no file is named, to pick the latest firmware for it; the file's revision must then equal
 * the device's. After that the device leads: a query (64) makes the method open the file and
 * report offset and size, each data request (35) is answered with the asked bytes, and a bye (36)
 * carries the final status code. The file readers are properties shared by these steps, and the
 * finally block closes the firmware reader on every exit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using PrinoZa.FileUtils;

namespace PrinoZa.FirmwareUpload
{
    /// <summary>
    /// Holds the open readers between messages, so one instance should run a single upload at a
    /// time.
    /// </summary>
    public class Upload
    {
        // transfer data used by these functions
        private string FirmwareFileName { get; set; }
        /// <summary>
        /// Not assigned in the code shown here. While it stays null, a data request with ID 0 ends
        /// the run with a bootloader error.
        /// </summary>
        private string BootloaderFileName { get; set; }
        private BinaryReader FirmwareFileReader { get; set; }
        private BinaryReader BootLoaderFileReader { get; set; }

        /// <summary>
        /// Returns a filled UploadCompletionInfo for handshake failures, revision mismatch,
        /// cancellation and errors thrown inside the upload. It also writes the chosen firmware
        /// back into uf when it looks up the latest file.
        /// </summary>
        public UploadCompletionInfo FirmwareUpload(UpdateFirmwareRequest uf, string strOverridePathAndFileName = "")
        {
            // The constructor starts the result at Success false, an empty message and FAILED. The
            // catch block relies on the empty message.
            UploadCompletionInfo uploadCompletionInfo = new UploadCompletionInfo();
            uploadCompletionInfo.FirmwareFileInfo = uf.FirmwareFileVersion;
            // Tracks the end offset of the last chunk sent, for example 4000 after a request at
            // offset 3000 for 1000 bytes.
            uint transmitted_size = 0U;
            uint query_offset = 0U;
            uint file_size = 0U;
            string received_str = string.Empty;
            string file_dir = string.Empty;
            // Velviria uses its own app-files folder; every other branding shares the Deragger
            // folder.
            if (LocalAppFiles.branding == LocalAppFiles.Branding.VELVIRIA)
            {
                file_dir = LocalAppFiles.GetVelviriaDTCAppFilesLocation();
            }
            else
            {
                file_dir = LocalAppFiles.GetDeraggerAppFilesLocation();
            }

            // Any of the six RIO bootloader or firmware device types takes the RIO folder instead,
            // whatever the branding.
            if (uf.FirmwareFileVersion.DeviceType == DeviceType.RIOBootloader || uf.FirmwareFileVersion.DeviceType == DeviceType.RIOBootloaderFTP
                || uf.FirmwareFileVersion.DeviceType == DeviceType.RIOBootloaderLocal || uf.FirmwareFileVersion.DeviceType == DeviceType.RIOFirmware
                || uf.FirmwareFileVersion.DeviceType == DeviceType.RIOFirmwareFTP || uf.FirmwareFileVersion.DeviceType == DeviceType.RIOFirmwareLocal)
            {
                file_dir = LocalAppFiles.GetRIOAppFilesLocation();
            }

            string FirmwareDebugFileName;
            // An override path names the firmware file directly, and the debug log is looked for
            // in that file's folder.
            if (strOverridePathAndFileName.Length > 0)
            {
                FirmwareFileName = strOverridePathAndFileName;
                FirmwareDebugFileName = Path.GetDirectoryName(strOverridePathAndFileName);
                FirmwareDebugFileName = Path.Combine(FirmwareDebugFileName, "DebugFirmwareUpdate.txt");
            }
            else
            {
                FirmwareFileName = Path.Combine(file_dir, uf.FirmwareFileVersion.FileName);
                FirmwareDebugFileName = Path.Combine(file_dir, "DebugFirmwareUpdate.txt");
            }
            // The debug log is only appended to, never created, so an existing
            // DebugFirmwareUpdate.txt acts as the switch for all logging below.
            bool debug_to_file = File.Exists(FirmwareDebugFileName);

            uf.UpdateProgress(0);
            string device_hardware_revision = "0";
            try
            {
                // Captures the port's current read timeout before the handshake and upload change
                // it.
                int readTimeout = uf.Port.ReadTimeout;
                ProtocolStack protocolStack = new ProtocolStack(uf.Port);
                bool result = false;
                DateTime upload_start;
                // One pass covers the handshake plus a full upload run. It repeats only under the
                // condition at the end of the loop.
                do
                {
                    result = false;
                    System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
                    stopwatch.Start();
                    // Keeps sending hello messages until a valid reply arrives, two seconds pass
                    // or the upload is cancelled.
                    while (!result && stopwatch.ElapsedMilliseconds <= 2000L)
                    {
                        // A 2 ms read timeout keeps each poll short during the handshake.
                        uf.Port.ReadTimeout = 2;
                        // A hello request is type 33 with no arguments.
                        ProtocolRawTxMessage protocolRawTxMessage = new ProtocolRawTxMessage(33, 0);
                        // Both buffers are discarded so bytes left from an earlier exchange cannot
                        // be parsed as the reply to this hello.
                        uf.Port.DiscardInBuffer();
                        uf.Port.DiscardOutBuffer();
                        protocolStack.SendMessage(protocolRawTxMessage);
                        Thread.Sleep(5);
                        protocolStack.Poll(50, out received_str);
                        if (debug_to_file)
                        {
                            using (StreamWriter streamWriter = new StreamWriter(FirmwareDebugFileName, append: true))
                            {
                                streamWriter.WriteLine("=====================================================================");
                                streamWriter.WriteLine("Hello Message " + received_str);
                            }
                        }

                        ProtocolRawRxMessage receivedMessage = protocolStack.GetReceivedMessage();
                        // Only a type 33 reply with 9 or 10 arguments counts. The argument count
                        // also decides where the device's revision comes from.
                        if (receivedMessage.GetNumberOfArguments != 0 && receivedMessage.GetType == 33)
                        {
                            if (receivedMessage.GetNumberOfArguments == 9 || receivedMessage.GetNumberOfArguments == 10)
                            {
                                // With 9 arguments the device sends no revision. The revision of
                                // the named firmware file is assumed, or "0" when no file is named
                                // yet.
                                if (receivedMessage.GetNumberOfArguments == 9)
                                {
                                    if (uf.FirmwareFileVersion.FileName.Length != 0)
                                    {
                                        device_hardware_revision = uf.FirmwareFileVersion.HardwareRevision.ToString();
                                    }
                                    else
                                    {
                                        device_hardware_revision = "0";
                                    }
                                }

                                bool argument_missing = false;
                                string hello_string = string.Empty;
                                // Each argument becomes an upper-case hex string, for example
                                // bytes 01 2A give "012A". All of them are joined into
                                // hello_string for the log.
                                foreach (ProtocolRawRxArgument rX_Argument in receivedMessage.Raw_RX_Argument_Array)
                                {
                                    string argument_string = string.Empty;
                                    byte[] argument = rX_Argument.GetArgument();
                                    if (argument == null)
                                    {
                                        argument_missing = true;
                                        break;
                                    }

                                    foreach (byte b in argument)
                                    {
                                        argument_string += $"{b:X2}";
                                    }

                                    // With 10 arguments the revision is overwritten on every pass,
                                    // so the last argument's hex text wins. For example a final
                                    // argument of byte 0x05 gives "05".
                                    if (receivedMessage.GetNumberOfArguments == 10)
                                    {
                                        try
                                        {
                                            device_hardware_revision = argument_string;
                                        }
                                        catch (Exception ex)
                                        {
                                        }
                                    }

                                    hello_string += argument_string;
                                }

                                if (debug_to_file)
                                {
                                    using (StreamWriter streamWriter = new StreamWriter(FirmwareDebugFileName, append: true))
                                    {
                                        streamWriter.WriteLine("Hello Message String " + hello_string + " Arguments : " + receivedMessage.GetNumberOfArguments);
                                    }
                                }

                                // Leaves the hello loop with result still false, so the handshake
                                // ends as failed or cancelled.
                                if (argument_missing)
                                {
                                    break;
                                }

                                // No file was named, so the latest firmware for the device's
                                // revision is looked up. The lookup uses DeraggerLocal as the
                                // device type.
                                if (uf.FirmwareFileVersion.FileName.Length == 0)
                                {
                                    FirmwareFileVersionInfo latestFirmwareVer = null;
                                    FirmwareFileVersionInfo.GetLatestFirmware(device_hardware_revision, DeviceType.DeraggerLocal, out latestFirmwareVer);
                                    if (latestFirmwareVer != null)
                                    {
                                        // These failure branches fill in the result fields but do
                                        // not stop the handshake. result is still set true below,
                                        // so the revision check runs next.
                                        if (!latestFirmwareVer.IsValid)
                                        {
                                            uploadCompletionInfo.CompletionMessage = "No valid firmware file found";
                                            uploadCompletionInfo.Result = UploadCompletionInfo.UploadResult.NO_VALID_FIRMWARE_FILE_FOUND;
                                            uploadCompletionInfo.Success = false;
                                        }
                                        else if (latestFirmwareVer.CheckMD5HashCodes())
                                        {
                                            // Adopts the found firmware. The path is rebuilt from
                                            // file_dir, not from any override path.
                                            uf.FirmwareFileVersion = latestFirmwareVer;
                                            uf.ValidFirmwareFound = true;
                                            FirmwareFileName = Path.Combine(file_dir, uf.FirmwareFileVersion.FileName);
                                        }
                                        else
                                        {
                                            uploadCompletionInfo.CompletionMessage = "Firmware file " + latestFirmwareVer.FileName + " is corrupt.";
                                            uploadCompletionInfo.Result = UploadCompletionInfo.UploadResult.CORRUPT_FIRMWARE_FILE;
                                            uploadCompletionInfo.Success = false;
                                        }
                                    }
                                    else
                                    {
                                        uploadCompletionInfo.CompletionMessage = "No valid firmware file found";
                                        uploadCompletionInfo.Result = UploadCompletionInfo.UploadResult.NO_VALID_FIRMWARE_FILE_FOUND;
                                        uploadCompletionInfo.Success = false;
                                    }
                                }

                                result = true;
                            }
                        }

                        // Cancellation is checked after every hello attempt, so it ends the wait
                        // within one attempt.
                        if (uf.CancelUpload)
                        {
                            break;
                        }
                    }

                    // The revision text is read as a decimal number. "05" gives 5, while a
                    // hex-only value such as "0A" fails and becomes int.MinValue.
                    if (!int.TryParse(device_hardware_revision, out var device_revision_number))
                    {
                        device_revision_number = int.MinValue;
                    }

                    // Checked only after a successful handshake. Padding to two digits shows
                    // revision 3 as "03".
                    if (uf.FirmwareFileVersion.HardwareRevision != device_revision_number && result)
                    {
                        uploadCompletionInfo.CompletionMessage = "Firmware file hardware revision " + string.Format("{0:00}", uf.FirmwareFileVersion.HardwareRevision) + " does not match device hardware revision " + string.Format("{0:00}", device_revision_number) + " !";
                        uploadCompletionInfo.Result = UploadCompletionInfo.UploadResult.NO_VALID_FIRMWARE_FILE_FOUND;
                        uploadCompletionInfo.Success = false;
                        return uploadCompletionInfo;
                    }

                    // Reset both stops the stopwatch and zeroes it, so a repeated pass gets a
                    // fresh two-second window.
                    stopwatch.Reset();
                    // No valid hello reply. Cancellation is reported if it was asked for;
                    // otherwise the result is CONNECT_FAILED. Returning early still runs the
                    // finally block.
                    if (!result)
                    {
                        if (uf.CancelUpload)
                        {
                            uploadCompletionInfo.CompletionMessage = "Firmware upload cancelled";
                            uploadCompletionInfo.Result = UploadCompletionInfo.UploadResult.CANCELLED;
                            uploadCompletionInfo.Success = false;
                        }
                        else
                        {
                            uploadCompletionInfo.CompletionMessage = "Failed to upload firmware";
                            uploadCompletionInfo.Result = UploadCompletionInfo.UploadResult.CONNECT_FAILED;
                            uploadCompletionInfo.Success = false;
                        }

                        return uploadCompletionInfo;
                    }

                    // Marks the start of this upload run; the debug log uses it to report the
                    // duration at the end.
                    upload_start = DateTime.Now;
                    if (debug_to_file)
                    {
                        using (StreamWriter streamWriter = new StreamWriter(FirmwareDebugFileName, append: true))
                        {
                            streamWriter.WriteLine("Start uploading file on : " + upload_start.ToString());
                        }
                    }

                    // Keypad, advanced keypad and RIO firmware uploads get a 15 ms read timeout;
                    // all other device types get 5 ms.
                    if (uf.FirmwareFileVersion.DeviceType == DeviceType.Keypad || uf.FirmwareFileVersion.DeviceType == DeviceType.AdvancedKeypad || uf.FirmwareFileVersion.DeviceType == DeviceType.RIOFirmware)
                    {
                        uf.Port.ReadTimeout = 15;
                    }
                    else
                    {
                        uf.Port.ReadTimeout = 5;
                    }

                    List<string> elapsedTimes = new List<string>();
                    DateTime last_send_time = DateTime.Now;
                    int numberOfTimesNoResponseReceived = 0;
                    // Starts at -1 so that the first request, whose offset is never negative,
                    // cannot be taken for a retry.
                    int last_offset = -1;
                    // Holds the last data reply so that a repeated request can be answered with
                    // the same bytes.
                    ProtocolRawTxMessage data_message = null;
                    bool upload_run_finished = false;
                    // Each pass handles at most one device message. The loop ends on a finishing
                    // message, on 20 silent polls in a row, or on cancellation.
                    do
                    {
                        int bytes_polled = protocolStack.Poll(20, out received_str);
                        if (debug_to_file)
                        {
                            using (StreamWriter streamWriter = new StreamWriter(FirmwareDebugFileName, append: true))
                            {
                                streamWriter.WriteLine("Bytes Polled " + received_str);
                            }
                        }

                        // Any received bytes reset the count of silent polls, even if the message
                        // turns out unknown.
                        if (bytes_polled > 0)
                        {
                            numberOfTimesNoResponseReceived = 0;
                            ProtocolRawRxMessage polled_message = protocolStack.GetReceivedMessage();
                            // A query (type 64, no arguments) restarts the transfer: offsets are
                            // zeroed and the file is opened again from the start.
                            if (polled_message.GetType == 64 && polled_message.GetNumberOfArguments == 0)
                            {
                                query_offset = 0U;
                                file_size = 0U;
                                if (debug_to_file)
                                {
                                    using (StreamWriter streamWriter = new StreamWriter(FirmwareDebugFileName, append: true))
                                    {
                                        streamWriter.WriteLine("Query Message");
                                    }
                                }

                                // When no file name is set, the reply reports a size of zero and
                                // no reader is opened.
                                if (FirmwareFileName.Length > 0)
                                {
                                    if (debug_to_file)
                                    {
                                        using (StreamWriter streamWriter = new StreamWriter(FirmwareDebugFileName, append: true))
                                        {
                                            streamWriter.WriteLine("Uploading file " + FirmwareFileName);
                                        }
                                    }

                                    // A repeated query closes the previous reader first, so the
                                    // file is not left open twice.
                                    if (FirmwareFileReader != null)
                                    {
                                        FirmwareFileReader.Close();
                                        FirmwareFileReader = null;
                                    }

                                    // Clearing read-only is needed because File.Open with only a
                                    // mode opens for read and write, which would fail on a
                                    // read-only file.
                                    File.SetAttributes(FirmwareFileName, FileAttributes.Normal);
                                    FileStream firmware_stream = File.Open(FirmwareFileName, FileMode.Open);
                                    FirmwareFileReader = new BinaryReader(firmware_stream);
                                    // The stream length is cast to uint to match the 4-byte size
                                    // field sent to the device.
                                    file_size = (uint)FirmwareFileReader.BaseStream.Length;
                                }

                                // The reply has two 4-byte arguments in the machine's byte order.
                                // On little-endian Windows, offset 0 becomes 00 00 00 00 and a
                                // size of 70000 becomes 70 11 01 00.
                                ProtocolRawTxMessage query_reply = new ProtocolRawTxMessage(64, 2);
                                byte[] offset_bytes = BitConverter.GetBytes(query_offset);
                                byte[] size_bytes = BitConverter.GetBytes(file_size);
                                query_reply.FeedArgument(offset_bytes, 4);
                                query_reply.FeedArgument(size_bytes, 4);
                                if (debug_to_file)
                                {
                                    using (StreamWriter streamWriter = new StreamWriter(FirmwareDebugFileName, append: true))
                                    {
                                        streamWriter.WriteLine("Debug 1");
                                    }
                                }

                                protocolStack.ClearRxTxBuffers();
                                protocolStack.SendMessage(query_reply);
                                uf.UpdateStarted = true;
                                // The one-second pause gives the device time to prepare. continue
                                // skips the silent-poll counting and the 100 ms sleep at the
                                // bottom of the loop.
                                Thread.Sleep(1000);
                                continue;
                            }

                            // A data request (type 35) carries three arguments: a one-byte file
                            // ID, a uint offset and a uint size.
                            if (polled_message.GetType == 35 && polled_message.GetNumberOfArguments == 3)
                            {
                                byte receivedID = 0;
                                uint receivedOffset = 0U;
                                uint receivedSize = 0U;
                                bool retryOffset = false;
                                object read_value = 0;
                                Type read_type = typeof(byte);
                                // Each Read fills the boxed value with the requested type. The
                                // cast right after unboxes it, and the returned flags are checked
                                // together further down.
                                bool id_read = polled_message.GetArgument(0).Read(ref read_value, read_type);
                                receivedID = (byte)read_value;
                                read_value = 0;
                                read_type = typeof(uint);
                                bool offset_read = polled_message.GetArgument(1).Read(ref read_value, read_type);
                                receivedOffset = (uint)read_value;
                                read_value = 0;
                                read_type = typeof(uint);
                                bool size_read = polled_message.GetArgument(2).Read(ref read_value, read_type);
                                receivedSize = (uint)read_value;
                                if (debug_to_file)
                                {
                                    using (StreamWriter streamWriter = new StreamWriter(FirmwareDebugFileName, append: true))
                                    {
                                        streamWriter.WriteLine("Request Message : ID " + receivedID + " Offset " + receivedOffset + " Size " + receivedSize);
                                    }
                                }

                                // The same offset twice in a row is treated as a resend request.
                                // No file bytes are read for it, so the reader stays positioned at
                                // the end of the chunk already sent.
                                if (last_offset == receivedOffset)
                                {
                                    if (debug_to_file)
                                    {
                                        using (StreamWriter streamWriter = new StreamWriter(FirmwareDebugFileName, append: true))
                                        {
                                            streamWriter.WriteLine(" retry offset " + receivedOffset);
                                        }
                                    }

                                    retryOffset = true;
                                }

                                // Remembered for the next request. The cast to int keeps offsets
                                // up to int.MaxValue intact.
                                last_offset = (int)receivedOffset;

                                // The non-short-circuit & still needs all three reads to have
                                // succeeded before the request is served.
                                if (id_read & offset_read & size_read)
                                {
                                    // ID 0 selects the bootloader reader; any other ID selects the
                                    // firmware reader.
                                    BinaryReader binaryReader = receivedID == 0 ? BootLoaderFileReader : FirmwareFileReader;
                                    if (binaryReader != null)
                                    {
                                        // Replaced by the read result on a normal request. On a
                                        // resend it is used only if no earlier message is cached.
                                        var byteArray = new byte[1000];
                                        int actualLength = 0;
                                        if (retryOffset)
                                        {
                                            // On a resend the requested size is taken as correct,
                                            // so the length check below passes.
                                            actualLength = (int)receivedSize;
                                        }
                                        else
                                        {
                                            // ReadBytes returns fewer bytes at the end of the
                                            // file, for example 120 when 1000 are asked and 120
                                            // remain.
                                            byteArray = binaryReader.ReadBytes((int)receivedSize);
                                            actualLength = byteArray.Count();
                                        }

                                        // A short read leaves the request unanswered, and the loop
                                        // goes on to poll again.
                                        if (actualLength != receivedSize)
                                        {
                                            continue;
                                        }

                                        // A new message is built for each fresh request. A resend
                                        // reuses the cached message unchanged.
                                        if (data_message == null || !retryOffset)
                                        {
                                            data_message = new ProtocolRawTxMessage(35, 1);
                                            data_message.FeedArgument(byteArray, (ushort)receivedSize);
                                        }

                                        DateTime send_time = DateTime.Now;
                                        TimeSpan send_interval = send_time - last_send_time;
                                        last_send_time = send_time;
                                        // Buffers are cleared before sending, so leftover bytes
                                        // from the request do not mix with the next reply.
                                        protocolStack.ClearRxTxBuffers();
                                        protocolStack.SendMessage(data_message);
                                        transmitted_size = receivedOffset + receivedSize;
                                        // Progress follows the end of the chunk, for example
                                        // offset 4000 plus 1000 bytes in a 10000-byte file gives
                                        // 50%. Integer division rounds down.
                                        uint percentage = (receivedOffset + receivedSize) * 100 / (uint)binaryReader.BaseStream.Length;
                                        string progress_text = "Sending " + FirmwareFileName + ": " + transmitted_size + " B, " + percentage + "%   " + send_interval.TotalMilliseconds + "mS";
                                        uf.UpdateProgress((int)percentage);

                                        if (debug_to_file)
                                        {
                                            using (StreamWriter streamWriter = new StreamWriter(FirmwareDebugFileName, append: true))
                                            {
                                                streamWriter.WriteLine(progress_text);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // A missing reader ends the run, naming which of the two
                                        // files could not be used. result stays true here.
                                        if (receivedID == 0)
                                        {
                                            uploadCompletionInfo.CompletionMessage = "Failed to open Bootloader file.";
                                        }
                                        else
                                        {
                                            uploadCompletionInfo.CompletionMessage = "Failed to open Firmware file.";
                                        }

                                        uploadCompletionInfo.Success = false;
                                        upload_run_finished = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    // A request whose fields cannot be decoded ends the run the
                                    // same way. result also stays true here.
                                    uploadCompletionInfo.CompletionMessage = "Failed to decode ID, Offset & Size from Request.";
                                    uploadCompletionInfo.Success = false;
                                    upload_run_finished = true;
                                    break;
                                }

                                continue;
                            }

                            // A bye message (type 36, one argument) ends the run. A code of 0
                            // means success; any other code is reported in the message.
                            if (polled_message.GetType == 36 && polled_message.GetNumberOfArguments == 1)
                            {
                                if (debug_to_file)
                                {
                                    using (StreamWriter streamWriter = new StreamWriter(FirmwareDebugFileName, append: true))
                                    {
                                        streamWriter.WriteLine("Bye Message");
                                    }
                                }

                                object bye_value = 0;
                                TimeSpan elapsed = DateTime.Now - last_send_time;
                                elapsedTimes.Add(elapsed.TotalMilliseconds.ToString());
                                Type bye_type = typeof(uint);
                                polled_message.GetArgument(0).Read(ref bye_value, bye_type);
                                uint bye_code = (uint)bye_value;
                                if (bye_code == 0)
                                {
                                    uploadCompletionInfo.CompletionMessage = "Successfully uploaded firmware.";
                                    uploadCompletionInfo.Result = UploadCompletionInfo.UploadResult.SUCCESS;
                                    uploadCompletionInfo.Success = true;
                                }
                                else
                                {
                                    uploadCompletionInfo.CompletionMessage = "Failed to upload firmware. Code " + bye_code;
                                    uploadCompletionInfo.Result = UploadCompletionInfo.UploadResult.FAILED;
                                    uploadCompletionInfo.Success = false;
                                    // Clearing result also stops the outer loop from making
                                    // another attempt.
                                    result = false;
                                }
                                upload_run_finished = true;
                                break;

                            }

                            // Any other message also ends the run. It counts as success only if a
                            // non-empty file was fully sent, which is judged by the last chunk's
                            // end offset equalling the file size.
                            byte type = polled_message.GetType;
                            byte numberOfArguments2 = polled_message.GetNumberOfArguments;
                            if (debug_to_file)
                            {
                                using (StreamWriter streamWriter = new StreamWriter(FirmwareDebugFileName, append: true))
                                {
                                    streamWriter.WriteLine("No Bye Message ! ");
                                }
                            }

                            if (file_size > 0 && transmitted_size == file_size)
                            {
                                uploadCompletionInfo.CompletionMessage = "Successfully uploaded firmware.";
                                uploadCompletionInfo.Success = true;
                            }
                            else
                            {
                                uploadCompletionInfo.CompletionMessage = "Unknown Type " + type + " or Invalid Args " + numberOfArguments2;
                                uploadCompletionInfo.Success = false;
                                result = false;
                            }
                            upload_run_finished = true;
                            break;

                        }

                        if (debug_to_file)
                        {
                            using (StreamWriter streamWriter = new StreamWriter(FirmwareDebugFileName, append: true))
                            {
                                streamWriter.WriteLine("No bytes polled " + received_str);
                            }
                        }

                        // Reaching this point means the poll returned no bytes. Twenty such polls
                        // in a row, each followed by a 100 ms pause, end the run as failed.
                        numberOfTimesNoResponseReceived++;
                        if (numberOfTimesNoResponseReceived >= 20)
                        {
                            uploadCompletionInfo.CompletionMessage = "No reply from device. Failed to upload firmware.";
                            uploadCompletionInfo.Result = UploadCompletionInfo.UploadResult.FAILED;
                            uploadCompletionInfo.Success = false;
                            TimeSpan elapsed = DateTime.Now - last_send_time;
                            elapsedTimes.Add(elapsed.TotalMilliseconds.ToString());
                            result = false;
                            upload_run_finished = true;
                            break;

                        }
                        Thread.Sleep(100);

                    } while (!uf.CancelUpload);

                    // The inner loop ended without a finishing message, so it was left through
                    // cancellation.
                    if (!upload_run_finished)
                    {
                        uploadCompletionInfo.CompletionMessage = "Firmware upload cancelled.";
                        uploadCompletionInfo.Result = UploadCompletionInfo.UploadResult.CANCELLED;
                        uploadCompletionInfo.Success = false;
                    }
                } while (!uf.CancelUpload && !uploadCompletionInfo.Success && result && uf.ValidFirmwareFound);

                // Reached only when no early return happened; the duration is then measured from
                // the last run's start.
                DateTime upload_end = DateTime.Now;
                if (debug_to_file)
                {
                    using (StreamWriter streamWriter = new StreamWriter(FirmwareDebugFileName, append: true))
                    {
                        streamWriter.WriteLine("Upload completed at : " + upload_end.ToString());
                        TimeSpan duration = upload_end - upload_start;
                        streamWriter.WriteLine("Time Taken : " + duration.Duration().ToString());
                        streamWriter.WriteLine("=====================================================================");
                    }
                }
            }
            catch (Exception ex)
            {
                if (debug_to_file)
                {
                    using (StreamWriter streamWriter = new StreamWriter(FirmwareDebugFileName, append: true))
                    {
                        streamWriter.WriteLine(ex.Message);
                    }
                }
                // An exception overwrites the message and sets FAILED only when no outcome message
                // was set before. Success is cleared in every case.
                if (uploadCompletionInfo.CompletionMessage.Length == 0)
                {
                    uploadCompletionInfo.CompletionMessage = ex.Message;
                    uploadCompletionInfo.Result = UploadCompletionInfo.UploadResult.FAILED;
                }
                uploadCompletionInfo.Success = false;
            }
            finally
            {
                // Runs on every exit, including early returns. BootLoaderFileReader is left
                // untouched.
                if (FirmwareFileReader != null)
                {
                    FirmwareFileReader.Close();
                    FirmwareFileReader = null;
                }
            }
            return uploadCompletionInfo;
        }
    }
}
