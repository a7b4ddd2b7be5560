/*
 * Device record as deserialized from the devices endpoints; DeviceModel turns it into a view
 * model, splitting SlaveIdentifiers and mapping each Slave.
 */
using System.Collections.Generic;

namespace PrinoZa.RalvoRaApi.DataContract
{
    public class Device
    {
        public int ID { get; set; }
        public string IMEI { get; set; }
        public string ClientReference { get; set; }
        public string Name { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public bool? Imperial { get; set; }
        public int? DeviceTypeID { get; set; }
        public int? Category1ID { get; set; }
        public int? Category2ID { get; set; }
        public int? Category3ID { get; set; }
        public int? Category4ID { get; set; }
        public int? Category5ID { get; set; }
        /// <summary>
        /// Comma-separated list; DeviceModel splits it on ',' without trimming the entries.
        /// </summary>
        public string SlaveIdentifiers { get; set; }

        public List<Slave> Slaves { get; set; }
    }
}
