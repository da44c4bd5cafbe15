using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// A translation memory field value that the project writes with its updates.
    /// </summary>
    public class FieldValue
    {
        [JsonProperty("fieldName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FieldName { get; set; }

        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public FieldValueType Type { get; set; }

        [JsonProperty("values", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public List<string> Values { get; set; }
    }
}
