using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.FileTypeSettings.Models
{
    /// <summary>
    /// The json format of a file type setting to add to a configuration.
    /// </summary>
    public class FileTypeSettingsJsonCreateSettingInput
    {
    	[JsonProperty("fileTypeDefinitionId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string FileTypeDefinitionId { get; set; }

    	[JsonProperty("enabled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public bool? Enabled { get; set; }

    	[JsonProperty("hidden", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public bool? Hidden { get; set; }

    	[JsonProperty("settings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public Newtonsoft.Json.Linq.JObject Settings { get; set; }
    }
}
