/*
 * Holds decoded results for charting: DataPoint lists for current and for the ActiveHiSP and
 * ActiveLoSP series, the decoded lines as CSV text, and Y-axis bounds. The bounds start at
 * opposite extremes of int, so YAxisMax stays below YAxisMin until values are folded in.
 */
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;

namespace PrinoZa.KeyPadAndLogger
{
    public class DecodedDatFileData
    {
        public DecodedDatFileData()
        {
            DecodedCurrentCollection = new List<DataPoint>();
            ActiveHiSPCollection = new List<DataPoint>();
            ActiveLoSPCollection = new List<DataPoint>();
            DecodedCSVDataCollection = new List<string>();
            YAxisMax = int.MinValue;
            YAxisMin = int.MaxValue;
        }

        public List<DataPoint> DecodedCurrentCollection { get; set; }
        public List<DataPoint> ActiveHiSPCollection { get; set; }
        public List<DataPoint> ActiveLoSPCollection { get; set; }
        public List<string> DecodedCSVDataCollection { get; set; }
        public int YAxisMax { get; set; }
        public int YAxisMin { get; set; }

    } 

}
