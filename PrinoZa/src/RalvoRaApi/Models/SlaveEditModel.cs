/*
 * Internal edit form for a slave, filled from a Slave's identity, tank geometry, level thresholds
 * and pump settings; unlike SlaveModel, it holds PumpRateSwitch as a plain int.
 */
using PrinoZa.RalvoRaApi.DataContract;

namespace PrinoZa.RalvoRaApi.Models
{
    internal class SlaveEditModel
    {
        public int DeviceID { get; set; }
        public string IMEI { get; set; }
        public string SlaveID { get; set; }
        public string Name { get; set; }
        public string WellShape { get; set; }
        public double? BoxTankHeight { get; set; }
        public double? BoxTankWidth { get; set; }
        public double? BoxTankLength { get; set; }
        public double? CylinderDiameter { get; set; }
        public double? CylinderHeight { get; set; }
        public int? PumpStopLevel { get; set; }
        public int? PumpStartDutyLevel { get; set; }
        public int? PumpStartAssistLevel { get; set; }
        public int? OverflowLevel { get; set; }
        public int? LevelMin { get; set; }
        public int? LevelMax { get; set; }
        public double? TargetFlowRate { get; set; }
        /// <summary>
        /// Non-nullable here, so an absent value is represented as 0.
        /// </summary>
        public int PumpRateSwitch { get; set; }
        public double? KWhScalingFactor { get; set; }

        public SlaveEditModel()
        {
        }

        /// <summary>
        /// Predicted failure dates, averaging windows and Last* timestamps are not copied.
        /// </summary>
        public SlaveEditModel(Slave slave)
        {
            DeviceID = slave.DeviceID;
            IMEI = slave.IMEI;
            SlaveID = slave.SlaveID;
            Name = slave.Name;
            WellShape = slave.WellShape;
            BoxTankWidth = slave.BoxTankWidth;
            BoxTankLength = slave.BoxTankLength;
            BoxTankHeight = slave.BoxTankHeight;
            CylinderDiameter = slave.CylinderDiameter;
            CylinderHeight = slave.CylinderHeight;
            LevelMin = slave.LevelMin;
            LevelMax = slave.LevelMax;
            OverflowLevel = slave.OverflowLevel;
            PumpStopLevel = slave.PumpStopLevel;
            PumpStartDutyLevel = slave.PumpStartDutyLevel;
            PumpStartAssistLevel = slave.PumpStartAssistLevel;
            TargetFlowRate = slave.TargetFlowRate;
            // A null PumpRateSwitch becomes 0, so this field always holds a number: null in gives
            // 0 out, while 3 stays 3.
            PumpRateSwitch = slave.PumpRateSwitch ?? 0;
            // Maps the Slave's lower-case kWhScalingFactor onto KWhScalingFactor.
            KWhScalingFactor = slave.kWhScalingFactor;
        }
    }
}
