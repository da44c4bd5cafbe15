/*
 * Holds target files together with the total count reported by the service.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.Projects.Models
{

	public class TargetFilesResponse
	{
		[JsonProperty("targetFiles", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<TargetFile> TargetFiles { get; set; }

		/// <summary>
		/// Nullable double, as in ProjectTemplateListResponse, so an absent count stays null.
		/// </summary>
		[JsonProperty("totalCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public double? TotalCount { get; set; }
	}
}
