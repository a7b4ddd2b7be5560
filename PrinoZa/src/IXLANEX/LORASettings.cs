/*
 * Data-contract holder for the two strings loRa and loRaTelemetryPeriod, which the constructor
 * starts as empty.
 */
using System.Runtime.Serialization;

namespace PrinoZa.IXLANEX
{
    [DataContract]
    public class LORASettings
    {
        public LORASettings()
        {
            this.loRa = string.Empty;
            this.loRaTelemetryPeriod = string.Empty;
        }

        [DataMember]
        public string loRa { get; set; }
        [DataMember]
        public string loRaTelemetryPeriod { get; set; }
    }
}
