using System.IO.Ports;

namespace PrinoZa.SerialIO
{
    /// <summary>
    /// Settings for opening one serial port: 8 data bits, no parity, one stop bit, RTS and DTR
    /// off unless changed.
    /// </summary>
    public class SerialPortConfig
    {
        public SerialPortConfig(string name, int baudRate)
        {
            Name = name;
            BaudRate = baudRate;
            Parity = Parity.None;
            DataBits = 8;
            StopBits = StopBits.One;
            RtsEnable = false;
            DtrEnable = false;
        }

        public string Name { get; set; }
        public int BaudRate { get; set; }
        public Parity Parity { get; set; }
        public int DataBits { get; set; }
        public StopBits StopBits { get; set; }
        public bool RtsEnable { get; set; }
        public bool DtrEnable { get; set; }
    }
}
