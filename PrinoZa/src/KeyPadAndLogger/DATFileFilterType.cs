/*
 * Selects how DAT file data is filtered; members are 1 to 3, so the zero default matches none.
 */
namespace PrinoZa.KeyPadAndLogger
{
    public enum DATFileFilterType
    {
        ShowAll = 1,
        ExcludeDataBelowThreshold,
        WhenRunningOnly
    }
}
