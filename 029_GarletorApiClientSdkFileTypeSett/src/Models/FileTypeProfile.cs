/*
 * Carries one file type profile as JSON, with all four properties optional.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.FileTypeSettings.Models
{
    /// <summary>
    /// What a file type setting applies to: its definition, name, description and file extensions.
    /// </summary>
    public class FileTypeProfile
    {
    	/// <summary>
    	/// Required.Default lets the property be absent when read, and NullValueHandling.Ignore
    	/// leaves a null property out when written. The same settings apply to every property here.
    	/// </summary>
    	[JsonProperty("fileTypeDefinitionId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string FileTypeDefinitionId { get; set; }

    	[JsonProperty("fileTypeName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string FileTypeName { get; set; }

    	[JsonProperty("fileTypeDescription", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public string FileTypeDescription { get; set; }

    	[JsonProperty("fileTypeExtensions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public ICollection<string> FileTypeExtensions { get; set; }
    }
}
