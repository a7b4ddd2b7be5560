/*
 * Watches three-phase line currents for imbalance against the run-average current, using
 * hysteresis so each imbalance epoch yields one start entry and one end entry. Callers append one
 * sample per line plus the run average through AddLineCurrents, call CheckLineCurrents on the
 * batch, and empty the lists with ClearLineCurrents. The check trims and averages the buffered
 * samples and computes each line's percentage difference. AreAllCurrentsBalanced flips only when
 * the differences cross the thresholds, and text is appended to ReportText at those transitions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PrinoZa.KeyPadAndLogger
{
    public class CurrentImbalanceCheck
    {
        public CurrentImbalanceCheck()
        {
            ReportText = new List<string>();
            AreAllCurrentsBalanced = true;
            Line1Currents = new List<decimal>();
            Line2Currents = new List<decimal>();
            Line3Currents = new List<decimal>();
            AverageCurrents = new List<decimal>();
        }
        public List<decimal> Line1Currents { get; set; }
        public List<decimal> Line2Currents { get; set; }
        public List<decimal> Line3Currents { get; set; }
        public List<decimal> AverageCurrents { get; set; }
        /// <summary>
        /// Carried between checks and true at construction. It becomes false once any line passes
        /// the threshold and becomes true again only when all three lines are under half of it.
        /// </summary>
        public bool AreAllCurrentsBalanced { get; set; }
        public List<string> ReportText { get; set; }
        
        public void ClearLineCurrents()
        {
            Line1Currents.Clear();
            Line2Currents.Clear();
            Line3Currents.Clear();
            AverageCurrents.Clear();
        }

        public void AddLineCurrents(decimal l1, decimal l2, decimal l3, decimal avCurrent)
        {
            Line1Currents.Add(l1);
            Line2Currents.Add(l2);
            Line3Currents.Add(l3);
            AverageCurrents.Add(avCurrent);
        }

        /// <summary>
        /// percent is the imbalance threshold in percent, for example 10.0 for 10%. Any exception
        /// inside is swallowed; every throwing step comes before the flag is set, so a failed check
        /// adds no text and leaves the flag unchanged.
        /// </summary>
        public void CheckLineCurrents(string currentCSVFile, int currentCSVLineNumber, double percent)
        {
            try
            {
                // If any line holds fewer than three samples, the check is skipped and the lists
                // stay untouched.
                if (Line1Currents.Count > 2 && Line2Currents.Count > 2 && Line3Currents.Count > 2)
                {                    
                    // The first and last sample of each list are dropped before averaging, so five
                    // samples average the middle three. This edits the caller's lists in place, so
                    // a second check on the same lists trims them again.
                    Line1Currents.RemoveAt(Line1Currents.Count - 1);
                    Line1Currents.RemoveAt(0);
                    Line2Currents.RemoveAt(Line2Currents.Count - 1);
                    Line2Currents.RemoveAt(0);
                    Line3Currents.RemoveAt(Line3Currents.Count - 1);
                    Line3Currents.RemoveAt(0);
                    AverageCurrents.RemoveAt(AverageCurrents.Count - 1);
                    AverageCurrents.RemoveAt(0);

                    decimal averageL1 = Line1Currents.Average();
                    decimal averageL2 = Line2Currents.Average();
                    decimal averageL3 = Line3Currents.Average();
                    decimal averageCurrent = AverageCurrents.Average();
                    // The difference is relative to the line's own average, not the run current.
                    // For example, L1 at 11 A with a run average of 10 A gives (11 - 10) / 11 *
                    // 100, about 9.1%. A line averaging zero, such as a lost phase, is taken
                    // relative to the run current instead: -100%.
                    decimal percdiffL1 = ((averageL1 - averageCurrent) / (averageL1 != 0 ? averageL1 : averageCurrent)) * 100M;
                    // If a line and the run current both average zero, the decimal division throws
                    // DivideByZeroException, and the catch absorbs it.
                    decimal percdiffL2 = ((averageL2 - averageCurrent) / (averageL2 != 0 ? averageL2 : averageCurrent)) * 100M;
                    decimal percdiffL3 = ((averageL3 - averageCurrent) / (averageL3 != 0 ? averageL3 : averageCurrent)) * 100M;

                    // One line beyond the threshold is enough to count as imbalance. A line below
                    // the run current gives a negative difference, and Math.Abs makes the test
                    // apply on either side.
                    if (Math.Abs(percdiffL1) > Convert.ToDecimal(percent) || Math.Abs(percdiffL2) > Convert.ToDecimal(percent) ||
                        Math.Abs(percdiffL3) > Convert.ToDecimal(percent))
                    {
                        // Only the first imbalanced batch of an epoch writes the report; later
                        // batches in the same epoch just keep the flag false.
                        if (AreAllCurrentsBalanced) // display message only at start of imbalanece epoch
                        {
                            ReportText.Add("----------------------------------------------------------------------");
                            ReportText.Add("Potential current imbalance detected");
                            ReportText.Add(currentCSVFile + " Line " + currentCSVLineNumber.ToString());
                            string message = "Average run current = " + string.Format("{0:0.00}", averageCurrent) + " Amps";
                            message += ", Average L1 current = " + string.Format("{0:0.00}", averageL1) + " Amps";
                            message += ", Average L2 current = " + string.Format("{0:0.00}", averageL2) + " Amps";
                            message += ", Average L3 current = " + string.Format("{0:0.00}", averageL3) + " Amps";
                            ReportText.Add(message);
                            message = "Threshold " + string.Format("{0:0.0}%", percent) + " ,L1 " + string.Format("{0:0.0}%", percdiffL1)
                                + " ,L2 " + string.Format("{0:0.0}%", percdiffL2) + " ,L3 " + string.Format("{0:0.0}%", percdiffL3);
                            ReportText.Add(message);
                            ReportText.Add("----------------------------------------------------------------------");
                        }
                        AreAllCurrentsBalanced = false; 
                    }
                    else
                    {
                        // all currents balanced. If we were in imbalance mode before this, display message saying all currents are now balanced.
                        if (Math.Abs(percdiffL1) < Convert.ToDecimal(percent / 2.0) && Math.Abs(percdiffL2) < Convert.ToDecimal(percent / 2.0) &&
                            Math.Abs(percdiffL3) < Convert.ToDecimal(percent / 2.0))
                        {
                            // Reaching here needs all three lines under half the threshold. With
                            // percent 10, a line at 7% neither triggers imbalance nor restores
                            // balance, and the flag keeps its last value until every line is under
                            // 5%.
                            if (!AreAllCurrentsBalanced) // display message only at 'end' of imbalance epoch
                            {
                                ReportText.Add("----------------------------------------------------------------------");
                                ReportText.Add("Current balance restored");
                                ReportText.Add(currentCSVFile + " Line " + currentCSVLineNumber.ToString());
                                string message = "Average run current = " + string.Format("{0:0.00}", averageCurrent) + " Amps";
                                message += ", Average L1 current = " + string.Format("{0:0.00}", averageL1) + " Amps";
                                message += ", Average L2 current = " + string.Format("{0:0.00}", averageL2) + " Amps";
                                message += ", Average L3 current = " + string.Format("{0:0.00}", averageL3) + " Amps";
                                ReportText.Add(message);
                                message = "Threshold " + string.Format("{0:0.0}%", percent) + " ,L1 " + string.Format("{0:0.0}%", percdiffL1)
                                    + " ,L2 " + string.Format("{0:0.0}%", percdiffL2) + " ,L3 " + string.Format("{0:0.0}%", percdiffL3);
                                ReportText.Add(message);
                                ReportText.Add("----------------------------------------------------------------------");
                            }
                            AreAllCurrentsBalanced = true;
                        }
                    }
                }

            }
            catch (Exception)
            { }
        }

    }
}
