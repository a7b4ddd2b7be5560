namespace PrinoZa.Licencing
{
    /// <summary>
    /// Licence details of a logger. DecodeData.LoggerLicenceInfo holds one; nothing reads it.
    /// </summary>
    public class LoggerLicence
    {
    }
}
