/*
 * Records gaps between consecutive timestamps as red or amber warnings in ReportText, using
 * thresholds in seconds supplied by the caller.
 */
using System;
using System.Collections.Generic;

namespace PrinoZa.KeyPadAndLogger
{
    public class GapsInDataCheck
    {
        public GapsInDataCheck()
        {
            ReportText = new List<string>();
        }
        public List<string> ReportText { get; set; }

        public void CheckGaps(DateTime dtCurrent, DateTime dtLast, int redThreshold, int amberThreshold, string currentCSVFile, int currentCSVLineNumber)
        {
            TimeSpan span = dtCurrent - dtLast;

            // Red is tested first, so a gap above both thresholds gives only the red entry. Both
            // comparisons are strict, and a negative span, where dtCurrent is before dtLast,
            // reports nothing when the thresholds are non-negative.
            if (span.TotalSeconds > redThreshold)
            {
                // Hours fold into the minute field while whole days stay separate, so 1 day, 2 h,
                // 5 min and 7 s reads "01 Days,125 Mins,07 Secs".
                string gap = string.Format("{0:00} Days,{1:00} Mins,{2:00} Secs", span.Days, span.Hours * 60 + span.Minutes, span.Seconds);
                ReportText.Add("---------------------------------------------------------------------");
                ReportText.Add("Red Warning !  Gap in data of " + gap);
                ReportText.Add(currentCSVFile + " Line " + currentCSVLineNumber.ToString());
                ReportText.Add("----------------------------------------------------------------------");
            }
            else if (span.TotalSeconds > amberThreshold)
            {
                string gap = string.Format("{0:00} Days,{1:00} Mins,{2:00} Secs", span.Days, span.Hours * 60 + span.Minutes, span.Seconds);
                ReportText.Add("---------------------------------------------------------------------");
                ReportText.Add("Amber Warning !  Gap in data of " + gap);
                ReportText.Add(currentCSVFile + " Line " + currentCSVLineNumber.ToString());
                ReportText.Add("----------------------------------------------------------------------");

            }
        }

    }
}
