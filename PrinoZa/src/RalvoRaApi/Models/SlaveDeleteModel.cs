/*
 * Minimal body for SlaveService.Delete, naming the slave by DeviceID and SlaveID.
 */
using PrinoZa.RalvoRaApi.DataContract;

namespace PrinoZa.RalvoRaApi.Models
{
    public class SlaveDeleteModel
    {
        public int DeviceID { get; set; }
        public string SlaveID { get; set; }

        public SlaveDeleteModel()
        {
        }

        /// <summary>
        /// Copies only the two key fields from the Slave.
        /// </summary>
        public SlaveDeleteModel(Slave slave)
        {
            DeviceID = slave.DeviceID;
            SlaveID = slave.SlaveID;
        }
    }
}
