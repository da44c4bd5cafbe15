/*
 * Wraps project details under the project key; ProjectDetails is null when the key is missing.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class Project
    {
        [JsonProperty("project", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ProjectDetails ProjectDetails { get; set; }
    }
}
