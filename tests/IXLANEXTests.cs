/*
 * Tests talking to the IXLANEX module, which a StandIn starts for each test instance with its own
 * Bluetooth port. The serial console is reached through ConsoleDataRequests and IXLANEXModule, and
 * Bluetooth LE through IXLANEXBluetoothServices, whose peripheral is named by the WCL_PERIPHERAL
 * environment variable. The tests cover register reads and writes, configuration commands with
 * read-back, certificates, cellular and IP info, refusal messages, replies that arrive in pieces,
 * and the types that hold settings as data. One test writes over Bluetooth and reads over serial,
 * showing that both links reach the same module state.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using Newtonsoft.Json;
using PrinoZa.BluetoothLE;
using PrinoZa.ConsoleServices;
using PrinoZa.IXLANEX;
using PrinoZa.SerialIO;
using Xunit;

namespace PrinoZa.Tests
{
    /// <summary>
    /// L3-L7: the IXLANEX module over its serial console and Bluetooth LE, against the stand-ins.
    /// </summary>
    public class IXLANEXTests : IDisposable
    {
        /// <summary>
        /// A short PEM text with newlines; the module is expected to give it back with only its
        /// line breaks changed.
        /// </summary>
        private const string CERTIFICATE = "-----BEGIN CERTIFICATE-----\nMIIBszCCAVmgAwIBAgIUWcVmxbLAzDT3PvQkSg7mDSmvJ8swCgYIKoZIzj0EAwIwLzEtMCsGA1UEAwwkc3RhbmQtaW4gdGVzdCBjZXJ0aWZpY2F0ZSBmb3IgSVhMQU5FWDAeFw0yNjAxMDEwMDAwMDBaFw0zNjAxMDEwMDAwMDBa\n-----END CERTIFICATE-----\n";
        /// <summary>
        /// The Bluetooth port is chosen before the module starts, so the Bluetooth test can point
        /// the client at it later.
        /// </summary>
        private readonly int blePort = StandIn.FreePort();
        private readonly StandIn module;

        public IXLANEXTests()
        {
            module = new StandIn("ixlanex/ixlanex_device.py", "--ble-port " + blePort);
        }

        public void Dispose()
        {
            module.Dispose();
        }

        [Fact]
        public void SerialConsoleRegistersConfigurationCertificateCellularAndIp()
        {
            ConsoleDataRequests console = new ConsoleDataRequests();
            Assert.True(console.OpenPort(module.PortName));
            try
            {
                // Three registers from address 100; 65535 checks the top of the unsigned 16-bit
                // range.
                console.WriteRegisters(100, new ushort[] { 5, 600, 65535 });
                Thread.Sleep(100);
                Assert.Equal(new ushort[] { 5, 600, 65535 }, console.ReadRegisters(100, 3));
                // Reading one register at 101 returns the middle value, so each address holds one
                // register.
                Assert.Equal(new ushort[] { 600 }, console.ReadRegisters(101, 1));

                string value;
                // Given a value, the command writes the setting and returns the module's read-back
                // in value; without one it only reads.
                Assert.True(console.ConfigurationCmd("mqttBrokerAddress", out value, 3, "broker.example"));
                Assert.Equal("broker.example", value);
                Assert.True(console.ConfigurationCmd("mqttBrokerAddress", out value));
                Assert.Equal("broker.example", value);

                bool written = console.WriteCertificateOrKey("azureX509Certificate", CERTIFICATE);
                Assert.True(console.ConfigurationCmd("azureX509Certificate", out value));
                // The module returns the certificate split by CR LF, so line breaks are removed
                // from both sides to compare only the content.
                Assert.Equal(CERTIFICATE.Replace("\n", string.Empty), value.Replace("\r\n", string.Empty));
                Assert.True(written);

                IXLANEXCellularInfo cellular;
                Assert.True(console.ReadCellularInfo(out cellular));
                // Cellular and IP results are dictionaries keyed by constants on their info
                // classes.
                Assert.Equal("-63", cellular.CellularInformationCollection[IXLANEXCellularInfo.CellularNetworkRSSI]);
                Assert.Equal("356938035643809", cellular.CellularInformationCollection[IXLANEXCellularInfo.CellularNetworkIMEI]);

                IXLANEX_IP_Info ip;
                Assert.True(console.ReadIpInfo(out ip));
                Assert.Equal("192.168.203.129", ip.st0InfoCollection[IXLANEX_IP_Info.Network_Ip]);
                // IP info is kept per interface, st0 and pp1, each with its own address and
                // gateway.
                Assert.Equal("10.64.0.1", ip.pp1InfoCollection[IXLANEX_IP_Info.Network_Gateway]);
                // Lines that start at column zero read the same.
                IXLANEX_IP_Info unindented = new IXLANEX_IP_Info();
                // Decoded from text directly, without the module, to check that lines with no
                // leading indent are read too.
                Assert.True(unindented.DecodeIXLANEXString("ip\r\npp1: <UP>\r\nmac = 00:00:00:00:00:01\r\nip = 10.64.0.2\r\nnetmask = 255.255.255.255\r\ngateway = 10.64.0.1\r\ndhcp = enabled\r\n" +
                    "st0: <UP>\r\nmac = 00:0A:9F:73:EC:05\r\nip = 192.168.1.5\r\nnetmask = 255.255.255.0\r\ngateway = 192.168.1.1\r\ndhcp = disabled\r\n"));
                Assert.Equal("192.168.1.5", unindented.st0InfoCollection[IXLANEX_IP_Info.Network_Ip]);
            }
            finally
            {
                console.ClosePort();
            }
        }

        [Fact]
        public void RegistersReadFromAReplyInPieces()
        {
            // --chunk 5 makes the module send its reply in small pieces, so ReadRegisters must
            // join several reads into one reply.
            using (StandIn slow = new StandIn("ixlanex/ixlanex_device.py", "--chunk 5"))
            {
                ConsoleDataRequests console = new ConsoleDataRequests();
                Assert.True(console.OpenPort(slow.PortName));
                try
                {
                    console.WriteRegisters(100, new ushort[] { 5, 600, 65535 });
                    Thread.Sleep(300);
                    Assert.Equal(new ushort[] { 5, 600, 65535 }, console.ReadRegisters(100, 3));
                }
                finally
                {
                    console.ClosePort();
                }
            }
        }

        [Fact]
        public void SerialConsoleRefusals()
        {
            ConsoleDataRequests console = new ConsoleDataRequests();
            Assert.True(console.OpenPort(module.PortName));
            try
            {
                string value;
                // An unknown setting throws with a message naming the whole configuration command.
                Exception unknown = Assert.Throws<Exception>(() => console.ConfigurationCmd("noSuchSetting", out value));
                Assert.Equal("Invalid command :configuration noSuchSetting", unknown.Message);
                // A known setting given a value it refuses throws a different message naming only
                // the argument.
                Exception invalid = Assert.Throws<Exception>(() => console.ConfigurationCmd("mqtt", out value, 3, "2"));
                Assert.Equal("Invalid argument :2", invalid.Message);
            }
            finally
            {
                console.ClosePort();
            }
            // After ClosePort, a read throws IOException instead of returning data.
            Assert.Throws<IOException>(() => console.ReadRegisters(100, 1));
        }

        [Fact]
        public void SettingsOneAtATime()
        {
            // IXLANEXModule's static helpers work on the raw port, and each call handles one
            // setting.
            using (SerialPortIo portIO = SerialPortIo.OpenPort(new SerialPortConfig(module.PortName, 115200), 3, null))
            {
                string value;
                Assert.True(IXLANEXModule.AccessPointName(portIO.Port, out value, 2, "iot.apn"));
                Assert.True(IXLANEXModule.AccessPointName(portIO.Port, out value, 2));
                Assert.Equal("iot.apn", value);
                Assert.True(IXLANEXModule.MqttBrokerPort(portIO.Port, out value, 2, "8883"));
                Assert.True(IXLANEXModule.MqttEnable(portIO.Port, out value, 2, "1"));
                Assert.True(IXLANEXModule.AzureSasHostName(portIO.Port, out value, 2, "hub.example"));
                Assert.True(IXLANEXModule.SparkplugEnable(portIO.Port, out value, 2, "1"));
                Assert.True(IXLANEXModule.LoRaTelemetryPeriod(portIO.Port, out value, 2, "900"));
                // Telemetry-profile helpers also take the profile number as text, here 3.
                Assert.True(IXLANEXModule.MqttTelemetryProfileEnable(portIO.Port, out value, "3", 2, "1"));
                Assert.True(IXLANEXModule.MqttTelemetryProfilePeriod(portIO.Port, out value, "3", 2, "120"));
                // Profile 2's Azure period is not written in this test, so the 60 read back is
                // what the module already held.
                Assert.True(IXLANEXModule.AzureTelemetryProfilePeriod(portIO.Port, out value, "2", 2));
                Assert.Equal("60", value);
                // Profile 3 gives back the 120 written above for it.
                Assert.True(IXLANEXModule.MqttTelemetryProfilePeriod(portIO.Port, out value, "3", 2));
                Assert.Equal("120", value);

                // A value whose read-back is not one token never verifies.
                Assert.False(IXLANEXModule.AccessPointName(portIO.Port, out value, 0, "two words"));
            }
        }

        [Fact]
        public void BluetoothRegistersAndConfigurationCommand()
        {
            // Set before the services object is created; it points the client at the local host
            // and the module's Bluetooth port.
            Environment.SetEnvironmentVariable("WCL_PERIPHERAL", "127.0.0.1:" + blePort);
            IXLANEXBluetoothServices ble = new IXLANEXBluetoothServices();
            // BleModbusDataRequest is reached through the class, not the instance, and its
            // GotDataEvent signals each reply.
            BleDataRequest request = IXLANEXBluetoothServices.BleModbusDataRequest;
            try
            {
                // The test waits up to two seconds for the connected state and then pauses before
                // the first request.
                ble.Connect(0x001122334455);
                SpinWait.SpinUntil(() => ble.Client.State == wclCommunication.wclClientState.csConnected, 2000);
                Thread.Sleep(300);

                // The event is reset before each request, so WaitOne sees only the reply to that
                // request.
                request.GotDataEvent.Reset();
                ble.WriteRegisters(200, new ushort[] { 7, 8, 9 });
                Assert.True(request.GotDataEvent.WaitOne(2000));
                Thread.Sleep(100);

                request.GotDataEvent.Reset();
                ble.ReadRegisters(200, 3);
                Assert.True(request.GotDataEvent.WaitOne(2000));
                Assert.True(request.IsDataAvailable());
                // The values written at 200 come back in the same order.
                Assert.Equal(new ushort[] { 7, 8, 9 }, request.GetDataBuffer());
                Thread.Sleep(100);

                // Sent as a whole console line, while ConfigurationCmd below is given only the
                // setting name.
                ble.WriteIXLANEXConfigCommand("configuration loRa 1");
                Thread.Sleep(300);
            }
            finally
            {
                // Closed in finally, so the Bluetooth link is dropped even when an assert fails
                // before the serial check.
                ble.Close();
            }

            // The module behind both links is one: the serial console sees what Bluetooth wrote.
            ConsoleDataRequests console = new ConsoleDataRequests();
            Assert.True(console.OpenPort(module.PortName));
            string value;
            console.ConfigurationCmd("loRa", out value);
            Assert.Equal(new ushort[] { 7, 8, 9 }, console.ReadRegisters(200, 3));
            console.ClosePort();
            Assert.Equal("1", value);
        }

        [Fact]
        public void BluetoothReplyWithTheWrongCountIsNotData()
        {
            BleDataRequest request = new BleDataRequest();
            // A read reply arrives as an echoed mb line, then a line of comma-separated values,
            // ended by the prompt "$ ".
            request.ParseReply("\r\nmb 10-12f3;\r\n");
            // Two values, one fewer than the complete reply below gives, so the reply neither
            // signals GotDataEvent nor leaves data.
            request.ParseReply("4,5\r\n$ \n");
            Assert.False(request.GotDataEvent.WaitOne(0));
            Assert.False(request.IsDataAvailable());
            // The same request object then accepts a complete reply of three values after the
            // short one was dropped.
            request.ParseReply("\r\nmb 10-12f3;\r\n");
            request.ParseReply("4,5,6\r\n$ \n");
            Assert.True(request.IsDataAvailable());

            // The prompt split across two notifications still ends the reply.
            request = new BleDataRequest();
            request.ParseReply("\r\nmb 10-12f3;\r\n");
            request.ParseReply("4,5,6\r\n$");
            // The prompt's trailing space and newline arrive in a third notification, and the
            // reply still completes.
            request.ParseReply(" \n");
            Assert.True(request.GotDataEvent.WaitOne(0));
            Assert.Equal(new ushort[] { 4, 5, 6 }, request.GetDataBuffer());

            // A timeout in an earlier notification than the prompt is still a timeout.
            request = new BleDataRequest();
            request.ParseReply("\r\nmb 10-12f3;\r\n");
            // A timeout line in its own notification is remembered, so the later prompt ends the
            // reply with no data.
            request.ParseReply("MB: connection timed out\r\n");
            request.ParseReply("$ \n");
            Assert.True(request.GotDataEvent.WaitOne(0));
            Assert.False(request.IsDataAvailable());
        }

        [Fact]
        public void SettingsAsDataAndIpv4Text()
        {
            // The nested settings must survive a DataContractSerializer round trip through memory.
            IXLANEXSettings settings = new IXLANEXSettings();
            settings.LTEConfiguration.AccessPointName = "iot.apn";
            settings.MQTTBrokerConfiguration.mqttTelemetry3Period = "120";
            MemoryStream stream = new MemoryStream();
            new DataContractSerializer(typeof(IXLANEXSettings)).WriteObject(stream, settings);
            stream.Position = 0;
            IXLANEXSettings copy = (IXLANEXSettings)new DataContractSerializer(typeof(IXLANEXSettings)).ReadObject(stream);
            Assert.Equal("iot.apn", copy.LTEConfiguration.AccessPointName);
            Assert.Equal("120", copy.MQTTBrokerConfiguration.mqttTelemetry3Period);

            // The JSON names are PropertyName and PropertyValue, while the value is read back
            // through Value.
            string json = JsonConvert.SerializeObject(new IXLANEXJsonSetting("mqttBrokerPort", 8883));
            Assert.Equal("{\"PropertyName\":\"mqttBrokerPort\",\"PropertyValue\":8883}", json);
            Assert.Equal(8883, JsonConvert.DeserializeObject<IXLANEXJsonSetting>(json).Value);

            // ValidateIPv4 needs four parts, each from 0 to 255: three parts fail, and so does
            // 256.
            Assert.True(InternetUtils.InternetUtils.ValidateIPv4("192.168.0.1"));
            Assert.False(InternetUtils.InternetUtils.ValidateIPv4("192.168.0"));
            Assert.False(InternetUtils.InternetUtils.ValidateIPv4("192.168.0.256"));
        }
    }
}
