/*
 * Reads a success flag; a missing or null success reads as false.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class GenericResponse
    {
        [JsonProperty("success", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool Success { get; set; }
    }
}
