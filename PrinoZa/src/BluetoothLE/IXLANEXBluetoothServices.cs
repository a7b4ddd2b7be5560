/*
 * Wraps a wclBluetooth GATT client to exchange text commands with one BLE device. The constructor
 * opens the Bluetooth manager, picks the first available radio and hooks the client events.
 * Connect starts the connection, and on a successful connect the OnConnect handler waits for the
 * connected state, finds the data exchange characteristic and subscribes to its notifications.
 * WriteRegisters, ReadRegisters and WriteIXLANEXConfigCommand build text commands that a
 * BackgroundWorker writes to the device. Each notification is decoded as ASCII and fed to the
 * static BleModbusDataRequest, which all instances share, and Close unhooks the events,
 * disconnects and releases the manager.
 */
using System;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.ComponentModel;

namespace PrinoZa.BluetoothLE
{
    public class IXLANEXBluetoothServices
    {
        #region Attribute Collection
        /// <summary>
        /// Compared by exact string equality with the service's LongUuid.ToString(), so its casing
        /// and format must match that output.
        /// </summary>
        private const string IXLANEX_BLE_SERVICE = "49535343-fe7d-4ae5-8fa9-9fafd205e455";
        /// <summary>
        /// Matched the same way against each characteristic. A short UUID is first formatted as
        /// four hex digits, which cannot equal this longer string.
        /// </summary>
        private const string IXLANEX_DATA_EXCHANGE_CHARACTERISTIC = "49535343-1e4d-4bd9-ba61-23c647249616";

        /// <summary>
        /// Filled by ReadServices and ReadCharacteristics during discovery. GattCharacteristics
        /// ends up holding the characteristics read for the last service that matched.
        /// </summary>
        private wclBluetooth.wclGattService[] GattServices;
        private wclBluetooth.wclGattCharacteristic[] GattCharacteristics;

        /// <summary>
        /// Set by the disconnect handler. Connect resets it before disconnecting and then waits on
        /// it for up to 1000 ms.
        /// </summary>
        private ManualResetEvent ClientDisconnectedEvent = new ManualResetEvent(false);

        /// <summary>
        /// Every command write targets this characteristic. It is assigned during discovery only
        /// when the data exchange UUID is found.
        /// </summary>
        private wclBluetooth.wclGattCharacteristic DataExchangeCharacteristic;

        /// <summary>
        /// Because the field is static, all instances and any other code read replies through this
        /// one request object.
        /// </summary>
        public static BleDataRequest BleModbusDataRequest = new BleDataRequest();
        /// <summary>
        /// Runs SendCommand away from the calling thread. Each public send method passes its
        /// command here only when no earlier send is still running.
        /// </summary>
        private System.ComponentModel.BackgroundWorker SendWriteCmdBGW;

        private long DeviceAddress
        {
            get;
            set;
        }

        #endregion // Attribute Collection

        #region Class Properties

        /// <summary>
        /// These setters are public, but the event handlers are hooked on the Client created in the
        /// constructor.
        /// </summary>
        public wclBluetooth.wclBluetoothManager Manager
        { get; set; }

        public wclBluetooth.wclGattClient Client
        { get; set; }

        public wclBluetooth.wclBluetoothRadio Radio
        { get; set; }

        #endregion // Class Properties


        #region Constructor and Deconstructor
        /// <summary>
        /// Order matters here. The manager must be opened before GetRadio can list radios, and when
        /// no radio is found the manager is closed again before throwing. The client events are
        /// hooked only once both checks have passed.
        /// </summary>
        public IXLANEXBluetoothServices()
        {
            SendWriteCmdBGW = new BackgroundWorker();
            SendWriteCmdBGW.DoWork += SendWriteCmdBGW_DoWork;
            SendWriteCmdBGW.WorkerSupportsCancellation = true;
            SendWriteCmdBGW.RunWorkerCompleted += SendWriteCmdBGW_RunWorkerCompleted;

            //-----------------------------------------------------------------
            Manager = new wclBluetooth.wclBluetoothManager();
            Client = new wclBluetooth.wclGattClient();

            int errorCode = Manager.Open();
            if (errorCode != 0)
            {
                // The error code is turned into text by WCLErrorIds, which falls back to a hex
                // code for values it does not list.
                throw new Exception(string.Format("Failed to open Bluetooth manager. {0}", WCLErrorIds.GetErrorText(errorCode)));
            }

            Radio = GetRadio();
            if (Radio is null)
            {
                Manager.Close();
                throw new Exception("Failed to find a Bluetooth radio. ");
            }

            Client.OnDisconnect += Client_OnDisconnect;
            Client.OnConnect += Client_OnConnect;
            Client.OnCharacteristicChanged += Client_OnCharacteristicChanged;
        }

