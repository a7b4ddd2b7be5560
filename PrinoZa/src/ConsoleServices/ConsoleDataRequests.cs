using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using PrinoZa.CRC;
using PrinoZa.FileUtils;
using PrinoZa.SerialIO;

namespace PrinoZa.ConsoleServices
{
    /// <summary>
    /// Text command layer over the console serial port. Every request needs a successful OpenPort
    /// first. Reads wait for the device to echo the command and treat what follows the last echo as
    /// the reply. Failures mostly throw rather than return false.
    /// </summary>
    public class ConsoleDataRequests
    {

        public const char TERMINATION_CHARACTER = '\r';
        public const string IXLANEX_CELLULAR_CMD = "cellular";
        public const string IXLANEX_IP_CMD = "ip";

        /// <summary>
        /// Framing lines that SAVEDWriteCertificate requires in its input and writes around the
        /// body.
        /// </summary>
        public const string X509_CERTIFICATE_HEADER = @"-----BEGIN CERTIFICATE-----";
        public const string X509_CERTIFICATE_FOOTER = @"-----END CERTIFICATE-----";
        /// <summary>
        /// Line length, in characters, for certificate and key data sent to the device.
        /// </summary>
        public const int X509_SPLIT_LENGTH = 64;

        private SerialPortIo ConsolePort { get; set; }
        public string LastCommsPort { get; set; }

        public ConsoleDataRequests()
        {
            if (ConsolePort != null)
            {
                ConsolePort.Dispose();
            }
            ConsolePort = null;
        }

        public string PortName()
        {
            // Needs a successful OpenPort first. Until then ConsolePort is null and this throws.
            return ConsolePort.PortName;
        }

        /// <summary>
        /// Disposes the wrapper but keeps the reference, which the next OpenPort passes back to
        /// SerialPortIo.OpenPort.
        /// </summary>
        public void ClosePort()
        {
            if (ConsolePort != null)
            {
                ConsolePort.Dispose();
            }
        }

