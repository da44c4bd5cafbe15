using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Terminology
{
	/// <summary>
	/// Termbase import statistics
	/// </summary>
	public class ImportStatistics
    {
		/// <summary>
		/// Time spent in validation
		/// </summary>
		[JsonProperty("validationTimeSpent")]
		public long ValidationTimeSpent { get; set; }

		/// <summary>
		/// Time spent on processing
		/// </summary>
		[JsonProperty("processingTimeSpent")]
		public long ProcessingTimeSpent { get; set; }
	}
}
