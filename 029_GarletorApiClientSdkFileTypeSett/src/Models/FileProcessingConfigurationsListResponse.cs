/*
 * List reply in which Json.NET requires both itemCount and items.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.ObjectModel;

namespace Garletor.ApiClientSdk.FileTypeSettings.Models
{
    public class FileProcessingConfigurationsListResponse
    {
    	[JsonProperty("itemCount", Required = Required.Always)]
    	public int ItemCount { get; set; }

    	/// <summary>
    	/// Items starts as an empty Collection rather than null when an instance is built in code.
    	/// </summary>
    	[JsonProperty("items", Required = Required.Always)]
    	public ICollection<FileProcessingConfigurationResponse> Items { get; set; } = new Collection<FileProcessingConfigurationResponse>();
    }
}
