using System;
using System.Linq;
using System.Net.NetworkInformation;

namespace PrinoZa.InternetUtils
{
    /// <summary>
    /// The class has necessary methods for internet utilization.
    /// </summary>
    public class InternetUtils
    {
        /// <summary>
        /// The host of Google's public DNS server - that can be used for pinging.
        /// </summary>
        public const string GOOGLE_DNS_SERVER_A = "google-public-dns-a.google.com";

        /// <summary>
        /// The method checks whether the user is connected to the internet.
        /// </summary>
        /// <returns>True(connected), False(not connected)</returns>
        public static bool IsConnectedToInternet()
        {
            bool isConnected = false;
            Ping ping = new Ping();
            try
            {
                // Send resolves the host name and waits up to 1000 ms. A name that cannot be
                // resolved, or no network, throws, and the empty catch turns that into false.
                PingReply reply = ping.Send(GOOGLE_DNS_SERVER_A, 1000);
                if (reply.Status == IPStatus.Success)
                {
                    return true;
                }
            }
            catch
            {
            }
            finally
            {
                ping.Dispose();
            }
            // Any reply status other than Success also ends here as false.
            return isConnected;
        }

        /// <summary>
        /// The method validates IPv4 string.
        /// </summary>
        /// <param name="ipString">The string to validate.</param>
        /// <returns>True(ok), False(otherwise)</returns>
        public static bool ValidateIPv4(string ipString)
        {
            if (string.IsNullOrWhiteSpace(ipString))
            {
                return false;
            }

            byte tempForParsing;

            string[] splitValues = ipString.Split('.');
            // There must be exactly four dot-separated parts: "1.2.3" gives three and "1.2.3.4."
            // gives five.
            if (splitValues.Length != 4)
            {
                return false;
            }

            // Each part must parse as a byte, 0 to 255. An empty part, as in "1..2.3", fails.
            return splitValues.All(r => byte.TryParse(r, out tempForParsing));
        }
    }
}
