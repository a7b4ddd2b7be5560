/*
 * Runs RioModule's console commands over a serial port against a StandIn built from rio_device.py
 * with a fixed version, serial and hardware ID. xUnit builds a new instance for every test, so
 * each test gets its own StandIn and port; the constructor identifies the device and Dispose
 * closes both. Most tests read a section, change some fields, write the whole section and read it
 * again to show the changes held. Others cover single-value commands in their write and read
 * forms, refused writes, a settings file round trip through DataContractSerializer, and a device
 * that is not a RIO or stops answering.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using PrinoZa.RIO;
using PrinoZa.SerialIO;
using PrinoZa.Versioning;
using Xunit;

namespace PrinoZa.Tests
{
    /// <summary>
    /// P2-P10 and L14: RioModule as the program's handlers call it, against the RIO stand-in.
    /// </summary>
    public class RioModuleTests : IDisposable
    {
        /// <summary>
        /// These arguments give the identity that SearchIdentifiesTheRio expects: version 1.2.6,
        /// serial 0, hardware ID 5.
        /// </summary>
        private readonly StandIn rio = new StandIn("rio-device/rio_device.py", "--version 1.2.6 --serial 0 --hardware-id 5");
        private readonly SerialPortIo portIO;

        public RioModuleTests()
        {
            // Opens the StandIn's port at 115200 baud; a null result fails the test at once.
            portIO = SerialPortIo.OpenPort(new SerialPortConfig(rio.PortName, 115200), 3, null);
            Assert.NotNull(portIO);
            string serial, hwID, partID;
            VersionNumber version;
            // Identification runs before each test's commands; it also sets the static
            // RioModule.FirmwareVersion, as SearchIdentifiesTheRio checks.
            Assert.True(RioModule.GetLoggerInformation(portIO.Port, out serial, out hwID, out partID, out version, 3));
        }

        public void Dispose()
        {
            // The port is closed before the StandIn it talks to is disposed.
            SerialPortIo.ClosePort(portIO);
            rio.Dispose();
        }

        [Fact]
        public void SearchIdentifiesTheRio()
        {
            string serial, hwID, partID;
            VersionNumber version;
            Assert.True(RioModule.GetLoggerInformation(portIO.Port, out serial, out hwID, out partID, out version, 3));
            Assert.Equal("0", serial);
            Assert.Equal("5", hwID);
            Assert.Equal(RioModule.PART_ID, partID);
            Assert.Equal("1.2.6", version.AsString);
            // FirmwareVersion is static state set by the identification call, so it equals the
            // version just returned.
            Assert.Equal(version, RioModule.FirmwareVersion);
        }

        [Fact]
        public void DeviceInfoClockUptimeSerialAndReset()
        {
            DateTime readTime;
            DateTime set = new DateTime(2025, 3, 4, 5, 6, 7);
            // Passing a time writes the clock and reads it back; the read may be up to 2 s later
            // than the time set.
            Assert.True(RioModule.RTC(portIO.Port, out readTime, 3, set));
            Assert.InRange((readTime - set).TotalSeconds, 0, 2);

            int upTime;
            Assert.True(RioModule.GetUpTime(portIO.Port, out upTime, 3));
            // Uptime counts from the StandIn's start, so a fresh one reports under a minute.
            Assert.InRange(upTime, 0, 60);

            int serial;
            // With a value the call writes and returns the device's value; without one it only
            // reads.
            Assert.True(RioModule.SerialNumber(portIO.Port, out serial, 3, "12345"));
            Assert.Equal(12345, serial);
            Assert.True(RioModule.SerialNumber(portIO.Port, out serial, 3));
            Assert.Equal(12345, serial);

            Assert.True(RioModule.HardwareReset(portIO.Port, 3));
        }

        [Fact]
        public void InputsSentReadBackTheSame()
        {
            RIOInputConfiguration inputs;
            // The last two arguments are the start index and count; Associations is keyed by input
            // index, with one entry per input read.
            Assert.True(RioModule.ReadAllInputData(portIO.Port, out inputs, 3, 0, RioModule.NUMBER_RIO_INPUTS));
            Assert.Equal(RioModule.NUMBER_RIO_INPUTS, inputs.Associations.Count);
            // Each edit touches a different list and a different input, so the read-back shows
            // that every list was written.
            inputs.Associations[2] = "9";
            inputs.Polarities[9] = "0";
            inputs.ActiveDelays[0] = "250";
            inputs.InActiveDelays[4] = "750";
            string error;
            Assert.True(RioModule.WriteAllInputData(portIO.Port, out error, 3, inputs), error);

            // One row, as that row's Send button does it.
            string assoc;
            // Passing a value writes only input 7's association; the full read below must show it
            // alongside the bulk edits.
            Assert.True(RioModule.InputAssociation(portIO.Port, out assoc, 3, 7, "28"));

            RIOInputConfiguration again;
            Assert.True(RioModule.ReadAllInputData(portIO.Port, out again, 3, 0, RioModule.NUMBER_RIO_INPUTS));
            Assert.Equal("9", again.Associations[2]);
            Assert.Equal("28", again.Associations[7]);
            Assert.Equal("0", again.Polarities[9]);
            Assert.Equal("250", again.ActiveDelays[0]);
            Assert.Equal("750", again.InActiveDelays[4]);

            // A range that starts past input 0 reads the same values for its inputs.
            RIOInputConfiguration part;
            // Start 2 and count 3 read inputs 2, 3 and 4. Keys stay absolute, so InActiveDelays[4]
            // is still found under 4, and Values come in index order.
            Assert.True(RioModule.ReadAllInputData(portIO.Port, out part, 3, 2, 3));
            Assert.Equal(new[] { "9", again.Associations[3], again.Associations[4] }, part.Associations.Values.ToArray());
            Assert.Equal("750", part.InActiveDelays[4]);
        }

        [Fact]
        public void OutputsSentReadBackTheSame()
        {
            RIOOutputConfiguration outputs;
            Assert.True(RioModule.ReadAllOutputData(portIO.Port, out outputs, 3, 0, RioModule.NUMBER_RIO_OUTPUTS));
            outputs.Associations[6] = "109";
            outputs.Polarities[0] = "0";
            string error;
            Assert.True(RioModule.WriteAllOutputData(portIO.Port, out error, 3, outputs), error);

            RIOOutputConfiguration again;
            Assert.True(RioModule.ReadAllOutputData(portIO.Port, out again, 3, 0, RioModule.NUMBER_RIO_OUTPUTS));
            Assert.Equal("109", again.Associations[6]);
            Assert.Equal("0", again.Polarities[0]);
        }

        [Fact]
        public void NetworkSentReadsBackTheSame()
        {
            RioNetworkInfo net;
            Assert.True(RioModule.ReadAllNetworkInformation(portIO.Port, out net, 3));
            // These are the StandIn's starting MAC address and DHCP state.
            Assert.Equal("00:04:a3:52:49:4f", net.MacAddrStr);
            Assert.Equal("inactive", net.DHCPStr);
            net.IpAddrStr = "10.1.2.3";
            // Port settings are indexed lists; slot 3 gets port 1502 and is enabled.
            net.ModbusTCPPortNumber[3] = "1502";
            net.ModbusTCPPortEnable[3] = "1";
            net.ModbusTcpKeepAlive = "120";
            net.ModbusRTUBaudrate = "19200";
            net.ModbusRTUParity = "even";
            string error;
            Assert.True(RioModule.WriteAllNetworkInformation(portIO.Port, out error, 3, net), error);

            RioNetworkInfo again;
            Assert.True(RioModule.ReadAllNetworkInformation(portIO.Port, out again, 3));
            Assert.Equal("10.1.2.3", again.IpAddrStr);
            Assert.Equal("1502", again.ModbusTCPPortNumber[3]);
            Assert.Equal("1", again.ModbusTCPPortEnable[3]);
            Assert.Equal("120", again.ModbusTcpKeepAlive);
            Assert.Equal("19200", again.ModbusRTUBaudrate);
            Assert.Equal("even", again.ModbusRTUParity);

            // An address the device refuses is a failed write.
            again.GatewayStr = "10.1.2.300";
            // 300 is out of range for an address octet; the write fails with timeout 1, and the
            // error names the gateway.
            Assert.False(RioModule.WriteAllNetworkInformation(portIO.Port, out error, 1, again));
            Assert.Contains("Failed to write gateway", error);
        }

        [Fact]
        public void WatchdogSentReadsBackTheSame()
        {
            RioWatchdogInfo dog;
            Assert.True(RioModule.ReadAllWatchdogInformation(portIO.Port, out dog, 3));
            dog.ResetMode = "1";
            dog.Delay01 = "45";
            dog.Duration02 = "90";
            dog.TcpMode = "6";
            dog.TcpDuration = "15";
            dog.TcpResetMode = "1";
            string error;
            Assert.True(RioModule.WriteAllWatchdogInformation(portIO.Port, out error, 3, dog), error);

            RioWatchdogInfo again;
            Assert.True(RioModule.ReadAllWatchdogInformation(portIO.Port, out again, 3));
            Assert.Equal(new[] { "1", "45", "90", "6", "15", "1" },
                new[] { again.ResetMode, again.Delay01, again.Duration02, again.TcpMode, again.TcpDuration, again.TcpResetMode });
        }

        [Fact]
        public void VfdPidSentReadsBackTheSame()
        {
            RioVfdPIDInfo vfd;
            Assert.True(RioModule.ReadAllVfdPIDInformation(portIO.Port, out vfd, 3));
            // The StandIn starts with a speed factor of 1000.
            Assert.Equal("1000", vfd.SpeedFactor);
            vfd.Mode = "4";
            vfd.ProcessVariableAddress = "400";
            // The coefficient is text with a decimal point, which is the form the form test also
            // expects from the GUI.
            vfd.PCoefficient = "2.5";
            vfd.LowSpeedLimit = "20";
            vfd.ModbusErrorThreshold = "7";
            string error;
            Assert.True(RioModule.WriteAllVfdPIDInformation(portIO.Port, out error, 3, vfd), error);

            RioVfdPIDInfo again;
            Assert.True(RioModule.ReadAllVfdPIDInformation(portIO.Port, out again, 3));
            Assert.Equal(new[] { "4", "400", "2.5", "20", "7" },
                new[] { again.Mode, again.ProcessVariableAddress, again.PCoefficient, again.LowSpeedLimit, again.ModbusErrorThreshold });
        }

        [Fact]
        public void SettingsFileRoundTripWritesTheRio()
        {
            // Save from the RIO as File > Save does when connected.
            RIOSettings saved = new RIOSettings();
            RIOInputConfiguration inputs;
            RioNetworkInfo net;
            // Only inputs 0 to 9 are read for the file.
            Assert.True(RioModule.ReadAllInputData(portIO.Port, out inputs, 3, 0, 10));
            Assert.True(RioModule.ReadAllNetworkInformation(portIO.Port, out net, 3));
            // The sections are stored by reference, so setting association 5 after these
            // assignments still lands in the saved file, as the opened copy shows.
            saved.InputConfiguration = inputs;
            saved.NetworkConfiguration = net;
            inputs.Associations[5] = "17";
            string file = Path.Combine(rio.Folder, "settings.RIO");
            using (FileStream writer = new FileStream(file, FileMode.Create))
            {
                new DataContractSerializer(typeof(RIOSettings)).WriteObject(writer, saved);
            }

            // Open it and load its sections into the RIO.
            RIOSettings opened;
            using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                opened = (RIOSettings)new DataContractSerializer(typeof(RIOSettings)).ReadObject(fs);
            }
            Assert.Equal("17", opened.InputConfiguration.Associations[5]);
            string error;
            // Each loaded section is written with the same calls as a live edit.
            Assert.True(RioModule.WriteAllInputData(portIO.Port, out error, 3, opened.InputConfiguration), error);
            Assert.True(RioModule.WriteAllNetworkInformation(portIO.Port, out error, 3, opened.NetworkConfiguration), error);

            string assoc;
            Assert.True(RioModule.InputAssociation(portIO.Port, out assoc, 3, 5));
            // Reading association 5 alone confirms that the file's value reached the device.
            Assert.Equal("17", assoc);
        }

        [Fact]
        public void SingleValueCommands()
        {
            int value;
            // Each write form returns the value the device then holds, as an int; DHCPActiveState
            // takes an int where the others take text.
            Assert.True(RioModule.WatchDogDuration0(portIO.Port, out value, 3, "33"));
            Assert.Equal(33, value);
            Assert.True(RioModule.TcpWatchDogDuration(portIO.Port, out value, 3, "44"));
            Assert.Equal(44, value);
            Assert.True(RioModule.DHCPActiveState(portIO.Port, out value, 3, 1));
            Assert.Equal(1, value);
            // Read form with no value; the StandIn's default Modbus TCP port is 502.
            Assert.True(RioModule.ModbusTcpPort(portIO.Port, out value, 3));
            Assert.Equal(502, value);
            string reply;
            // With a value the generic command writes, and the reply must mention that value.
            Assert.True(RioModule.GenericConsoleCommand(portIO.Port, "configuration vfdDeviceId", 1, out reply, "9"));
            Assert.Contains("9", reply);
        }

        [Fact]
        public void GatewayMaskAndIpReadBackWhatWasWritten()
        {
            string text;
            Assert.True(RioModule.DefaultGatewayIP(portIO.Port, out text, 3, "10.0.0.254"));
            Assert.True(RioModule.SubnetMask(portIO.Port, out text, 3, "255.255.0.0"));
            Assert.True(RioModule.IpAddress(portIO.Port, out text, 3, "10.0.0.9"));

            // The read forms, with no value.
            Assert.True(RioModule.DefaultGatewayIP(portIO.Port, out text, 3));
            Assert.Equal("10.0.0.254", text);
            Assert.True(RioModule.SubnetMask(portIO.Port, out text, 3));
            Assert.Equal("255.255.0.0", text);
            Assert.True(RioModule.IpAddress(portIO.Port, out text, 3));
            Assert.Equal("10.0.0.9", text);
        }

        [Fact]
        public void WriteWhoseReadBackDiffersFails()
        {
            string reply;
            // For an unknown key the device answers "Variable not found"; the call reports false
            // but still returns that reply.
            Assert.False(RioModule.GenericConsoleCommand(portIO.Port, "configuration noSuchKey", 1, out reply, "5"));
            Assert.Contains("Variable not found", reply);
        }

        [Fact]
        public void NoReplyAndWrongPartIdAreNotARio()
        {
            string serial, hwID, partID;
            VersionNumber version;
            // A second StandIn reports another part ID on its own port.
            using (StandIn gateway = new StandIn("rio-device/rio_device.py", "--part-id GALNOZO_GATEWAY"))
            using (SerialPortIo other = SerialPortIo.OpenPort(new SerialPortConfig(gateway.PortName, 115200), 1, null))
            {
                Assert.True(RioModule.GetLoggerInformation(other.Port, out serial, out hwID, out partID, out version, 1));
                // Identification itself succeeds; what separates a RIO is the part ID, compared in
                // upper case.
                Assert.DoesNotContain("GALNOZO_RIO", partID.ToUpper());
                // In bootloader mode the device answers no console command.
                Assert.True(RioModule.BootloaderMode(other.Port, 1));
                // The program waits before the next step too; the command must reach the device.
                System.Threading.Thread.Sleep(100);
                // A 200 ms read timeout keeps the failing calls below short.
                other.Port.ReadTimeout = 200;
                // In bootloader mode neither identification nor uptime gets an answer, so both
                // return false.
                Assert.False(RioModule.GetLoggerInformation(other.Port, out serial, out hwID, out partID, out version, 1));
                int upTime;
                Assert.False(RioModule.GetUpTime(other.Port, out upTime, 1));
            }
        }
    }
}