        /// <summary>
        /// Checks every 50 ms, for up to 2000 ms, for the client to report connected. Service
        /// discovery then runs even if the timeout expired. A failed connect reads no services.
        /// </summary>
        private void Client_OnConnect(object Sender, int Error)
        {
            if (Error != 0)
            {
                return;
            }
            Stopwatch timer = new Stopwatch();
            timer.Start();
            do
            {
                Thread.Sleep(50);
            }
            while (
                (Client.State != wclCommunication.wclClientState.csConnected)
                && (timer.ElapsedMilliseconds < 2000)
                );
            var temp = Client.State;
            // Discovery errors are thrown from inside this event handler, not returned to the
            // caller of Connect.
            GetIXLANEXServices();
        }

        /// <summary>
        /// Wakes Connect, which waits on this event after asking the client to disconnect. The
        /// reason code is not used.
        /// </summary>
        private void Client_OnDisconnect(object Sender, int Reason)
        {
            ClientDisconnectedEvent.Set();
        }

        /// <summary>
        /// Handles each notification on its own. Empty payloads are dropped; the rest is decoded
        /// and passed to ParseReply, which accumulates partial text across calls. Exceptions from
        /// decoding or parsing are caught so they do not escape the handler.
        /// </summary>
        private void Client_OnCharacteristicChanged(object Sender, ushort Handle, byte[] Value)
        {
            if (Value is null || Value.Length == 0)
            {
                return;
            }

            try
            {
                string receiveString = GetString(Value);
                BleModbusDataRequest.ParseReply(receiveString);
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// ASCII decoding turns any byte above 127 into '?', which ParseReply treats as a separator
        /// because it extracts only digits.
        /// </summary>
        private static string GetString(byte[] bytes)
        {

            return Encoding.ASCII.GetString(bytes);
        }

        /// <summary>
        /// Runs discovery in three steps: read all services, read the characteristics of the
        /// IXLANEX service with up to four attempts, then enable notifications on the data exchange
        /// characteristic. Each failure throws, so returning normally means a subscription was
        /// made.
        /// </summary>
        private void GetIXLANEXServices()
        {
            bool subscribedToUpdateReceive = false;
            GattServices = null;
            // A non-zero return code is reported as eight hex digits, for example 5 becomes
            // 0x00000005.
            int returnCode = Client.ReadServices(wclBluetooth.wclGattOperationFlag.goNone, out GattServices);
            if (returnCode != 0)
            {
                throw new System.Exception("Failed to read IXLANEX services. Error: 0x" + returnCode.ToString("X8"));
            }
            if (GattServices is null)
            {
                throw new System.Exception("Failed to read IXLANEX services !");
            }
            foreach (wclBluetooth.wclGattService wclService in GattServices)
            {
                var thisWclService = wclService;
                // 16-bit UUIDs are Bluetooth SIG assigned ones, so only the IXLANEX service, with
                // its full 128-bit UUID, is searched.
                if (!thisWclService.Uuid.IsShortUuid && thisWclService.Uuid.LongUuid.ToString() == IXLANEX_BLE_SERVICE)
                {
                    // retryCnt goes from 0 to 4 before the loop test fails, so ReadCharacteristics
                    // is tried at most four times with 250 ms between attempts. After the fourth
                    // failure, the checks below handle whatever GattCharacteristics holds.
                    int retryCnt = 0;
                    do
                    {
                        GattCharacteristics = null;
                        returnCode = Client.ReadCharacteristics(thisWclService, wclBluetooth.wclGattOperationFlag.goNone, out GattCharacteristics);
                        if (returnCode == 0)
                        {
                            break;
                        }
                        retryCnt++;
                        Thread.Sleep(250);
                    }
                    while (retryCnt <= 3);
                }
            }

            if (GattCharacteristics is null)
            {
                throw new System.Exception("Failed to read IXLANEX characteristics !");
            }
            else if (GattCharacteristics.Count() == 0)
            {
                throw new System.Exception("Failed to read IXLANEX characteristics !");
            }

            // Every characteristic is checked, so a UUID that appears twice would be configured
            // and subscribed twice.
            foreach (wclBluetooth.wclGattCharacteristic wclCharacteristic in GattCharacteristics)
            {
                var thisWclCharacteristic = wclCharacteristic;
                // find the characteristic that matches the BLE service that we are interested in
                // IE, IXLANEX_DATA_EXCHANGE_CHARACTERISTIC for for data exchange
                string currentCharacteristicBleFormat;
                if (thisWclCharacteristic.Uuid.IsShortUuid)
                {
                    // A short UUID becomes four uppercase hex digits, for example 0x2A19 gives
                    // "2A19".
                    currentCharacteristicBleFormat = thisWclCharacteristic.Uuid.ShortUuid.ToString("X4");
                }
                else
                {
                    currentCharacteristicBleFormat = thisWclCharacteristic.Uuid.LongUuid.ToString();
                }
                if (currentCharacteristicBleFormat.Trim() == IXLANEX_DATA_EXCHANGE_CHARACTERISTIC)
                {
                    DataExchangeCharacteristic = new wclBluetooth.wclGattCharacteristic();
                    DataExchangeCharacteristic = thisWclCharacteristic;
                    // The flags are set before WriteClientConfiguration receives this
                    // characteristic. Subscribe is called only if that configuration call returned
                    // 0.
                    DataExchangeCharacteristic.IsNotifiable = true;
                    DataExchangeCharacteristic.IsIndicatable = false;
                    returnCode = Client.WriteClientConfiguration(DataExchangeCharacteristic, true,
                                                                wclBluetooth.wclGattOperationFlag.goNone,
                                                                wclBluetooth.wclGattProtectionLevel.plNone);
                    if (returnCode != 0)
                    {
                        throw new System.Exception("Failed to update Client configuration for characteristic " + currentCharacteristicBleFormat);
                    }
                    // The subscription is counted only when both calls return 0. Either failure
                    // throws with the characteristic's UUID text.
                    returnCode = Client.Subscribe(DataExchangeCharacteristic);
                    if (returnCode != 0)
                    {
                        throw new System.Exception("Failed to subscribe to update notification for characteristic " + currentCharacteristicBleFormat);
                    }
                    subscribedToUpdateReceive = true;
                }
            }

            // Reached when characteristics were read but none matched the data exchange UUID.
            if (!subscribedToUpdateReceive)
            {
                throw new System.Exception("Failed to subscribe to IXLANEX data exchange characteristic !");
            }
        }

        /// <summary>
        /// Scans radios in manager index order and returns the first whose Available flag is set.
        /// It returns null when none is available, which the constructor treats as fatal.
        /// </summary>
        private wclBluetooth.wclBluetoothRadio GetRadio()
        {
            for (int i = 0; i < Manager.Count; i++)
            {
                if (Manager[i].Available)
                {
                    return Manager[i];
                }
            }
            return null;
        }
        private void SendWriteCmdBGW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            if (e.Result is bool commsSuccess)
            {
                // this is the return result from the background task.
                bool result = commsSuccess;
            }
        }

        /// <summary>
        /// Runs on a worker thread. e.Argument must be the command string given to RunWorkerAsync,
        /// and the bool from SendCommand becomes the result seen in RunWorkerCompleted.
        /// </summary>
        private void SendWriteCmdBGW_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // get the input args that was passes in. should be teh command string
            string inputArgs = (string)e.Argument;
            bool commsSuccess = SendCommand(inputArgs);

            // return the result as true/ false of wether the send was successful.
            e.Result = commsSuccess;
        }

