using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.FileTypeSettings.Models
{
    /// <summary>
    /// One folder on the path from the root to a resource.
    /// </summary>
    public class ResponseLocation
    {
    	[JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string Id { get; set; }

    	[JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string Name { get; set; }

    	[JsonProperty("hasParent", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public bool? HasParent { get; set; }
    }
}
