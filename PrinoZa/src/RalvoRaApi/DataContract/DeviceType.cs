/*
 * Device type entry returned by GetDeviceTypes, which sorts them by Name.
 */
namespace PrinoZa.RalvoRaApi.DataContract
{
    public class DeviceType
    {
        public int DeviceTypeID { get; set; }
        public string Name { get; set; }
    }
}
