using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.FileTypeSettings.Models
{
    /// <summary>
    /// All or several settings of a configuration in the json format.
    /// </summary>
    public class FileProcessingJsonConfigurationInput
    {
    	[JsonProperty("settings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public ICollection<FileTypeSettingsJsonResponse> Settings { get; set; }
    }
}
