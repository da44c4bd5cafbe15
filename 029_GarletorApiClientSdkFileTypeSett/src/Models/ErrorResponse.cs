/*
 * Json.NET shape of an error body with status and error text. Required.Always makes reading fail
 * when either key is missing.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.FileTypeSettings.Models
{
    public class ErrorResponse
    {
    	[JsonProperty("status", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
    	public string Status { get; set; }

    	[JsonProperty("error", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
    	public string Error { get; set; }
    }
}
