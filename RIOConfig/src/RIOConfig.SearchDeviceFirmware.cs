/*
 * Finds a RIO on the PC's serial ports with a background worker, sends it commands, updates or
 * recovers its firmware from local files, and fills the network address boxes. SearchForRIO starts
 * SearchForRIOBGW, which rescans the port list until a port answers with a RIO part number and
 * leaves that open port in the shared RIOPortIO field. The serial number, clock, uptime and reset
 * handlers then use RIOPortIO.Port. Entering the firmware tab lists the files in the grid, and
 * selecting a row sets SelectedFirmware. buttonUpdate's Tag then picks the update worker (the
 * connected port) or the recovery worker (every port). Both Initialize...BGW methods must run
 * before buttonUpdate_Click.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using PrinoZa.ThreadSafe;
using PrinoZa.FirmwareUpload;
using PrinoZa;
using PrinoZa.RIO;
using PrinoZa.KeyPadAndLogger;
using PrinoZa.SerialIO;

using System.ComponentModel;
using Microsoft.Win32;
using System.Runtime.Serialization.Formatters.Binary;
using PrinoZa.Versioning;
using PrinoZa.FileUtils;
using RIOConfig.Properties;
using AutoUpdaterDotNET;
using System.Security.Policy;

namespace RIOConfig
{
    public partial class RIOConfig : Form
    {
        #region **** RIO Port Search ****
        /// <summary>
        /// Search for RIO background worker function
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SearchForRIOBGW_DoWork(object sender, DoWorkEventArgs e)
        {
            // Controls the outer do-while. The whole port list is retried every 100 ms until a RIO
            // is found, recovery mode takes a port, cancellation breaks out, or an exception ends
            // the work.
            bool bGotRIO = false;

            try
            {
                do
                {
                    WriteToDebugFile("Searching for RIO", false);
                    // The port list is fetched again on every pass, so a device plugged in during
                    // a search is picked up on the next pass.
                    List<ComPortComboItem>  ports = GALNOZOCommsPortFinder.FindPorts(false, null);
                    WriteToDebugFile("Found " + ports.Count.ToString() + " ports", true);

                    foreach (ComPortComboItem port in ports)
                    {
                        // Checking per port lets a cancel take effect before the next open
                        // attempt. The check after the loop then sets e.Cancel.
                        if (SearchForRIOBGW.CancellationPending)
                        {
                            // break the BGW loops on CancellationPending
                            break;
                        }
                        // The port name is logged before the open, so a failing port can be
                        // identified in the debug file.
                        WriteToDebugFile("Trying port: " + port.Port, true);

                        // The result replaces the shared RIOPortIO field, and the previous
                        // instance is passed in as the last argument. The search talks to the
                        // device at 115200 baud.
                        RIOPortIO = SerialPortIo.OpenPort(new SerialPortConfig(port.Port, 115200), 3, RIOPortIO);
                        // A null result means the open failed. The else branch logs it and the
                        // loop moves on to the next port.
                        if (RIOPortIO != null)
                        {
                            // Default values for the out parameters of the information query. They
                            // are only read after the query reports success.
                            string strHardwareID = string.Empty;
                            string strSerialNumber = string.Empty;
                            string strPartNumber = string.Empty;
                            VersionNumber version = null;

                            // In recovery mode the first port that opens ends the search without
                            // querying the device. The result is then the firmware tab page
                            // object, not a RioInfo, and the port stays open in RIOPortIO.
                            if (checkBoxRecovery.Checked)
                            {
                                e.Result = tabPageRIOFirmware;
                                bGotRIO = true;
                                break;
                            }
                            // open the port
                            WriteToDebugFile("Opened port. Querying: " + port.Port, true) ;

                            // try to read the Logger info from the port
                            if (RioModule.GetLoggerInformation(RIOPortIO.Port, out strSerialNumber, out strHardwareID,
                                                                    out strPartNumber, out version, 3))
                            {
                                // These values come from the out parameters and are logged only
                                // after GetLoggerInformation returned true, which is when version
                                // is expected to be filled.
                                WriteToDebugFile("Part ID " + strPartNumber.ToUpper(), true);
                                WriteToDebugFile("Serial # " + strSerialNumber, true);
                                WriteToDebugFile("Hardware ID " + strHardwareID, true);
                                WriteToDebugFile("Version # " + version.AsString, true);

                                // Only the upper-cased part number is tested, so the marker is
                                // matched regardless of its case. Any other device keeps the
                                // search going on the next port.
                                if (!strPartNumber.ToUpper().Contains("GALNOZO_RIO"))
                                {
                                    // it's a gateway - keep trying
                                    continue;
                                }
                                // it's a RIO
                                WriteToDebugFile("Found RIO on : " + port.Port, true);

                                // Save the RIO Info in the result.
                                // Pass it back to the main thread - in the background worker complete method
                                RioInfo rioInfo = new RioInfo();
                                rioInfo.FirmwareVersion = version;
                                rioInfo.PartIDStr = strPartNumber;
                                // Keeps only the first run of digits in the reported serial. For
                                // example "SN-00421 rev2" becomes "00421". A serial with no digits
                                // gives an empty string.
                                rioInfo.SerialNumberStr = Regex.Match(strSerialNumber, @"\d+").Value;
                                rioInfo.HardwareIDStr = strHardwareID;
                                // The RioInfo travels to the UI thread through the worker's
                                // RunWorkerCompleted event as e.Result.
                                e.Result = rioInfo;
                                bGotRIO = true;
                                break;
                            }
                            else
                            {
                                // A port that opened but gave no information is logged and closed.
                                // RIOPortIO still holds that closed instance and is passed into
                                // the next OpenPort call.
                                WriteToDebugFile("Failed to Read RIO information on port: " + port.Port, true);
                                SerialPortIo.ClosePort(RIOPortIO);

                            }
                        }
                        else
                        {
                            // we failed to open the port
                            WriteToDebugFile("Failed to open port: " + port.Port, true);
                        }
                    }
                    // check for cancellationPending
                    if (SearchForRIOBGW.CancellationPending)
                    {
                        // Setting e.Cancel marks the run as cancelled to the BackgroundWorker. On
                        // a cancelled run, reading Result in RunWorkerCompleted throws
                        // InvalidOperationException, so the false stored here is not readable
                        // there.
                        e.Cancel = true;
                        e.Result = false;
                        break;
                    }
                    // A short pause between full passes, so the loop does not spin when no ports
                    // or devices are present.
                    Thread.Sleep(100);
                } while (!bGotRIO);
            }
            catch (System.Exception ex)
            {
                // Exceptions are returned as the result rather than rethrown, so
                // RunWorkerCompleted sees e.Error as null and has to test the type of e.Result.
                e.Result = ex;
            }
        }
        private void buttonSearch_Click(object sender, EventArgs e)
        {
            // The same button connects, cancels and disconnects. SearchForRIO picks the action
            // from RioStatus.
            SearchForRIO();
        }
        /// <summary>
        /// Acts as a small state machine on RioStatus. Connected closes the port. Searching cancels
        /// a running worker, or resets a stale status. NotConnected with an idle worker starts a
        /// new search.
        /// </summary>
        private void SearchForRIO()
        {
            WriteToDebugFile("Starting Search", false);
            try
            {
                if (RioStatus == RIOConfig.RioConnectionStatus.Connected)
                {
                    // Disconnecting needs no worker. The port is closed and the button caption is
                    // refreshed at once.
                    ClosePort();
                    UpdateSearchButton();
                }
                else if (RioStatus == RIOConfig.RioConnectionStatus.Searching)
                {
                    // The status can still say Searching after the worker has stopped. In that
                    // case the status is reset to NotConnected instead of cancelling.
                    if (SearchForRIOBGW.IsBusy)
                    {
                        // Cancel the search
                        SearchForRIOBGW.CancelAsync();
                    }
                    else
                    {
                        // any other state - just revert the button text to Search
                        RioStatus = RIOConfig.RioConnectionStatus.NotConnected;
                        UpdateSearchButton();
                    }
                }
                else if (RioStatus == RIOConfig.RioConnectionStatus.NotConnected && !SearchForRIOBGW.IsBusy)
                {
                    // Disabling the controls clears labelRIO, so the searching text must be set
                    // after this call, not before.
                    SetSearchControlsState(false);
                    ThreadSafe.SetControlProperty(labelRIO, "Text", SEARCHING_STRING);

                    // The search timer is switched on together with the worker at the start of
                    // each search.
                    timerSearch.Enabled = true;

                    // run the background work to search for the RIO
                    SearchForRIOBGW.RunWorkerAsync();

                    // The status changes to Searching only after RunWorkerAsync returns. A second
                    // click then goes down the cancel branch.
                    RioStatus = RIOConfig.RioConnectionStatus.Searching;
                    UpdateSearchButton();

                }
            }
            catch (System.Exception ex)
            {

            }
        }
        #endregion

        #region **** RIO Messages ****
        /// <summary>
        /// Send serial number to the RIO
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSendSerial_Click(object sender, EventArgs e)
        {
            try
            {
                int serialNumber;
                // The typed text is sent, and the device's resulting serial number comes back in
                // serialNumber. Success needs both a true return and a string match. For example,
                // typing "0042" against a returned 42 compares "42" with "0042" and reports
                // failure.
                bool success = RioModule.SerialNumber(RIOPortIO.Port, out serialNumber, 3, (maskedTextBoxSerialNumber.Text));
                if ((serialNumber.ToString() == maskedTextBoxSerialNumber.Text) && success)
                {
                    MessageBox.Show("Serial number written OK", "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    MessageBox.Show("Failed to write serial number", "Fail", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (System.Exception ex)
            {
                // Any exception from the exchange ends up here, including when no port has been
                // opened. The message is added to the dialog.
                MessageBox.Show("Failed to write serial number" + Environment.NewLine + ex.Message, "Fail", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        /// <summary>
        /// Read the uptime from the RIO
        /// </summary>
        private void ReadRIOUpTime()
        {
            try
            {
                // Stays 0 unless GetUpTime fills it. The label is only written when the call
                // reports success.
                int upTimeInSeconds = 0;
                if (RioModule.GetUpTime(RIOPortIO.Port, out upTimeInSeconds, 3))
                {
                    // For example, 93784 seconds gives 1 day, 2 hours, 3 minutes and 4 seconds,
                    // shown as "01 : 02:03:04". Counts of 100 days or more show all their digits.
                    TimeSpan time = TimeSpan.FromSeconds(upTimeInSeconds);
                    labelUptime.Text = string.Format("{0:00} : {1:00}:{2:00}:{3:00}", time.Days, time.Hours, time.Minutes, time.Seconds);
                }
            }
            catch (System.Exception ex)
            {
                // Unlike the clock handlers, an uptime failure that throws is reported to the
                // user.
                MessageBox.Show(this, "Failed to read the uptime." + Environment.NewLine + ex.Message, "Read Fail", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Read the data logger date/time
        /// </summary>
        private void ReadRIODateTime()
        {
            try
            {
                // The initial value is overwritten through the out parameter. Passing null as the
                // last argument reads the clock, while the set handlers pass the DateTime to
                // write.
                DateTime dt = DateTime.Now;
                if (RioModule.RTC(RIOPortIO.Port, out dt, 3, null))
                {
                    // The picker changes only when the read succeeds. On failure it keeps whatever
                    // it showed before.
                    dateTimePickerDataLogger.Value = dt;
                }
            }
            catch (System.Exception ex)
            {

            }
        }
        /// <summary>
        /// Read Data logger Date/Time
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonReadTime_Click(object sender, EventArgs e)
        {
            ReadRIODateTime();
        }

        /// <summary>
        /// Read Data Logger up time
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonReadUpTime_Click(object sender, EventArgs e)
        {
            ReadRIOUpTime();
        }
        /// <summary>
        /// Set the Data logger date /time to the PC date/time
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSetTimeToPC_Click(object sender, EventArgs e)
        {
            try
            {
                // The PC's local time at the moment of the click is the value written to the
                // device.
                DateTime dateTime = DateTime.Now;
                DateTime returnTime = DateTime.MinValue;

                // The picker shows the time the device reports back after the write, not the PC
                // time that was sent.
                if (RioModule.RTC(RIOPortIO.Port, out returnTime, 3, dateTime))
                {
                    dateTimePickerDataLogger.Value = returnTime;
                }

            }
            catch (System.Exception ex)
            {

            }
        }
        /// <summary>
        /// Set the Data logger date /time to the date picker date/time
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSetToDatePicker_Click(object sender, EventArgs e)
        {
            try
            {
                // The picker's current value is sent, and it is then replaced with the device's
                // reply.
                DateTime dateTime = dateTimePickerDataLogger.Value;
                DateTime returnTime = DateTime.MinValue;

                if (RioModule.RTC(RIOPortIO.Port, out returnTime, 3, dateTime))
                {
                    dateTimePickerDataLogger.Value = returnTime;
                }
            }
            catch (System.Exception ex)
            {

            }
        }
        /// <summary>
        /// Reset the RIO
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonHardwareReset_Click(object sender, EventArgs e)
        {
            try
            {
                // What SearchForRIO does next depends on RioStatus. When Connected, it closes the
                // port after the reset, so the user has to search again.
                RioModule.HardwareReset(RIOPortIO.Port, 3);
                SearchForRIO();
            }
            catch (System.Exception ex)
            {

            }
        }
        #endregion

        #region **** Set Controls State ****
        /// <summary>
        /// Enable / Disable all the controls while searching / connecting
        /// </summary>
        /// <param name="bEnable"></param>
        private void SetSearchControlsState(bool bEnable)
        {
            try
            {
                // Each control is set by property name through ThreadSafe.SetControlProperty, for
                // every control this method touches.
                ThreadSafe.SetControlProperty(dateTimePickerDataLogger, "Enabled", bEnable);
                ThreadSafe.SetControlProperty(buttonReadTime, "Enabled", bEnable);
                ThreadSafe.SetControlProperty(buttonReadUpTime, "Enabled", bEnable);
                ThreadSafe.SetControlProperty(buttonSetTimeToPC, "Enabled", bEnable);
                ThreadSafe.SetControlProperty(buttonSetToDatePicker, "Enabled", bEnable);
                ThreadSafe.SetControlProperty(buttonHardwareReset, "Enabled", bEnable);
                ThreadSafe.SetControlProperty(buttonIPSendAll, "Enabled", bEnable);
                // Fields are cleared only when disabling. Enabling leaves them for the connection
                // code to fill.
                if (!bEnable)
                {
                    // clear the rio info when disconnecting
                    ThreadSafe.SetControlProperty(labelRIO, "Text", string.Empty);
                    ThreadSafe.SetControlProperty(maskedTextBoxSerialNumber, "Text", string.Empty);
                    ThreadSafe.SetControlProperty(labelHardwareID, "Text", string.Empty);
                    ThreadSafe.SetControlProperty(labelUptime, "Text", string.Empty);
                    ThreadSafe.SetControlProperty(labelFirmwareVersion, "Text", string.Empty);
                }
            }
            catch (System.Exception ex)
            {

            }
        }
        #endregion

        #region **** Firmware Update ****
        /// <summary>
        /// When the RIO firmware tab is entered setup the onscreen controls accordingly
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabPageRIOFirmware_Enter(object sender, EventArgs e)
        {
            // Paired with the SuspendDrawing in the tab's Leave handler, so the firmware panel
            // only repaints while its tab is shown.
            DrawingControl.ResumeDrawing(tableLayoutPanelFirmwareUpdate);
            labelInstruction.Text = string.Empty;
            labelInstruction.Visible = false;
            labelFileSelected.Text = string.Empty;
            // The update button starts hidden and disabled on every entry. Each branch below then
            // decides what to show.
            buttonUpdate.Enabled = false;
            buttonUpdate.Visible = false;
            checkBoxRecovery.Visible = false;
            // Passing true shows a message box when no firmware files exist. In that case the else
            // branch leaves the button visible but disabled.
            if (GetRIOFirmware(true))
            {
                // buttonUpdate.Tag records the mode that buttonUpdate_Click reads. True means
                // update through the connected port. False means recovery across all ports.
                if (IsConnectedToRIO(false))
                {
                    // RIO found in application mode
                    // show the update button
                    buttonUpdate.Text = "Update Firmware";
                    buttonUpdate.Visible = true;
                    buttonUpdate.Enabled = true;
                    labelInstruction.Text = "Select a firmware file from the list above and click the Update Firmware button.";
                    labelInstruction.Visible = true;
                    buttonUpdate.Tag = true;
                }
                else
                {
                    // RIO not found, start the RIO certain firmware on a port
                    // show the Recover firmware button
                    buttonUpdate.Text = "Recover Firmware";
                    labelInstruction.Text = "Select a firmware file from the list above and click the Recover Firmware button.";
                    buttonUpdate.Visible = true;
                    buttonUpdate.Tag = false;
                    // The recovery checkbox only appears when no RIO is connected. When ticked, it
                    // makes the port search stop at the first port that opens.
                    checkBoxRecovery.Visible = true;
                }
            }
            else
            {
                // With no firmware files, the button keeps the update caption but cannot be
                // clicked.
                buttonUpdate.Text = "Update Firmware";
                buttonUpdate.Visible = true;
                buttonUpdate.Enabled = false;
            }
        }

        /// <summary>
        /// When the RIO firmware tab is left "turn off" the drawing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabPageRIOFirmware_Leave(object sender, EventArgs e)
        {
            // Suspends repainting of the firmware panel while another tab is shown.
            DrawingControl.SuspendDrawing(tableLayoutPanelFirmwareUpdate);
        }
        /// <summary>
        /// Check for RIO Firmware files in the local application directory.
        /// </summary>
        /// <param name="bShowMsg"></param>
        /// <returns></returns>
        private bool GetRIOFirmware(bool bShowMsg)
        {
            // Stays false on an empty list or on any exception, so a caller sees both cases as no
            // files.
            bool bFileFound = false;

            try
            {                
                List<FirmwareFileVersionInfo> files = null;
                FirmwareFileVersionInfo highestVersion = null;

                // Only files for the RIO firmware device type are listed, and "*" matches any file
                // name.
                files = FirmwareFileVersionInfo.GetLatestFirmware("*", DeviceType.RIOFirmware, out highestVersion);
                // No files means a message box (only when bShowMsg is true) and the folder path in
                // the instruction label.
                if (files.Count == 0)
                {
                    if (bShowMsg)
                    {
                        MessageBox.Show("No RIO firmware files found in folder " + LocalAppFiles.GetRIOAppFilesLocation() + Environment.NewLine + Environment.NewLine +
                                " Copy firware files to this folder and try again.", "No RIO firmware files found.",
                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // No firmware files !
                    labelInstruction.Text = "No RIO firmware files found in folder " + LocalAppFiles.GetRIOAppFilesLocation();
                }
                else
                {
                    // The grid is refilled only when files exist, and UpdateDataGridView reverses
                    // this list in place.
                    UpdateDataGridView(files);
                    labelInstruction.Text = "Select a firmware file from the list above and click the Update Firmware button.";
                    bFileFound = true;
                }
            }
            catch (System.Exception ex)
            {

            }
            return bFileFound;
        }
        /// <summary>
        /// Initialize the background worker for the firmware recovery
        /// </summary>
        private void InitializeRecoverFirmwareBGW()
        {
            try
            {
                // A new worker replaces any earlier one and its handlers. This must run before
                // buttonUpdate_Click uses RecoverFirmwareBGW.
                RecoverFirmwareBGW = new BackgroundWorker();
                RecoverFirmwareBGW.WorkerSupportsCancellation = true;
                RecoverFirmwareBGW.DoWork += RecoverFirmwareBGW_DoWork;
                RecoverFirmwareBGW.RunWorkerCompleted += RecoverFirmwareBGW_RunWorkerCompleted;
                // Progress reporting must be turned on, because the recovery DoWork calls
                // ReportProgress before trying each port.
                RecoverFirmwareBGW.WorkerReportsProgress = true;
                RecoverFirmwareBGW.ProgressChanged += RecoverFirmwareBGW_ProgressChanged;
            }
            catch (System.Exception ex)
            {

            }
        }
        private void RecoverFirmwareBGW_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {

                // The progress event carries two kinds of report. A string in UserState goes to
                // the instruction label, for example "Trying recover firmware on port ...", and
                // leaves the bar alone. A null UserState moves the progress bar. Any other
                // UserState type is ignored.
                if (e.UserState != null)
                {
                    if (e.UserState is string)
                    {
                        labelInstruction.Text = (string)e.UserState;
                    }
                }
                else
                {
                    // ProgressBar.Value throws ArgumentOutOfRangeException for a value outside
                    // Minimum to Maximum. That exception is absorbed by the catch below.
                    progressBarFWUpdate.Value = e.ProgressPercentage;
                }
            }
            catch (System.Exception ex)
            {

            }
        }
        /// <summary>
        /// Firmware recovery background worker completed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecoverFirmwareBGW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // DoWork stores an UploadCompletionInfo before doing anything else and does not
                // rethrow, so this branch handles the normal outcomes.
                if (e.Result is UploadCompletionInfo)
                {
                    UploadCompletionInfo uci = (UploadCompletionInfo)e.Result;
                    if (uci.Result == UploadCompletionInfo.UploadResult.SUCCESS)
                    {
                        // recovery success
                        MessageBox.Show(this, uci.CompletionMessage + Environment.NewLine, "Recovery Success",
                                              MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Success and failure both return the user to the search tab, because the
                        // device has to be found again after recovery.
                        tabRIOConfiguration.SelectedTab = tabPageSearch;
                    }
                    else
                    {
                        MessageBox.Show(this, uci.CompletionMessage + Environment.NewLine, "Recovery Fail",
                                              MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        tabRIOConfiguration.SelectedTab = tabPageSearch;

                    }
                }
                else if (e.Result is Exception)
                {
                    Exception exception = (Exception)e.Result;
                    MessageBox.Show(exception.Message, "Recovery Fail", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (System.Exception ex)
            {

            }
            finally
            {
                // go back the waiting cursor to default
                Cursor = Cursors.Default;
                // Runs whatever the outcome: restores the cursor, re-enables the button, then
                // empties and hides the progress bar.
                buttonUpdate.Enabled = true;
                progressBarFWUpdate.Value = 0;
                ThreadSafe.SetControlProperty(progressBarFWUpdate, "Visible", false);
            }

        }
        /// <summary>
        /// Recover RIO firmware background worker.
        /// Thius can happen on any port, not just the port the RIO is normally on !
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecoverFirmwareBGW_DoWork(object sender, DoWorkEventArgs e)
        {
            // Stored as the result at once, so even when the port list is empty the completion
            // handler receives an info object.
            UploadCompletionInfo uci = new UploadCompletionInfo();
            e.Result = uci;
            string strMessage = string.Empty;

            try
            {
                // open all the ports and try to recover RIO firmware on each one.
                List<ComPortComboItem> ports = GALNOZOCommsPortFinder.FindPorts(false, null);
                foreach (ComPortComboItem port in ports)
                {
                    // Reported before the cancellation check, so the label names the port about to
                    // be tried.
                    RecoverFirmwareBGW.ReportProgress(0, "Trying recover firmware on port " + port.Port);
                    if (RecoverFirmwareBGW.CancellationPending)
                    {
                        // break the BGW loops on CancellationPending
                        uci.Result = UploadCompletionInfo.UploadResult.CANCELLED;
                        break;
                    }

                    SerialPortIo serialIO = null;

                    // The bootloader command is sent at 9600 baud. The upload below reopens the
                    // same port at 115200.
                    serialIO = SerialPortIo.OpenPort(new SerialPortConfig(port.Port, 9600), 3, serialIO);
                    if (serialIO != null)
                    {
                        // The 100 ms pause comes after the bootloader command and before its
                        // result is acted on.
                        bool bResult = RioModule.BootloaderMode(serialIO.Port, 3);
                        Thread.Sleep(100);

                        if (bResult)
                        {
                            // put the upload into ISP mode
                            serialIO.Dispose();
                            // The port is released, then 2 seconds pass before it is reopened at
                            // 115200 for the upload.
                            Thread.Sleep(2000);
                            // Firmware loader is ready to receive firmware,
                            serialIO = SerialPortIo.OpenPort(new SerialPortConfig(serialIO.PortName, 115200), 6, serialIO);
                            // A failed reopen only adds to strMessage and leaves uci untouched.
                            // The loop then tries the next port.
                            if (serialIO == null)
                            {
                                strMessage += "Failed to open port " + port.Port + Environment.NewLine;
                            }
                            else
                            {
                                ThreadSafe.SetControlProperty(progressBarFWUpdate, "Visible", true);

                                // The request uses SelectedFirmware, which the grid's
                                // SelectionChanged handler sets. The worker is passed along with
                                // the open port.
                                UpdateFirmwareRequest request = new UpdateFirmwareRequest(SelectedFirmware);
                                request.IsKeyPadFirmware = true;
                                request.Port = serialIO.Port;  // pass the port into the request
                                request.Worker = RecoverFirmwareBGW;
                                // The line is set to 8 data bits, no parity, one stop bit and no
                                // handshake, with a 5 ms read timeout. Both buffers are emptied so
                                // bytes left over from the bootloader exchange do not reach the
                                // uploader.
                                serialIO.Port.DataBits = 8;
                                serialIO.Port.Parity = Parity.None;
                                serialIO.Port.StopBits = StopBits.One;
                                serialIO.Port.Handshake = Handshake.None;
                                serialIO.Port.ReadTimeout = 5;
                                serialIO.Port.DiscardInBuffer();
                                serialIO.Port.DiscardOutBuffer();
                                // The uploader returns a new info object. e.Result is reassigned
                                // because it still points at the earlier one.
                                uci = new Upload().FirmwareUpload(request, "");

                                e.Result = uci;


                                // The first successful upload ends the loop, and any remaining
                                // ports are not tried.
                                if (uci.Result == UploadCompletionInfo.UploadResult.SUCCESS)
                                {
                                    uci.CompletionMessage = "Firmware recovered to version " + uci.FirmwareFileInfo.Version.AsString + Environment.NewLine + Environment.NewLine
                                                          + "You will have to reconnect to the RIO.";
                                    // success exit loop
                                    break;
                                }
                                else
                                {
                                    // A failed upload gets a line naming the port for
                                    // CONNECT_FAILED, CANCELLED or TIMEOUT. The port is then
                                    // disposed and the next port is tried.
                                    uci.CompletionMessage += Environment.NewLine;
                                    if (uci.Result == UploadCompletionInfo.UploadResult.CONNECT_FAILED)
                                    {
                                        uci.CompletionMessage += "Connection to RIO bootloader failed on port " + serialIO.PortName + Environment.NewLine;
                                    }
                                    if (uci.Result == UploadCompletionInfo.UploadResult.CANCELLED)
                                    {
                                        uci.CompletionMessage += "Firmware recovery cancelled on port " + serialIO.PortName + Environment.NewLine;
                                    }
                                    if (uci.Result == UploadCompletionInfo.UploadResult.TIMEOUT)
                                    {
                                        uci.CompletionMessage += "RIO bootloader timeout occured on port" + serialIO.PortName + Environment.NewLine;
                                    }
                                    serialIO.Dispose();
                                }
                            }
                        }
                        else
                        {
                            // A port that opened but refused the bootloader command marks the
                            // result FAILED and adds its name to the message. Later ports can
                            // still succeed and replace this result.
                            uci.Result = UploadCompletionInfo.UploadResult.FAILED;
                            uci.CompletionMessage += "Failed to put RIO into bootloader mode on port " + serialIO.PortName + Environment.NewLine;
                            serialIO.Dispose();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Any exception overwrites both the result and the accumulated message with the
                // exception text.
                uci.Result = UploadCompletionInfo.UploadResult.FAILED;
                uci.CompletionMessage = ex.Message;
            }
        }

        /// <summary>
        /// Initialize the background worker for the firmware update.
        /// </summary>
        private void InitializeUpdateRIOFirmwareBGW()
        {
            try
            {
                // Same pattern as the recovery worker. This must run before buttonUpdate_Click
                // starts UpdateRIOFirmwareBGW.
                UpdateRIOFirmwareBGW = new BackgroundWorker();
                UpdateRIOFirmwareBGW.WorkerSupportsCancellation = true;
                UpdateRIOFirmwareBGW.DoWork += UpdateRIOFirmwareBGW_DoWork;
                UpdateRIOFirmwareBGW.RunWorkerCompleted += UpdateRIOFirmwareBGW_RunWorkerCompleted;
                UpdateRIOFirmwareBGW.WorkerReportsProgress = true;
                UpdateRIOFirmwareBGW.ProgressChanged += UpdateRIOFirmwareBGW_ProgressChanged;
            }
            catch (System.Exception ex)
            {

            }
        }

        private void UpdateRIOFirmwareBGW_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                // This worker reports only percentages, with no text states.
                progressBarFWUpdate.Value = e.ProgressPercentage;
            }
            catch (System.Exception ex)
            {

            }
        }
        /// <summary>
        /// Firmware update background worker completed. Report the results.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateRIOFirmwareBGW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // The update DoWork signals failure by throwing, so those messages arrive here as
                // e.Error. For example, "Failed to put RIO into bootloader mode !".
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message, "Update Fail", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (e.Result is UploadCompletionInfo)
                {
                    UploadCompletionInfo uci = (UploadCompletionInfo)e.Result;
                    // Success is judged by the Success property, where the recovery handler
                    // compares Result with SUCCESS.
                    if (uci.Success)
                    {
                        MessageBox.Show("Firmware updated to version " + uci.FirmwareFileInfo.Version.AsString + Environment.NewLine + Environment.NewLine
                                                + "You will have to reconnect to the RIO.",
                            "Update Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        tabRIOConfiguration.SelectedTab = tabPageSearch;

                    }
                    else
                    {
                        MessageBox.Show("Failed to update firmware ! " + Environment.NewLine + uci.CompletionMessage + Environment.NewLine + Environment.NewLine,
                                        "Update Fail",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        tabRIOConfiguration.SelectedTab = tabPageSearch;

                    }
                }
                else if (e.Result is Exception)
                {
                    Exception exception = (Exception)e.Result;
                    MessageBox.Show(exception.Message, "Update Fail", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (System.Exception ex)
            {
                string message = ex.Message;
            }
            finally
            {
                // go back the waiting cursor to default
                Cursor = Cursors.Default;
                buttonUpdate.Enabled = true;
                // The port is disposed whatever the outcome, so any later command needs a new
                // search, matching the reconnect message. It is null when its reopen failed.
                RIOPortIO?.Dispose();
                progressBarFWUpdate.Value = 0;
                ThreadSafe.SetControlProperty(progressBarFWUpdate, "Visible", false);
            }
        }
        /// <summary>
        /// Update RIO firmware application background worker function.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void UpdateRIOFirmwareBGW_DoWork(object sender, DoWorkEventArgs e)
        {
            // Needs the port opened by a successful search. Any exception here, including no open
            // port, becomes e.Error in the completion handler.
            bool bResult = RioModule.BootloaderMode(RIOPortIO.Port, 3);
            UploadCompletionInfo uci = new UploadCompletionInfo();
            // Stored before the upload, so a run that does not throw always yields an
            // UploadCompletionInfo.
            e.Result = uci;
            if (bResult)
            {
                // The name is captured before Dispose, for use in the error message if the reopen
                // fails.
                string portName = RIOPortIO.PortName;
                // prepare to put the RIO into "bootloader mode"
                RIOPortIO.Dispose();
                // The same 2 second wait as in recovery comes between releasing the port and
                // reopening it at 115200.
                Thread.Sleep(2000);
                // Firmware loader is ready to receive firmware,
                RIOPortIO = SerialPortIo.OpenPort(new SerialPortConfig(RIOPortIO.PortName, 115200), 6, RIOPortIO);
                if (RIOPortIO == null)
                {
                    // When the reopen fails, RIOPortIO is left null. The completion handler copes
                    // with that through its null-conditional Dispose.
                    throw new Exception("Failed to open port " + portName + Environment.NewLine + Environment.NewLine + "Try removing and re-inserting USB cable.");
                }
                else
                {

                    ThreadSafe.SetControlProperty(progressBarFWUpdate, "Visible", true);

                    UpdateFirmwareRequest request = new UpdateFirmwareRequest(SelectedFirmware);
                    request.IsKeyPadFirmware = true;
                    request.Port = RIOPortIO.Port;  // pass the port into the request
                    request.Worker = UpdateRIOFirmwareBGW;
                    // The same line settings and buffer discards as the recovery path are applied
                    // before the upload.
                    RIOPortIO.Port.DataBits = 8;
                    RIOPortIO.Port.Parity = Parity.None;
                    RIOPortIO.Port.StopBits = StopBits.One;
                    RIOPortIO.Port.Handshake = Handshake.None;
                    RIOPortIO.Port.ReadTimeout = 5;
                    RIOPortIO.Port.DiscardInBuffer();
                    RIOPortIO.Port.DiscardOutBuffer();
                    uci = new Upload().FirmwareUpload(request, "");

                    // The uploader's info object replaces the one stored at the start, and the
                    // completion handler reports it.
                    e.Result = uci;
                }
            }
            else
            {
                throw new Exception("Failed to put RIO into bootloader mode !");
            }
        }
        /// <summary>
        /// Update the contained of the RIO file data grid view.
        /// </summary>
        /// <param name="files"></param>
        private void UpdateDataGridView(List<FirmwareFileVersionInfo> files)
        {
            try
            {
                // An empty list leaves the grid as it was, including any rows from an earlier
                // call.
                if (files.Count > 0)
                {
                    // put the highest version in at the top instead of the bottom.
                    files.Reverse();

                    dataGridViewFiles.Rows.Clear();
                    foreach (FirmwareFileVersionInfo file in files)
                    {
                        // The hardware revision is shown with at least two digits (5 shows as
                        // "05"). The file object is kept in the row's Tag for SelectionChanged to
                        // read.
                        int nRow = dataGridViewFiles.Rows.Add(file.FileName, string.Format("{0:00}",file.HardwareRevision), file.Version.AsString);
                        dataGridViewFiles.Rows[nRow].Tag = file;
                    }
                    // Selecting row 0 after clearing raises SelectionChanged. That sets
                    // SelectedFirmware to the top file, so a firmware is chosen without a click.
                    dataGridViewFiles.ClearSelection();
                    if (dataGridViewFiles.Rows.Count > 0)
                    {
                        // select the top row, and the first column
                        dataGridViewFiles.Rows[0].Selected = false;
                        dataGridViewFiles.Rows[0].Selected = true;
                        dataGridViewFiles.CurrentCell = dataGridViewFiles.Rows[0].Cells[0];
                    }
                }
            }
            catch (System.Exception ex)
            {

            }
        }
        /// <summary>
        /// RIO Data Grid View row selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewFiles_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                // Cast with as, so a sender that is not a grid does nothing.
                DataGridView dataGridView = sender as DataGridView;
                if (dataGridView != null)
                {
                    // user clicked a row in the data grid view
                    if (dataGridView.SelectedRows.Count > 0)
                    {
                        // With several rows selected, only the first entry of SelectedRows decides
                        // the firmware.
                        DataGridViewRow selectedRow = dataGridView.SelectedRows[0];
                        if (selectedRow != null)
                        {
                            // Update the Selected firmware file label
                            SelectedFirmware = (FirmwareFileVersionInfo)selectedRow.Tag;
                            if (SelectedFirmware != null)
                            {
                                labelFileSelected.Text = SelectedFirmware.FileName;

                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {

            }
        }
        /// <summary>
        /// User clicked the recover / upgrade button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonUpdate_Click(object sender, EventArgs e)
        {
            // Tag is set by tabPageRIOFirmware_Enter. True starts the update through the connected
            // port, and false starts recovery.
            if ((bool) buttonUpdate.Tag)
            {
                if (!UpdateRIOFirmwareBGW.IsBusy)
                {
                    // The button is disabled only on the update path. The completion handlers'
                    // finally blocks re-enable it.
                    buttonUpdate.Enabled = false;
                    
                    this.Cursor = Cursors.WaitCursor;
                    UpdateRIOFirmwareBGW.RunWorkerAsync();
                }
            }
            else
            {
                // Any running port search is asked to stop, so it stops opening ports while
                // recovery tries each of them.
                SearchForRIOBGW.CancelAsync();
                
                // A click while the worker is busy is ignored rather than queued.
                if (!RecoverFirmwareBGW.IsBusy)
                {
                    this.Cursor = Cursors.WaitCursor;
                    RecoverFirmwareBGW.RunWorkerAsync();
                }
            }
        }
        #endregion

        #region **** Get Set Network Config ****

        private void tabPageNetwork_Enter(object sender, EventArgs e)
        {

            try
            {
                

                if ((IsConnectedToRIO(false)) && (RIOInformation.FirmwareVersion != null))
                {

                    // The Modbus RTU group is hidden for firmware below 1.0.26. For example,
                    // 1.0.25 hides it and 1.0.26 shows it.
                    if (RIOInformation.FirmwareVersion < new VersionNumber(1, 0, 26))
                    {
                            groupBoxModbusRTUSettings.Visible = false;
                        }
                    else
                    {
                            groupBoxModbusRTUSettings.Visible = true;
                        
                    }
                }
                DrawingControl.ResumeDrawing(tableLayoutPanelNetworkSettings);
                // Loading from file is possible only after network settings have been read into
                // ReadRIOSettings.
                if (ReadRIOSettings != null)                
                {
                    buttonLoadFileNetInfo.Enabled = true;
                }
                else
                {
                    // no network file loaded, disable Load All button
                    buttonLoadFileNetInfo.Enabled = false;
                }
                // if connected to logger - allow read /send all
                if (IsConnectedToRIO(false))
                {
                    // Reading and sending network settings both need a connected RIO.
                    buttonReadAllNetwork.Enabled = true;
                    buttonSendAllNetwork.Enabled = true;
                }
                else
                {
                    // disable buttons
                    buttonReadAllNetwork.Enabled = false;
                    buttonSendAllNetwork.Enabled = false;
                }
                // Runs on every entry to the tab, whether or not a RIO is connected.
                ReadNetworkInformation(false, 0);
            }
            catch (System.Exception ex)
            {

            }
        }
        private void tabPageNetwork_Leave(object sender, EventArgs e)
        {

            try
            {
                // Pairs with ResumeDrawing in the Enter handler.
                DrawingControl.SuspendDrawing(tableLayoutPanelNetworkSettings);
            }
            catch (System.Exception ex)
            {

            }
        }
        private void UpDateDefaultGatewayAddress(string defaultGateway)
        {
            try
            {
                string[] octets = defaultGateway.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                maskedTextBoxDefaultGateway01.Text = octets[0];
                maskedTextBoxDefaultGateway02.Text = octets[1];
                maskedTextBoxDefaultGateway03.Text = octets[2];
                maskedTextBoxDefaultGateway04.Text = octets[3];

            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Invalid Default Gateway Address " + defaultGateway, "Invalid Address", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }


        }
        private void UpDateSubnetMask(string subnetMask)
        {
            try
            {
                string[] octets = subnetMask.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                maskedTextBoxSubnetMask01.Text = octets[0];
                maskedTextBoxSubnetMask02.Text = octets[1];
                maskedTextBoxSubnetMask03.Text = octets[2];
                maskedTextBoxSubnetMask04.Text = octets[3];

            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Invalid Subnet mask " + subnetMask, "Invalid Address", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }


        }
        private void UpDateRIOIpAddress(string rioIP)
        {
            try
            {
                // Same splitting again. A null or short address throws inside the try, and the
                // catch shows the message.
                string[] octets = rioIP.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                maskedTextBoxRIOIp01.Text = octets[0];
                maskedTextBoxRIOIp02.Text = octets[1];
                maskedTextBoxRIOIp03.Text = octets[2];
                maskedTextBoxRIOIp04.Text = octets[3];

            }
            catch (System.Exception ex)
            {
                MessageBox.Show("Invalid Subnet mask " + rioIP, "Invalid Address", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion
    }
}
