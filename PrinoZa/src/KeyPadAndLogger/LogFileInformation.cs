/*
 * Reads a binary logger data file made of a header, configuration blocks that list the logged
 * points, and then fixed-length timestamped data blocks, and turns them into CSV text, chart
 * points and per-day block positions. ExtractFileInformation has to run first. It parses the
 * header, builds RegistersCollection, loads XML decoding definitions into DecodeCollection, and
 * records the byte offsets and timestamps of the first and last data blocks. DecodeDataBlocks,
 * DecodeStatsFileRaw, CreateDATFileDaysCollection and FindBlockByTimestamp all walk blocks between
 * those offsets in steps of DataBlockLength. DecodeDataBlocks turns each block into a CSV line
 * through DecodeRawValue, then locates chart columns with header-derived indexes kept in static
 * state that every instance shares.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using PrinoZa.FileUtils;
using static PrinoZa.KeyPadAndLogger.DatFileFilter;

namespace PrinoZa.KeyPadAndLogger
{
    /// <summary>
    /// Instance members describe one data file, while the static members are shared by every
    /// instance. The most recent constructor or decode call therefore decides what the static
    /// members hold, and two files decoded at the same time would overwrite each other's column
    /// indexes and last timestamp.
    /// </summary>
    public class LogFileInformation
    {
        public const int MAX_CONSECUTIVE_ERRORS = 500;
        public static string CSVHeaderText { get; set; }
        /// <summary>
        /// Upper-case keys that are matched as substrings of upper-cased header descriptions. Six
        /// of them are also keys of CSVColumnIndexes; CSV_POWER_FACTOR is not added there by the
        /// constructor.
        /// </summary>
        public static string CSV_TIMESTAMP = "TIMESTAMP";
        public static string CSV_AVERAGE_CURRENT = "AVERAGE CURRENT";
        public static string CSV_AVERAGE_VOLTAGE = "AVERAGE VOLTAGE";
        public static string CSV_RUNNING = "RUNNING";
        public static string CSV_POWER_FACTOR = "POWER FACTOR";
        public static string CSV_ACTIVE_LOW_SP = "ACTIVE LOW SETPOINT";
        public static string CSV_ACTIVE_HIGH_SP = "ACTIVE HIGH SETPOINT";

        /// <summary>
        /// Decoding definitions keyed by register number, filled by GetDecodingCollection from an
        /// XML file. Points that are missing here get a plain UINT16 definition when
        /// DecodeDataBlocks runs.
        /// </summary>
        public Dictionary<int, ModbusRegisterInformation> DecodeCollection = new Dictionary<int, ModbusRegisterInformation>();

        /// <summary>
        /// Only records the path and resets state; nothing is read from disk until
        /// ExtractFileInformation is called, so IsValid stays false until then.
        /// </summary>
        public LogFileInformation(string _fileFullFileName)
        {
            IsValid = false;
            IsSTATSFile = false;

            HiResDataCSVFileName = string.Empty;
            DecodeDataXMLFileName = string.Empty;
            Decode = false;
            Copy = false;
            FullFileName = _fileFullFileName;
            DestinationFolder = string.Empty;
            FilePrefix = string.Empty;
            // CSVDataSenseCheck is static, so each new instance replaces the checker for all
            // instances.
            CSVDataSenseCheck = new DataSenseChecker();

            DailyBlockPositionCollection = new Dictionary<string, DecodeBlockPos>();
            // Rebuilt for every construction because the dictionary is static. Int32.MinValue
            // marks a column that has not been found in the current header; the decode methods
            // test for that value before indexing a split data line.
            CSVColumnIndexes = new Dictionary<string, int>();
            CSVColumnIndexes.Add(CSV_TIMESTAMP, Int32.MinValue);
            CSVColumnIndexes.Add(CSV_RUNNING, Int32.MinValue);
            CSVColumnIndexes.Add(CSV_AVERAGE_VOLTAGE, Int32.MinValue);
            CSVColumnIndexes.Add(CSV_AVERAGE_CURRENT, Int32.MinValue);
            CSVColumnIndexes.Add(CSV_ACTIVE_LOW_SP, Int32.MinValue);
            CSVColumnIndexes.Add(CSV_ACTIVE_HIGH_SP, Int32.MinValue);
        }
        private static Dictionary<string, int> CSVColumnIndexes { get; set; }
        /// <summary>
        /// Set to the timestamp of each CRC-valid block the decode loops process, so after a decode
        /// it holds the last good block's time, for whichever instance ran last.
        /// </summary>
        public static DateTime LastTimeStampDecoded { get; set; }
        public static int CurrentCSVLine { get; set; }
        private static DateTime WeeklyToDate { get; set; }
        private static DateTime WeeklyFromDate { get; set; }
        public static bool IsFirstFile { get; set; }
        public static bool IsLastFile { get; set; }
        public static bool IsCSVHeaderWritten { get; set; }
        public static bool CombineSTATSFiles { get; set; }
        public static bool CombineHiResDatFiles { get; set; }
        public static string WeeklyDecodeHiResFileName { get; set; }
        /// <summary>
        /// Holds a pair of block positions for one day; it is the value type of
        /// DailyDataCollection.
        /// </summary>
        public class DayData
        {
            public long FirstBlock { get; set; }
            public long LastBlock { get; set; }
        }

        public static DataSenseChecker CSVDataSenseCheck { get; set; }
        public static string CSVHiResHeaderText { get; set; }
        public static string CSVSTATSHeaderText { get; set; }

        public static DateTime CombinedSTATSStartTime { get; set; }
        public static DateTime CombinedSTATSEndTime { get; set; }
        public static DateTime CombinedHiResStartTime { get; set; }
        public static DateTime CombinedHiResEndTime { get; set; }

        public string FullFileName { get; set; }
        public string FileName { get; set; }
        public string DecodeDataXMLFileName { get; set; }
        public string HiResDataCSVFileName { get; set; }
        public string DailyStatsCSVFileName { get; set; }
        public string HourlyStatsCSVFileName { get; set; }
        public bool Decode { get; set; }
        public int HeaderLength { get; set; }
        /// <summary>
        /// For regular files this excludes the configuration blocks; for STATS files it counts
        /// every whole block after the header. A partial block at the end of the file is not
        /// counted.
        /// </summary>
        public int NumberOfBlocks { get; set; }
        public int HeaderVersion { get; set; }
        public int DataBlockLength { get; set; }
        public int SlaveAddress { get; set; }
        public bool IsSTATSFile { get; set; }
        public string SerialNumber { get; set; }
        public byte[] ExtraHeaderData { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Integer division truncates, so a 1,500-byte file reports 1 and a file under 1,024 bytes
        /// reports 0.
        /// </summary>
        public long FileSizeKiloBytes { get; set; }
        
        /// <summary>
        /// Keyed by point number, and its enumeration order must match the order of the values
        /// inside each data block, because DecodeDataBlocks assigns raw values by position.
        /// </summary>
        public Dictionary<int, PointModbusInfo> RegistersCollection { get; set; }

        /// <summary>
        /// Recomputed on every read, and it throws nothing: a null RegistersCollection yields an
        /// empty string.
        /// </summary>
        public string LogPointList => PointsAsString();

        /// <summary>
        /// Compresses the point numbers into ranges in enumeration order. For example, 1,2,3,5,7,8
        /// gives "1-3;5;7-8;". A point starts a run when it equals the previous point plus one. The
        /// run is closed with "-last;" when a gap appears or at the end, and a lone point gets ";".
        /// An empty collection gives ";" and a null collection gives an empty string.
        /// </summary>
        public string PointsAsString()
        {
            string logPointList = string.Empty;
            try
            {
                int prevPointNumber = 0;
                string pointsStringValue = string.Empty;
                bool pointSequence = false;

                foreach (PointModbusInfo pointMbInfo in RegistersCollection.Values)
                {
                    // An empty working string means this is the first point, which opens the list
                    // without a separator.
                    if (pointsStringValue == string.Empty)
                    {
                        pointsStringValue += pointMbInfo.PointNumber.ToString();
                        prevPointNumber = pointMbInfo.PointNumber;
                    }
                    else
                    {
                        // Only marks the run. The run's end number is written later, when a gap or
                        // the end of the list closes it.
                        if (pointMbInfo.PointNumber == prevPointNumber + 1)
                        {
                            pointSequence = true;
                        }
                        else
                        {
                            // A gap after a run writes the run's last number and then the new
                            // point, e.g. "1" + "-3;5" when 5 follows 1,2,3.
                            if (pointSequence == true)
                            {
                                pointsStringValue += "-" + prevPointNumber.ToString() + ";" + pointMbInfo.PointNumber.ToString();
                                pointSequence = false;
                            }
                            else
                            {
                                pointsStringValue += ";" + pointMbInfo.PointNumber.ToString();
                            }
                        }
                        prevPointNumber = pointMbInfo.PointNumber;
                    }
                }
                // Closes a run still open at the end; either way the list ends in a semicolon.
                if (pointSequence == true)
                {
                    pointsStringValue += "-" + prevPointNumber.ToString() + ";";
                }
                else
                {
                    pointsStringValue += ";";
                }
                logPointList = pointsStringValue;
            }
            catch (Exception) { }
            return logPointList;
        }

        /// <summary>
        /// Timestamps of the first and last whole data blocks, read by ExtractFileInformation. They
        /// are DateTime.MinValue until it succeeds.
        /// </summary>
        public DateTime StartTime { get; set; }
        public DateTime LastTime { get; set; }

        public bool IsValid { get; set; }
        public string DestinationFolder { get; set; }
        public string FilePrefix { get; set; }
        
        public long DecodeStartBlock { get; set; }
        public long DecodeEndBlock { get; set; }

        /// <summary>
        /// Keyed by DateTime.Date.ToString() in the current culture, as written by
        /// CreateDATFileDaysCollection. GetDailyBlockPosition callers must build keys the same way.
        /// </summary>
        public Dictionary<string, DecodeBlockPos> DailyBlockPositionCollection { get; set; }
        /// <summary>
        /// Not created by the constructor, so it is null until something assigns it.
        /// </summary>
        public Dictionary<DateTime, DayData> DailyDataCollection { get; set; }

        /// <summary>
        /// Byte offsets, not block indexes: the start of the first data block and the start of the
        /// last whole data block. Every block walk here steps between them by DataBlockLength,
        /// inclusive of the end.
        /// </summary>
        private long StartBlockPos { get; set; }
        private long EndBlockPos { get; set; }
        public bool Copy { get; set; }

        /// <summary>
        /// DateTime puts OLE Automation dates on the chart's X axis; Voltage uses the average
        /// voltage column as X.
        /// </summary>
        public enum X_AXIS_TYPE
        {
            DateTime,
            Voltage
        }

        /// <summary>
        /// Fills every file property from the header and the configuration blocks. The results are
        /// stored only after every step succeeds, so on any failure IsValid is false and
        /// ErrorMessage holds the exception text. Header layout used: a 32-bit header length at
        /// offset 0, the version at 4 and the block length at 8. Versions above zero add the slave
        /// ID at 12, the serial number at 16, the name length at 28 and the device name at 32.
        /// </summary>
        public void ExtractFileInformation()
        {
            Dictionary<int, PointModbusInfo> _registersCollection = new Dictionary<int, PointModbusInfo>();
            string fileName = Path.GetFileName(FullFileName);
            DecodeDataXMLFileName = string.Empty;

            try
            {

                // Opened for reading, sharing with other writers, so a read-only file or one a
                // logger still holds can be read. Every reader in this class opens it the same way.
                using (BinaryReader br = new BinaryReader(File.Open(FullFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    int headerLength = 0;
                    int headerVersion = 0;
                    int dataBlockLength = 0;
                    int slaveId = 0;
                    int nameLength = 0;
                    string serialNumber = string.Empty;
                    long fileLength = br.BaseStream.Length;

                    // Taken from the stream length before anything is parsed, so it is set even
                    // for a file that later proves invalid.
                    FileSizeKiloBytes = fileLength / 1024;

                    DecodeData.AsInt32(br, 0, out headerLength, "Failed to read header length");
                    // Uses the header length just read to check the header. An exception from this
                    // or from any read below reaches the outer catch and marks the file invalid.
                    DecodeData.CheckHeaderCRC(br, headerLength);

                    DecodeData.AsInt32(br, 4, out headerVersion, "Failed to read header version");
                    DecodeData.AsInt32(br, 8, out dataBlockLength, "Failed to read data block length");
                        
                    // Version 0 headers carry no slave ID, serial or device name, so slaveId stays
                    // 0 and the decoding file searched for later is "0.XML".
                    if (headerVersion > 0) //v1/v2 or LoggerWeek STATS
                    {
                        DecodeData.AsInt32(br, 12, out slaveId, "Failed to read Slave ID");
                        DecodeData.DecodeSerialNumber(br, 16, out serialNumber, "Failed to decode serial number");
                        DecodeData.AsInt32(br, 28, out nameLength, "Failed to read name length");

                        string deviceName = string.Empty;
                        DecodeData.DecodeDeviceName(br, 32, out deviceName, nameLength, "Failed to read device name");

                        // A substring test, so any device name containing "STATS" in upper case
                        // switches to the fixed STATS layout.
                        if (deviceName.Contains("STATS"))
                        {
                            IsSTATSFile = true;

                        }

                    }

                    DateTime fileStartTimeStamp = DateTime.MaxValue;
                    DateTime fileEndTimeStamp = DateTime.MinValue;
                    // These are the defaults for regular files. The STATS branch moves both to
                    // the end of the header, where its first record starts.
                    long firstDataBlockStartPos = headerLength + dataBlockLength;
                    long nextBlockBlockStartPos = firstDataBlockStartPos;

                    if (IsSTATSFile)
                    {
                        List<ushort> registerValuesList = new List<ushort>();

                        // STATS files have no configuration block, so data begins right after the
                        // header.
                        firstDataBlockStartPos = headerLength;
                        nextBlockBlockStartPos = firstDataBlockStartPos;
                        // Counts whole blocks after the header; a DataBlockLength of zero throws
                        // here and the file is marked invalid.
                        NumberOfBlocks = (int)((fileLength - headerLength) / dataBlockLength);

                        // STATS blocks carry a fixed set of eleven values, so the points are built
                        // here rather than read from the file. The key order 1 to 11 matches the
                        // value positions DecodeStatsFileRaw reads. Only Current has a scale
                        // factor, 0.1, so a raw value of 123 decodes to about 12.3 A.
                        PointModbusInfo _currentPointMbInfo = new PointModbusInfo(1, 3);
                        _currentPointMbInfo.DecodeInfo = new ModbusRegisterInformation(1, 3, "Current", "A", 0.1f, 0f, "UINT16");
                        _currentPointMbInfo.DecodeInfo.Decode = true;
                        _registersCollection.Add(1, _currentPointMbInfo);

                        _currentPointMbInfo = new PointModbusInfo(2, 3);
                        _currentPointMbInfo.DecodeInfo = new ModbusRegisterInformation(2, 3, "Energy", "kWh", 1f, 0f, "UINT16");
                        _currentPointMbInfo.DecodeInfo.Decode = true;
                        _registersCollection.Add(2, _currentPointMbInfo);

                        _currentPointMbInfo = new PointModbusInfo(3, 3);
                        _currentPointMbInfo.DecodeInfo = new ModbusRegisterInformation(3, 3, "Run Time", "Secs", 1f, 0f, "UINT16");
                        _currentPointMbInfo.DecodeInfo.Decode = true;
                        _registersCollection.Add(3, _currentPointMbInfo);

                        _currentPointMbInfo = new PointModbusInfo(4, 3);
                        _currentPointMbInfo.DecodeInfo = new ModbusRegisterInformation(4, 3, "Starts", "", 1f, 0f, "UINT16");
                        _currentPointMbInfo.DecodeInfo.Decode = true;
                        _registersCollection.Add(4, _currentPointMbInfo);

                        _currentPointMbInfo = new PointModbusInfo(5, 3);
                        _currentPointMbInfo.DecodeInfo = new ModbusRegisterInformation(5, 3, "Draw Down Time", "Secs", 1f, 0f, "UINT16");
                        _currentPointMbInfo.DecodeInfo.Decode = true;
                        _registersCollection.Add(5, _currentPointMbInfo);

                        _currentPointMbInfo = new PointModbusInfo(6, 3);
                        _currentPointMbInfo.DecodeInfo = new ModbusRegisterInformation(6, 3, "Low SP Cleans", "", 1f, 0f, "UINT16");
                        _currentPointMbInfo.DecodeInfo.Decode = true;
                        _registersCollection.Add(6, _currentPointMbInfo);

                        _currentPointMbInfo = new PointModbusInfo(7, 3);
                        _currentPointMbInfo.DecodeInfo = new ModbusRegisterInformation(7, 3, "High SP Cleans", "", 1f, 0f, "UINT16");
                        _currentPointMbInfo.DecodeInfo.Decode = true;
                        _registersCollection.Add(7, _currentPointMbInfo);

                        _currentPointMbInfo = new PointModbusInfo(8, 3);
                        _currentPointMbInfo.DecodeInfo = new ModbusRegisterInformation(8, 3, "Cleans On Start", "", 1f, 0f, "UINT16");
                        _currentPointMbInfo.DecodeInfo.Decode = true;
                        _registersCollection.Add(8, _currentPointMbInfo);

                        _currentPointMbInfo = new PointModbusInfo(9, 3);
                        _currentPointMbInfo.DecodeInfo = new ModbusRegisterInformation(9, 3, "Timed Cleans", "", 1f, 0f, "UINT16");
                        _currentPointMbInfo.DecodeInfo.Decode = true;
                        _registersCollection.Add(9, _currentPointMbInfo);

                        _currentPointMbInfo = new PointModbusInfo(10, 3);
                        _currentPointMbInfo.DecodeInfo = new ModbusRegisterInformation(10, 3, "Derived Flow", "l/s", 1f, 0f, "UINT16");
                        _currentPointMbInfo.DecodeInfo.Decode = true;
                        _registersCollection.Add(10, _currentPointMbInfo);

                        _currentPointMbInfo = new PointModbusInfo(11, 3);
                        _currentPointMbInfo.DecodeInfo = new ModbusRegisterInformation(11, 3, "Measured Flow", "l/s", 1f, 0f, "UINT16");
                        _currentPointMbInfo.DecodeInfo.Decode = true;
                        _registersCollection.Add(11, _currentPointMbInfo);
                    }
                    else //Regular files
                    {
                        firstDataBlockStartPos = headerLength + dataBlockLength;
                        // One block fewer than the STATS formula, because the first block after
                        // the header holds the point list, not data. Version 1 and 2 files
                        // subtract one more further down.
                        NumberOfBlocks = (int)((fileLength - headerLength) / dataBlockLength) - 1;

                        // The decoding file is named after the slave ID, e.g. slave 7 looks for
                        // "7.XML", first beside the data file.
                        string decodingFile = slaveId.ToString() + ".XML";
                        // String.Replace swaps every occurrence of the file name in the full path,
                        // including one that also appears as a folder name.
                        string decodeXMLFile = FullFileName.Replace(fileName, decodingFile);

                        if (File.Exists(decodeXMLFile))
                        {
                            DecodeDataXMLFileName = decodeXMLFile;
                            GetDecodingCollection(DecodeDataXMLFileName);

                        }
                        else
                        {
                            try
                            {
                                // Second place searched: the parent of the data file's folder. A
                                // path too short to have that parent throws, which the empty catch
                                // absorbs.
                                decodeXMLFile = Path.Combine(Directory.GetParent(Directory.GetParent(FullFileName).FullName).FullName, decodingFile);
                                if (File.Exists(decodeXMLFile))
                                {
                                    DecodeDataXMLFileName = decodeXMLFile;
                                    GetDecodingCollection(DecodeDataXMLFileName);
                                }

                            }
                            catch (Exception) { }

                        }

                        // Also reached when a decoding file was found but gave no registers,
                        // because GetDecodingCollection clears the collection before loading.
                        if (DecodeCollection.Count == 0)
                        {
                            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
                            string defFileLocation = string.Empty;
                            // One branding value selects the DTC folder and DTC decoding file
                            // under local application data; any other branding selects the
                            // company's default logger decoding file.
                            if (LocalAppFiles.branding == LocalAppFiles.Branding.VELVIRIA)
                            {
                                defFileLocation = Path.Combine(path, LocalAppFiles.VELVIRIA_FOLDER, LocalAppFiles.VELVIRIA_APP_FILES_DTC_FOLDER, LocalAppFiles.DEFAULT_DTC_DECODING_FILE);
                            }
                            else
                            {
                                defFileLocation = Path.Combine(path, LocalAppFiles.COMPANY_FOLDER, LocalAppFiles.APP_FILES_DERAGGER_FOLDER, LocalAppFiles.DEFAULT_LOGGER_DECODING_FILE);
                            }

                            if (File.Exists(defFileLocation))
                            {
                                DecodeDataXMLFileName = defFileLocation;
                                GetDecodingCollection(DecodeDataXMLFileName);
                            }
                        }

                        byte[] dataBlock;
                        List<ushort> firstDataBlockRegisterValuesList = new List<ushort>();
                        List<ushort> lastDataBlockRegisterValuesList = new List<ushort>();
                        // The first block after the header is the configuration block; its values
                        // are point numbers, or pairs of point number and type for version 1 and
                        // 2.
                        DecodeData.ReadDataBlock(br, headerLength, out dataBlock, dataBlockLength, "Failed to read initial data block");

                        try
                        {
                            DecodeData.CheckCRC(dataBlock);
                        }
                        catch (Exception)
                        {
                            //Do nothing. For DTCs, customers don't care about data CRC errors when loading data files
                        }

                        //Extract the configured points to be logged
                        DecodeData.DecodeDataValues(dataBlock, out firstDataBlockRegisterValuesList);

                        // Provisionally the first data block; version 1 and 2 files move it one
                        // block further because the configuration continues into a second block.
                        nextBlockBlockStartPos = headerLength + dataBlockLength;
                    
                        if (headerVersion > 0) //v1/v2
                        {

                            DecodeData.ReadDataBlock(br, nextBlockBlockStartPos, out dataBlock, dataBlockLength, "Failed to read second data block");
                            DecodeData.DecodeDataValues(dataBlock, out lastDataBlockRegisterValuesList);

                            firstDataBlockRegisterValuesList.AddRange(lastDataBlockRegisterValuesList);

                            // Values alternate between point number and point type. For example,
                            // 10,3,11,3 becomes point 10 of type 3 and point 11 of type 3. An odd
                            // trailing value is ignored by the integer halving.
                            for (int i = 0; i < firstDataBlockRegisterValuesList.Count / 2; i++)
                            {
                                ushort pointNumber = firstDataBlockRegisterValuesList[2 * i];
                                ushort pointType = firstDataBlockRegisterValuesList[(2 * i) + 1];
                                PointModbusInfo modbusInformation = new PointModbusInfo(pointNumber, pointType);
                                // A point number listed twice makes Add throw, which reaches the
                                // outer catch and marks the whole file invalid.
                                _registersCollection.Add(pointNumber, modbusInformation);
                            }

                            // Skips the second configuration block, so data starts at headerLength
                            // + 2 × dataBlockLength and one block fewer is counted.
                            nextBlockBlockStartPos += dataBlockLength;
                            firstDataBlockStartPos = nextBlockBlockStartPos;
                            NumberOfBlocks--;
                        }
                        else {

                            // Version 0 lists only point numbers; each one is given type 0x02.
                            foreach (ushort pointNumber in firstDataBlockRegisterValuesList)
                            {
                                PointModbusInfo modbusInformation = new PointModbusInfo(pointNumber, 0x02);
                                _registersCollection.Add(pointNumber, modbusInformation);
                            }

                        }
                        
                    }

                    // For STATS files nextBlockBlockStartPos is the header end; for regular files
                    // it is the first block after the configuration.
                    DecodeData.DecodeTimeStamp(br, nextBlockBlockStartPos, out fileStartTimeStamp, "Could not read first data block timestamp");
                    // Counts whole blocks from firstDataBlockStartPos and ignores a partial tail.
                    // E.g. length 1100, first block at 150, 50-byte blocks: (1100 - 150) / 50
                    // = 19, so the last timestamp is read at 150 + 18 × 50 = 1050.
                    int totalBlocks = (int)(fileLength - firstDataBlockStartPos) / dataBlockLength;
                    // Throwing here turns a file with no whole data block into an invalid file,
                    // with this text as its ErrorMessage.
                    if (totalBlocks == 0) {
                        throw new Exception("No data in file " + fileName);
                    }
                    // Offset of the last whole block; EndBlockPos takes this value, and every
                    // later walk stops after it.
                    long lastDataBlockStartPos = firstDataBlockStartPos + ((totalBlocks - 1) * dataBlockLength);
                    DecodeData.DecodeTimeStamp(br, lastDataBlockStartPos, out fileEndTimeStamp, "Could not read last data block timestamp");

                    // The properties are committed together, so a failure earlier in the method
                    // leaves them at their constructor values.
                    FileName = fileName;
                    HeaderLength = headerLength;
                    DataBlockLength = dataBlockLength;
                    HeaderVersion = headerVersion;
                    RegistersCollection = _registersCollection;
                    SerialNumber = serialNumber;
                    StartTime = fileStartTimeStamp;
                    LastTime = fileEndTimeStamp;
                    // StartBlockPos uses nextBlockBlockStartPos, which equals
                    // firstDataBlockStartPos on every path through the method above.
                    StartBlockPos = nextBlockBlockStartPos;
                    EndBlockPos = lastDataBlockStartPos;
                    IsValid = true;
                }
            }
            catch (Exception ex)
            {
                // Every parsing failure ends here; callers should check IsValid before decoding,
                // and CreateDATFileDaysCollection does.
                ErrorMessage = ex.Message;
                IsValid = false;
            }
        }

        /// <summary>
        /// Builds DestinationFolder as the data file's folder path cut off one folder below the
        /// last segment of settings.SearchFolder, and builds FilePrefix from that folder's name.
        /// Example: SearchFolder C:\Data\Sites and a file in C:\Data\Sites\PumpA\Logs give
        /// DestinationFolder "C:\Data\Sites\PumpA\" and FilePrefix "PumpA_". If the segment never
        /// matches, DestinationFolder becomes the whole folder path with a trailing separator.
        /// </summary>
        private void GetOutputFolderAndFilePrefix(Properties.Settings settings)
        {
            DestinationFolder = string.Empty;
            FilePrefix = string.Empty;
            try
            {
                string folderPathName = Path.GetDirectoryName(FullFileName);
                string[] searchStringArray = settings.SearchFolder.Split(Path.DirectorySeparatorChar);
                int searchStringArrayLen = searchStringArray.Count();
                // Only the last segment of the search folder is compared, and the comparison is
                // exact and case-sensitive.
                string lastSearchString = searchStringArray[searchStringArrayLen - 1];
                string[] arrFolders = folderPathName.Split(Path.DirectorySeparatorChar);
                int n = 0;
                bool prefixNextPass = false;
                foreach (string folder in arrFolders)
                {
                    // The folder is appended before the prefix test, so the folder that supplies
                    // the prefix is included in DestinationFolder.
                    DestinationFolder += folder + Path.DirectorySeparatorChar;
                    if (prefixNextPass == true)
                    {
                        FilePrefix = folder + "_";
                        break;
                    }
                    else
                    {
                        if (folder == lastSearchString)
                        {
                            prefixNextPass = true;
                        }
                        n++;
                    }
                }
                // Returning from the try still runs the finally block, which supplies defaults for
                // whatever was left empty.
                return;

            }
            catch (Exception) { }
            finally
            {
                if (DestinationFolder == string.Empty) DestinationFolder = Path.GetDirectoryName(FullFileName);
                // Only an upper-case ".DAT" is removed; it relies on FileName, which
                // ExtractFileInformation sets.
                if (FilePrefix == string.Empty) FilePrefix = FileName.Replace(".DAT", string.Empty);
            }
        }

        /// <summary>
        /// Replaces DecodeCollection with the registers from the given XML file. A file that cannot
        /// be read leaves the collection empty, because the clear happens before any entry is
        /// added.
        /// </summary>
        private void GetDecodingCollection(string decodingFile)
        {
            ModbusRegisterList decodeList = LoadDecodingFile(decodingFile);

            DecodeCollection.Clear();
            if (decodeList.RegisterList.Count > 0)
            {
                foreach (ModbusRegisterInformation mri in decodeList.RegisterList)
                {
                    try
                    {
                        // Add throws on a register number already present, so the first definition
                        // of a register wins and later ones are dropped.
                        DecodeCollection.Add(mri.Register, mri);
                    }
                    catch (Exception) { }
                }
            }
        }

        /// <summary>
        /// Deserializes a ModbusRegisterList with XmlSerializer. A missing file or a
        /// deserialization error returns a freshly constructed list instead of throwing.
        /// </summary>
        private ModbusRegisterList LoadDecodingFile(string decodingFile)
        {
            ModbusRegisterList decodeList = new ModbusRegisterList();

            try
            {
                if (File.Exists(decodingFile))
                {
                    var deserializer = new System.Xml.Serialization.XmlSerializer(typeof(ModbusRegisterList));
                    using (var reader = new System.IO.StreamReader(decodingFile))
                    {
                        decodeList = (ModbusRegisterList)deserializer.Deserialize(reader);
                    }
                }
            }
            catch (Exception) { }

            return decodeList;
        }


        /// <summary>
        /// Decodes every block whose byte offset lies from startBlock to endBlock inclusive. Each
        /// CRC-valid block becomes a CSV line, and chart points are taken from the current,
        /// set-point and voltage columns. The first CSV line is a header built from the decoding
        /// definitions, and the chart columns are located by matching that header. It returns true
        /// when the walk finished, even if every block was skipped; it returns false only when
        /// setup throws, for example with a null RegistersCollection or a file that cannot be
        /// opened.
        /// </summary>
        public bool DecodeDataBlocks(long startBlock, long endBlock, out DecodedDatFileData decodedData, X_AXIS_TYPE xAxisType,DatFileFilter filter)
        {
            bool overallResult = false;
            decodedData = new DecodedDatFileData();

            try
            {
                string dataLine = string.Empty;
                string valueString = string.Empty;

                // Header: "Timestamp" followed by one column per decodable register, described as
                // "description (units)". Registers without a definition are labelled "Raw value
                // register N".
                dataLine = "Timestamp";
                foreach (KeyValuePair<int, PointModbusInfo> registerEntry in RegistersCollection)
                {
                    ModbusRegisterInformation registerDecodeInfo = null;
                    string units = string.Empty;
                    try
                    {
                        if (DecodeCollection.ContainsKey(registerEntry.Key))
                        {
                            registerDecodeInfo = DecodeCollection[registerEntry.Key];
                        }
                        else
                        {
                            registerDecodeInfo = new ModbusRegisterInformation();
                            registerDecodeInfo.Description = "Raw value register " + registerEntry.Value.PointNumber.ToString();
                        }

                        // Registers whose DecodeAs names a LOWER or UPPER part get no column of
                        // their own.
                        if (registerDecodeInfo.DecodeAs.ToUpper().Contains("LOWER") || registerDecodeInfo.DecodeAs.ToUpper().Contains("UPPER"))
                        {
                            continue;  //Don't decode lower 16bit part of a 32 bit register
                        }
                        if (registerDecodeInfo.Decode == false)
                        {
                            continue;
                        }

                        if ((registerDecodeInfo.Units != null) && (registerDecodeInfo.Units.Length > 0))
                        {
                            units = " (" + registerDecodeInfo.Units + ")";
                        }
                    }
                    catch (Exception) { }

                    // Also reached after the catch, so a register whose checks threw still gets a
                    // header column.
                    dataLine += "," + registerDecodeInfo.Description + units;
                }
                // The trailing comma and RemoveEmptyEntries give one entry per column, with
                // Timestamp at index 0. A description that contains a comma would count as two
                // columns and shift every later index.
                dataLine += ",";

                string[] split1 = dataLine.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                int columnIndex = -1;
                // Indexes found for another file's header are cleared first.
                foreach (string column in CSVColumnIndexes.Keys.ToList())
                {
                    CSVColumnIndexes[column] = int.MinValue;
                }
                // Matching is by upper-cased substring, so "Average Current (A)" sets the AVERAGE
                // CURRENT index. If two descriptions match the same key, the later one wins unless
                // the early exit has already stopped the scan.
                foreach (string column1 in split1)
                {
                    columnIndex++;
                    if (column1.ToUpper().Contains(CSV_AVERAGE_CURRENT))
                    {
                        CSVColumnIndexes[CSV_AVERAGE_CURRENT] = columnIndex;
                    }
                    if (column1.ToUpper().Contains(CSV_TIMESTAMP))
                    {
                        CSVColumnIndexes[CSV_TIMESTAMP] = columnIndex;
                    }
                    if (column1.ToUpper().Contains(CSV_AVERAGE_VOLTAGE))
                    {
                        CSVColumnIndexes[CSV_AVERAGE_VOLTAGE] = columnIndex;
                    }
                    if (column1.ToUpper().Contains(CSV_RUNNING))
                    {
                        CSVColumnIndexes[CSV_RUNNING] = columnIndex;
                    }
                    if (column1.ToUpper().Contains(CSV_ACTIVE_HIGH_SP))
                    {
                        CSVColumnIndexes[CSV_ACTIVE_HIGH_SP] = columnIndex;
                    }
                    if (column1.ToUpper().Contains(CSV_ACTIVE_LOW_SP))
                    {
                        CSVColumnIndexes[CSV_ACTIVE_LOW_SP] = columnIndex;
                    }
                    // Stops once the five data columns are found; Timestamp does not need testing
                    // because it is always column 0.
                    if (CSVColumnIndexes[CSV_AVERAGE_CURRENT] != int.MinValue
                        && CSVColumnIndexes[CSV_AVERAGE_VOLTAGE] != int.MinValue
                        && CSVColumnIndexes[CSV_ACTIVE_HIGH_SP] != int.MinValue
                            && CSVColumnIndexes[CSV_ACTIVE_LOW_SP] != int.MinValue
                                && CSVColumnIndexes[CSV_RUNNING] != int.MinValue
                                    )
                    {
                        break;
                    }
                }

                // The header is the first entry of the CSV collection, before any data line.
                decodedData.DecodedCSVDataCollection.Add(dataLine);


                // Gives every point a DecodeInfo before the block loop, which reads
                // DecodeInfo.Decode on each point. Missing definitions default to UINT16 with
                // factor 1, so the raw value is written unchanged.
                foreach (KeyValuePair<int, PointModbusInfo> registerEntry in RegistersCollection)
                {
                    try
                    {
                        if (DecodeCollection.ContainsKey(registerEntry.Key))
                        {
                            registerEntry.Value.DecodeInfo = DecodeCollection[registerEntry.Key];
                        }
                        else
                        {
                            ModbusRegisterInformation registerDecodeInfo = new ModbusRegisterInformation();
                            registerDecodeInfo.Register = registerEntry.Value.PointNumber;
                            registerDecodeInfo.DecodeAs = "UINT16";
                            registerDecodeInfo.MultFactor = (float)1.0;
                            registerDecodeInfo.Description = "Modbus Register " + registerEntry.Value.PointNumber.ToString();
                            registerDecodeInfo.Decode = true;
                            registerEntry.Value.DecodeInfo = registerDecodeInfo;
                        }

                    }
                    catch (Exception) { }

                }


                using (BinaryReader br = new BinaryReader(File.Open(FullFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {

                    // startBlock and endBlock are byte offsets, normally block positions such as
                    // those in DailyBlockPositionCollection.
                    long dataBlockStartPos = startBlock;

                    int dataBlockN = 1;

                    int blockLen = DataBlockLength;
                    byte[] dataBlock;
                    DateTime dataBlockTimeStamp;
                    string dataLine2 = string.Empty;

                    // A do-while loop, so the block at startBlock is processed even when endBlock
                    // is smaller.
                    do
                    {
                        try
                        {
                            dataLine2 = string.Empty;
                            DecodeData.ReadDataBlock(br, dataBlockStartPos, out dataBlock, blockLen, "Failed to read data block " + dataBlockN.ToString());

                            DecodeData.DecodeTimeStamp(br, dataBlockStartPos, out dataBlockTimeStamp, "Could not read timestamp for data block " + dataBlockN.ToString());
                            string strTimeStamp = dataBlockTimeStamp.ToString("yyyy-MM-dd HH:mm:ss");
                            TimeSpan difference = dataBlockTimeStamp - StartTime;

                            // Blocks failing the CRC produce neither a CSV line nor chart points,
                            // but the walk continues with the next block.
                            bool isValidCRC = (DecodeData.CheckCRC(dataBlock) == DecodeData.CRC_CHECK.OK);
                            if (isValidCRC)
                            {
                                dataLine2 += strTimeStamp;

                                LastTimeStampDecoded = dataBlockTimeStamp;

                                List<ushort> dataBlockRegisterValuesList;
                                DecodeData.DecodeDataValues(dataBlock, out dataBlockRegisterValuesList);
                              

                                //Store the raw decimal value in the collection of configured points to be logged
                                int i = 0;
                                // Raw values are assigned by position in enumeration order. This
                                // happens for every point before any decoding, because an INT32
                                // point reads the next point's raw value. A block with fewer
                                // values than points throws, and that block is skipped by the
                                // outer per-block catch.
                                foreach (KeyValuePair<int, PointModbusInfo> registerEntry in RegistersCollection)
                                {
                                    registerEntry.Value.RawDataValue = dataBlockRegisterValuesList[i];
                                    ++i;
                                }

                                foreach (KeyValuePair<int, PointModbusInfo> registerEntry in RegistersCollection)
                                {
                                    if (registerEntry.Value.DecodeInfo.Decode == true)
                                    {
                                        decimal processedValue;
                                        string processedValueAsString = DecodeRawValue(registerEntry, out processedValue);
                                        // A point that decodes to an empty string adds no column,
                                        // which matches the header only if the same points were
                                        // left out there.
                                        if (processedValueAsString != string.Empty)
                                            dataLine2 += "," + processedValueAsString;
                                    }
                                }


                                dataLine2 += ",";
                                string[] split = dataLine2.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                try
                                { 

                                    // The line is split back into fields so the chart values can
                                    // be read by the indexes found in the header, e.g. with
                                    // Average Current at index 3 the fourth field is parsed as the
                                    // current.
                                    bool parsedTimestamp = DateTime.TryParse(split[CSVColumnIndexes[CSV_TIMESTAMP]], out DateTime dtTimeStamp);

                                    int runningValue = 0;
                                    // A column is used only when the header contains it and its
                                    // field parses. An index beyond the fields of this line throws
                                    // into the inner catch, which drops this block's chart points
                                    // but keeps its CSV line.
                                    bool hasRunningColumn = CSVColumnIndexes[CSV_RUNNING] == int.MinValue ? false : true;
                                    if (hasRunningColumn)
                                    {
                                        hasRunningColumn = int.TryParse(split[CSVColumnIndexes[CSV_RUNNING]], out runningValue);
                                    }

                                    double currentValue = 0;
                                    bool hasCurrentColumn = CSVColumnIndexes[CSV_AVERAGE_CURRENT] == int.MinValue ? false : true;
                                    if (hasCurrentColumn)
                                    {
                                        hasCurrentColumn = double.TryParse(split[CSVColumnIndexes[CSV_AVERAGE_CURRENT]], out currentValue);
                                    }

                                    double  activeHiSP = double.NaN;
                                    bool hasHiSPColumn = CSVColumnIndexes[CSV_ACTIVE_HIGH_SP] == int.MinValue ? false : true;
                                    if (hasHiSPColumn)
                                    {
                                        hasHiSPColumn = double.TryParse(split[CSVColumnIndexes[CSV_ACTIVE_HIGH_SP]], out activeHiSP);
                                    }

                                    double activeLoSP = double.NaN;
                                    bool hasLoSPColumn = CSVColumnIndexes[CSV_ACTIVE_LOW_SP] == int.MinValue ? false : true;
                                    if (hasLoSPColumn)
                                    {
                                        hasLoSPColumn = double.TryParse(split[CSVColumnIndexes[CSV_ACTIVE_LOW_SP]], out activeLoSP);
                                    }

                                    double voltage = double.NaN;
                                    bool hasVoltageColumn = CSVColumnIndexes[CSV_AVERAGE_VOLTAGE] == int.MinValue ? false : true;
                                    if (hasVoltageColumn)
                                    {
                                        hasVoltageColumn = double.TryParse(split[CSVColumnIndexes[CSV_AVERAGE_VOLTAGE]], out voltage);
                                    }

                                    DataPoint dataPoint;

                                    // On the time axis, set points are plotted whenever their
                                    // column and the timestamp parse; current is subject to the
                                    // filter.
                                    if (xAxisType == X_AXIS_TYPE.DateTime)
                                    {


                                        if (parsedTimestamp && hasHiSPColumn)
                                        {
                                            dataPoint = new DataPoint(dtTimeStamp.ToOADate(), activeHiSP);
                                            decodedData.ActiveHiSPCollection.Add(dataPoint);
                                        }
                                        if (parsedTimestamp && hasLoSPColumn)
                                        {
                                            dataPoint = new DataPoint(dtTimeStamp.ToOADate(), activeLoSP);
                                            decodedData.ActiveLoSPCollection.Add(dataPoint);
                                        }

                                        if(parsedTimestamp && hasCurrentColumn)
                                        {
                                            if (filter.DATFilterType == DATFileFilterType.ExcludeDataBelowThreshold)
                                            {
                                                // The comparison is strict: with a threshold of 0.5,
                                                // a current of 0.5 is dropped and 0.6 is plotted.
                                                if (currentValue > filter.CurrentThreshold)
                                                {
                                                    dataPoint = new DataPoint(dtTimeStamp.ToOADate(), currentValue);
                                                    decodedData.DecodedCurrentCollection.Add(dataPoint);
                                                }

                                            }
                                            else if (filter.DATFilterType == DATFileFilterType.WhenRunningOnly)
                                            {
                                                // Running-only needs a parsed RUNNING column with a
                                                // value of at least 1; without that column no
                                                // current point is added.
                                                if ((hasRunningColumn == true) && runningValue >= 1)
                                                {
                                                    dataPoint = new DataPoint(dtTimeStamp.ToOADate(), currentValue);
                                                    decodedData.DecodedCurrentCollection.Add(dataPoint);
                                                }
                                            }
                                            else
                                            {
                                                dataPoint = new DataPoint(dtTimeStamp.ToOADate(), currentValue);
                                                decodedData.DecodedCurrentCollection.Add(dataPoint);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // On the voltage axis, current needs both current and
                                        // voltage; the set points are plotted against voltage
                                        // whenever both parse.
                                        if (hasCurrentColumn && hasVoltageColumn)
                                        {
                                            if (filter.DATFilterType == DATFileFilterType.ExcludeDataBelowThreshold)
                                            {
                                                if (currentValue > filter.CurrentThreshold)
                                                {
                                                    dataPoint = new DataPoint(voltage, currentValue);
                                                    decodedData.DecodedCurrentCollection.Add(dataPoint);
                                                }
                                            }
                                            else if (filter.DATFilterType == DATFileFilterType.WhenRunningOnly)
                                            {
                                                if ((hasRunningColumn == true) && (runningValue >= 1))
                                                {
                                                    dataPoint = new DataPoint(voltage, currentValue);
                                                    decodedData.DecodedCurrentCollection.Add(dataPoint);
                                                }
                                            }
                                            else
                                            {
                                                dataPoint = new DataPoint(voltage, currentValue);
                                                decodedData.DecodedCurrentCollection.Add(dataPoint);
                                            }

                                            
                                        }
                                        if (hasVoltageColumn && hasHiSPColumn)
                                        {
                                            dataPoint = new DataPoint(voltage, activeHiSP);
                                            decodedData.ActiveHiSPCollection.Add(dataPoint);
                                        }
                                        if (hasVoltageColumn && hasLoSPColumn)
                                        {
                                            dataPoint = new DataPoint(voltage, activeLoSP);
                                            decodedData.ActiveLoSPCollection.Add(dataPoint);
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    string msg = ex.Message;
                                }

                                // Added after the chart step regardless of its outcome, so the CSV
                                // text holds every CRC-valid block.
                                decodedData.DecodedCSVDataCollection.Add(dataLine2);
                            }
                        }
                        catch (Exception ex)
                        {
                            string msg = ex.Message;
                        }

                        // Advances by one block length; the loop ends once the offset passes
                        // endBlock.
                        dataBlockStartPos += blockLen;
                    } while (dataBlockStartPos <= endBlock);

                }
                overallResult = true;
            }
            catch (Exception) { }

            // True once the blocks were walked; the results are in decodedData.
            return overallResult;
        }
        
        /// <summary>
        /// Builds the same header and CSV lines as DecodeDataBlocks, but has no filter and a
        /// different chart step. That step needs all six columns to parse, and any missing one
        /// drops the block's chart points. On the time axis, current is plotted only when RUNNING
        /// is at least 1 or current exceeds 0.1; on the voltage axis, all three series are plotted.
        /// </summary>
        public bool SAVEDDecodeDataBlocks(long startBlock, long endBlock, out DecodedDatFileData decodedData, X_AXIS_TYPE xAxisType)
        {
            bool overallResult = false;
            decodedData = new DecodedDatFileData();

            try
            {
                string dataLine = string.Empty;
                string valueString = string.Empty;

                dataLine = "Timestamp";
                foreach (KeyValuePair<int, PointModbusInfo> registerEntry in RegistersCollection)
                {
                    ModbusRegisterInformation registerDecodeInfo = null;
                    string units = string.Empty;
                    try
                    {
                        if (DecodeCollection.ContainsKey(registerEntry.Key))
                        {
                            registerDecodeInfo = DecodeCollection[registerEntry.Key];
                        }
                        else
                        {
                            registerDecodeInfo = new ModbusRegisterInformation();
                            registerDecodeInfo.Description = "Raw value register " + registerEntry.Value.PointNumber.ToString();
                        }

                        if (registerDecodeInfo.DecodeAs.ToUpper().Contains("LOWER") || registerDecodeInfo.DecodeAs.ToUpper().Contains("UPPER"))
                        {
                            continue;  //Don't decode lower 16bit part of a 32 bit register
                        }
                        if (registerDecodeInfo.Decode == false)
                        {
                            continue;
                        }
                        if ((registerDecodeInfo.Units != null) && (registerDecodeInfo.Units.Length > 0))
                        {
                            units = " (" + registerDecodeInfo.Units + ")";
                        }
                    }
                    catch (Exception) { }

                    dataLine += "," + registerDecodeInfo.Description + units;
                }
                dataLine += ",";

                string[] split1 = dataLine.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                int columnIndex = -1;
                // Indexes found for another file's header are cleared first.
                foreach (string column in CSVColumnIndexes.Keys.ToList())
                {
                    CSVColumnIndexes[column] = int.MinValue;
                }
                foreach (string column1 in split1)
                {
                    columnIndex++;
                    if (column1.ToUpper().Contains(CSV_AVERAGE_CURRENT))
                    {
                        CSVColumnIndexes[CSV_AVERAGE_CURRENT] = columnIndex;
                    }
                    if (column1.ToUpper().Contains(CSV_TIMESTAMP))
                    {
                        CSVColumnIndexes[CSV_TIMESTAMP] = columnIndex;
                    }
                    if (column1.ToUpper().Contains(CSV_AVERAGE_VOLTAGE))
                    {
                        CSVColumnIndexes[CSV_AVERAGE_VOLTAGE] = columnIndex;
                    }
                    if (column1.ToUpper().Contains(CSV_RUNNING))
                    {
                        CSVColumnIndexes[CSV_RUNNING] = columnIndex;
                    }
                    if (column1.ToUpper().Contains(CSV_ACTIVE_HIGH_SP))
                    {
                        CSVColumnIndexes[CSV_ACTIVE_HIGH_SP] = columnIndex;
                    }
                    if (column1.ToUpper().Contains(CSV_ACTIVE_LOW_SP))
                    {
                        CSVColumnIndexes[CSV_ACTIVE_LOW_SP] = columnIndex;
                    }
                    if (CSVColumnIndexes[CSV_AVERAGE_CURRENT] != int.MinValue
                        && CSVColumnIndexes[CSV_AVERAGE_VOLTAGE] != int.MinValue
                        && CSVColumnIndexes[CSV_ACTIVE_HIGH_SP] != int.MinValue
                            && CSVColumnIndexes[CSV_ACTIVE_LOW_SP] != int.MinValue
                                && CSVColumnIndexes[CSV_RUNNING] != int.MinValue
                                    )
                    {
                        break;
                    }
                }

                decodedData.DecodedCSVDataCollection.Add(dataLine);


                foreach (KeyValuePair<int, PointModbusInfo> registerEntry in RegistersCollection)
                {
                    try
                    {
                        if (DecodeCollection.ContainsKey(registerEntry.Key))
                        {
                            registerEntry.Value.DecodeInfo = DecodeCollection[registerEntry.Key];
                        }
                        else
                        {
                            ModbusRegisterInformation registerDecodeInfo = new ModbusRegisterInformation();
                            registerDecodeInfo.Register = registerEntry.Value.PointNumber;
                            registerDecodeInfo.DecodeAs = "UINT16";
                            registerDecodeInfo.MultFactor = (float)1.0;
                            registerDecodeInfo.Description = "Modbus Register " + registerEntry.Value.PointNumber.ToString();
                            registerDecodeInfo.Decode = true;
                            registerEntry.Value.DecodeInfo = registerDecodeInfo;
                        }

                    }
                    catch (Exception) { }

                }


                using (BinaryReader br = new BinaryReader(File.Open(FullFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {

                    long dataBlockStartPos = startBlock;

                    int dataBlockN = 1;

                    int blockLen = DataBlockLength;
                    byte[] dataBlock;
                    DateTime dataBlockTimeStamp;
                    string dataLine2 = string.Empty;

                    do
                    {
                        try
                        {
                            dataLine2 = string.Empty;
                            DecodeData.ReadDataBlock(br, dataBlockStartPos, out dataBlock, blockLen, "Failed to read data block " + dataBlockN.ToString());

                            DecodeData.DecodeTimeStamp(br, dataBlockStartPos, out dataBlockTimeStamp, "Could not read timestamp for data block " + dataBlockN.ToString());
                            string strTimeStamp = dataBlockTimeStamp.ToString("yyyy-MM-dd HH:mm:ss");
                            TimeSpan difference = dataBlockTimeStamp - StartTime;

                            bool isValidCRC = (DecodeData.CheckCRC(dataBlock) == DecodeData.CRC_CHECK.OK);
                            if (isValidCRC)
                            {
                                dataLine2 += strTimeStamp;

                                LastTimeStampDecoded = dataBlockTimeStamp;

                                List<ushort> dataBlockRegisterValuesList;
                                DecodeData.DecodeDataValues(dataBlock, out dataBlockRegisterValuesList);
                              

                                //Store the raw decimal value in the collection of configured points to be logged
                                int i = 0;
                                foreach (KeyValuePair<int, PointModbusInfo> registerEntry in RegistersCollection)
                                {
                                    registerEntry.Value.RawDataValue = dataBlockRegisterValuesList[i];
                                    ++i;
                                }
                                foreach (KeyValuePair<int, PointModbusInfo> registerEntry in RegistersCollection)
                                {
                                    if (registerEntry.Value.DecodeInfo.Decode == true)
                                    {
                                        decimal processedValue;
                                        string processedValueAsString = DecodeRawValue(registerEntry, out processedValue);
                                        if (processedValueAsString != string.Empty)
                                            dataLine2 += "," + processedValueAsString;
                                    }
                                }


                                dataLine2 += ",";
                            }
                        }
                        catch (Exception ex)
                        {
                            string msg = ex.Message;
                        }

                        {
                            // Runs for every block, including those that failed the CRC or the
                            // read. In those cases dataLine2 is empty and no CSV line is added.
                            string[] split = dataLine2.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            try
                            {
                                // Parse rather than TryParse, so a missing column index, a short
                                // line or an unparsable field throws and this block contributes no
                                // chart points.
                                int runningValue = int.Parse(split[CSVColumnIndexes[CSV_RUNNING]]);
                                DateTime dtTimeStamp = DateTime.Parse(split[CSVColumnIndexes[CSV_TIMESTAMP]]);
                                double currentValue = double.Parse(split[CSVColumnIndexes[CSV_AVERAGE_CURRENT]]);
                                double activeHiSP = double.Parse(split[CSVColumnIndexes[CSV_ACTIVE_HIGH_SP]]);
                                double activeLoSP = double.Parse(split[CSVColumnIndexes[CSV_ACTIVE_LOW_SP]]);
                                double voltage = double.Parse(split[CSVColumnIndexes[CSV_AVERAGE_VOLTAGE]]);

                                if (xAxisType == X_AXIS_TYPE.DateTime)
                                {
                                    var dataPoint = new DataPoint(dtTimeStamp.ToOADate(), activeHiSP);
                                    decodedData.ActiveHiSPCollection.Add(dataPoint);
                                    dataPoint = new DataPoint(dtTimeStamp.ToOADate(), activeLoSP);
                                    decodedData.ActiveLoSPCollection.Add(dataPoint);
                                    // For example, running 0 with current 0.05 is not plotted,
                                    // while running 0 with current 0.2 is.
                                    if ((runningValue >= 1) || (currentValue > 0.1))
                                    {
                                        dataPoint = new DataPoint(dtTimeStamp.ToOADate(), currentValue);
                                        decodedData.DecodedCurrentCollection.Add(dataPoint);
                                    }
                                }
                                else
                                {
                                    var dataPoint = new DataPoint(voltage, currentValue);
                                    decodedData.DecodedCurrentCollection.Add(dataPoint);
                                    dataPoint = new DataPoint(voltage, activeHiSP);
                                    decodedData.ActiveHiSPCollection.Add(dataPoint);
                                    dataPoint = new DataPoint(voltage, activeLoSP);
                                    decodedData.ActiveLoSPCollection.Add(dataPoint);
                                }
                            }
                            catch (Exception ex)
                            {
                                string msg = ex.Message;
                            }

                            // Blocks that failed the read or the CRC leave dataLine2 empty and add
                            // no CSV line.
                            if (dataLine2 != string.Empty)
                            {
                                decodedData.DecodedCSVDataCollection.Add(dataLine2);
                            }

                        }

                        dataBlockStartPos += blockLen;
                    } while (dataBlockStartPos <= endBlock);

                }
                overallResult = true;
            }
            catch (Exception) { }

            return overallResult;
        }
        /// <summary>
        /// Turns each CRC-valid STATS block between StartBlockPos and EndBlockPos into a
        /// StatsDataRow of raw register values. It depends on ExtractFileInformation having set
        /// those offsets and DataBlockLength. Any failure returns the rows collected so far.
        /// </summary>
        public List<StatsDataRow> DecodeStatsFileRaw()
        {
            List<StatsDataRow> StatsData = new List<StatsDataRow>();
            try
            {
                using (BinaryReader br = new BinaryReader(File.Open(FullFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    long dataBlockStartPos = StartBlockPos;
                    int dataBlockN = 1;
                    int blockLen = DataBlockLength;

                    do
                    {
                        try
                        {
                            byte[] dataBlock;
                            DecodeData.ReadDataBlock(br, dataBlockStartPos, out dataBlock, blockLen, "Failed to read data block " + dataBlockN.ToString());

                            // The timestamp is read only for blocks that pass the CRC, unlike
                            // DecodeDataBlocks, which reads it before checking.
                            bool isValidCRC = (DecodeData.CheckCRC(dataBlock) == DecodeData.CRC_CHECK.OK);
                            if (isValidCRC)
                            {
                                DateTime dataBlockTimeStamp;
                                DecodeData.DecodeTimeStamp(br, dataBlockStartPos, out dataBlockTimeStamp, "Could not read timestamp for data block " + dataBlockN.ToString());

                                List<ushort> dataBlockRegisterValuesList;
                                DecodeData.DecodeDataValues(dataBlock, out dataBlockRegisterValuesList);
                               

                                // Only blocks with exactly eleven values become rows; blocks with
                                // any other count are skipped silently.
                                if (dataBlockRegisterValuesList.Count == 11)
                                {
                                    StatsDataRow row = new StatsDataRow();
                                    row.Timestamp = (DateTime)dataBlockTimeStamp;
                                    // Values are stored raw, in the same order as the eleven
                                    // points built in ExtractFileInformation; the 0.1 scale of
                                    // Current is not applied here.
                                    row.Current = dataBlockRegisterValuesList[0];
                                    row.Energy = dataBlockRegisterValuesList[1];
                                    row.RunTime = dataBlockRegisterValuesList[2];
                                    row.Starts = dataBlockRegisterValuesList[3];
                                    row.DrawDownTime = dataBlockRegisterValuesList[4];
                                    row.LoSPCleans = dataBlockRegisterValuesList[5];
                                    row.HiSPCleans = dataBlockRegisterValuesList[6];
                                    row.OnStartCleans = dataBlockRegisterValuesList[7];
                                    row.TimedCleans = dataBlockRegisterValuesList[8];
                                    row.AvDerivedFlow = dataBlockRegisterValuesList[9];
                                    row.AvMeasuredFlow = dataBlockRegisterValuesList[10];
                                    StatsData.Add(row);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            string msg = ex.Message;
                        }

                        dataBlockStartPos += blockLen;
                    } while (dataBlockStartPos <= EndBlockPos);

                }

            }
            catch (Exception)
            {
            }
            return StatsData;
        }

        /// <summary>
        /// Groups an hourly statistics CSV by calendar day and appends one summary line per day,
        /// after a copy of the header, to DailyStatsCSVFileName. The input needs a timestamp in
        /// yyyy-MM-dd HH:mm:ss as field 0 and twelve numeric fields after it. A line that fails to
        /// parse stops the method, and anything already appended stays in the output file.
        /// </summary>
        private void WriteDailyStatsDataFromHourlyData(string hourlyDataFile)
        {
            try
            {
                //Group the data per day
                string csvHeader = string.Empty;
                Dictionary<string, List<string>> dailyPartition = new Dictionary<string, List<string>>();

                foreach (string line in File.ReadLines(hourlyDataFile))
                {
                    string dataLine = string.Empty;
                    // Lines before the first line containing "Timestamp" are ignored, and that
                    // line becomes the header.
                    if (csvHeader == string.Empty)
                    {
                        if (line.Contains("Timestamp"))
                        {
                            csvHeader = line;
                        }
                    }
                    else
                    {
                        var split = line.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        string timeStampFormat = "yyyy-MM-dd HH:mm:ss";
                        // The exact format and the invariant culture must match how the decoders
                        // write timestamps; a blank line has no field 0 and throws here.
                        DateTime timeStampKey = DateTime.ParseExact(split[0], timeStampFormat, System.Globalization.CultureInfo.InvariantCulture);
                        // The day key looks like "05-Mar-2021"; the month abbreviation comes from
                        // the current culture.
                        string partitionedDate = timeStampKey.ToString("dd-MMM-yyyy");
                        if (dailyPartition.ContainsKey(partitionedDate))
                        {
                            dailyPartition[partitionedDate].Add(line);
                        }
                        else
                        {
                            List<string> stringList = new List<string>();
                            stringList.Add(line);
                            dailyPartition.Add(partitionedDate, stringList);
                        }
                    }
                }

                // The writer appends, so running this twice on the same output file adds a second
                // header and a second set of days.
                using (StreamWriter outputFile = new StreamWriter(DailyStatsCSVFileName, true))
                {
                    outputFile.WriteLine(csvHeader);
                    outputFile.Flush();
                }



                foreach (KeyValuePair<string, List<string>> dailyData in dailyPartition)
                {
                    List<string> dailyStatsDataStringList = dailyData.Value;

                    //Min, max, average for avg current for the day using hourly data 
                    float minAvgCurrent = 0;
                    int totalStarts = 0, totalTimedCleans = 0, totalHiSPClean = 0, totalOnStartClean = 0, totalLoSPClean = 0;
                    int totalOnStartClean2 = 0, totalTimedCleans2 = 0, totalLoSPClean2 = 0;
                    int maxRunTime = 0;

                    List<float> currentValues = new List<float>();
                    List<int> runtimeValues = new List<int>();
                    List<float> derivedFlows = new List<float>();
                    List<float> measuredFlows = new List<float>();

                    foreach (string dataLine in dailyStatsDataStringList)
                    {

                        string[] split = dataLine.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        // Zero readings are left out of the averages, so idle hours do not pull
                        // the day's figure down.
                        float avgCurrent = float.Parse(split[1]);
                        if (avgCurrent != 0)
                            currentValues.Add(avgCurrent);

                        // Starts and clean counts are plain sums over the day's hourly lines.
                        totalStarts += int.Parse(split[2]);
                        totalOnStartClean += int.Parse(split[3]);
                        totalTimedCleans += int.Parse(split[4]);
                        int runtime = int.Parse(split[5]);
                        if (runtime != 0)
                            runtimeValues.Add(runtime);
                        totalLoSPClean += int.Parse(split[6]);
                        totalHiSPClean += int.Parse(split[7]);
                        // Fields 8 to 10 are summed into their own totals and written in the same
                        // positions.
                        totalOnStartClean2 += int.Parse(split[8]);
                        totalTimedCleans2 += int.Parse(split[9]);
                        totalLoSPClean2 += int.Parse(split[10]);
                        float derivedFlow = float.Parse(split[11]);
                        if (derivedFlow != 0)
                            derivedFlows.Add(derivedFlow);
                        float measuredFlow = float.Parse(split[12]);
                        if (measuredFlow != 0)
                            measuredFlows.Add(measuredFlow);

                    }

                    // This holds the mean, not the minimum, of the day's nonzero currents: hours
                    // reading 0, 2.0 and 3.0 give 2.5.
                    minAvgCurrent = currentValues.Count > 0 ? currentValues.Average() : 0;
                    // The mean of the nonzero run times, rounded by Convert.ToInt32 to the nearest
                    // even integer on a tie: 1800 and 3600 give 2700, and a mean of 2.5 gives 2.
                    maxRunTime = Convert.ToInt32(runtimeValues.Count > 0 ? runtimeValues.Average() : 0);
                    float avgDerivedFlow = derivedFlows.Count > 0 ? derivedFlows.Average() : 0;
                    float avgMeasuredFlow = measuredFlows.Count > 0 ? measuredFlows.Average() : 0;

                    // The output keeps the input's field order, with the day key in place of the
                    // timestamp and a trailing comma.
                    string dataLine2 = dailyData.Key + ",";
                    dataLine2 += string.Format("{0:0.0},", minAvgCurrent);
                    dataLine2 += string.Format("{0:0},", totalStarts);
                    dataLine2 += string.Format("{0:0},", totalOnStartClean);
                    dataLine2 += string.Format("{0:0},", totalTimedCleans);
                    dataLine2 += string.Format("{0:0},", maxRunTime);
                    dataLine2 += string.Format("{0:0},", totalLoSPClean);
                    dataLine2 += string.Format("{0:0},", totalHiSPClean);
                    dataLine2 += string.Format("{0:0},", totalOnStartClean2);
                    dataLine2 += string.Format("{0:0},", totalTimedCleans2);
                    dataLine2 += string.Format("{0:0},", totalLoSPClean2);
                    dataLine2 += string.Format("{0:0.0},", avgDerivedFlow);
                    dataLine2 += string.Format("{0:0.0},", avgMeasuredFlow);

                    using (StreamWriter outputFile = new StreamWriter(DailyStatsCSVFileName, true))
                    {
                        outputFile.WriteLine(dataLine2);
                        outputFile.Flush();
                    }


                }



            }
            catch (Exception) { }
        }

        /// <summary>
        /// Turns the point's raw 16-bit value into a scaled value using its DecodeInfo and returns
        /// the value's text, or an empty string for the endian-only types. The value parameter
        /// stays decimal.MinValue when no number is produced. Unimplemented or unknown types throw,
        /// and the rethrow passes the exception on to the caller.
        /// </summary>
        private string DecodeRawValue(KeyValuePair<int, PointModbusInfo> mbInf, out decimal value)
        {
            value = decimal.MinValue;
            string registerValueString = string.Empty;
            try
            {
                PointModbusInfo mbRegisterInfo = mbInf.Value;
                int register = mbRegisterInfo.PointNumber;
                // The tests run in this order because "UINT16" contains "INT16", and the same
                // holds for 32 and 64 bits. Testing the signed names first would decode unsigned
                // registers as signed.
                string decodeAs = mbRegisterInfo.DecodeInfo.DecodeAs.ToUpper();
                if (decodeAs.Contains("UINT64"))
                {
                    throw new NotImplementedException("UINT64 not implemented yet");
                }
                else if (decodeAs.Contains("UINT32"))
                {
                    throw new NotImplementedException("UINT32 not implemented yet");
                }
                else if (decodeAs.Contains("UINT16"))
                {
                    ushort uiRawValue = mbRegisterInfo.RawDataValue;
                    // Computed in floating point and then converted to decimal: raw 235 with a
                    // factor of 0.1 and offset 0 gives about 23.5.
                    value = (decimal)(uiRawValue * mbRegisterInfo.DecodeInfo.MultFactor + mbRegisterInfo.DecodeInfo.Offset);
                    registerValueString = value.ToString();
                }
                else if (decodeAs.Contains("INT64"))
                {
                    throw new NotImplementedException("INT64 not implemented yet");
                }
                else if (decodeAs.Contains("INT32"))
                {
                    // This register supplies the high-order word and the point with the next
                    // number supplies the low-order word; a missing next point throws
                    // KeyNotFoundException.
                    byte[] buf_highorder = BitConverter.GetBytes(mbRegisterInfo.RawDataValue);
                    PointModbusInfo lowerWordReg = RegistersCollection[++register];
                    byte[] buf_loworder = BitConverter.GetBytes(lowerWordReg.RawDataValue);
                    int iRawValue = 0;
                    // The byte order is taken from the partner register's DecodeAs, not from this
                    // register's.
                    if (lowerWordReg.DecodeInfo.DecodeAs.ToUpper().Contains("LITTLE_ENDIAN"))
                    {
                        iRawValue = DecodeData.DecodeAsInt32LittleEndian(buf_highorder, buf_loworder);
                    }
                    else
                    {
                        iRawValue = DecodeData.DecodeAsInt32BigEndian(buf_highorder, buf_loworder);
                    }

                    value = (decimal)(iRawValue * mbRegisterInfo.DecodeInfo.MultFactor + mbRegisterInfo.DecodeInfo.Offset);
                    registerValueString = value.ToString();
                }
                else if (decodeAs.Contains("INT16"))
                {
                    // Reinterprets the 16 bits as signed: raw 65526 becomes −10, which a factor of
                    // 0.1 turns into −1.0.
                    short siRawValue = (short)mbRegisterInfo.RawDataValue;
                    value = (decimal)(siRawValue * mbRegisterInfo.DecodeInfo.MultFactor + mbRegisterInfo.DecodeInfo.Offset);
                    registerValueString = value.ToString();
                }
                else if (decodeAs.Contains("LITTLE_ENDIAN"))
                {

                    // Registers marked only with an endianness give no text, so DecodeDataBlocks
                    // adds no column for them; their raw value is read through their INT32
                    // partner.
                    registerValueString = string.Empty;
                }
                else if (decodeAs.Contains("BIG_ENDIAN"))
                {

                    registerValueString = string.Empty;
                }
                else
                {
                    // Any DecodeAs matching none of the names above is rejected; in
                    // DecodeDataBlocks this drops the whole block.
                    throw new NotSupportedException(mbRegisterInfo.DecodeInfo.DecodeAs + " not supported");
                }

            }
            catch (Exception)
            {
                throw;
            }
            return registerValueString;
        }


        /// <summary>
        /// Returns the first Saturday on or after the given day, at 23:59:59; if the day is already
        /// a Saturday, that same day is used.
        /// </summary>
        private DateTime NextSaturday(DateTime now)
        {
            var date = now;
            for (; date.DayOfWeek != DayOfWeek.Saturday; date = date.AddDays(1.0)) ;
            return new DateTime(date.Year, date.Month, date.Day, 23, 59, 59);
        }

        /// <summary>
        /// Maps each calendar day in a regular file to the byte offsets of its first and last
        /// blocks, in DailyBlockPositionCollection. A read failure stops the walk and keeps the
        /// days gathered so far.
        /// </summary>
        public void CreateDATFileDaysCollection()
        {
            // STATS files and files that failed ExtractFileInformation get no day map; the
            // collection keeps its earlier contents.
            if (IsSTATSFile) return;
            if (!IsValid)
            {
                return;
            }

            DailyBlockPositionCollection = new Dictionary<string, DecodeBlockPos>();

            try
            {

                using (BinaryReader br = new BinaryReader(File.Open(FullFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {

                    long dataBlockStartPos = StartBlockPos;

                    do
                    {

                        DateTime dataBlockTimeStamp;
                        DecodeData.DecodeTimeStamp(br, dataBlockStartPos, out dataBlockTimeStamp, "Could not read data block timestamp");

                        // Keyed by the date's string form in the current culture, including its
                        // midnight time part.
                        string keyDate = dataBlockTimeStamp.Date.ToString();
                        if (!DailyBlockPositionCollection.ContainsKey(keyDate))
                        {
                            // The end offset starts at 0, so a day with a single block keeps End
                            // at 0.
                            DecodeBlockPos dbp = new DecodeBlockPos(dataBlockStartPos, 0);
                            DailyBlockPositionCollection.Add(keyDate, dbp);
                        }
                        else
                        {
                            // Each later block of the same day moves End forward; if a day
                            // reappears after another day, End jumps to the later block.
                            DailyBlockPositionCollection[keyDate].End = dataBlockStartPos;
                        }
                        dataBlockStartPos += DataBlockLength;

                    } while (dataBlockStartPos <= EndBlockPos);

                }

            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Binary search over block offsets for the block where the target date begins or ends,
        /// returning its byte offset, or 0 if a read throws. For example, with 10 blocks where
        /// blocks 4 to 7 are day B and the target is day B at midnight, the first probe is block 4.
        /// Its date equals the target's date and block 3's date does not, so block 4 is returned.
        /// </summary>
        private long FindBlockByTimestamp(DateTime dtSelectedDay)
        {
            long blockPos = 0;
            try
            {
                Stopwatch stopWatch = new Stopwatch();
                stopWatch.Start();
                using (BinaryReader br = new BinaryReader(File.Open(FullFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    long startPos = StartBlockPos;
                    long endPos = EndBlockPos;
                    long diff = (endPos - startPos) / DataBlockLength;
                    // Halving a block count rather than a byte distance keeps the probe on a block
                    // boundary; with 9 blocks between the ends, the probe lands on block 4.
                    long midPos = (startPos + ((diff / 2) * DataBlockLength));
                    long firstPos = 0, nextBlockPos = 0;
                    long lastPos = EndBlockPos;
                    do
                    {
                        DateTime dtTimeStamp;
                        DecodeData.DecodeTimeStamp(br, midPos, out dtTimeStamp, "Could not read data block timestamp");
                        // The target is earlier than this block, so the search looks left unless
                        // this block is already the first one in the file.
                        if (dtSelectedDay < dtTimeStamp)
                        {
                            firstPos = midPos - DataBlockLength;
                            if ((midPos == StartBlockPos))
                            {
                                stopWatch.Stop();
                                TimeSpan ts = stopWatch.Elapsed;
                                string elapsedTime = String.Format("{0:00}:{1:00}:{2:00}.{3:00}",
                                    ts.Hours, ts.Minutes, ts.Seconds, ts.Milliseconds / 10);

                                break;
                            }
                            else
                            {
                                DateTime dtPrevBlockTimeStamp;
                                DecodeData.DecodeTimeStamp(br, firstPos, out dtPrevBlockTimeStamp, "Could not read data block timestamp");

                                // Stops at the first block of the target's day: same date here, a
                                // different date in the previous block.
                                if ((dtSelectedDay.Date == dtTimeStamp.Date) && (dtSelectedDay.Date != dtPrevBlockTimeStamp.Date))
                                {
                                    stopWatch.Stop();
                                    break;
                                }
                                else
                                {

                                    // The old upper bound is kept in lastPos so that a later move
                                    // right can restore it.
                                    lastPos = endPos;
                                    endPos = midPos;
                                    diff = (endPos - startPos) / DataBlockLength;
                                    midPos = startPos + ((diff / 2) * DataBlockLength);

                                }
                            }
                        }
                        else if (dtSelectedDay > dtTimeStamp)
                        {
                            // The target is later than this block, so the search looks right
                            // unless this block is already the last one in the file.
                            nextBlockPos = midPos + DataBlockLength;
                            if ((midPos == EndBlockPos))
                            {
                                stopWatch.Stop();

                                break;
                            }
                            else
                            {
                                DateTime dtNextBlockTimeStamp;
                                DecodeData.DecodeTimeStamp(br, nextBlockPos, out dtNextBlockTimeStamp, "Could not read data block timestamp");

                                // Stops at the last block of the target's day: same date here, a
                                // different date in the next block.
                                if ((dtSelectedDay.Date == dtTimeStamp.Date) && (dtSelectedDay.Date != dtNextBlockTimeStamp.Date))
                                {
                                    stopWatch.Stop();

                                    break;
                                }
                                else
                                {
                                    startPos = midPos;
                                    endPos = lastPos;
                                    diff = (endPos - startPos) / DataBlockLength;
                                    midPos = (startPos + ((diff / 2) * DataBlockLength));
                                    // With only one block left between the bounds, the halved step
                                    // would be zero, so the probe jumps to the upper bound to keep
                                    // moving.
                                    if (diff == 1)
                                        midPos = endPos;
                                }
                            }
                        }
                        else
                        {
                            // An exact timestamp match ends the search at that block.
                            break;
                        }
                    } while (true);
                    stopWatch.Stop();
                    TimeSpan tsx = stopWatch.Elapsed;
                    string elapsedTimex = String.Format("{0:00}:{1:00}:{2:00}.{3:00}",
                        tsx.Hours, tsx.Minutes, tsx.Seconds, tsx.Milliseconds / 10);

                    blockPos = midPos;
                }
            }
            catch (Exception) {}
            return blockPos;
        }

        /// <summary>
        /// Looks a day up in DailyBlockPositionCollection and returns null for an unknown key. The
        /// key must be formatted the way CreateDATFileDaysCollection formats it, and that method
        /// must run first.
        /// </summary>
        public DecodeBlockPos GetDailyBlockPosition(string dateKey)
        {
            DecodeBlockPos dailyDataBlock = null;
            try
            {
                if (this.DailyBlockPositionCollection.ContainsKey(dateKey))
                {
                    dailyDataBlock = this.DailyBlockPositionCollection[dateKey];
                }
            }
            catch (Exception) { }

            return dailyDataBlock;
        }

    }
}
