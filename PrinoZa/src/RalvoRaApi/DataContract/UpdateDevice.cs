/*
 * Payload that DeviceService serializes for both Create (POST devices) and Update (PUT devices),
 * carrying the device fields plus an Archived flag.
 */
namespace PrinoZa.RalvoRaApi.DataContract
{
    public class UpdateDevice
    {
        public int DeviceID { get; set; }
        public string IMEI { get; set; }
        public string ClientReference { get; set; }
        public string Name { get; set; }
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
        public bool? Imperial { get; set; }
        /// <summary>
        /// Non-nullable, so it is serialized as false unless set.
        /// </summary>
        public bool Archived { get; set; }
        public int? DeviceTypeID { get; set; }
        public int? Category1ID { get; set; }
        public int? Category2ID { get; set; }
        public int? Category3ID { get; set; }
        public int? Category4ID { get; set; }
        public int? Category5ID { get; set; }
    }
}
