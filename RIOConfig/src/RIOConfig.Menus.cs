/*
 * Handles the main form's menu and button actions, and filters keystrokes for its numeric masked
 * text boxes. Saving builds a settings object from the connected RIO, or from the GUI when no RIO
 * is connected, and serialises it to a .RIO file with DataContractSerializer. Opening deserialises
 * that file into the ReadRIOSettings field and enables one load button for each section the file
 * contains. When a RIO is connected, the file is also written to it through the write-settings
 * button. The remaining handlers open the about box, the update check, the firmware tab, the app
 * data folder, the command window and the user guide.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.IO;

using PrinoZa.RIO;
using PrinoZa.Versioning;
using PrinoZa.SerialIO;
using PrinoZa.FileUtils;

namespace RIOConfig
{
    /// <summary>
    /// This class provides the RIO Config Tool main application.
    /// </summary>
    public partial class RIOConfig : System.Windows.Forms.Form
    {
        /// <summary>
        /// Lets only digits and backspace into a masked text box. If the whole text is selected,
        /// the box is cleared first, so the typed digit replaces the contents instead of being
        /// rejected by the mask.
        /// </summary>
        private void maskedTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            MaskedTextBox currentkey = (MaskedTextBox)sender;

            // This also matches an empty box with no selection (0 == 0), which only clears an
            // already empty string.
            if (currentkey.SelectionLength == currentkey.Text.Length)
                currentkey.Text = string.Empty;

            if (char.IsNumber(e.KeyChar))
            {
                return;
            }

            // Character 8 is backspace and passes through. Marking any other non-digit as handled
            // stops it reaching the control.
            if (e.KeyChar != (char)8)
                e.Handled = true;
        }

        /// <summary>
        /// Keystroke filter for one IP address octet. It keeps the box to at most three digits
        /// whose value does not exceed 255; backspace is always allowed through.
        /// </summary>
        private void maskedTextBoxIP_KeyPress(object sender, KeyPressEventArgs e)
        {
            MaskedTextBox currentkey = (MaskedTextBox)sender;

            if (currentkey.SelectionLength == currentkey.Text.Length)
                currentkey.Text = string.Empty;

            // A fourth character is suppressed here, but execution continues. A digit can still be
            // checked below, and backspace is still let through.
            if (currentkey.TextLength == 3 && e.KeyChar != (char)8)
                e.Handled = true;

            if (char.IsNumber(e.KeyChar))
            {
                // The candidate value is the current text with the new digit appended. For
                // example, "25" followed by '6' gives 256, which is rejected, while "25" followed
                // by '5' gives 255, which is accepted.
                if (int.Parse(currentkey.Text + e.KeyChar.ToString()) > 255)
                {
                    e.Handled = true;
                    return;
                }
            }
            else
            {
                if (e.KeyChar != (char)8)
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        /// <summary>
        /// This function is called when a user chooses save from the file menu to save current settings to a file
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Asks for a target file and builds a complete RIOSettings object to serialise into
            // it. The wait cursor is restored both on the normal path and in the finally block, so
            // an exception cannot leave it set.
            SaveFileDialog fileDialog = new SaveFileDialog();

            String fileFilter = "RIO settings files(*.RIO)|*.RIO";

            try
            {
                fileDialog.OverwritePrompt = true;
                fileDialog.Filter = fileFilter;
                fileDialog.DefaultExt = "RIO";
                fileDialog.Title = "Select a RIO file";

                string FileName = null;

                // If the dialog is cancelled, FileName stays null and nothing is written.
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    FileName = fileDialog.FileName;
                }

                if (FileName != null)
                {

                    this.Cursor = Cursors.WaitCursor;

                    // create the structure that will be saved as a content file
                    RIOSettings RioSettings = new RIOSettings();

                    RIOInputConfiguration InputConf = null;
                    RIOOutputConfiguration OutputConf = null;
                    RioNetworkInfo NetworkInfo = null;
                    RioWatchdogInfo WatchdogInfo = null;
                    RioVfdPIDInfo VfdPIDInfo = null;

                    // When connected, the file reflects the module's live configuration rather
                    // than what the GUI shows. Any read that returns false throws, so a partial
                    // file is never written, and the catch block reports the message.
                    if (IsConnectedToRIO(false))
                    {
                        // get config from the RIO to provide a full configuration file
                        if (RioModule.ReadAllInputData(RIOPortIO.Port, out InputConf, 3, 0, RioModule.NUMBER_RIO_INPUTS) == false)
                            throw new Exception("Failed to read input configuration.");
                        if (RioModule.ReadAllOutputData(RIOPortIO.Port, out OutputConf, 3, 0, RioModule.NUMBER_RIO_OUTPUTS) == false)
                            throw new Exception("Failed to read output configuration.");
                        if (RioModule.ReadAllNetworkInformation(RIOPortIO.Port, out NetworkInfo, 3) == false)
                            throw new Exception("Failed to read network configuration.");
                        if (RioModule.ReadAllWatchdogInformation(RIOPortIO.Port, out WatchdogInfo, 3) == false)
                            throw new Exception("Failed to read watchdog configuration.");

                        RioSettings.InputConfiguration = InputConf;
                        RioSettings.OutputConfiguration = OutputConf;
                        RioSettings.NetworkConfiguration = NetworkInfo;
                        RioSettings.WatchdogConfiguration = WatchdogInfo;

                        // check firmware is up to vfd level
                        if (RIOInformation.FirmwareVersion >= new VersionNumber(1, 0, 26))
                        {
                            // With firmware older than 1.0.26, VfdPIDConfiguration is left unset,
                            // so the saved file has no VFD PID section. This is why the open
                            // handler checks each section for null.
                            if (RioModule.ReadAllVfdPIDInformation(RIOPortIO.Port, out VfdPIDInfo, 3) == false)
                                throw new Exception("Failed to read Vfd PID configuration.");

                            RioSettings.VfdPIDConfiguration = VfdPIDInfo;
                        }
                    }
                    else
                    {
                        // get config from the GUI to provide a full configuration file
                        RioSettings.InputConfiguration = CollectInputSettingsFromGUI();
                        RioSettings.OutputConfiguration = CollectOutputSettingsFromGUI();
                        RioSettings.NetworkConfiguration = CollectNetworkSettingsFromGUI();
                        RioSettings.WatchdogConfiguration = CollectWatchdogSettingsFromGUI();

                        string Error = string.Empty;
                        // The VFD PID section is saved only if collecting it from the GUI
                        // succeeds. On failure the error text is discarded, and the file is still
                        // written without that section.
                        if (CollectVfdPIDSettingsFromGUI(out VfdPIDInfo, out Error) == true)
                        {
                            RioSettings.VfdPIDConfiguration = VfdPIDInfo;
                        }
                    }
                    // serialise config object to content file
                    using (FileStream writer = new FileStream(fileDialog.FileName, FileMode.Create))
                    {
                        DataContractSerializer ser = new DataContractSerializer(typeof(RIOSettings));
                        ser.WriteObject(writer, RioSettings);
                    }

                    // reset mouse pointer
                    this.Cursor = Cursors.Default;

                }

            }
            catch (Exception ee)
            {
                MessageBox.Show(this, ee.Message, "Save .RIO Fail !", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
            return;
        }

        /// <summary>
        /// This function is called when a user chooses open from the file menu to load current settings from a file
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {

                // Loads a .RIO file into ReadRIOSettings. What happens next depends on the
                // connection: when disconnected, the file's sections are pushed into the GUI
                // controls; when connected, writing to the module is enabled.
                OpenFileDialog fileDialog = new OpenFileDialog();
                String fileFilter = "RIO settings files(*.RIO)|*.RIO";
                fileDialog.Filter = fileFilter;
                fileDialog.DefaultExt = "RIO";
                fileDialog.Title = "Select a RIO file";

                if (fileDialog.ShowDialog() != DialogResult.OK)
                {
                    // do nothing
                    return;
                }
                else
                {
                    // load xml content file
                    using (FileStream fs = new FileStream(fileDialog.FileName, FileMode.Open, FileAccess.Read))
                    {
                        DataContractSerializer ser = new DataContractSerializer(typeof(RIOSettings));
                        // A malformed file or wrong root type makes ReadObject throw. The catch
                        // block then clears the loaded settings and disables every file-related
                        // button.
                        this.ReadRIOSettings = (RIOSettings)ser.ReadObject(fs);

                        // enable configuration loading to RIO buttons
                        if (this.ReadRIOSettings.InputConfiguration != null)
                            this.buttonLoadFileInputs.Enabled = true;
                        if (this.ReadRIOSettings.OutputConfiguration != null)
                            this.buttonLoadFileOutputs.Enabled = true;
                        if (this.ReadRIOSettings.NetworkConfiguration != null)
                            this.buttonLoadFileNetInfo.Enabled = true;
                        if (this.ReadRIOSettings.WatchdogConfiguration != null)
                            this.buttonLoadFileWatchdogInfo.Enabled = true;
                        if (this.ReadRIOSettings.VfdPIDConfiguration != null)
                            this.buttonLoadFileVfdPIDInfo.Enabled = true;
                    }

                    // Pushing into the GUI happens only when no RIO is connected. When one is
                    // connected, the controls are left alone and the user writes the file to the
                    // module instead.
                    if (IsConnectedToRIO(false) == false)
                    {
                        // if not connected to a RIO at normal baud rate, load settings from file into the GUI
                        if (this.ReadRIOSettings.InputConfiguration != null)
                            UpdateInputControls(ReadRIOSettings.InputConfiguration);
                        if (this.ReadRIOSettings.OutputConfiguration != null)
                            UpdateOutputControls(ReadRIOSettings.OutputConfiguration);
                        if (this.ReadRIOSettings.NetworkConfiguration != null)
                            UpdateNetworkControls(ReadRIOSettings.NetworkConfiguration);
                        if (this.ReadRIOSettings.WatchdogConfiguration != null)
                            UpdateWatchdogControls(ReadRIOSettings.WatchdogConfiguration);
                        if (this.ReadRIOSettings.VfdPIDConfiguration != null)
                            UpdateVfdPIDControls(ReadRIOSettings.VfdPIDConfiguration);

                    }
                    else
                    {
                        // enable config to RIO button
                        this.buttonWriteSettings.Enabled = true;
                    }

                    // Only the file name, not the full path, is shown. The write handler reuses
                    // this label text in its success message.
                    this.labelSavedFileSelected.Text = System.IO.Path.GetFileName(fileDialog.FileName);
                }
            }
            catch (Exception ex)
            {
                // Every piece of loaded-file state is reset, including buttons enabled by an
                // earlier successful load. This keeps the form from offering to write settings
                // that failed to load.
                this.ReadRIOSettings = null;
                this.labelSavedFileSelected.Text = string.Empty;
                this.buttonWriteSettings.Enabled = false;
                this.buttonLoadFileInputs.Enabled = false;
                this.buttonLoadFileOutputs.Enabled = false;
                this.buttonLoadFileNetInfo.Enabled = false;
                this.buttonLoadFileWatchdogInfo.Enabled = false;
                this.buttonLoadFileVfdPIDInfo.Enabled = false;
                MessageBox.Show(ex.Message, "Failed to load settings file", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// This function is called when a user chooses the about screen from the configuration menu
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The about box is shown modeless, so the main form stays usable while it is open.
            AboutBox aboutForm = new AboutBox();
            aboutForm.Show();
        }

        /// <summary>
        /// This function is called when a user chooses write settings from loaded file to write config from
        /// an xml file to a connected RIO module
        /// </summary>
        private void buttonWriteSettings_Click(object sender, System.EventArgs e)
        {
            // Writes each section of the loaded file to the connected RIO in a fixed order:
            // inputs, outputs, watchdog, network, then VFD PID. A failed section does not stop the
            // later ones. Failures are combined into one flag, and each section's compare message
            // is appended to a single report.
            try
            {
                this.Cursor = Cursors.WaitCursor;
                bool bOperationCompletedSuccessfully = true;

                string supplementaryMessage = string.Empty;
                string compareMessage = string.Empty;

                // ----- inputs -----
                if (SendFileInputSettings(out compareMessage) != true)
                    bOperationCompletedSuccessfully = false;
                // The compare message is appended whether or not the section succeeded, so success
                // reports can carry notes as well.
                supplementaryMessage += compareMessage;

                // ----- outputs -----
                if (SendFileOutputSettings(out compareMessage) != true)
                    bOperationCompletedSuccessfully = false;
                supplementaryMessage += compareMessage;

                // ----- watchdog -----
                if (SendFileWatchdogSettings(out compareMessage) != true)
                    bOperationCompletedSuccessfully = false;
                supplementaryMessage += compareMessage;

                // ----- network -----
                if (SendFileNetworkSettings(out compareMessage) != true)
                    bOperationCompletedSuccessfully = false;
                supplementaryMessage += compareMessage;

                // ----- Vfd PID -----
                if (this.RIOInformation.FirmwareVersion >= new VersionNumber(1, 0, 26))
                {
                    if (SendFileVfdPIDSettings(out compareMessage) != true)
                        bOperationCompletedSuccessfully = false;
                    supplementaryMessage += compareMessage;
                }

                // reset mouse pointer
                this.Cursor = Cursors.Default;

                // If any section failed, the accumulated messages alone are shown as an error.
                // Otherwise a success line naming the file is shown, followed by any non-empty
                // messages after a blank line.
                if (bOperationCompletedSuccessfully == false)
                {
                    MessageBox.Show(supplementaryMessage, "Completion Status", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {

                    string Message = "Written settings from file " + this.labelSavedFileSelected.Text + " successfully.";

                    if (supplementaryMessage != string.Empty)
                        Message = Message + System.Environment.NewLine + System.Environment.NewLine + supplementaryMessage;

                    MessageBox.Show(Message, "Completion Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Only exceptions thrown by the send calls reach this point. The per-section false
                // results are handled through the flag above.
                MessageBox.Show(ex.Message, "Completion Status", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// This function is called when a user chooses the exit from the file menu
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// This function is called when a user chooses check for updates from the configuration menu
        /// </summary>
        private void toolStripMenuItemUpdateCheck_Click(object sender, EventArgs e)
        {
            // The menu command passes true, so errors from the update check are reported to the
            // user.
            CheckForUpdate(true);
        }

        /// <summary>
        /// This function tested for new updates for the RIO configuration tool
        /// </summary>
        private void CheckForUpdate(bool bReportErrors)
        {
            // Configures the static auto-updater settings (title, remind-later and skip options)
            // and then starts a check against the update feed. bReportErrors controls whether the
            // updater shows its own errors. Exceptions raised while starting are shown in a
            // message box regardless.
            try
            {
                AutoUpdaterDotNET.AutoUpdater.ReportErrors = bReportErrors;
                AutoUpdaterDotNET.AutoUpdater.AppTitle = "RIO Config Tool";
                AutoUpdaterDotNET.AutoUpdater.ShowRemindLaterButton = true;
                AutoUpdaterDotNET.AutoUpdater.LetUserSelectRemindLater = true;
                AutoUpdaterDotNET.AutoUpdater.ShowSkipButton = true;
                AutoUpdaterDotNET.AutoUpdater.Start("http://updates.example/software/UpdateRIOConfigTool.xml");

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Check for updates", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// This function is called when the check box on the firmware tab is changed
        /// </summary>
        private void checkBoxRecovery_CheckedChanged(object sender, EventArgs e)
        {
            // The firmware update button and its instruction label are available only while the
            // recovery box is ticked.
            if (this.checkBoxRecovery.Checked == true)
            {
                this.buttonUpdate.Enabled = true;
                this.labelInstruction.Visible = true;
            }
            else
            {
                this.buttonUpdate.Enabled = false;
                this.labelInstruction.Visible = false;
            }
        }

        /// <summary>
        /// This function is called when the update Firmware button is pressed on the tabpage navigation
        /// </summary>
        private void buttonUpdateFW_Click(object sender, EventArgs e)
        {
            try
            {
                // Switches the main tab control to the firmware tab. Any exception is swallowed,
                // so the button simply does nothing.
                this.tabRIOConfiguration.SelectedTab = this.tabPageRIOFirmware;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// This function is called when the open app data folder is chosen from the configuration menu
        /// </summary>
        private void openAppDataFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the application's local file storage folder in the shell. Failures to find
                // or open it are ignored silently.
                string rioFileStorageLocation = LocalAppFiles.GetRIOAppFilesLocation();

                Program.ShellOpen(rioFileStorageLocation);
            }
            catch (Exception)
            {
            }
        }

        private void commandWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The command window opens only when a RIO is connected. It shares this form's
            // RIOPortIO, and ShowDialog blocks the main form until the window closes.
            if (IsConnectedToRIO(false) == true)
            {
                CommandWindows cw = new CommandWindows(this.RIOPortIO);
                cw.ShowDialog();
            }
        }

        /// <summary>
        /// This function is called when a user chooses the open manual menu option
        /// </summary>
        private void readManualToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            string file = string.Empty;
            string manualPath = string.Empty;

            try
            {
                // The user guide is expected in the same folder as the running executable.
                manualPath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                file = Path.Combine(manualPath, "RIOUserGuide.pdf");

                Program.ShellOpen(file);
            }
            catch (Exception)
            {
                // If the exception happens before file is assigned, the message shows an empty
                // file name.
                MessageBox.Show(this, "Could not find file " + file, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
        }

        /// <summary>
        /// This function is called by .NET when the RIOConfig form instance is closed
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Standard form disposal: the designer's components container is disposed only when
            // called from Dispose, not from a finalizer. The base form then releases its own
            // resources.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
