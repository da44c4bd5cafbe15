using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.FileTypeSettings.Models
{
    /// <summary>
    /// The id of a setting just added to a configuration.
    /// </summary>
    public class FileTypeSettingInConfigurationResponse
    {
    	[JsonProperty("settingsId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string SettingsId { get; set; }

    	[JsonProperty("configurationId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string ConfigurationId { get; set; }
    }
}
