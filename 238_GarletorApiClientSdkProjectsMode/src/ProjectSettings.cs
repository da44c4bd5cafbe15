/*
 * Carries one project type string; Json.NET omits it from output while null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
	public class ProjectSettings
	{
		[JsonProperty("projectType", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string ProjectType { get; set; }
	}
}
