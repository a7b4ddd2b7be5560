using System;
using System.Linq;
using System.Windows.Forms;
using System.IO.Ports;
using System.Diagnostics;
using System.Threading;

// Common utilities
using PrinoZa;
using PrinoZa.RIO;
using PrinoZa.ThreadSafe;
using System.Collections.Generic;

namespace RIOConfig
{
    /// <summary>
    /// The main form configuration class
    /// </summary>
    public partial class RIOConfig : Form
    {
        #region Network
        #region Network Read & Display

        /// <summary>
        /// Read all network data from the RIO device
        /// </summary>
        /// <param name="bWait">Wait for the DHCP to complete</param>
        /// <param name="activeState">0 - expect DHCP to be inactive 1 - expect DHCP to be active</param>
        /// <returns>A message</returns>
        private string ReadNetworkInformation(bool bWait, int activeState)
        {
            // Times the read loop below so it cannot run forever.
            var sw = new Stopwatch();
            sw.Start();

            string message = string.Empty;

            try
            {
                if (IsConnectedToRIO(false) == false)
                {
                    // Show the default cursor
                    this.Cursor = Cursors.Default;
                    return message;
                }

                bool result;
                RioNetworkInfo netInfo = null;

                // In some cases it may take time to read the network info...

                // Check for timeout to make sure the loop 
                // won't cycle forever

                do
                {
                    // Show the busy cursor
                    this.Cursor = Cursors.WaitCursor;

                    // Clear the last network info object
                    netInfo = null;

                    result = RioModule.ReadAllNetworkInformation(RIOPortIO.Port, out netInfo, 3);

                    // Only succeed if we get network info and it is in the
                    // range we expect it to be

                    if (result == true)
                    {
                        if (bWait == false)
                        {
                            break;
                        }
                        else // wait
                        {
                            // Check the active state
                            bool DhcpActive = netInfo.DHCPStr.ToUpper().Contains("INACTIVE") ? false : true;

                            // Check if we got a 'good' result
                            if ((DhcpActive == false && activeState == 0) ||
                                (DhcpActive == true && activeState == 1))
                            {
                                // we got a 'good' result
                                break;
                            }
                            else
                            {
                                // We did not get a 'good' result - wait and try again
                                Thread.Sleep(250);
                            }
                        }
                    }
                    // else
                    // try again
                } while (sw.ElapsedMilliseconds < 6000);

                sw.Stop();

                long milsecs = sw.ElapsedMilliseconds;

                // After a timeout, result and netInfo come from the last attempt only, because
                // netInfo is cleared each pass. A DHCP state that never matched is still
                // displayed. A last read that failed leaves every control unchanged, even if an
                // earlier read succeeded.
                if (result == true)
                {
                    // With DHCP active, the DHCP-assigned addresses are shown in the disabled
                    // boxes. Otherwise the static ones are shown in editable boxes. Index 0 is
                    // DHCP enabled and 1 is disabled, the same mapping used by
                    // CollectNetworkSettingsFromGUI.
                    if (netInfo.DHCPActive)
                    {
                        comboBoxDHCPClient.SelectedIndex = 0;
                        SetNetworkControlsState(false);
                    }
                    else
                    {
                        comboBoxDHCPClient.SelectedIndex = 1;
                        SetNetworkControlsState(true);
                    }

                    // Route (gateway) string
                    if (netInfo.DHCPActive == true)
                    {
                        // Update the default gateway ip address boxes
                        UpDateDefaultGatewayAddress(netInfo.DHCPGatewayStr);
                    }
                    else
                    {
                        // Update the default gateway ip address boxes
                        UpDateDefaultGatewayAddress(netInfo.GatewayStr);
                    }

                    // Net mask string
                    if (netInfo.DHCPActive == true)
                    {
                        // Update the subnet mask address boxes
                        UpDateSubnetMask(netInfo.DHCPNetMaskStr);
                    }
                    else
                    {
                        // Update the subnet mask address boxes
                        UpDateSubnetMask(netInfo.NetMaskStr);
                    }

                    // Ip address string
                    if (netInfo.DHCPActive == true)
                    {
                        // Update the RIO IP boxes
                        UpDateRIOIpAddress(netInfo.DHCPIpAddrStr);
                    }
                    else
                    {
                        // Update the RIO IP boxes
                        UpDateRIOIpAddress(netInfo.IpAddrStr);
                    }

                    // The port dictionaries must hold keys 0 to 4. A missing key or a non-numeric
                    // enable value throws, and the catch below then stops here. That leaves the
                    // remaining controls showing their old values.
                    maskedTextBoxRIOModbusPort01.Text = netInfo.ModbusTCPPortNumber[0];
                    maskedTextBoxRIOModbusPort02.Text = netInfo.ModbusTCPPortNumber[1];
                    maskedTextBoxRIOModbusPort03.Text = netInfo.ModbusTCPPortNumber[2];
                    maskedTextBoxRIOModbusPort04.Text = netInfo.ModbusTCPPortNumber[3];
                    maskedTextBoxRIOModbusPort05.Text = netInfo.ModbusTCPPortNumber[4];
                    maskedTextBoxRIOModbusKeepAlive.Text = netInfo.ModbusTcpKeepAlive;

                    // Each enable value is used directly as a combo index. For example, "1"
                    // selects the second entry. A value outside the combo's item range throws.
                    comboBoxPortEnabled01.SelectedIndex = int.Parse(netInfo.ModbusTCPPortEnable[0]);
                    comboBoxPortEnabled02.SelectedIndex = int.Parse(netInfo.ModbusTCPPortEnable[1]);
                    comboBoxPortEnabled03.SelectedIndex = int.Parse(netInfo.ModbusTCPPortEnable[2]);
                    comboBoxPortEnabled04.SelectedIndex = int.Parse(netInfo.ModbusTCPPortEnable[3]);
                    comboBoxPortEnabled05.SelectedIndex = int.Parse(netInfo.ModbusTCPPortEnable[4]);

                    // Baud rate and parity are matched by item text, ignoring case. When nothing
                    // matches, the previous selection stays.
                    int iIndexer = 0;
                    foreach (RIOInputOutputComboItem item in this.comboBoxModbusRTUBaudrate.Items)
                    {
                        if (item.Text.ToUpper() == netInfo.ModbusRTUBaudrate.ToUpper())
                        {
                            this.comboBoxModbusRTUBaudrate.SelectedIndex = iIndexer;
                            break;
                        }

                        iIndexer++;
                    }

                    iIndexer = 0;
                    foreach (RIOInputOutputComboItem item in this.comboBoxModbusRTUParity.Items)
                    {
                        if (item.Text.ToUpper() == netInfo.ModbusRTUParity.ToUpper())
                        {
                            this.comboBoxModbusRTUParity.SelectedIndex = iIndexer;
                            break;
                        }

                        iIndexer++;
                    }
                }
            }
            catch (Exception)
            {
            }

            // Show the default cursor
            this.Cursor = Cursors.Default;

            return message;
        }
        #endregion

