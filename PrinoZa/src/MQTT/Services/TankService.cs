/*
 * Fetches the tank list from baseUrl + "/tanks" using HTTP Basic authentication from the stored
 * credentials. It parses the JSON body into DataContract Tank objects, with their devices and
 * pumpList, and sorts them by organization. Both HttpClient calls block on Result. The response is
 * returned so callers can read the status code; on a non-success status, tankCollection remains
 * the empty list created first.
 */
using PrinoZa.MQTT.DataContract;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace PrinoZa.MQTT.Services
{
    public class TankService
    {
        private string _username { get; set; }
        private string _password { get; set; }
        private string _baseUrl { get; set; }
        public TankService(string username, string password, string baseUrl)
        {
            _username = username;
            _password = password;
            _baseUrl = baseUrl;
        }

        public HttpResponseMessage Get(out List<Tank> tankCollection)
        {
            // Assigned before the request so the out parameter is a non-null empty list whenever
            // the call fails with a non-success status.
            tankCollection = new List<Tank>();
            using (HttpClient client = new HttpClient())
            {
                var byteArray = Encoding.ASCII.GetBytes(_username + ":" + _password);
                var header = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));
                client.DefaultRequestHeaders.Authorization = header;

                string uri = _baseUrl + "/tanks";
                HttpResponseMessage response = null;

                response = client.GetAsync(uri).Result;
                if (response.IsSuccessStatusCode)
                {
                    string m = response.Content.ReadAsStringAsync().Result;
                    tankCollection = JsonConvert.DeserializeObject<List<Tank>>(m);
                    // Stable sort: tanks in one organization keep the server's order, and tanks
                    // with a null organization come first.
                    tankCollection = tankCollection.OrderBy(d => d.organization).ToList();
                }

                return response;
            }
        }
    }
}
