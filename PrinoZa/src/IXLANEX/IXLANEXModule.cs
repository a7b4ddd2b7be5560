using System;
using System.IO.Ports;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace PrinoZa.IXLANEX
{

    /// <summary>
    /// Module to work with IXLANEX800 boards
    /// </summary>
    public static class IXLANEXModule
    {
        #region LoRa Command Series

        /// <summary>
        /// Used to work with LoRa Telemetry Period of the board
        /// </summary>
        /// <param name="value">length 0 is for reading else is for writing</param>
        /// <returns>the string to add to serial command</returns>
        public static StringBuilder loRaTelemetryPeriod(string value)
        {
            // A read builds "\n\rconfiguration loRaTelemetryPeriod\r\n". With value "60" it builds
            // "\n\rconfiguration loRaTelemetryPeriod 60\r\n". value must not be null, since its
            // Length is read first.
            StringBuilder sb = new StringBuilder();

            // An empty value always means read, so none of these builders can set a key to an
            // empty string.
            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("loRaTelemetryPeriod");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("loRaTelemetryPeriod").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }

        /// <summary>
        /// Used to work with LoRa Enable Flag of the board
        /// </summary>
        /// <param name="value">length 0 is for reading else is for writing</param>
        /// <returns>the string to add to serial command</returns>
        public static StringBuilder loRaEnable(string value)
        {
            // A read builds "\n\rconfiguration loRa\r\n" and a write with "1" builds
            // "\n\rconfiguration loRa 1\r\n". The bare key is what the LoRaEnable marker matches.
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("loRa");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("loRa").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }
        #endregion

        #region Azure Telemetry Profiles
        /// <summary>
        /// Used to work with azure telemetry profile
        /// </summary>
        /// <param name="profile">profile number 1 | 2 | 3 | 4 | 5 | 6</param>
        /// <param name="value">length 0 is for reading else is for writing</param>
        /// <returns>the string to add to serial command</returns>
        static StringBuilder azureTelemetryEnable(string profile, string value)
        {
            // profile is glued to the key with no separator. Profile "2" with value "1" gives
            // "\n\rconfiguration azureTelemetry2 1\r\n". The text of profile is used as given.
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureTelemetry");
                sb.Append(profile);
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureTelemetry");
                sb.Append(profile).Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }

        /// <summary>
        /// Used to work with azure telemetry profile
        /// </summary>
        /// <param name="profile">profile number 1 | 2 | 3 | 4 | 5 | 6</param>
        /// <param name="value">length 0 is for reading else is for writing</param>
        /// <returns>the string to add to serial command</returns>
        static StringBuilder azureTelemetryPeriod(string profile, string value)
        {
            // Profile "2" with value "300" gives "\n\rconfiguration azureTelemetry2Period
            // 300\r\n". The read form ends right after "Period".
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureTelemetry");
                sb.Append(profile);
                sb.Append("Period");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureTelemetry");
                sb.Append(profile);
                sb.Append("Period").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }
        #endregion

        #region Azure DPS X509
        /// <summary>
        /// Used to work with You can find a copy of this in the azureX509PrivateKey. This is a X509 Certificate with the format cert_common_name://CERT=cert_base64&KEY=key_b64
        /// </summary>
        /// <param name="value">length 0 is for reading else is for writing</param>
        /// <returns>the string to add to serial command</returns>
        public static StringBuilder azureX509Certificate(string value)
        {
            // The read form carries no value and is the only form the caller's parse marker
            // matches. value is appended as given.
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureX509Certificate");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureX509Certificate").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }

        /// <summary>
        /// Used to work with This is the DeviceId to use in your Azure IOT project
        /// </summary>
        /// <param name="value">length 0 is for reading else is for writing</param>
        /// <returns>the string to add to serial command</returns>
        public static StringBuilder azureX509DeviceId(string value)
        {
            // This builds "\n\rconfiguration azureX509DeviceId" plus an optional space and value,
            // then CR/LF.
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureX509DeviceId");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureX509DeviceId").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }

        /// <summary>
        /// Used to work with This is the Host name of your Azure IOT project. It will be used to connect to project dps.azure-devices-provisioning.net on port 8883
        /// </summary>
        /// <param name="value">length 0 is for reading else is for writing</param>
        /// <returns>the string to add to serial command</returns>
        public static StringBuilder azureX509Hostname(string value)
        {
            // The read form is "\n\rconfiguration azureX509Hostname\r\n". A write adds one space
            // and the value.
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureX509Hostname");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureX509Hostname").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }

        /// <summary>
        /// Used to work with this is the base64 encoded ECDSA private key associated with the X509 certificate obtained from the OpenSSL step above. 
        ///  You can see it in file $HOME/ecc/keys/&lt;CERTNAME&gt;/&lt;CERTNAME&gt;-key-private-base64.txt. * IMPORTANT NOTE: If you use the CLI on Windows, 
        ///  the base64 encoded format will be different and must be converted using a utility such as https://base64.guru/converter/encode/file. * 
        ///  In that case upload the file instead of copy/paste into IXLANEX800 as explained later
        /// </summary>
        /// <param name="value">length 0 is for reading else is for writing</param>
        /// <returns>the string to add to serial command</returns>
        public static StringBuilder azureX509PrivateKey(string value)
        {
            // value is appended as given. A space inside it stays in the line, and the read-back
            // check in the caller then cannot match.
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureX509PrivateKey");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureX509PrivateKey").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }
        #endregion

        #region Azure DPS SAS        
        /// <summary>
        /// Used to work with This is the SAS Symmetric Key obtained from the Azure IOT device provisioning service for your enrolled board.
        /// </summary>
        /// <param name="value">length 0 is for reading else is for writing</param>
        /// <returns>the string to add to serial command</returns>
        public static StringBuilder azureSasSymmetricKey(string value)
        {
            // The read form is "\n\rconfiguration azureSasSymmetricKey\r\n". A write adds a space
            // and value before CR/LF.
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureSasSymmetricKey");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureSasSymmetricKey").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }

        /// <summary>
        /// Used to work with This is the Hostname of the Azure IOT project obtained during IXLANEX840 setup
        /// </summary>
        /// <param name="value">length 0 is for reading else is for writing</param>
        /// <returns>the string to add to serial command</returns>
        public static StringBuilder azureSasHostname(string value)
        {
            // This builds the azureSasHostname command and is used by AzureSasHostName.
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureSasHostname");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureSasHostname").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }

        /// <summary>
        /// Used to work with This is the DeviceId to use in your Azure IOT project
        /// </summary>
        /// <param name="value">length 0 is for reading else is for writing</param>
        /// <returns>the string to add to serial command</returns>
        public static StringBuilder azureSasDeviceId(string value)
        {
            // This builds the azureSasDeviceId command. An empty value gives the read form.
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureSasDeviceId");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureSasDeviceId").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }
        #endregion

        #region Azure Setup
        /// <summary>
        /// Used to work with  indicates if the IotHub is running in X509 or SAS Mode
        /// </summary>
        /// <param name="value">length 0 is for reading else is for writing</param>
        /// <returns>the string to add to serial command</returns>
        public static StringBuilder azureMode(string value)
        {
            // The read form is "\n\rconfiguration azureMode\r\n". A write appends a space and
            // value as given.
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureMode");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureMode").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }

        /// <summary>
        /// Used to work with For real devices, it is mandatory to provide the private key that was included in your CSR blob. You need to escape it using its \n value. For security reasons, no changes will be accepted to the cert-private key once provisioned.
        /// </summary>
        /// <param name="value">length 0 is for reading else is for writing</param>
        /// <returns>the string to add to serial command</returns>
        public static StringBuilder azureDpsX509PrivateKey(string value)
        {
            // value is appended as given. Any escaping the board expects must already be present
            // in value.
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureDpsX509PrivateKey");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureDpsX509PrivateKey").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }

        /// <summary>
        /// Used to work with When using X509 Mode, this will the x509 certificate ID Scope from the device registration service ... Please note you can’t update it once the report for the registration gets created.
        /// </summary>
        /// <param name="value">length 0 is for reading else is for writing</param>
        /// <returns>the string to add to serial command</returns>
        public static StringBuilder azureDpsX509IdScope(string value)
        {
            // This builds the azureDpsX509IdScope command. An empty value gives the read form.
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureDpsX509IdScope");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureDpsX509IdScope").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }

        /// <summary>
        /// Used to work with When using “X509 Mode” this will be the global device endpoint where the X509 certificate will be registered for the tenant.
        /// </summary>
        /// <param name="value">length 0 is for reading else is for writing</param>
        /// <returns>the string to add to serial command</returns>
        public static StringBuilder azureDpsX509GlobalDeviceEndpoint(string value)
        {
            // This builds the azureDpsX509GlobalDeviceEndpoint command. An empty value gives the
            // read form.
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureDpsX509GlobalDeviceEndpoint");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureDpsX509GlobalDeviceEndpoint").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }

        /// <summary>
        /// Used to work with When using “X509 Mode” this value will be the Common Name of the certificate
        /// </summary>
        /// <param name="value">length 0 is for reading else is for writing</param>
        /// <returns>the string to add to serial command</returns>
        public static StringBuilder azureDpsX509CommonName(string value)
        {
            // This builds the azureDpsX509CommonName command. An empty value gives the read form.
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureDpsX509CommonName");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureDpsX509CommonName").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }

        /// <summary>
        /// Used to work with the X509 certificate.
        /// </summary>
        /// <param name="value">length 0 is for reading else is for writing</param>
        /// <returns>the string to add to serial command</returns>
        public static StringBuilder azureDpsX509Certificate(string value)
        {
            // This builds the azureDpsX509Certificate command. value is appended as given.
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureDpsX509Certificate");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureDpsX509Certificate").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }

        /// <summary>
        /// Used to work with This is the Symmetric Key of the device with one of its registration
        /// </summary>
        /// <param name="value">length 0 is for reading else is for writing</param>
        /// <returns>the string to add to serial command</returns>
        public static StringBuilder azureDpsSasSymmetricKey(string value)
        {
            // This builds the azureDpsSasSymmetricKey command. An empty value gives the read form.
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureDpsSasSymmetricKey");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureDpsSasSymmetricKey").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }

        /// <summary>
        /// Used to work with the SAS registration ID 
        /// </summary>
        /// <param name="value">length 0 is for reading else is for writing</param>
        /// <returns>the string to add to serial command</returns>
        public static StringBuilder azureDpsSasRegistrationId(string value)
        {
            // This builds the azureDpsSasRegistrationId command. An empty value gives the read
            // form.
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureDpsSasRegistrationId");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureDpsSasRegistrationId").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }

        /// <summary>
        /// Used to work with When using SAS Mode, this will the SAS Scope from the device registration service ... Please note you can’t update it once the report for the registration gets created.
        /// </summary>
        /// <param name="value">length 0 is for reading else is for writing</param>
        /// <returns>the string to add to serial command</returns>
        public static StringBuilder azureDpsSasIdScope(string value)
        {
            // This builds the azureDpsSasIdScope command. An empty value gives the read form.
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureDpsSasIdScope");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureDpsSasIdScope").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }

        /// <summary>
        /// Used to work with When using “SAS Mode” this will be the global device endpoint where the SAS will be register for the tenant. Values supported are global.azure-devices-provisioning.net, global.azure-devices-provisioning.cn or global.azure-devices-provisioning.us
        /// </summary>
        /// <param name="value">length 0 is for reading else is for writing</param>
        /// <returns>the string to add to serial command</returns>
        public static StringBuilder azureDpsSasGlobalDeviceEndpoint(string value)
        {
            // This builds the azureDpsSasGlobalDeviceEndpoint command. An empty value gives the
            // read form.
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureDpsSasGlobalDeviceEndpoint");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azureDpsSasGlobalDeviceEndpoint").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }

        /// <summary>
        /// Used to work with indicates whether IxlanexTelemetry/IotCore connection is activated Take in account that IxlanexTelemetry works exclusive either with SparkPlugIn or IotCore.
        /// </summary>
        /// <param name="value">length 0 is for reading else is for writing</param>
        /// <returns>the string to add to serial command</returns>
        public static StringBuilder azureEnable(string value)
        {
            // The key is the bare "azure". A write with "0" gives "\n\rconfiguration azure 0\r\n".
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azure");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("azure").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }
        #endregion

        #region Mqtt Profiles
        static StringBuilder MqttBrokerAddress(string value)
        {
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("mqttBrokerAddress");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("mqttBrokerAddress").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }

        /// <summary>
        /// This private builder shares its name with the public MqttBrokerPort. The port is sent as
        /// the text given.
        /// </summary>
        static StringBuilder MqttBrokerPort(string value)
        {
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("mqttBrokerPort");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("mqttBrokerPort").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }

        /// <summary>
        /// This private builder shares its name with the public MqttTopicPrefix. value is appended
        /// as given.
        /// </summary>
        static StringBuilder MqttTopicPrefix(string value)
        {
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("mqttTopicPrefix");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("mqttTopicPrefix").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }

        /// <summary>
        /// This is used by the public MqttClientName. The key on the wire is mqttClientUsername.
        /// </summary>
        static StringBuilder MqttClientUsername(string value)
        {
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("mqttClientUsername");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("mqttClientUsername").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }

        /// <summary>
        /// This is the lower-case private builder for mqttClientPassword. value goes on the line as
        /// given.
        /// </summary>
        static StringBuilder mqttClientPassword(string value)
        {
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("mqttClientPassword");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("mqttClientPassword").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }

        /// <summary>
        /// The lower-case name keeps it apart from the public MqttEnable. The key is the bare
        /// "mqtt".
        /// </summary>
        static StringBuilder mqttEnable(string value)
        {
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("mqtt");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("mqtt").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }

        /// <summary>
        /// This private builder shares its name with the public overload; the two-string call
        /// resolves here. Profile "4" with value "1" gives "\n\rconfiguration mqttTelemetry4
        /// 1\r\n".
        /// </summary>
        static StringBuilder MqttTelemetryProfileEnable(string profile, string value)
        {
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("mqttTelemetry");
                sb.Append(profile);
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("mqttTelemetry");
                sb.Append(profile).Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }

        /// <summary>
        /// Profile "4" with value "120" gives "\n\rconfiguration mqttTelemetry4Period 120\r\n". The
        /// two-string call resolves here rather than to the public overload.
        /// </summary>
        static StringBuilder MqttTelemetryProfilePeriod(string profile, string value)
        {
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("mqttTelemetry");
                sb.Append(profile);
                sb.Append("Period");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("mqttTelemetry");
                sb.Append(profile);
                sb.Append("Period").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }
        #endregion

        #region SparkPlug
        /// <summary>
        /// Used to work with indicates whether SparkPlug connection is activated Take in account that IxlanexTelemetry works exclusive either with SparkPlugIn or IotCore.
        /// </summary>
        /// <param name="value">length 0 is for reading else is for writing</param>
        /// <returns>the string to add to serial command</returns>
        public static StringBuilder sparkplugEnable(string value)
        {
            // A read builds "\n\rconfiguration sparkplug\r\n" and a write appends a space and
            // value.
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("sparkplug");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("sparkplug").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }
        #endregion

        #region Generic Setup Profiles
        /// <summary>
        /// This private builder shares its name with the public overload; the one-string call
        /// resolves here. An example write is "\n\rconfiguration accessPointName internet\r\n".
        /// </summary>
        static StringBuilder AccessPointName(string value)
        {
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("accessPointName");
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n\r");
                sb.Append("configuration").Append(" ");
                sb.Append("accessPointName").Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }

            return sb;
        }

        /// <summary>
        /// Used to read or write AccessPointName of board
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="apn">current apn of the board</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool AccessPointName(SerialPort port, out string apn, int retries, string value = "")
        {
            bool result = false;

            // apn is set only when a reply line parses. After a false return it may still hold the
            // value last reported, even one from an earlier attempt.
            apn = string.Empty;

            int index = 0;

            // A null or closed port returns false at once, with no attempt and no wait.
            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            // This runs retries + 1 attempts. A retries of 0 gives one attempt, and a negative
            // count still gives one. A read attempt waits about 450 ms (200 + 250) and a write
            // about 650 ms. For example, a write with retries 2 that never verifies returns after
            // roughly 1950 ms.
            do
            {
                try
                {
                    // Both buffers are emptied so that ReadExisting below sees only bytes produced
                    // after this attempt's command. Without this, a late reply from an earlier
                    // attempt or another setting could be parsed as this one.
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    // A null value throws inside the builder at value.Length. The catch turns this
                    // into a failed attempt, so the method returns false after all retries instead
                    // of throwing.
                    StringBuilder sb = AccessPointName(value);

                    port.Write(sb.ToString());

                    // After a write, a separate read command follows. Success therefore means the
                    // board reports the new value, not merely that the set command went out.
                    if (value.Length > 0)
                    {
                        // This wait lets the reply to the set command arrive before the discard
                        // below. Otherwise it could land in the buffer after the discard and mix
                        // with the read-back.
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        // An empty value makes the builder produce the read form, the only form
                        // the parse marker below matches.
                        sb = AccessPointName("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    // The marker ends in CR/LF, so it matches only the read command and never the
                    // set command, which carries a value. The steps are: take the text after the
                    // first marker, keep its first non-empty line, then split that line on spaces.
                    // Exactly one token must remain. For example, "...configuration
                    // accessPointName\r\ninternet\r\n" gives ["internet"], while a reply line
                    // holding a space gives two tokens and fails. Element 1 assumes non-empty text
                    // before the marker. ReadExisting returns only what arrived within the wait
                    // above, so a partial reply fails here and is retried.
                    string[] split = port.ReadExisting().Split(new string[] { "configuration accessPointName\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        // Spaces and CR/LF were already split away, so Trim can only remove other
                        // whitespace such as tabs.
                        apn = split[0].Trim();

                        if (value.Length > 0)
                        {
                            // This is an exact, case-sensitive comparison with value. The
                            // read-back is trimmed but value is not, so leading or trailing
                            // whitespace in value never verifies.
                            if (apn == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else 
                        {
                            // A read counts only when the name has at least two characters. A
                            // one-character reply is kept in apn but treated as a failed attempt
                            // and retried.
                            if (apn.Length > 1) 
                            {
                                result = true;
                            }
                            else 
                            {
                                result = false;
                            }
                        }

                        // Success leaves the loop at once and skips the 250 ms pause.
                        if (result) { break; }
                    }
                    else
                    {
                        result = false;
                    }
                }
                catch (Exception)
                {
                    // Any failure in the attempt counts as failed and is retried, and no exception
                    // leaves the method. This includes a missing marker or line (index out of
                    // range), a null value, a write timeout, or the port being closed meanwhile.
                    result = false;
                }

                index++;

                // This pause runs after every failed attempt, including the last one, before the
                // method returns.
                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }
        #endregion
        #region Generic Mqtt Profiles
        /// <summary>
        /// Used to work with whether MQTT connection is activated
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="enable">current enabled value, can be 0 or it can be 1</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool MqttEnable(SerialPort port, out string enable, int retries, string value = "")
        {
            // This reads or sets the "mqtt" key. A read passes only when the board reports "0" or
            // "1". A write passes when the read-back equals value as text.
            bool result = false;

            // enable is filled only when a reply line parses, so it may hold a reported value even
            // when the method returns false.
            enable = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    // mqttEnable is the private lower-case builder, not this method. A null value
                    // throws inside it and is caught below as a failed attempt.
                    StringBuilder sb = mqttEnable(value);

                    port.Write(sb.ToString());

                    // Writes are confirmed by a read: send the set command, wait, drop its reply,
                    // then send the read command.
                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = mqttEnable("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    // The marker ends in CR/LF, so "configuration mqtt" matches only the bare key.
                    // It does not match longer keys that start the same way, such as
                    // "configuration mqttBrokerAddress" or "configuration mqttTelemetry1". It also
                    // never matches the set command, because that carries a value before its line
                    // end.
                    string[] split = port.ReadExisting().Split(new string[] { "configuration mqtt\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        enable = split[0].Trim();

                        if (value.Length > 0)
                        {
                            if (enable == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            // The 0/1 check applies only to reads. A written value is checked only
                            // by equality with the read-back.
                            if (enable == "1" || enable == "0")
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }

                        if (result) { break; }
                    }
                    else
                    {
                        result = false;
                    }
                }
                catch (Exception)
                {
                    // Parse failures, index errors and port errors all end up here as a failed
                    // attempt.
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }

        /// <summary>
        /// Used to read or write mqttBrokerAddress of board
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="brokerAddr">current mqttBrokerAddress of the board</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool MqttBrokerAddress(SerialPort port, out string brokerAddr, int retries, string value = "")
        {
            // This reads or sets mqttBrokerAddress. A read accepts any single token the board
            // reports, with no format check on the address.
            bool result = false;

            brokerAddr = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    // The one-string call resolves to the private builder of the same name. A null
                    // value throws there and is caught.
                    StringBuilder sb = MqttBrokerAddress(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = MqttBrokerAddress("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    // The trailing CR/LF in the marker matches only the read command's name line.
                    // The address must come back on one line as a single token without spaces.
                    string[] split = port.ReadExisting().Split(new string[] { "configuration mqttBrokerAddress\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        brokerAddr = split[0].Trim();

                        if (value.Length > 0)
                        {
                            // This is an exact, case-sensitive text comparison. The read-back is
                            // trimmed but value is not.
                            if (brokerAddr == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = true;
                        }

                        break;
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }

        /// <summary>
        /// Used to read or write mqttBrokerPort of board
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="brokerPort">current brokerPort of the board</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool MqttBrokerPort(SerialPort port, out string brokerPort, int retries, string value = "")
        {
            // This reads or sets mqttBrokerPort. The port is handled only as text: a read accepts
            // any single token, numeric or not.
            bool result = false;

            brokerPort = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    // The one-string call resolves to the private builder of the same name. A null
                    // value throws there and is caught below.
                    StringBuilder sb = MqttBrokerPort(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = MqttBrokerPort("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    // The value must be the only token on the first line after the read command's
                    // name line.
                    string[] split = port.ReadExisting().Split(new string[] { "configuration mqttBrokerPort\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        brokerPort = split[0].Trim();

                        if (value.Length > 0)
                        {
                            // The port is compared as text, so "1883" and "01883" are different
                            // values here.
                            if (brokerPort == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }

        /// <summary>
        /// Used to read or write mqttClientUsername of board
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="clientName">current mqttClientUsername of the board</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool MqttClientName(SerialPort port, out string clientName, int retries, string value = "")
        {
            // This reads or sets the board's mqttClientUsername key; the method name differs from
            // the key. A read accepts any single token, so a user name with a space cannot be read
            // or verified.
            bool result = false;

            clientName = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    // The private builder MqttClientUsername supplies the key name. A null value
                    // throws there and is caught.
                    StringBuilder sb = MqttClientUsername(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = MqttClientUsername("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    // The marker carries the key name mqttClientUsername, which is not this
                    // method's name.
                    string[] split = port.ReadExisting().Split(new string[] { "configuration mqttClientUsername\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        clientName = split[0].Trim();

                        if (value.Length > 0)
                        {
                            if (clientName == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }

        /// <summary>
        /// Used to read or write mqttClientPassword of board
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="clientPassword">current mqttClientPassword of the board</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool MqttClientPassword(SerialPort port, out string clientPassword, int retries, string value = "")
        {
            // This reads or sets mqttClientPassword. On success the out value holds the password
            // exactly as the board reports it.
            bool result = false;

            clientPassword = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    // This is the lower-case private builder. A null value throws there and is
                    // caught below.
                    StringBuilder sb = mqttClientPassword(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = mqttClientPassword("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    // The password must come back as a single token. A password containing a space
                    // always fails, on read and on write.
                    string[] split = port.ReadExisting().Split(new string[] { "configuration mqttClientPassword\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        clientPassword = split[0].Trim();

                        if (value.Length > 0)
                        {
                            if (clientPassword == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }

        /// <summary>
        /// Used to read or write mqttTopicPrefix of board
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="topicPrefix">current mqttTopicPrefix of the board</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool MqttTopicPrefix(SerialPort port, out string topicPrefix, int retries, string value = "")
        {
            // This reads or sets mqttTopicPrefix. A read accepts any single token, so a prefix
            // with spaces cannot pass.
            bool result = false;

            topicPrefix = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    // The one-string call resolves to the private builder of the same name.
                    StringBuilder sb = MqttTopicPrefix(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = MqttTopicPrefix("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    // Only the first line after the read command's name line is used, and it must
                    // hold one token.
                    string[] split = port.ReadExisting().Split(new string[] { "configuration mqttTopicPrefix\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        topicPrefix = split[0].Trim();

                        if (value.Length > 0)
                        {
                            if (topicPrefix == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }
        #endregion

        #region Generic MqttTelemetry Profiles
        /// <summary>
        /// Used to work with profile enabled
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="enabled">current enable value of the board</param>
        /// <param name="profile">profile is 1 | 2 | 3 | 4 | 5 | 6</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool MqttTelemetryProfileEnable(SerialPort port, out string enabled, string profile, int retries, string value = "")
        {
            // profile is glued to the "mqttTelemetry" key exactly as given, and nothing here
            // checks the 1 to 6 range. Parsing differs from the other settings: it takes digit
            // runs rather than one line.
            bool result = false;

            enabled = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    // Overload resolution picks the two-string private builder.
                    StringBuilder sb = MqttTelemetryProfileEnable(profile, value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = MqttTelemetryProfileEnable(profile, "");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    // The marker has no trailing CR/LF, so it matches the enable and the period
                    // command of every profile. The buffers were emptied before the read command,
                    // so only that command's reply is present here. Element 1 of this split is
                    // used, which needs non-empty text ahead of the first marker. When the marker
                    // opens the reply, element 1 is either absent or lies after a second marker,
                    // and the attempt fails in the catch.
                    string[] split = Regex.Split(port.ReadExisting().Split(new string[] { "configuration mqttTelemetry" }, StringSplitOptions.RemoveEmptyEntries)[1], @"\D+");

                    // The text after the marker is cut into runs of digits. For example
                    // "3\r\n1\r\n" becomes "3", "1" and "", so run 0 is the profile number glued
                    // to the key and run 1 is the flag. This relies on profile being digits only;
                    // a profile with other characters shifts the runs. The flag run must be
                    // exactly one digit, so "10" fails. A missing run 1 throws and is caught.
                    if (split[1].Length == 1)
                    {
                        enabled = split[1].Trim();

                        if (value.Length > 0)
                        {
                            // On a write the check is only text equality with value, so the 0/1
                            // rule is not applied. Any non-digit in value, such as "+1", is lost
                            // in the digit split, so that value can never match.
                            if (enabled == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            // On a read only "0" or "1" passes. Another single digit such as "2"
                            // is still kept in enabled, but the attempt fails and is retried.
                            if (enabled == "0" || enabled == "1")
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }

        /// <summary>
        /// Used to work with profile period
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="period">current period value of the board</param>
        /// <param name="profile">profile is 1 | 2 | 3 | 4 | 5 | 6</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool MqttTelemetryProfilePeriod(SerialPort port, out string period, string profile, int retries, string value = "")
        {
            // profile is glued to "mqttTelemetry" and "Period" as given. The period is parsed as a
            // digit run, not as a whole line.
            bool result = false;

            period = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    // Overload resolution picks the two-string private builder of the same name.
                    StringBuilder sb = MqttTelemetryProfilePeriod(profile, value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = MqttTelemetryProfilePeriod(profile, "");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    string[] split = Regex.Split(port.ReadExisting().Split(new string[] { "configuration mqttTelemetry" }, StringSplitOptions.RemoveEmptyEntries)[1], @"\D+");

                    // This is the same digit split as the enable path. After the marker,
                    // "3Period\r\n300\r\n" gives "3", "300" and "", so run 1 is the period. Any
                    // non-empty run passes this check. A sign, decimal point or space in value
                    // never survives the split, so such a value never verifies on write.
                    if (split[1].Length > 0)
                    {
                        period = split[1].Trim();

                        if (value.Length > 0)
                        {
                            if (period == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            int check;

                            // A run of digits fails to parse only when it overflows int, for
                            // example "3000000000". A read therefore accepts any whole number from
                            // 0 to 2147483647.
                            if (int.TryParse(period, out check))
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }
        #endregion

        #region Generic Azure Setup Profiles
        /// <summary>
        /// Used to work with azure enable flag
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="enable">the current enable value</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool AzureEnable(SerialPort port, out string enable, int retries, string value = "")
        {
            // This reads or sets the bare "azure" key. A read passes only on "0" or "1", while a
            // write passes on exact equality with value.
            bool result = false;

            enable = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    // azureEnable is the private lower-case builder. A null value throws there and
                    // is caught.
                    StringBuilder sb = azureEnable(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = azureEnable("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    // The trailing CR/LF in the marker keeps the bare key "azure" apart from
                    // azureMode, azureTelemetry and the other azure keys. Without it, any of those
                    // replies would match too.
                    string[] split = port.ReadExisting().Split(new string[] { "configuration azure\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        enable = split[0].Trim();

                        if (value.Length > 0)
                        {
                            if (enable == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            // Other tokens are returned in enable but the attempt fails and is
                            // retried.
                            if (enable == "1" || enable == "0")
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }

                        if (result) { break; }
                    }
                    else
                    {
                        result = false;
                    }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }
        #endregion

        #region Generic Azure DPS SAS 
        /// <summary>
        /// Used to read or write azureDpsSasGlobalDeviceEndpoint of board
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="endPoint">current endPoint of the board</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool AzureDpsSasGlobalDeviceEndpoint(SerialPort port, out string endPoint, int retries, string value = "")
        {
            // This reads or sets azureDpsSasGlobalDeviceEndpoint. A read accepts any single token,
            // and the out value is empty unless a reply line parsed.
            bool result = false;

            endPoint = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    StringBuilder sb = azureDpsSasGlobalDeviceEndpoint(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = azureDpsSasGlobalDeviceEndpoint("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    // The endpoint must be the only token on the line after the read command's
                    // name line.
                    string[] split = port.ReadExisting().Split(new string[] { "configuration azureDpsSasGlobalDeviceEndpoint\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        endPoint = split[0].Trim();

                        if (value.Length > 0)
                        {
                            if (endPoint == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }

        /// <summary>
        /// Used to read or write azureDpsSasIdScope of board
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="dpsSasIdScope">current azureDpsSasIdScope of the board</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool AzureDpsSasIdScope(SerialPort port, out string dpsSasIdScope, int retries, string value = "")
        {
            // This reads or sets azureDpsSasIdScope. A read accepts any single token.
            bool result = false;

            dpsSasIdScope = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    StringBuilder sb = azureDpsSasIdScope(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = azureDpsSasIdScope("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    // One token without spaces is required on the first reply line.
                    string[] split = port.ReadExisting().Split(new string[] { "configuration azureDpsSasIdScope\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        dpsSasIdScope = split[0].Trim();

                        if (value.Length > 0)
                        {
                            if (dpsSasIdScope == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }

        /// <summary>
        /// Used to read or write azureDpsSasRegistrationId of board
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="dpsSasRegistrationId">current azureDpsSasRegistrationId of the board</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool AzureDpsSasRegistrationId(SerialPort port, out string dpsSasRegistrationId, int retries, string value = "")
        {
            // This reads or sets azureDpsSasRegistrationId. A read accepts any single token.
            bool result = false;

            dpsSasRegistrationId = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    StringBuilder sb = azureDpsSasRegistrationId(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = azureDpsSasRegistrationId("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    // The registration id must come back as one token on one line.
                    string[] split = port.ReadExisting().Split(new string[] { "configuration azureDpsSasRegistrationId\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        dpsSasRegistrationId = split[0].Trim();

                        if (value.Length > 0)
                        {
                            if (dpsSasRegistrationId == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }

        /// <summary>
        /// Used to read or write azureDpsSasSymmetricKey of board
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="dpsSasSymmetricKey">current azureDpsSasSymmetricKey of the board</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool AzureDpsSasSymmetricKey(SerialPort port, out string dpsSasSymmetricKey, int retries, string value = "")
        {
            // This reads or sets azureDpsSasSymmetricKey. On success the out value holds the key
            // exactly as the board reports it.
            bool result = false;

            dpsSasSymmetricKey = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    StringBuilder sb = azureDpsSasSymmetricKey(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = azureDpsSasSymmetricKey("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    // The key must come back as one token on the first line after the read
                    // command's name line.
                    string[] split = port.ReadExisting().Split(new string[] { "configuration azureDpsSasSymmetricKey\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        dpsSasSymmetricKey = split[0].Trim();

                        if (value.Length > 0)
                        {
                            if (dpsSasSymmetricKey == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }
        #endregion

        #region Generic Azure DPS X509

        /// <summary>
        /// Used to read or write azureDpsX509Certificate of board
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="dpsX509Certificate">current azureDpsX509Certificate of the board</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool AzureDpsX509Certificate(SerialPort port, out string dpsX509Certificate, int retries, string value = "")
        {
            // This reads or sets azureDpsX509Certificate. Only the first reply line after the name
            // line is kept, and it must be one token. A value reported over several lines is cut
            // to its first line on read, and a write of it never verifies.
            bool result = false;

            dpsX509Certificate = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    StringBuilder sb = azureDpsX509Certificate(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = azureDpsX509Certificate("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    // The whole certificate must sit on one line without spaces for the read-back
                    // to equal value.
                    string[] split = port.ReadExisting().Split(new string[] { "configuration azureDpsX509Certificate\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        dpsX509Certificate = split[0].Trim();

                        if (value.Length > 0)
                        {
                            if (dpsX509Certificate == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }

        /// <summary>
        /// Used to read or write azureDpsX509CommonName of board
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="dpsX509CommonName">current azureDpsX509CommonName of the board</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool AzureDpsX509CommonName(SerialPort port, out string dpsX509CommonName, int retries, string value = "")
        {
            // This reads or sets azureDpsX509CommonName. A read accepts any single token, so a
            // common name with a space always fails.
            bool result = false;

            dpsX509CommonName = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    StringBuilder sb = azureDpsX509CommonName(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = azureDpsX509CommonName("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    // Only the first line after the read command's name line is parsed.
                    string[] split = port.ReadExisting().Split(new string[] { "configuration azureDpsX509CommonName\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        dpsX509CommonName = split[0].Trim();

                        if (value.Length > 0)
                        {
                            if (dpsX509CommonName == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }

        /// <summary>
        /// Used to read or write azureDpsX509GlobalDeviceEndpoint of board
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="dpsX509GlobalDeviceEndpoint">current azureDpsX509GlobalDeviceEndpoint of the board</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool AzureDpsX509GlobalDeviceEndpoint(SerialPort port, out string dpsX509GlobalDeviceEndpoint, int retries, string value = "")
        {
            // This reads or sets azureDpsX509GlobalDeviceEndpoint. A read accepts any single
            // token.
            bool result = false;

            dpsX509GlobalDeviceEndpoint = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    StringBuilder sb = azureDpsX509GlobalDeviceEndpoint(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = azureDpsX509GlobalDeviceEndpoint("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    // The endpoint must be the only token on that line.
                    string[] split = port.ReadExisting().Split(new string[] { "configuration azureDpsX509GlobalDeviceEndpoint\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        dpsX509GlobalDeviceEndpoint = split[0].Trim();

                        if (value.Length > 0)
                        {
                            if (dpsX509GlobalDeviceEndpoint == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }

        /// <summary>
        /// Used to read or write azureDpsX509IdScope of board
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="dpsX509IdScope">current azureDpsX509IdScope of the board</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool AzureDpsX509IdScope(SerialPort port, out string dpsX509IdScope, int retries, string value = "")
        {
            // This reads or sets azureDpsX509IdScope. A read accepts any single token.
            bool result = false;

            dpsX509IdScope = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    StringBuilder sb = azureDpsX509IdScope(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = azureDpsX509IdScope("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    // One token without spaces is required on the first reply line.
                    string[] split = port.ReadExisting().Split(new string[] { "configuration azureDpsX509IdScope\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        dpsX509IdScope = split[0].Trim();

                        if (value.Length > 0)
                        {
                            if (dpsX509IdScope == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }

        /// <summary>
        /// Used to read or write azureDpsX509PrivateKey of board
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="dpsX509PrivateKey">current azureDpsX509PrivateKey of the board</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool AzureDpsX509PrivateKey(SerialPort port, out string dpsX509PrivateKey, int retries, string value = "")
        {
            // This reads or sets azureDpsX509PrivateKey. As with the certificate, only a
            // single-line, single-token value can pass. A multi-line value is cut to its first
            // line on read and never verifies on write.
            bool result = false;

            dpsX509PrivateKey = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    StringBuilder sb = azureDpsX509PrivateKey(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = azureDpsX509PrivateKey("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    // Only the first line after the read command's name line is parsed.
                    string[] split = port.ReadExisting().Split(new string[] { "configuration azureDpsX509PrivateKey\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        dpsX509PrivateKey = split[0].Trim();

                        if (value.Length > 0)
                        {
                            if (dpsX509PrivateKey == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }
        #endregion

        #region Generic Azure Mode

        /// <summary>
        /// Used to read or write azureMode of board
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="mode">current azureMode of the board</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool AzureMode(SerialPort port, out string mode, int retries, string value = "")
        {
            // This reads or sets azureMode. A read accepts any single token, and no list of
            // allowed modes is checked.
            bool result = false;

            mode = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    StringBuilder sb = azureMode(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = azureMode("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    // The "azureMode" marker ends in CR/LF, so it is distinct from the bare
                    // "azure" key's marker.
                    string[] split = port.ReadExisting().Split(new string[] { "configuration azureMode\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        mode = split[0].Trim();

                        if (value.Length > 0)
                        {
                            if (mode == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }

        /// <summary>
        /// Used to read or write azureSasDeviceId of board
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="sasDeviceId">current azureSasDeviceId of the board</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool AzureSasDeviceId(SerialPort port, out string sasDeviceId, int retries, string value = "")
        {
            // This reads or sets azureSasDeviceId. A read accepts any single token.
            bool result = false;

            sasDeviceId = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    StringBuilder sb = azureSasDeviceId(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = azureSasDeviceId("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    string[] split = port.ReadExisting().Split(new string[] { "configuration azureSasDeviceId\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        sasDeviceId = split[0].Trim();

                        if (value.Length > 0)
                        {
                            if (sasDeviceId == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }

        /// <summary>
        /// Used to read or write azureSasHostname of board
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="sasHostname">current azureSasHostname of the board</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool AzureSasHostName(SerialPort port, out string sasHostname, int retries, string value = "")
        {
            // This reads or sets azureSasHostname; the method name uses HostName while the key
            // uses Hostname. A read accepts any single token.
            bool result = false;

            sasHostname = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    StringBuilder sb = azureSasHostname(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = azureSasHostname("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    string[] split = port.ReadExisting().Split(new string[] { "configuration azureSasHostname\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        sasHostname = split[0].Trim();

                        if (value.Length > 0)
                        {
                            if (sasHostname == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }

        /// <summary>
        /// Used to read or write azureSasSymmetricKey of board
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="sasSymmetricKey">current azureSasSymmetricKey of the board</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool AzureSASSymmetricKey(SerialPort port, out string sasSymmetricKey, int retries, string value = "")
        {
            // This reads or sets azureSasSymmetricKey through the lower-case builder; the method
            // name spells SAS in capitals. A read accepts any single token.
            bool result = false;

            sasSymmetricKey = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    StringBuilder sb = azureSasSymmetricKey(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = azureSasSymmetricKey("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    string[] split = port.ReadExisting().Split(new string[] { "configuration azureSasSymmetricKey\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        sasSymmetricKey = split[0].Trim();

                        if (value.Length > 0)
                        {
                            if (sasSymmetricKey == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }

        /// <summary>
        /// Used to read or write azureX509Certificate of board
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="X509Certificate">current azureX509Certificate of the board</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool AzureX509Certificate(SerialPort port, out string X509Certificate, int retries, string value = "")
        {
            // This reads or sets azureX509Certificate. Only the first reply line after the name
            // line is kept, and it must be one token, so a value spanning lines or holding spaces
            // cannot pass.
            bool result = false;

            X509Certificate = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    StringBuilder sb = azureX509Certificate(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = azureX509Certificate("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    string[] split = port.ReadExisting().Split(new string[] { "configuration azureX509Certificate\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        X509Certificate = split[0].Trim();

                        if (value.Length > 0)
                        {
                            if (X509Certificate == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }

        /// <summary>
        /// Used to read or write azureX509DeviceId of board
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="X509DeviceId">current azureX509DeviceId of the board</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool AzureX509DeviceId(SerialPort port, out string X509DeviceId, int retries, string value = "")
        {
            // This reads or sets azureX509DeviceId. A read accepts any single token.
            bool result = false;

            X509DeviceId = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    StringBuilder sb = azureX509DeviceId(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = azureX509DeviceId("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    string[] split = port.ReadExisting().Split(new string[] { "configuration azureX509DeviceId\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        X509DeviceId = split[0].Trim();

                        if (value.Length > 0)
                        {
                            if (X509DeviceId == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }

        /// <summary>
        /// Used to read or write azureX509Hostname of board
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="X509Hostname">current azureX509Hostname of the board</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool AzureX509Hostname(SerialPort port, out string X509Hostname, int retries, string value = "")
        {
            // This reads or sets azureX509Hostname. A read accepts any single token.
            bool result = false;

            X509Hostname = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    StringBuilder sb = azureX509Hostname(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = azureX509Hostname("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    string[] split = port.ReadExisting().Split(new string[] { "configuration azureX509Hostname\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        X509Hostname = split[0].Trim();

                        if (value.Length > 0)
                        {
                            if (X509Hostname == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }

        /// <summary>
        /// Used to read or write azureX509PrivateKey of board
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="X509PrivateKey">current azureX509PrivateKey of the board</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool AzureX509PrivateKey(SerialPort port, out string X509PrivateKey, int retries, string value = "")
        {
            // This reads or sets azureX509PrivateKey. The same one-line, one-token rule applies,
            // so a multi-line value is cut to its first line on read.
            bool result = false;

            X509PrivateKey = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    StringBuilder sb = azureX509PrivateKey(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = azureX509PrivateKey("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    string[] split = port.ReadExisting().Split(new string[] { "configuration azureX509PrivateKey\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        X509PrivateKey = split[0].Trim();

                        if (value.Length > 0)
                        {
                            if (X509PrivateKey == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }
        #endregion

        #region Generic Azure Telemetry Profiles

        /// <summary>
        /// Used to work with profile enabled
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="enabled">current enable value of the board</param>
        /// <param name="profile">profile is 1 | 2 | 3 | 4 | 5 | 6</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool AzureTelemetryProfileEnable(SerialPort port, out string enabled, string profile, int retries, string value = "")
        {
            // profile is glued to the "azureTelemetry" key as given and is not range checked. The
            // flag is taken from digit runs in the reply rather than a whole line.
            bool result = false;

            enabled = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    // The two-string call resolves to the private builder azureTelemetryEnable.
                    StringBuilder sb = azureTelemetryEnable(profile, value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = azureTelemetryEnable(profile, "");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    // The marker has no trailing CR/LF and so matches both the enable and the
                    // period command of any profile. Only the read command's reply is in the
                    // buffer, because both buffers were emptied just before it was sent. Element 1
                    // needs non-empty text ahead of the first marker, otherwise the attempt fails
                    // in the catch.
                    string[] split = Regex.Split(port.ReadExisting().Split(new string[] { "configuration azureTelemetry" }, StringSplitOptions.RemoveEmptyEntries)[1], @"\D+");

                    // Runs of digits follow the marker: "2\r\n1\r\n" gives "2" and "1", so run 0
                    // is the profile and run 1 the flag. The flag must be a single digit. A
                    // profile holding non-digits moves the flag out of run 1.
                    if (split[1].Length == 1)
                    {
                        enabled = split[1].Trim();

                        if (value.Length > 0)
                        {
                            if (enabled == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            // On a read only "0" and "1" count as success. Any other digit is
                            // still returned in enabled while the method retries.
                            if (enabled == "0" || enabled == "1")
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }

        /// <summary>
        /// Used to work with profile period
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="period">current period value of the board</param>
        /// <param name="profile">profile is 1 | 2 | 3 | 4 | 5 | 6</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool AzureTelemetryProfilePeriod(SerialPort port, out string period, string profile, int retries, string value = "")
        {
            // profile is glued to "azureTelemetry" and "Period" as given. The period comes from
            // the digit run after the profile number.
            bool result = false;

            period = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    StringBuilder sb = azureTelemetryPeriod(profile, value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = azureTelemetryPeriod(profile, "");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    string[] split = Regex.Split(port.ReadExisting().Split(new string[] { "configuration azureTelemetry" }, StringSplitOptions.RemoveEmptyEntries)[1], @"\D+");

                    // After the marker, "2Period\r\n600\r\n" splits into "2", "600" and "", so run
                    // 1 is the period. Characters other than digits act only as separators. For
                    // that reason a value holding a sign, a space or a decimal point cannot equal
                    // the read-back.
                    if (split[1].Length > 0)
                    {
                        period = split[1].Trim();

                        if (value.Length > 0)
                        {
                            if (period == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            int check;

                            // A digit run fails TryParse only on int overflow, so a read accepts 0
                            // up to 2147483647. check is not used beyond the parse.
                            if (int.TryParse(period, out check))
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }
        #endregion

        #region Generic Spark Plug Board
        /// <summary>
        /// Used to work with sparkplug setup, if the sparkplug is enabled or not
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="enable">the current sparkplug enable status</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool SparkplugEnable(SerialPort port, out string enable, int retries, string value = "")
        {
            // This reads or sets the "sparkplug" key. A read passes only on "0" or "1", and a
            // write passes on exact equality with value.
            bool result = false;

            enable = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    StringBuilder sb = sparkplugEnable(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = sparkplugEnable("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    string[] split = port.ReadExisting().Split(new string[] { "configuration sparkplug\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        enable = split[0].Trim();

                        if (value.Length > 0)
                        {
                            if (enable == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            // Other tokens are returned in enable but count as a failed attempt.
                            if (enable == "1" || enable == "0")
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }

                        if (result) { break; }
                    }
                    else
                    {
                        result = false;
                    }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }
        #endregion

        #region Generic LoRa Enable
        /// <summary>
        /// Used to read or write loRaEnable of board
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="enable">current loRaEnable of the board</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool LoRaEnable(SerialPort port, out string enable, int retries, string value = "")
        {
            // This reads or sets the bare "loRa" key. A read passes only on "0" or "1", and other
            // tokens are kept in enable while the method retries.
            bool result = false;

            enable = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    // loRaEnable is the private lower-case builder. A null value throws there and
                    // is caught below.
                    StringBuilder sb = loRaEnable(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = loRaEnable("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    // The trailing CR/LF keeps "configuration loRa" from matching "configuration
                    // loRaTelemetryPeriod". It also means only the read command, which carries no
                    // value, can match.
                    string[] split = port.ReadExisting().Split(new string[] { "configuration loRa\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        enable = split[0].Trim();

                        if (value.Length > 0)
                        {
                            if (enable == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            if (enable == "1" || enable == "0")
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }

                        if (result) { break; }
                    }
                    else
                    {
                        result = false;
                    }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }
        #endregion

        #region Generic LoRa Setup Profiles
        /// <summary>
        /// Used to work with loRaTelemetryPeriod
        /// </summary>
        /// <param name="port">communication port of the board</param>
        /// <param name="telemetryPeriod">current loRaTelemetryPeriod of the board</param>
        /// <param name="retries">how many times to retry</param>
        /// <param name="value">length 0 is for reading, not 0 is for writing</param>
        /// <returns>true for success, false for failure</returns>
        public static bool LoRaTelemetryPeriod(SerialPort port, out string telemetryPeriod, int retries, string value = "")
        {
            // This reads or sets loRaTelemetryPeriod. Unlike the profile periods, the value is
            // taken as a whole line token, and a read accepts any token, numeric or not.
            bool result = false;

            telemetryPeriod = string.Empty;

            int index = 0;

            if (port == null) { return false; }

            if (!port.IsOpen) { return false; }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();

                    StringBuilder sb = loRaTelemetryPeriod(value);

                    port.Write(sb.ToString());

                    if (value.Length > 0)
                    {
                        Thread.Sleep(200);

                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();

                        sb = loRaTelemetryPeriod("");

                        port.Write(sb.ToString());
                    }

                    //200 ms to get proper response data
                    Thread.Sleep(200);

                    // The marker with its trailing CR/LF matches only the read command for
                    // loRaTelemetryPeriod.
                    string[] split = port.ReadExisting().Split(new string[] { "configuration loRaTelemetryPeriod\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (split.Length == 1)
                    {
                        telemetryPeriod = split[0].Trim();

                        if (value.Length > 0)
                        {
                            if (telemetryPeriod == value)
                            {
                                result = true;
                            }
                            else
                            {
                                result = false;
                            }
                        }
                        else
                        {
                            result = true;
                        }
                    }
                    else
                    {
                        result = false;
                    }

                    if (result) { break; }
                }
                catch (Exception)
                {
                    result = false;
                }

                index++;

                Thread.Sleep(250);
            } while (index <= retries);

            return result;
        }
        #endregion
    }
}
