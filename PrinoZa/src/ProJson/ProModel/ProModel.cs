/*
 * Newtonsoft.Json binding classes for the configuration document that DecodeJson reads.
 * JsonProperty attributes map its snake_case and camelCase keys onto PascalCase properties. Root
 * mirrors the whole document: deragger settings, devices, master values, pumps, tanks, telemetry,
 * users and watchdog. DecodeJson binds only the Device, Pump and Tank lists, and it reads deragger
 * settings as per-pump dictionaries rather than through DeraggerSettings. Nested classes such as
 * Levels, Container and DutyChangeover bind sub-objects of a device or tank.
 */
using Newtonsoft.Json;
using System.Collections.Generic;


namespace PrinoZa.ProJson.ProModel
{

    public class ProModel
    {
    }


    /// <summary>
    /// Binds exactly four fixed keys, pump_id_1 to pump_id_4. Any further pump_id_N key is ignored
    /// when binding into this class, whereas DecodeJson builds the key from each pump's Id and has
    /// no such limit.
    /// </summary>
    public class DeraggerSettings
    {
        [JsonProperty("pump_id_1")]
        public Dictionary<string, double> PumpId1 { get; set; }

        [JsonProperty("pump_id_2")]
        public Dictionary<string, double> PumpId2 { get; set; }

        [JsonProperty("pump_id_3")]
        public Dictionary<string, double> PumpId3 { get; set; }

        [JsonProperty("pump_id_4")]
        public Dictionary<string, double> PumpId4 { get; set; }
    }

