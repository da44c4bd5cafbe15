/*
 * Records one step of a running workflow's status trail. Status and timestamp both stay unparsed
 * strings, so callers must convert the timestamp themselves.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Workflow.Models
{
    public class StatusHistory
    {
        [JsonProperty("status", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Status { get; set; }
        [JsonProperty("timestamp", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Timestamp { get; set; }
    }
}
