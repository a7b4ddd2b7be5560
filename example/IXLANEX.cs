/*
 * Command handlers that take positional arguments, with the port or peripheral first, and return
 * an integer exit code that is 1 when a port cannot be opened. The register, configuration,
 * certificate, cellular and IP handlers share WithConsole, which opens a ConsoleDataRequests port,
 * runs the handler's lambda and then closes the port. Setting opens its own serial port at 115200
 * baud and maps a setting name to an IXLANEXModule call. Ble writes and reads registers over
 * Bluetooth LE, using the shared request's GotDataEvent to wait for each reply.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using PrinoZa.BluetoothLE;
using PrinoZa.ConsoleServices;
using PrinoZa.IXLANEX;
using PrinoZa.SerialIO;

namespace PrinoZa.Example
{
    /// <summary>
    /// The IXLANEX module's jobs: its serial console, one setting at a time, Bluetooth LE.
    /// </summary>
    public static partial class Program
    {
        /// <summary>
        /// Returns 1 without calling run when the port fails to open. Otherwise it returns run's
        /// result, and ClosePort sits in finally so an exception thrown inside run still releases
        /// the port.
        /// </summary>
        private static int WithConsole(string port, Func<ConsoleDataRequests, int> run)
        {
            ConsoleDataRequests console = new ConsoleDataRequests();
            if (!console.OpenPort(port))
            {
                Console.WriteLine("Could not open " + port);
                return 1;
            }
            try
            {
                return run(console);
            }
            finally
            {
                console.ClosePort();
            }
        }

        /// <summary>
        /// Arguments are the port, a start register and an optional comma list of values. With
        /// values, it writes them and then reads back the same count: "5 10,20" writes registers 5
        /// and 6 and prints two values. Without values, it prints only the register at start.
        /// </summary>
        private static int Registers(string[] args)
        {
            return WithConsole(args[0], console =>
            {
                int start = int.Parse(args[1]);
                int count = 1;
                if (args.Length > 2)
                {
                    ushort[] values = args[2].Split(',').Select(ushort.Parse).ToArray();
                    console.WriteRegisters(start, values);
                    Thread.Sleep(100);
                    count = values.Length;
                }
                Console.WriteLine(string.Join(",", console.ReadRegisters(start, count)));
                return 0;
            });
        }

        private static int Config(string[] args)
        {
            return WithConsole(args[0], console =>
            {
                string value;
                // A missing third argument becomes an empty string. The returned value is printed
                // even when ok is false.
                bool ok = console.ConfigurationCmd(args[1], out value, 3, args.Length > 2 ? args[2] : string.Empty);
                Console.WriteLine(value);
                return ok ? 0 : 1;
            });
        }

        private static int Certificate(string[] args)
        {
            // args[2] is a file path whose whole text is sent under the name args[1]. If
            // File.ReadAllText throws, WithConsole still closes the port.
            return WithConsole(args[0], console => Print(console.WriteCertificateOrKey(args[1], File.ReadAllText(args[2]))));
        }

        private static int Cellular(string[] args)
        {
            return WithConsole(args[0], console =>
            {
                IXLANEXCellularInfo info;
                // The read's own result is not checked, and the handler returns 0 whatever it
                // reports.
                console.ReadCellularInfo(out info);
                foreach (var item in info.CellularInformationCollection)
                {
                    Console.WriteLine(item.Key + " " + item.Value);
                }
                return 0;
            });
        }

        private static int Ip(string[] args)
        {
            return WithConsole(args[0], console =>
            {
                IXLANEX_IP_Info info;
                console.ReadIpInfo(out info);
                // Prints the pp1 pairs followed by the st0 pairs as one list.
                foreach (var item in info.pp1InfoCollection.Concat(info.st0InfoCollection))
                {
                    Console.WriteLine(item.Key + " " + item.Value);
                }
                return 0;
            });
        }

        private static int Setting(string[] args)
        {
            // OpenPort can return null, which is checked below. A null resource is allowed by
            // using and is simply not disposed.
            using (SerialPortIo portIO = SerialPortIo.OpenPort(new SerialPortConfig(args[0], 115200), 1, null))
            {
                if (portIO == null)
                {
                    Console.WriteLine("Could not open " + args[0]);
                    return 1;
                }
                string value = args.Length > 2 ? args[2] : string.Empty;
                // The profile defaults to "1" and is used only by the two telemetry settings, so
                // "telemetry 1 2" targets profile 2.
                string profile = args.Length > 3 ? args[3] : "1";
                string result;
                bool ok;
                switch (args[1])
                {
                    case "apn": ok = IXLANEXModule.AccessPointName(portIO.Port, out result, 2, value); break;
                    case "mqtt": ok = IXLANEXModule.MqttEnable(portIO.Port, out result, 2, value); break;
                    case "broker": ok = IXLANEXModule.MqttBrokerAddress(portIO.Port, out result, 2, value); break;
                    case "broker-port": ok = IXLANEXModule.MqttBrokerPort(portIO.Port, out result, 2, value); break;
                    case "azure": ok = IXLANEXModule.AzureEnable(portIO.Port, out result, 2, value); break;
                    case "azure-mode": ok = IXLANEXModule.AzureMode(portIO.Port, out result, 2, value); break;
                    case "sparkplug": ok = IXLANEXModule.SparkplugEnable(portIO.Port, out result, 2, value); break;
                    case "lora": ok = IXLANEXModule.LoRaEnable(portIO.Port, out result, 2, value); break;
                    case "lora-period": ok = IXLANEXModule.LoRaTelemetryPeriod(portIO.Port, out result, 2, value); break;
                    case "telemetry": ok = IXLANEXModule.MqttTelemetryProfileEnable(portIO.Port, out result, profile, 2, value); break;
                    case "telemetry-period": ok = IXLANEXModule.MqttTelemetryProfilePeriod(portIO.Port, out result, profile, 2, value); break;
                    // An unknown name returns 2, which keeps bad input apart from a failed command
                    // (1).
                    default: Console.WriteLine("Unknown setting " + args[1]); return 2;
                }
                Console.WriteLine(ok ? result : "Failed");
                return ok ? 0 : 1;
            }
        }

        private static int Ble(string[] args)
        {
            // The peripheral is chosen through this environment variable before the services
            // object is created and connected.
            Environment.SetEnvironmentVariable("WCL_PERIPHERAL", args[0]);
            int start = int.Parse(args[1]);
            ushort[] values = args[2].Split(',').Select(ushort.Parse).ToArray();
            IXLANEXBluetoothServices ble = new IXLANEXBluetoothServices();
            // This request object is static and shared. Resetting its GotDataEvent before each
            // send makes the following wait return only after a signal for that send.
            BleDataRequest request = IXLANEXBluetoothServices.BleModbusDataRequest;
            try
            {
                ble.Connect(0);
                Thread.Sleep(500);
                request.GotDataEvent.Reset();
                ble.WriteRegisters(start, values);
                // A timeout waiting on the write is not treated as failure. Only a timed-out or
                // empty read returns 1.
                request.GotDataEvent.WaitOne(2000);
                Thread.Sleep(100);
                request.GotDataEvent.Reset();
                ble.ReadRegisters(start, values.Length);
                if (!request.GotDataEvent.WaitOne(2000) || !request.IsDataAvailable())
                {
                    Console.WriteLine("No registers read");
                    return 1;
                }
                Console.WriteLine(string.Join(",", request.GetDataBuffer()));
                // An optional fourth argument is sent as a config command after the register
                // exchange; no reply is awaited, only a 300 ms pause.
                if (args.Length > 3)
                {
                    Thread.Sleep(100);
                    ble.WriteIXLANEXConfigCommand(args[3]);
                    Thread.Sleep(300);
                    Console.WriteLine("Sent: " + args[3]);
                }
                return 0;
            }
            finally
            {
                // Close runs in finally, so the connection is released on an early return or an
                // exception.
                ble.Close();
            }
        }
    }
}