        /// <summary>
        /// Returns false when no port object comes back or the port is not open. Exceptions from
        /// opening reach the caller.
        /// </summary>
        public bool OpenPort(string portName)
        {
            bool Result = false;
            try
            {
                //Set default port parameters
                ConsolePort = SerialPortIo.OpenPort(new SerialPortConfig(portName, 115200),
                    1, ConsolePort);

                if (ConsolePort != null)
                {
                    //Allow port to settle
                    Thread.Sleep(250);
                    //Check to see if it's open
                    if (ConsolePort.Port.IsOpen)
                    {
                        //Success
                        Result = true;
                        //Update last comms port only on open
                        LastCommsPort = ConsolePort.PortName;
                        //Set sane defaults
                        ConsolePort.Port.DiscardInBuffer();
                        ConsolePort.Port.DiscardOutBuffer();
                        ConsolePort.Port.BaudRate = 115200;
                        ConsolePort.Port.DataBits = 8;
                        ConsolePort.Port.Parity = Parity.None;
                        ConsolePort.Port.StopBits = StopBits.One;
                        ConsolePort.Port.Handshake = Handshake.None;
                        ConsolePort.Port.ReadTimeout = 100;
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }

            return Result;
        }

        public bool IsPortOpen()
        {
            if (ConsolePort == null) return false;
            if (ConsolePort.Port == null) return false;
            return ConsolePort.Port.IsOpen;
        }

        /// <summary>
        /// Sends an "mb ... f16" write and neither waits for nor checks a reply. Throws IOException
        /// if the port is not open.
        /// </summary>
        public void WriteRegisters(int startRegister, ushort[] values)
        {
            if (ConsolePort == null) throw new IOException("Console serial port not open.");
            if (ConsolePort.Port == null) throw new IOException("Console serial port not open.");
            if (ConsolePort.Port.IsOpen == false) throw new IOException("Console serial port not open.");

            try
            {
                // Drains pending input so it does not sit ahead of later reads.
                if (ConsolePort.Port.BytesToRead > 0)
                    ConsolePort.Port.ReadExisting();

                //mb 176-181f16; 656,38526,0,0,0,0
                int RegisterCount = values.Count();

                string WriteRegsString = "mb ";
                if (RegisterCount == 1)
                {
                    //Single write
                    WriteRegsString += startRegister.ToString() + "-" + startRegister.ToString() + "f16" + "; " + values[0].ToString();
                }
                else
                {
                    //Multi write
                    int endRegister = startRegister + RegisterCount - 1;
                    WriteRegsString += startRegister.ToString() + "-" + endRegister.ToString() + "f16" + "; ";

                    for (int i = 0; i < RegisterCount; i++)
                    {
                        WriteRegsString += values[i].ToString();
                        if (i < RegisterCount - 1)
                        {
                            WriteRegsString += ",";
                        }

                    }
                }

                StringBuilder writeRegsCmdStr = new StringBuilder();
                writeRegsCmdStr.Append("\r\n");
                writeRegsCmdStr.Append(WriteRegsString);
                writeRegsCmdStr.Append("\r\n");


                ConsolePort.Port.Write(writeRegsCmdStr.ToString());
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// Reads numberOfRegisters 16-bit values starting at startRegister. That is one attempt
        /// plus up to numRetries retries, each polling for up to msTimeout ms. With the defaults: 4
        /// attempts of 600 ms, plus pauses. Returns exactly numberOfRegisters values or throws
        /// TimeoutException; throws IOException if the port is not open.
        /// </summary>
        public ushort[] ReadRegisters(int startRegister, int numberOfRegisters,int numRetries=3,int msTimeout=600)
        {
            List<ushort> valueList = new List<ushort>();
            Stopwatch sw = new Stopwatch();
            try
            {
                int Retry = 0;
                while (true)
                {

                    if (ConsolePort == null) throw new IOException("Console serial port not open.");
                    if (ConsolePort.Port == null) throw new IOException("Console serial port not open.");
                    if (ConsolePort.Port.IsOpen == false) throw new IOException("Console serial port not open.");

                    ConsolePort.Port.DiscardInBuffer();

                    string RegCmdStr = "mb ";
                    if (numberOfRegisters == 1)
                    {                        
                        // This text is also what the reply loop searches for as the echo, so it
                        // must match the device's echo character for character. The single form
                        // ends in "; " and the multi form in ";".
                        RegCmdStr += startRegister.ToString() + "-" + startRegister.ToString() + "f3" + "; ";
                    }
                    else
                    {                        
                        int endRegister = startRegister + numberOfRegisters - 1;
                        // E.g. start 100 and 3 registers give "mb 100-102f3;".
                        RegCmdStr += startRegister.ToString() + "-" + endRegister.ToString() + "f3" + ";";
                    }

                    StringBuilder readRegsCmdStr = new StringBuilder();
                    readRegsCmdStr.Append(RegCmdStr);

                    string readRegCmdStrNoTerm = readRegsCmdStr.ToString();

                    StringBuilder EnterSeq = new StringBuilder();
                    EnterSeq.Append("\r\n");
                    EnterSeq.Append("\r\n");
                    EnterSeq.Append("\r\n");
                    WriteToDebugFile("=====================================================================");
                    DateTime TimeStamp = DateTime.Now;
                    WriteToDebugFile(TimeStamp.ToString("dd-MMM-yy HH:mm:ss"));
                    WriteToDebugFile("Requesting => " + numberOfRegisters.ToString() + " registers");
                    WriteToDebugFile("Command => " + readRegCmdStrNoTerm);
                    WriteToDebugFile(string.Empty);

                    // Blank lines, a 10 ms pause and a discard come before the command, as in
                    // ConfigurationCmd (see the note there), so the reply buffer starts empty.
                    ConsolePort.Port.Write(EnterSeq.ToString());
                    Thread.Sleep(10);
                    ConsolePort.Port.DiscardInBuffer();
                    ConsolePort.Port.Write(readRegCmdStrNoTerm.ToString());
                    ConsolePort.Port.Write(EnterSeq.ToString());
                    //Wait
                    Thread.Sleep(20);
                    //Create a timeout and timestamp variables
                    sw.Reset();
                    sw.Start();
                    //Container to store the bytes as read in
                    string readData = string.Empty;
                    string[] readStrArr = null;
                    do
                    {
                        //Clear previous read data
                        valueList.Clear();
                        string readStr = ConsolePort.Port.BytesToRead > 0 ? ConsolePort.Port.ReadExisting() : string.Empty;
                        if (readStr.Length > 0)
                        {
                            WriteToDebugFile("Read => " + readStr.Length.ToString() + " characters from serial stream @ " + sw.ElapsedMilliseconds.ToString() + " mS");
                            WriteToDebugFile(readStr);
                            readData += readStr;
                            bool FoundOK = false;

                            // Nothing is parsed until the echo of the command has arrived. The
                            // text after the last echo is the payload.
                            if (readData.Contains(readRegCmdStrNoTerm))
                            {
                                string[] Splitter = readData.Split(new string[] { readRegCmdStrNoTerm }, StringSplitOptions.RemoveEmptyEntries);
                                // The payload is parsed only once the prompt "$" after it has
                                // arrived, so a number cut off by the read is not taken.
                                if (Splitter.Length > 0 && Splitter[Splitter.Length - 1].Contains("$"))
                                {
                                    // For start 100 and 3 registers, receiving "mb
                                    // 100-102f3;\r\n12,34,56\r\n$" leaves "\r\n12,34,56\r\n$"
                                    // after the split, "12,34,56" after cleaning, and then three
                                    // fields.
                                    string cleanedStr = Splitter[Splitter.Length-1].Replace("\n", string.Empty).Replace("\r", string.Empty).Replace(@"$", string.Empty);
                                    readStrArr = cleanedStr.Split(new string[] { @"," }, StringSplitOptions.RemoveEmptyEntries);

                                    // Too few or too many fields means the reply is incomplete or
                                    // not the one wanted, so polling continues. A field that is
                                    // not a whole number from 0 to 65535 fails TryParse. That
                                    // leaves the count short and also keeps polling.
                                    if (readStrArr.Count() == numberOfRegisters)
                                    {
                                        foreach (string str in readStrArr)
                                        {
                                            ushort SingleRead;
                                            if (ushort.TryParse(str, out SingleRead))
                                            {
                                                valueList.Add(SingleRead);
                                            }
                                        }

                                        if (valueList.Count == numberOfRegisters)
                                        {
                                            WriteToDebugFile("Found data " + cleanedStr);
                                            FoundOK = true;
                                            // Leaves the polling loop with a full result.
                                            break;
                                        }
                                    }
                                }

                                if (FoundOK == true) break;
                            }
                        }
                        //Wait until timeout
                    } while (sw.ElapsedMilliseconds < msTimeout);
                    sw.Stop();
                    WriteToDebugFile("Read time => " + sw.ElapsedMilliseconds.ToString() + " mS");
                    if (valueList.Count == numberOfRegisters)
                    {
                        //Finished !
                        break;
                    }
                    else
                    {
                        // Retry starts at 0, so numRetries = 3 allows four attempts in total.
                        if (Retry >= numRetries)
                        {
                            string ErrorStr = "Error thown exception => Read " + valueList.Count + " values. Requested " + numberOfRegisters;
                            WriteToDebugFile(ErrorStr);
                            throw new TimeoutException("Failed to read the " + numberOfRegisters.ToString() + " registers requested");
                        }
                        Thread.Sleep(50);
                        // Drop late bytes from the failed attempt before sending again.
                        ConsolePort.Port.DiscardInBuffer();
                        WriteToDebugFile("***** Retrying (" + (Retry + 1) + " ******");
                        Retry++;
                    }
                }//while

                WriteToDebugFile("Successfully Read => " + valueList.Count + " registers.");
            }
            catch
            {
                throw;
            }
            finally
            {
                WriteToDebugFile("-------------------------------------------------------------------");
            }


            // Reached only after a full read, so the array length always equals numberOfRegisters.
            return valueList.ToArray();
        }


        #region Save D Commands

        /// <summary>
        /// Splits into segmentSize pieces, with a shorter last piece: 130 characters at 64 give 64,
        /// 64 and 2. Empty input gives an empty list; a segmentSize of 0 throws
        /// DivideByZeroException.
        /// </summary>
        private List<string> SplitByLength(string inputString, int segmentSize)
        {
            List<string> Result = new List<string>();

            int NumOfSegments = inputString.Length / segmentSize;
            int Idx = 0;
            while (Idx != NumOfSegments)
            {
                Result.Add(inputString.Substring((Idx * segmentSize), segmentSize));
                Idx++;
            }
            if (inputString.Length % segmentSize != 0)
            {/* Handle remaining odd sized string segment */
                Result.Add(inputString.Substring((Idx * segmentSize), inputString.Length - (Idx * segmentSize)));
            }

            return Result;
        }

        /// <summary>
        /// Writes a PEM certificate under configuration key cmd, then reads it back. The input must
        /// contain the header and footer. Returns true when the CRC32 of the input matches the
        /// readback and false when it differs. Throws when the port is closed, the framing is
        /// missing or the readback fails.
        /// </summary>
        public bool SAVEDWriteCertificate(string cmd, string certStr)
        {
            bool bResult = false;
            try
            {
                if (ConsolePort == null) throw new IOException("Console serial port not open.");
                if (ConsolePort.Port == null) throw new IOException("Console serial port not open.");
                if (ConsolePort.Port.IsOpen == false) throw new IOException("Console serial port not open.");


                //Check to see if the string is a valid certificate
                if (certStr.Contains(ConsoleDataRequests.X509_CERTIFICATE_HEADER) == false)
                    throw new Exception("Could not find X509 certificate file header.");

                if (certStr.Contains(ConsoleDataRequests.X509_CERTIFICATE_FOOTER) == false)
                    throw new Exception("Could not find X509 certificate file footer.");

                //Clean the cert string of any carriage returns and line feeds
                string cleanPemStr = certStr.Replace("\n", string.Empty).Replace("\r", string.Empty);
                // The CRC is taken with the header and footer still in place and line breaks
                // removed. To match, the readback must hold the same header, body and footer once
                // CR and LF are removed.
                uint OriginalCRC = Crc32.CRC32String(cleanPemStr);

                //Remove the header
                cleanPemStr = cleanPemStr.Replace(ConsoleDataRequests.X509_CERTIFICATE_HEADER, string.Empty);
                //Remove the footer
                cleanPemStr = cleanPemStr.Replace(ConsoleDataRequests.X509_CERTIFICATE_FOOTER, string.Empty);

                //Split into 64 byte chunks
                var splitCertList = this.SplitByLength(cleanPemStr, ConsoleDataRequests.X509_SPLIT_LENGTH);
                //Clear the local buffer
                ConsolePort.Port.DiscardInBuffer();
                ConsolePort.Port.DiscardOutBuffer();

                //Send The commands 
                ConsolePort.Port.Write("configuration --write " + cmd + "\r");
                // Body lines go between the header and footer lines, each ended by CR alone.
                ConsolePort.Port.Write("-----BEGIN CERTIFICATE-----" + "\r");

                //Write out each string
                foreach (var item in splitCertList)
                {
                    ConsolePort.Port.Write(item + "\r");
                }

                ConsolePort.Port.Write("-----END CERTIFICATE-----" + "\r");
                //With IXLANEX4 data pushes needs  two carriage returns to end otherwise the data block never gets flushed
                ConsolePort.Port.Write("\r\r");

                //Now read the config back and check CRC
                string ReadbackCertStr;
                // The readback uses the ConfigurationCmd defaults: up to 4 attempts of 100 ms.
                bool readResult = ConfigurationCmd(cmd, out ReadbackCertStr);
                if (readResult == false)
                    throw new Exception("Failed to read back certificate");

                //Rebuild new string and compare original CRC to what was read back
                uint ReadBackCRC = Crc32.CRC32String(ReadbackCertStr.Replace("\n", string.Empty).Replace("\r", string.Empty));
                if (OriginalCRC == ReadBackCRC)
                {
                    bResult = true;
                }
                else
                {
                    bResult = false;
                }

            }
            catch (Exception)
            {
                bResult = false;
                throw;
            }
            return bResult;
        }

        /// <summary>
        /// Same write and CRC readback as SAVEDWriteCertificate, but the input is sent as given: no
        /// framing check, and no header or footer lines added. Once line breaks are removed, a
        /// header present in the input shares the first 64-character line with the start of the
        /// body.
        /// </summary>
        public bool WriteCertificateOrKey(string cmd, string certStr)
        {
            bool bResult = false;
            try
            {
                if (ConsolePort == null) throw new IOException("Console serial port not open.");
                if (ConsolePort.Port == null) throw new IOException("Console serial port not open.");
                if (ConsolePort.Port.IsOpen == false) throw new IOException("Console serial port not open.");

                //Clean the cert string of any carriage returns and line feeds
                string cleanPemStr = certStr.Replace("\n", string.Empty).Replace("\r", string.Empty);
                uint OriginalCRC = Crc32.CRC32String(cleanPemStr);

                string newStr = cleanPemStr;

                //Split into 64 byte chunks
                var splitCertList = this.SplitByLength(newStr, ConsoleDataRequests.X509_SPLIT_LENGTH);
                //Clear the local buffer
                ConsolePort.Port.DiscardInBuffer();
                ConsolePort.Port.DiscardOutBuffer();

                //Send The commands 
                ConsolePort.Port.Write("configuration --write " + cmd + "\r");

                //Write out each string
                foreach (var item in splitCertList)
                {
                    ConsolePort.Port.Write(item + "\r");
                }

                //With IXLANEX4 data pushes needs  two carriage returns to end otherwise the data block never gets flushed
                ConsolePort.Port.Write("\r\r");

                //Now read the config back and check CRC
                string ReadbackCertStr;
                bool readResult = ConfigurationCmd(cmd, out ReadbackCertStr);
                if (readResult == false)
                    throw new Exception("Failed to read back file !");

                //Rebuild new string and compare original CRC to what was read back
                uint ReadBackCRC = Crc32.CRC32String(ReadbackCertStr.Replace("\n", string.Empty).Replace("\r", string.Empty));
                if (OriginalCRC == ReadBackCRC)
                {
                    bResult = true;
                }
                else
                {
                    bResult = false;
                }

            }
            catch (Exception)
            {
                bResult = false;
                throw;
            }
            return bResult;

        }

        /// <summary>
        /// Performs a configuration command within a loop to try to execute the command and reports the result.
        /// The IO port used is taken from the recently used port upon a successful open.
        /// </summary>        
        /// <param name="cmd">the configuration command to action</param>
        /// <param name="readValue">Out the read back value from the command.</param>
        /// <param name="numRetries">defaults to 3, number of times to retry on port</param>
        /// <param name="writeValue">defaults to an empty string, overrides the cmd variable and appends the values to the end of the config string.</param>
        /// <param name="msTimeout">defaults to 100.The timeout period for reading the response. If no response or the wrong response received, retries until numRetries has elapsed.</param>
        /// <returns></returns>
        public bool ConfigurationCmd(string cmd,out string readValue,int numRetries = 3, string writeValue = "", int msTimeout = 100)
        {
            // Write mode sends the command with the value, then again without it, so the reply
            // holds two echoes. Success needs exactly two matches of "configuration <cmd>". It
            // also needs the text after the last match to equal writeValue once CR, LF and "$" are
            // removed and spaces trimmed. Read mode needs that text to still contain CR, LF and
            // "$" before cleaning.
            bool operationSuccess = false;
            readValue = string.Empty;
            Stopwatch sw = new Stopwatch();

            bool WriteMode = false;
            // Any non-empty writeValue selects write mode, so an empty value cannot be written
            // this way. writeValue must not be null, because its Length is read outside the try.
            if (writeValue.Length > 0) WriteMode = true;
            string writeCmd = string.Empty;
            string simpleCmd = string.Empty;

            try
            {
                int Retry = 0;
                while (true)
                {

                    if (ConsolePort == null) throw new IOException("Console serial port not open.");
                    if (ConsolePort.Port == null) throw new IOException("Console serial port not open.");
                    if (ConsolePort.Port.IsOpen == false) throw new IOException("Console serial port not open.");

                    ConsolePort.Port.DiscardInBuffer();
                    ConsolePort.Port.DiscardOutBuffer();

                    //Build command string first half is constant
                    string configCmd = "configuration " + cmd;

                    //This version is for use with the combined cmd and value inside a string
                    //used for DEVICE_CONFIG where you have no pesky [ ] brackets to deal with
                    writeCmd = string.Empty;
                    simpleCmd = string.Empty;
                    writeCmd = configCmd + " " + writeValue;
                    simpleCmd = configCmd;

                    StringBuilder EnterSeq = new StringBuilder();
                    EnterSeq.Append("\r\n");
                    EnterSeq.Append("\r\n");
                    EnterSeq.Append("\r\n");
                    WriteToDebugFile("=====================================================================");
                    WriteToDebugFile(DateTime.Now.ToString("dd-MMM-yy HH:mm:ss"));
                    if (WriteMode)
                    {
                        WriteToDebugFile("Command => " + writeCmd);
                    }
                    else
                    {
                        WriteToDebugFile("Command => " + simpleCmd);
                    }
                    WriteToDebugFile(string.Empty);
                    //Port Fix for IXLANEX4 on WIN7 ! 
                    //Somhow performing a write , then a read  breaks the port becuase while data comes in, its got on '\r' in the enter seq so
                    //the port just appears dead
                    //There are two possilbe solutions.
                    //a) send an empty command string with just the new line, then dump rx buffer then send command
                    //b) send the command string twice
                    //The first seems more compatible as it doesnt crash configmtr
                    ConsolePort.Port.Write(EnterSeq.ToString());
                    Thread.Sleep(10);
                    ConsolePort.Port.DiscardInBuffer();
                    //Port Fix for IXLANEX4 on WIN7 ! 

                    //Actual command string
                    if (WriteMode)
                    {
                        ConsolePort.Port.Write(writeCmd);
                    }
                    else
                    {
                        ConsolePort.Port.Write(simpleCmd);
                    }
                    ConsolePort.Port.Write(EnterSeq.ToString());
                    
                    //Send the two lines to make sure a return is present (just in case not found)
                    if (WriteMode)
                    {
                        // This second, plain read after the write produces the value compared
                        // below.
                        ConsolePort.Port.Write(EnterSeq.ToString());
                        //Pause
                        Thread.Sleep(10);
                        ConsolePort.Port.Write(simpleCmd);
                        ConsolePort.Port.Write(EnterSeq.ToString());
                    }

                    //Wait
                    Thread.Sleep(20);
                    //Create a timeout and timestamp variables
                    sw.Reset();
                    sw.Start();
                    //Container to store the bytes as read in
                    string readData = string.Empty;
                    do
                    {
                        string readStr = ConsolePort.Port.BytesToRead > 0 ? ConsolePort.Port.ReadExisting() : string.Empty;
                        if (readStr.Length > 0)
                        {
                            WriteToDebugFile("Read => " + readStr.Length.ToString() + " characters from serial stream @ " + sw.ElapsedMilliseconds.ToString() + " mS");
                            WriteToDebugFile(readStr);
                            readData += readStr;

                            //CAREFUL some CMDs are subset of others! In the case of EVM we have no "<>" but we do in the one above
                            //configuration minimum_soc CL60SR
                            //configuration minimum_soc
                            //If we only check minimum_soc to confirm its an echo and hence the device has taken our command string it will be false
                            if (readData.Contains("Invalid argument"))
                                throw new Exception("Invalid argument :" + writeValue);

                            // These error checks throw straight out of the retry loop, so a
                            // rejected command is never retried.
                            if (readData.Contains("Command not found"))
                                throw new Exception("Invalid command :" + configCmd);

                            if (readData.Contains("Variable not found"))
                                throw new Exception("Invalid command :" + configCmd);

                            if (readData.Contains(configCmd.Trim(new char[] { ' ' })))
                            {
                                // Counts echoes of the trimmed command text; write mode expects
                                // two.
                                MatchCollection foundMatches = Regex.Matches(readData, Regex.Escape(configCmd.Trim(new char[] { ' ' })));

                                string[] Splitter = readData.Split(new string[] { configCmd }, StringSplitOptions.RemoveEmptyEntries);
                                if (Splitter.Length > 0)
                                {
                                    // Only the text after the last echo counts. E.g. in read mode
                                    // "configuration foo\r\n42\r\n$" leaves "\r\n42\r\n$" and the
                                    // value "42".
                                    string FinalStr = Splitter[Splitter.Length - 1];
                                    WriteToDebugFile("Checking reply payload=>" + FinalStr);
                                    //Careful we could have noise chars after $
                                    string readValueStr = FinalStr.Replace("\n", string.Empty).Replace("\r", string.Empty).Replace(@"$", string.Empty);

                                    if (WriteMode)
                                    {
                                        //Special case here we need to make sure the command we sent has come back
                                        //and we havent just received it as an echo of the command we actually sent !
                                        if (foundMatches.Count == 2)
                                        {
                                            readValue = readValueStr.Trim(new char[] { ' ' });
                                            // Exact, case-sensitive comparison. If the device
                                            // reports "5" after "05" was written, this never
                                            // matches and the call times out.
                                            if (readValue.Equals(writeValue))
                                            {
                                                WriteToDebugFile("Read value => " + readValue);
                                                operationSuccess = true;
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        readValue = readValueStr.Trim(new char[] { ' ' });
                                        WriteToDebugFile("Read value => " + readValue);
                                        // CR, LF and "$" must all have arrived, so a reply still
                                        // in transit keeps polling.
                                        if (FinalStr.Contains("\n") && FinalStr.Contains("\r") && FinalStr.Contains("$"))
                                        {
                                            operationSuccess = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        //Wait until timeout
                    } while (sw.ElapsedMilliseconds < msTimeout);
                    sw.Stop();
                    WriteToDebugFile("Read time => " + sw.ElapsedMilliseconds.ToString() + " mS");
                    if (operationSuccess == true)
                    {
                        break;
                    }
                    else
                    {
                        // Retry starts at 0, so the default of 3 allows four attempts.
                        if (Retry >= numRetries)
                        {
                            WriteToDebugFile("Error thown exception => Failed to action the command " + configCmd);
                            if (WriteMode)
                            {
                                throw new TimeoutException("Failed to action the command '" + writeCmd + "'");
                            }
                            else
                            {
                                throw new TimeoutException("Failed to action the command '" + simpleCmd + "'");
                            }
                        }
                        Thread.Sleep(50);
                        ConsolePort.Port.DiscardInBuffer();
                        WriteToDebugFile("***** Retrying (" + (Retry + 1).ToString() + " ******");
                        Retry++;
                    }
                }//while
                //Confirm any special command strings are in place    
                if (WriteMode)
                {
                    WriteToDebugFile("Successfully actioned the command '" + writeCmd + "'");
                }
                else
                {
                    WriteToDebugFile("Successfully actioned the command '" + simpleCmd + "'");
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                WriteToDebugFile("-------------------------------------------------------------------");
            }


            return operationSuccess;
        }

        /// <summary>
        /// Sends "cellular" and decodes one ReadExisting taken 20 ms later, so the whole reply must
        /// arrive within that wait. Returns true or throws: TimeoutException after numRetries + 1
        /// failed decodes, IOException if the port is not open.
        /// </summary>
        public bool ReadCellularInfo(out IXLANEXCellularInfo cellularInfo, int numRetries = 3)
        {

            bool bResult = false;
            cellularInfo = new IXLANEXCellularInfo();

            try
            {
                if (ConsolePort == null) throw new IOException("Console serial port not open.");
                if (ConsolePort.Port == null) throw new IOException("Console serial port not open.");
                if (ConsolePort.Port.IsOpen == false) throw new IOException("Console serial port not open.");


                int Retry = 0;
                while (true)
                {
                    ConsolePort.Port.DiscardInBuffer();
                    ConsolePort.Port.DiscardOutBuffer();

                    StringBuilder EnterSeq = new StringBuilder();
                    EnterSeq.Append("\r\n");
                    EnterSeq.Append("\r\n");
                    EnterSeq.Append("\r\n");

                    ConsolePort.Port.Write(ConsoleDataRequests.IXLANEX_CELLULAR_CMD);
                    ConsolePort.Port.Write(EnterSeq.ToString());
                    //Wait
                    Thread.Sleep(20);

                    string ReadStr = string.Empty;                    
                    ReadStr = ConsolePort.Port.ReadExisting();


                    cellularInfo.ReadSuccess = false;
                    //Decode
                    if (cellularInfo.DecodeIXLANEXString(ReadStr))
                    {
                        cellularInfo.ReadSuccess = true;
                        bResult = true;
                        break;
                    }

                    //If we got here we likely failed to decode what we wanted so perform a retry
                    if (Retry >= numRetries)
                    {
                        throw new TimeoutException("Failed to action the command 'cellular'");
                    }

                    Thread.Sleep(50);
                    // Drops late bytes of the failed reply so they are not decoded with the next
                    // one.
                    ConsolePort.Port.DiscardInBuffer();
                    Retry++;

                }//while

            }
            catch (Exception)
            {
                throw;
            }


            return bResult;
        }

        /// <summary>
        /// Same pattern as ReadCellularInfo, for the "ip" command and its two link blocks.
        /// </summary>
        public bool ReadIpInfo(out IXLANEX_IP_Info ipInfo, int numRetries = 3)
        {
            bool bResult = false;
            ipInfo = new IXLANEX_IP_Info();

            try
            {
                if (ConsolePort == null) throw new IOException("Console serial port not open.");
                if (ConsolePort.Port == null) throw new IOException("Console serial port not open.");
                if (ConsolePort.Port.IsOpen == false) throw new IOException("Console serial port not open.");


                int Retry = 0;
                while (true)
                {
                    ConsolePort.Port.DiscardInBuffer();
                    ConsolePort.Port.DiscardOutBuffer();

                    StringBuilder EnterSeq = new StringBuilder();
                    EnterSeq.Append("\r\n");
                    EnterSeq.Append("\r\n");
                    EnterSeq.Append("\r\n");

                    ConsolePort.Port.Write(ConsoleDataRequests.IXLANEX_IP_CMD);
                    ConsolePort.Port.Write(EnterSeq.ToString());
                    //Wait
                    Thread.Sleep(20);

                    string ReadStr = string.Empty;
                    ReadStr = ConsolePort.Port.ReadExisting();


                    ipInfo.ReadSuccess = false;
                    //Decode
                    if (ipInfo.DecodeIXLANEXString(ReadStr))
                    {
                        ipInfo.ReadSuccess = true;
                        bResult = true;
                        break;
                    }

                    //If we got here we likely failed to decode what we wanted so perform a retry
                    if (Retry >= numRetries)
                    {
                        throw new TimeoutException("Failed to action the command 'ip'");
                    }

                    Thread.Sleep(50);
                    // Drops late bytes of the failed reply so they are not decoded with the next
                    // one.
                    ConsolePort.Port.DiscardInBuffer();
                    Retry++;

                }//while

            }
            catch (Exception)
            {
                throw;
            }


            return bResult;
        }

        #endregion




        /// <summary>
        /// Appends to DebugIXLANEXComms.txt in the app files folder only when that file already exists,
        /// so creating the file turns logging on. CR and LF are shown as &lt;CR&gt; and &lt;LF&gt;
        /// so each entry stays on one line. Errors are swallowed so logging never stops a transfer.
        /// </summary>
        private static void WriteToDebugFile(string str)
        {
            try
            {
                //Only write to the debug file if it exists
                string fullFilePath = Path.Combine(LocalAppFiles.GetDeraggerAppFilesLocation(), "DebugIXLANEXComms.txt");

                if (File.Exists(fullFilePath))
                {
                    using (StreamWriter sw = new StreamWriter(fullFilePath, true))
                    {
                        //Convert \r and \n
                        string s = str.Replace("\r", "<CR>");
                        s = s.Replace("\n", "<LF>");
                        sw.WriteLine(s);

                    }
                }

            }
            catch (Exception)
            {

            }
        }


    }
}
