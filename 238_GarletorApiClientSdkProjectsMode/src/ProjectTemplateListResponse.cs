/*
 * Holds one page of project templates and the total count the service reports.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.Projects.Models
{

	public class ProjectTemplateListResponse
	{
		[JsonProperty("projectTemplates", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<ProjectTemplateResponse> ProjectTemplates { get; set; }

		/// <summary>
		/// Nullable double, so a missing count stays null instead of reading as zero.
		/// </summary>
		[JsonProperty("totalCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public double? TotalCount { get; set; }
	}
}
