/*
 * Start-up and shutdown part of the main configuration window for a RIO device. On Load it enables
 * newer TLS versions, runs an update check, marks the device as not connected, and then sets up
 * the background workers, tooltips, tab backgrounds and the value/text combo lists from the tables
 * at the top of the class. WndProc listens for Windows device-change messages. When the serial
 * port held in RIOPortIO is unplugged, it calls ClosePort, which disposes the port and puts the
 * label, search controls, button text and menus back into the disconnected state. RioStatus is the
 * shared state here: Load and ClosePort write it, and UpdateSearchButton reads it to pick the
 * button caption.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows.Forms;
using System.Net;
using System.Net.Sockets;

using AutoUpdaterDotNET;
using PrinoZa.ThreadSafe;
using PrinoZa.RIO;
using System.Runtime.InteropServices;
using System.Management;
using System.Security.Principal;

namespace RIOConfig
{
    public partial class RIOConfig : Form
    {
        /// <summary>
        /// Each RIOInputOutputComboItem pairs the numeric code sent to or read from the device with
        /// the text shown in the combo box. Here 0 means "Stop" and 1 means "Trip" when the VFD
        /// drops off Modbus, as the tooltip on comboBoxModbusErrorMode describes.
        /// </summary>
        List<RIOInputOutputComboItem> VfdModbusErrorModeCollection = new List<RIOInputOutputComboItem>
        {
            new RIOInputOutputComboItem(0,"Stop"),
            new RIOInputOutputComboItem(1,"Trip"),
        };

        /// <summary>
        /// VFD support choices: code 0 turns VFD control off, and code 1 selects the one drive
        /// family offered.
        /// </summary>
        List<RIOInputOutputComboItem> VfdModeCollection = new List<RIOInputOutputComboItem>
        {
            new RIOInputOutputComboItem(0,"Disabled"),
            new RIOInputOutputComboItem(1,"Allen Bradley PowerFlex"),
        };

        /// <summary>
        /// Sources for the PID process variable. The two fixed entries carry their register numbers
        /// as codes. The "Custom" entry uses 0xFFFF (65535, the largest 16-bit value), which lies
        /// outside those register numbers, so the address is taken from the separate
        /// feedback-address text box instead.
        /// </summary>
        List<RIOInputOutputComboItem> VfdPIDModbusFeedbackRegisterCollection = new List<RIOInputOutputComboItem>
        {
            new RIOInputOutputComboItem(71,"Analog Input 1"),
            new RIOInputOutputComboItem(72,"Analog Input 2"),
            new RIOInputOutputComboItem(0xFFFF,"Custom"),
        };

        /// <summary>
        /// Serial parity codes: 0 none, 1 odd, 2 even.
        /// </summary>
        List<RIOInputOutputComboItem> ModbusRTUParityCollection = new List<RIOInputOutputComboItem>
        {
            new RIOInputOutputComboItem(0,"none"),
            new RIOInputOutputComboItem(1,"odd"),
            new RIOInputOutputComboItem(2,"even"),
        };

        /// <summary>
        /// The codes are list positions, not baud rates; the rate appears only in the text. For
        /// example, choosing "9600" gives code 3, and "115200" gives code 7. Code 0 is not offered.
        /// </summary>
        List<RIOInputOutputComboItem> ModbusRTUBaudrateCollection = new List<RIOInputOutputComboItem>
        {
            new RIOInputOutputComboItem(1,"2400"),
            new RIOInputOutputComboItem(2,"4800"),
            new RIOInputOutputComboItem(3,"9600"),
            new RIOInputOutputComboItem(4,"19200"),
            new RIOInputOutputComboItem(5,"38400"),
            new RIOInputOutputComboItem(6,"57600"),
            new RIOInputOutputComboItem(7,"115200"),
        };

        /// <summary>
        /// Action taken when the TCP watchdog expires. Codes 0 to 7 run in list order, so each code
        /// equals its index; for example, "Pump Off &amp; Stop" is code 6 at index 6.
        /// </summary>
        List<RIOInputOutputComboItem> TcpWatchDogModeCollection = new List<RIOInputOutputComboItem>
        {
            new RIOInputOutputComboItem(0,"Trip"),
            new RIOInputOutputComboItem(1,"Alarm"),
            new RIOInputOutputComboItem(2,"Pump Off"),
            new RIOInputOutputComboItem(3,"Pump Inhibit"),
            new RIOInputOutputComboItem(4,"Pump Trip & Stop"),
            new RIOInputOutputComboItem(5,"Pump Alarm & Stop"),
            new RIOInputOutputComboItem(6,"Pump Off & Stop"),
            new RIOInputOutputComboItem(7,"Pump Inhibit & Stop"),
        };

        /// <summary>
        /// Functions that a digital input can be associated with. The codes run 0 through 28 in
        /// order with no gaps, so each code equals its list index; for example, "Stop" is 7 and
        /// "External Trip" is 9. Code 0 leaves the input unassigned.
        /// </summary>
        List<RIOInputOutputComboItem> VirtualDigIpCollection = new List<RIOInputOutputComboItem>
        {
            new RIOInputOutputComboItem(0, "No Association"),
            new RIOInputOutputComboItem(1, "Local Off Mode"),
            new RIOInputOutputComboItem(2, "Local Hand Mode"),
            new RIOInputOutputComboItem(3, "Local Auto Mode"),
            new RIOInputOutputComboItem(4,"Modbus inactivity watchdog reset"),
            new RIOInputOutputComboItem(5,"Modbus comms watchdog reset"),
            new RIOInputOutputComboItem(6,"Start"),
            new RIOInputOutputComboItem(7,"Stop"),
            new RIOInputOutputComboItem(8,"Reset"),
            new RIOInputOutputComboItem(9,"External Trip"),
            new RIOInputOutputComboItem(10,"Anti-Ragging Inhibit"),
            new RIOInputOutputComboItem(11,"Outflow Meter"),
            new RIOInputOutputComboItem(12,"Clean Inhibit"),
            new RIOInputOutputComboItem(13,"Clean Trigger"),
            new RIOInputOutputComboItem(14,"External Alarm"),
            new RIOInputOutputComboItem(15,"Selective Setpoints"),
            new RIOInputOutputComboItem(16,"Pump On"),
            new RIOInputOutputComboItem(17,"Volume Control Start"),
            new RIOInputOutputComboItem(18,"E-STOP triggered trip/alarm"),
            new RIOInputOutputComboItem(19,"Over temperature trip/alarm"),
            new RIOInputOutputComboItem(20,"Seal leak trip/alarm"),
            new RIOInputOutputComboItem(21,"Pressure Switch High trip/alarm"),
            new RIOInputOutputComboItem(22,"Pressure Switch Low trip/alarm"),
            new RIOInputOutputComboItem(23,"Flow Switch High trip/alarm"),
            new RIOInputOutputComboItem(24,"Flow Switch Low trip/alarm"),
            new RIOInputOutputComboItem(25,"Periodic Flush Start"),
            new RIOInputOutputComboItem(26, "Pump Inhibit On"),
            new RIOInputOutputComboItem(27, "Pump Inhibit Off"),
            new RIOInputOutputComboItem(28, "Pump Super Inhibit"),
        };

        /// <summary>
        /// Functions or alarm states that a digital output can follow. The codes run 0 through 109
        /// in order with no gaps, so each code equals its list index; for example, "Temperature
        /// trip" is 47 and "Remote auto available" is 109. Code 0 leaves the output unassigned.
        /// </summary>
        List<RIOInputOutputComboItem> VirtualDigOpCollection = new List<RIOInputOutputComboItem>
        {
            new RIOInputOutputComboItem(0, "No Association"),
            new RIOInputOutputComboItem(1, "Off Mode"),
            new RIOInputOutputComboItem(2, "Hand Mode"),
            new RIOInputOutputComboItem(3, "Auto Mode"),
            new RIOInputOutputComboItem(4, "Inactivity watchdog timer 0"),
            new RIOInputOutputComboItem(5, "Inactivity watchdog timer 1"),
            new RIOInputOutputComboItem(6, "Inactivity watchdog timer restart"),
            new RIOInputOutputComboItem(7, "Comms watchdog timer"),
            new RIOInputOutputComboItem(8, "Status"),
            new RIOInputOutputComboItem(9,"Forward"),
            new RIOInputOutputComboItem(10,"Reverse"),
            new RIOInputOutputComboItem(11, "Not tripped"),
            new RIOInputOutputComboItem(12, "Reset"),
            new RIOInputOutputComboItem(13, "Softstart"),
            new RIOInputOutputComboItem(14, "Energy"),
            new RIOInputOutputComboItem(15, "Star delta"),
            new RIOInputOutputComboItem(16, "Not in alarm"),
            new RIOInputOutputComboItem(17, "Clean"),
            new RIOInputOutputComboItem(18, "Run State"),
            new RIOInputOutputComboItem(19, "Anti-Ragging general alarm"),
            new RIOInputOutputComboItem(20, "Controller alarm"),
            new RIOInputOutputComboItem(21, "Current imbalance alarm"),
            new RIOInputOutputComboItem(22, "Dry well alarm"),
            new RIOInputOutputComboItem(23, "Frequency alarm"),
            new RIOInputOutputComboItem(24, "Hardware error Alarm"),
            new RIOInputOutputComboItem(25, "Real input alarm"),
            new RIOInputOutputComboItem(26, "Virtual input alarm"),
            new RIOInputOutputComboItem(27, "Modbus timeout alarm"),
            new RIOInputOutputComboItem(28, "Over current alarm"),
            new RIOInputOutputComboItem(29, "Overload alarm"),
            new RIOInputOutputComboItem(30, "Over voltage alarm"),
            new RIOInputOutputComboItem(31, "Phase loss alarm"),
            new RIOInputOutputComboItem(32, "Software error alarm"),
            new RIOInputOutputComboItem(33, "Under current alarm"),
            new RIOInputOutputComboItem(34, "Under voltage alarm"),
            new RIOInputOutputComboItem(35, "Analogue 1 monitor 1 alarm"),
            new RIOInputOutputComboItem(36, "Analogue 1 monitor 2 alarm"),
            new RIOInputOutputComboItem(37, "Analogue 1 monitor 3 alarm"),
            new RIOInputOutputComboItem(38, "Analogue 1 monitor 4 alarm"),
            new RIOInputOutputComboItem(39, "Analogue 1 monitor 5 alarm"),
            new RIOInputOutputComboItem(40, "Analogue 2 monitor 1 alarm"),
            new RIOInputOutputComboItem(41, "Analogue 2 monitor 2 alarm"),
            new RIOInputOutputComboItem(42, "Analogue 2 monitor 3 alarm"),
            new RIOInputOutputComboItem(43, "Analogue 2 monitor 4 alarm"),
            new RIOInputOutputComboItem(44, "Analogue 2 monitor 5 alarm"),
            new RIOInputOutputComboItem(45, "Timed clean alarm"),
            new RIOInputOutputComboItem(46, "Temperature alarm"),
            new RIOInputOutputComboItem(47,"Temperature trip"),
            new RIOInputOutputComboItem(48, "Starts alarm"),
            new RIOInputOutputComboItem(49, "Run time alarm"),
            new RIOInputOutputComboItem(50, "Cleans alarm"),
            new RIOInputOutputComboItem(51, "Thermistor 1 monitor 1 alarm"),
            new RIOInputOutputComboItem(52, "Thermistor 1 monitor 2 alarm"),
            new RIOInputOutputComboItem(53, "Thermistor 1 monitor 3 alarm"),
            new RIOInputOutputComboItem(54, "Thermistor 1 monitor 4 alarm"),
            new RIOInputOutputComboItem(55, "Thermistor 1 monitor 5 alarm"),
            new RIOInputOutputComboItem(56, "Thermistor 2 monitor 1 alarm"),
            new RIOInputOutputComboItem(57, "Thermistor 2 monitor 2 alarm"),
            new RIOInputOutputComboItem(58, "Thermistor 2 monitor 3 alarm"),
            new RIOInputOutputComboItem(59, "Thermistor 2 monitor 4 alarm"),
            new RIOInputOutputComboItem(60, "Thermistor 2 monitor 5 alarm"),
            new RIOInputOutputComboItem(61, "Inflow rate monitor 1 alarm"),
            new RIOInputOutputComboItem(62, "Inflow rate monitor 2 alarm"),
            new RIOInputOutputComboItem(63, "Inflow rate monitor 3 alarm"),
            new RIOInputOutputComboItem(64, "Inflow rate monitor 4 alarm"),
            new RIOInputOutputComboItem(65, "Inflow rate monitor 5 alarm"),
            new RIOInputOutputComboItem(66, "Outflow rate monitor 1 alarm"),
            new RIOInputOutputComboItem(67, "Outflow rate monitor 2 alarm"),
            new RIOInputOutputComboItem(68, "Outflow rate monitor 3 alarm"),
            new RIOInputOutputComboItem(69, "Outflow rate monitor 4 alarm"),
            new RIOInputOutputComboItem(70, "Outflow rate monitor 5 alarm"),
            new RIOInputOutputComboItem(71, "Current fluctuation monitor ph A alarm"),
            new RIOInputOutputComboItem(72, "Current fluctuation monitor ph B alarm"),
            new RIOInputOutputComboItem(73, "Current fluctuation monitor ph C alarm"),
            new RIOInputOutputComboItem(74, "Voltage fluctuation monitor ph A alarm"),
            new RIOInputOutputComboItem(75, "Voltage fluctuation monitor ph B alarm"),
            new RIOInputOutputComboItem(76, "Voltage fluctuation monitor ph C alarm"),
            new RIOInputOutputComboItem(77, "Stopped current alarm"),
            new RIOInputOutputComboItem(78, "Anti-Ragging high setpoint alarm"),
            new RIOInputOutputComboItem(79, "Current daily log monitor alarm"),
            new RIOInputOutputComboItem(80, "Energy daily log monitor alarm"),
            new RIOInputOutputComboItem(81, "Outflow whilst running daily log monitor alarm"),
            new RIOInputOutputComboItem(82, "Outflow daily log monitor alarm"),
            new RIOInputOutputComboItem(83, "Power daily log monitor alarm"),
            new RIOInputOutputComboItem(84, "Run time daily log monitor alarm"),
            new RIOInputOutputComboItem(85, "Anti-Ragging low setpoint alarm"),
            new RIOInputOutputComboItem(86, "E-Stop triggered alarm"),
            new RIOInputOutputComboItem(87,"Over temperature triggered alarm"),
            new RIOInputOutputComboItem(88, "Seal leak triggered alarm"),
            new RIOInputOutputComboItem(89, "Calendar event 1 alarm"),
            new RIOInputOutputComboItem(90, "Calendar event 2 alarm"),
            new RIOInputOutputComboItem(91, "Calendar event 3 alarm"),
            new RIOInputOutputComboItem(92, "Calendar event 4 alarm"),
            new RIOInputOutputComboItem(93, "Calendar event 5 alarm"),
            new RIOInputOutputComboItem(94, "Calendar event 6 alarm"),
            new RIOInputOutputComboItem(95, "Calendar event 7 alarm"),
            new RIOInputOutputComboItem(96, "Calendar event 8 alarm"),
            new RIOInputOutputComboItem(97, "Calendar event 9 alarm"),
            new RIOInputOutputComboItem(98, "Calendar event 10 alarm"),
            new RIOInputOutputComboItem(99, "Calendar event 11 alarm"),
            new RIOInputOutputComboItem(100, "Calendar event 12 alarm"),
            new RIOInputOutputComboItem(101, "Calendar event 13 alarm"),
            new RIOInputOutputComboItem(102, "Calendar event 14 alarm"),
            new RIOInputOutputComboItem(103, "Calendar event 15 alarm"),
            new RIOInputOutputComboItem(104, "Calendar event 16 alarm"),
            new RIOInputOutputComboItem(105, "Pressure switch high alarm"),
            new RIOInputOutputComboItem(106, "Pressure switch low alarm"),
            new RIOInputOutputComboItem(107, "Flow switch high alarm"),
            new RIOInputOutputComboItem(108, "Flow switch low alarm"),
            new RIOInputOutputComboItem(109, "Remote auto available"),
        };

        /// <summary>
        /// Maps an integer key to an input association combo box, so code can reach the controls by
        /// number rather than by field name. It starts empty and must be filled before any lookup
        /// by key.
        /// </summary>
        Dictionary<int, ComboBox> comboAssociationCollection = new Dictionary<int, ComboBox>();
        /// <summary>
        /// Same integer-keyed lookup, for the input polarity combo boxes.
        /// </summary>
        Dictionary<int, ComboBox> comboPolarityCollection = new Dictionary<int, ComboBox>();
        /// <summary>
        /// Integer-keyed lookup of the masked text boxes that hold the active delay for each input.
        /// </summary>
        Dictionary<int, MaskedTextBox> mtbActiveDelayCollection = new Dictionary<int, MaskedTextBox>();
        /// <summary>
        /// Integer-keyed lookup of the masked text boxes that hold the inactive delay for each
        /// input.
        /// </summary>
        Dictionary<int, MaskedTextBox> mtbInActiveDelayCollection = new Dictionary<int, MaskedTextBox>();
        /// <summary>
        /// Integer-keyed lookup of the output association combo boxes; these are offered the
        /// VirtualDigOpCollection choices.
        /// </summary>
        Dictionary<int, ComboBox> comboOutputAssociationCollection = new Dictionary<int, ComboBox>();
        /// <summary>
        /// Integer-keyed lookup of the output polarity combo boxes.
        /// </summary>
        Dictionary<int, ComboBox> comboOutputPolarityCollection = new Dictionary<int, ComboBox>();

        #region Form Start and Close Events

        public RIOConfig()
        {
            // Creates the designer controls. All the setup in RIOConfig_Load depends on them, so
            // Load work cannot move into the constructor ahead of this call.
            this.InitializeComponent();
        }

        private void RIOConfig_Load(object sender, System.EventArgs e)
        {
            // The OR keeps whatever protocols are already enabled and adds TLS 1.1 and 1.2. It
            // runs first so that any HTTPS request made during the update check can negotiate
            // them.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            CheckForUpdate(false);

            // Setting the status before UpdateSearchButton makes the search button show the
            // not-connected caption from the start.
            RioStatus = RioConnectionStatus.NotConnected;
            UpdateSearchButton();
            // Creates the background workers for searching, firmware update and firmware recovery.
            // This happens once at load, so they exist before any button can start them.
            InitializeSearchForRIOBGW();
            InitializeUpdateRIOFirmwareBGW();
            InitializeRecoverFirmwareBGW();
            InitTooltips();
            SetTabPageBackgroundImage();
            // Each combo is filled from its table above, so its items match the codes the device
            // uses.
            InitializeTcpWatchdogModeCombo(comboBoxTcpWatchdogMode);
            InitializeVfdModeCombo(comboBoxVfdMode);
            InitializeModbusRTUBaudrateCombo(comboBoxModbusRTUBaudrate);
            InitializeVfdModbusErrorModeCombo(comboBoxModbusErrorMode);
            InitializeModbusRTUParityCombo(comboBoxModbusRTUParity);
            InitializeVfdPIDFeedbackCombo(comboBoxPIDFeedbackAddress);
            // The input and output combos are set up last, after the single-purpose combos.
            InitializeRIOInputCombos();
            InitializeRIOOutputCombos();
            // No settings have been read from a device yet. Clearing this marks that state until a
            // read succeeds.
            ReadRIOSettings = null;
            // The command window stays off until a device is connected; ClosePort turns it off
            // again on disconnect.
            commandWindowToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Gives all six tabs the same stretched background picture from the project resources.
        /// </summary>
        private void SetTabPageBackgroundImage()
        {
            tabPageSearch.BackgroundImage = Properties.Resources.background_image1;
            tabPageSearch.BackgroundImageLayout = ImageLayout.Stretch;

            tabPageRIOFirmware.BackgroundImage = Properties.Resources.background_image1;
            tabPageRIOFirmware.BackgroundImageLayout = ImageLayout.Stretch;

            tabPageRIO_Inputs.BackgroundImage = Properties.Resources.background_image1;
            tabPageRIO_Inputs.BackgroundImageLayout = ImageLayout.Stretch;

            tabPageRIO_Outputs.BackgroundImage = Properties.Resources.background_image1;
            tabPageRIO_Outputs.BackgroundImageLayout = ImageLayout.Stretch;

            tabPageNetwork.BackgroundImage = Properties.Resources.background_image1;
            tabPageNetwork.BackgroundImageLayout = ImageLayout.Stretch;

            tabPageWatchdog.BackgroundImage = Properties.Resources.background_image1;
            tabPageWatchdog.BackgroundImageLayout = ImageLayout.Stretch;
        }

        /// <summary>
        /// Adds WS_EX_COMPOSITED to the window's extended style. Windows then paints the form and
        /// its child controls together using double buffering, which reduces flicker when many
        /// controls redraw at once, as on the input and output tabs.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                const int WS_EX_COMPOSITED = 0x02000000;
                CreateParams cp = base.CreateParams;
                // The OR adds the flag and keeps every extended style that the base form already
                // requested.
                cp.ExStyle = (cp.ExStyle | WS_EX_COMPOSITED);
                return cp;
            }
        }

        protected override void WndProc(ref Message m)
        {
            try
            {
                // Only device-change messages are inspected. All other messages go straight on to
                // base.WndProc below.
                if (m.Msg == WM_DEVICECHANGE)
                {
                    // Reads the 32-bit field at byte offset 4 of the structure that LParam points
                    // to. When LParam is zero, no structure came with the message, so the type is
                    // taken as 0 and the arrival branch is skipped.
                    int deviceType = m.LParam == IntPtr.Zero ? 0 : Marshal.ReadInt32(m.LParam, 4);
                    // Arrival is acted on only when that field equals 3.
                    if (m.WParam.ToInt32() == DBT_DEVICEARRIVAL && deviceType == 3)
                    {
                        Marshal.PtrToStringAuto(IntPtr.Add(m.LParam, 12)).ToUpper();
                    }
                    // The removal branch does not depend on deviceType. It relies on the name
                    // check below to find out whether a serial port was removed.
                    if (m.WParam.ToInt32() == DBT_DEVICEREMOVALCOMPLETE)
                    {
                        // With no port open there is nothing to close, so removal messages are
                        // ignored.
                        if (RIOPortIO != null)
                        {
                            // The device name is read as a string starting at byte offset 12 of
                            // the structure. It is upper-cased so the comparison below ignores
                            // case.
                            string deviceName = Marshal.PtrToStringAuto(IntPtr.Add(m.LParam, 12)).ToUpper();
                            // Only names beginning with "COM" are treated as serial ports; any
                            // other removed device is ignored.
                            if (deviceName.StartsWith("COM"))
                            {
                                // Both sides are upper-cased. For example, a held port "com3"
                                // matches a removed "COM3", so the port is closed. Removing "COM5"
                                // while "COM3" is open leaves the connection alone.
                                if (RIOPortIO.PortName.ToUpper() == deviceName)
                                    ClosePort();
                            }
                        }
                    }
                }
                // Each message, handled here or not, is passed to the base form so the normal
                // window behaviour keeps working.
                base.WndProc(ref m);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets the search button caption from RioStatus. A status other than the three handled
        /// here leaves the current caption unchanged.
        /// </summary>
        private void UpdateSearchButton()
        {
            try
            {
                if (RioStatus == RioConnectionStatus.Searching)
                {
                    buttonSearch.Text = BUTTON_SEARCHING_STRING;
                    
                }
                else if (RioStatus == RioConnectionStatus.Connected)
                {
                    buttonSearch.Text = BUTTON_CONNECTED_STRING;
                 
                }
                else if (RioStatus == RioConnectionStatus.NotConnected)
                {
                    buttonSearch.Text = BUTTON_NOT_CONNECTED_STRING;
                 
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Brings the window back to the disconnected state after the port goes away, whether from
        /// an unplug in WndProc or from another caller.
        /// </summary>
        private void ClosePort()
        {
            // A null port means nothing is open, so the UI is left as it is.
            if (RIOPortIO == null)
            {
                return;
            }
            try
            {
                // The port is disposed before the UI is reset. RIOPortIO still holds the disposed
                // object afterwards.
                RIOPortIO.Dispose();
                // Clears the label, sets RioStatus, and then refreshes the search button. The
                // status must be set before UpdateSearchButton runs, or the button would keep its
                // connected caption.
                labelRIO.Text = string.Empty;
                RioStatus = RioConnectionStatus.NotConnected;
                SetSearchControlsState(false);
                UpdateSearchButton();
                commandWindowToolStripMenuItem.Enabled = false;
                // This button is switched off through the ThreadSafe helper, while the earlier
                // lines set properties directly.
                ThreadSafe.SetControlProperty(buttonWriteSettings, "Enabled", false);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Builds the help texts and attaches them to the watchdog and VFD controls through two
        /// separate ToolTip components. Environment.NewLine splits each long text onto several
        /// lines of the popup.
        /// </summary>
        private void InitTooltips()
        {
            try
            {
                // Explains the two auto-reset choices: the watchdog stays tripped until a reset
                // arrives, or it resets itself once the Modbus toggling of the watchdog address
                // resumes.
                string wdog_comboAutoReset_text = "Requires Reset : Watchdog remains tripped requiring a reset over modbus or a digital input associated as watchdog reset." + Environment.NewLine +
                                              "Auto Reset : Watchdog will auto reset if Modbus comms toggling the watchdog address re-establishes";

                string wdog_1strstage_delay_text = "This is the period that needs to elapse between last successful watchdog toggle before watchdog timeout variable is set." + Environment.NewLine +
                                              "Change of state of this variable is used to reset pro hmi by associating it with a relay output." + Environment.NewLine +
                                              "Setting this parameter to 0 disables the watchdog.";

                string wdog_2ndstage_delay_text = "This is the duration that the watchdog timeout variable is kept set." + Environment.NewLine +
                                                     "i.e. how long the hmi is kept powered off." + Environment.NewLine +
                                                     "Once this period elapses the watchdog timeout variable should return to its unset state." + Environment.NewLine +
                                                     "i.e.  the hmi will power back up." + Environment.NewLine +
                                                     "Setting this parameter to 0 disables second stage watchdog.";

                string wdog_3rdstage_delay_text = "This is the duration that the watchdog timeout variable is kept set." + Environment.NewLine +
                                                     "i.e. how long the hmi is kept powered off." + Environment.NewLine +
                                                     "Once this period elapses the watchdog timeout variable should return to its unset state." + Environment.NewLine +
                                                     "i.e.  the hmi will power back up." + Environment.NewLine +
                                                     "Setting this parameter to 0 disables second stage watchdog.";
                // The watchdog texts go on the auto-reset combo and the three stage-timing boxes.
                // The first-stage text notes that a value of 0 turns the watchdog off.
                toolTipWatchdog.SetToolTip(comboBoxAutoReset, wdog_comboAutoReset_text);
                toolTipWatchdog.SetToolTip(maskedTextBoxFirstStageDelay, wdog_1strstage_delay_text);
                toolTipWatchdog.SetToolTip(maskedTextBoxSecondStageDuration, wdog_2ndstage_delay_text);
                toolTipWatchdog.SetToolTip(maskedTextBoxThirdStageDuration, wdog_3rdstage_delay_text);


                // VFD and PID help texts. Each one states the unit or meaning of the value typed
                // into the matching box, such as percent of the speed factor, seconds, or a
                // 1-based Modbus address.
                string vfd_PIDsetpoint_text = "The level setpoint for the motor to maintain. (PID setpoint)";
                string vfd_start_speed_text = "Speed in percentage of the VFD speed factor. " + Environment.NewLine +
                                               "The pump will run forward at this speed after the start command for the duration of the start up delay." + Environment.NewLine +
                                               "This is used, for example, to pre charge the line at full speed before the PID loop takes over.";
                string vfd_start_delay_text = "This is the delay in seconds after the run command starts the motor in the forward rotation" + Environment.NewLine +
                                              "before the PID loop starts controlling the speed of rotation." + Environment.NewLine +
                                              "This time is also used as the acceleration time for forward.";

                string vfd_reverse_speed_text = "Speed in percent in which the pump will run in reverse direction during a clean." + Environment.NewLine +
                                                "The PID does not control reverse direction of the pump. ";

                string vfd_reverse_ramp_duration_text = "The reverse acceleration time.";

                string vfd_forward_speed_text = "The fixed speed for forward in non-PID (Hand) mode.";

                string vfd_device_id_text = "VFD Modbus slave ID.";

                string vfd_speed_factor_text = "Max scale value for 100% speed, Max PID output value to VFD.";

                string pid_feedback_address_text = "This is the Modbus address ( 1 based ) of the Deragger+ register that will be used as the process variable (feedback) for PID.";

                string pid_proportianal_coeff_text = "Proportional coefficient for PID.";

                string vfd_output_frequency_factor_text = "A factor (multiplier) used to convert the value read from the VFD 'output frequency' Modbus register to a frequency in Hz.";

                string pid_integral_coeff_text = "Integral coefficient for PID.";

                string pid_derivative_coeff_text = "Derivitive coefficient for PID.";

                // The default of 5 and the range 1 to 100 appear only in the help text; nothing in
                // this method checks the typed value.
                string modbus_error_threshold_text = "The threshold of consecutive Modbus errors used to detect VFD going offline." + Environment.NewLine +
                                                     "Default is 5. Allowed range is [1-100].";

                string modbus_error_mode_text = "Once the online state of VFD changes, RIO will either stop or trip the Deragger directly." + Environment.NewLine +
                                                "Select between Stop & Trip here";

                // The low and high speed limits are each 0 to 100 percent, and low must stay below
                // high. This tooltip only states the rule; the values are not compared here.
                string vfd_low_speed_limit_text = "0-100%, must be < High Speed Limit";
                string vfd_high_speed_limit_text = "0-100%, must be > Low Speed Limit";

                // Each VFD and PID text is attached to its control. Editing a text above changes
                // the popup only, not how the value is read or written.
                toolTipVFD.SetToolTip(maskedTextBoxVfdPIDSetpoint, vfd_PIDsetpoint_text);
                toolTipVFD.SetToolTip(maskedTextBoxVfdStartingSpeed, vfd_start_speed_text);
                toolTipVFD.SetToolTip(maskedTextBoxVfdPIDStartupDelay, vfd_start_delay_text);
                toolTipVFD.SetToolTip(maskedTextBoxVfdReverseSpeed, vfd_reverse_speed_text);
                toolTipVFD.SetToolTip(maskedTextBoxReverseRampDuration, vfd_reverse_ramp_duration_text);
                toolTipVFD.SetToolTip(maskedTextBoxVfdForwardSpeed, vfd_forward_speed_text);
                toolTipVFD.SetToolTip(maskedTextBoxVfdDeviceID, vfd_device_id_text);
                toolTipVFD.SetToolTip(maskedTextBoxVfdSpeedFactor, vfd_speed_factor_text);
                toolTipVFD.SetToolTip(maskedTextBoxVfdProcessVariableAddress, pid_feedback_address_text);
                toolTipVFD.SetToolTip(maskedTextBoxVfdOutputFrequencyFactor, vfd_output_frequency_factor_text);
                toolTipVFD.SetToolTip(maskedTextBoxPIDProportionalCoeff, pid_proportianal_coeff_text);
                toolTipVFD.SetToolTip(maskedTextBoxPIDIntegralCoeff, pid_integral_coeff_text);
                toolTipVFD.SetToolTip(maskedTextBoxPIDDerivitiveCoeff, pid_derivative_coeff_text);
                // The Modbus error threshold and the error mode combo work together: the threshold
                // counts consecutive errors, and the mode picks Stop or Trip once the VFD is
                // judged offline.
                toolTipVFD.SetToolTip(maskedTextBoxModbusErrorThreshold, modbus_error_threshold_text);
                toolTipVFD.SetToolTip(comboBoxModbusErrorMode, modbus_error_mode_text);
                toolTipVFD.SetToolTip(maskedTextBoxVfdLowSpeedLimit, vfd_low_speed_limit_text);
                toolTipVFD.SetToolTip(maskedTextBoxVfdHighSpeedLimit, vfd_high_speed_limit_text);
            }
            catch (Exception)
            {
            }
        }

        #endregion
    }
}
