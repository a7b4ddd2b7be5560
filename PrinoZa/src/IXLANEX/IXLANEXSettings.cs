/*
 * Groups four configuration sections into one object marked for data contract serialization, where
 * only members tagged DataMember are written and read.
 */
using System.Runtime.Serialization;

namespace PrinoZa.IXLANEX
{
    [DataContract]
    public class IXLANEXSettings
    {
        /// <summary>
        /// Creating each section here means a new instance never starts with null sections, so
        /// LTEConfiguration is usable straight after construction.
        /// </summary>
        public IXLANEXSettings()
        {
            //Instantiate any contained classes that
            //dont get populated on a clean load       
            MQTTBrokerConfiguration = new MQTTBrokerInfo();
            LTEConfiguration = new LTESettings();
            AzureConfiguration = new AzureSettings();
            LoRaConfiguration = new LORASettings();
        }

        [DataMember]
        public MQTTBrokerInfo MQTTBrokerConfiguration { get; set; }

        [DataMember]
        public LTESettings LTEConfiguration { get; set; }

        [DataMember]
        public AzureSettings AzureConfiguration { get; set; }

        [DataMember]
        public LORASettings LoRaConfiguration { get; set; }

    }
}
