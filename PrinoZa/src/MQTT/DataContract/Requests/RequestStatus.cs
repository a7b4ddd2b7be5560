namespace PrinoZa.MQTT.DataContract.Requests
{
    /// <summary>
    /// This has the same members and order as the RalvoRaApi RequestStatus, so numeric values match
    /// only while both stay aligned.
    /// </summary>
    public enum RequestStatus
    {
        NotRun,
        NotFound,
        Error,
        Success
    }
}
