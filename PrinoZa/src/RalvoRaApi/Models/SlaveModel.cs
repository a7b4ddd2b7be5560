/*
 * Public slave view model used as the element type of DeviceModel.Slaves; it copies the same Slave
 * fields as SlaveEditModel but keeps PumpRateSwitch nullable.
 */
using PrinoZa.RalvoRaApi.DataContract;

namespace PrinoZa.RalvoRaApi.Models
{
    public class SlaveModel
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
        /// Stays null when the source has no value, unlike SlaveEditModel, which turns null into 0.
        /// </summary>
        public int? PumpRateSwitch { get; set; }
        public double? KWhScalingFactor { get; set; }
       

        /// <summary>
        /// The parameterless constructor leaves every field at its default: nulls, with DeviceID at
        /// 0.
        /// </summary>
        public SlaveModel()
        {
        }

        /// <summary>
        /// Copies identity, geometry, thresholds and pump settings, and drops the predicted failure
        /// dates, the DaysToAverage fields and the Last* timestamps. The slave argument must be
        /// non-null, because its members are read directly.
        /// </summary>
        public SlaveModel(Slave slave)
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
            PumpStartAssistLevel = slave.PumpStartAssistLevel;
            PumpStartDutyLevel = slave.PumpStartDutyLevel;
            TargetFlowRate = slave.TargetFlowRate;
            PumpRateSwitch = slave.PumpRateSwitch;
            // Renames kWhScalingFactor to KWhScalingFactor; the value itself passes through
            // unchanged.
            KWhScalingFactor = slave.kWhScalingFactor;
        }
    }
}
