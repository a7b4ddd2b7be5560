/*
 * Holds MQTT broker and client settings as data-contract strings. They fall into three parallel
 * groups: an unsuffixed set, a 1Way set and a 2Way set, each with a broker address, port and
 * client username and password. There are also a mode, a topic prefix and seven telemetry slots,
 * each paired with a period. The 1Way and 2Way groups add a broker certificate, and only 2Way adds
 * a client certificate and key. The constructor sets all 33 properties to empty strings.
 */
using System.Runtime.Serialization;

namespace PrinoZa.IXLANEX
{
    /// <summary>
    /// Wire names are the property names verbatim because no DataMember sets Name. Renaming a
    /// property, even changing its case, changes the serialized form.
    /// </summary>
    [DataContract]
    public class MQTTBrokerInfo
    {
        /// <summary>
        /// Empty-string defaults keep a new instance free of nulls. A deserializer that skips
        /// constructors, as DataContractSerializer does, leaves any member absent from the input as
        /// null instead.
        /// </summary>
        public MQTTBrokerInfo()
        {
            mqtt = string.Empty;
            mqttBrokerAddress = string.Empty;
            mqttBrokerAddress1Way = string.Empty;
            mqttBrokerAddress2Way = string.Empty;
            mqttBrokerCertificate1Way = string.Empty;
            mqttBrokerCertificate2Way = string.Empty;
            mqttBrokerPort = string.Empty;
            mqttBrokerPort1Way = string.Empty;
            mqttBrokerPort2Way = string.Empty;
            mqttClientCertificate2Way = string.Empty;
            mqttClientKey2Way = string.Empty;
            mqttClientPassword = string.Empty;
            mqttClientPassword1Way = string.Empty;
            mqttClientPassword2Way = string.Empty;
            mqttClientUsername = string.Empty;
            mqttClientUsername1Way = string.Empty;
            mqttClientUsername2Way = string.Empty;
            mqttMode = string.Empty;
            mqttTelemetry1 = string.Empty;
            mqttTelemetry1Period = string.Empty;
            mqttTelemetry2 = string.Empty;
            mqttTelemetry2Period = string.Empty;
            mqttTelemetry3 = string.Empty;
            mqttTelemetry3Period = string.Empty;
            mqttTelemetry4 = string.Empty;
            mqttTelemetry4Period = string.Empty;
            mqttTelemetry5 = string.Empty;
            mqttTelemetry5Period = string.Empty;
            mqttTelemetry6 = string.Empty;
            mqttTelemetry6Period = string.Empty;
            mqttTelemetry7 = string.Empty;
            mqttTelemetry7Period = string.Empty;
            mqttTopicPrefix = string.Empty;
        }

        [DataMember]
        public string mqtt { get; set; }
        [DataMember]
        public string mqttBrokerAddress { get; set; }
        [DataMember]
        public string mqttBrokerAddress1Way { get; set; }
        [DataMember]
        public string mqttBrokerAddress2Way { get; set; }
        [DataMember]
        public string mqttBrokerCertificate1Way { get; set; }
        [DataMember]
        public string mqttBrokerCertificate2Way { get; set; }
        /// <summary>
        /// The port is a string, so 8883 and an invalid value such as abc are stored alike; nothing
        /// here converts or checks it.
        /// </summary>
        [DataMember]
        public string mqttBrokerPort { get; set; }
        [DataMember]
        public string mqttBrokerPort1Way { get; set; }
        [DataMember]
        public string mqttBrokerPort2Way { get; set; }
        /// <summary>
        /// Client certificate and key exist only for the 2Way group. The 1Way and unsuffixed groups
        /// hold a username and password alone.
        /// </summary>
        [DataMember]
        public string mqttClientCertificate2Way { get; set; }
        [DataMember]
        public string mqttClientKey2Way { get; set; }
        [DataMember]
        public string mqttClientPassword { get; set; }
        [DataMember]
        public string mqttClientPassword1Way { get; set; }
        [DataMember]
        public string mqttClientPassword2Way { get; set; }
        [DataMember]
        public string mqttClientUsername { get; set; }
        [DataMember]
        public string mqttClientUsername1Way { get; set; }
        [DataMember]
        public string mqttClientUsername2Way { get; set; }
        [DataMember]
        public string mqttMode { get; set; }
        [DataMember]
        public string mqttTelemetry1 { get; set; }
        [DataMember]
        public string mqttTelemetry1Period { get; set; }
        [DataMember]
        public string mqttTelemetry2 { get; set; }
        [DataMember]
        public string mqttTelemetry2Period { get; set; }
        [DataMember]
        public string mqttTelemetry3 { get; set; }
        [DataMember]
        public string mqttTelemetry3Period { get; set; }
        [DataMember]
        public string mqttTelemetry4 { get; set; }
        [DataMember]
        public string mqttTelemetry4Period { get; set; }
        [DataMember]
        public string mqttTelemetry5 { get; set; }
        [DataMember]
        public string mqttTelemetry5Period { get; set; }
        [DataMember]
        public string mqttTelemetry6 { get; set; }
        [DataMember]
        public string mqttTelemetry6Period { get; set; }
        [DataMember]
        public string mqttTelemetry7 { get; set; }
        [DataMember]
        public string mqttTelemetry7Period { get; set; }
        /// <summary>
        /// Like every member, the topic prefix defaults to an empty string rather than null.
        /// </summary>
        [DataMember]
        public string mqttTopicPrefix { get; set; }
    }
}
