/*
 * Gives a request's outcome, valued 0 (NotRun) to 3 (Success) by declaration order.
 */
namespace PrinoZa.RalvoRaApi.DataContract.Requests
{
    public enum RequestStatus
    {
        NotRun,
        NotFound,
        Error,
        Success
    }
}
