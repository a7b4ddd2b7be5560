/*
 * Plain data shapes that Newtonsoft.Json fills from the pumps and tanks REST responses read by
 * PumpService and TankService. A Tank carries its analogue input devices and an integer pumpList,
 * and each device carries a two-point AnalogScaling.
 */
using System.Collections.Generic;

namespace PrinoZa.MQTT.DataContract
{
    public class AnalogScaling
    {
        /// <summary>
        /// Both scale points are double here, whereas AnalogScalingModel declares the same two
        /// names as int.
        /// </summary>
        public double value819 { get; set; }
        public double value4096 { get; set; }
    }

    public class AnalogueInputDevice
    {
        public int analogInput { get; set; }
        /// <summary>
        /// Left null when the JSON object has no scale key, because Newtonsoft only sets properties
        /// that are present.
        /// </summary>
        public AnalogScaling scale { get; set; }
        public int serialNumber { get; set; }
        public string type { get; set; }
    }

    public class Pump
    {
        public int serialNumber { get; set; }
        public string name { get; set; }
        public string controlGroup { get; set; }
        public string organization { get; set; }
        public string location { get; set; }
        public string comment { get; set; }
    }
    public class Tank
    {
        public int id { get; set; }
        public string name { get; set; }

        public string controlGroup { get; set; }
        public string organization { get; set; }
        public string location { get; set; }
        public string comment { get; set; }
        public List<AnalogueInputDevice> devices { get; set; }

        public List<int> pumpList { get; set; }
    }
}
