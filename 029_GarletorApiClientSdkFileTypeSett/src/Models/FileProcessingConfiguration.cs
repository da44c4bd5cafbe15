/*
 * Json.NET model of a configuration summary. All four string keys are Required.Default, so any of
 * them may be absent and stays null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.FileTypeSettings.Models
{
    public class FileProcessingConfiguration
    {
    	[JsonProperty("configurationId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string ConfigurationId { get; set; }

    	[JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string Name { get; set; }

    	[JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string Description { get; set; }

    	/// <summary>
    	/// Ownership is a plain string here, unlike the OwnerRequest object that the input and
    	/// response models use for owner.
    	/// </summary>
    	[JsonProperty("ownership", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string Ownership { get; set; }
    }
}
