/*
 * Generic envelope for API replies: a single result arrives in item and a list in items, with
 * status and message alongside.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace PrinoZa.RalvoRaApi.DataContract.Requests
{
    public class Response<T>
    {
        [JsonProperty(PropertyName = "status")]
        public RequestStatus Status { get; set; }

        [JsonProperty(PropertyName = "message")]
        public string Message { get; set; }

        [JsonProperty(PropertyName = "item")]
        public T Item { get; set; }

        [JsonProperty(PropertyName = "items")]
        public List<T> Items { get; set; }

        /// <summary>
        /// Starting Items as an empty list lets callers call Any() when the reply omits items.
        /// </summary>
        public Response()
        {
            Items = new List<T>();
        }
    }
}
