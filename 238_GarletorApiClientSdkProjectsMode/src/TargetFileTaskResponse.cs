/*
 * Wraps the task of a target file; the JSON key task maps to TaskResponse.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
	public class TargetFileTaskResponse
	{
		[JsonProperty("task", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public GeneralTaskResponse TaskResponse { get; set; }
	}
}
