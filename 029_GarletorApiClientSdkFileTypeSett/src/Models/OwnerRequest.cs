using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.FileTypeSettings.Models
{
    /// <summary>
    /// The owner of a configuration: its id and kind.
    /// </summary>
    public class OwnerRequest
    {
    	[JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string Id { get; set; }

    	[JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string Type { get; set; }
    }
}
