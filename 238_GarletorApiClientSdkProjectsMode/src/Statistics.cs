using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
	/// <summary>
	/// Word counts of a file or task.
	/// </summary>
	public class Statistics
	{
		/// <summary>
		/// Total number of words
		/// </summary>
		[JsonProperty("totalWords", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int TotalWords { get; set; }

		/// <summary>
		/// Number of done words
		/// </summary>
		[JsonProperty("doneWords", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int DoneWords { get; set; }

		/// <summary>
		/// Number of remaining words
		/// </summary>
		[JsonProperty("remainingWords", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int RemainingWords { get; set; }
	}
}
