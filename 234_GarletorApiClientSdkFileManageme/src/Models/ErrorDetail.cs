/*
 * JSON model for one entry in ErrorResponse.Details, with optional name, code and value strings.
 * Null properties are dropped when writing, and missing ones stay null when reading.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.FileManagement.Models
{
  public class ErrorDetail 
  {

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("code", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Code { get; set; }

        [JsonProperty("value", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Value { get; set; }
    }
}
