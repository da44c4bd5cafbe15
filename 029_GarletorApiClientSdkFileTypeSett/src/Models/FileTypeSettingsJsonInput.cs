using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.FileTypeSettings.Models
{
    /// <summary>
    /// The json format of a file type setting to update.
    /// </summary>
    public class FileTypeSettingsJsonInput
    {
    	[JsonProperty("enabled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public bool? Enabled { get; set; }

    	[JsonProperty("hidden", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public bool? Hidden { get; set; }

    	[JsonProperty("settings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public Newtonsoft.Json.Linq.JObject Settings { get; set; }
    }
}
