using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.Projects.Models
{
	/// <summary>
	/// Target file of one language direction, produced from a source file.
	/// </summary>
	public class TargetFile
	{
		/// <summary>
		/// ID
		/// </summary>
		[JsonProperty("id", Required = Required.Always)]
		public string Id { get; set; }

		/// <summary>
		/// Language Direction ID
		/// </summary>
		[JsonProperty("languageDirectionId", Required = Required.Always)]
		public string LanguageDirectionId { get; set; }

		[JsonProperty("sourceFile", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public SourceFileLight SourceFile { get; set; }

		/// <summary>
		/// Required.Always applies here too; the initializer only covers objects built in code,
		/// since a response without latestVersion throws.
		/// </summary>
		[JsonProperty("latestVersion", Required = Required.Always)]
		public Latestversion LatestVersion { get; set; } = new Latestversion();

		/// <summary>
		/// Statistics and AnalysisStatistics use different types and are filled separately.
		/// </summary>
		[JsonProperty("statistics", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public AnalysisStatisticsTO Statistics { get; set; }

		[JsonProperty("analysisStatistics", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public AnalysisStatistics AnalysisStatistics { get; set; }

		/// <summary>
		/// Currently logged-in user's permissions for this target file resource. The target file Permissions are inherited from the Project permission set. If no specific Permission is returned, this would mean
		///the user is not permitted to execute any given action on this target file. However, this information is not sufficient.
		/// </summary>
		[JsonProperty("permissions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<string> Permissions { get; set; }

		[JsonProperty("status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Status { get; set; }

		[JsonProperty("path", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<string> Path { get; set; }
	}
}
