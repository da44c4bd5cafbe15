using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Terminology
{
    /// <summary>
    /// The criteria of a termbase filter as the service sends them: a field, an operator and a value, or nested criteria.
    /// </summary>
    public class Criteria
    {
        [JsonProperty("fieldName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FieldName { get; set; }

        [JsonProperty("operator", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Operator { get; set; }

        [JsonProperty("value", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Value { get; set; }

        [JsonProperty("criteria", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public List<Criteria> Children { get; set; }
    }
}
