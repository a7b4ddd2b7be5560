/*
 * Tests DataSenseChecker's four sub-checks by adding readings straight into each one and then
 * calling its Check method with a file name and line number. The tests assert on each check's
 * ReportText and then on the combined file that WriteFile produces. One test drives every warning;
 * the other uses values just inside the limits, which must produce only the all-clear lines.
 */
using System;
using System.IO;
using System.Linq;
using PrinoZa.KeyPadAndLogger;
using Xunit;

namespace PrinoZa.Tests
{
    /// <summary>
    /// L2: the data checks and the combined report.
    /// </summary>
    public class LoggerCheckTests
    {
        /// <summary>
        /// Fixed reference time; each gap below is an offset from it, so the expected gap text is
        /// exact.
        /// </summary>
        private static readonly DateTime T0 = new DateTime(2024, 3, 15, 10, 0, 0);

        [Fact]
        public void ReportFindsGapsVoltageImbalanceAndNegativePower()
        {
            DataSenseChecker checker = new DataSenseChecker();

            // With 3600 and 120 passed, a 60 s gap adds no text. The later calls still measure
            // from T0, giving 1800 s (amber) and 86400 + 7500 + 7 = 93907 s (red), and the red
            // text keeps 125 minutes rather than splitting out hours.
            checker.DataGaps.CheckGaps(T0.AddSeconds(60), T0, 3600, 120, "a.csv", 5);
            Assert.Empty(checker.DataGaps.ReportText);
            checker.DataGaps.CheckGaps(T0.AddMinutes(30), T0, 3600, 120, "a.csv", 6);
            checker.DataGaps.CheckGaps(T0.AddDays(1).AddMinutes(125).AddSeconds(7), T0, 3600, 120, "a.csv", 7);
            Assert.Contains("Amber Warning !  Gap in data of 00 Days,30 Mins,00 Secs", checker.DataGaps.ReportText);
            Assert.Contains("Red Warning !  Gap in data of 01 Days,125 Mins,07 Secs", checker.DataGaps.ReportText);

            checker.VoltageCheck.AddScaledLineVoltages(415, 415, 415);
            checker.VoltageCheck.AddScaledLineVoltages(415, 520.5m, 415);
            checker.VoltageCheck.CheckLineVoltages("a.csv", 102);
            Assert.Equal(new[] { "a.csv Line 101", "Voltage = 520.5 Volts" }, checker.VoltageCheck.ReportText.Skip(2).Take(2).ToArray());

            foreach (decimal l1 in new[] { 10m, 12m, 12m, 10m })
            {
                // L1 runs 10, 12, 12, 10 against 10 on the others and is flagged at threshold
                // 10.0; the clean test's 10, 10.5, 10.5, 10 is not.
                checker.CurrentCheck.AddLineCurrents(l1, 10, 10, 10);
            }
            checker.CurrentCheck.CheckLineCurrents("a.csv", 9, 10.0);
            Assert.Contains("Potential current imbalance detected", checker.CurrentCheck.ReportText);
            // A lost phase, reading zero, is an imbalance too.
            CurrentImbalanceCheck lostPhase = new CurrentImbalanceCheck();
            foreach (int reading in Enumerable.Range(0, 4))
            {
                lostPhase.AddLineCurrents(12, 12, 0, 8);
            }
            lostPhase.CheckLineCurrents("a.csv", 20, 10.0);
            Assert.Contains("Potential current imbalance detected", lostPhase.ReportText);

            checker.PowerCheck.AddScaledLinePowers(5, -4, 5);
            checker.PowerCheck.CheckScaledActivePowers("a.csv", 10);
            // Count taken after the first negative report, so the repeat check can be shown to add
            // nothing.
            int reported = checker.PowerCheck.ReportText.Count;
            Assert.Contains("Negative active power detected. Check CT orientation !!", checker.PowerCheck.ReportText);
            // Still negative: reported only at the start of the period.
            checker.PowerCheck.CheckScaledActivePowers("a.csv", 11);
            Assert.Equal(reported, checker.PowerCheck.ReportText.Count);

            // FileName is static, so it is set before WriteFile; the temp file is deleted before
            // the asserts run.
            DataSenseChecker.FileName = Path.GetTempFileName();
            checker.WriteFile();
            string report = File.ReadAllText(DataSenseChecker.FileName);
            File.Delete(DataSenseChecker.FileName);
            Assert.Contains("Red Warning !", report);
            Assert.Contains("Abnormal line voltage detected", report);
            Assert.Contains("Potential current imbalance detected", report);
            Assert.Contains("Check CT orientation", report);
        }

        [Fact]
        public void CleanReadingsReportNothing()
        {
            DataSenseChecker checker = new DataSenseChecker();
            // A gap of exactly 120 s is expected to count as no significant gap.
            checker.DataGaps.CheckGaps(T0.AddSeconds(120), T0, 3600, 120, "b.csv", 2);
            // 500 V on one line passes, where 520.5 V was flagged above.
            checker.VoltageCheck.AddScaledLineVoltages(500, 415, 415);
            checker.VoltageCheck.CheckLineVoltages("b.csv", 3);
            foreach (decimal l1 in new[] { 10m, 10.5m, 10.5m, 10m })
            {
                checker.CurrentCheck.AddLineCurrents(l1, 10, 10, 10);
            }
            checker.CurrentCheck.CheckLineCurrents("b.csv", 4, 10.0);
            checker.PowerCheck.AddScaledLinePowers(5, 4, 5);
            checker.PowerCheck.CheckScaledActivePowers("b.csv", 5);

            DataSenseChecker.FileName = Path.GetTempFileName();
            checker.WriteFile();
            string report = File.ReadAllText(DataSenseChecker.FileName);
            File.Delete(DataSenseChecker.FileName);
            Assert.Contains("No significant data gaps.", report);
            Assert.Contains("Line Voltages OK.", report);
            Assert.Contains("No significant current imbalance detected", report);
            Assert.DoesNotContain("Warning", report);
            Assert.DoesNotContain("Check CT orientation", report);
        }
    }
}
