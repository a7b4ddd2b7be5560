/*
 * Handles two tab pages of a RIO configuration form: output associations and polarities, and
 * VFD/PID settings. Reads go through RioModule on RIOPortIO.Port, and the results are pushed into
 * the controls by UpdateOutputControls or UpdateVfdPIDControls. Writes work the other way. Control
 * values are gathered into a RIOOutputConfiguration or RioVfdPIDInfo, checked, written, and then
 * read back, so the controls show what the device now holds. Settings loaded from a file in
 * ReadRIOSettings can be shown in the controls or sent as they are. Tab Enter and Leave handlers
 * resume and suspend drawing and enable buttons by connection state, and tab changes are refused
 * while background workers run.
 */
using System;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using System.Management;
using PrinoZa.Versioning;
using System.IO.Compression;
using AutoUpdaterDotNET;
using PrinoZa;
using PrinoZa.RIO;
using Microsoft.Win32;

namespace RIOConfig
{
    public partial class RIOConfig : Form
    {

        #region Outputs Page

        //**************************************************************************************
        private void ReadAllOutputData()
        //**************************************************************************************
        {
            // One try covers the connection check, the read and the control update, so a failure
            // anywhere ends in the error message below rather than an unhandled exception.
            try
            {
                // When there is no connection, the method returns quietly with no message. This is
                // why tab entry, the input/output timer and the re-read after a write can call it
                // without checking the connection first.
                if (!IsConnectedToRIO(false))
                {
                    this.Cursor = Cursors.Default;
                    return;
                }

                this.Cursor = Cursors.WaitCursor;
                // Starts as null and is replaced through the out parameter. The controls are only
                // touched when the read reports success.
                RIOOutputConfiguration outputConfiguration = null;

                // Passes 3, like every RioModule call in this file, and then 0 and
                // RioModule.NUMBER_RIO_OUTPUTS. That is the same count
                // CollectOutputSettingsFromGUI loops over.
                if (RioModule.ReadAllOutputData(RIOPortIO.Port, 
                                                out outputConfiguration, 3, 0, RioModule.NUMBER_RIO_OUTPUTS))
                {
                    // Only reached on success. On failure the controls keep whatever they showed
                    // before, which may be values from a file or an earlier read.
                    UpdateOutputControls(outputConfiguration);
                }
                else
                {
                    // The form is passed as owner, so the message stays on top of this window.
                    MessageBox.Show(this, "Failed to read output configuration.", "Read Fail", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Failed to read output configuration." + Environment.NewLine + ex.Message, "Read Fail", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Exceptions are caught above, so this reset always runs.
            this.Cursor = Cursors.Default;
        }

        //**************************************************************************************
        private void buttonOPReadAll_Click(object sender, EventArgs e)
        //**************************************************************************************
        {
            // Same path as entering the tab. With no connection nothing happens, and the button is
            // disabled in that state by tabPageRIO_Outputs_Enter.
            ReadAllOutputData();
        }

        //**************************************************************************************
        bool GetCurrentOutputAssociation(int output, out int association)
        //**************************************************************************************
        {
            // Returns false instead of throwing when the index has no combo, the combo has no
            // selection (null cannot be unboxed to int), or the value is not a boxed int. In all
            // of these cases association stays 0.
            bool success = true;

            // The out parameter must be set before the try, because the catch path returns without
            // assigning it again.
            association = 0;

            try
            {
                // The index is the output number and is used directly as the position in
                // comboOutputAssociationCollection.
                association = (int)comboOutputAssociationCollection[output].SelectedValue;
            }
            catch (Exception)
            {
                success = false;
            }
           return(success);
        }

        //**************************************************************************************
        bool GetCurrentOutputPolarity(int output, out int polarity)
        //**************************************************************************************
        {
            // Same contract as GetCurrentOutputAssociation, but for the polarity combos. Callers
            // skip an output when this returns false rather than sending the 0 left in polarity.
            bool success = true;

            polarity = 0;

            try
            {
                // The cast unboxes SelectedValue, so the combo's value member must hold int
                // values. Any other type ends in the catch.
                polarity = (int)comboOutputPolarityCollection[output].SelectedValue;
            }
            catch (Exception)
            {
                success = false;
            }
            return (success);
        }

        //**************************************************************************************
        private void buttonSendOutputData_Click(object sender, EventArgs e)
        //**************************************************************************************
        {
            // Sends the settings of a single output, chosen by the button that raised the event.
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The button's Tag holds the output index as text, so Tag "2" selects output 2. A
                // missing or non-numeric Tag throws and is reported by the catch below.
                int outputIndex = int.Parse(((Button)sender).Tag.ToString());
                string associationText = string.Empty;

                // Only this output's entries are added, so the configuration holds at most one
                // association and one polarity, both under outputIndex.
                RIOOutputConfiguration outputConfiguration = new RIOOutputConfiguration();

                int association = 0;
                // If the combo cannot be read, the association is left out of the configuration
                // rather than sent as 0.
                if (GetCurrentOutputAssociation(outputIndex, out association))
                {
                    outputConfiguration.Associations.Add(outputIndex, association.ToString());
                }

                int polarity = 0;
                if (GetCurrentOutputPolarity(outputIndex,out polarity))
                {
                    outputConfiguration.Polarities.Add(outputIndex, polarity.ToString());
                }

                string msg = string.Empty;
                // The single-output configuration goes through the same write call as Send All. On
                // failure, msg carries the text shown to the user.
                if (RioModule.WriteAllOutputData(RIOPortIO.Port, out msg, 3, outputConfiguration))
                {
                    // Reads back after the write, on success and on failure alike, so the controls
                    // reflect the device rather than what was typed. This read also resets the
                    // cursor before the message appears.
                    ReadAllOutputData();
                    MessageBox.Show("Values written successfully !", "Completion Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Reading back after a failed write replaces any unsent edits with the
                    // device's values.
                    ReadAllOutputData();
                    MessageBox.Show(msg, "Completion Status", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                this.Cursor = Cursors.Default;

            }
            catch (Exception ex)
            {
                // Parse errors from the Tag and exceptions from the write both end here, with the
                // exception text as the message.
                MessageBox.Show(ex.Message, "Completion Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        //**************************************************************************************
        private RIOOutputConfiguration CollectOutputSettingsFromGUI()
        //**************************************************************************************
        {
            // Builds a configuration covering every output whose combos can be read. An output
            // with an unreadable combo is absent from the dictionaries, not set to 0.
            RIOOutputConfiguration outputConfiguration = new RIOOutputConfiguration();

            // Any exception ends the loop early and is swallowed. The outputs collected before the
            // failure are still returned.
            try
            {
                const int outputCount = RioModule.NUMBER_RIO_OUTPUTS;
                // Walks indexes 0 up to NUMBER_RIO_OUTPUTS minus one. Each index is used as the
                // dictionary key and the combo position.
                for (int outputIndex = 0; outputIndex < outputCount; outputIndex++)
                {
                    int association = 0;
                    if (GetCurrentOutputAssociation(outputIndex, out association))
                    {
                        outputConfiguration.Associations.Add(outputIndex, association.ToString());
                    }

                    int polarity = 0;
                    if (GetCurrentOutputPolarity(outputIndex, out polarity))
                    {
                        outputConfiguration.Polarities.Add(outputIndex, polarity.ToString());
                    }
                }
            }
            catch (Exception)
            {
            }
            // Never returns null; in the worst case the configuration has empty Associations and
            // Polarities.
            return (outputConfiguration);
        }

        //**************************************************************************************
        private void buttonOPSendAll_Click(object sender, EventArgs e)
        //**************************************************************************************
        {
            // The wait cursor is set before the try, so the finally block restores it on every
            // path.
            this.Cursor = Cursors.WaitCursor;

            string associationText = string.Empty;

            try
            {
                // Every output is collected from the controls at once. Unlike the single-output
                // handler, an unreadable combo does not stop the others from being sent.
                RIOOutputConfiguration outputConfiguration = CollectOutputSettingsFromGUI();

                string msg = string.Empty;
                if (RioModule.WriteAllOutputData(RIOPortIO.Port, out msg, 3, outputConfiguration))
                {
                    // The read-back happens before the message box, so the controls already show
                    // the device's values while the message is open.
                    ReadAllOutputData();
                    MessageBox.Show("Values written successfully !", "Completion Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    // Reading back after a failed write lets the user see which values the device
                    // kept.
                    ReadAllOutputData();
                    MessageBox.Show(msg, "Completion Status", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
            catch (Exception ex)
            {
                // Exceptions from collecting or writing are shown here. The cursor is restored in
                // finally.
                MessageBox.Show(ex.Message, "Completion Status", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }

        //**************************************************************************************
        private void tabPageRIO_Outputs_Enter(object sender, EventArgs e)
        //**************************************************************************************
        {
            try
            {
                // Drawing is resumed first because tabPageRIO_Outputs_Leave suspends it. Without
                // this, the control updates from the read below would not be painted.
                DrawingControl.ResumeDrawing(tableLayoutPanelOutputControls);
                // Load-from-file is enabled as soon as any settings file has been read. Whether it
                // holds an output section is only checked when the button is clicked.
                if (ReadRIOSettings != null)
                {
                    buttonLoadFileOutputs.Enabled = true;
                }
                else
                {
                    buttonLoadFileOutputs.Enabled = false;
                }

                // Read All and Send All follow the connection state at the moment of entry. They
                // are not updated if the connection changes while the tab stays open.
                if (IsConnectedToRIO(false))
                {
                    buttonOPReadAll.Enabled = true;
                    buttonOPSendAll.Enabled = true;
                }
                else
                {
                    buttonOPReadAll.Enabled = false;
                    buttonOPSendAll.Enabled = false;
                }

                // Reads on every entry into the tab. When not connected this does nothing, so the
                // controls keep their earlier contents.
                ReadAllOutputData();
            }
            catch (Exception)
            {
            }


        }

        //**************************************************************************************
        private void tabPageRIO_Outputs_Leave(object sender, EventArgs e)
        //**************************************************************************************
        {
            try
            {
                // Painting of the output table is suspended while the tab is not shown, and
                // resumed by tabPageRIO_Outputs_Enter. Any exception from the suspend is ignored.
                DrawingControl.SuspendDrawing(tableLayoutPanelOutputControls);
            }
            catch (Exception)
            {
            }
        }
        //**************************************************************************************
        private void buttonLoadFileOutputs_Click(object sender, EventArgs e)
        //**************************************************************************************
        {
            // Both null checks are needed, because a loaded settings file may lack an output
            // section. The file's values are only shown in the controls and are not written to the
            // device.
            if (ReadRIOSettings != null && ReadRIOSettings.OutputConfiguration != null)
            {
                RIOOutputConfiguration outputConfiguration = ReadRIOSettings.OutputConfiguration;
                UpdateOutputControls(outputConfiguration);
            }
        }


        //**************************************************************************************
        private bool SendFileOutputSettings(out string msg)
        //**************************************************************************************
        {
            // Returns false with msg left empty when no file output configuration is loaded, so
            // that case shows no error text.
            bool success = false;

            msg = string.Empty;

            try
            {
                if (ReadRIOSettings != null && ReadRIOSettings.OutputConfiguration != null)
                {
                    // The file's configuration is written as a whole, without the per-control
                    // checks used when sending from the form.
                    success = RioModule.WriteAllOutputData(RIOPortIO.Port, out msg, 3, ReadRIOSettings.OutputConfiguration);
                }
            }
            catch (Exception)
            {
                // An exception only turns the result into false. Its text is not copied into msg.
                success = false;
            }

            return success;

        }

        #endregion

        #region VFD - PID Page

        //**************************************************************************************
        private void tabPageVfdPID_Enter(object sender, EventArgs e)
        //**************************************************************************************
        {

            try
            {

                // Visibility is changed only when connected and the firmware version is known.
                // Otherwise the fields keep the visibility they had, and all of them are still
                // filled by UpdateVfdPIDControls.
                if (IsConnectedToRIO(false) && RIOInformation.FirmwareVersion != null)
                {
                    // Before 1.1.1 the output-frequency-factor, reverse-ramp and forward-speed
                    // fields are hidden. Before 1.1.6 the Modbus error and speed limit fields are
                    // hidden. From 1.1.6 on, all of them are shown. Each branch sets every one of
                    // them, whatever device was shown before.
                    if (RIOInformation.FirmwareVersion < new VersionNumber(1,1,1))
                    {
                        maskedTextBoxVfdOutputFrequencyFactor.Visible = false;
                        maskedTextBoxReverseRampDuration.Visible = false;
                        maskedTextBoxVfdForwardSpeed.Visible = false;
                        labelOutputFreqFactor.Visible = false;
                        LabelForwardSpeed.Visible = false;
                        LabelReverseRampDuration.Visible = false;

                        labelModbusErrorMode.Visible = false;
                        labelModbusErrorThreshold.Visible = false;
                        maskedTextBoxModbusErrorThreshold.Visible = false;
                        comboBoxModbusErrorMode.Visible = false;
                        maskedTextBoxVfdLowSpeedLimit.Visible = false;
                        maskedTextBoxVfdHighSpeedLimit.Visible = false;
                        labelVfdLowSpeedLimit.Visible = false;
                        labelVfdHighSpeedLimit.Visible = false;
                    }
                    else if (RIOInformation.FirmwareVersion < new VersionNumber(1, 1, 6))
                    {
                        maskedTextBoxVfdOutputFrequencyFactor.Visible = true;
                        maskedTextBoxReverseRampDuration.Visible = true;
                        maskedTextBoxVfdForwardSpeed.Visible = true;
                        labelOutputFreqFactor.Visible = true;
                        LabelForwardSpeed.Visible = true;
                        LabelReverseRampDuration.Visible = true;

                        labelModbusErrorMode.Visible = false;
                        labelModbusErrorThreshold.Visible = false;
                        maskedTextBoxModbusErrorThreshold.Visible = false;
                        comboBoxModbusErrorMode.Visible = false;
                        maskedTextBoxVfdLowSpeedLimit.Visible = false;
                        maskedTextBoxVfdHighSpeedLimit.Visible = false;
                        labelVfdLowSpeedLimit.Visible = false;
                        labelVfdHighSpeedLimit.Visible = false;

                    }
                    else
                    {
                        maskedTextBoxVfdOutputFrequencyFactor.Visible = true;
                        maskedTextBoxReverseRampDuration.Visible = true;
                        maskedTextBoxVfdForwardSpeed.Visible = true;
                        labelOutputFreqFactor.Visible = true;
                        LabelForwardSpeed.Visible = true;
                        LabelReverseRampDuration.Visible = true;

                        labelModbusErrorMode.Visible = true;
                        labelModbusErrorThreshold.Visible = true;
                        maskedTextBoxModbusErrorThreshold.Visible = true;
                        comboBoxModbusErrorMode.Visible = true;
                        maskedTextBoxVfdLowSpeedLimit.Visible = true;
                        maskedTextBoxVfdHighSpeedLimit.Visible = true;
                        labelVfdLowSpeedLimit.Visible = true;
                        labelVfdHighSpeedLimit.Visible = true;

                    }


                }

                // These three group boxes are suspended in tabPageVfdPID_Leave and must be resumed
                // here, before the read, so that updated values are painted.
                DrawingControl.ResumeDrawing(groupBoxSetPoints);
                DrawingControl.ResumeDrawing(groupBoxVFDMode);
                DrawingControl.ResumeDrawing(groupBoxPID);

                // As on the outputs tab, load-from-file depends only on a file having been read.
                // The VfdPIDConfiguration section is checked in the click handler.
                if (ReadRIOSettings != null)
                {
                    buttonLoadFileVfdPIDInfo.Enabled = true;
                }
                else
                {
                    buttonLoadFileVfdPIDInfo.Enabled = false;
                }

                // Read All and Send All follow the connection state at entry. Sending while
                // disconnected is not possible from here, although CollectVfdPIDSettingsFromGUI
                // has a path for that case.
                if (IsConnectedToRIO(false))
                {
                    buttonReadAllVfdPID.Enabled = true;
                    buttonSendAllVfdPID.Enabled = true;
                }
                else
                {
                    buttonReadAllVfdPID.Enabled = false;
                    buttonSendAllVfdPID.Enabled = false;
                }

                // Reads on every entry. When not connected this returns quietly, so the controls
                // keep earlier or file-loaded values.
                ReadVfdPIDInformation();
            }
            catch (Exception)
            {

            }

        }

        //**************************************************************************************
        private void tabPageVfdPID_Leave(object sender, EventArgs e)
        //**************************************************************************************
        {

            try
            {
                // Painting of all three group boxes is suspended while the tab is hidden. Any
                // exception from the suspend is ignored.
                DrawingControl.SuspendDrawing(groupBoxSetPoints);
                DrawingControl.SuspendDrawing(groupBoxVFDMode);
                DrawingControl.SuspendDrawing(groupBoxPID);
            }
            catch (Exception)
            {

            }
        }
        //**************************************************************************************
        private void ReadVfdPIDInformation()
        //**************************************************************************************
        {
            try
            {

                // The no-connection return matches ReadAllOutputData: no message, default cursor.
                if (!IsConnectedToRIO(false))
                {
                    this.Cursor = Cursors.Default;
                    return;
                }

                this.Cursor = Cursors.WaitCursor;
                // This instance is replaced through the out parameter of the read call below.
                RioVfdPIDInfo vfdPIDInfo = new RioVfdPIDInfo();

                if (RioModule.ReadAllVfdPIDInformation(RIOPortIO.Port, 
                                                       out vfdPIDInfo, 3))
                {
                    // Controls are only updated when the read succeeds. A failed read leaves them
                    // unchanged and shows the message below.
                    UpdateVfdPIDControls(vfdPIDInfo);
                }
                else
                {

                    MessageBox.Show(this, 
                        "Failed to read Vfd PID configuration.", 
                        "Read Fail", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Failed to read Vfd PID configuration." + Environment.NewLine + ex.Message, "Read Fail", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Exceptions are caught above, so this reset always runs.
            this.Cursor = Cursors.Default;

        }

        //**************************************************************************************
        private void UpdateVfdPIDControls(RioVfdPIDInfo vfdPIDInfo)
        //**************************************************************************************
        {
            // Any exception ends the update with a message. Controls after the failing step keep
            // their previous contents, for example a coefficient that does not parse.
            try
            {
                // Coefficients arrive as text with '.' as separator, so they are parsed with the
                // invariant culture. A null or malformed value throws, and no control is changed.
                double pCoeff = double.Parse(vfdPIDInfo.PCoefficient, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                double iCoeff = double.Parse(vfdPIDInfo.ICoefficient, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);
                double dCoeff = double.Parse(vfdPIDInfo.DCoefficient, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture);

                // F20 writes 20 fixed decimals in the current culture, and the trailing zeros are
                // then trimmed. For example, 0.5 gives "0.50000000000000000000", which becomes
                // "0.5".
                string pCoeffText = String.Format("{0:F20}", pCoeff).TrimEnd(new char[] { '0' });
                string iCoeffText = String.Format("{0:F20}", iCoeff).TrimEnd(new char[] { '0' });
                string dCoeffText = String.Format("{0:F20}", dCoeff).TrimEnd(new char[] { '0' });

                // The separator is taken from the current culture, matching the one String.Format
                // used above. That is also the culture CollectVfdPIDSettingsFromGUI parses with.
                string decimalPlace = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                // A whole number loses every decimal in the trim. For example, 2 becomes "2." (or
                // "2," in a comma culture), and this appends "0" to give "2.0".
                if (pCoeffText.EndsWith(decimalPlace))
                {
                    pCoeffText += "0";
                }
                if (iCoeffText.EndsWith(decimalPlace))
                {
                    iCoeffText += "0";
                }
                if (dCoeffText.EndsWith(decimalPlace))
                {
                    dCoeffText += "0";
                }

                // The remaining fields are copied as text without any check. Range checks only
                // happen when sending, in CollectVfdPIDSettingsFromGUI.
                maskedTextBoxVfdDeviceID.Text = vfdPIDInfo.DeviceID;
                maskedTextBoxPIDDerivitiveCoeff.Text = dCoeffText;
                maskedTextBoxPIDIntegralCoeff.Text = iCoeffText;
                maskedTextBoxPIDProportionalCoeff.Text = pCoeffText;
                maskedTextBoxVfdPIDSetpoint.Text = vfdPIDInfo.Setpoint;
                maskedTextBoxVfdPIDStartupDelay.Text = vfdPIDInfo.StartupDelay;
                maskedTextBoxVfdReverseSpeed.Text = vfdPIDInfo.ReverseSpeed;
                maskedTextBoxVfdStartingSpeed.Text = vfdPIDInfo.StartingSpeed;
                maskedTextBoxVfdSpeedFactor.Text = vfdPIDInfo.SpeedFactor;
                // These fields are filled even when hidden by the firmware check in
                // tabPageVfdPID_Enter, so a later firmware change or file load shows them at once.
                maskedTextBoxVfdOutputFrequencyFactor.Text = vfdPIDInfo.OutputFrequencyFactor;
                maskedTextBoxReverseRampDuration.Text = vfdPIDInfo.ReverseRampDuration;
                maskedTextBoxVfdForwardSpeed.Text = vfdPIDInfo.ForwardSpeed;

                maskedTextBoxModbusErrorThreshold.Text = vfdPIDInfo.ModbusErrorThreshold;
                maskedTextBoxVfdLowSpeedLimit.Text = vfdPIDInfo.LowSpeedLimit;
                maskedTextBoxVfdHighSpeedLimit.Text = vfdPIDInfo.HighSpeedLimit;

                // The address is treated as custom unless a feedback combo item's Function matches
                // it.
                bool customSourceInUse = true;

                // Matching compares the item's Function, written in decimal, with the address text
                // exactly. Text such as "071" or " 71" therefore does not match 71. Every item is
                // cast with as, so an item of another type ends the update in the catch.
                foreach (object o in comboBoxPIDFeedbackAddress.Items)
                {
                   RIOInputOutputComboItem comboItem = o as RIOInputOutputComboItem;

                   int intValue = comboItem.Function;
                   if (intValue.ToString() == vfdPIDInfo.ProcessVariableAddress)
                   {
                      comboBoxPIDFeedbackAddress.SelectedValue = comboItem;
                      customSourceInUse = false;
                      break;
                   }
                }

                // No item matched, so the address is a custom one. The text box shows the raw
                // address and is made visible and editable, and the combo is given the value
                // 65535.
                if (customSourceInUse)
                {
                    comboBoxPIDFeedbackAddress.SelectedValue = 65535;
                    maskedTextBoxVfdProcessVariableAddress.Text = vfdPIDInfo.ProcessVariableAddress;

                    maskedTextBoxVfdProcessVariableAddress.Visible = true;
                    labelCustomPIDModbusAddress.Visible = true;
                    maskedTextBoxVfdProcessVariableAddress.Enabled = true;

                }
                else
                {
                    // A listed source was matched. The custom address box is cleared, hidden and
                    // disabled, the same state comboBoxPIDFeedbackAddress_SelectedIndexChanged
                    // sets for Function 71 or 72.
                    maskedTextBoxVfdProcessVariableAddress.Visible = false;
                    labelCustomPIDModbusAddress.Visible = false;
                    maskedTextBoxVfdProcessVariableAddress.Text = string.Empty;
                    maskedTextBoxVfdProcessVariableAddress.Enabled = false;

                }

                // Mode uses the same exact text match. When nothing matches, the combo keeps its
                // previous selection, as there is no custom fallback here.
                foreach (object o in comboBoxVfdMode.Items)
                {
                    RIOInputOutputComboItem comboItem = o as RIOInputOutputComboItem;

                    int intValue = comboItem.Function;
                    if (intValue.ToString() == vfdPIDInfo.Mode)
                    {
                        comboBoxVfdMode.SelectedValue = comboItem;
                        break;
                    }
                }

                // Modbus error mode is matched in the same way and is left unchanged when no item
                // fits.
                foreach (object o in comboBoxModbusErrorMode.Items)
                {
                    RIOInputOutputComboItem comboItem = o as RIOInputOutputComboItem;

                    int intValue = comboItem.Function;
                    if (intValue.ToString() == vfdPIDInfo.ModbusErrorMode)
                    {
                        comboBoxModbusErrorMode.SelectedValue = comboItem;
                        break;
                    }
                }
                
            }
            catch (Exception ex)
            {
                // An exception at any step ends up here. The earlier steps have already been
                // applied to the controls.
                MessageBox.Show(this, "Failed to show the VFD/PID settings." + Environment.NewLine + ex.Message, "Read Fail", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        //**************************************************************************************
        private bool CollectVfdPIDSettingsFromGUI(out RioVfdPIDInfo vfdPIDInfo, 
                                                  out string errorText)
        //**************************************************************************************
        {
            // Starts from a fresh object. A field that fails its check is left at its default and
            // an error line is added, but the object is only used when the method returns true.
            vfdPIDInfo = new RioVfdPIDInfo();
            errorText = string.Empty;
            bool success = false;

            // Typed numbers are parsed with the current thread culture, which matches the
            // separator UpdateVfdPIDControls uses when showing the coefficients.
            System.Globalization.NumberFormatInfo numberFormat = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat;

            try
            {
                int intValue = 0;
                float floatValue;
                bool firmwareSupportsReverseRampDuration;
                bool firmwareSupportsModbusErrorMode;
                bool unknownFirmwareVersion;

                // With no mode selected, SelectedItem is null and this throws. The catch then
                // returns false with the exception text.
                vfdPIDInfo.Mode = ((RIOInputOutputComboItem)comboBoxVfdMode.SelectedItem).Function.ToString().Trim();

                RIOInputOutputComboItem pidVariableSelectionItem =(RIOInputOutputComboItem)(comboBoxPIDFeedbackAddress.SelectedItem);

                // Only items with Function 71 or 72 send that Function as the address. Any other
                // selection, including the 65535 entry, takes the address from the custom text
                // box.
                if(pidVariableSelectionItem.Function == 71||
                    pidVariableSelectionItem.Function == 72)
                {
                    vfdPIDInfo.ProcessVariableAddress = pidVariableSelectionItem.Function.ToString();
                }
                else
                {
                    intValue = 0;
                    // The text must parse as an int and lie in 0 to 65535. For example, "70000"
                    // parses but fails the range check. The typed text is stored, not the parsed
                    // number.
                    if (int.TryParse(maskedTextBoxVfdProcessVariableAddress.Text,
                        System.Globalization.NumberStyles.Integer, numberFormat, out intValue))
                    {
                        if (intValue >= 0 && intValue <= 65535)
                        {
                            vfdPIDInfo.ProcessVariableAddress = maskedTextBoxVfdProcessVariableAddress.Text;
                        }
                        else
                        {
                            errorText += "Process variable address must be an integer in the range of 0 to 65535" + Environment.NewLine;
                        }
                    }
                    else
                    {
                        errorText += "Process variable address must be an integer in the range of 0 to 65535" + Environment.NewLine;
                    }
                }

                    // Each field from here on follows the same pattern: parse, check the range,
                    // store the typed text or add one error line. Errors build up, so every bad
                    // field is reported in one message.
                    intValue = 0;
                    if (int.TryParse(maskedTextBoxVfdDeviceID.Text,
                        System.Globalization.NumberStyles.Integer, numberFormat, out intValue))
                    {
                        // The device ID must lie in 1 to 247; 0 and 248 are both rejected.
                        if (intValue >= 1 && intValue <= 247)
                        {
                            vfdPIDInfo.DeviceID = maskedTextBoxVfdDeviceID.Text;
                        }
                        else
                        {
                            errorText += "Device ID must be an integer in the range of 1 to 247" + Environment.NewLine;
                        }
                    }
                    else
                    {
                        errorText += "Device ID must be an integer in the range of 1 to 247" + Environment.NewLine;
                    }

                    intValue = 0;
                    if (int.TryParse(maskedTextBoxVfdSpeedFactor.Text,
                        System.Globalization.NumberStyles.Integer, numberFormat, out intValue))
                    {
                        if (intValue >= 0 && intValue <= 65535)
                        {
                            vfdPIDInfo.SpeedFactor = maskedTextBoxVfdSpeedFactor.Text;
                        }
                        else
                        {
                            errorText += "Speed Factor must be an integer in the range of 0 to 65535" + Environment.NewLine;
                        }
                    }
                    else
                    {
                        errorText += "Speed Factor must be an integer in the range of 0 to 65535" + Environment.NewLine;
                    }

                    intValue = 0;
                    if (int.TryParse(maskedTextBoxVfdStartingSpeed.Text,
                        System.Globalization.NumberStyles.Integer, numberFormat, out intValue))
                    {
                        // Starting speed, reverse speed and forward speed all accept 1 to 100, so
                        // 0 is rejected.
                        if (intValue >= 1 && intValue <= 100)
                        {
                            vfdPIDInfo.StartingSpeed = maskedTextBoxVfdStartingSpeed.Text;
                        }
                        else
                        {
                            errorText += "Starting speed must be an integer in the range of 1 to 100" + Environment.NewLine;
                        }
                    }
                    else
                    {
                        errorText += "Starting speed must be an integer in the range of 1 to 100" + Environment.NewLine;
                    }


                    intValue = 0;
                    if (int.TryParse(maskedTextBoxVfdReverseSpeed.Text,
                        System.Globalization.NumberStyles.Integer, numberFormat, out intValue))
                    {
                        if (intValue >= 1 && intValue <= 100)
                        {
                            vfdPIDInfo.ReverseSpeed = maskedTextBoxVfdReverseSpeed.Text;
                        }
                        else
                        {
                            errorText += "Reverse speed must be an integer in the range of 1 to 100" + Environment.NewLine;
                        }
                    }
                    else
                    {
                        errorText += "Reverse speed must be an integer in the range of 1 to 100" + Environment.NewLine;
                    }

                    intValue = 0;
                    if (int.TryParse(maskedTextBoxVfdPIDStartupDelay.Text,
                        System.Globalization.NumberStyles.Integer, numberFormat, out intValue))
                    {
                        // Startup delay and setpoint accept 0 to 65535.
                        if (intValue >= 0 && intValue <= 65535)
                        {
                            vfdPIDInfo.StartupDelay = maskedTextBoxVfdPIDStartupDelay.Text;
                        }
                        else
                        {
                            errorText += "Startup delay must be an integer in the range of 0 to 65535" + Environment.NewLine;
                        }
                    }
                    else
                    {
                        errorText += "Startup delay must be an integer in the range of 0 to 65535" + Environment.NewLine;
                    }

                    intValue = 0;
                    if (int.TryParse(maskedTextBoxVfdPIDSetpoint.Text,
                        System.Globalization.NumberStyles.Integer, numberFormat, out intValue))
                    {
                        if (intValue >= 0 && intValue <= 65535)
                        {
                            vfdPIDInfo.Setpoint = maskedTextBoxVfdPIDSetpoint.Text;
                        }
                        else
                        {
                            errorText += "Setpoint must be an integer in the range of 0 to 65535" + Environment.NewLine;
                        }
                    }
                    else
                    {
                        errorText += "Setpoint must be an integer in the range of 0 to 65535" + Environment.NewLine;
                    }

                    floatValue = 0;
                    // Coefficients accept any value float.TryParse accepts with
                    // NumberStyles.Float, including negative numbers and exponents such as "1e-3";
                    // no range is checked.
                    if (float.TryParse(maskedTextBoxPIDProportionalCoeff.Text,
                        System.Globalization.NumberStyles.Float, numberFormat, out floatValue))
                    {
                            // The coefficient is stored re-formatted from a float with '.' as the
                            // separator, as the device reads it, not as typed. Digits beyond single
                            // precision are dropped, so 0.123456789 is sent as "0.1234568".
                            vfdPIDInfo.PCoefficient = floatValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        errorText += "P Coefficient must be a floating point number" + Environment.NewLine;
                    }

                    floatValue = 0;
                    if (float.TryParse(maskedTextBoxPIDIntegralCoeff.Text,
                        System.Globalization.NumberStyles.Float, numberFormat, out floatValue))
                    {
                        vfdPIDInfo.ICoefficient = floatValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        errorText += "I Coefficient must be a floating point number" + Environment.NewLine;
                    }

                    floatValue = 0;
                    if (float.TryParse(maskedTextBoxPIDDerivitiveCoeff.Text,
                        System.Globalization.NumberStyles.Float, numberFormat, out floatValue))
                    {
                        vfdPIDInfo.DCoefficient = floatValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        errorText += "D Coefficient must be a floating point number" + Environment.NewLine;
                    }

                    // When connected, the newer fields are only checked and sent if the firmware
                    // is at least 1.1.1, and the Modbus fields if it is at least 1.1.6.
                    firmwareSupportsReverseRampDuration = IsConnectedToRIO(false) &&
                        RIOInformation.FirmwareVersion >= new VersionNumber(1, 1, 1);
                        
                    firmwareSupportsModbusErrorMode = IsConnectedToRIO(false) && RIOInformation.FirmwareVersion >= new VersionNumber(1, 1, 6);
                    // When not connected, every field is checked and filled, so a configuration
                    // can still be built for any firmware.
                    unknownFirmwareVersion = !IsConnectedToRIO(false);//if not connected we assume it is compatible with any firmware

                   // The 1.1.6 block sits inside this one, so the Modbus fields are only handled
                   // when the 1.1.1 fields are too. This holds for every version, since 1.1.6 is
                   // at least 1.1.1.
                   if (firmwareSupportsReverseRampDuration || unknownFirmwareVersion)
                {
                    floatValue = 0;
                    if (float.TryParse(maskedTextBoxVfdOutputFrequencyFactor.Text,
                        System.Globalization.NumberStyles.Float, numberFormat, out floatValue))
                    {
                        // The output frequency factor is a float with no range check and is
                        // re-formatted with the invariant culture, like the coefficients.
                        vfdPIDInfo.OutputFrequencyFactor = floatValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else
                    {
                        errorText += "Output frequency factor must be a floating point number" + Environment.NewLine;
                    }

                    intValue = 0;
                    if (int.TryParse(maskedTextBoxReverseRampDuration.Text,
                        System.Globalization.NumberStyles.Integer, numberFormat, out intValue))
                    {
                        if (intValue >= 0 && intValue <= 65535)
                        {
                            // Reverse ramp duration accepts 0 to 65535 and is stored as typed.
                            vfdPIDInfo.ReverseRampDuration = maskedTextBoxReverseRampDuration.Text;
                        }
                        else
                        {
                            errorText += "Reverse ramp duration must be an integer in the range of 0 to 65535" + Environment.NewLine;
                        }
                    }
                    else
                    {
                        errorText += "Reverse ramp duration must be an integer in the range of 0 to 65535" + Environment.NewLine;
                    }


                    intValue = 0;
                    if (int.TryParse(maskedTextBoxVfdForwardSpeed.Text,
                        System.Globalization.NumberStyles.Integer, numberFormat, out intValue))
                    {
                        if (intValue >= 1 && intValue <= 100)
                        {
                            vfdPIDInfo.ForwardSpeed = maskedTextBoxVfdForwardSpeed.Text;
                        }
                        else
                        {
                            errorText += "Forward speed must be an integer in the range of 1 to 100" + Environment.NewLine;
                        }
                    }
                    else
                    {
                        errorText += "Forward speed must be an integer in the range of 1 to 100" + Environment.NewLine;
                    }

                    if (firmwareSupportsModbusErrorMode || unknownFirmwareVersion)
                    {
                       

                        intValue = 0;
                        if (int.TryParse(maskedTextBoxModbusErrorThreshold.Text,
                            System.Globalization.NumberStyles.Integer, numberFormat, out intValue))
                        {
                            if (intValue >= 1 && intValue <= 100)
                            {
                                // Modbus error threshold accepts 1 to 100.
                                vfdPIDInfo.ModbusErrorThreshold = maskedTextBoxModbusErrorThreshold.Text;
                            }
                            else
                            {
                                errorText += "Modbus error threshold must be an integer in the range of 1 to 100" + Environment.NewLine;
                            }
                        }
                        else
                        {
                            errorText += "Modbus error threshold must be an integer in the range of 1 to 100" + Environment.NewLine;
                        }

                        // With no selection in the Modbus error mode combo, this throws and the
                        // whole collection fails through the catch.
                        vfdPIDInfo.ModbusErrorMode = ((RIOInputOutputComboItem)comboBoxModbusErrorMode.SelectedItem).Function.ToString().Trim();

                        int intLowLimitValue = 0;
                        int intHighLimitValue = 0;
                        // Each limit's parse result is kept in its own flag, because the
                        // cross-check below needs both parsed numbers.
                        bool lowLimitSuccess = int.TryParse(maskedTextBoxVfdLowSpeedLimit.Text,
                            System.Globalization.NumberStyles.Integer, numberFormat, out intLowLimitValue);
                        if (lowLimitSuccess)
                        {
                            if (intLowLimitValue >= 0 && intLowLimitValue <= 100)
                            {
                                vfdPIDInfo.LowSpeedLimit = maskedTextBoxVfdLowSpeedLimit.Text;
                            }
                            else
                            {
                                errorText += "Low speed limit must be an integer in the range of 0 to 100" + Environment.NewLine;
                            }
                        }
                        else
                        {
                            errorText += "Low speed limit must be an integer in the range of 0 to 100" + Environment.NewLine;
                        }


                        bool highLimitSuccess = int.TryParse(maskedTextBoxVfdHighSpeedLimit.Text,
                            System.Globalization.NumberStyles.Integer, numberFormat, out intHighLimitValue);

                        if (highLimitSuccess)
                        {
                            if (intHighLimitValue >= 0 && intHighLimitValue <= 100)
                            {
                                vfdPIDInfo.HighSpeedLimit = maskedTextBoxVfdHighSpeedLimit.Text;
                            }
                            else
                            {
                                errorText += "High speed limit must be an integer in the range of 0 to 100" + Environment.NewLine;
                            }
                        }
                        else
                        {
                            errorText += "High speed limit must be an integer in the range of 0 to 100" + Environment.NewLine;
                        }

                        // The order is only compared when both limits parsed, even if one failed
                        // its range check. For example, low 80 and high 20 add an error, while
                        // equal limits pass.
                        if (lowLimitSuccess & highLimitSuccess)
                        {
                            if (intHighLimitValue < intLowLimitValue)
                            {
                                errorText += "High speed limit " + intHighLimitValue.ToString() + " must less than the low speed limit " + intLowLimitValue.ToString() + Environment.NewLine;
                            }
                        }


                    }
                }

                // Success depends only on whether any error line was added.
                if (errorText.Length == 0)
                {
                    success = true;
                }
                else
                {
                    success = false;
                }

            }
            catch (Exception ex)
            {
                // An exception sets the info to null. Its message is appended after any validation
                // errors already collected.
                vfdPIDInfo = null;
                success = false;
                errorText += ex.Message;
            }

            return (success);
        }

        //**************************************************************************************
        private void buttonReadAllVfdPID_Click(object sender, EventArgs e)
        //**************************************************************************************
        {
            ReadVfdPIDInformation();
        }

        //**************************************************************************************
        private void buttonSendAllVfdPID_Click(object sender, EventArgs e)
        //**************************************************************************************
        {
            // The wait cursor is set before the try so that finally restores it on every path.
            this.Cursor = Cursors.WaitCursor;

            string associationText = string.Empty;

            try
            {
                RioVfdPIDInfo vfdPIDInfo = null;
                string errorText = string.Empty;

                // Validation errors are shown as one message, one line per field, and nothing is
                // written.
                if (!CollectVfdPIDSettingsFromGUI(out vfdPIDInfo, out errorText))
                {
                    MessageBox.Show(errorText, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    string msg = string.Empty;

                    // The validated settings are written in one call. On failure, msg holds the
                    // text for the error box.
                    if (RioModule.WriteAllVfdPIDInformation(RIOPortIO.Port,
                        out msg, 3, vfdPIDInfo))
                    {
                        // Reads back after writing so the controls show the device's stored
                        // values, including any it changed. This read also resets the cursor.
                        ReadVfdPIDInformation();
                        MessageBox.Show("Values written successfully !", "Completion Status", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        // A failed write is followed by a read-back as well, which replaces the
                        // typed values with the device's current ones.
                        ReadVfdPIDInformation();
                        MessageBox.Show(msg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }

        //**************************************************************************************
        private void buttonLoadFileVfdPIDInfo_Click(object sender, EventArgs e)
        //**************************************************************************************
        {
            // Shows the file's VFD/PID section in the controls without writing it. If no file or
            // section is loaded, the click does nothing.
            if (ReadRIOSettings != null && ReadRIOSettings.VfdPIDConfiguration != null)
            {
                RioVfdPIDInfo vfdPIDInfo = ReadRIOSettings.VfdPIDConfiguration;
                UpdateVfdPIDControls(vfdPIDInfo);
            }
        }


        //**************************************************************************************
        private bool SendFileVfdPIDSettings(out string msg)
        //**************************************************************************************
        {
            // Returns false with an empty msg when no file VFD/PID section is loaded.
            bool success = false;

            msg = string.Empty;

            try
            {
                if (ReadRIOSettings != null && ReadRIOSettings.VfdPIDConfiguration != null)
                {
                    // The file's settings are sent unchanged, without the checks in
                    // CollectVfdPIDSettingsFromGUI and without the firmware gating.
                    success = RioModule.WriteAllVfdPIDInformation(RIOPortIO.Port,
                        out msg, 3, ReadRIOSettings.VfdPIDConfiguration);
                }
            }
            catch (Exception)
            {
                // An exception only makes the result false. Its text does not reach msg.
                success = false;
            }

            return success;

        }

        //**************************************************************************************
        private void comboBoxPIDFeedbackAddress_SelectedIndexChanged(object sender, EventArgs e)
        //**************************************************************************************
        {
            
            try
            {
                // With no selection, SelectedItem is null and the Function access throws. The
                // empty catch then leaves the custom address box as it was.
                RIOInputOutputComboItem cbi =(RIOInputOutputComboItem)comboBoxPIDFeedbackAddress.SelectedItem;
                // These are the same two Function values CollectVfdPIDSettingsFromGUI sends
                // directly as the address.
                if ((cbi.Function == 71) ||
                    (cbi.Function == 72) )
                {
                    // The custom address is cleared as well as hidden, so switching back to a
                    // custom source starts with an empty box.
                    maskedTextBoxVfdProcessVariableAddress.Text = string.Empty;
                    maskedTextBoxVfdProcessVariableAddress.Enabled = false;
                    
                    maskedTextBoxVfdProcessVariableAddress.Visible = false;
                    labelCustomPIDModbusAddress.Visible = false;
                }
                else
                {
                    // Any other selection shows and enables the box but keeps its text, so an
                    // address shown by UpdateVfdPIDControls stays in place.
                    maskedTextBoxVfdProcessVariableAddress.Visible = true;
                    labelCustomPIDModbusAddress.Visible = true;
                    maskedTextBoxVfdProcessVariableAddress.Enabled = true;
                }

            }
            catch (Exception)
            {
            }
        }

        #endregion

        //**************************************************************************************
        private void timerInputOutputTabEnter_Tick(object sender, EventArgs e)
        //**************************************************************************************
        {
            // The timer disables itself first, so each enable produces a single tick.
            timerInputOutputTabEnter.Enabled = false;

            // The inputs tab is read only when connected. The early return keeps the outputs check
            // below from running.
            if (this.tabRIOConfiguration.SelectedTab == tabPageRIO_Inputs)
            {
                if (!IsConnectedToRIO(false))
                {
                    return;
                }
                else
                {
                    ReadAllInputData();
                }
                return;
            }


            if (this.tabRIOConfiguration.SelectedTab == tabPageRIO_Outputs)
            {
                // No connection check is needed here, because ReadAllOutputData returns quietly
                // when not connected.
                ReadAllOutputData();
            }
        }

        //**************************************************************************************
        private void tabRIOConfiguration_Deselecting(object sender, TabControlCancelEventArgs e)
        //**************************************************************************************
        {
            // Leaving the firmware tab is refused while either firmware worker is busy, and
            // leaving the search tab while the search worker is busy. Each check only ever sets
            // Cancel to true, so one busy worker is enough to keep the current tab.
            if (this.tabRIOConfiguration.SelectedTab == tabPageRIOFirmware)
            {
                if (UpdateRIOFirmwareBGW.IsBusy)
                {
                    e.Cancel = true;
                }
            }

            if (this.tabRIOConfiguration.SelectedTab == tabPageRIOFirmware)
            {
                if (RecoverFirmwareBGW.IsBusy)
                {
                    e.Cancel = true;
                }
            }

            if (this.tabRIOConfiguration.SelectedTab == tabPageSearch)
            {
                if (SearchForRIOBGW.IsBusy)
                {
                    e.Cancel = true;
                }
            }
        }


    }
}
