using Newtonsoft.Json;
using System.Collections;

namespace Garletor.LanguageCloud.Contracts.Terminology
{
	/// <summary>
	/// Terminology import definition
	/// </summary>
	public class Import 
	{
		/// <summary>
		/// File meta
		/// </summary>
		[JsonProperty("fileMeta")]
		public IList FileMeta { get; set; }

		/// <summary>
		/// Termbase id
		/// </summary>
		[JsonProperty("termbaseId")]
		public string TermbaseId { get; set; }

		/// <summary>
		/// Import state
		/// </summary>
		[JsonProperty("status")]
		public ImportState Status { get; set; }

		/// <summary>
		/// Import progress
		/// </summary>
		[JsonProperty("progress")]
		public int Progress { get; set; }

		/// <summary>
		/// Import file type
		/// </summary>
		[JsonProperty("fileFormat")]
		public string FileFormat { get; set; }

		/// <summary>
		/// Import statistics
		/// </summary>
		[JsonProperty("importStatistics")]
		public ImportStatistics ImportStatistics { get; set; }

	}
}
