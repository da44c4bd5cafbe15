using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.FileTypeSettings.Models
{
    /// <summary>
    /// The file type profiles of every template.
    /// </summary>
    public class FileTypeProfiles
    {
    	[JsonProperty("items", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public ICollection<FileTypeProfile> Items { get; set; }
    }
}
