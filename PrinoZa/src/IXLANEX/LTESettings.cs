/*
 * Data-contract holder for one access point name string, which the constructor starts as empty.
 */
using System.Runtime.Serialization;

namespace PrinoZa.IXLANEX
{
    [DataContract]
    public class LTESettings
    {
        public LTESettings()
        {
            this.AccessPointName = string.Empty;
        }

        [DataMember]
        public string AccessPointName { get; set; }
    }
}
