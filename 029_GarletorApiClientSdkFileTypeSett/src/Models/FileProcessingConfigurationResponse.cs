/*
 * Full configuration as returned by the service. Every key is Required.Default, so each property
 * stays null when its key is missing. That includes the Settings, Permissions and ParentLocations
 * collections, which have no initializer and must be null-checked before use.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.FileTypeSettings.Models
{
    public class FileProcessingConfigurationResponse
    {
    	[JsonProperty("configurationId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string ConfigurationId { get; set; }

    	[JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string Name { get; set; }

    	[JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string Description { get; set; }

    	/// <summary>
    	/// Settings uses FileTypeSettingsJsonResponse items, the same element type as the JSON
    	/// response model, even though this model relaxes the required keys.
    	/// </summary>
    	[JsonProperty("settings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public ICollection<FileTypeSettingsJsonResponse> Settings { get; set; }

    	[JsonProperty("ownerId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string OwnerId { get; set; }

    	[JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string Location { get; set; }

    	[JsonProperty("owner", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public OwnerRequest Owner { get; set; }

    	[JsonProperty("permissions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public ICollection<string> Permissions { get; set; }

    	[JsonProperty("parentLocations", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public ICollection<ResponseLocation> ParentLocations { get; set; }

    	/// <summary>
    	/// AccountId and createdBy appear in this model only. The JSON response model has neither,
    	/// so code that switches between the two loses these values.
    	/// </summary>
    	[JsonProperty("accountId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string AccountId { get; set; }

    	[JsonProperty("createdBy", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string CreatedBy { get; set; }
    }
}
