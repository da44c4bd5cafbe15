/*
 * Wraps a list of FileProcessingConfigurationResponse under items. Items stays null when the key
 * is absent.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.FileTypeSettings.Models
{
    public class FileProcessingConfigurationResponses
    {
    	[JsonProperty("items", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public ICollection<FileProcessingConfigurationResponse> Items { get; set; }
    }
}
