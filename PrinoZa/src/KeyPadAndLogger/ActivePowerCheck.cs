/*
 * Tracks whether the averaged scaled active power on three lines has gone negative, and logs a
 * report block only when that state changes. A caller fills the three lists with
 * AddScaledLinePowers, calls CheckScaledActivePowers to average them and compare each average with
 * zero, and can empty them with ClearScaledLinePowers before the next batch. AreAllLinesPositive
 * carries the state between calls, so a negative epoch spanning many checks yields one start entry
 * and one recovery entry.
 */
using System.Collections.Generic;
using System.Linq;

namespace PrinoZa.KeyPadAndLogger
{
    public class ActivePowerCheck
    {
        public ActivePowerCheck()
        {
            ReportText = new List<string>();
            AreAllLinesPositive = true;
            Line1ActivePowers = new List<decimal>();
            Line2ActivePowers = new List<decimal>();
            Line3ActivePowers = new List<decimal>();
        }
        public List<decimal> Line1ActivePowers { get; set; }
        public List<decimal> Line2ActivePowers { get; set; }
        public List<decimal> Line3ActivePowers { get; set; }
        /// <summary>
        /// True at construction, so the very first negative batch is reported; within this class
        /// only CheckScaledActivePowers changes it.
        /// </summary>
        public bool AreAllLinesPositive { get; set; }
        public List<string> ReportText { get; set; }

        public void ClearScaledLinePowers()
        {
            Line1ActivePowers.Clear();
            Line2ActivePowers.Clear();
            Line3ActivePowers.Clear();
        }

        public void AddScaledLinePowers(decimal l1, decimal l2, decimal l3)
        {
            Line1ActivePowers.Add(l1);
            Line2ActivePowers.Add(l2);
            Line3ActivePowers.Add(l3);
        }

        /// <summary>
        /// Each list must hold at least one value, since Enumerable.Average throws on an empty
        /// sequence. The averages decide the state, not single samples: L1 samples of -1 and 3
        /// average 1, so nothing is reported.
        /// </summary>
        public void CheckScaledActivePowers(string currentCSVFile, int currentCSVLineNumber)
        {

            decimal averageL1 = Line1ActivePowers.Average();
            decimal averageL2 = Line2ActivePowers.Average();
            decimal averageL3 = Line3ActivePowers.Average();

            // negative active powers detected. Display error message. Happens only on a transition from all postive.
            if (averageL1 < 0m || averageL2 < 0m || averageL3 < 0m)
            {
                if (AreAllLinesPositive) // display message only at start of negative powers
                {
                    ReportText.Add("----------------------------------------------------------------------");
                    ReportText.Add("Negative active power detected. Check CT orientation !!");
                    ReportText.Add(currentCSVFile + " Line " + currentCSVLineNumber.ToString());
                    string message = "L1 Scaled active power = " + string.Format("{0:0.00}", averageL1) + "kW";
                    message += ", L2 Scaled active power = " + string.Format("{0:0.00}", averageL2) + "kW";
                    message += ", L3 Scaled active power = " + string.Format("{0:0.00}", averageL3) + "kW";
                    ReportText.Add(message);
                    ReportText.Add("----------------------------------------------------------------------");
                }
                AreAllLinesPositive = false;                
            }
            else
            {
                // all readings positive. Only display message if we are transitioning from 'negative' to 'all positive' and if we have non-zero readings
                if(averageL1 != 0m && averageL2 != 0m && averageL3 != 0m)
                {
                    // Reached only when no average is negative and none is zero. A batch with any
                    // zero average, for example all three at 0 while nothing draws power, leaves
                    // the flag as it was, so an idle batch neither ends a negative epoch nor
                    // reports a recovery.
                    if (!AreAllLinesPositive) // display message only at 'end' of negative power epoch
                    {
                        ReportText.Add("----------------------------------------------------------------------");
                        ReportText.Add("All active power readings are now positive.");
                        ReportText.Add(currentCSVFile + " Line " + currentCSVLineNumber.ToString());
                        string message = "L1 Scaled active power = " + string.Format("{0:0.00}", averageL1) + "kW";
                        message += ", L2 Scaled active power = " + string.Format("{0:0.00}", averageL2) + "kW";
                        message += ", L3 Scaled active power = " + string.Format("{0:0.00}", averageL3) + "kW";
                        ReportText.Add(message);
                        ReportText.Add("----------------------------------------------------------------------");
                    }
                    AreAllLinesPositive = true;
                }
                
            }

        }
    }
}
