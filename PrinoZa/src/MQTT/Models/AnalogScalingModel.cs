/*
 * Internal model classes with the same property names and nesting as the DataContract pump, tank
 * and device types, so JSON of that shape binds to either set. The differences are that these
 * types are not public and that AnalogScalingModel holds its two scale values as int rather than
 * double.
 */
using System.Collections.Generic;

namespace PrinoZa.MQTT.Models
{
    class AnalogScalingModel
    {
        /// <summary>
        /// int here, while AnalogScaling uses double for the same two names.
        /// </summary>
        public int value819 { get; set; }
        public int value4096 { get; set; }
    }

    class DeviceModel
    {
        public int analogInput { get; set; }
        public AnalogScalingModel scale { get; set; }
        public int serialNumber { get; set; }
        public string type { get; set; }
    }

    class PumpModel
    {
        public int serialNumber { get; set; }
        public string name { get; set; }
        public string controlGroup { get; set; }
        public string organization { get; set; }
        public string location { get; set; }
        public string comment { get; set; }
    }

    class TankModel
    {
        public int id { get; set; }
        public string name { get; set; }
        public string controlGroup { get; set; }
        public string organization { get; set; }
        public string location { get; set; }
        public string comment { get; set; }
        public List<DeviceModel> devices { get; set; }

        public List<int> pumpList { get; set; }

    }
}
