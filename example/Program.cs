/*
 * Builds a table that maps each command name to a usage line and a handler, then runs the handler
 * named by the first argument on the remaining arguments and returns its result as the process
 * exit code. The partial class in Web.cs adds more entries through AddWebCommands, called before
 * dispatch. A missing or unknown command prints every usage line. Any exception a handler throws
 * is reported as "Failed:" with exit code 1. This includes a missing operand, which surfaces as an
 * index error.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PrinoZa.KeyPadAndLogger;

namespace PrinoZa.Example
{
    /// <summary>
    /// Runs the PrinoZa library's jobs from the command line, on files or stand-ins named in the
    /// arguments. "Example help" lists the commands.
    /// </summary>
    public static partial class Program
    {
        /// <summary>
        /// Each value pairs the usage text shown in the command list with a handler that gets the
        /// operands after the command name and returns the exit code.
        /// </summary>
        private static readonly Dictionary<string, Tuple<string, Func<string[], int>>> Commands = new Dictionary<string, Tuple<string, Func<string[], int>>>();

        private static void Add(string name, string usage, Func<string[], int> run)
        {
            // The indexer is used instead of Dictionary.Add, so registering a name again replaces
            // the earlier entry instead of throwing; this matters because Main registers
            // everything on each call into a static table.
            Commands[name] = Tuple.Create(usage, run);
        }

        public static int Main(string[] args)
        {
            Add("dat", "dat FILE.DAT [OUT.csv]   decode a logger file (XML beside it) to CSV, print the summary", Dat);
            Add("checks", "checks READINGS.csv   run the data checks on readings: time,V1,V2,V3,I1,I2,I3,Iavg,P1,P2,P3", Checks);
            Add("registers", "registers PORT START [V1,V2,...]   IXLANEX console: write the registers if given, then read them", Registers);
            Add("config", "config PORT KEY [VALUE]   IXLANEX console: read or write a configuration value", Config);
            Add("certificate", "certificate PORT KEY FILE   IXLANEX console: write a certificate or key and check it", Certificate);
            Add("cellular", "cellular PORT   IXLANEX console: cellular information", Cellular);
            Add("ip", "ip PORT   IXLANEX console: IP information of both links", Ip);
            Add("setting", "setting PORT NAME [VALUE] [PROFILE]   IXLANEX setting: apn, mqtt, broker, broker-port, azure, azure-mode, sparkplug, lora, lora-period, telemetry, telemetry-period", Setting);
            Add("ble", "ble HOST:PORT START V1,V2,... [COMMAND]   IXLANEX over Bluetooth LE (stand-in address): write and read registers, send a configuration command", Ble);
            Add("ipv4", "ipv4 TEXT   is the text an IPv4 address", text => Print(InternetUtils.InternetUtils.ValidateIPv4(text[0])));
            Add("internet", "internet   is there an internet connection", text => Print(InternetUtils.InternetUtils.IsConnectedToInternet()));
            AddWebCommands();
            // "help" is not itself a registered name, so it lands here too: no arguments or "help"
            // exit with 0 after the list, while an unknown word exits with 2.
            if (args.Length == 0 || !Commands.ContainsKey(args[0]))
            {
                Console.WriteLine("Commands:");
                foreach (var command in Commands.Values)
                {
                    Console.WriteLine("  " + command.Item1);
                }
                return args.Length == 0 || args[0] == "help" ? 0 : 2;
            }
            try
            {
                // Skip(1) drops the command name, so inside every handler args[0] is the first
                // operand; e.g. "dat a.DAT out.csv" passes { "a.DAT", "out.csv" }.
                return Commands[args[0]].Item2(args.Skip(1).ToArray());
            }
            catch (Exception ex)
            {
                Console.WriteLine("Failed: " + ex.Message);
                return 1;
            }
        }

        /// <summary>
        /// Turns a yes/no answer into an exit code, so true prints True and exits 0, and false
        /// exits 1.
        /// </summary>
        private static int Print(bool result)
        {
            Console.WriteLine(result);
            return result ? 0 : 1;
        }

        private static int Dat(string[] args)
        {
            LogFileInformation info = new LogFileInformation(Path.GetFullPath(args[0]));
            info.ExtractFileInformation();
            // The fields printed below are read only after ExtractFileInformation has run and only
            // when IsValid is set; otherwise the error message is shown and the command exits 1.
            if (!info.IsValid)
            {
                Console.WriteLine("Invalid file: " + info.ErrorMessage);
                return 1;
            }
            Console.WriteLine("File:        " + info.FileName);
            Console.WriteLine("Version:     " + info.HeaderVersion + (info.IsSTATSFile ? " (STATS)" : string.Empty));
            Console.WriteLine("Serial:      " + info.SerialNumber);
            Console.WriteLine("Blocks:      " + info.NumberOfBlocks);
            Console.WriteLine("From:        " + info.StartTime.ToString("yyyy-MM-dd HH:mm:ss"));
            Console.WriteLine("To:          " + info.LastTime.ToString("yyyy-MM-dd HH:mm:ss"));
            Console.WriteLine("Decoding:    " + (info.DecodeDataXMLFileName.Length > 0 ? info.DecodeDataXMLFileName : "none (raw values)"));
            List<string> lines = new List<string>();
            if (info.IsSTATSFile)
            {
                // For STATS files, the header row written here matches the twelve fields joined
                // per record below, in the same order.
                lines.Add("Timestamp,Current,Energy,RunTime,Starts,DrawDownTime,LoSPCleans,HiSPCleans,OnStartCleans,TimedCleans,AvDerivedFlow,AvMeasuredFlow");
                lines.AddRange(info.DecodeStatsFileRaw().Select(r => string.Join(",", r.Timestamp.ToString("yyyy-MM-dd HH:mm:ss"), r.Current, r.Energy, r.RunTime,
                    r.Starts, r.DrawDownTime, r.LoSPCleans, r.HiSPCleans, r.OnStartCleans, r.TimedCleans, r.AvDerivedFlow, r.AvMeasuredFlow)));
            }
            else
            {
                Console.WriteLine("Points:      " + string.Join(" ", info.RegistersCollection.Keys));
                // This must run before DailyBlockPositionCollection is read on the next line,
                // which it is expected to fill.
                info.CreateDATFileDaysCollection();
                List<DecodeBlockPos> days = info.DailyBlockPositionCollection.Values.ToList();
                // The decode range runs from the smallest day start to the largest start or end
                // seen. With no days, Min and Max throw InvalidOperationException, which Main
                // reports as "Failed:".
                long last = days.Max(d => Math.Max(d.Start, d.End));
                DecodedDatFileData data;
                info.DecodeDataBlocks(days.Min(d => d.Start), last, out data, LogFileInformation.X_AXIS_TYPE.DateTime, new DatFileFilter(DATFileFilterType.ShowAll));
                lines.AddRange(data.DecodedCSVDataCollection);
                // One line of the decoded output is not counted as a block. For example, 100
                // blocks and 96 lines give 100 - 95 = 5 reported as left out, and nothing is
                // printed when the result is zero or below.
                int bad = info.NumberOfBlocks - (lines.Count - 1);
                if (bad > 0)
                {
                    Console.WriteLine("Bad CRC:     " + bad + " block(s) left out");
                }
            }
            // The optional second operand sends the lines to a file; without it they go to the
            // console.
            if (args.Length > 1)
            {
                File.WriteAllLines(args[1], lines);
                Console.WriteLine("CSV written: " + args[1]);
            }
            else
            {
                lines.ForEach(Console.WriteLine);
            }
            return 0;
        }

        private static int Checks(string[] args)
        {
            DataSenseChecker checker = new DataSenseChecker();
            DateTime last = DateTime.MinValue;
            int lineNumber = 0;
            // Blank lines are skipped, so lineNumber counts only non-blank lines, not physical
            // lines of the file.
            foreach (string line in File.ReadAllLines(args[0]).Where(l => l.Trim().Length > 0))
            {
                lineNumber++;
                string[] f = line.Split(',');
                DateTime time = DateTime.Parse(f[0]);
                // After the time column, v holds the ten values by position: 0–2 voltages, 3–5
                // line currents, 6 the average current, 7–9 powers. A row with fewer columns
                // throws, and so does text that decimal.Parse rejects under the current culture.
                decimal[] v = f.Skip(1).Select(decimal.Parse).ToArray();
                // DateTime.MinValue marks "no previous row", so the gap check starts at the second
                // row and always compares a row with the one before it.
                if (last != DateTime.MinValue)
                {
                    checker.DataGaps.CheckGaps(time, last, 3600, 600, args[0], lineNumber);
                }
                last = time;
                checker.VoltageCheck.AddScaledLineVoltages(v[0], v[1], v[2]);
                checker.CurrentCheck.AddLineCurrents(v[3], v[4], v[5], v[6]);
                checker.PowerCheck.AddScaledLinePowers(v[7], v[8], v[9]);
            }
            // The voltage check is given lineNumber + 1, while the current and power checks get
            // lineNumber itself.
            checker.VoltageCheck.CheckLineVoltages(args[0], lineNumber + 1);
            checker.CurrentCheck.CheckLineCurrents(args[0], lineNumber, 10.0);
            checker.PowerCheck.CheckScaledActivePowers(args[0], lineNumber);
            // WriteFile writes to the static FileName, so that path is pointed at a fresh
            // temporary file first; the report is then echoed to the console and the file deleted.
            DataSenseChecker.FileName = Path.GetTempFileName();
            checker.WriteFile();
            Console.Write(File.ReadAllText(DataSenseChecker.FileName));
            File.Delete(DataSenseChecker.FileName);
            return 0;
        }
    }
}
