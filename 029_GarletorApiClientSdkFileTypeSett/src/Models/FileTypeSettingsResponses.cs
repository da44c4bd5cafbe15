using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.FileTypeSettings.Models
{
    /// <summary>
    /// The settings of a configuration after a refresh.
    /// </summary>
    public class FileTypeSettingsResponses
    {
    	[JsonProperty("items", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public ICollection<FileTypeSettingsResponse> Items { get; set; }
    }
}
