using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;

namespace PrinoZa.KeyPadAndLogger
{
    /// <summary>
    /// A serial port as listed for the user: its name, and the kind of device on it where that is
    /// known.
    /// </summary>
    public class ComPortComboItem
    {
        public ComPortComboItem(string port, COMPORTTYPE portType)
        {
            Port = port;
            PortType = portType;
        }

        public string Port { get; set; }
        public COMPORTTYPE PortType { get; set; }

        public override string ToString()
        {
            return Port;
        }
    }

    /// <summary>
    /// Lists the machine's serial ports by name (SerialPort.GetPortNames), which tells nothing of
    /// the device on a port, so every port's kind is COMPORTTYPE.Any.
    /// </summary>
    public static class GALNOZOCommsPortFinder
    {
        /// <summary>
        /// The serial ports in name order. bGALNOZOOnly leaves out ports whose device kind is not
        /// known to be a GALNOZO one; portTypes, when given, keeps only the kinds it lists.
        /// </summary>
        public static List<ComPortComboItem> FindPorts(bool bGALNOZOOnly, List<COMPORTTYPE> portTypes = null)
        {
            return SerialPort.GetPortNames().Distinct().OrderBy(name => name)
                .Select(name => new ComPortComboItem(name, COMPORTTYPE.Any))
                .Where(item => !(bGALNOZOOnly && (item.PortType == COMPORTTYPE.Any)))
                .Where(item => (portTypes == null) || portTypes.Contains(item.PortType))
                .ToList();
        }
    }
}
