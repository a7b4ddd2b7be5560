using System;
using System.Collections.Generic;
using System.Text;

using PrinoZa.Versioning;

namespace PrinoZa.RIO
{

    /// <summary>
    /// This RIO module contains the commands and responses that are needed to communicate with the RIO.
    /// </summary>
    public static class RioModule
    {
        //********************************************************************************************************************************************************************
        //********************************************************************************************************************************************************************
        // Constants section
        // These values should never change. #define in C.  Never change the names.
        // This sets the number of inputs and outputs available in the RIO
        public const int NUMBER_RIO_INPUTS = 10;
        public const int NUMBER_RIO_OUTPUTS = 7;

        public static VersionNumber FirmwareVersion;
        // Part identifier reported by the RIO in its ID response
        public const string PART_ID = "GALNOZO_RIO";
        private const char TERMINATION_CHAR = '\r';
        
        private static StringBuilder BootloaderCommand()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("bootloader");
            sb.Append(TERMINATION_CHAR);
            return sb;
        }


        private static StringBuilder HWResetCommand()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("\nreset\r\n");
            return sb;
        }

        private static StringBuilder IDCommand()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("id");
            sb.Append(TERMINATION_CHAR);
            return sb;
        }

        private static StringBuilder NetworkInfoCommand()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("\nip\r\n");
            return sb;
        }

        private static StringBuilder WatchdogAutoResetCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if(value.Length == 0)
            {
                sb.Append("\nconfiguration inactivityWatchdogAutoReset\r\n");
            }
            else
            {
                sb.Append("\nconfiguration inactivityWatchdogAutoReset ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder WatchdogDuration0Command(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration inactivityWatchdogDuration0\r\n");
            }
            else
            {
                sb.Append("\nconfiguration inactivityWatchdogDuration0 ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder WatchdogDuration1Command(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration inactivityWatchdogDuration1\r\n");
            }
            else
            {
                sb.Append("\nconfiguration inactivityWatchdogDuration1 ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }


        private static StringBuilder WatchdogDuration2Command(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration inactivityWatchdogDuration2\r\n");
            }
            else
            {
                sb.Append("\nconfiguration inactivityWatchdogDuration2 ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder TcpWatchdogAutoResetCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration commsWatchdogAutoReset\r\n");
            }
            else
            {
                sb.Append("\nconfiguration commsWatchdogAutoReset ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder TcpWatchdogModeCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration commsWatchdogMode\r\n");
            }
            else
            {
                sb.Append("\nconfiguration commsWatchdogMode ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder TcpWatchdogDurationCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration commsWatchdogDuration\r\n");
            }
            else
            {
                sb.Append("\nconfiguration commsWatchdogDuration ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder TcpKeepAliveCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration modbusTcpKeepalive\r\n");
            }
            else
            {
                sb.Append("\nconfiguration modbusTcpKeepalive ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder ModbusRTUBaudrateCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration modbusRtuBaudrate\r\n");
            }
            else
            {
                sb.Append("\nconfiguration modbusRtuBaudrate ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder ModbusRTUParityCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration modbusRtuParity\r\n");
            }
            else
            {
                sb.Append("\nconfiguration modbusRtuParity ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder SerialNumberCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nserialNumber\r\n");
            }
            else
            {
                sb.Append("\nserialNumber ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder ModbusTCPPortEnableCommand(string port, string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration modbusTcpPort");
                sb.Append(port);
                sb.Append("Enable\r\n");
            }
            else
            {
                sb.Append("\nconfiguration modbusTcpPort");
                sb.Append(port);
                sb.Append("Enable ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder ModbusTCPPortNumberCommand(string port, string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration modbusTcpPort");
                sb.Append(port);
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\nconfiguration modbusTcpPort");
                sb.Append(port);

                sb.Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder RTCCommand(object value)
        {
            StringBuilder sb = new StringBuilder();
            if (value == null)
            {
                sb.Append("\nrtc\r\n");
            }
            else
            {
                DateTime dateTime = (DateTime)value;
                string dateTimeStr = dateTime.ToString("yyyy-MM-dd H:mm:ss");

                sb.Append("\nrtc ");
                sb.Append(dateTimeStr);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder UpTimeCommand()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("\nuptime\r\n");
            return sb;
        }

        private static StringBuilder DefaultGatewayCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if(value.Length == 0)
            {
                sb.Append("\nconfiguration defaultGateway\r\n");
            }
            else
            {
                sb.Append("\nconfiguration defaultGateway ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder SubnetMaskCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration subnetMask\r\n");
            }
            else
            {
                sb.Append("\nconfiguration subnetMask ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder IpAddressCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration ipAddress\r\n");
            }
            else
            {
                sb.Append("\nconfiguration ipAddress ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder DHCPActiveCommand(int value)
        {
            StringBuilder sb = new StringBuilder();
            if(value > 1)
            {
                sb.Append("\nconfiguration dhcp\r\n");
            }
            else
            {
                sb.Append("\nconfiguration dhcp ");
                sb.Append(value.ToString());
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder InputAssociationCommand(int input, string value)
        {
            string inputStr = string.Empty;

            inputStr = "input" + input.ToString();
            StringBuilder sb = new StringBuilder();

            if (value.Length == 0)
            {
                sb.Append("\nconfiguration ");
                sb.Append(inputStr);
                sb.Append("Association\r\n");
            }
            else
            {
                sb.Append("\nconfiguration ");
                sb.Append(inputStr);
                sb.Append("Association ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder InputPolarityCommand(int input, string value)
        {
            string inputStr = string.Empty;

            inputStr = "input" + input.ToString();
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration ");
                sb.Append(inputStr);
                sb.Append("Polarity\r\n");
            }
            else
            {
                sb.Append("\nconfiguration ");
                sb.Append(inputStr);
                sb.Append("Polarity ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder InputActiveDelayCommand(int input, string value)
        {
            string inputStr = string.Empty;

            inputStr = "input" + input.ToString();
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration ");
                sb.Append(inputStr);
                sb.Append("ActiveDelay\r\n");
            }
            else
            {
                sb.Append("\nconfiguration ");
                sb.Append(inputStr);
                sb.Append("ActiveDelay ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder InputInActiveDelayCommand(int input, string value)
        {
            string inputStr = string.Empty;

            inputStr = "input" + input.ToString();
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration ");
                sb.Append(inputStr);
                sb.Append("InactiveDelay\r\n");
            }
            else
            {
                sb.Append("\nconfiguration ");
                sb.Append(inputStr);
                sb.Append("InactiveDelay ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder OutputAssociationCommand(int output, string value)
        {
            string outputStr = string.Empty;

            outputStr = "output" + output.ToString();
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration ");
                sb.Append(outputStr);
                sb.Append("Association\r\n");
            }
            else
            {
                sb.Append("\nconfiguration ");
                sb.Append(outputStr);
                sb.Append("Association ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder OutputPolarityCommand(int output, string value)
        {
            string outputStr = string.Empty;

            outputStr = "output" + output.ToString();
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration ");
                sb.Append(outputStr);
                sb.Append("Polarity\r\n");
            }
            else
            {
                sb.Append("\nconfiguration ");
                sb.Append(outputStr);
                sb.Append("Polarity ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder VfdModeCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration vfdMode\r\n");
            }
            else
            {
                sb.Append("\nconfiguration vfdMode ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder VfdDeviceIDCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration vfdDeviceId\r\n");
            }
            else
            {
                sb.Append("\nconfiguration vfdDeviceId ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder VfdSpeedFactorCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration vfdSpeedFactor\r\n");
            }
            else
            {
                sb.Append("\nconfiguration vfdSpeedFactor ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }


        private static StringBuilder VfdStartingSpeedCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration vfdStartingSpeed\r\n");
            }
            else
            {
                sb.Append("\nconfiguration vfdStartingSpeed ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder VfdReverseSpeedCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration vfdReverseSpeed\r\n");
            }
            else
            {
                sb.Append("\nconfiguration vfdReverseSpeed ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder VfdPidStartupDelayCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration vfdPidStartupDelay\r\n");
            }
            else
            {
                sb.Append("\nconfiguration vfdPidStartupDelay ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder VfdPidProcessVariableAddressCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration vfdPidProcessVariableAddress\r\n");
            }
            else
            {
                sb.Append("\nconfiguration vfdPidProcessVariableAddress ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder VfdPidSetpointCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration vfdPidSetpoint\r\n");
            }
            else
            {
                sb.Append("\nconfiguration vfdPidSetpoint ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder VfdPidPCoefficientCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration vfdPidPCoefficient\r\n");
            }
            else
            {
                sb.Append("\nconfiguration vfdPidPCoefficient ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }
        private static StringBuilder VfdPidICoefficientCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration vfdPidICoefficient\r\n");
            }
            else
            {
                sb.Append("\nconfiguration vfdPidICoefficient ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }
        private static StringBuilder VfdPidDCoefficientCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration vfdPidDCoefficient\r\n");
            }
            else
            {
                sb.Append("\nconfiguration vfdPidDCoefficient ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder VfdOutputFrequencyFactorCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration vfdOutputFrequencyFactor\r\n");
            }
            else
            {
                sb.Append("\nconfiguration vfdOutputFrequencyFactor ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder VfdReverseRampDurationCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration vfdReverseRampDuration\r\n");
            }
            else
            {
                sb.Append("\nconfiguration vfdReverseRampDuration ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder VfdForwardSpeedCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration vfdForwardSpeed\r\n");
            }
            else
            {
                sb.Append("\nconfiguration vfdForwardSpeed ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder VfdHighSpeedLimitCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration vfdHighSpeedLimit\r\n");
            }
            else
            {
                sb.Append("\nconfiguration vfdHighSpeedLimit ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder VfdLowSpeedLimitCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration vfdLowSpeedLimit\r\n");
            }
            else
            {
                sb.Append("\nconfiguration vfdLowSpeedLimit ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder VfdModbusErrorModeCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration vfdModbusErrorMode\r\n");
            }
            else
            {
                sb.Append("\nconfiguration vfdModbusErrorMode ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        private static StringBuilder VfdModbusErrorThresholdCommand(string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\nconfiguration vfdModbusErrorThreshold\r\n");
            }
            else
            {
                sb.Append("\nconfiguration vfdModbusErrorThreshold ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }

        //generic for testing
        private static StringBuilder GenericCommand(string cmd, string value)
        {
            StringBuilder sb = new StringBuilder();
            if (value.Length == 0)
            {
                sb.Append("\n ");
                sb.Append(cmd);
                sb.Append("\r\n");
            }
            else
            {
                sb.Append("\n ");
                sb.Append(cmd);
                sb.Append(" ");
                sb.Append(value);
                sb.Append("\r\n");
            }
            return sb;
        }
        /// <summary>
        /// Used to percolate the FW version up into the main program so the test engineer never has to enter it
        /// Uses the ID string pattern to determine if it is < 1.2.x or > 1.2.x 
        /// If < 1.2.x, it will return as something like "id\r\n       123 GALNOZO_RIO 1.1.6"
        /// If > 1.2.x, it will return as something like "id\r\n       123 5 GALNOZO_RIO 1.1.6"  The extra digit (5) is the number of serial ports
        /// </summary>
        /// <param name="idString"></param>
        /// <param name="firmwareVersion"></param>
        /// <returns></returns>
        private static bool FirmwareVersionFromIDString(string idString, out VersionNumber firmwareVersion)
        {
            bool success = true;
            string serNum = string.Empty;
            string numSerPorts = string.Empty;
            string hardwareIDStr = string.Empty;
            string partIDStr = string.Empty;
            firmwareVersion = new VersionNumber(0, 0, 0);
            try
            {
                string[] components = idString.Split(new string[] { "id\r\n" }, StringSplitOptions.RemoveEmptyEntries)[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                if (components.Length == 4) //firmware version includes supported serial ports  "       123 5 GALNOZO_RIO 1.1.6" 
                {
                    serNum = components[0];
                    numSerPorts = components[1];
                    hardwareIDStr = components[2];
                    partIDStr = components[3];

                    string[] versionComponents = components[3].Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                    firmwareVersion = new VersionNumber(int.Parse(versionComponents[0]), int.Parse(versionComponents[1]), int.Parse(versionComponents[2]));
                }
                else if (components.Length == 3) //firmware version does not include supported serial ports
                {
                    serNum = components[0];
                    hardwareIDStr = components[1];
                    partIDStr = components[2];

                    string[] versionComponents = components[2].Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                    firmwareVersion = new VersionNumber(int.Parse(versionComponents[0]), int.Parse(versionComponents[1]), int.Parse(versionComponents[2])); 
                }
                else //there is nothing expected other than this
                {
                    success = false;
                }

                
            }
            catch (Exception)
            {
                success = false;
            }

            return success;

        }

        /// <summary>
        /// Parses the response to the ID command to get all the relevant information from it
        /// </summary>
        /// <param name="loggerResponseStr"></param>
        /// <param name="serialNumberStr"></param>
        /// <param name="hardwareIDStr"></param>
        /// <param name="partID"></param>
        /// <param name="firmwareVersion"></param>
        /// <returns></returns>
        private static bool GetValuesFromLoggerInfoResponse(string loggerResponseStr, out string serialNumberStr, out string hardwareIDStr, out string partID, out VersionNumber firmwareVersion)
        {
            bool retVal = false;

            serialNumberStr = string.Empty;
            hardwareIDStr = string.Empty;
            partID = string.Empty;
            firmwareVersion = new VersionNumber(0, 0, 0);

            try
            {
                if (loggerResponseStr.ToUpper().Contains("ID\r\n") && loggerResponseStr.ToUpper().Contains("GALNOZO_"))
                {
                    string[] responseStrs = loggerResponseStr.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i < responseStrs.Length; i++)
                    {
                        if (responseStrs[i].ToUpper().Contains("GALNOZO_"))
                        {
                            string[] components = responseStrs[i].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                            if (components.Length == 4)
                            {
                                serialNumberStr = components[0];
                                hardwareIDStr = components[1];
                                partID = components[2];
                                try
                                {
                                    string[] versionComponents = components[3].Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                                    firmwareVersion = new VersionNumber(int.Parse(versionComponents[0]), int.Parse(versionComponents[1]),
                                        int.Parse(versionComponents[2]));
                                }
                                catch(Exception)
                                {
                                    throw;
                                }
                                retVal = true;
                                break;
                            }
                            else
                            {
                                throw new Exception("Invalid RIO response to ID query");
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                retVal = false;
            }

            return retVal;

        }

        /// <summary>
        /// Gets the logger information by sending and parsing the response to the ID command
        /// </summary>
        /// <param name="port"></param>
        /// <param name="serNum"></param>
        /// <param name="hwID"></param>
        /// <param name="partID"></param>
        /// <param name="fw"></param>
        /// <param name="retries"></param>
        /// <returns></returns>
        public static bool GetLoggerInformation(System.IO.Ports.SerialPort port, 
            out string serNum, out string hwID, out string partID, out VersionNumber fw, int retries)
        {
            bool retVal = true;
            serNum = string.Empty;
            hwID = string.Empty;
            partID = string.Empty;
            fw = null;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    if (port.BytesToRead > 0)
                        port.ReadExisting();
                    StringBuilder sb = IDCommand();
                    port.Write(sb.ToString());
                    System.Threading.Thread.Sleep(100);
                    retVal = GetValuesFromLoggerInfoResponse(port.ReadExisting(), out serNum, out hwID, out partID, out fw);
                    if (retVal)
                    {
                        RioModule.FirmwareVersion = fw;
                        break;
                    }
                }
                catch (Exception)
                {
                    retVal = false;
                }
                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);

            return retVal;
        }
        #region Watchdog
        /// <summary>
        /// Read or write auto reset state
        /// </summary>
        /// <param name="port"></param>
        /// <param name="autoReset"></param>
        /// <param name="retries"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool WatchDogAutoReset(System.IO.Ports.SerialPort port, out int autoReset, int retries, string value = "")
        {
            bool retVal = true;
            autoReset = 0;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb = WatchdogAutoResetCommand(value);
                    port.Write(sb.ToString());
                    if (value.Length == 1) //reading back the value since we just did a write
                    {
                        System.Threading.Thread.Sleep(100);
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        sb = WatchdogAutoResetCommand("");
                        port.Write(sb.ToString());
                    }
                    System.Threading.Thread.Sleep(100);

                    string[] lines = port.ReadExisting().Split(new string[] { "configuration inactivityWatchdogAutoReset\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] subLines = lines[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] stateStrs = subLines[0].Split(new string[] { " "}, StringSplitOptions.RemoveEmptyEntries);

                    if (stateStrs.Length == 1)
                    {
                        autoReset = int.Parse(stateStrs[0]);
                        if ((autoReset == 0) || (autoReset == 1))
                        {
                            retVal = true;
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                    retVal = false;
                }
                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);
            return retVal;
        }

        /// <summary>
        /// Read or Write Watchdog duration 0
        /// </summary>
        /// <param name="port"></param>
        /// <param name="duration"></param>
        /// <param name="retries"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool WatchDogDuration0(System.IO.Ports.SerialPort port, out int duration, int retries, string value = "")
        {
            bool retVal = true;
            duration = 0;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb = WatchdogDuration0Command(value);
                    port.Write(sb.ToString());
                    if (value.Length > 0) //reading back the value since we just did a write
                    {
                        System.Threading.Thread.Sleep(100);
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        sb = WatchdogDuration0Command("");
                        port.Write(sb.ToString());
                    }
                    System.Threading.Thread.Sleep(100);
                    string[] lines = port.ReadExisting().Split(new string[] { "configuration inactivityWatchdogDuration0\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] subLines = lines[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] delayStrs = subLines[0].Split(new string[] { " "}, StringSplitOptions.RemoveEmptyEntries);


                    if (delayStrs.Length == 1)
                    {
                        duration = int.Parse(delayStrs[0]);
                        retVal = true;
                        break;
                    }
                }
                catch (Exception)
                {
                    retVal = false;
                }
                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);
            return retVal;
        }

        /// <summary>
        /// Read or Set Watchdog duration 1
        /// </summary>
        /// <param name="port"></param>
        /// <param name="duration"></param>
        /// <param name="retries"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool WatchDogDuration1(System.IO.Ports.SerialPort port, out int duration, int retries, string value = "")
        {
            bool retVal = true;
            duration = 0;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb = WatchdogDuration1Command(value);
                    port.Write(sb.ToString());
                    if (value.Length > 0) //reading back the value since we just did a write
                    {
                        System.Threading.Thread.Sleep(100);
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        sb = WatchdogDuration1Command("");
                        port.Write(sb.ToString());
                    }
                    System.Threading.Thread.Sleep(100);

                    string[] lines = port.ReadExisting().Split(new string[] { "configuration inactivityWatchdogDuration1\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] subLines = lines[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] delayStrs = subLines[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    if (delayStrs.Length == 1)
                    {
                        duration = int.Parse(delayStrs[0]);
                        retVal = true;
                        break;
                    }
                }
                catch (Exception)
                {
                    retVal = false;
                }
                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);
            return retVal;
        }

        /// <summary>
        /// Read or Set Watchdog duration 2
        /// </summary>
        /// <param name="port"></param>
        /// <param name="duration"></param>
        /// <param name="retries"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool WatchDogDuration2(System.IO.Ports.SerialPort port, out int duration, int retries, string value = "")
        {
            bool retVal = true;
            duration = 0;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb = WatchdogDuration2Command(value);
                    port.Write(sb.ToString());
                    if (value.Length > 0) //reading back the value since we just did a write
                    {
                        System.Threading.Thread.Sleep(100);
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        sb = WatchdogDuration2Command("");
                        port.Write(sb.ToString());
                    }
                    System.Threading.Thread.Sleep(100);

                    string[] lines = port.ReadExisting().Split(new string[] { "configuration inactivityWatchdogDuration2\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] subLines = lines[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] delayStrs = subLines[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    if (delayStrs.Length == 1)
                    {
                        duration = int.Parse(delayStrs[0]);
                        retVal = true;
                        break;
                    }
                }
                catch (Exception)
                {
                    retVal = false;
                }
                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);
            return retVal;
        }

        /// <summary>
        /// Read or Set TCP Watchdog Duration
        /// </summary>
        /// <param name="port"></param>
        /// <param name="duration"></param>
        /// <param name="retries"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool TcpWatchDogDuration(System.IO.Ports.SerialPort port, out int duration, int retries, string value = "")
        {
            bool retVal = true;
            duration = 0;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb = TcpWatchdogDurationCommand(value);
                    port.Write(sb.ToString());
                    if (value.Length > 0) //reading back the value since we just did a write
                    {
                        System.Threading.Thread.Sleep(100);
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        sb = TcpWatchdogDurationCommand("");
                        port.Write(sb.ToString());
                    }
                    System.Threading.Thread.Sleep(100);
                    string[] lines = port.ReadExisting().Split(new string[] { "configuration commsWatchdogDuration\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] subLines = lines[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] delayStrs = subLines[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (delayStrs.Length == 1)
                    {
                        duration = int.Parse(delayStrs[0]);
                        retVal = true;
                        break;
                    }
                }
                catch (Exception)
                {
                    retVal = false;
                }
                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);
            return retVal;
        }

        #endregion Watchdog

        /// <summary>
        /// Read or Set the serial number
        /// </summary>
        /// <param name="port"></param>
        /// <param name="serialNum"></param>
        /// <param name="retries"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool SerialNumber(System.IO.Ports.SerialPort port, out int serialNum, int retries, string value = "")
        {
            bool retVal = true;
            serialNum = 0;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb = SerialNumberCommand(value);
                    port.Write(sb.ToString());
                    if (value.Length > 0) //reading back the value since we just did a write
                    {
                        System.Threading.Thread.Sleep(100);
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        sb = SerialNumberCommand("");
                        port.Write(sb.ToString());
                    }
                    System.Threading.Thread.Sleep(100);

                    string[] lines = port.ReadExisting().Split(new string[] { "serialNumber\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] subLines = lines[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] serialStrs = subLines[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (serialStrs.Length == 1)
                    {
                        serialNum = int.Parse(serialStrs[0]);
                        retVal = true;
                        break;
                    }
                }
                catch (Exception)
                {
                    retVal = false;
                }
                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);
            return retVal;


        }
        #region Real-Time Clock
        /// <summary>
        /// Read or Set the real-time clock of the RIO
        /// </summary>
        /// <param name="port"></param>
        /// <param name="readTime"></param>
        /// <param name="retries"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool RTC(System.IO.Ports.SerialPort port, out DateTime readTime, int retries, object value = null)
        {
            bool retVal = true;
            readTime = DateTime.MinValue;
            DateTime writeTime = DateTime.MinValue;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }

            if (value != null)
            {
                writeTime = (DateTime)value;
            }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb = null;

                    if (value == null)
                    {
                        sb = RTCCommand(null);
                    }
                    else
                    {
                        sb = RTCCommand(writeTime);
                    }
                    port.Write(sb.ToString());

                    if (value != null) //reading back the value since we just did a write
                    {
                        System.Threading.Thread.Sleep(100);
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        sb = RTCCommand(null);
                        port.Write(sb.ToString());
                    }
                    System.Threading.Thread.Sleep(100);

                    string[] lines = port.ReadExisting().Split(new string[] { "rtc\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] vals = lines[1].Split(new string[] { "-" }, StringSplitOptions.RemoveEmptyEntries);
                    int year = int.Parse(vals[0]);
                    int month = int.Parse(vals[1]);
                    int day = int.Parse(vals[2].Substring(0, 2));
                    int hour = int.Parse(vals[2].Substring(3, 2));
                    int minute = int.Parse(vals[2].Substring(6, 2));
                    int second = int.Parse(vals[2].Substring(9, 2));
                    readTime = new DateTime(year, month, day, hour, minute, second);
                    retVal = true;
                    break;
                }
                catch (Exception)
                {
                    retVal = false;
                }
                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);
            return retVal;
        }

        /// <summary>
        /// The RIO issues a response containing uptime, only knows uptime since power up
        /// </summary>
        /// <param name="port"></param>
        /// <param name="upTime"></param>
        /// <param name="retries"></param>
        /// <returns></returns>
        public static bool GetUpTime(System.IO.Ports.SerialPort port, out int upTime, int retries)
        {
            bool retVal = true;
            upTime = 0;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb = UpTimeCommand();
                    port.Write(sb.ToString());
                    System.Threading.Thread.Sleep(100);

                    string[] lines = port.ReadExisting().Split(new string[] { "uptime\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] subLines = lines[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] uptimeStr = subLines[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)[0].Split(new string[] { "s" }, StringSplitOptions.RemoveEmptyEntries);

                    if (uptimeStr.Length == 1)
                    {
                        upTime = int.Parse(uptimeStr[0]);
                        retVal = true;
                        break;
                    }
                }
                catch (Exception)
                {
                    retVal = false;
                }
                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);
            return retVal;
        }
        #endregion

        #region Network Configuration
        /// <summary>
        /// Read or Set the Default Gateway
        /// </summary>
        /// <param name="port"></param>
        /// <param name="ipAddr"></param>
        /// <param name="retries"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool DefaultGatewayIP(System.IO.Ports.SerialPort port, out string ipAddr, int retries, string value = "")
        {
            bool retVal = true;
            ipAddr = string.Empty;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb = DefaultGatewayCommand(value);
                    port.Write(sb.ToString());
                    if (value.Length > 0) //reading back the value since we just did a write
                    {
                        System.Threading.Thread.Sleep(100);
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        sb = DefaultGatewayCommand("");
                        port.Write(sb.ToString());
                    }
                    System.Threading.Thread.Sleep(100);

                    string[] lines = port.ReadExisting().Split(new string[] { "configuration defaultGateway\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] subLines = lines[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] readIpStrs = subLines[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (readIpStrs.Length == 1)
                    {
                        ipAddr = readIpStrs[0].Trim();
                        if (value.Length == 0 || ipAddr == value)
                        {
                            retVal = true;
                        }
                        else
                        {
                            retVal = false;
                        }
                        break;

                    }
                }
                catch (Exception)
                {
                    retVal = false;
                }
                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);
            return retVal;
        }

        /// <summary>
        /// Read or Set the Subnet Mask
        /// </summary>
        /// <param name="port"></param>
        /// <param name="ipAddr"></param>
        /// <param name="retries"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool SubnetMask(System.IO.Ports.SerialPort port, out string ipAddr, int retries, string value = "")
        {
            bool retVal = true;
            ipAddr = string.Empty;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb = SubnetMaskCommand(value);
                    port.Write(sb.ToString());
                    if (value.Length > 0) //reading back the value since we just did a write
                    {
                        System.Threading.Thread.Sleep(100);
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        sb = SubnetMaskCommand("");
                        port.Write(sb.ToString());
                    }
                    System.Threading.Thread.Sleep(100);

                    string[] lines = port.ReadExisting().Split(new string[] { "configuration subnetMask\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] subLines = lines[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] readIpStrs = subLines[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (readIpStrs.Length == 1)
                    {
                        ipAddr = readIpStrs[0].Trim();
                        if(value.Length == 0 || ipAddr == value)
                        {
                            retVal = true;
                        }
                        else
                        {
                            retVal = false;
                        }
                        break;
                    }
                }
                catch (Exception)
                {
                    retVal = false;
                }
                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);
            return retVal;
        }

        /// <summary>
        /// Read or Set the IP Address
        /// </summary>
        /// <param name="port"></param>
        /// <param name="ipAddr"></param>
        /// <param name="retries"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IpAddress(System.IO.Ports.SerialPort port, out string ipAddr, int retries, string value = "")
        {
            bool retVal = true;
            ipAddr = string.Empty;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb = IpAddressCommand(value);
                    port.Write(sb.ToString());
                    if (value.Length > 0) //reading back the value since we just did a write
                    {
                        System.Threading.Thread.Sleep(100);
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        sb = IpAddressCommand("");
                        port.Write(sb.ToString());
                    }
                    System.Threading.Thread.Sleep(100);

                    string[] lines = port.ReadExisting().Split(new string[] { "configuration ipAddress\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] subLines = lines[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] readIpStrs = subLines[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (readIpStrs.Length == 1)
                    {
                        ipAddr = readIpStrs[0].Trim();
                        if (value.Length == 0 || ipAddr == value)
                        {
                            retVal = true;
                        }
                        else
                        {
                            retVal = false;
                        }
                        break;
                    }
                }
                catch (Exception)
                {
                    retVal = false;
                }
                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);
            return retVal;
        }
        #endregion Network
        /// <summary>
        /// Read or Set the first Modbus TCP port number (modbusTcpPort0)
        /// </summary>
        /// <param name="port"></param>
        /// <param name="mbPort"></param>
        /// <param name="retries"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool ModbusTcpPort(System.IO.Ports.SerialPort port, out int mbPort, int retries, string value = "")
        {
            bool retVal = true;

            mbPort = 0;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb = ModbusTCPPortNumberCommand("0", value);
                    port.Write(sb.ToString());
                    if (value.Length > 0) //reading back the value since we just did a write
                    {
                        System.Threading.Thread.Sleep(100);
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        sb = ModbusTCPPortNumberCommand("0", "");
                        port.Write(sb.ToString());
                    }
                    System.Threading.Thread.Sleep(100);
                    string[] lines = port.ReadExisting().Split(new string[] { "configuration modbusTcpPort0\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] subLines = lines[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] portStrs = subLines[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (portStrs.Length == 1)
                    {
                        mbPort = int.Parse(portStrs[0]);
                        retVal = true;
                        break;
                    }
                }
                catch (Exception)
                {
                    retVal = false;
                }
                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);
            return retVal;
        }


        /// <summary>
        /// Read or Set the DHCP Active state
        /// </summary>
        /// <param name="port"></param>
        /// <param name="dhcpActive"></param>
        /// <param name="retries"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool DHCPActiveState(System.IO.Ports.SerialPort port, out int dhcpActive, int retries, int value = 2)
        {
            bool retVal = true;
            dhcpActive = 0;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb = DHCPActiveCommand(value);
                    port.Write(sb.ToString());
                    if (value <= 1) //reading back the value since we just did a write
                    {
                        System.Threading.Thread.Sleep(100);
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        sb = DHCPActiveCommand(2);
                        port.Write(sb.ToString());
                    }
                    System.Threading.Thread.Sleep(100);

                    string[] lines = port.ReadExisting().Split(new string[] { "configuration dhcp\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] subLines = lines[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] dhcpStrs = subLines[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (dhcpStrs.Length == 1)
                    {
                        dhcpActive = int.Parse(dhcpStrs[0]);
                        retVal = true;
                        break;
                    }
                }
                catch (Exception)
                {
                    retVal = false;
                }
                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);
            return retVal;
        }
        #region Input Configuration
        /// <summary>
        /// Reads/Writes the input association value
        /// </summary>
        /// <param name="port"></param>
        /// <param name="assoc"></param>
        /// <param name="retries"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool InputAssociation(System.IO.Ports.SerialPort port, out string assoc, int retries, int input, string value = "")
        {
            bool retVal = true;

            assoc = string.Empty;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb = InputAssociationCommand(input, value);
                    port.Write(sb.ToString());
                    if (value.Length > 0) //reading back the value since we just did a write
                    {
                        System.Threading.Thread.Sleep(100);
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        sb = InputAssociationCommand(input, "");
                        port.Write(sb.ToString());
                    }
                    System.Threading.Thread.Sleep(100);

                    string[] lines = port.ReadExisting().Split(new string[] { "Association\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] subLines = lines[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] componentsStr = subLines[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);


                    if (componentsStr.Length == 1)
                    {
                        assoc = componentsStr[0].Trim();
                        if (value.Length > 0)
                        {
                            if (assoc == value)
                            {
                                retVal = true;
                            }
                            else
                            {
                                retVal = false;
                            }
                        }
                        break;
                    }

                }
                catch (Exception)
                {
                    retVal = false;
                }
                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);
            return retVal;
        }

        /// <summary>
        /// Reads/Writes the input polarity
        /// </summary>
        /// <param name="port"></param>
        /// <param name="polarity"></param>
        /// <param name="retries"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool InputPolarity(System.IO.Ports.SerialPort port, out string polarity, int retries, int input, string value = "")
        {
            bool retVal = true;

            polarity = string.Empty;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb = InputPolarityCommand(input, value);
                    port.Write(sb.ToString());
                    if (value.Length > 0) //reading back the value since we just did a write
                    {
                        System.Threading.Thread.Sleep(100);
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        sb = InputPolarityCommand(input, "");
                        port.Write(sb.ToString());
                    }
                    System.Threading.Thread.Sleep(100);

                    string[] lines = port.ReadExisting().Split(new string[] { "Polarity\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] subLines = lines[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] componentsStr = subLines[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (componentsStr.Length == 1)
                    {
                        polarity = componentsStr[0].Trim();
                        if (value.Length > 0)
                        {
                            if (polarity == value)
                            {
                                retVal = true;
                            }
                            else
                            {
                                retVal = false;
                            }
                        }
                        break;
                    }

                }
                catch (Exception)
                {
                    retVal = false;
                }
                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);
            return retVal;
        }

        /// <summary>
        /// Reads/Writes the input active delay
        /// </summary>
        /// <param name="port"></param>
        /// <param name="delay"></param>
        /// <param name="retries"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool InputActiveDelay(System.IO.Ports.SerialPort port, out string delay, int retries, int input, string value = "")
        {
            bool retVal = true;

            delay = string.Empty;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb = InputActiveDelayCommand(input, value);
                    port.Write(sb.ToString());
                    if (value.Length > 0) //reading back the value since we just did a write
                    {
                        System.Threading.Thread.Sleep(100);
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        sb = InputActiveDelayCommand(input, "");
                        port.Write(sb.ToString());
                    }
                    System.Threading.Thread.Sleep(100);

                    string[] lines = port.ReadExisting().Split(new string[] { "ActiveDelay\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] subLines = lines[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] componentsStr = subLines[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (componentsStr.Length == 1)
                    {
                        delay = componentsStr[0].Trim();
                        if (value.Length > 0)
                        {
                            if (delay == value)
                            {
                                retVal = true;
                            }
                            else
                            {
                                retVal = false;
                            }
                        }
                        break;
                    }

                }
                catch (Exception)
                {
                    retVal = false;
                }
                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);
            return retVal;
        }

        /// <summary>
        /// Reads/Writes the input inactive delay
        /// </summary>
        /// <param name="port"></param>
        /// <param name="delay"></param>
        /// <param name="retries"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool InputInActiveDelay(System.IO.Ports.SerialPort port, out string delay, int retries, int input, string value = "")
        {
            bool retVal = true;

            delay = string.Empty;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb = InputInActiveDelayCommand(input, value);
                    port.Write(sb.ToString());
                    if (value.Length > 0) //reading back the value since we just did a write
                    {
                        System.Threading.Thread.Sleep(100);
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        sb = InputInActiveDelayCommand(input, "");
                        port.Write(sb.ToString());
                    }
                    System.Threading.Thread.Sleep(100);

                    string[] lines = port.ReadExisting().Split(new string[] { "InactiveDelay\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] subLines = lines[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] componentsStr = subLines[0].Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                    if (componentsStr.Length == 1)
                    {
                        delay = componentsStr[0].Trim();
                        if (value.Length > 0)
                        {
                            if (delay == value)
                            {
                                retVal = true;
                            }
                            else
                            {
                                retVal = false;
                            }
                        }
                        break;
                    }

                }
                catch (Exception)
                {
                    retVal = false;
                }
                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);
            return retVal;
        }

        /// <summary>
        /// Reads all of the inputs
        /// </summary>
        /// <param name="port"></param>
        /// <param name="config"></param>
        /// <param name="retries"></param>
        /// <returns></returns>
        public static bool ReadAllInputData(System.IO.Ports.SerialPort port, out RIOInputConfiguration config, int retries, int inputStartRange, int numInputs)
        {
            bool retVal = true;
            config = new RIOInputConfiguration();

            int timeOut = 0;
            string errorMsg = string.Empty;

            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }
            //this code makes the logic of this method general to work with both the current and prototype hardware
            //properly handle both hardware revisions
            int i;
            int inputEndRange = inputStartRange + numInputs - 1;

            int delay = 200;

            do
            {
                config = new RIOInputConfiguration();
                errorMsg = string.Empty;
                try
                {
#if DEBUG
                    System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                    sw.Start();
#endif
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb;
#region StringBuilder Sends
                    for (int iRange = inputStartRange; iRange <= inputEndRange; iRange++)
                    {
                        sb = InputAssociationCommand(iRange, "");
                        port.Write(sb.ToString());
                    }
                    for (int iRange = inputStartRange; iRange <= inputEndRange; iRange++)
                    {
                        sb = InputPolarityCommand(iRange, "");
                        port.Write(sb.ToString());
                    }
                    for (int iRange = inputStartRange; iRange <= inputEndRange; iRange++)
                    {
                        sb = InputActiveDelayCommand(iRange, "");
                        port.Write(sb.ToString());
                    }
                    for (int iRange = inputStartRange; iRange <= inputEndRange; iRange++)
                    {
                        sb = InputInActiveDelayCommand(iRange, "");
                        port.Write(sb.ToString());
                    }

                    System.Threading.Thread.Sleep(delay);

                    string[] lines = port.ReadExisting().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);


                    int counter = inputStartRange;
                    int readIndex = 0;
                    #region Read Back Input Associations
                    // each reply is the echoed command followed by its value,
                    // so the value for reply x is found at index 2x + 1
                    for (i = inputStartRange; i <= inputEndRange; i++)
                    {
                        readIndex = (2 * (i - inputStartRange) + 1);
                        config.Associations.Add(counter, lines[readIndex]);
                        counter++;

                    }
                    #endregion //Input Assocs
                    #region Read Back Input Polarities
                    int startLineIndex = numInputs;
                    int endLineIndex = startLineIndex + numInputs - 1;
                    counter = inputStartRange;
                    for (i = startLineIndex; i <= endLineIndex; i++)
                    {
                        readIndex = (2 * i + 1);
                        config.Polarities.Add(counter, lines[readIndex]);
                        counter++;
                    }
                    #endregion //Input Polarities
                    #region Read Back Input Delays
                    startLineIndex = endLineIndex + 1;
                    endLineIndex = startLineIndex + numInputs - 1;
                    counter = inputStartRange;
                    for (i = startLineIndex; i <= endLineIndex; i++)
                    {
                        readIndex = (2 * i + 1);
                        config.ActiveDelays.Add(counter, lines[readIndex]);
                        counter++;
                    }
                    #endregion //Input Delays
                    #region Read Back Input In Active Delays
                    startLineIndex = endLineIndex + 1;
                    endLineIndex = startLineIndex + numInputs - 1;
                    counter = inputStartRange;
                    for (i = startLineIndex; i <= endLineIndex; i++)
                    {
                        readIndex = (2 * i + 1);
                        config.InActiveDelays.Add(counter, lines[readIndex]);
                        counter++;
                    }
                    #endregion
#if DEBUG
                    sw.Stop();
#endif
                    #endregion //Str Builder Sends

                    retVal = true;
                    #region Check For Errors
                    if (config.ActiveDelays.Count != numInputs)
                    {
                        errorMsg += @"Number of active delays read " + config.ActiveDelays.Count.ToString() + @" does not match number of inputs.";
                        retVal = false;
                    }
                    if (config.InActiveDelays.Count != numInputs)
                    {
                        errorMsg += @"Number of inactive delays read  " + config.InActiveDelays.Count.ToString() + @" does not match number of inputs.";
                        retVal = false;
                    }
                    if (config.Associations.Count != numInputs)
                    {
                        errorMsg += @"Number of associations read " + config.Associations.Count.ToString() + @" does not match number of inputs.";
                        retVal = false;
                    }
                    if (config.Polarities.Count != numInputs)
                    {
                        errorMsg += @"Number of polarities read " + config.Polarities.Count.ToString() + @" does not match number of inputs.";
                        retVal = false;
                    }

                    #endregion //Check For errors 

                    if (retVal)
                    {
                        break;
                    }

                }
                catch (Exception)
                {
                    retVal = false;
                }
                delay += 50;
                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);
            return retVal;
        }

        /// <summary>
        /// Writes all the inputs
        /// </summary>
        /// <param name="port"></param>
        /// <param name="errorMsg"></param>
        /// <param name="retries"></param>
        /// <param name="inputData"></param>
        /// <returns></returns>
        public static bool WriteAllInputData(System.IO.Ports.SerialPort port, out string errorMsg, int retries, RIOInputConfiguration inputData)
        {
            bool retVal = true;

            errorMsg = string.Empty;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }
#if DEBUG
            System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
#endif
            do
            {
                errorMsg = string.Empty;
                try
                {
#if DEBUG
                    stopWatch.Start();
#endif
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb;
                    #region StringBuilder Sends
                    foreach (KeyValuePair<int, string> association in inputData.Associations)
                    {
                        sb = InputAssociationCommand(association.Key, association.Value);
                        port.Write(sb.ToString());
                    }
                    foreach (KeyValuePair<int, string> polarity in inputData.Polarities)
                    {
                        sb = InputPolarityCommand(polarity.Key, polarity.Value);
                        port.Write(sb.ToString());
                    }
                    foreach (KeyValuePair<int, string> delay in inputData.ActiveDelays)
                    {
                        sb = InputActiveDelayCommand(delay.Key, delay.Value);
                        port.Write(sb.ToString());
                    }
                    foreach (KeyValuePair<int, string> delay in inputData.InActiveDelays)
                    {
                        sb = InputInActiveDelayCommand(delay.Key, delay.Value);
                        port.Write(sb.ToString());
                    }
                    #endregion
                    System.Threading.Thread.Sleep(100);
#if DEBUG 
                    stopWatch.Stop();
#endif
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    RIOInputConfiguration configCheck = null;
                    if (RioModule.ReadAllInputData(port, out configCheck, 3, 0, RioModule.NUMBER_RIO_INPUTS))
                    {
                        List<int> badAssocs = new List<int>();
                        foreach (KeyValuePair<int, string> association in inputData.Associations)
                        {
                            if (configCheck.Associations[association.Key] != association.Value)
                            {
                                
                                badAssocs.Add(association.Key);
                                errorMsg += "Failed to write input " + association.Key.ToString() + " association to " + association.Value + Environment.NewLine;
                            }
                        }

                        List<int> badPol = new List<int>();
                        foreach (KeyValuePair<int, string> polarity in inputData.Polarities)
                        {
                            if (configCheck.Polarities[polarity.Key] != polarity.Value)
                            {
                                badPol.Add(polarity.Key);
                                errorMsg += "Failed to write input " + polarity.Key.ToString() + " polarity to " + polarity.Value + Environment.NewLine;
                            }
                        }

                        List<int> badActive = new List<int>();
                        foreach (KeyValuePair<int, string> activeDelay in inputData.ActiveDelays)
                        {
                            if (configCheck.ActiveDelays[activeDelay.Key] != activeDelay.Value)
                            {
                                badActive.Add(activeDelay.Key);
                                errorMsg += "Failed to write input " + activeDelay.Key.ToString() + " active delay to " + activeDelay.Value + Environment.NewLine;
                            }
                        }

                        List<int> badInactive = new List<int>();
                        foreach (KeyValuePair<int, string> inActiveDelay in inputData.InActiveDelays)
                        {
                            if (configCheck.InActiveDelays[inActiveDelay.Key] != inActiveDelay.Value)
                            {
                                badInactive.Add(inActiveDelay.Key);
                                errorMsg += "Failed to write input " + inActiveDelay.Key.ToString() + " inactive delay to " + inActiveDelay.Value + Environment.NewLine;
                            }
                        }
                        if ((badAssocs.Count > 0) || (badPol.Count > 0) || (badInactive.Count > 0) || (badActive.Count > 0))
                        {
                            retVal = false;
                        }
                        else
                        {
                            retVal = true;
                            break;
                        }
                    }
                    else
                    {
                        retVal = false;
                    }
                }
                catch (Exception)
                {
                    retVal = false;
                }

                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);

            return retVal;

        }
        #endregion
        #region Output Configuration
        /// <summary>
        /// Reads all of the outputs
        /// </summary>
        /// <param name="port"></param>
        /// <param name="config"></param>
        /// <param name="retries"></param>
        /// <returns></returns>
        public static bool ReadAllOutputData(System.IO.Ports.SerialPort port, out RIOOutputConfiguration config, int retries, int outputStartRange, int numOutputs)
        {
            bool retVal = true;
            config = new RIOOutputConfiguration();
            string errorMsg = string.Empty;
            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }

            //this code makes the logic of this method general to work with both the current and prototype hardware
            //properly handle both hardware revisions
            int i;
            int outputEndRange = outputStartRange + numOutputs - 1;

            int delay = 200;

            do
            {
                config = new RIOOutputConfiguration();
                errorMsg = string.Empty;
                try
                {
#if DEBUG
                    System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                    sw.Start();
#endif
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb;
                    #region StringBuilder Sends
                    for (int iRange = outputStartRange; iRange <= outputEndRange; iRange++)
                    {
                        sb = OutputAssociationCommand(iRange, "");
                        port.Write(sb.ToString());
                    }
                    for (int iRange = outputStartRange; iRange <= outputEndRange; iRange++)
                    {
                        sb = OutputPolarityCommand(iRange, "");
                        port.Write(sb.ToString());
                    }

                    System.Threading.Thread.Sleep(delay);

                    string[] lines = port.ReadExisting().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);


                    int counter = outputStartRange;
                    int readIndex = 0;
                    #region Read Back Output Associations
                    // each reply is the echoed command followed by its value,
                    // so the value for reply x is found at index 2x + 1
                    for (i = outputStartRange; i <= outputEndRange; i++)
                    {
                        readIndex = (2 * (i - outputStartRange) + 1);
                        config.Associations.Add(counter, lines[readIndex]);
                        counter++;

                    }
                    #endregion //Output Assocs
                    #region Read Back Output Polarities
                    int startLineIndex = numOutputs;
                    int endLineIndex = startLineIndex + numOutputs - 1;
                    counter = outputStartRange;
                    for (i = startLineIndex; i <= endLineIndex; i++)
                    {
                        readIndex = (2 * i + 1);
                        config.Polarities.Add(counter, lines[readIndex]);
                        counter++;
                    }
                    #endregion // output Polarities
#if DEBUG
                    sw.Stop();
#endif
                    #endregion //Str Builder Sends

                    retVal = true;
                    #region Check For Errors
                    if (config.Polarities.Count != numOutputs)
                    {
                        errorMsg += @"Number of polarities read " + config.Polarities.Count.ToString() + @" does not match number of outputs.";
                        retVal = false;
                    }
                    if (config.Associations.Count != numOutputs)
                    {
                        errorMsg += @"Number of associations read " + config.Associations.Count.ToString() + @" does not match number of outputs.";
                        retVal = false;
                    }

                    #endregion //Check For errors 

                    if (retVal)
                    {
                        break;
                    }

                }
                catch (Exception)
                {
                    retVal = false;
                }
                delay += 50;
                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);
            return retVal;
        }

        /// <summary>
        /// Writes all the outputs
        /// </summary>
        /// <param name="port"></param>
        /// <param name="errorMsg"></param>
        /// <param name="retries"></param>
        /// <param name="outputData"></param>
        /// <returns></returns>
        public static bool WriteAllOutputData(System.IO.Ports.SerialPort port, out string errorMsg, int retries, RIOOutputConfiguration outputData)
        {
            bool retVal = true;

            errorMsg = string.Empty;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }

#if DEBUG
            System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
#endif
            do
            {
                errorMsg = string.Empty;
                try
                {
#if DEBUG
                    stopWatch.Start();
#endif
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb;
                    #region StringBuilder Sends
                    //output associations
                    foreach (KeyValuePair<int, string> association in outputData.Associations)
                    {
                        sb = OutputAssociationCommand(association.Key, association.Value);
                        port.Write(sb.ToString());
                    }

                    //output polarity
                    foreach (KeyValuePair<int, string> polarity in outputData.Polarities)
                    {
                        sb = OutputPolarityCommand(polarity.Key, polarity.Value);
                        port.Write(sb.ToString());
                    }
                    #endregion

                    System.Threading.Thread.Sleep(100);
#if DEBUG 
                    stopWatch.Stop();
#endif
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    RIOOutputConfiguration configCheck = null;
                    if (RioModule.ReadAllOutputData(port, out configCheck, 3, 0, RioModule.NUMBER_RIO_OUTPUTS))
                    {
                        List<int> badAssocs = new List<int>();
                        foreach (KeyValuePair<int, string> association in outputData.Associations)
                        {
                            if (configCheck.Associations[association.Key] != association.Value)
                            {
                                badAssocs.Add(association.Key);
                                errorMsg += "Failed to write output " + association.Key.ToString() + " association to " + association.Value + Environment.NewLine;
                            }
                        }

                        List<int> badPol = new List<int>();
                        foreach (KeyValuePair<int, string> polarity in outputData.Polarities)
                        {
                            if (configCheck.Polarities[polarity.Key] != polarity.Value)
                            {
                                badPol.Add(polarity.Key);
                                errorMsg += "Failed to write output " + polarity.Key.ToString() + " polarity to " + polarity.Value + Environment.NewLine;
                            }
                        }
                        if ((badAssocs.Count > 0) || (badPol.Count > 0))
                        {
                            retVal = false;
                        }
                        else
                        {
                            retVal = true;
                            break;
                        }
                    }
                    else
                    {
                        retVal = false;
                    }
                }
                catch (Exception)
                {
                    retVal = false;
                }

                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);

            return retVal;

        }
        #endregion //Outputs
        #region Network

        public static bool ReadAllNetworkInformation(System.IO.Ports.SerialPort port, out RioNetworkInfo networkInfo, int retries)
        {
            bool retVal = true;
            int timeOut = 0;
            string errorMsg = string.Empty;
            networkInfo = new RioNetworkInfo();
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }

            int delay = 200;

            do
            {
                networkInfo = new RioNetworkInfo();
                errorMsg = string.Empty;
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb = DHCPActiveCommand(2);
                    port.Write(sb.ToString());
                    sb = DefaultGatewayCommand("");
                    port.Write(sb.ToString());
                    sb = SubnetMaskCommand("");
                    port.Write(sb.ToString());
                    sb = IpAddressCommand("");
                    port.Write(sb.ToString());
                    sb = ModbusTCPPortEnableCommand("0", "");
                    port.Write(sb.ToString());
                    sb = ModbusTCPPortEnableCommand("1", "");
                    port.Write(sb.ToString());
                    sb = ModbusTCPPortEnableCommand("2", "");
                    port.Write(sb.ToString());
                    sb = ModbusTCPPortEnableCommand("3", "");
                    port.Write(sb.ToString());
                    sb = ModbusTCPPortEnableCommand("4", "");
                    port.Write(sb.ToString());
                    sb = ModbusTCPPortNumberCommand("0", "");
                    port.Write(sb.ToString());
                    sb = ModbusTCPPortNumberCommand("1", "");
                    port.Write(sb.ToString());
                    sb = ModbusTCPPortNumberCommand("2", "");
                    port.Write(sb.ToString());
                    sb = ModbusTCPPortNumberCommand("3", "");
                    port.Write(sb.ToString());
                    sb = ModbusTCPPortNumberCommand("4", "");
                    port.Write(sb.ToString());

                    if(FirmwareVersion >= new VersionNumber(1, 0, 2))
                    {
                        sb = TcpKeepAliveCommand("");
                        port.Write(sb.ToString());
                    }

                    if(FirmwareVersion >= new VersionNumber(1, 0, 26))
                    {
                        sb = ModbusRTUBaudrateCommand("");
                        port.Write(sb.ToString());
                        sb = ModbusRTUParityCommand("");
                        port.Write(sb.ToString());
                    }
                    

                    System.Threading.Thread.Sleep(delay);

                    string[] lines = port.ReadExisting().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                    if (lines[1] == "1")
                    {
                        networkInfo.DHCPActive = true;
                    }
                    else
                    {
                        networkInfo.DHCPActive = false;
                    }
                    networkInfo.GatewayStr = lines[3];
                    networkInfo.NetMaskStr = lines[5];
                    networkInfo.IpAddrStr = lines[7];
                    networkInfo.ModbusTCPPortEnable.Add(0, lines[9]);
                    networkInfo.ModbusTCPPortEnable.Add(1, lines[11]);
                    networkInfo.ModbusTCPPortEnable.Add(2, lines[13]);
                    networkInfo.ModbusTCPPortEnable.Add(3, lines[15]);
                    networkInfo.ModbusTCPPortEnable.Add(4, lines[17]);
                    networkInfo.ModbusTCPPortNumber.Add(0, lines[19]);
                    networkInfo.ModbusTCPPortNumber.Add(1, lines[21]);
                    networkInfo.ModbusTCPPortNumber.Add(2, lines[23]);
                    networkInfo.ModbusTCPPortNumber.Add(3, lines[25]);
                    networkInfo.ModbusTCPPortNumber.Add(4, lines[27]);

                    if(FirmwareVersion >= new VersionNumber(1, 0, 2))
                    {
                        networkInfo.ModbusTcpKeepAlive = lines[29] ;
                    }

                    if(FirmwareVersion >= new VersionNumber(1, 0, 26))
                    {
                        networkInfo.ModbusRTUBaudrate = lines[31];
                        networkInfo.ModbusRTUParity = lines[33];
                    }


                    sb = NetworkInfoCommand();
                    port.Write(sb.ToString());
                    System.Threading.Thread.Sleep(100);
                    lines = port.ReadExisting().Split(new string[] { "ip\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    string[] subLines = lines[1].Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    networkInfo.St0Str = subLines[0].Trim();

                    string[] components = subLines[1].Split(new string[] { "mac" }, StringSplitOptions.RemoveEmptyEntries);
                    networkInfo.MacAddrStr = components[1].Trim();

                    string[] components2 = subLines[2].Split(new string[] { "ip" }, StringSplitOptions.RemoveEmptyEntries);
                    networkInfo.DHCPIpAddrStr = components2[1].Trim();

                    string[] components3 = subLines[3].Split(new string[] { "netmask" }, StringSplitOptions.RemoveEmptyEntries);
                    networkInfo.DHCPNetMaskStr = components3[1].Trim();

                    string[] components4 = subLines[4].Split(new string[] { "gateway" }, StringSplitOptions.RemoveEmptyEntries);
                    networkInfo.DHCPGatewayStr = components4[1].Trim();

                    string[] components5 = subLines[5].Split(new string[] { "dhcp" }, StringSplitOptions.RemoveEmptyEntries);
                    networkInfo.DHCPStr = components5[1].Trim();

                    retVal = true;

                    if (retVal)
                    {
                        break;
                    }

                }
                catch (Exception)
                {
                    retVal = false;
                }
                timeOut++;
                delay += 50;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);
            return retVal;

        }

        /// <summary>
        /// Writes all the network information
        /// </summary>
        /// <param name="port"></param>
        /// <param name="errorMsg"></param>
        /// <param name="retries"></param>
        /// <param name="networkInfo"></param>
        /// <returns></returns>
        public static bool WriteAllNetworkInformation(System.IO.Ports.SerialPort port, out string errorMsg, int retries, RioNetworkInfo networkInfo)
        {
            bool retVal = true;

            errorMsg = string.Empty;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }
#if DEBUG
            System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
#endif
            do
            {
                errorMsg = string.Empty;
                retVal = true;
                try
                {
#if DEBUG
                    stopWatch.Start();
#endif
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb;
                    #region StringBuilder Sends
                    int iDhcp = 0;
                    if (networkInfo.DHCPActive)
                    {
                        iDhcp = 1;
                    }
                    else
                    {
                        iDhcp = 0;
                    }
                    sb = DHCPActiveCommand(iDhcp);
                    port.Write(sb.ToString());
                    sb = ModbusTCPPortEnableCommand("0", networkInfo.ModbusTCPPortEnable[0]);
                    port.Write(sb.ToString());
                    sb = ModbusTCPPortEnableCommand("1", networkInfo.ModbusTCPPortEnable[1]);
                    port.Write(sb.ToString());
                    sb = ModbusTCPPortEnableCommand("2", networkInfo.ModbusTCPPortEnable[2]);
                    port.Write(sb.ToString());
                    sb = ModbusTCPPortEnableCommand("3", networkInfo.ModbusTCPPortEnable[3]);
                    port.Write(sb.ToString());
                    sb = ModbusTCPPortEnableCommand("4", networkInfo.ModbusTCPPortEnable[4]);
                    port.Write(sb.ToString());
                    sb = ModbusTCPPortNumberCommand("0", networkInfo.ModbusTCPPortNumber[0]);
                    port.Write(sb.ToString());
                    sb = ModbusTCPPortNumberCommand("1", networkInfo.ModbusTCPPortNumber[1]);
                    port.Write(sb.ToString());
                    sb = ModbusTCPPortNumberCommand("2", networkInfo.ModbusTCPPortNumber[2]);
                    port.Write(sb.ToString());
                    sb = ModbusTCPPortNumberCommand("3", networkInfo.ModbusTCPPortNumber[3]);
                    port.Write(sb.ToString());
                    sb = ModbusTCPPortNumberCommand("4", networkInfo.ModbusTCPPortNumber[4]);
                    port.Write(sb.ToString());
                    sb = IpAddressCommand(networkInfo.IpAddrStr);
                    port.Write(sb.ToString());
                    sb = DefaultGatewayCommand(networkInfo.GatewayStr);
                    port.Write(sb.ToString());
                    sb = SubnetMaskCommand(networkInfo.NetMaskStr);
                    port.Write(sb.ToString());

                    if(FirmwareVersion >= new VersionNumber(1, 0, 2))
                    {
                        sb = TcpKeepAliveCommand(networkInfo.ModbusTcpKeepAlive);
                        port.Write(sb.ToString());
                    }

                    if(FirmwareVersion >= new VersionNumber(1, 0, 26))
                    {
                        if (networkInfo.ModbusRTUBaudrate == null)
                        {
                            errorMsg = "No Modbus RTU baudrate defined. It has been set to the default 115200";
                            networkInfo.ModbusRTUBaudrate = "115200";
                        }
                        if (networkInfo.ModbusRTUParity == null)
                        {
                            errorMsg += Environment.NewLine + "No Modbus RTU parity defined. It has been set to the default 'none'";
                            networkInfo.ModbusRTUParity = "none";
                        }

                        sb = ModbusRTUBaudrateCommand(networkInfo.ModbusRTUBaudrate);
                        port.Write(sb.ToString());
                        sb = ModbusRTUParityCommand(networkInfo.ModbusRTUParity);
                        port.Write(sb.ToString());
                    }
                    #endregion

                    System.Threading.Thread.Sleep(100);
#if DEBUG 
                    stopWatch.Stop();
#endif
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    RioNetworkInfo configCheck = null;
                    if (RioModule.ReadAllNetworkInformation(port, out configCheck, 3))
                    {
                        if (networkInfo.DHCPActive != configCheck.DHCPActive)
                        {
                            errorMsg += "Failed to write DHCP client to " + networkInfo.DHCPActive + Environment.NewLine;
                            retVal = false;
                        }
                        if (networkInfo.IpAddrStr != configCheck.IpAddrStr)
                        {
                            errorMsg += "Failed to write IP address to " + networkInfo.IpAddrStr + Environment.NewLine;
                            retVal = false;
                        }
                        if (networkInfo.GatewayStr != configCheck.GatewayStr)
                        {
                            errorMsg += "Failed to write gateway to " + networkInfo.GatewayStr + Environment.NewLine;
                            retVal = false;
                        }
                        if (networkInfo.NetMaskStr != configCheck.NetMaskStr)
                        {
                            errorMsg += "Failed to write subnet mask to " + networkInfo.NetMaskStr + Environment.NewLine;
                            retVal = false;
                        }
                        for (int tcpPort = 0; tcpPort <= 4; tcpPort++)
                        {
                            if (networkInfo.ModbusTCPPortEnable[tcpPort] != configCheck.ModbusTCPPortEnable[tcpPort] ||
                                networkInfo.ModbusTCPPortNumber[tcpPort] != configCheck.ModbusTCPPortNumber[tcpPort])
                            {
                                errorMsg += "Failed to write Modbus TCP port " + tcpPort + Environment.NewLine;
                                retVal = false;
                            }
                        }
                        if (retVal)
                        {
                            break;
                        }


                    }
                    else
                    {
                        retVal = false;
                    }
                }
                catch (Exception)
                {
                    retVal = false;
                }

                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);

            return retVal;

        }

        #endregion

        #region Watchdog

        public static bool ReadAllWatchdogInformation(System.IO.Ports.SerialPort port, out RioWatchdogInfo watchdogInfo, int retries)
        {
            bool retVal = true;
            int timeOut = 0;
            watchdogInfo = new RioWatchdogInfo();
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }

            int delay = 200;

            do
            {
                watchdogInfo = new RioWatchdogInfo();
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb = WatchdogAutoResetCommand("");
                    port.Write(sb.ToString());
                    sb = WatchdogDuration0Command("");
                    port.Write(sb.ToString());
                    sb = WatchdogDuration1Command("");
                    port.Write(sb.ToString());
                    sb = WatchdogDuration2Command("");
                    port.Write(sb.ToString());
                    sb = TcpWatchdogModeCommand("");
                    port.Write(sb.ToString());
                    sb = TcpWatchdogDurationCommand("");
                    port.Write(sb.ToString());
                    sb = TcpWatchdogAutoResetCommand("");
                    port.Write(sb.ToString());

                    System.Threading.Thread.Sleep(delay);

                    string[] lines = port.ReadExisting().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    watchdogInfo.ResetMode = lines[1].Trim();
                    watchdogInfo.Delay01 = lines[3].Trim();
                    watchdogInfo.Duration01 = lines[5].Trim();
                    watchdogInfo.Duration02 = lines[7].Trim();
                    watchdogInfo.TcpMode = lines[9].Trim();
                    watchdogInfo.TcpDuration = lines[11].Trim();
                    watchdogInfo.TcpResetMode = lines[13].Trim();

                    retVal = true;
                    break;

                }
                catch (Exception)
                {
                    retVal = false;
                }

                timeOut++;
                delay += 50;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);
            return retVal;
        }

        /// <summary>
        /// Writes all the watchdog information
        /// </summary>
        /// <param name="port"></param>
        /// <param name="errorMsg"></param>
        /// <param name="retries"></param>
        /// <param name="watchdogInfo"></param>
        /// <returns></returns>
        public static bool WriteAllWatchdogInformation(System.IO.Ports.SerialPort port, out string errorMsg, int retries, RioWatchdogInfo watchdogInfo)
        {
            bool retVal = true;

            errorMsg = string.Empty;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }
#if DEBUG
            System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
#endif
            do
            {
                retVal = true;
                errorMsg = string.Empty;
                try
                {
#if DEBUG
                    stopWatch.Start();
#endif
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb;
                    #region StringBuilder Sends
                    sb = WatchdogAutoResetCommand(watchdogInfo.ResetMode);
                    port.Write(sb.ToString());
                    sb = WatchdogDuration0Command(watchdogInfo.Delay01);
                    port.Write(sb.ToString());
                    sb = WatchdogDuration1Command(watchdogInfo.Duration01);
                    port.Write(sb.ToString());
                    sb = WatchdogDuration2Command(watchdogInfo.Duration02);
                    port.Write(sb.ToString());
                    sb = TcpWatchdogModeCommand(watchdogInfo.TcpMode);
                    port.Write(sb.ToString());
                    sb = TcpWatchdogDurationCommand(watchdogInfo.TcpDuration);
                    port.Write(sb.ToString());
                    sb = TcpWatchdogAutoResetCommand(watchdogInfo.TcpResetMode);
                    port.Write(sb.ToString());
                    #endregion
                    System.Threading.Thread.Sleep(100);
#if DEBUG 
                    stopWatch.Stop();
#endif
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    RioWatchdogInfo configCheck = null;
                    if (RioModule.ReadAllWatchdogInformation(port, out configCheck, 3))
                    {
                        if (watchdogInfo.ResetMode != configCheck.ResetMode)
                        {
                            errorMsg += "Failed to write reset mode to " + watchdogInfo.ResetMode + Environment.NewLine;
                            retVal = false;
                        }
                        if (watchdogInfo.Delay01 != configCheck.Delay01)
                        {
                            errorMsg += "Failed to write delay 1 to " + watchdogInfo.Delay01 + Environment.NewLine;
                            retVal = false;
                        }
                        if (watchdogInfo.Duration01 != configCheck.Duration01)
                        {
                            errorMsg += "Failed to write duration 1 " + watchdogInfo.Duration01 + Environment.NewLine;
                            retVal = false;
                        }
                        if (watchdogInfo.Duration02 != configCheck.Duration02)
                        {
                            errorMsg += "Failed to write duration 2 " + watchdogInfo.Duration02 + Environment.NewLine;
                            retVal = false;
                        }
                        if (watchdogInfo.TcpDuration != configCheck.TcpDuration)
                        {
                            errorMsg += "Failed to write Tcp duration  " + watchdogInfo.TcpDuration + Environment.NewLine;
                            retVal = false;
                        }
                        if (watchdogInfo.TcpMode != configCheck.TcpMode)
                        {
                            errorMsg += "Failed to write Tcp mode  " + watchdogInfo.TcpMode + Environment.NewLine;
                            retVal = false;
                        }
                        if (watchdogInfo.TcpResetMode != configCheck.TcpResetMode)
                        {
                            errorMsg += "Failed to write Tcp reset mode  " + watchdogInfo.TcpResetMode + Environment.NewLine;
                            retVal = false;
                        }
                        if (retVal)
                        {
                            break;
                        }
                    }
                    else
                    {
                        retVal = false;
                    }
                }
                catch (Exception)
                {
                    retVal = false;
                }
                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);

            return retVal;
        }


        #endregion

        #region VFD and PID

        public static bool ReadAllVfdPIDInformation(System.IO.Ports.SerialPort port, out RioVfdPIDInfo vfdPIDInfo, int retries)
        {
            bool retVal = true;
            int timeOut = 0;
            vfdPIDInfo = new RioVfdPIDInfo();
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }

            int delay = 200;

            do
            {
                vfdPIDInfo = new RioVfdPIDInfo();
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb = VfdModeCommand("");
                    port.Write(sb.ToString());
                    sb = VfdDeviceIDCommand("");
                    port.Write(sb.ToString());
                    sb = VfdSpeedFactorCommand("");
                    port.Write(sb.ToString());
                    sb = VfdStartingSpeedCommand("");
                    port.Write(sb.ToString());
                    sb = VfdReverseSpeedCommand("");
                    port.Write(sb.ToString());
                    sb = VfdPidStartupDelayCommand("");
                    port.Write(sb.ToString());
                    sb = VfdPidProcessVariableAddressCommand("");
                    port.Write(sb.ToString());
                    sb = VfdPidSetpointCommand("");
                    port.Write(sb.ToString());
                    sb = VfdPidPCoefficientCommand("");
                    port.Write(sb.ToString());
                    sb = VfdPidICoefficientCommand("");
                    port.Write(sb.ToString());
                    sb = VfdPidDCoefficientCommand("");
                    port.Write(sb.ToString());

                    if(FirmwareVersion >= new VersionNumber(1, 1, 1))
                    {
                        sb = VfdOutputFrequencyFactorCommand("");
                        port.Write(sb.ToString());
                        sb = VfdReverseRampDurationCommand("");
                        port.Write(sb.ToString());
                        sb = VfdForwardSpeedCommand("");
                        port.Write(sb.ToString());
                    }

                    if(FirmwareVersion >= new VersionNumber(1, 1, 6))
                    {
                        sb = VfdHighSpeedLimitCommand("");
                        port.Write(sb.ToString());
                        sb = VfdLowSpeedLimitCommand("");
                        port.Write(sb.ToString());
                        sb = VfdModbusErrorModeCommand("");
                        port.Write(sb.ToString());
                        sb = VfdModbusErrorThresholdCommand("");
                        port.Write(sb.ToString());
                    }

                    System.Threading.Thread.Sleep(delay);

                    string[] lines = port.ReadExisting().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    vfdPIDInfo.Mode = lines[1].Trim();
                    vfdPIDInfo.DeviceID = lines[3].Trim();
                    vfdPIDInfo.SpeedFactor = lines[5].Trim();
                    vfdPIDInfo.StartingSpeed = lines[7].Trim();
                    vfdPIDInfo.ReverseSpeed = lines[9].Trim();
                    vfdPIDInfo.StartupDelay = lines[11].Trim();
                    vfdPIDInfo.ProcessVariableAddress = lines[13].Trim();
                    vfdPIDInfo.Setpoint = lines[15].Trim();
                    vfdPIDInfo.PCoefficient = lines[17].Trim();
                    vfdPIDInfo.ICoefficient = lines[19].Trim();
                    vfdPIDInfo.DCoefficient = lines[21].Trim();

                    if(FirmwareVersion >= new VersionNumber( 1, 1, 1))
                    {
                        vfdPIDInfo.OutputFrequencyFactor = lines[23].Trim();                       
                        vfdPIDInfo.ReverseRampDuration = lines[25].Trim();
                        vfdPIDInfo.ForwardSpeed = lines[27].Trim();
                    }

                    if(FirmwareVersion >= new VersionNumber( 1, 1, 6))
                    {
                        vfdPIDInfo.HighSpeedLimit = lines[29].Trim();
                        vfdPIDInfo.LowSpeedLimit = lines[31].Trim();
                        vfdPIDInfo.ModbusErrorMode = lines[33].Trim();
                        vfdPIDInfo.ModbusErrorThreshold = lines[35].Trim();

                    }

                    retVal = true;
                    break;
                }
                catch (Exception)
                {
                    retVal = false;
                }

                timeOut++;
                delay += 50;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);
            return retVal;
        }

        /// <summary>
        /// Writes all the VFD PID Driver information
        /// </summary>
        /// <param name="port"></param>
        /// <param name="errorMsg"></param>
        /// <param name="retries"></param>
        /// <param name="vfdPIDInfo"></param>
        /// <returns></returns>
        public static bool WriteAllVfdPIDInformation(System.IO.Ports.SerialPort port, out string errorMsg, int retries, RioVfdPIDInfo vfdPIDInfo)
        {
            bool retVal = true;

            errorMsg = string.Empty;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }
#if DEBUG
            System.Diagnostics.Stopwatch stopWatch = new System.Diagnostics.Stopwatch();
#endif
            do
            {
                retVal = true;
                errorMsg = string.Empty;
                try
                {
#if DEBUG
                    stopWatch.Start();
#endif
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb;

                    #region StringBuilder Sends
                    sb = VfdModeCommand(vfdPIDInfo.Mode);
                    port.Write(sb.ToString());
                    sb = VfdDeviceIDCommand(vfdPIDInfo.DeviceID);
                    port.Write(sb.ToString());
                    sb = VfdSpeedFactorCommand(vfdPIDInfo.SpeedFactor);
                    port.Write(sb.ToString());
                    sb = VfdStartingSpeedCommand(vfdPIDInfo.StartingSpeed);
                    port.Write(sb.ToString());
                    sb = VfdReverseSpeedCommand(vfdPIDInfo.ReverseSpeed);
                    port.Write(sb.ToString());
                    sb = VfdPidStartupDelayCommand(vfdPIDInfo.StartupDelay);
                    port.Write(sb.ToString());
                    sb = VfdPidProcessVariableAddressCommand(vfdPIDInfo.ProcessVariableAddress);
                    port.Write(sb.ToString());
                    sb = VfdPidSetpointCommand(vfdPIDInfo.Setpoint);
                    port.Write(sb.ToString());
                    sb = VfdPidPCoefficientCommand(vfdPIDInfo.PCoefficient);
                    port.Write(sb.ToString());
                    sb = VfdPidICoefficientCommand(vfdPIDInfo.ICoefficient);
                    port.Write(sb.ToString());
                    sb = VfdPidDCoefficientCommand(vfdPIDInfo.DCoefficient);
                    port.Write(sb.ToString());
                   
                    if(FirmwareVersion >= new VersionNumber(1, 1, 1))
                    {
                        if (vfdPIDInfo.OutputFrequencyFactor != null)
                        {
                            sb = VfdOutputFrequencyFactorCommand(vfdPIDInfo.OutputFrequencyFactor);
                            port.Write(sb.ToString());
                        }
                        if (vfdPIDInfo.ReverseRampDuration != null)
                        {
                            sb = VfdReverseRampDurationCommand(vfdPIDInfo.ReverseRampDuration);
                            port.Write(sb.ToString());
                        }
                        if (vfdPIDInfo.ForwardSpeed != null)
                        {
                            sb = VfdForwardSpeedCommand(vfdPIDInfo.ForwardSpeed);
                            port.Write(sb.ToString());
                        }
                    }
                    
                    if(FirmwareVersion >= new VersionNumber(1, 1, 6))
                    {
                        if (vfdPIDInfo.LowSpeedLimit != null)
                        {
                            sb = VfdLowSpeedLimitCommand(vfdPIDInfo.LowSpeedLimit);
                            port.Write(sb.ToString());
                        }
                        if (vfdPIDInfo.HighSpeedLimit != null)
                        {
                            sb = VfdHighSpeedLimitCommand(vfdPIDInfo.HighSpeedLimit);
                            port.Write(sb.ToString());
                        }
                        if (vfdPIDInfo.ModbusErrorThreshold != null)
                        {
                            sb = VfdModbusErrorThresholdCommand(vfdPIDInfo.ModbusErrorThreshold);
                            port.Write(sb.ToString());
                        }

                        if (vfdPIDInfo.ModbusErrorMode != null)
                        {
                            sb = VfdModbusErrorModeCommand(vfdPIDInfo.ModbusErrorMode);
                            port.Write(sb.ToString());
                        }
                    }
                    #endregion
                    
                    System.Threading.Thread.Sleep(100);
#if DEBUG 
                    stopWatch.Stop();
#endif
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    RioVfdPIDInfo configCheck = null;
                    if (RioModule.ReadAllVfdPIDInformation(port, out configCheck, 3))
                    {
                        #region Error Checking
                        if (vfdPIDInfo.Mode.ToUpper().Trim() != configCheck.Mode.ToUpper().Trim())
                        {
                            errorMsg += "Failed to write mode " + vfdPIDInfo.Mode + Environment.NewLine;
                            retVal = false;
                        }
                        if (vfdPIDInfo.DeviceID.ToUpper().Trim() != configCheck.DeviceID.ToUpper().Trim())
                        {
                            errorMsg += "Failed to write device ID " + configCheck.DeviceID + Environment.NewLine;
                            retVal = false;
                        }
                        if (vfdPIDInfo.SpeedFactor.ToUpper().Trim() != configCheck.SpeedFactor.ToUpper().Trim())
                        {
                            errorMsg += "Failed to write speed factor " + vfdPIDInfo.SpeedFactor + Environment.NewLine;
                            retVal = false;
                        }
                        if (vfdPIDInfo.StartingSpeed.ToUpper().Trim() != configCheck.StartingSpeed.ToUpper().Trim())
                        {
                            errorMsg += "Failed to write starting speed " + vfdPIDInfo.StartingSpeed + Environment.NewLine;
                            retVal = false;
                        }
                        if (vfdPIDInfo.ReverseSpeed.ToUpper().Trim() != configCheck.ReverseSpeed.ToUpper().Trim())
                        {
                            errorMsg += "Failed to write reverse speed " + vfdPIDInfo.ReverseSpeed + Environment.NewLine;
                            retVal = false;
                        }
                        if (vfdPIDInfo.StartupDelay.ToUpper().Trim() != configCheck.StartupDelay.ToUpper().Trim())
                        {
                            errorMsg += "Failed to write start up delay " + vfdPIDInfo.StartupDelay + Environment.NewLine;
                            retVal = false;
                        }
                        if (vfdPIDInfo.ProcessVariableAddress.ToUpper().Trim() != configCheck.ProcessVariableAddress.ToUpper().Trim())
                        {
                            errorMsg += "Failed to write process variable address " + vfdPIDInfo.ProcessVariableAddress + Environment.NewLine;
                            retVal = false;
                        }
                        if (vfdPIDInfo.Setpoint.ToUpper().Trim() != configCheck.Setpoint.ToUpper().Trim())
                        {
                            errorMsg += "Failed to write setpoint " + vfdPIDInfo.Setpoint + Environment.NewLine;
                            retVal = false;
                        }
                        if (vfdPIDInfo.PCoefficient.ToUpper().Trim() != configCheck.PCoefficient.ToUpper().Trim())
                        {
                            errorMsg += "Failed to write P Coefficient " + vfdPIDInfo.PCoefficient + Environment.NewLine;
                            retVal = false;
                        }
                        if (vfdPIDInfo.ICoefficient.ToUpper().Trim() != configCheck.ICoefficient.ToUpper().Trim())
                        {
                            errorMsg += "Failed to write I Coefficient " + vfdPIDInfo.ICoefficient + Environment.NewLine;
                            retVal = false;
                        }
                        if (vfdPIDInfo.DCoefficient.ToUpper().Trim() != configCheck.DCoefficient.ToUpper().Trim())
                        {
                            errorMsg += "Failed to write D Coefficient " + vfdPIDInfo.DCoefficient + Environment.NewLine;
                            retVal = false;
                        }
                        
                        if(FirmwareVersion >= new VersionNumber(1, 1, 1))
                        {
                            if (vfdPIDInfo.OutputFrequencyFactor != null)
                            {
                                if (vfdPIDInfo.OutputFrequencyFactor.ToUpper().Trim() != configCheck.OutputFrequencyFactor.ToUpper().Trim())
                                {
                                    errorMsg += "Failed to write output frequency factor " + vfdPIDInfo.OutputFrequencyFactor + Environment.NewLine;
                                    retVal = false;
                                }
                            }
                            if (vfdPIDInfo.ReverseRampDuration != null)
                            {
                                if (vfdPIDInfo.ReverseRampDuration.ToUpper().Trim() != configCheck.ReverseRampDuration.ToUpper().Trim())
                                {
                                    errorMsg += "Failed to write reverse ramp duration " + vfdPIDInfo.ReverseRampDuration + Environment.NewLine;
                                    retVal = false;
                                }
                            }
                            if (vfdPIDInfo.ForwardSpeed != null)
                            {
                                if (vfdPIDInfo.ForwardSpeed.ToUpper().Trim() != configCheck.ForwardSpeed.ToUpper().Trim())
                                {
                                    errorMsg += "Failed to write forward speed " + vfdPIDInfo.ForwardSpeed + Environment.NewLine;
                                    retVal = false;
                                }
                            }
                        }
                        
                        if(FirmwareVersion >= new VersionNumber(1, 1, 6))
                        {
                            if (vfdPIDInfo.LowSpeedLimit != null)
                            {
                                if (vfdPIDInfo.LowSpeedLimit.ToUpper().Trim() != configCheck.LowSpeedLimit.ToUpper().Trim())
                                {
                                    errorMsg += "Failed to write Modbus low speed limit " + vfdPIDInfo.LowSpeedLimit + Environment.NewLine;
                                    retVal = false;
                                }
                            }
                            if (vfdPIDInfo.HighSpeedLimit != null)
                            {
                                if (vfdPIDInfo.HighSpeedLimit.ToUpper().Trim() != configCheck.HighSpeedLimit.ToUpper().Trim())
                                {
                                    errorMsg += "Failed to write Modbus high speed limit " + vfdPIDInfo.HighSpeedLimit + Environment.NewLine;
                                    retVal = false;
                                }
                            }
                            if (vfdPIDInfo.ModbusErrorMode != null)
                            {
                                if (vfdPIDInfo.ModbusErrorMode.ToUpper().Trim() != configCheck.ModbusErrorMode.ToUpper().Trim())
                                {
                                    errorMsg += "Failed to write Modbus error mode " + vfdPIDInfo.ModbusErrorMode + Environment.NewLine;
                                    retVal = false;
                                }
                            }
                            if (vfdPIDInfo.ModbusErrorThreshold != null)
                            {
                                if (vfdPIDInfo.ModbusErrorThreshold.ToUpper().Trim() != configCheck.ModbusErrorThreshold.ToUpper().Trim())
                                {
                                    errorMsg += "Failed to write Modbus error threshold " + vfdPIDInfo.ModbusErrorThreshold + Environment.NewLine;
                                    retVal = false;
                                }
                            }
                        }
                        
                        

                        #endregion

                        if (retVal)
                        {
                            break;
                        }
                    }
                    else
                    {
                        retVal = false;
                    }
                }
                catch (Exception)
                {
                    retVal = false;
                }
                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);

            return retVal;
        }

        #endregion
        #region Generic Console

        public static bool GenericConsoleCommand(System.IO.Ports.SerialPort port, string command, int retries, out string replyStr, string value = "")
        {
            bool retVal = true;
            replyStr = string.Empty;
            string responseStr = string.Empty;

            string errorStr = string.Empty;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb = GenericCommand(command, value);
                    port.Write(sb.ToString());
                    if (value.Length > 0) //reading back the value since we just did a write
                    {
                        System.Threading.Thread.Sleep(100);
                        port.DiscardOutBuffer();
                        port.DiscardInBuffer();
                        sb = GenericCommand(command, "");
                        port.Write(sb.ToString());
                    }
                    System.Threading.Thread.Sleep(250);

                    responseStr = port.ReadExisting();

                    string[] lines = responseStr.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                    replyStr = lines[1];
                    errorStr = string.Empty;

                    if(value.Length>0)
                    {
                        if(value.ToUpper().Trim() != replyStr.ToUpper().Trim())
                        {
                            errorStr = @"Value read back " + replyStr + @" does not match value requested to be set " + value;
                            retVal = false;
                            
                        }
                        else
                        {
                            replyStr = @"Value set to " + replyStr;
                            retVal = true;
                            break;
                        }
                    }
                    else
                    {
                        replyStr = @"Value read is " + replyStr;
                        retVal = true;
                        break;
                    }
                }
                catch (Exception ex)
                {
                    
                    retVal = false;
                    errorStr = ex.Message;
                }
                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);

            if(!retVal)
            {
                replyStr = errorStr;
            }
            return retVal;
        }
        #endregion
        #region Misc Commands

        public static bool BootloaderMode(System.IO.Ports.SerialPort port, int retries)
        {
            bool retVal = true;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)
            {
                return false;
            }

            do
            {
                try
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append(TERMINATION_CHAR);
                    port.Write(sb.ToString());
                    if (port.BytesToRead > 0)
                        port.ReadExisting();
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    sb = BootloaderCommand();
                    port.Write(sb.ToString());
                    break;
                }
                catch (Exception)
                {
                    retVal = false;
                }
                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);
            return retVal;
        }

        public static bool HardwareReset(System.IO.Ports.SerialPort port, int retries)
        {
            bool retVal = true;

            int timeOut = 0;
            if (port == null)
            {
                return false;
            }

            if (!port.IsOpen)    
            {
                return false;
            }

            do
            {
                try
                {
                    port.DiscardOutBuffer();
                    port.DiscardInBuffer();
                    StringBuilder sb = HWResetCommand();
                    port.Write(sb.ToString());
                    break;
                }
                catch (Exception)
                {
                    retVal = false;
                }
                timeOut++;
                System.Threading.Thread.Sleep(250);
            } while (timeOut < retries);
            return retVal;
        }

        #endregion

    }

}
