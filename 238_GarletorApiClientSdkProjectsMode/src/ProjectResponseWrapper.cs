/*
 * Wraps a ProjectResponse under the JSON key project; a body without that key leaves
 * ProjectResponse null.
 */
using System.Xml.Serialization;
using Newtonsoft.Json;


namespace Garletor.ApiClientSdk.Projects.Models
{
    public class ProjectResponseWrapper
    {
        
        [JsonProperty(PropertyName = "project", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ProjectResponse ProjectResponse { get; set; }

    }
}
