/*
 * Names an owner by id and type. It is sent as the body of CopyWorkflowAsync and is read back
 * inside workflow entities.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Workflow.Models
{
    public class Owner
    {
        [JsonProperty("id", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Id { get; set; }
        [JsonProperty("type", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Type { get; set; }
    }
}
