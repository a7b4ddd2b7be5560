// Stand-in for the commercial wclBluetooth library, which NuGet does not serve. It has only the
// members that PrinoZa.BluetoothLE calls, one radio and one peripheral: the IXLANEX module
// stand-in (stubs/ixlanex), reached over TCP at the address in the WCL_PERIPHERAL setting
// (environment, host:port). The peripheral has one service with the IXLANEX data exchange
// characteristic, listed before another 128-bit service of its own; a value written to the
// characteristic goes to the module's console, and each piece of the console's output (2-byte
// length, then the bytes) comes back as a notification.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace wclCommunication
{
    public enum wclClientState { csDisconnected, csConnecting, csConnected, csDisconnecting }
}

namespace wclBluetooth
{
    using wclCommunication;

    public enum wclGattOperationFlag { goNone }

    public enum wclGattProtectionLevel { plNone }

    public delegate void wclClientConnectionConnectEvent(object Sender, int Error);

    public delegate void wclClientConnectionDisconnectEvent(object Sender, int Reason);

    public delegate void wclGattCharacteristicChangedEvent(object Sender, ushort Handle, byte[] Value);

    /// <summary>
    /// Where the peripheral is reached, from the WCL_PERIPHERAL setting (host:port).
    /// </summary>
    public static class Peripheral
    {
        public const string ServiceUuid = "49535343-fe7d-4ae5-8fa9-9fafd205e455";
        public const string DataExchangeUuid = "49535343-1e4d-4bd9-ba61-23c647249616";
        public const ushort DataExchangeHandle = 0x20;
        public const string OtherServiceUuid = "5a0b6c1e-2f3d-4e8a-9b7c-1d2e3f405162";
        public const string OtherCharacteristicUuid = "5a0b6c1f-2f3d-4e8a-9b7c-1d2e3f405162";

        public static string Address
        {
            get { return Environment.GetEnvironmentVariable("WCL_PERIPHERAL"); }
        }
    }

    public struct wclGattUuid
    {
        public bool IsShortUuid;
        public ushort ShortUuid;
        public Guid LongUuid;
    }

    public class wclGattService
    {
        public wclGattUuid Uuid;
        public ushort Handle;
    }

    public class wclGattCharacteristic
    {
        public wclGattUuid Uuid;
        public ushort Handle;
        public bool IsNotifiable;
        public bool IsIndicatable;
    }

    public class wclBluetoothRadio
    {
        public bool Available
        {
            // This stub always gives true, whereas the library reports whether the radio is
            // actually usable.
            get { return true; }
        }
    }

    public class wclBluetoothManager
    {
        private readonly List<wclBluetoothRadio> radios = new List<wclBluetoothRadio>();

        public int Open()
        {
            radios.Clear();
            // Open always yields exactly one radio here without looking for Bluetooth hardware;
            // the library lists the radios it finds.
            radios.Add(new wclBluetoothRadio());
            return 0;
        }

        public int Close()
        {
            radios.Clear();
            return 0;
        }

        public int Count
        {
            get { return radios.Count; }
        }

        public wclBluetoothRadio this[int index]
        {
            get { return radios[index]; }
        }
    }

    public class wclGattClient
    {
        /// <summary>Not connected, or the peripheral is out of reach.</summary>
        public const int WCL_E_BLUETOOTH_LE_DEVICE_NOT_FOUND = 0x00051018;
        /// <summary>The characteristic was not subscribed for notifications.</summary>
        public const int WCL_E_BLUETOOTH_LE_ATTRIBUTE_NOT_FOUND = 0x0005101A;

        private bool subscribed;
        private TcpClient link;

        public event wclClientConnectionConnectEvent OnConnect;
        public event wclClientConnectionDisconnectEvent OnDisconnect;
        public event wclGattCharacteristicChangedEvent OnCharacteristicChanged;

        public wclClientState State { get; private set; }
        public long Address { get; set; }

        /// <summary>
        /// Connects on another thread and raises OnConnect there, as the library does. A
        /// peripheral that does not answer gives an error code.
        /// </summary>
        public int Connect(wclBluetoothRadio radio)
        {
            string[] address = (Peripheral.Address ?? string.Empty).Split(':');
            try
            {
                link = new TcpClient(address[0], int.Parse(address[1]));
            }
            catch (Exception)
            {
                return WCL_E_BLUETOOTH_LE_DEVICE_NOT_FOUND;
            }
            State = wclClientState.csConnecting;
            new Thread(Receive) { IsBackground = true }.Start();
            new Thread(() =>
            {
                State = wclClientState.csConnected;
                OnConnect?.Invoke(this, 0);
            }) { IsBackground = true }.Start();
            return 0;
        }

