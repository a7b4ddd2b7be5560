/*
 * Client for the slaves endpoint, following the same pattern as DeviceService: a token and base
 * URL stored at construction, a new HttpClient with a Bearer header on every call, and calls
 * blocked on with .Result. Get reads one slave by device ID and slave ID. Create, Update and
 * Delete send JSON bodies to the same slaves path with POST, PUT and DELETE. Each of them returns
 * the raw response plus any validation errors parsed from a 400 body.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using PrinoZa.RalvoRaApi.DataContract;
using PrinoZa.RalvoRaApi.DataContract.Requests;
using PrinoZa.RalvoRaApi.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrinoZa.RalvoRaApi.Services
{
    public class SlaveService
    {
        /// <summary>
        /// The base URL is concatenated directly with 'slaves', so it needs a trailing '/'.
        /// </summary>
        private string _accessToken { get; set; }
        private string _baseUrl { get; set; }

        public SlaveService(string accessToken, string baseUrl)
        {
            _accessToken = accessToken;
            _baseUrl = baseUrl;
        }

        /// <summary>
        /// GETs slaves/{deviceId}/{slaveId}; slave is set from the envelope's item only on a
        /// success status and is null otherwise.
        /// </summary>
        public HttpResponseMessage Get(int deviceId, string slaveId, out Slave slave)
        {
            slave = null;

            using (var httpClient = new HttpClient())
            {
                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + _accessToken);

                string url = $"{_baseUrl}slaves/{deviceId}/{slaveId}";
                var response = httpClient.GetAsync(url).Result;
                if (response.IsSuccessStatusCode)
                {
                    var slaveResponse = JsonConvert.DeserializeObject<Response<Slave>>(response.Content.ReadAsStringAsync().Result);
                    slave = slaveResponse.Item;
                }

                return response;
            }
        }

        /// <summary>
        /// PUTs the model as JSON to slaves; the slave to change is identified by the body, since
        /// the URL carries no IDs.
        /// </summary>
        public HttpResponseMessage Update(UpdateSlave updateSlaveModel, out Dictionary<string, string[]> validationErrors)
        {
            validationErrors = null;

            using (var httpClient = new HttpClient())
            {
                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + _accessToken);

                var content = new StringContent(JsonConvert.SerializeObject(updateSlaveModel), Encoding.UTF8, "application/json");
                var response = httpClient.PutAsync($"{_baseUrl}slaves", content).Result;

                // A 400 body must hold an errors object of field names to message arrays; any
                // other failure leaves validationErrors null.
                if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                {
                    var results = JsonConvert.DeserializeObject<JObject>(response.Content.ReadAsStringAsync().Result);
                    validationErrors = results["errors"].ToObject<Dictionary<string, string[]>>();
                }

                return response;
            }
        }

        /// <summary>
        /// Same as Update but sends POST instead of PUT.
        /// </summary>
        public HttpResponseMessage Create(UpdateSlave updateSlaveModel, out Dictionary<string, string[]> validationErrors)
        {
            validationErrors = null;

            using (var httpClient = new HttpClient())
            {
                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + _accessToken);

                var content = new StringContent(JsonConvert.SerializeObject(updateSlaveModel), Encoding.UTF8, "application/json");
                var response = httpClient.PostAsync($"{_baseUrl}slaves", content).Result;

                if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                {
                    var results = JsonConvert.DeserializeObject<JObject>(response.Content.ReadAsStringAsync().Result);
                    validationErrors = results["errors"].ToObject<Dictionary<string, string[]>>();
                }

                return response;
            }
        }

        public HttpResponseMessage Delete(SlaveDeleteModel deleteSlaveModel, out Dictionary<string, string[]> validationErrors)
        {
            validationErrors = null;
            // Declared outside the using blocks so the response can be returned after the request
            // and the client are disposed.
            HttpResponseMessage response = null;

            using (var httpClient = new HttpClient())
            {
                // An explicit HttpRequestMessage is used because HttpClient.DeleteAsync has no
                // overload that takes a body, and the slave to delete travels as JSON.
                using (var request = new HttpRequestMessage(new HttpMethod("DELETE"), $"{_baseUrl}slaves"))
                {
                    httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + _accessToken);

                    var content = new StringContent(JsonConvert.SerializeObject(deleteSlaveModel), Encoding.UTF8, "application/json");

                    request.Content = content;
                    response = httpClient.SendAsync(request).Result;

                    if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                    {
                        var results = JsonConvert.DeserializeObject<JObject>(response.Content.ReadAsStringAsync().Result);
                        validationErrors = results["errors"].ToObject<Dictionary<string, string[]>>();
                    }
                }
            }

            return response;
        }
    }
}
