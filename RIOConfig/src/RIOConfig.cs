/*
 * Holds the state of the RIO configuration form, which is a partial class: Win32 device-change
 * message codes, two file names, the status text and search-button captions, three background
 * workers, the serial link object, the chosen firmware file, cached settings and connection
 * results, and every control the Windows Forms designer places on the form. The controls are
 * spread over seven tab pages: search, firmware, inputs, outputs, network, watchdog and VFD/PID.
 * All reference fields start as null until they are assigned, and the designer-created controls
 * exist only after the form's component setup has run.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using AutoUpdaterDotNET;
using PrinoZa.FirmwareUpload;
using PrinoZa.RIO;
using PrinoZa.SerialIO;

namespace RIOConfig
{
    public partial class RIOConfig : Form
    {
        // Constants for USB change
        private const int WM_DEVICECHANGE = 0x0219;
        /// <summary>
        /// In Win32, this is the wParam value of a WM_DEVICECHANGE message that announces a newly
        /// inserted device is ready to use.
        /// </summary>
        private const int DBT_DEVICEARRIVAL = 0x8000;
        /// <summary>
        /// In Win32, this wParam value of WM_DEVICECHANGE announces that a device has been fully
        /// removed, so it comes after arrival in the life of one device.
        /// </summary>
        private const int DBT_DEVICEREMOVALCOMPLETE = 0x8004;
        /// <summary>
        /// In Win32, this value is read from the device-type field of the broadcast header that
        /// lParam points to, and it marks a volume (drive letter) device rather than a port or
        /// other device type.
        /// </summary>
        private const int DBT_DEVTYPVOLUME = 0x00000002;

        /// <summary>
        /// These are bare file names with no directory part, so unless a folder path is joined to
        /// them they resolve against the process's current working directory, which is not always
        /// the folder the program lives in.
        /// </summary>
        private const string RIO_VFD_FILE_DEF = "RioVfdMode.csv";
        private const string RIO_DEBUG_FILE = "Rio_Debug.txt";

        /// <summary>
        /// This is status text, kept separate from the three button captions below.
        /// </summary>
        private const string SEARCHING_STRING = "Searching for RIO Module";
        /// <summary>
        /// The three captions match the search button's three states (not connected, connected, and
        /// searching), so the caption alone tells the user which state the form is in.
        /// </summary>
        private const string BUTTON_NOT_CONNECTED_STRING = "Search for RIO";
        private const string BUTTON_CONNECTED_STRING = "Disconnect from RIO";
        private const string BUTTON_SEARCHING_STRING = "Cancel Search for RIO";

        /// <summary>
        /// BackgroundWorker process to look for RIO COM port and establish connection and RIOPortIO
        /// </summary>
        private BackgroundWorker SearchForRIOBGW;

        /// <summary>
        /// Background worker thread for recovery firmware file search/update
        /// </summary>
        private BackgroundWorker RecoverFirmwareBGW;


        /// <summary>
        /// Background worker thread to writing firmware file section to RIO
        /// </summary>
        private BackgroundWorker UpdateRIOFirmwareBGW;

        /// <summary>
        /// Object to hold information on the RIO platform.
        /// </summary>
        private SerialPortIo RIOPortIO;

        /// <summary>
        /// Firmware File selected to update RIO device
        /// </summary>
        private FirmwareFileVersionInfo SelectedFirmware;

        /// <summary>
        /// Null if Invalid settings in file or invalid file selected
        /// </summary>
        private RIOSettings ReadRIOSettings { get; set; }

        /// <summary>
        /// Result of trying to connect to RIO
        /// </summary>
        private RioInfo RIOInformation { get; set; }

        /// <summary>
        /// This is a private auto-property with no validation, so any code in this class can set it
        /// to any value and reads simply return the last value written.
        /// </summary>
        private RioConnectionStatus RioStatus { get; set; }

        /// <summary>
        /// In the Windows Forms designer pattern, this container collects non-visual components
        /// such as timers and tooltips so that they are disposed together with the form.
        /// </summary>
        private IContainer components;
        private TabControl tabRIOConfiguration;
        private TabPage tabPageRIOFirmware;
        private TabPage tabPageRIO_Inputs;
        private DataGridView dataGridViewFiles;
        private TabPage tabPageSearch;
        private TableLayoutPanel tableLayoutPanelSearchForRIO;
        private Button buttonSearch;
        private Label labelRIO;
        private Button buttonUpdate;
        private Label labelInstruction;
        /// <summary>
        /// With System.Windows.Forms imported, Timer here is the Windows Forms timer, and two are
        /// declared. Its Tick event runs on the UI thread, so a handler can touch controls
        /// directly, but long serial work inside Tick would freeze the form.
        /// </summary>
        private Timer timerSearch;
        private Label label1;
        private Label labelFWVersion;
        private Label label2;
        private Label label3;
        private Label labelHardwareID;
        private Label labelFirmwareVersion;
        private TableLayoutPanel tableLayoutPanelFirmwareUpdate;
        private Label label5;
        private Label labelFileSelected;
        /// <summary>
        /// ProgressBar throws ArgumentOutOfRangeException if Value is set outside Minimum to
        /// Maximum, so any progress number must be clamped or scaled into that range first.
        /// </summary>
        private ProgressBar progressBarFWUpdate;
        private TabPage tabPageNetwork;
        private TabPage tabPageWatchdog;
        private TableLayoutPanel tableLayoutPanelModbusWatchdog;
        private Label label7;
        private Label label6;
        private Label label8;
        private Label label9;
        private ComboBox comboBoxAutoReset;
        /// <summary>
        /// Three ToolTip components are declared, and each one can hold tip text for any number of
        /// controls through SetToolTip.
        /// </summary>
        private ToolTip toolTipWatchdog;
        /// <summary>
        /// For a MaskedTextBox, the Text it returns depends on TextMaskFormat and may include mask
        /// literals or prompt characters. MaskCompleted tells whether every required position has
        /// been filled, so the text must still be parsed and range-checked before it is used as a
        /// number.
        /// </summary>
        private MaskedTextBox maskedTextBoxFirstStageDelay;
        private MaskedTextBox maskedTextBoxSecondStageDuration;
        private MaskedTextBox maskedTextBoxThirdStageDuration;
        private TableLayoutPanel tableLayoutPanel4;
        private MaskedTextBox maskedTextBoxSerialNumber;
        private Button buttonSendSerial;
        private TableLayoutPanel tableLayoutPanel5;
        private Button buttonSetTimeToPC;
        /// <summary>
        /// DateTimePicker throws ArgumentOutOfRangeException when Value is set outside MinDate to
        /// MaxDate, so a time read back from the device must fall inside that range.
        /// </summary>
        private DateTimePicker dateTimePickerDataLogger;
        private Button buttonReadTime;
        private Label label10;
        private Label labelUptime;
        private Label label11;
        private TableLayoutPanel tableLayoutPanel6;
        private Button buttonReadUpTime;
        private Button buttonHardwareReset;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private TableLayoutPanel tableLayoutPanelNetworkSettings;
        /// <summary>
        /// Five Modbus port boxes, numbered 01 to 05, are paired by their number with the five
        /// port-enabled combo boxes declared further down.
        /// </summary>
        private MaskedTextBox maskedTextBoxRIOModbusPort01;
        private ComboBox comboBoxDHCPClient;
        private Label label12;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private TableLayoutPanel tableLayoutPanel8;
        /// <summary>
        /// The gateway, subnet mask and RIO IP address are each split across four separate boxes,
        /// so a full address is built only by reading all four boxes of its group together.
        /// </summary>
        private MaskedTextBox maskedTextBoxDefaultGateway04;
        private MaskedTextBox maskedTextBoxDefaultGateway03;
        private MaskedTextBox maskedTextBoxDefaultGateway02;
        private MaskedTextBox maskedTextBoxDefaultGateway01;
        private TableLayoutPanel tableLayoutPanel10;
        private MaskedTextBox maskedTextBoxRIOIp01;
        private MaskedTextBox maskedTextBoxRIOIp02;
        private MaskedTextBox maskedTextBoxRIOIp03;
        private MaskedTextBox maskedTextBoxRIOIp04;
        private TableLayoutPanel tableLayoutPanel9;
        private MaskedTextBox maskedTextBoxSubnetMask01;
        private MaskedTextBox maskedTextBoxSubnetMask02;
        private MaskedTextBox maskedTextBoxSubnetMask03;
        private MaskedTextBox maskedTextBoxSubnetMask04;
        private Button buttonReadAllNetwork;
        private TableLayoutPanel tableLayoutPanelInputControls;
        /// <summary>
        /// The input tab declares ten per-row send buttons, numbered 00 to 09, along with send-all
        /// and read-all buttons.
        /// </summary>
        private Button buttonSendInputAssoc09;
        private Button buttonSendInputAssoc08;
        private Button buttonSendInputAssoc07;
        private Button buttonSendInputAssoc06;
        private Button buttonSendInputAssoc05;
        private Label label26;
        private Label label24;
        private Label label23;
        private Label label22;
        private Label label20;
        private Label label19;
        private Label label17;
        private Button buttonSendInputAssoc04;
        private Button buttonSendInputAssoc03;
        private Button buttonSendInputAssoc02;
        private Button buttonSendInputAssoc01;
        private Button buttonSendInputAssoc00;
        private Label label18;
        private Label label21;
        private Label label25;
        private Button buttonIPReadAll;
        private Button buttonIPSendAll;
        private TabPage tabPageRIO_Outputs;
        private MenuStrip menuStripMain;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem openToolStripMenuItem;
        private ToolStripMenuItem saveToolStripMenuItem;
        private ToolStripSeparator toolStripSeparatorFile;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem readManualToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private Label label30;
        private Label label29;
        private Label label28;
        private Label label27;
        private Timer timerInputOutputTabEnter;
        private TableLayoutPanel tableLayoutPanelOutputControls;
        private Label label33;
        private Label label34;
        private Label label36;
        private Label label37;
        private Label label38;
        private Label label39;
        private Label label40;
        private Label label41;
        private Label label42;
        /// <summary>
        /// The output tab declares seven per-row send buttons, numbered 00 to 06. Two send-all
        /// buttons exist for outputs, buttonOPSendAll1 and buttonOPSendAll.
        /// </summary>
        private Button buttonSendOutputAssoc00;
        private Button buttonSendOutputAssoc01;
        private Button buttonSendOutputAssoc02;
        private Button buttonSendOutputAssoc03;
        private Button buttonSendOutputAssoc04;
        private Button buttonSendOutputAssoc05;
        private Button buttonOPSendAll1;
        private Button buttonOPReadAll;
        private Button buttonSendOutputAssoc06;
        private Button buttonSendAllNetwork;
        private Button buttonLoadFileInputs;
        private Button buttonLoadFileOutputs;
        private Button buttonLoadFileNetInfo;
        private Label labelSavedFileSelected;
        private Label labelFileSelectedTxt;
        private TableLayoutPanel tableLayoutPanel12;
        private Button buttonWriteSettings;
        private GroupBox groupBox1;
        private GroupBox groupBox2;
        private TableLayoutPanel tableLayoutPanelTCPWatchdog;
        private ComboBox comboBoxTcpWatchdogMode;
        private Label label44;
        private Label label32;
        private ComboBox comboBoxTcpAutoReset;
        private Label label35;
        private MaskedTextBox maskedTextBoxTcpWatchdogDuration;
        private ComboBox comboBoxPortEnabled05;
        private ComboBox comboBoxPortEnabled04;
        private ComboBox comboBoxPortEnabled03;
        private ComboBox comboBoxPortEnabled02;
        private ComboBox comboBoxPortEnabled01;
        private Label label31;
        private Label label43;
        private Label label45;
        private Label label46;
        private MaskedTextBox maskedTextBoxRIOModbusPort02;
        private MaskedTextBox maskedTextBoxRIOModbusPort03;
        private MaskedTextBox maskedTextBoxRIOModbusPort04;
        private MaskedTextBox maskedTextBoxRIOModbusPort05;
        private TableLayoutPanel tableLayoutPanel11;
        private Button buttonLoadFileWatchdogInfo;
        private Button buttonSendAllWatchdog;
        private Button buttonReadAllWatchdog;
        private Button buttonOPSendAll;
        private MaskedTextBox maskedTextBoxRIOModbusKeepAlive;
        private Label label47;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem toolStripMenuItemUpdateCheck;
        private TableLayoutPanel tableLayoutPanel17;
        private Button buttonUpdateFW;
        private ToolTip toolTipFirmware;
        private TableLayoutPanel tableLayoutPanel19;
        private PictureBox pictureBox2;
        private TableLayoutPanel tableLayoutPanel21;
        private TableLayoutPanel tableLayoutPanel22;
        private PictureBox pictureBox4;
        private TableLayoutPanel tableLayoutPanel24;
        private TableLayoutPanel tableLayoutPanel25;
        private PictureBox pictureBox6;
        private TableLayoutPanel tableLayoutPanel15;
        private TableLayoutPanel tableLayoutPanel23;
        private PictureBox pictureBox5;
        private TableLayoutPanel tableLayoutPanel13;
        private TableLayoutPanel tableLayoutPanel20;
        private PictureBox pictureBox3;
        private TableLayoutPanel tableLayoutPanel16;
        private TableLayoutPanel tableLayoutPanel18;
        private PictureBox pictureBox1;
        private CheckBox checkBoxRecovery;
        private ToolStripMenuItem openAppDataFolderToolStripMenuItem;
        private GroupBox groupBoxTCPSettings;
        private GroupBox groupBoxModbusRTUSettings;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// When nothing is selected in a ComboBox, SelectedIndex is -1 and SelectedItem is null, so
        /// code reading parity or baud rate must handle the case where no choice has been made.
        /// </summary>
        private ComboBox comboBoxModbusRTUParity;
        private ComboBox comboBoxModbusRTUBaudrate;
        private Label label48;
        private Label label49;
        private TabPage tabPageVfdPID;
        private TableLayoutPanel tableLayoutPanelVfdPID;
        private MaskedTextBox maskedTextBoxPIDDerivitiveCoeff;
        private MaskedTextBox maskedTextBoxPIDIntegralCoeff;
        private MaskedTextBox maskedTextBoxPIDProportionalCoeff;
        private MaskedTextBox maskedTextBoxVfdPIDSetpoint;
        private MaskedTextBox maskedTextBoxVfdProcessVariableAddress;
        private MaskedTextBox maskedTextBoxVfdPIDStartupDelay;
        private MaskedTextBox maskedTextBoxVfdReverseSpeed;
        private MaskedTextBox maskedTextBoxVfdStartingSpeed;
        private MaskedTextBox maskedTextBoxVfdSpeedFactor;
        private Label label59;
        private Label label58;
        private Label label57;
        private Label label56;
        private Label labelCustomPIDModbusAddress;
        private Label label54;
        private Label label53;
        private Label label51;
        private Label label50;
        private Label label4;
        private Label label52;
        private ComboBox comboBoxVfdMode;
        private MaskedTextBox maskedTextBoxVfdDeviceID;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private Button buttonSendAllVfdPID;
        private Button buttonLoadFileVfdPIDInfo;
        private Button buttonReadAllVfdPID;
        private PictureBox pictureBox7;
        private ToolStripMenuItem utilitiesToolStripMenuItem;
        private ToolStripMenuItem commandWindowToolStripMenuItem;
        private TableLayoutPanel tableLayoutPanelVfdMode;
        private Label LabelForwardSpeed;
        private Label LabelReverseRampDuration;
        private MaskedTextBox maskedTextBoxVfdForwardSpeed;
        private MaskedTextBox maskedTextBoxReverseRampDuration;
        private MaskedTextBox maskedTextBoxVfdOutputFrequencyFactor;
        private Label labelOutputFreqFactor;
        private TableLayoutPanel tableLayoutPanelPID;
        private Button buttonSetToDatePicker;
        private TableLayoutPanel tableLayoutPanel7;
        private GroupBox groupBoxSetPoints;
        private GroupBox groupBoxVFDMode;
        private GroupBox groupBoxPID;
        private ToolTip toolTipVFD;
        private ComboBox comboBoxPIDFeedbackAddress;
        private Label label60;
        private MaskedTextBox maskedTextBoxModbusErrorThreshold;
        private ComboBox comboBoxModbusErrorMode;
        private Label labelModbusErrorThreshold;
        private Label labelModbusErrorMode;
        /// <summary>
        /// The high and low speed limits are plain masked text, so nothing in these declarations
        /// makes the low limit stay below the high one. Any such check has to be done when the
        /// values are read.
        /// </summary>
        private MaskedTextBox maskedTextBoxVfdHighSpeedLimit;
        private MaskedTextBox maskedTextBoxVfdLowSpeedLimit;
        private Label labelVfdHighSpeedLimit;
        private Label labelVfdLowSpeedLimit;
    }
}
