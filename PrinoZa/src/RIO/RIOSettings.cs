/*
 * Holds RIO configuration as DataContract objects whose values are stored as strings or as
 * int-keyed string maps. It also holds two list-item classes that pair an int code with display
 * text, and RioInfo, a record of unit identity and test results. RIOSettings is the root: its
 * constructor builds one instance each of the network, watchdog, input, output and VFD PID
 * sections. The section constructors fill their strings with empty text and their dictionaries
 * with empty maps, except for the few members noted on each class.
 */
using System;
using System.Collections.Generic;
using PrinoZa.Versioning;
using System.Runtime.Serialization;

namespace PrinoZa.RIO
{

    /// <summary>
    /// Only members marked DataMember are written by the data contract serializer, so the five
    /// sections below make up the whole serialized shape.
    /// </summary>
    [DataContract]
    public class RIOSettings
    {
        /// <summary>
        /// DataContractSerializer does not call constructors when deserializing. A section whose
        /// element is missing from the input therefore comes back null rather than as the empty
        /// instance built here.
        /// </summary>
        public RIOSettings()
        {
            NetworkConfiguration = new RioNetworkInfo();
            WatchdogConfiguration = new RioWatchdogInfo();
            InputConfiguration = new RIOInputConfiguration();
            OutputConfiguration = new RIOOutputConfiguration();
            VfdPIDConfiguration = new RioVfdPIDInfo();
        }

        [DataMember]
        public RioNetworkInfo NetworkConfiguration { get; set; }

        [DataMember]
        public RioWatchdogInfo WatchdogConfiguration { get; set; }

        [DataMember]
        public RIOInputConfiguration InputConfiguration { get; set; }

        [DataMember]
        public RIOOutputConfiguration OutputConfiguration { get; set; }

        [DataMember]
        public RioVfdPIDInfo VfdPIDConfiguration { get; set; }

    }


    /// <summary>
    /// Pairs an int code with display text. ToString returns Text, so anything that formats the
    /// item through ToString shows the text, while code compares and looks items up by Function.
    /// </summary>
    public class RIOInputOutputComboItem
    {

        public RIOInputOutputComboItem(int _function, string _text)
        {
            Function = _function;
            Text = _text;
        }

        public string Text { get; set; }   

        public int Function { get; set; }   

        public override string ToString()
        {
            return Text;
        }

