/*
 * Holds the Azure connection settings as a flat set of strings that a data-contract serializer can
 * write and read. Besides azure and azureMode, it has a Dps group and a direct group, each split
 * into Sas and X509 variants, plus seven telemetry slots, each paired with a period. The
 * constructor gives every property an empty string, so a freshly built instance carries no nulls.
 * No property checks or converts its value, so modes and periods stay as plain text.
 */
using System.Runtime.Serialization;

namespace PrinoZa.IXLANEX
{
    /// <summary>
    /// Under DataContract only members marked DataMember are serialized. None of them sets Name, so
    /// the wire names are the property names exactly as cased, and renaming a property changes the
    /// serialized form.
    /// </summary>
    [DataContract]
    public class AzureSettings
    {
        /// <summary>
        /// Setting all 32 properties to empty strings means a new, unfilled instance serializes as
        /// empty values rather than nulls. DataContractSerializer does not run this constructor
        /// when it deserializes, so with that serializer any member missing from the input comes
        /// back null.
        /// </summary>
        public AzureSettings()
        {
            azure = string.Empty;
            azureDpsSasGlobalDeviceEndpoint = string.Empty;
            azureDpsSasIdScope = string.Empty;
            azureDpsSasRegistrationId = string.Empty;
            azureDpsSasSymmetricKey = string.Empty;
            azureDpsX509Certificate = string.Empty;
            azureDpsX509CommonName = string.Empty;
            azureDpsX509GlobalDeviceEndpoint = string.Empty;
            azureDpsX509IdScope = string.Empty;
            azureDpsX509PrivateKey = string.Empty;
            azureMode = string.Empty;
            azureSasDeviceId = string.Empty;
            azureSasHostname = string.Empty;
            azureSasSymmetricKey = string.Empty;
            azureTelemetry1 = string.Empty;
            azureTelemetry1Period = string.Empty;
            azureTelemetry2 = string.Empty;
            azureTelemetry2Period = string.Empty;
            azureTelemetry3 = string.Empty;
            azureTelemetry3Period = string.Empty;
            azureTelemetry4 = string.Empty;
            azureTelemetry4Period = string.Empty;
            azureTelemetry5 = string.Empty;
            azureTelemetry5Period = string.Empty;
            azureTelemetry6 = string.Empty;
            azureTelemetry6Period = string.Empty;
            azureTelemetry7 = string.Empty;
            azureTelemetry7Period = string.Empty;
            azureX509Certificate = string.Empty;
            azureX509DeviceId = string.Empty;
            azureX509Hostname = string.Empty;
            azureX509PrivateKey = string.Empty;
        }

        [DataMember]
        public string azure { get; set; }
        [DataMember]
        public string azureDpsSasGlobalDeviceEndpoint { get; set; }
        [DataMember]
        public string azureDpsSasIdScope { get; set; }
        [DataMember]
        public string azureDpsSasRegistrationId { get; set; }
        [DataMember]
        public string azureDpsSasSymmetricKey { get; set; }
        [DataMember]
        public string azureDpsX509Certificate { get; set; }
        [DataMember]
        public string azureDpsX509CommonName { get; set; }
        [DataMember]
        public string azureDpsX509GlobalDeviceEndpoint { get; set; }
        [DataMember]
        public string azureDpsX509IdScope { get; set; }
        [DataMember]
        public string azureDpsX509PrivateKey { get; set; }
        [DataMember]
        public string azureMode { get; set; }
        [DataMember]
        public string azureSasDeviceId { get; set; }
        [DataMember]
        public string azureSasHostname { get; set; }
        [DataMember]
        public string azureSasSymmetricKey { get; set; }
        /// <summary>
        /// The seven telemetry slots are fixed properties, not a list, so adding an eighth takes a
        /// new DataMember pair plus two constructor lines to keep the empty default. Each period is
        /// stored as text, and nothing here checks that it is numeric.
        /// </summary>
        [DataMember]
        public string azureTelemetry1 { get; set; }
        [DataMember]
        public string azureTelemetry1Period { get; set; }
        [DataMember]
        public string azureTelemetry2 { get; set; }
        [DataMember]
        public string azureTelemetry2Period { get; set; }
        [DataMember]
        public string azureTelemetry3 { get; set; }
        [DataMember]
        public string azureTelemetry3Period { get; set; }
        [DataMember]
        public string azureTelemetry4 { get; set; }
        [DataMember]
        public string azureTelemetry4Period { get; set; }
        [DataMember]
        public string azureTelemetry5 { get; set; }
        [DataMember]
        public string azureTelemetry5Period { get; set; }
        [DataMember]
        public string azureTelemetry6 { get; set; }
        [DataMember]
        public string azureTelemetry6Period { get; set; }
        [DataMember]
        public string azureTelemetry7 { get; set; }
        [DataMember]
        public string azureTelemetry7Period { get; set; }
        /// <summary>
        /// The X509 direct group mirrors the Sas group's DeviceId and Hostname, but it carries
        /// certificate and private key text in place of a symmetric key.
        /// </summary>
        [DataMember]
        public string azureX509Certificate { get; set; }
        [DataMember]
        public string azureX509DeviceId { get; set; }
        [DataMember]
        public string azureX509Hostname { get; set; }
        [DataMember]
        public string azureX509PrivateKey { get; set; }
    }
}
