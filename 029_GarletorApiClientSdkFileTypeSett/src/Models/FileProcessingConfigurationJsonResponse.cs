/*
 * Configuration as returned in JSON form, with its settings as FileTypeSettingsJsonResponse items
 * plus owner, permissions and parent locations.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.FileTypeSettings.Models
{
    public class FileProcessingConfigurationJsonResponse
    {
    	[JsonProperty("configurationId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string ConfigurationId { get; set; }

    	[JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string Name { get; set; }

    	/// <summary>
    	/// Description and settings are Required.Always here, unlike in
    	/// FileProcessingConfigurationResponse, so Json.NET rejects a body that is missing either
    	/// key.
    	/// </summary>
    	[JsonProperty("description", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
    	public string Description { get; set; }

    	[JsonProperty("settings", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
    	public ICollection<FileTypeSettingsJsonResponse> Settings { get; set; }

    	[JsonProperty("ownerId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string OwnerId { get; set; }

    	[JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string Location { get; set; }

    	[JsonProperty("owner", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public OwnerRequest Owner { get; set; }

    	/// <summary>
    	/// Permissions and parentLocations are optional and have no initializer, so they stay null
    	/// when the keys are absent.
    	/// </summary>
    	[JsonProperty("permissions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public ICollection<string> Permissions { get; set; }

    	[JsonProperty("parentLocations", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public ICollection<ResponseLocation> ParentLocations { get; set; }
    }
}
