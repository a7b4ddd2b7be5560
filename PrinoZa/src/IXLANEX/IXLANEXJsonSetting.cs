/*
 * Pairs a setting name with an unsigned 16-bit value for JSON serialization by Newtonsoft.Json.
 */
using Newtonsoft.Json;

namespace PrinoZa.IXLANEX
{
    public class IXLANEXJsonSetting
    {

        public IXLANEXJsonSetting(string _propertyName, ushort _propertyValue)
        {
            PropertyName = _propertyName;
            Value = _propertyValue;
        }

        [JsonProperty(PropertyName = "PropertyName")]
        public string PropertyName { get; set; }
        /// <summary>
        /// Serialized under the key PropertyValue, not Value.
        /// </summary>
        [JsonProperty(PropertyName = "PropertyValue")]
        public ushort Value { get; set; }
    }


}
