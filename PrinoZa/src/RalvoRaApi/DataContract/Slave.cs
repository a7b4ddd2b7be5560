/*
 * Slave record returned by the slaves endpoint and embedded in Device.Slaves; SlaveModel and
 * SlaveEditModel copy a subset of its fields.
 */
using System;

namespace PrinoZa.RalvoRaApi.DataContract
{
    public class Slave
    {
        /// <summary>
        /// DeviceID together with SlaveID addresses a slave: SlaveService builds
        /// slaves/{deviceId}/{slaveId} from them, and SlaveDeleteModel carries both.
        /// </summary>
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
        /// <summary>
        /// The predicted dates, the DaysToAverage fields and the Last* timestamps are not copied by
        /// SlaveModel or SlaveEditModel.
        /// </summary>
        public DateTime? PredictedImpellorFailureDate { get; set; }
        public DateTime? PredictedMotorFailureDate { get; set; }
        public DateTime? PredictedBearingFailureDate { get; set; }
        public DateTime? PredictedSealFailureDate { get; set; }
        public int? PumpStopLevel { get; set; }
        public int? PumpStartDutyLevel { get; set; }
        public int? PumpStartAssistLevel { get; set; }
        public int? OverflowLevel { get; set; }
        public int? LevelMin { get; set; }
        public int? LevelMax { get; set; }
        public int? PumpRateSwitch { get; set; }
        public int? DaysToAverage { get; set; }
        public int? DaysToAverageEnergy { get; set; }
        public int? DaysToAverageFlow { get; set; }
        public int? DaysToAverageRunTime { get; set; }
        /// <summary>
        /// The lower-case k is kept here; the models expose this value as KWhScalingFactor.
        /// </summary>
        public double? kWhScalingFactor { get; set; }
        public double? TargetFlowRate { get; set; }

        public DateTime? LastRun { get; set; }
        public DateTime? LastOverflow { get; set; }
        public DateTime? LastCalculation { get; set; }
    }
}
