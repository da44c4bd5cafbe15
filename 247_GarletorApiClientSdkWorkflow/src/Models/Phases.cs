/*
 * Describes a workflow phase by id, name and description, all optional strings. A null value in
 * the JSON is ignored and leaves the property unset.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Workflow.Models
{
    public class Phases
    {
        [JsonProperty("id", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Id { get; set; }
        [JsonProperty("name", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Name { get; set; }
        [JsonProperty("description", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Description { get; set; }
    }
}
