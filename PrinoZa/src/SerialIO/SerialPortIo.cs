/*
 * Opens a serial port from a SerialPortConfig after running SerialPortFixer on its name, then
 * discards both buffers. Teardown first stops the port stream's background event loop through
 * reflection on private framework fields, then closes the stream and finally the port. OpenPort
 * wraps construction in a retry loop that closes a previous instance before each attempt and
 * returns null when every attempt fails.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Threading;


namespace PrinoZa.SerialIO
{
    public class SerialPortIo : ISerialPortIo, IDisposable
    {
        private readonly SerialPort _port;
        private readonly Stream _internalSerialStream;

        public SerialPortIo(SerialPortConfig portConfig)
        {
            if (portConfig == null)
                throw new ArgumentNullException(@"portConfig");

            SerialPortFixer.Execute(portConfig.Name);

            var portCan = new SerialPort(portConfig.Name, portConfig.BaudRate, portConfig.Parity, portConfig.DataBits, portConfig.StopBits)
            {
                RtsEnable = portConfig.RtsEnable,
                DtrEnable = portConfig.DtrEnable,
                ReadTimeout = 5000,
                WriteTimeout = 5000
            };
            // If Open throws, the exception leaves the constructor directly; the cleanup below
            // covers only the steps after the port is open.
            portCan.Open();

            try
            {
                _internalSerialStream = portCan.BaseStream;
                _port = portCan;
                _port.DiscardInBuffer();
                _port.DiscardOutBuffer();
            }
            catch (Exception)
            {
                // _internalSerialStream is still null if reading BaseStream threw, so the stream
                // is taken from SerialPort's private field instead. If that field does not exist,
                // the original exception is rethrown without cleanup.
                var stream = _internalSerialStream;

                if (stream == null)
                {
                    var field = typeof(SerialPort).GetField("internalSerialStream", BindingFlags.NonPublic | BindingFlags.Instance);

                    if (field == null)
                        throw;

                    stream = (Stream) field.GetValue(portCan);
                }
                SafeDisconnect(portCan, stream);

                throw;
            }
        }

        public SerialPort Port
        {
            get { return _port; }
        }

        public string PortName
        {
            get { return _port.PortName; }
        }


        /// <summary>
        /// Destroys the SerialPortIo obj.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Destroys the SerialPortIo obj.
        /// </summary>
        /// <param name="disposing">The disposing.</param>
        protected void Dispose(bool disposing)
        {
            SafeDisconnect(_port, _internalSerialStream);

            if (disposing)
                GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Fixes an issue with the internal thread in <see cref="SerialPort"/> which needs to be closed before the stream closes.
        /// </summary>
        /// <param name="port">The port.</param>
        /// <param name="internalSerialStream"></param>
        private static void SafeDisconnect(SerialPort port, Stream internalSerialStream)
        {
            GC.SuppressFinalize(port);
            GC.SuppressFinalize(internalSerialStream);

            ShutdownEventLoopHandler(internalSerialStream);

            // The stream closes before the port, and a failure in either Close is ignored so the
            // other Close still runs.
            try
            {
                internalSerialStream.Close();
            }
            catch (Exception) { }

            try
            {
                port.Close();
            }
            catch (Exception) { }
        }

        private static void ShutdownEventLoopHandler(Stream internalSerialStream)
        {
            try
            {
                // If any looked-up private field is absent, the method returns quietly and the
                // loop is left running. A null eventRunner value throws on GetType, and the catch
                // swallows that.
                var eventLoopPropInfo = internalSerialStream.GetType().GetField("eventRunner", BindingFlags.Instance | BindingFlags.NonPublic);
                if (eventLoopPropInfo == null)
                    return;

                var eventLoop = eventLoopPropInfo.GetValue(internalSerialStream);
                var eventLoopType = eventLoop.GetType();
                var queueEndEventLoopValue = eventLoopType.GetField("endEventLoop", BindingFlags.Instance | BindingFlags.NonPublic);

                var eventLoopEndEvent = eventLoopType.GetField("eventLoopEndedSignal", BindingFlags.NonPublic | BindingFlags.Instance);

                var eventWaithandle = eventLoopType.GetField("waitCommEventWaitHandle", BindingFlags.Instance | BindingFlags.NonPublic);

                if ((queueEndEventLoopValue == null) || (eventLoopEndEvent == null) || (eventWaithandle == null))
                    return;

                var ended = (WaitHandle) eventLoopEndEvent.GetValue(eventLoop);
                var waiter = (ManualResetEvent) eventWaithandle.GetValue(eventLoop);

                // Sets the loop's end flag, then signals its wait handle and waits up to 2000 ms
                // for the ended signal, repeating the signal until the loop reports that it
                // stopped.
                queueEndEventLoopValue.SetValue(eventLoop, true);

                do
                    waiter.Set();
                while (!ended.WaitOne(2000));
            }
            catch (Exception)
            {
                /* IGNORE */
            }
        }

        ////////// STATIC ////////////////////////////////////////////

        public static void ClosePort(SerialPortIo sIOPort)
        {
            if (sIOPort != null)
            {
                sIOPort.Dispose();
                // Clears only the parameter; the caller's variable still refers to the disposed
                // object.
                sIOPort = null;
            }
        }


        public static SerialPortIo OpenPort(SerialPortConfig spConfig, int retries, SerialPortIo oldPort)
        {
            SerialPortIo portIo = null;
            int count = 0;
            // Always makes at least one attempt, and each failure adds to count and sleeps 1000
            // ms. Example: with retries 3 and every open failing, there are three attempts, about
            // 3 s of sleep, and a null result. With retries 0 or below there is a single attempt.
            do
            {

                try
                {
                    try
                    {
                        // oldPort is disposed again on every retry, and any exception from that is
                        // ignored so the new open still runs.
                        ClosePort(oldPort);
                    }
                    catch (Exception) { }
                    portIo = new SerialPortIo(spConfig);
                }
                catch (Exception)
                {
                    count++;
                    Thread.Sleep(1000);
                    continue;
                }

                break;

            } while (count < retries);

            return portIo;
        } 

    }
}
