/*
 * Criteria posted as JSON to the devices/filter endpoint by DeviceService.
 */
namespace PrinoZa.RalvoRaApi.DataContract
{
    public class DeviceFilter
    {
        public string IMEI { get; set; }
        public int? DeviceTypeID { get; set; }
    }
}
