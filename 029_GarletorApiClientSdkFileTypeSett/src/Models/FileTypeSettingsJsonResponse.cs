using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.FileTypeSettings.Models
{
    /// <summary>
    /// A file type setting of a configuration, in the json format: its settings as a JSON object.
    /// </summary>
    public class FileTypeSettingsJsonResponse
    {
    	[JsonProperty("settingsId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string SettingsId { get; set; }

    	[JsonProperty("componentBuilderType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string ComponentBuilderType { get; set; }

    	[JsonProperty("enabled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public bool? Enabled { get; set; }

    	[JsonProperty("hidden", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public bool? Hidden { get; set; }

    	[JsonProperty("fileTypeProfile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public FileTypeProfile FileTypeProfile { get; set; }

    	[JsonProperty("settings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public Newtonsoft.Json.Linq.JObject Settings { get; set; }
    }
}
