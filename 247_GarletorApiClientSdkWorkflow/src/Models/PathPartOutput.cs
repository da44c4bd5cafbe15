using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Workflow.Models
{
    /// <summary>
    /// One step in the location path of a resource, returned when a path is requested.
    /// </summary>
    public class PathPartOutput
    {
        /// <summary>
        /// the id of the path part
        /// </summary>
        [JsonProperty("id", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Id { get; set; }
        /// <summary>
        /// the locationtype of the path part
        /// </summary>
        [JsonProperty("location", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Location { get; set; }
        /// <summary>
        /// the name of the menuitem
        /// </summary>
        [JsonProperty("name", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string Name { get; set; }
        /// <summary>
        /// HasParent is typed as a string, not a bool, so callers must compare it as text.
        /// </summary>
        [JsonProperty("hasParent", Required = Required.Default , NullValueHandling =  NullValueHandling.Ignore)] 
        public string HasParent { get; set; }
    }
}
