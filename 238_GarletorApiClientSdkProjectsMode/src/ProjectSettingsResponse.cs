/*
 * Wraps one resolved bundle; with no attribute, Json.NET matches its name directly.
 */
using Newtonsoft.Json;
using Garletor.ApiClientSdk.Projects.Models;

namespace Garletor.ApiClientSdk.Projects.Models
{
	public class ProjectSettingsResponse
	{
		public ResolvedBundle ResolvedBundle { get; set; }
	}
}
