/*
 * Names logged data columns, valued 0 (Timestamp) to 11 (MeasuredOutflow) in declaration order;
 * reordering changes these numbers.
 */
namespace PrinoZa.KeyPadAndLogger
{
    public enum DATA_COLUMNS
    {
        Timestamp,
        Current,
        Energy,
        RunTime,
        NumberOfStarts,
        DrawDownTime,
        LoSPCleans,
        HiSPCleans,
        CleanOnStarts,
        TimedCleans,
        DerivedOutflow,
        MeasuredOutflow,
    }
}
