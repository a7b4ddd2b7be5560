/*
 * One row of statistics: a timestamp plus eleven 16-bit fields, such as current, energy, run time,
 * starts, clean counts and average flows. Each field can hold only 0 to 65535.
 */
using System;

namespace PrinoZa.KeyPadAndLogger
{
    public class StatsDataRow
    {
        public DateTime Timestamp { get; set; }
        public ushort Current { get; set; }
        public ushort Energy { get; set; }
        public ushort RunTime { get; set; }
        public ushort Starts { get; set; }
        public ushort DrawDownTime { get; set; }
        public ushort LoSPCleans { get; set; }
        public ushort HiSPCleans { get; set; }
        public ushort OnStartCleans { get; set; }
        public ushort TimedCleans { get; set; }
        public ushort AvDerivedFlow { get; set; }
        public ushort AvMeasuredFlow { get; set; }
    }
}