    /// <summary>
    /// Keys absent from a device object leave the numeric fields at 0, the booleans false and
    /// Levels null, because Newtonsoft only sets properties it finds.
    /// </summary>
    public class Device
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("is_pump")]
        public bool IsPump { get; set; }

        [JsonProperty("levels")]
        public Levels Levels { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// PumpId and TankId are plain integers; nothing here checks them against the pump and tank
        /// lists.
        /// </summary>
        [JsonProperty("pump_id")]
        public int PumpId { get; set; }

        /// <summary>
        /// A single int here, unlike the two-point scale object in the MQTT contract.
        /// </summary>
        [JsonProperty("scale")]
        public int Scale { get; set; }

        [JsonProperty("serial")]
        public int Serial { get; set; }

        [JsonProperty("tank_id")]
        public int TankId { get; set; }

        [JsonProperty("type_id")]
        public int TypeId { get; set; }

        [JsonProperty("value_from")]
        public double ValueFrom { get; set; }

        [JsonProperty("value_to")]
        public double ValueTo { get; set; }
    }

    /// <summary>
    /// Four thresholds, each paired with an integer action code. Nothing in this class checks that
    /// low_low, low, high and high_high are in ascending order.
    /// </summary>
    public class Levels
    {
        [JsonProperty("debounce")]
        public int Debounce { get; set; }

        [JsonProperty("high")]
        public double High { get; set; }

        [JsonProperty("high_action")]
        public int HighAction { get; set; }

        [JsonProperty("high_high")]
        public double HighHigh { get; set; }

        [JsonProperty("high_high_action")]
        public int HighHighAction { get; set; }

        [JsonProperty("ignore")]
        public bool Ignore { get; set; }

        [JsonProperty("low")]
        public double Low { get; set; }

        [JsonProperty("low_action")]
        public int LowAction { get; set; }

        [JsonProperty("low_low")]
        public double LowLow { get; set; }

        [JsonProperty("low_low_action")]
        public int LowLowAction { get; set; }

        [JsonProperty("use_debounce")]
        public bool UseDebounce { get; set; }
    }

    /// <summary>
    /// Holds the last_device_id, last_pump_id and last_tank_id values; only Root binds this class.
    /// </summary>
    public class Master
    {
        [JsonProperty("last_device_id")]
        public int LastDeviceId { get; set; }

        [JsonProperty("last_pump_id")]
        public int LastPumpId { get; set; }

        [JsonProperty("last_tank_id")]
        public int LastTankId { get; set; }
    }

    public class Pump
    {
        /// <summary>
        /// DecodeJson uses Id both to look up pump_id_&lt;Id&gt; in deragger_settings and as the
        /// PumpPropertyCollection key. Each Id must therefore be unique and have a matching
        /// settings entry.
        /// </summary>
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("interface")]
        public int Interface { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// The serial address is an int, while the TCP address is kept as free text.
        /// </summary>
        [JsonProperty("serial_address")]
        public int SerialAddress { get; set; }

        [JsonProperty("tank_id")]
        public int TankId { get; set; }

        [JsonProperty("tcp_address")]
        public string TcpAddress { get; set; }

        [JsonProperty("working_mode_id")]
        public int WorkingModeId { get; set; }
    }

    public class Tank
    {

        [JsonProperty("duty_changeover")]
        public DutyChangeover DutyChangeover { get; set; }


        [JsonProperty("id")]
        public int Id { get; set; }


        /// <summary>
        /// An array of Level ranges, unlike Device.Levels, which is a single Levels object of
        /// thresholds.
        /// </summary>
        [JsonProperty("levels")]
        public Level[] Levels { get; set; }


        [JsonProperty("low_flow")]
        public LowFlow LowFlow { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("selective_setpoints")]
        public SelectiveSetpoints SelectiveSetpoints { get; set; }

        [JsonProperty("container")]
        public Container Container { get; set; }

        [JsonProperty("periodic_flush")]
        public PeriodicFlush PeriodicFlush { get; set; }

        [JsonProperty("anti_cling")]
        public AntiCling AntiCling { get; set; }

    }
    public class Container
    {
        [JsonProperty("depth")]
        public double Depth { get; set; }

        [JsonProperty("diameter")]
        public double Diameter { get; set; }

        [JsonProperty("height")]
        public double Height { get; set; }

        [JsonProperty("width")]
        public double Width { get; set; }

        [JsonProperty("enabled")]
        public bool Enabled { get; set; }

        [JsonProperty("shape")]
        public int Shape { get; set; }

        [JsonProperty("unit")]
        public int Unit { get; set; }
    }
    public class PeriodicFlush
    {
        [JsonProperty("enabled")]
        public bool Enabled { get; set; }


        [JsonProperty("period")]
        public int Period { get; set; }


        /// <summary>
        /// The JSON key runontime is all lower case, and only the attribute maps it onto RunOnTime.
        /// </summary>
        [JsonProperty("runontime")]
        public int RunOnTime { get; set; }
    }

    public class AntiCling
    {
        [JsonProperty("enabled")]
        public bool Enabled { get; set; }

        /// <summary>
        /// The JSON key span is bound to a property named Period, so code reading Period gets the
        /// span value.
        /// </summary>
        [JsonProperty("span")]
        public int Period { get; set; }

        [JsonProperty("steps")]
        public int Steps { get; set; }

        [JsonProperty("time")]
        public int Time { get; set; }
    }

    public class DutyChangeover
    {
        [JsonProperty("diff")]
        public int Diff { get; set; }


        [JsonProperty("failoverDebounce")]
        public int FailoverDebounce { get; set; }


        [JsonProperty("force")]
        public int Force { get; set; }

        [JsonProperty("mode")]
        public int Mode { get; set; }


        [JsonProperty("probes")]
        public int Probes { get; set; }


        [JsonProperty("work")]
        public int Work { get; set; }
    }

    /// <summary>
    /// One range given by level_from and level_to; the class does not require LevelFrom to be below
    /// LevelTo.
    /// </summary>
    public class Level
    {
        [JsonProperty("level_from")]
        public double LevelFrom { get; set; }

        [JsonProperty("level_to")]
        public double LevelTo { get; set; }
    }

    public class LowFlow
    {
        [JsonProperty("minimalAvailablePumpsCount")]
        public int MinimalAvailablePumpsCount { get; set; }
    }

    public class SelectiveSetpoints
    {
        [JsonProperty("enabled")]
        public bool Enabled { get; set; }
    }

    /// <summary>
    /// The input and output mappings share the BroadcasterPutsMapping element type, and each is an
    /// array that stays null when its key is absent.
    /// </summary>
    public class Telemetry
    {
        [JsonProperty("broadcaster_inputs_enabled")]
        public bool BroadcasterInputsEnabled { get; set; }

        [JsonProperty("broadcaster_inputs_mapping")]
        public BroadcasterPutsMapping[] BroadcasterInputsMapping { get; set; }

        [JsonProperty("broadcaster_outputs_enabled")]
        public bool BroadcasterOutputsEnabled { get; set; }

        [JsonProperty("broadcaster_outputs_mapping")]
        public BroadcasterPutsMapping[] BroadcasterOutputsMapping { get; set; }

        [JsonProperty("server_connection_type")]
        public int ServerConnectionType { get; set; }

        [JsonProperty("server_device_address")]
        public int ServerDeviceAddress { get; set; }

        [JsonProperty("server_enabled")]
        public bool ServerEnabled { get; set; }

        [JsonProperty("server_listen_port")]
        public int ServerListenPort { get; set; }

        [JsonProperty("server_serial_baudrate")]
        public int ServerSerialBaudrate { get; set; }

        [JsonProperty("server_serial_data_bits")]
        public int ServerSerialDataBits { get; set; }

        [JsonProperty("server_serial_device")]
        public string ServerSerialDevice { get; set; }

        [JsonProperty("server_serial_parity")]
        public int ServerSerialParity { get; set; }
    }

    /// <summary>
    /// Pairs an integer key with an invert flag for one broadcaster input or output.
    /// </summary>
    public class BroadcasterPutsMapping
    {
        [JsonProperty("invert")]
        public bool Invert { get; set; }

        [JsonProperty("key")]
        public int Key { get; set; }
    }

    public class User
    {
        [JsonProperty("groups")]
        public int[] Groups { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        /// <summary>
        /// Kept as a string, so a quoted PIN retains leading zeros and any non-digit characters
        /// exactly as written.
        /// </summary>
        [JsonProperty("pin")]
        public string Pin { get; set; }
    }

    public class Watchdog
    {
        [JsonProperty("enabled")]
        public bool Enabled { get; set; }

        [JsonProperty("write_address")]
        public int WriteAddress { get; set; }
    }

    /// <summary>
    /// No JsonProperty attributes are used here. The snake_case property names themselves match
    /// keys such as tanks, pumps, devices and deragger_settings, which DecodeJson also reads.
    /// </summary>
    public class Root
    {
        public DeraggerSettings deragger_settings { get; set; }
        public List<Device> devices { get; set; }
        public Master master { get; set; }
        public List<Pump> pumps { get; set; }
        public List<Tank> tanks { get; set; }
        public Telemetry telemetry { get; set; }
        public List<User> users { get; set; }
        public Watchdog watchdog { get; set; }
    }
}
