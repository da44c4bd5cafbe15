/*
 * Request model for a configuration, with nested FileTypeSettingsInput items under settings and an
 * OwnerRequest under owner. Null properties marked NullValueHandling.Ignore are left out of the
 * JSON that Json.NET writes.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.FileTypeSettings.Models
{
    public class FileProcessingConfigurationInput
    {
    	[JsonProperty("configurationId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string ConfigurationId { get; set; }

    	/// <summary>
    	/// Name and owner are the only keys marked Required.Always, so Json.NET rejects JSON that
    	/// lacks either of them when reading this type.
    	/// </summary>
    	[JsonProperty("name", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
    	public string Name { get; set; }

    	[JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string Description { get; set; }

    	[JsonProperty("settings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public ICollection<FileTypeSettingsInput> Settings { get; set; }

    	[JsonProperty("ownerId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string OwnerId { get; set; }

    	[JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string Location { get; set; }

    	[JsonProperty("owner", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
    	public OwnerRequest Owner { get; set; }
    }
}
