/*
 * Turns the text a device sends back over Bluetooth into register values for one pending read.
 * ParseReply takes each received chunk in turn. A read command echo such as "mb 10-12f3;" records
 * the register range and starts collection, and a write command echo ends the request and signals.
 * While a read is pending, chunks are appended until the text ends with "$ \n", and then every run
 * of digits is parsed as a ushort. GotDataEvent is set when the parsed count equals the requested
 * count or a timeout message arrives; a waiting caller then checks IsDataAvailable and reads
 * GetDataBuffer.
 */
using System; // needed for exception
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace PrinoZa.BluetoothLE
{
    /// <summary>
    /// Tracks one register read. Received text matching the read command sets the expected count,
    /// and later chunks accumulate until the text ends with "$ \n". Nothing in this class resets
    /// GotDataEvent, so once set it stays set until a caller resets it.
    /// </summary>
    public class BleDataRequest
    {
        #region Attribute Collection
        /// <summary>
        /// Matches a read command "mb &lt;start&gt;-&lt;end&gt;f3;" anywhere in a chunk. Because
        /// \d* also accepts empty numbers, GetStartAndEndRegisters rejects a match that does not
        /// yield exactly three numbers.
        /// </summary>
        private const string MULTIPLE_REGISTER_REQUEST_PATTERN = @"[m][b] \d*[-]\d*[f][3][;]";
        /// <summary>
        /// Same shape with function code 16. It is only acted on when the read pattern did not
        /// match the chunk.
        /// </summary>
        private const string MULTIPLE_REGISTER_WRITE_PATTERN = @"[m][b] \d*[-]\d*[f][1][6][;]";
        private const string DATA_READ_PATTERN = @"[\d]+\,?[\d]+";

        /// <summary>
        /// Starts unsignalled. ParseReply sets it on a completed read, on a write command echo, or
        /// on a connection timeout message.
        /// </summary>
        public ManualResetEvent GotDataEvent = new ManualResetEvent(false);
        private bool ModbusWriteRequest
        {
            get;
            set;
        }

        /// <summary>
        /// True only after a valid read echo was parsed. It gates accumulation of data chunks and
        /// is cleared by a write echo or by an invalid read echo.
        /// </summary>
        private bool ModbusDataRequest
        {
            get;
            set;
        }
        private ushort[] Data
        {
            get;
            set;
        }
        /// <summary>
        /// Holds the text received since the last command echo. Either kind of echo clears it.
        /// </summary>
        private string DataString
        {
            get;
            set;
        }
        public int StartRegister
        {
            get;
            set;
        }
        public int EndRegister
        {
            get;
            set;
        }
        /// <summary>
        /// Derived as EndRegister - StartRegister + 1, so "mb 10-12f3;" gives 3. The completion
        /// test compares the number of parsed values against it.
        /// </summary>
        public int NumberOfRegisters
        {
            get;
            set;
        }
        public int FuncCode
        {
            get;
            set;
        }
        #endregion // Attribute Collection

        #region Modbus data request/reply functions
        /// <summary>
        /// Returns true only when a buffer exists and holds exactly the requested number of values.
        /// A null buffer, as after a timeout message or a new command echo, gives false.
        /// </summary>
        public bool IsDataAvailable()
        {
            bool result = false;
            if (Data is null)
            {
                return false;
            }
            if (Data.Count() == NumberOfRegisters)
            {
                result = true;
            }
            return result;
        }

        /// <summary>
        /// Returns the stored array itself, which may be null or hold a different count than
        /// requested, so IsDataAvailable is the check for a complete read.
        /// </summary>
        public ushort[] GetDataBuffer()
        {
            return Data;
        }

        public void ParseReply(string replyStr)
        {
            try
            {
                Match multipleMbRequestMatch = Regex.Match(replyStr, MULTIPLE_REGISTER_REQUEST_PATTERN);
                Match multiWriteMbMatch = Regex.Match(replyStr, MULTIPLE_REGISTER_WRITE_PATTERN);

                if (multipleMbRequestMatch.Success)
                {
                    GetStartAndEndRegisters(multipleMbRequestMatch.Value);

                    // A new read echo discards the earlier buffer and text, so values from a
                    // previous read are not mixed into this one.
                    Data = null;
                    DataString = string.Empty;
                }
                else if (multiWriteMbMatch.Success)
                {
                    // we have just written a multiple registers. Nothing to save on the datacollection
                    ModbusDataRequest = false;
                    Data = null;
                    DataString = string.Empty;
                    GotDataEvent.Set();
                }
                else if (ModbusDataRequest)
                {
                    DataString += replyStr;
                    // The accumulated text is tested, so "$ \n" may be split across notifications.
                    if (DataString.EndsWith("$ \n"))
                    {
                        // The timeout text is matched case-insensitively by upper-casing the whole
                        // text. Data becomes null, so IsDataAvailable returns false, but the event
                        // still releases the waiter.
                        if (DataString.ToUpper().Contains("MB: CONNECTION TIMED OUT"))
                        {
                            Data = null;
                            GotDataEvent.Set();
                        }
                        else
                        {
                            List<ushort> dataList = new List<ushort>();
                            // Splitting on runs of non-digits turns "12,345,6\r\n$ \n" into "12",
                            // "345", "6" and a trailing empty string. The empty string fails
                            // TryParse and is skipped, as is any number above 65535.
                            string[] byteData = Regex.Split(DataString, @"\D+");
                            ushort parsedData;
                            for (int i = 0; i < byteData.Count(); i++)
                            {
                                if (ushort.TryParse(byteData[i], out parsedData))
                                {
                                    dataList.Add(parsedData);
                                }
                            }

                            if (Data == null)
                            {
                                Data = new ushort[0];
                            }
                            Data = dataList.ToArray();
                            // The event is set only on an exact count match. Otherwise Data keeps
                            // the values found and the waiter is not released.
                            if (Data.Count() == NumberOfRegisters)
                            {
                                GotDataEvent.Set();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {

            }
        }

        /// <summary>
        /// Pulls the three numbers out of a matched echo. "mb 10-12f3;" splits into "", "10", "12",
        /// "3", "", and with the empties dropped it yields start 10, end 12, function code 3 and a
        /// count of 3. Any other count of numbers, or a number too large for int, reaches the
        /// catch, which zeroes all four fields and stops data collection.
        /// </summary>
        private void GetStartAndEndRegisters(string regDefStr)
        {
            try
            {
                string[] splitRegs = Regex.Split(regDefStr, @"\D+");
                List<string> respList = new List<string>();

                foreach (string s in splitRegs)
                {
                    if (s != string.Empty)
                    {
                        respList.Add(s);
                    }
                }
                if (respList.Count == 3)
                {
                    StartRegister = int.Parse(respList[0]);
                    EndRegister = int.Parse(respList[1]);
                    FuncCode = int.Parse(respList[2]);
                    NumberOfRegisters = EndRegister - StartRegister + 1;
                    ModbusDataRequest = true;
                }
                else
                {
                    throw new Exception(string.Format("Invalid Request"));
                }
            }
            catch (Exception ex)
            {
                StartRegister = 0;
                EndRegister = 0;
                FuncCode = 0;
                NumberOfRegisters = 0;
                ModbusDataRequest = false;
            }
        }
        #endregion // Modbus data request/reply functions

    }
}
