/*
 * Bundles one instance each of the power, gap, voltage and current checkers and writes their
 * collected report text to a single file. Callers feed the checkers while reading data, then call
 * WriteFile to append four headed sections in a fixed order. The pump-running flags and FileName
 * are static, so every instance shares them, and each new instance resets both pump flags to
 * false.
 */
using System;
using System.IO;

namespace PrinoZa.KeyPadAndLogger
{
    public class DataSenseChecker
    {
        public DataSenseChecker()
        {
            PowerCheck = new ActivePowerCheck();
            DataGaps = new GapsInDataCheck();
            VoltageCheck = new LineVoltageCheck();
            CurrentCheck = new CurrentImbalanceCheck();
            IsPumpRunning = false;
            WasPumpRunning = false;

        }
        /// <summary>
        /// FileName must be set before this call; the file is opened for appending and created if
        /// absent. Any exception, including an unset FileName or an I/O error, is swallowed and
        /// leaves the report unwritten or partly written. The checkers' ReportText lists are not
        /// cleared, so a second call appends the same text again.
        /// </summary>
        public void WriteFile()
        {
            try
            {
                using (StreamWriter w = new StreamWriter(FileName, true)) // append to existing file, if any.
                {
                    // CT Orientation
                    w.WriteLine("======================================================================");
                    w.WriteLine("Checking CT orientation");
                    w.WriteLine("======================================================================");

                    // Unlike the other three sections, an empty CT orientation list writes no
                    // placeholder line, leaving the section headed but blank.
                    foreach(string s in PowerCheck.ReportText)
                    {
                        w.WriteLine(s);
                    }


                    w.WriteLine("");
                    w.WriteLine("======================================================================");
                    w.WriteLine("Checking for gaps in Data");
                    w.WriteLine("======================================================================");
                    if (DataGaps.ReportText.Count > 0)
                    {
                        foreach (string s in DataGaps.ReportText)
                        {
                            w.WriteLine(s);
                        }
                    }
                    else
                    {
                        w.WriteLine("No significant data gaps.");
                    }

                    w.WriteLine("");
                    w.WriteLine("======================================================================");
                    w.WriteLine("Checking line voltages");
                    w.WriteLine("======================================================================");
                    if (VoltageCheck.ReportText.Count > 0)
                    {
                        foreach (string s in VoltageCheck.ReportText)
                        {
                            w.WriteLine(s);
                        }
                    }
                    else
                    {
                        w.WriteLine("Line Voltages OK.");
                    }

                    w.WriteLine("");
                    w.WriteLine("======================================================================");
                    w.WriteLine("Checking for current imbalance");
                    w.WriteLine("======================================================================");
                    if (CurrentCheck.ReportText.Count > 0)
                    {
                        foreach (string s in CurrentCheck.ReportText)
                        {
                            w.WriteLine(s);
                        }
                    }
                    else
                    {
                        w.WriteLine("No significant current imbalance detected");
                    }
                    // Leaving the using block disposes the writer, which also flushes and closes
                    // the file.
                    w.Flush();
                }
            }
            catch (Exception)
            { }
        }
        public ActivePowerCheck PowerCheck { get; set; }
        public GapsInDataCheck DataGaps { get; set; }
        public LineVoltageCheck VoltageCheck { get; set; }
        public CurrentImbalanceCheck CurrentCheck { get; set; }
        public static bool IsPumpRunning { get; set; }
        public static bool WasPumpRunning { get; set; }

        /// <summary>
        /// Static and shared, so one file name serves the WriteFile of every instance.
        /// </summary>
        public static string FileName { get; set; }
    }
}
