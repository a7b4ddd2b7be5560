namespace RIOConfig
{
    public partial class RIOConfig
    {
        /// <summary>
        /// Where the search for a RIO stands; the search button's text follows it.
        /// </summary>
        private enum RioConnectionStatus
        {
            NotConnected,
            Searching,
            Connected
        }
    }
}
