/*
 * Fetches the pump list from baseUrl + "/pumps" with HTTP Basic authentication built from the
 * stored username and password. It deserializes the JSON body into DataContract Pump objects and
 * hands them back sorted by organization. The async HttpClient calls are waited on with Result, so
 * Get blocks. The raw response is returned for status checks, and the out list stays empty unless
 * the status is a success.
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
    public class PumpService
    {
        private string _username { get; set; }
        private string _password { get; set; }
        private string _baseUrl { get; set; }
        public PumpService(string username, string password, string baseUrl)
        {
            _username = username;
            _password = password;
            _baseUrl = baseUrl;
        }

        public HttpResponseMessage Get(out List<Pump> pumpCollection)
        {
            pumpCollection = new List<Pump>();
            using (HttpClient client = new HttpClient())
            {
                // Basic credentials are the ASCII bytes of username:password, Base64-encoded into
                // the Authorization header.
                var byteArray = Encoding.ASCII.GetBytes(_username + ":" + _password);
                var header = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(byteArray));
                client.DefaultRequestHeaders.Authorization = header;

                string uri = _baseUrl + "/pumps";
                HttpResponseMessage response = null;

                response = client.GetAsync(uri).Result;
                if (response.IsSuccessStatusCode)
                {
                    string m = response.Content.ReadAsStringAsync().Result;
                    pumpCollection = JsonConvert.DeserializeObject<List<Pump>>(m);
                    // OrderBy is stable, so pumps sharing an organization keep their response
                    // order. A null organization sorts before every non-null one.
                    pumpCollection = pumpCollection.OrderBy(d => d.organization).ToList();
                }

                return response;
            }
        }
    }
}
