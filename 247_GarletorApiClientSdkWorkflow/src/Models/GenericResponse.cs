/*
 * Carries the success flag that the cancel and due-date update calls deserialize. A missing key
 * leaves false.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Workflow.Models
{
    public class GenericResponse
    {
        [JsonProperty("success", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public bool Success { get; set; }
    }
}
