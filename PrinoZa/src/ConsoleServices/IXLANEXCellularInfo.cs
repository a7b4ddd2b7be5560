/*
 * Parses the cellular console reply into eight prefix-keyed values held in a dictionary. The
 * constructor seeds each prefix with an empty string. DecodeIXLANEXString fills values from reply
 * lines that contain a prefix, and succeeds only when the matched-line count equals the key count.
 * ReadCellularInfo decodes each attempt into one instance and sets ReadSuccess from the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrinoZa.ConsoleServices
{
    public class IXLANEXCellularInfo
    {
        // Cellular console network
        // name:vodafone IE
        // mode:EUTRAN and GERAN
        // RSSI:-63
        // uptime:2368
        // IMEI:
        // latitude:0.000
        // longitude:0.000
        // altitude:0.0

        //Network name
        public const string CellularNetworkName = "name:";
        //Network mode       
        public const string CellularNetworkMode = "mode:";
        //Link RSSI
        public const string CellularNetworkRSSI = "RSSI:";
        //Link uptime       
        public const string CellularNetworkUptime = "uptime:";
        //Cellular IMEI       
        public const string CellularNetworkIMEI = "IMEI:";
        //Latitude        
        public const string CellularNetworkLatitude = "latitude:";
        // Longitude        
        public const string CellularNetworkLongitude = "longitude:";
        // Altitude       
        public const string CellularNetworkAltitude = "altitude:";

        /// <summary>
        /// Keys include the colon; values stay empty until a matching line is decoded, and a failed
        /// decode can leave some filled.
        /// </summary>
        public Dictionary<string, string> CellularInformationCollection { get; set; }

        public bool ReadSuccess { get; set; }
        public string LastErrorString { get; set; }

        public IXLANEXCellularInfo()
        {
            InitCellularInformationCollection();
            ReadSuccess = false;
            LastErrorString = string.Empty;
        }

        /// <summary>
        /// Each constant must stay distinct, as Add throws on a duplicate key.
        /// </summary>
        private void InitCellularInformationCollection()
        {
            CellularInformationCollection = new Dictionary<string, string>();
            CellularInformationCollection.Add(CellularNetworkName, string.Empty);
            CellularInformationCollection.Add(CellularNetworkMode, string.Empty);
            CellularInformationCollection.Add(CellularNetworkRSSI, string.Empty);
            CellularInformationCollection.Add(CellularNetworkUptime, string.Empty);
            CellularInformationCollection.Add(CellularNetworkIMEI, string.Empty);
            CellularInformationCollection.Add(CellularNetworkLatitude, string.Empty);
            CellularInformationCollection.Add(CellularNetworkLongitude, string.Empty);
            CellularInformationCollection.Add(CellularNetworkAltitude, string.Empty);
        }

        public bool DecodeIXLANEXString(string cellularReplyStr)
        {
            bool OperationSuccessful = false;

            try
            {
                // Only CRLF splits lines and empty entries are dropped, so a bare-LF reply stays
                // one entry.
                string[] InputStrArray = cellularReplyStr.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                // The loop walks this copied list, not the dictionary, while assigning values
                // through the indexer.
                List<string> CellularInfoKeysList = CellularInformationCollection.Keys.ToList<string>();
                int FieldsDecoded = 0;
                foreach (string KeyStr in CellularInfoKeysList)
                {
                    foreach (string InputStr in InputStrArray)
                    {
                        //Check to see if the key exists
                        //Here are some sample lines I need to parse out
                        //Cellular console network
                        //name:vodafone IE
                        //mode:EUTRAN and GERAN
                        //RSSI:-63
                        //uptime:2368
                        //IMEI:
                        //latitude:0.000
                        //longitude:0.000
                        //altitude:0.0
                        if (InputStr.Contains(KeyStr))
                        {
                            // Every line containing the prefix counts, whether or not its value is
                            // stored; when the split fails the scan continues and a later line can
                            // count again.
                            FieldsDecoded++;
                            // latitude:0.000 splits to two parts and stores 0.000 untrimmed; IMEI:
                            // gives one part and a value holding a colon gives three, so neither
                            // is stored.
                            string[] tempStrArray = InputStr.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
                            if (tempStrArray.Length == 2)
                            {
                                //Read new value
                                CellularInformationCollection[KeyStr] = tempStrArray[1];
                                //Move on to next
                                break;
                            }
                        }
                    }
                }

                // Count must equal 8: all eight lines once gives 8, while a missing altitude line
                // gives 7 and false.
                if (FieldsDecoded == CellularInformationCollection.Count)
                {
                    //All data read !
                    OperationSuccessful = true;
                }
            }
            catch (Exception ex)
            {                
            }
            // Null input or any parse exception also yields false.
            return OperationSuccessful;
        }

    }
}
