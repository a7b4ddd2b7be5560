/*
 * Represents a disposable serial port connection that exposes only its port name.
 */
using System;

namespace PrinoZa.SerialIO
{
    public interface ISerialPortIo : IDisposable
    {
        string  PortName { get; }
    }
}
