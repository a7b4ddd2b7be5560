/*
 * Internal view model built from a Device: it copies the scalar fields, expands SlaveIdentifiers
 * into a list and converts each Slave into a SlaveModel.
 */
using System.Collections.Generic;
using System.Linq;
using PrinoZa.RalvoRaApi.DataContract;

namespace PrinoZa.RalvoRaApi.Models
{
    internal class DeviceModel
    {
        public int ID { get; set; }
        public string IMEI { get; set; }
        public string ClientReference { get; set; }
        public string Name { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public bool? Imperial { get; set; }
        public int? DeviceTypeID { get; set; }
        /// <summary>
        /// Neither name field is set by the Device constructor; both stay null unless assigned
        /// elsewhere.
        /// </summary>
        public string DeviceTypeName { get; set; }
        public int? Category1ID { get; set; }
        public string Category1Name { get; set; }
        public List<string> SlaveIdentifiers { get; set; }
        public List<SlaveModel> Slaves { get; set; }

        /// <summary>
        /// Empty lists keep SlaveIdentifiers and Slaves non-null for a blank model.
        /// </summary>
        public DeviceModel()
        {
            SlaveIdentifiers = new List<string>();
            Slaves = new List<SlaveModel>();
        }

        public DeviceModel(Device device)
        {
            ID = device.ID;
            IMEI = device.IMEI;
            ClientReference = device.ClientReference;
            Name = device.Name;
            Latitude = device.Latitude;
            Longitude = device.Longitude;
            // A missing Imperial becomes false, so this constructor never leaves it null.
            Imperial = device.Imperial ?? false;
            DeviceTypeID = device.DeviceTypeID;
            // Only Category1ID is copied; Category2ID to Category5ID are dropped.
            Category1ID = device.Category1ID;
            // Splitting on ',' keeps whitespace and empty parts: "A, B," gives "A", " B" and "".
            SlaveIdentifiers = !string.IsNullOrWhiteSpace(device.SlaveIdentifiers) ? device.SlaveIdentifiers.Split(',').ToList() : new List<string>();
            Slaves = device.Slaves != null ? device.Slaves.Select(s => new SlaveModel(s)).ToList() : new List<SlaveModel>();
        }
    }
}