        /// <summary>
        /// Each piece of the peripheral's output becomes one notification, when subscribed.
        /// </summary>
        private void Receive()
        {
            try
            {
                BinaryReader reader = new BinaryReader(link.GetStream());
                while (true)
                {
                    byte[] size = reader.ReadBytes(2);
                    if (size.Length < 2)
                    {
                        break;
                    }
                    byte[] piece = reader.ReadBytes((size[0] << 8) | size[1]);
                    if (subscribed)
                    {
                        OnCharacteristicChanged?.Invoke(this, Peripheral.DataExchangeHandle, piece);
                    }
                }
            }
            catch (Exception) { }
        }

        public int Disconnect()
        {
            if (State == wclClientState.csDisconnected)
            {
                return WCL_E_BLUETOOTH_LE_DEVICE_NOT_FOUND;
            }
            State = wclClientState.csDisconnected;
            subscribed = false;
            link.Close();
            OnDisconnect?.Invoke(this, 0);
            return 0;
        }

        public int ReadServices(wclGattOperationFlag flag, out wclGattService[] services)
        {
            services = null;
            if (State != wclClientState.csConnected)
            {
                return WCL_E_BLUETOOTH_LE_DEVICE_NOT_FOUND;
            }
            services = new[]
            {
                new wclGattService { Uuid = new wclGattUuid { IsShortUuid = true, ShortUuid = 0x180A }, Handle = 0x01 },
                new wclGattService { Uuid = new wclGattUuid { LongUuid = new Guid(Peripheral.ServiceUuid) }, Handle = 0x10 },
                new wclGattService { Uuid = new wclGattUuid { LongUuid = new Guid(Peripheral.OtherServiceUuid) }, Handle = 0x30 }
            };
            return 0;
        }

        public int ReadCharacteristics(wclGattService service, wclGattOperationFlag flag, out wclGattCharacteristic[] characteristics)
        {
            characteristics = null;
            if (State != wclClientState.csConnected)
            {
                return WCL_E_BLUETOOTH_LE_DEVICE_NOT_FOUND;
            }
            if (service.Uuid.IsShortUuid)
            {
                characteristics = new[] { new wclGattCharacteristic { Uuid = new wclGattUuid { IsShortUuid = true, ShortUuid = 0x2A29 }, Handle = 0x02 } };
            }
            else if (service.Handle == 0x30)
            {
                characteristics = new[] { new wclGattCharacteristic { Uuid = new wclGattUuid { LongUuid = new Guid(Peripheral.OtherCharacteristicUuid) }, Handle = 0x31 } };
            }
            else
            {
                characteristics = new[]
                {
                    new wclGattCharacteristic { Uuid = new wclGattUuid { IsShortUuid = true, ShortUuid = 0x2A00 }, Handle = 0x11 },
                    new wclGattCharacteristic { Uuid = new wclGattUuid { LongUuid = new Guid(Peripheral.DataExchangeUuid) }, Handle = Peripheral.DataExchangeHandle, IsNotifiable = true }
                };
            }
            return 0;
        }

        public int WriteClientConfiguration(wclGattCharacteristic characteristic, bool subscribe, wclGattOperationFlag flag, wclGattProtectionLevel protection)
        {
            if (State != wclClientState.csConnected)
            {
                return WCL_E_BLUETOOTH_LE_DEVICE_NOT_FOUND;
            }
            if (characteristic.Handle != Peripheral.DataExchangeHandle)
            {
                return WCL_E_BLUETOOTH_LE_ATTRIBUTE_NOT_FOUND;
            }
            subscribed = subscribe;
            return 0;
        }

        public int Subscribe(wclGattCharacteristic characteristic)
        {
            return ((State == wclClientState.csConnected) && subscribed) ? 0 : WCL_E_BLUETOOTH_LE_ATTRIBUTE_NOT_FOUND;
        }

        /// <summary>
        /// Sends the value to the peripheral's console.
        /// </summary>
        public int WriteCharacteristicValue(wclGattCharacteristic characteristic, byte[] value, wclGattProtectionLevel protection)
        {
            if (State != wclClientState.csConnected)
            {
                return WCL_E_BLUETOOTH_LE_DEVICE_NOT_FOUND;
            }
            // This stub also refuses a write until notifications were switched on through
            // WriteClientConfiguration, returning the attribute-not-found code. A GATT write in
            // the library does not depend on a subscription.
            if (!subscribed || (characteristic.Handle != Peripheral.DataExchangeHandle))
            {
                return WCL_E_BLUETOOTH_LE_ATTRIBUTE_NOT_FOUND;
            }
            link.GetStream().Write(value, 0, value.Length);
            return 0;
        }
    }
}
