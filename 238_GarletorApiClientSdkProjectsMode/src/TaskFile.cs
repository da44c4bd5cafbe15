/*
 * Points a task at one file and one version of it, tagged with an optional file type.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
	/// <summary>
	/// TaskFile
	/// </summary>

	public class TaskFile
	{
		[JsonProperty("fileId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string FileId { get; set; }

		[JsonProperty("fileVersionId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string FileVersionId { get; set; }

		/// <summary>
		/// Nullable, so a file without a type reads as null rather than the enum default.
		/// </summary>
		[JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public TaskFileType? Type { get; set; }
	}
}
