using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.FileTypeSettings.Models
{
    /// <summary>
    /// A file type setting of a configuration, in the simple format.
    /// </summary>
    public class FileTypeSettingsResponse
    {
    	[JsonProperty("settingsId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string SettingsId { get; set; }

    	[JsonProperty("fileTypeDefinitionId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string FileTypeDefinitionId { get; set; }

    	[JsonProperty("componentBuilderType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string ComponentBuilderType { get; set; }

    	[JsonProperty("enabled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public bool? Enabled { get; set; }

    	[JsonProperty("hidden", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public bool? Hidden { get; set; }

    	[JsonProperty("settings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string Settings { get; set; }

    	[JsonProperty("fileTypeProfile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public FileTypeProfile FileTypeProfile { get; set; }
    }
}
