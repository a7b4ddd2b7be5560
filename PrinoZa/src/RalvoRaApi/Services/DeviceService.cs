/*
 * Client for the device, device-type and category HTTP endpoints, all rooted at the base URL given
 * to the constructor. Each call builds its own HttpClient, adds a Bearer Authorization header from
 * the stored token, sends the request and blocks on .Result. Writes return the raw
 * HttpResponseMessage and, on a 400, a field-to-messages dictionary read from the body's errors
 * object. Reads return the response and, only on a success status, deserialize a Response<T>
 * envelope into an out parameter. GetDeviceTypes and GetCategories return just the data, yielding
 * an empty list when the call does not succeed.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using PrinoZa.RalvoRaApi.DataContract;
using PrinoZa.RalvoRaApi.DataContract.Requests;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PrinoZa.RalvoRaApi.Services
{
    public class DeviceService
    {
        /// <summary>
        /// Token and base URL are fixed at construction and shared by every call. URLs are built by
        /// plain concatenation, so the base must end with '/': 'api/' + 'devices' gives
        /// 'api/devices'.
        /// </summary>
        private string _accessToken { get; set; }
        private string _baseUrl { get; set; }

        public DeviceService(string accessToken, string baseUrl)
        {
            _accessToken = accessToken;
            _baseUrl = baseUrl;
        }

        /// <summary>
        /// POSTs the device as JSON to devices. validationErrors stays null unless the status is
        /// 400; then the body is expected to contain an errors object that maps field names to
        /// message arrays.
        /// </summary>
        public HttpResponseMessage Create(UpdateDevice createDevice, out Dictionary<string, string[]> validationErrors)
        {
            validationErrors = null;

            using (var httpClient = new HttpClient())
            {
                // The header is added on every call because each HttpClient is new and carries no
                // defaults.
                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + _accessToken);

                var content = new StringContent(JsonConvert.SerializeObject(createDevice), Encoding.UTF8, "application/json");
                var response = httpClient.PostAsync($"{_baseUrl}devices", content).Result;

                if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                {
                    var results = JsonConvert.DeserializeObject<JObject>(response.Content.ReadAsStringAsync().Result);
                    validationErrors = results["errors"].ToObject<Dictionary<string, string[]>>();
                }

                return response;
            }
        }

        /// <summary>
        /// Fetches devices/{deviceId}; device is the envelope's item on a success status and null
        /// for any other status.
        /// </summary>
        public HttpResponseMessage Get(int deviceId, out Device device)
        {
            device = null;

            using (var httpClient = new HttpClient())
            {
                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + _accessToken);

                var url = $"{_baseUrl}devices/{deviceId}";
                var response = httpClient.GetAsync(url).Result;

                if (response.IsSuccessStatusCode)
                {
                    var deviceResponse = JsonConvert.DeserializeObject<Response<Device>>(response.Content.ReadAsStringAsync().Result);
                    device = deviceResponse.Item;
                }

                return response;
            }
        }

        /// <summary>
        /// Fetches all devices; devices starts as an empty list, so a failed call still hands back
        /// a non-null list.
        /// </summary>
        public HttpResponseMessage Get(out List<Device> devices)
        {
            devices = new List<Device>();

            using (var httpClient = new HttpClient())
            {
                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + _accessToken);

                var url = $"{_baseUrl}devices";
                var response = httpClient.GetAsync(url).Result;

                if (response.IsSuccessStatusCode)
                {
                    var devicesResponse = JsonConvert.DeserializeObject<Response<Device>>(response.Content.ReadAsStringAsync().Result);
                    // Sorted by Name with the default string comparer, so null names come first;
                    // the Any() check only chooses between the sorted copy and a fresh empty list.
                    devices = devicesResponse.Items.Any() ? devicesResponse.Items.OrderBy(d => d.Name).ToList() : new List<Device>() { };
                }

                return response;
            }
        }

        /// <summary>
        /// Same as the list Get, but POSTs the filter as JSON to devices/filter and sorts the
        /// matches by Name.
        /// </summary>
        public HttpResponseMessage Get(DeviceFilter deviceFilter, out List<Device> devices)
        {
            devices = new List<Device>();

            using (var httpClient = new HttpClient())
            {
                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + _accessToken);

                var url = $"{_baseUrl}devices/filter";
                var content = new StringContent(JsonConvert.SerializeObject(deviceFilter), Encoding.UTF8, "application/json");
                var response = httpClient.PostAsync(url, content).Result;

                if (response.IsSuccessStatusCode)
                {
                    var devicesResponse = JsonConvert.DeserializeObject<Response<Device>>(response.Content.ReadAsStringAsync().Result);
                    devices = devicesResponse.Items.Any() ? devicesResponse.Items.OrderBy(d => d.Name).ToList() : new List<Device>() { };
                }

                return response;
            }
        }

        /// <summary>
        /// Same flow as Create but with PUT to devices; the target device is identified by the
        /// DeviceID inside the body, not by the URL.
        /// </summary>
        public HttpResponseMessage Update(UpdateDevice updateDeviceModel, out Dictionary<string, string[]> validationErrors)
        {
            validationErrors = null;

            using (var httpClient = new HttpClient())
            {
                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + _accessToken);

                var url = $"{_baseUrl}devices";
                var content = new StringContent(JsonConvert.SerializeObject(updateDeviceModel), Encoding.UTF8, "application/json");
                var response = httpClient.PutAsync(url, content).Result;

                if (response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                {
                    var results = JsonConvert.DeserializeObject<JObject>(response.Content.ReadAsStringAsync().Result);
                    validationErrors = results["errors"].ToObject<Dictionary<string, string[]>>();
                }

                return response;
            }
        }

        /// <summary>
        /// Returns the device types sorted by Name; the HTTP response is not exposed, so a failed
        /// call looks the same as an empty list.
        /// </summary>
        public List<DeviceType> GetDeviceTypes()
        {
            var deviceTypes = new List<DeviceType>();

            using (var httpClient = new HttpClient())
            {
                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + _accessToken);

                var url = $"{_baseUrl}device-types";
                var response = httpClient.GetAsync(url).Result;

                if (response.IsSuccessStatusCode)
                {
                    var deviceTypesResponse = JsonConvert.DeserializeObject<Response<DeviceType>>(response.Content.ReadAsStringAsync().Result);
                    deviceTypes = deviceTypesResponse.Items.Any() ? deviceTypesResponse.Items.OrderBy(d => d.Name).ToList() : new List<DeviceType>() { };
                }
            }

            return deviceTypes;
        }

        /// <summary>
        /// Returns the categories in server order, unsorted; if the reply omits items, the empty
        /// list created by Response's constructor is returned.
        /// </summary>
        public List<Category> GetCategories()
        {
            List<Category> categories = new List<Category>();

            using (var httpClient = new HttpClient())
            {
                httpClient.DefaultRequestHeaders.Add("Authorization", "Bearer " + _accessToken);

                var url = $"{_baseUrl}categories";
                var response = httpClient.GetAsync(url).Result;

                if (response.IsSuccessStatusCode)
                {
                    var categoriesResponse = JsonConvert.DeserializeObject<Response<Category>>(response.Content.ReadAsStringAsync().Result);
                    categories = categoriesResponse.Items;
                }
            }

            return categories;
        }
    }
}
