/*
 * Holds a list of projects and their reported total count for JSON reading and writing.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.Projects.Models
{

	public class ProjectsResponse
	{
		[JsonProperty("projects", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<ProjectResponse> Projects { get; set; }

		/// <summary>
		/// Non-nullable int: an absent count reads as 0, and NullValueHandling never drops it on
		/// output.
		/// </summary>
		[JsonProperty("totalCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int TotalCount { get; set; }
	}
}