        #region Network Send
        /// <summary>
        /// Send all network data to the RIO device
        /// </summary>
        /// <returns>A value indicating success</returns>
        private bool SendNetworkInformation(RioNetworkInfo netInfo, out string msg)
        {
            // msg is filled by the write call. After an exception it holds whatever was set before
            // the throw.
            msg = string.Empty;

            bool result = false;

            try
            {
                string nameStr = string.Empty;

                // Send the network data to the RIO
                if (RioModule.WriteAllNetworkInformation(RIOPortIO.Port, out msg, 3, netInfo))
                {
                    // This will update the controls
                    ReadNetworkInformation(false, 0);

                    result = true; // success
                }
                else // failed
                {
                    // This will update the controls
                    ReadNetworkInformation(false, 0);

                    result = false;     // failure
                }
            }
            catch (Exception exc)
            {
                // An exception counts as failure, with no read-back, and its text is the message.
                result = false;
                msg = exc.Message;
            }

            return result;
        }

        #endregion

        #region Network UI

        /// <summary>
        /// Handle the click event for the read all network button
        /// </summary>
        /// <param name="sender">An object</param>
        /// <param name="e">Event arguments</param>
        private void buttonReadAllNetwork_Click(object sender, EventArgs e)
        {
            // Show the busy cursor
            this.Cursor = Cursors.WaitCursor;

            // Updates controls
            ReadNetworkInformation(false, 0);

            // Show the default cursor
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Collect the network settings from the GUI controls
        /// </summary>
        /// <returns>A RioNetworkInfo object</returns>
        private RioNetworkInfo CollectNetworkSettingsFromGUI()
        {
            RioNetworkInfo netInfo = new RioNetworkInfo();

            try
            {
                // A selection other than 0 or 1 leaves DHCPActive at its default.
                if (comboBoxDHCPClient.SelectedIndex == 0)
                {
                    // Enabled
                    netInfo.DHCPActive = true;
                }
                else if (comboBoxDHCPClient.SelectedIndex == 1)
                {
                    // Disabled
                    netInfo.DHCPActive = false;
                }

                // Capture the Modbus TCP keep alive
                netInfo.ModbusTcpKeepAlive = this.maskedTextBoxRIOModbusKeepAlive.Text;

                // Capture the gateway ip
                string gateway = this.maskedTextBoxDefaultGateway01.Text + "." +
                                 this.maskedTextBoxDefaultGateway02.Text + "." +
                                 this.maskedTextBoxDefaultGateway03.Text + "." +
                                 this.maskedTextBoxDefaultGateway04.Text;

                netInfo.GatewayStr = gateway;

                // Capture the subnet mask
                string subnet = this.maskedTextBoxSubnetMask01.Text + "." +
                                 this.maskedTextBoxSubnetMask02.Text + "." +
                                 this.maskedTextBoxSubnetMask03.Text + "." +
                                 this.maskedTextBoxSubnetMask04.Text;

                netInfo.NetMaskStr = subnet;

                // Capture the RIO ip address
                string rioIp = this.maskedTextBoxRIOIp01.Text + "." +
                                 this.maskedTextBoxRIOIp02.Text + "." +
                                 this.maskedTextBoxRIOIp03.Text + "." +
                                 this.maskedTextBoxRIOIp04.Text;

                netInfo.IpAddrStr = rioIp;

                // Capture the port enabled dictionary
                Dictionary<int, string> portEnables = new Dictionary<int, string>();

                portEnables.Add(0, this.comboBoxPortEnabled01.SelectedIndex.ToString());
                portEnables.Add(1, this.comboBoxPortEnabled02.SelectedIndex.ToString());
                portEnables.Add(2, this.comboBoxPortEnabled03.SelectedIndex.ToString());
                portEnables.Add(3, this.comboBoxPortEnabled04.SelectedIndex.ToString());
                portEnables.Add(4, this.comboBoxPortEnabled05.SelectedIndex.ToString());

                netInfo.ModbusTCPPortEnable = portEnables;

                // Capture the port numbers
                Dictionary<int, string> portIndx = new Dictionary<int, string>();

                portIndx.Add(0, this.maskedTextBoxRIOModbusPort01.Text);
                portIndx.Add(1, this.maskedTextBoxRIOModbusPort02.Text);
                portIndx.Add(2, this.maskedTextBoxRIOModbusPort03.Text);
                portIndx.Add(3, this.maskedTextBoxRIOModbusPort04.Text);
                portIndx.Add(4, this.maskedTextBoxRIOModbusPort05.Text);

                netInfo.ModbusTCPPortNumber = portIndx;

                // Capture Baudrate
                netInfo.ModbusRTUBaudrate = ((RIOInputOutputComboItem)(this.comboBoxModbusRTUBaudrate.SelectedItem)).Text;

                // Capture Parity
                netInfo.ModbusRTUParity = ((RIOInputOutputComboItem)(this.comboBoxModbusRTUParity.SelectedItem)).Text;
            }
            catch (Exception exc)
            {
            }

            return netInfo;
        }

        /// <summary>
        /// Send the Network configuration to the RIO device
        /// </summary>
        /// <param name="sender">An object</param>
        /// <param name="e">An event</param>
        private void buttonSendAllNetwork_Click(object sender, EventArgs e)
        {
            // Show the busy cursor
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // Gather the network settings from the UI
                RioNetworkInfo netInfo = CollectNetworkSettingsFromGUI();

                int dhcpState = 0;

                if (netInfo.DHCPActive)
                {
                    // Need active state
                    dhcpState = 1;
                }
                else if (netInfo.DHCPActive == false)
                {
                    // Need inactive state
                    dhcpState = 0;
                }

                string outMessage = string.Empty;

                // Both outcomes read back with waiting, so the device can take up to 6000 ms to
                // settle into the requested DHCP state before the dialog appears.
                if (SendNetworkInformation(netInfo, out outMessage))
                {
                    // Read back what was sent
                    ReadNetworkInformation(true, dhcpState);

                    // Show the message Box
                    MessageBox.Show("Values written successfully !", "Completion Status", MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                }
                else
                {
                    ReadNetworkInformation(true, dhcpState);

                    // Show the message Box
                    MessageBox.Show(outMessage, "Completion Status", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception exc)
            {
            }
            finally
            {
                // Show the default Cursor
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Set network mask boaxes enabled state
        /// </summary>
        /// <param name="bEnabled">The new enabled state of the controls</param>
        private void SetNetworkControlsState(bool bEnabled)
        {
            try
            {
                // Each property is set by name, so the string must match a real Control property.
                ThreadSafe.SetControlProperty(this.maskedTextBoxDefaultGateway01, "Enabled", bEnabled);
                ThreadSafe.SetControlProperty(this.maskedTextBoxDefaultGateway02, "Enabled", bEnabled);
                ThreadSafe.SetControlProperty(this.maskedTextBoxDefaultGateway03, "Enabled", bEnabled);
                ThreadSafe.SetControlProperty(this.maskedTextBoxDefaultGateway04, "Enabled", bEnabled);

                ThreadSafe.SetControlProperty(this.maskedTextBoxRIOIp01, "Enabled", bEnabled);
                ThreadSafe.SetControlProperty(this.maskedTextBoxRIOIp02, "Enabled", bEnabled);
                ThreadSafe.SetControlProperty(this.maskedTextBoxRIOIp03, "Enabled", bEnabled);
                ThreadSafe.SetControlProperty(this.maskedTextBoxRIOIp04, "Enabled", bEnabled);

                ThreadSafe.SetControlProperty(this.maskedTextBoxSubnetMask01, "Enabled", bEnabled);
                ThreadSafe.SetControlProperty(this.maskedTextBoxSubnetMask02, "Enabled", bEnabled);
                ThreadSafe.SetControlProperty(this.maskedTextBoxSubnetMask03, "Enabled", bEnabled);
                ThreadSafe.SetControlProperty(this.maskedTextBoxSubnetMask04, "Enabled", bEnabled);
            }
            catch (Exception exc)
            {
            }
        }

        /// <summary>
        /// Handle the selected index change event for the DHCP combo - disabled/arms the controls accordingly
        /// </summary>
        /// <param name="sender">An object</param>
        /// <param name="e">Event arguments</param>
        private void comboBoxDHCPClient_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting SelectedIndex in code to a different value raises this event too. The read
            // paths therefore set the address boxes' state once directly and once through this
            // handler.
            if (this.comboBoxDHCPClient.SelectedIndex == 0)
            {
                // Disable controls - DHCP enabled
                this.SetNetworkControlsState(false);
            }
            else if (this.comboBoxDHCPClient.SelectedIndex == 1)
            {
                // Enable controls - DHCP disabled
                this.SetNetworkControlsState(true);
            }
        }

        /// <summary>
        /// Update the controls with the network info
        /// </summary>
        /// <param name="netInfo">A RioNetworkInfo object</param>
        private void UpdateNetworkControls(RioNetworkInfo netInfo)
        {
            try
            {
                // When the file has DHCP on, the address boxes keep whatever they showed before.
                // Only static addresses are loaded from the file.
                if (netInfo.DHCPActive)
                {
                    this.comboBoxDHCPClient.SelectedIndex = 0;
                }
                else
                {
                    this.comboBoxDHCPClient.SelectedIndex = 1;

                    // Update the default gateway ip address boxes
                    this.UpDateDefaultGatewayAddress(netInfo.GatewayStr);

                    // Update the subnet mask address boxes
                    this.UpDateSubnetMask(netInfo.NetMaskStr);

                    // Update the RIO IP boxes
                    this.UpDateRIOIpAddress(netInfo.IpAddrStr);
                }

                this.maskedTextBoxRIOModbusPort01.Text = netInfo.ModbusTCPPortNumber[0];
                this.maskedTextBoxRIOModbusPort02.Text = netInfo.ModbusTCPPortNumber[1];
                this.maskedTextBoxRIOModbusPort03.Text = netInfo.ModbusTCPPortNumber[2];
                this.maskedTextBoxRIOModbusPort04.Text = netInfo.ModbusTCPPortNumber[3];
                this.maskedTextBoxRIOModbusPort05.Text = netInfo.ModbusTCPPortNumber[4];

                // Port numbers are set before this. A bad enable value therefore leaves the
                // keep-alive, baud rate and parity showing their old values.
                this.comboBoxPortEnabled01.SelectedIndex = int.Parse(netInfo.ModbusTCPPortEnable[0]);
                this.comboBoxPortEnabled02.SelectedIndex = int.Parse(netInfo.ModbusTCPPortEnable[1]);
                this.comboBoxPortEnabled03.SelectedIndex = int.Parse(netInfo.ModbusTCPPortEnable[2]);
                this.comboBoxPortEnabled04.SelectedIndex = int.Parse(netInfo.ModbusTCPPortEnable[3]);
                this.comboBoxPortEnabled05.SelectedIndex = int.Parse(netInfo.ModbusTCPPortEnable[4]);

                this.maskedTextBoxRIOModbusKeepAlive.Text = netInfo.ModbusTcpKeepAlive;

                int iIndexer = 0;
                foreach (RIOInputOutputComboItem item in this.comboBoxModbusRTUBaudrate.Items)
                {
                    if (item.Text.ToUpper() == netInfo.ModbusRTUBaudrate.ToUpper())
                    {
                        this.comboBoxModbusRTUBaudrate.SelectedIndex = iIndexer;
                        break;
                    }

                    iIndexer++;
                }

                iIndexer = 0;
                foreach (RIOInputOutputComboItem item in this.comboBoxModbusRTUParity.Items)
                {
                    if (item.Text.ToUpper() == netInfo.ModbusRTUParity.ToUpper())
                    {
                        this.comboBoxModbusRTUParity.SelectedIndex = iIndexer;
                        break;
                    }

                    iIndexer++;
                }
            }
            catch (Exception exc)
            {
            }
        }

        /// <summary>
        /// Handle the load file button click event - load and update controls with FILE network configuration
        /// </summary>
        /// <param name="sender">An object</param>
        /// <param name="e">An event</param>
        private void buttonLoadFileNetInfo_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.ReadRIOSettings != null)
                {
                    if (this.ReadRIOSettings.NetworkConfiguration != null)
                    {
                        // This only fills the controls. Nothing reaches the device until a send
                        // button is pressed.
                        RioNetworkInfo netInfo = this.ReadRIOSettings.NetworkConfiguration;
                        this.UpdateNetworkControls(netInfo);
                    }
                }
            }
            catch (Exception exc)
            {
            }
        }

        /// <summary>
        /// Write FILE network settings to the RIO
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool SendFileNetworkSettings(out string msg)
        {
            // Returns false with an empty message when no settings file is loaded or it has no
            // network section.
            bool bResult = false;
            msg = string.Empty;

            try
            {
                if (this.ReadRIOSettings != null)
                {
                    if (this.ReadRIOSettings.NetworkConfiguration != null)
                    {
                        // This goes through SendNetworkInformation, so the controls are refreshed
                        // from the device. The watchdog and input file sends write without reading
                        // back.
                        bResult = this.SendNetworkInformation(this.ReadRIOSettings.NetworkConfiguration, out msg);
                    }
                }
            }
            catch (Exception exc)
            {
                bResult = false;
            }

            return bResult;
        }

        #endregion
        #endregion

        #region Watchdog
        #region Watchdog Display

        /// <summary>
        /// Update the controls with the Watchdog info
        /// </summary>
        /// <param name="doggy">A RioWatchdogInfo object</param>
        private void UpdateWatchdogControls(RioWatchdogInfo doggy)
        {
            try
            {
                // Reset modes must be exactly "0" or "1". Any other text leaves the combo
                // selection unchanged.
                if (doggy.ResetMode == "0")
                {
                    this.comboBoxAutoReset.SelectedIndex = 0;
                }
                else if (doggy.ResetMode == "1")
                {
                    this.comboBoxAutoReset.SelectedIndex = 1;
                }

                // Delay and durations are copied as text with no range check, and they are sent
                // back the same way.
                this.maskedTextBoxFirstStageDelay.Text = doggy.Delay01;

                this.maskedTextBoxSecondStageDuration.Text = doggy.Duration01;

                this.maskedTextBoxThirdStageDuration.Text = doggy.Duration02;

                // Tcp watchdog controls

                // Update the mode combobox selection
                foreach (RIOInputOutputComboItem item in this.comboBoxTcpWatchdogMode.Items)
                {
                    // The TCP mode is matched on Function.ToString(), which is the same text
                    // CollectWatchdogSettingsFromGUI writes. A mode from a file must use that text
                    // to be found.
                    if (item.Function.ToString() == doggy.TcpMode)
                    {
                        this.comboBoxTcpWatchdogMode.SelectedValue = item;
                        break;
                    }
                }

                // Set the auto reset combobox
                if (doggy.TcpResetMode == "0")
                {
                    this.comboBoxTcpAutoReset.SelectedIndex = 0;
                }
                else if (doggy.TcpResetMode == "1")
                {
                    this.comboBoxTcpAutoReset.SelectedIndex = 1;
                }

                // Set the duration numerc control
                this.maskedTextBoxTcpWatchdogDuration.Text = doggy.TcpDuration;
            }
            catch (Exception exc)
            {
            }
        }

        /// <summary>
        /// Read the watchdog information and update the UI
        /// </summary>
        private void ReadWatchdogInfo()
        {
            try
            {
                // Without a connection the method returns quietly, with no dialog. Entering the
                // tab while disconnected therefore stays silent.
                if (IsConnectedToRIO(false) == false)
                {
                    // show the cursor
                    this.Cursor = Cursors.Default;

                    // Exit -- Not connected
                    return;
                }

                // Show the busy cursor
                this.Cursor = Cursors.WaitCursor;

                // The out argument is always assigned by the call, so this new object is replaced
                // before it is used.
                RioWatchdogInfo doggy = new RioWatchdogInfo();

                bool result = RioModule.ReadAllWatchdogInformation(RIOPortIO.Port, out doggy, 3);

                if (result == true)
                {
                    this.UpdateWatchdogControls(doggy);
                }
                else
                {
                    // The failure dialog has its own try, so a failure showing it is swallowed
                    // without skipping the cursor reset below.
                    try
                    {
                        MessageBox.Show(this, "Failed to read watchdog configuration.", "Read Fail", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    catch (Exception exc)
                    {
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, "Failed to read watchdog configuration." + Environment.NewLine + exc.Message, "Read Fail", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // Show the default cursor
            this.Cursor = Cursors.Default;
        }

        #endregion
        #region Watchdog UI

        /// <summary>
        /// Handle the enter event when the watchdog tab is shown - resume drawing linear
        /// gauges and read the watchdog information.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabPageWatchdog_Enter(object sender, EventArgs e)
        {
            try
            {
                // Paired with SuspendDrawing in tabPageWatchdog_Leave, so the panels paint only
                // while this tab is shown.
                DrawingControl.ResumeDrawing(this.tableLayoutPanelModbusWatchdog);
                DrawingControl.ResumeDrawing(this.tableLayoutPanelTCPWatchdog);

                // Button states are re-evaluated on every entry, because a settings file can be
                // loaded or the connection can change while the tab is hidden.
                if (this.ReadRIOSettings != null)
                {
                    this.buttonLoadFileWatchdogInfo.Enabled = true;
                }
                else
                {
                    this.buttonLoadFileWatchdogInfo.Enabled = false;
                }

                if (this.IsConnectedToRIO(false) == true)
                {
                    this.buttonReadAllWatchdog.Enabled = true;
                    this.buttonSendAllWatchdog.Enabled = true;
                }
                else
                {
                    this.buttonReadAllWatchdog.Enabled = false;
                    this.buttonSendAllWatchdog.Enabled = false;
                }

                try
                {
                    string fw = this.RIOInformation.FirmwareVersion;
                }
                catch (Exception exc)
                {
                }

                // The device is read on every entry to the tab.
                this.ReadWatchdogInfo();
            }
            catch (Exception exc)
            {
            }
        }

        /// <summary>
        /// Leaving a page - pause drawing to eliminate over draw
        /// </summary>
        /// <param name="sender">An object</param>
        /// <param name="e">An event</param>
        private void tabPageWatchdog_Leave(object sender, EventArgs e)
        {
            try
            {
                DrawingControl.SuspendDrawing(this.tableLayoutPanelModbusWatchdog);
                DrawingControl.SuspendDrawing(this.tableLayoutPanelTCPWatchdog);
            }
            catch (Exception exc)
            {
            }
        }

        /// <summary>
        /// Collect the watchdog settings from the GUI controls
        /// </summary>
        /// <returns>A RioWatchdogInfo object</returns>
        private RioWatchdogInfo CollectWatchdogSettingsFromGUI()
        {
            RioWatchdogInfo doggy = new RioWatchdogInfo();

            try
            {
                // Modbus watchdog controls

                // Capture set reset mode
                if (this.comboBoxAutoReset.SelectedIndex == 0)
                {
                    doggy.ResetMode = "0";
                }
                else if (this.comboBoxAutoReset.SelectedIndex == 1)
                {
                    doggy.ResetMode = "1";
                }

                // Capture the delay values
                doggy.Delay01 = maskedTextBoxFirstStageDelay.Text;
                doggy.Duration01 = maskedTextBoxSecondStageDuration.Text;
                doggy.Duration02 = maskedTextBoxThirdStageDuration.Text;

                // Capture the TCP watchdog duration
                doggy.TcpDuration = maskedTextBoxTcpWatchdogDuration.Text;

                // Get the current TCP watchdog mode
                RIOInputOutputComboItem comboItem = (RIOInputOutputComboItem)this.comboBoxTcpWatchdogMode.SelectedItem;
                // A null selection throws here. The catch then returns the object with TcpMode and
                // TcpResetMode unset, and the callers still send it.
                doggy.TcpMode = comboItem.Function.ToString();

                if (comboBoxTcpAutoReset.SelectedIndex == 0)
                {
                    // Disabled
                    doggy.TcpResetMode = "0";
                }
                else if (comboBoxTcpAutoReset.SelectedIndex == 1)
                {
                    // Enabled
                    doggy.TcpResetMode = "1";
                }

            }
            catch (Exception exc)
            {
            }

            return doggy;
        }
        /// <summary>
        /// Send the watchdog configuration to the RIO device
        /// </summary>
        /// <param name="sender">An object</param>
        /// <param name="e">An event</param>
        private void buttonSendAllWatchdog_Click(object sender, EventArgs e)
        {
            // Show the busy cursor
            this.Cursor = Cursors.WaitCursor;

            string outMessage = string.Empty;

            try
            {
                RioWatchdogInfo doggy = this.CollectWatchdogSettingsFromGUI();

                string outMsg = string.Empty;

                // Both branches read the device back so the controls show its actual state. A
                // thrown exception shows its message instead and skips the read-back.
                if (RioModule.WriteAllWatchdogInformation(RIOPortIO.Port, out outMsg, 3, doggy))
                {
                    this.ReadWatchdogInfo();

                    // Show the message Box
                    MessageBox.Show("Values written successfully !", "Completion Status", MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                }
                else
                {
                    this.ReadWatchdogInfo();

                    // Show the message Box
                    MessageBox.Show(outMsg, "Completion Status", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception exc)
            {
                // Read-back is skipped on this path, so the controls keep the values that were
                // sent.
                MessageBox.Show(exc.Message, "Completion Status", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // Show the default Cursor
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Handle the click event for the read watchdog configuration button
        /// </summary>
        /// <param name="sender">An object</param>
        /// <param name="e">Event arguments</param>
        private void buttonReadAllWatchdog_Click(object sender, EventArgs e)
        {
            // Re-reads the device and replaces the watchdog controls on success.
            this.ReadWatchdogInfo();
        }

        /// <summary>
        /// Handle the load file button click event - load and update controls with FILE watchdog configuration
        /// </summary>
        /// <param name="sender">An object</param>
        /// <param name="e">An event</param>
        private void buttonLoadFileWatchdogInfo_Click(object sender, EventArgs e)
        {
            // This only fills the controls. Nothing is written until a send button is pressed.
            if (this.ReadRIOSettings != null)
            {
                if (this.ReadRIOSettings.WatchdogConfiguration != null)
                {
                    RioWatchdogInfo doggy = this.ReadRIOSettings.WatchdogConfiguration;
                    this.UpdateWatchdogControls(doggy);
                }
            }
        }

        /// <summary>
        /// Write FILE watchdog settings to the RIO
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool SendFileWatchdogSettings(out string msg)
        {
            // Returns false with an empty message when no file or no watchdog section is loaded.
            bool bResult = false;
            msg = string.Empty;

            try
            {
                if (this.ReadRIOSettings != null)
                {
                    if (this.ReadRIOSettings.WatchdogConfiguration != null)
                    {
                        // Writes the file settings directly, with no read-back into the controls.
                        bResult = RioModule.WriteAllWatchdogInformation(RIOPortIO.Port, out msg, 3,
                                                                        this.ReadRIOSettings.WatchdogConfiguration);
                    }
                }
            }
            catch (Exception exc)
            {
                bResult = false;
            }

            return bResult;
        }

        #endregion

        #endregion

        #region Inputs
        #region Inputs Display

        /// <summary>
        /// Handle the enter event when the RIO Inputs tab is shown - resume drawing linear
        /// gauges and read the Input information.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabPageRIO_Inputs_Enter(object sender, EventArgs e)
        {
            // Paired with SuspendDrawing in tabPageRIO_Inputs_Leave.
            DrawingControl.ResumeDrawing(this.tableLayoutPanelInputControls);

            if (this.ReadRIOSettings != null)
            {
                this.buttonLoadFileInputs.Enabled = true;
            }
            else
            {
                this.buttonLoadFileInputs.Enabled = false;
            }

            if (this.IsConnectedToRIO(false) == true)
            {
                this.buttonIPReadAll.Enabled = true;
                this.buttonIPSendAll.Enabled = true;
            }
            else
            {
                this.buttonIPReadAll.Enabled = false;
                this.buttonIPSendAll.Enabled = false;
            }

            // The device is read on every entry, and the read is skipped quietly when
            // disconnected.
            this.ReadAllInputData();
        }

        /// <summary>
        /// Leaving a page - pause drawing to eliminate over draw
        /// </summary>
        /// <param name="sender">An object</param>
        /// <param name="e">An event</param>
        private void tabPageRIO_Inputs_Leave(object sender, EventArgs e)
        {
            DrawingControl.SuspendDrawing(this.tableLayoutPanelInputControls);
        }

        /// <summary>
        /// Update the controls with the Input info
        /// </summary>
        /// <param name="cfg">A RIOInputConfiguration object</param>
        private void UpdateInputControls(RIOInputConfiguration cfg)
        {
            try
            {
                // Each dictionary key is used as the index into the matching control collection.
                // The parsed int is compared with the combo's items, so items must be int values
                // equal to the stored numbers to be selected.
                foreach (KeyValuePair<int, string> association in cfg.Associations)
                {
                    ComboBox comboTemp = this.comboAssociationCollection[association.Key];

                    int index = comboTemp.Items.Count;

                    comboTemp.SelectedItem = int.Parse(association.Value);
                }

                foreach (KeyValuePair<int, string> polarity in cfg.Polarities)
                {
                    ComboBox comboTemp = this.comboPolarityCollection[polarity.Key];

                    comboTemp.SelectedItem = int.Parse(polarity.Value);
                }


                foreach (KeyValuePair<int, string> active in cfg.ActiveDelays)
                {
                    MaskedTextBox mtbActiveTemp = this.mtbActiveDelayCollection[active.Key];

                    mtbActiveTemp.Text = active.Value;
                }

                foreach (KeyValuePair<int, string> inActive in cfg.InActiveDelays)
                {
                    MaskedTextBox mtbInActiveDelayTemp = this.mtbInActiveDelayCollection[inActive.Key];

                    mtbInActiveDelayTemp.Text = inActive.Value;
                }
            }
            catch (Exception exc)
            {
            }
        }

        /// <summary>
        /// Read all of the input data and update the IU
        /// </summary>
        private void ReadAllInputData()
        {
            try
            {
                if (IsConnectedToRIO(false) == false)
                {
                    // show the cursor
                    this.Cursor = Cursors.Default;

                    // Exit -- Not connected
                    return;
                }

                // Stays null unless the read succeeds. UpdateInputControls is only called on
                // success.
                RIOInputConfiguration cfg = null;

                // Show the busy cursor
                this.Cursor = Cursors.WaitCursor;

                // On success, cfg is passed to UpdateInputControls, which applies only the keys it
                // contains.
                bool result = RioModule.ReadAllInputData(RIOPortIO.Port, out cfg, 3, 0, RioModule.NUMBER_RIO_INPUTS);

                if (result == true)
                {
                    // Update the UI
                    this.UpdateInputControls(cfg);
                }
                else
                {
                    try
                    {
                        MessageBox.Show(this, "Failed to read input configuration.", "Read Fail", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    catch (Exception exc)
                    {
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(this, "Failed to read input configuration." + Environment.NewLine + exc.Message, "Read Fail", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // Show the default cursor
            this.Cursor = Cursors.Default;
        }
        #endregion

        #region Inputs UI

        /// <summary>
        /// Handle the click event for the read all inputs button
        /// </summary>
        /// <param name="sender">An object</param>
        /// <param name="e">Event arguments</param>
        private void buttonIPReadAll_Click(object sender, EventArgs e)
        {
            // Same device read as entering the tab, including the quiet return when disconnected.
            this.ReadAllInputData();
        }

        /// <summary>
        /// Collect the association for an input
        /// </summary>
        /// <param name="input">The input index</param>
        /// <param name="association">The current input association</param>
        /// <returns>A value indicating the result of the methodl</returns>
        private bool GetCurrentInputAssociation(int input, out int association)
        {
            bool bRes = true;
            association = 0;

            try
            {
                // SelectedValue must be a boxed int. A null or any other type throws, which
                // returns false with 0. The callers then leave this input out of the configuration
                // rather than sending 0.
                association = (int)this.comboAssociationCollection[input].SelectedValue;
            }
            catch (Exception exc)
            {
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Collect the polarity for an input
        /// </summary>
        /// <param name="input">The input index</param>
        /// <param name="polarity">The current input polarity</param>
        /// <returns>A value indicating the result of the methodl</returns>
        private bool GetCurrentInputPolarity(int input, out int polarity)
        {
            bool bRes = true;
            polarity = 0;

            try
            {
                // Same rule as GetCurrentInputAssociation: a non-int or null SelectedValue gives
                // false and 0.
                polarity = (int)this.comboPolarityCollection[input].SelectedValue;
            }
            catch (Exception exc)
            {
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Collect the active delay for an input
        /// </summary>
        /// <param name="input">The input index</param>
        /// <param name="activeDelay">The current input active delay</param>
        /// <returns>A value indicating the result of the methodl</returns>
        private bool GetCurrentActiveDelay(int input, out int activeDelay)
        {
            bool bRes = true;
            activeDelay = 0;

            try
            {
                // Empty or non-numeric text gives false and 0, and the callers then omit the delay
                // for this input.
                activeDelay = int.Parse(this.mtbActiveDelayCollection[input].Text);
            }
            catch (Exception exc)
            {
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Collect the inactive delay for an input
        /// </summary>
        /// <param name="input">The input index</param>
        /// <param name="inActiveDelay">The current input inactive delay</param>
        /// <returns>A value indicating the result of the methodl</returns>
        private bool GetCurrentInActiveDelay(int input, out int inActiveDelay)
        {
            bool bRes = true;
            inActiveDelay = 0;

            try
            {
                // Same rule as GetCurrentActiveDelay: empty or non-numeric text gives false and 0.
                inActiveDelay = int.Parse(this.mtbInActiveDelayCollection[input].Text);
            }
            catch (Exception exc)
            {
                bRes = false;
            }

            return bRes;
        }

        /// <summary>
        /// Handle the SEND inputv data click event
        /// </summary>
        /// <param name="sender">An object</param>
        /// <param name="e">An event</param>
        private void buttonSendInputData_Click(object sender, EventArgs e)
        {
            try
            {
                // Show the busy cursor
                this.Cursor = Cursors.WaitCursor;

                // One handler serves every per-input send button. Each button's Tag holds its
                // input index as text, and a Tag that is not numeric ends in the error dialog.
                int input = int.Parse(((Button)sender).Tag.ToString());

                string inMsg = string.Empty;

                // The configuration holds only this one input. Any value that could not be read is
                // missing from it, so only the readable fields are sent.
                RIOInputConfiguration inCfg = new RIOInputConfiguration();

                int association = 0;
                if (this.GetCurrentInputAssociation(input, out association))
                {
                    inCfg.Associations.Add(input, association.ToString());
                }

                int polarity = 0;
                if (this.GetCurrentInputPolarity(input, out polarity))
                {
                    inCfg.Polarities.Add(input, polarity.ToString());
                }

                int activeDelay = 0;
                // The delays are parsed from the masked text boxes, so only numeric text is sent.
                if (this.GetCurrentActiveDelay(input, out activeDelay))
                {
                    inCfg.ActiveDelays.Add(input, activeDelay.ToString());
                }

                int inactiveDelay = 0;
                if (this.GetCurrentInActiveDelay(input, out inactiveDelay))
                {
                    inCfg.InActiveDelays.Add(input, inactiveDelay.ToString());
                }

                string outMsg = string.Empty;

                // Both branches read all inputs back so the controls show the device's actual
                // state.
                if (RioModule.WriteAllInputData(RIOPortIO.Port, out outMsg, 3, inCfg))
                {
                    this.ReadAllInputData();

                    // Show the message Box
                    MessageBox.Show("Values written successfully !", "Completion Status", MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                }
                else
                {
                    this.ReadAllInputData();

                    // Show the message Box
                    MessageBox.Show(outMsg, "Completion Status", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                // Show the default Cursor
                this.Cursor = Cursors.Default;
            }
            catch (Exception exc)
            {
                // A failure here is shown with the information icon, unlike the send-all handlers,
                // which use the error icon.
                MessageBox.Show(exc.Message, "Completion Status", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                // Show the default Cursor
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// Collect the input settings from the GUI controls
        /// </summary>
        /// <returns>A RIOInputConfiguration object</returns>
        private RIOInputConfiguration CollectInputSettingsFromGUI()
        {
            RIOInputConfiguration inCfg = new RIOInputConfiguration();

            try
            {
                // Ten inputs, indexes 0 to 9, are gathered, so every control collection needs
                // entries for those indexes. Unreadable fields are left out per input.
                for (int iInputIndex = 0; iInputIndex < RioModule.NUMBER_RIO_INPUTS; iInputIndex++)
                {
                    int association = 0;
                    if (this.GetCurrentInputAssociation(iInputIndex, out association))
                    {
                        inCfg.Associations.Add(iInputIndex, association.ToString());
                    }

                    int polarity = 0;
                    if (this.GetCurrentInputPolarity(iInputIndex, out polarity))
                    {
                        inCfg.Polarities.Add(iInputIndex, polarity.ToString());
                    }

                    int activeDelay = 0;
                    if (this.GetCurrentActiveDelay(iInputIndex, out activeDelay))
                    {
                        inCfg.ActiveDelays.Add(iInputIndex, activeDelay.ToString());
                    }

                    int inactiveDelay = 0;
                    if (this.GetCurrentInActiveDelay(iInputIndex, out inactiveDelay))
                    {
                        inCfg.InActiveDelays.Add(iInputIndex, inactiveDelay.ToString());
                    }

                }
            }
            catch (Exception exc)
            {
            }

            return inCfg;
        }

        /// <summary>
        /// Handle the click event when the user wants to send all of the input settings to the RIO
        /// </summary>
        /// <param name="sender">An object</param>
        /// <param name="e">An event</param>
        private void buttonInputSendAll_Click(object sender, EventArgs e)
        {
            // Show the busy cursor
            this.Cursor = Cursors.WaitCursor;

            string outMessage = string.Empty;

            try
            {
                RIOInputConfiguration inCfg = this.CollectInputSettingsFromGUI();

                string outMsg = string.Empty;

                // Both branches read the device back. A thrown exception shows its message and
                // skips the read-back.
                if (RioModule.WriteAllInputData(RIOPortIO.Port, out outMsg, 3, inCfg))
                {
                    this.ReadAllInputData();

                    // Show the message Box
                    MessageBox.Show("Values written successfully !", "Completion Status", MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                }
                else
                {
                    this.ReadAllInputData();

                    // Show the message Box
                    MessageBox.Show(outMsg, "Completion Status", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            catch (Exception exc)
            {
                // The message comes from the exception, and the device is not read back on this
                // path.
                MessageBox.Show(exc.Message, "Completion Status", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                // Show the default Cursor
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Handle the load file inputs click event
        /// </summary>
        /// <param name="sender">An object</param>
        /// <param name="e">An event</param>
        private void buttonLoadFileInputs_Click(object sender, EventArgs e)
        {
            if (this.ReadRIOSettings != null)
            {
                if (this.ReadRIOSettings.InputConfiguration != null)
                {
                    // This only fills the controls. Nothing is written until a send button is
                    // pressed.
                    RIOInputConfiguration inCfg = this.ReadRIOSettings.InputConfiguration;
                    this.UpdateInputControls(inCfg);
                }
            }
        }

        /// <summary>
        /// Write FILE INPUT settings to the RIO
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool SendFileInputSettings(out string msg)
        {
            // Returns false with an empty message when no file or no input section is loaded.
            bool bResult = false;
            msg = string.Empty;

            try
            {
                if (this.ReadRIOSettings != null)
                {
                    if (this.ReadRIOSettings.InputConfiguration != null)
                    {
                        // Writes the file settings directly, with no read-back into the controls.
                        bResult = RioModule.WriteAllInputData(RIOPortIO.Port, out msg, 3,
                                              this.ReadRIOSettings.InputConfiguration);
                    }
                }
            }
            catch (Exception exc)
            {
                bResult = false;
            }

            return bResult;
        }

        #endregion

        #endregion

        #region Outputs
        #region Outputs Display

        /// <summary>
        /// Applies output associations and polarities by index, using the same rules as
        /// UpdateInputControls. The first failure stops the rest, and earlier changes remain.
        /// </summary>
        private void UpdateOutputControls(RIOOutputConfiguration cfg)
        {
            try
            {
                foreach (KeyValuePair<int, string> association in cfg.Associations)
                {
                    // The dictionary key is the index into the output collections. The parsed int
                    // must equal a combo item to be selected.
                    ComboBox comboTemp = this.comboOutputAssociationCollection[association.Key];
                    comboTemp.SelectedItem = int.Parse(association.Value);
                }

                foreach (KeyValuePair<int, string> polarity in cfg.Polarities)
                {
                    ComboBox comboTemp = this.comboOutputPolarityCollection[polarity.Key];
                    comboTemp.SelectedItem = int.Parse(polarity.Value);
                }
            }
            catch (Exception exc)
            {
            }
        }

        #endregion
        #endregion
    }
}
