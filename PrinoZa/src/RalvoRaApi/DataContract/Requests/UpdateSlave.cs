/*
 * Plain data object for updating a slave record; its nullable numbers can be left null, unlike
 * DeviceID, which defaults to 0.
 */
namespace PrinoZa.RalvoRaApi.DataContract.Requests
{
    public class UpdateSlave
    {
        public int DeviceID { get; set; }
        public string SlaveID { get; set; }
        public string IMEI { get; set; }
        public string Name { get; set; }
        public string WellShape { get; set; }
        /// <summary>
        /// Box and cylinder dimension sets are both present; the class does not enforce which one
        /// goes with WellShape.
        /// </summary>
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
        public int? PumpRateSwitch { get; set; }
        public double? TargetFlowRate { get; set; }
        public double? KWhScalingFactor { get; set; }
    }
}
