/*
 * Scans buffered voltages from three lines for any sample above 500 and reports the first such
 * sample with an estimated CSV line number. Callers add one sample per line with
 * AddScaledLineVoltages, call CheckLineVoltages, and empty the lists with ClearLineVoltages.
 */
using System.Collections.Generic;
using System.Linq;

namespace PrinoZa.KeyPadAndLogger
{
    public class LineVoltageCheck
    {
        public LineVoltageCheck()
        {
            ReportText = new List<string>();
            AreAllLinesOK = true;
            Line1Voltages = new List<decimal>();
            Line2Voltages = new List<decimal>();
            Line3Voltages = new List<decimal>();
        }
        public List<decimal> Line1Voltages { get; set; }
        public List<decimal> Line2Voltages { get; set; }
        public List<decimal> Line3Voltages { get; set; }
        public bool AreAllLinesOK { get; set; }
        public List<string> ReportText { get; set; }
       
        public void ClearLineVoltages()
        {
            Line1Voltages.Clear();
            Line2Voltages.Clear();
            Line3Voltages.Clear();
        }

        public void AddScaledLineVoltages(decimal l1, decimal l2, decimal l3)
        {
            Line1Voltages.Add(l1);
            Line2Voltages.Add(l2);
            Line3Voltages.Add(l3);
        }

        /// <summary>
        /// Each call adds at most one report block. L1 is scanned first, L2 only if L1 is clean,
        /// and L3 only if both are clean, and each scan stops at its first abnormal sample. The
        /// lists are only read here.
        /// </summary>
        public void CheckLineVoltages(string currentCSVFile, int currentCSVLineNumber)
        {
            bool errors = false;

            int count = Line1Voltages.Count();
            int csvLine = currentCSVLineNumber - count;

            foreach (decimal voltage in Line1Voltages)
            {
                // The limit is strict: a sample of exactly 500 passes.
                if (voltage > 500)
                {
                    ReportText.Add("----------------------------------------------------------------------");
                    ReportText.Add("Abnormal line voltage detected.");
                    ReportText.Add(currentCSVFile + " Line " + csvLine.ToString());
                    ReportText.Add("Voltage = " + string.Format("{0:0.0}", voltage) + " Volts");
                    ReportText.Add("----------------------------------------------------------------------");
                    errors = true;
                    break;
                }
                csvLine++;
            }

            if (!errors)
            {
                count = Line2Voltages.Count();
                // Each line computes its start from its own count, so lists of different lengths
                // still end on the line before currentCSVLineNumber.
                csvLine = currentCSVLineNumber - count;

                foreach (decimal voltage in Line2Voltages)
                {
                    if (voltage > 500)
                    {
                        ReportText.Add("----------------------------------------------------------------------");
                        ReportText.Add("Abnormal line voltage detected");
                        ReportText.Add(currentCSVFile + " Line " + csvLine.ToString());
                        ReportText.Add("Voltage = " + string.Format("{0:0.0}", voltage) + " Volts");
                        ReportText.Add("----------------------------------------------------------------------");
                        errors = true;
                        break;
                    }
                    csvLine++;
                }
            }

            if(!errors)
            {
                count = Line3Voltages.Count();
                csvLine = currentCSVLineNumber - count;

                foreach (decimal voltage in Line3Voltages)
                {
                    if (voltage > 500)
                    {
                        ReportText.Add("----------------------------------------------------------------------");
                        ReportText.Add("Abnormal line voltage detected");
                        ReportText.Add(currentCSVFile + " Line " + csvLine.ToString());
                        ReportText.Add("Voltage = " + string.Format("{0:0.0}", voltage) + " Volts");
                        ReportText.Add("----------------------------------------------------------------------");
                        errors = true;
                        break;
                    }
                    csvLine++;
                }
            }
        }


    }
}