        /// <summary>
        /// Matches the item itself or a boxed int equal to Function. Any other object, including a
        /// long or another item with the same Function, gives false, because the failed cast is
        /// caught. Example: an item with Function 3 equals 3 but not 3L.
        /// </summary>
        public override bool Equals(object obj)
        {
            try
            {
                if (obj is null)
                    return false;

                if (obj == this)
                    return true;

                if ((int)obj == Function)
                    return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Hashes to the same value as the bare Function int, so an item and the int it equals land
        /// in the same hash bucket. Changing Function after the item is stored in a hashed
        /// collection makes it unfindable there.
        /// </summary>
        public override int GetHashCode()
        {
            return Function.GetHashCode();
        }
    }

    /// <summary>
    /// Same pattern as RIOInputOutputComboItem, keyed by Polarity instead of Function.
    /// </summary>
    public class RIOInputOutputComboPolarityItem
    {

        public RIOInputOutputComboPolarityItem(int _polarity, string _text)
        {
            Polarity = _polarity;
            Text = _text;
        }

        public string Text { get; set; }   

        public int Polarity { get; set; }   

        public override string ToString()
        {
            return Text;
        }

        /// <summary>
        /// Matches the item itself or a boxed int equal to Polarity. Every other object, including
        /// another item of this type, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            try
            {
                if (obj is null)
                    return false;

                if (obj == this)
                    return true;

                if ((int)obj == Polarity)
                    return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Hashes like the bare Polarity int, matching Equals for the int case.
        /// </summary>
        public override int GetHashCode()
        {
            return Polarity.GetHashCode();
        }
    }

    /// <summary>
    /// Per-input settings held as four maps keyed by int with string values. Nothing here ties the
    /// key sets of the four maps together, so a key present in one map may be absent from another.
    /// </summary>
    [DataContract]
    public class RIOInputConfiguration
    {
        public RIOInputConfiguration()
        {
            Associations = new Dictionary<int, string>();
            Polarities = new Dictionary<int, string>();
            ActiveDelays = new Dictionary<int, string>();
            InActiveDelays = new Dictionary<int, string>();
        }

        [DataMember]
        public Dictionary<int, string> Associations { get; set; }
        [DataMember]
        public Dictionary<int, string> Polarities { get; set; }
        [DataMember]
        public Dictionary<int, string> ActiveDelays { get; set; }
        [DataMember]
        public Dictionary<int, string> InActiveDelays { get; set; }
    }

    /// <summary>
    /// Output counterpart of RIOInputConfiguration, with only association and polarity maps.
    /// </summary>
    [DataContract]
    public class RIOOutputConfiguration
    {
        public RIOOutputConfiguration()
        {
            Associations = new Dictionary<int, string>();
            Polarities = new Dictionary<int, string>();
        }
        
        [DataMember]
        public Dictionary<int, string> Associations { get; set; }
        [DataMember]
        public Dictionary<int, string> Polarities { get; set; }
    }

    /// <summary>
    /// Has no DataContract attribute and is not a member of RIOSettings. Its constructor leaves
    /// SerialNumber at 0 and FirmwareVersion unassigned, starts OverallTestResult as true, and
    /// starts TestReportText as an empty list.
    /// </summary>
    public class RioInfo
    {
        public RioInfo()
        {
            SerialNumberStr = string.Empty;
            BarcodeStr = string.Empty;
            SDCardNumberStr = string.Empty;
            HardwareIDStr = string.Empty;
            PartIDStr = string.Empty;
            BatchStr = string.Empty;
            LoggingCode = string.Empty;
            TestReportFileName = string.Empty;
            TestReportText = new List<string>();
            OverallTestResult = true;
        }

        public string BarcodeStr { get; set; }
        public string SerialNumberStr { get; set; }
        public int SerialNumber { get; set; }
        public string SDCardNumberStr { get; set; }
        public string HardwareIDStr { get; set; }
        public string PartIDStr { get; set; }
        public string LoggingCode { get; set; }
        public string BatchStr { get; set; }
        public VersionNumber FirmwareVersion { get; set; }
        public string TestReportFileName { get; set; }
        public List<string> TestReportText { get; set; }
        public bool OverallTestResult { get; set; }
    }

    /// <summary>
    /// Addresses and Modbus values are stored as text and are never parsed here, so any format
    /// check must happen where they are read or written. DHCPActive is the only non-string scalar.
    /// </summary>
    [DataContract]
    public class RioNetworkInfo
    {
        public RioNetworkInfo()
        {
            St0Str = string.Empty;
            MacAddrStr = string.Empty;
            IpAddrStr = string.Empty;
            NetMaskStr = string.Empty;
            GatewayStr = string.Empty;
            DHCPStr = string.Empty;
            DHCPActive = false;
            DHCPGatewayStr = string.Empty;
            DHCPIpAddrStr = string.Empty;
            DHCPNetMaskStr = string.Empty;
            ModbusTcpKeepAlive = string.Empty;
            ModbusRTUBaudrate = string.Empty;
            ModbusRTUParity = string.Empty;
            // The two Modbus TCP maps are keyed by int with string values, in the same style as
            // the input and output maps.
            ModbusTCPPortEnable = new Dictionary<int, string>();
            ModbusTCPPortNumber = new Dictionary<int, string>();
        }

        [DataMember]
        public string St0Str { get; set; }
        [DataMember]
        public string MacAddrStr { get; set; }
        [DataMember]
        public string IpAddrStr { get; set; }
        [DataMember]
        public string NetMaskStr { get; set; }
        [DataMember]
        public string GatewayStr { get; set; }
        [DataMember]
        public string DHCPStr { get; set; }
        [DataMember]
        public bool DHCPActive { get; set; }
        [DataMember]
        public string DHCPIpAddrStr { get; set; }
        [DataMember]
        public string DHCPNetMaskStr { get; set; }
        [DataMember]
        public string DHCPGatewayStr { get; set; }
        [DataMember]
        public string ModbusTcpKeepAlive { get; set; }
        [DataMember]
        public string ModbusRTUBaudrate { get; set; }
        [DataMember]
        public string ModbusRTUParity { get; set; }
        [DataMember]
        public Dictionary<int, string> ModbusTCPPortEnable { get; set; }
        [DataMember]
        public Dictionary<int, string> ModbusTCPPortNumber { get; set; }
    }

    [DataContract]
    public class RioWatchdogInfo
    {
        /// <summary>
        /// TcpMode and TcpResetMode are not assigned, so they are null on a new instance, while the
        /// other five strings start empty.
        /// </summary>
        public RioWatchdogInfo()
        {
            ResetMode = string.Empty;
            Delay01 = string.Empty;
            Duration01 = string.Empty;
            Duration02 = string.Empty;
            TcpDuration = string.Empty;
        }

        [DataMember]
        public string ResetMode { get; set; }
        [DataMember]
        public string Delay01 { get; set; }
        [DataMember]
        public string Duration01 { get; set; }
        [DataMember]
        public string Duration02 { get; set; }
        [DataMember]
        public string TcpMode { get; set; }
        [DataMember]
        public string TcpDuration { get; set; }
        [DataMember]
        public string TcpResetMode { get; set; }
    }


    [DataContract]
    public class RioVfdPIDInfo
    {
        public RioVfdPIDInfo()
        {
            Mode = string.Empty;
            DeviceID = string.Empty;
            SpeedFactor = string.Empty;
            StartingSpeed = string.Empty;
            ReverseSpeed = string.Empty;
            StartupDelay = string.Empty;
            ProcessVariableAddress = string.Empty;
            Setpoint = string.Empty;
            PCoefficient = string.Empty;
            ICoefficient = string.Empty;
            DCoefficient = string.Empty;
            OutputFrequencyFactor = string.Empty;
            ReverseRampDuration = string.Empty;
            ForwardSpeed = string.Empty;
            HighSpeedLimit = string.Empty;
            LowSpeedLimit = string.Empty;
            ModbusErrorMode = string.Empty;
            ModbusErrorThreshold = string.Empty;
        }

        [DataMember]
        public string Mode { get; set; }
        [DataMember]
        public string DeviceID { get; set; }


        [DataMember]
        public string SpeedFactor { get; set; }
        [DataMember]
        public string StartingSpeed { get; set; }
        [DataMember]
        public string ReverseSpeed { get; set; }
        [DataMember]
        public string StartupDelay { get; set; }
        [DataMember]
        public string ProcessVariableAddress { get; set; }
        [DataMember]
        public string Setpoint { get; set; }
        [DataMember]
        public string PCoefficient { get; set; }
        [DataMember]
        public string ICoefficient { get; set; }
        [DataMember]
        public string DCoefficient { get; set; }
        [DataMember]
        public string OutputFrequencyFactor { get; set; }
        [DataMember]
        public string ReverseRampDuration { get; set; }
        [DataMember]
        public string ForwardSpeed { get; set; }
        [DataMember]
        public string HighSpeedLimit { get; set; }
        [DataMember]
        public string LowSpeedLimit { get; set; }
        [DataMember]
        public string ModbusErrorMode { get; set; }
        [DataMember]
        public string ModbusErrorThreshold { get; set; }
    }
}
