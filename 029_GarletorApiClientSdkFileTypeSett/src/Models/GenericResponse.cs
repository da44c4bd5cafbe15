using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.FileTypeSettings.Models
{
    /// <summary>
    /// Status reply of calls that return no resource; Success is null when the field is absent.
    /// </summary>
    public class GenericResponse
    {
    	[JsonProperty("success", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
    	public bool? Success { get; set; }
    }
}