        #endregion // Constructor and Destructor

        #region Public Functions 


        /// <summary>
        /// Puts CR LF on both sides of the command and writes it as ASCII bytes to the data
        /// exchange characteristic, so "mb 10-12f3;" goes out as "\r\nmb 10-12f3;\r\n". Returns
        /// true only when the write returns 0; any exception yields false.
        /// </summary>
        private bool SendCommand(string cmdStr)
        {
            bool commsSuccess = false;
            try
            {
                byte[] data;
                string commandString = "\r\n" + cmdStr + "\r\n";
                data = Encoding.ASCII.GetBytes(commandString);
                if (Client.WriteCharacteristicValue(DataExchangeCharacteristic, data, wclBluetooth.wclGattProtectionLevel.plNone) == 0)
                {
                    commsSuccess = true;
                }
                else
                {
                    commsSuccess = false;
                }
            }
            catch (Exception ex)
            {

            }

            return commsSuccess;
        }

        /// <summary>
        /// Only starts a connection. Service discovery happens later in the OnConnect handler, so a
        /// normal return does not mean notifications are set up. An existing connection is dropped
        /// first, with a wait of up to 1000 ms for the disconnect event, and the connect goes ahead
        /// even if that wait times out.
        /// </summary>
        public void Connect(long deviceAddress)
        {
            try
            {
                if (Client is null)
                {
                    throw new Exception("Bluetooth Client is NULL");
                }

                if (Radio is null)
                {
                    throw new Exception("Failed to find a Bluetooth radio. ");
                }
                DeviceAddress = deviceAddress;
                if (Client.State != wclCommunication.wclClientState.csDisconnected)
                {
                    ClientDisconnectedEvent.Reset();
                    Client.Disconnect();
                    ClientDisconnectedEvent.WaitOne(1000);
                }
                Client.Address = deviceAddress;
                int errorCode = Client.Connect(Radio);
                if (errorCode != 0)
                {
                    throw new Exception(WCLErrorIds.GetErrorText(errorCode));
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Unhooks the handlers before disconnecting, so the disconnect calls nothing in this
        /// object, then closes the manager and drops all three references. Afterwards Connect
        /// throws on the null client, so this instance cannot reconnect.
        /// </summary>
        public void Close()
        {
            try
            {
                var temp = Radio; // make sure Radio object is not deleted by the C-Sharp garbage collection until we close the comms.
                if (Client != null)
                {
                    Client.OnDisconnect -= Client_OnDisconnect;
                    Client.OnConnect -= Client_OnConnect;
                    Client.OnCharacteristicChanged -= Client_OnCharacteristicChanged;
                    Client.Disconnect();
                }

                if (Manager != null)
                {
                    Manager.Close();
                }
                Radio = null;
                Client = null;
                Manager = null;
            }
            catch (System.Exception ex)
            {
            }
        }

        /// <summary>
        /// Builds "mb &lt;start&gt;-&lt;end&gt;f16; v1,v2,..." with end = start + count - 1. Start
        /// 100 with values {5, 7} gives "mb 100-101f16; 5,7", and a single value 5 gives "mb
        /// 100-100f16; 5". A reply containing this text matches the write pattern in
        /// BleDataRequest, which then sets GotDataEvent without storing data. While the worker is
        /// busy the command is skipped, and the method still returns normally.
        /// </summary>
        public void WriteRegisters(int startRegister, ushort[] values)
        {
            try
            {
                int numValues = values.Count();
                string writeCmd = "mb ";
                if (numValues == 1)
                {
                    writeCmd += string.Format("{0}-{0}f16; {1}",
                                              startRegister.ToString(),
                                              values[0].ToString());
                }
                else
                {
                    int endRegister = startRegister + numValues - 1;
                    writeCmd += string.Format("{0}-{1}f16; ",
                                              startRegister.ToString(),
                                              endRegister.ToString());
                    for (int i = 0; i < numValues; i++)
                    {
                        writeCmd += values[i].ToString();
                        if (i < numValues - 1)
                        {
                            writeCmd += ",";
                        }
                    }
                }

                // use the background worker to send the command to the device.
                if (!SendWriteCmdBGW.IsBusy)
                {
                    SendWriteCmdBGW.RunWorkerAsync(writeCmd);
                }

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds "mb &lt;start&gt;-&lt;end&gt;f3;" with end = start + count - 1. Start 10 with 3
        /// registers gives "mb 10-12f3;", from which BleDataRequest expects 3 values. The
        /// single-register form adds a trailing space, "mb 10-10f3; ", which the pattern still
        /// matches. As with the other send methods, the command is skipped while the worker is
        /// busy.
        /// </summary>
        public void ReadRegisters(int startRegister, int numRegisters)
        {
            try
            {
                string writeCmd = "mb ";
                if (numRegisters == 1)
                {
                    writeCmd += string.Format("{0}-{0}f3; ",
                                              startRegister.ToString());
                }
                else
                {
                    int endRegister = startRegister + numRegisters - 1;
                    writeCmd += string.Format("{0}-{1}f3;",
                                              startRegister.ToString(),
                                              endRegister.ToString());
                }
                // use the background worker to send the command to the device.
                if (!SendWriteCmdBGW.IsBusy)
                {
                    SendWriteCmdBGW.RunWorkerAsync(writeCmd);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends the text as given, apart from the CR LF framing added by SendCommand. Nothing here
        /// touches BleModbusDataRequest.
        /// </summary>
        public void WriteIXLANEXConfigCommand(string command)
        {
            try
            {
                // use the background worker to send the command to the device.
                if (!SendWriteCmdBGW.IsBusy)
                {
                    SendWriteCmdBGW.RunWorkerAsync(command);
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion // Public Functions 

        #region Helper functions
        public static void LogBluetoothComms(MethodBase mb, string logString)
        {

        }
        #endregion // Helper functions
    }
}
