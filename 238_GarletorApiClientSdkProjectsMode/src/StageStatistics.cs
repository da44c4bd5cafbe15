using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
	/// <summary>
	/// Task counts for one workflow phase.
	/// </summary>
	public class StageStatistics
	{
		/// <summary>
		/// Phase Id, an ID representing a specific step. Examples: Pretranslation, Translation, Review, PostProcessing, Inventory
		/// </summary>
		[JsonProperty("phaseId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string PhaseId { get; set; }

		/// <summary>
		/// Completed tasks number
		/// </summary>
		[JsonProperty("completedTaskNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int CompletedTaskNumber { get; set; }

		/// <summary>
		/// Number of tasks regardless of what their status is
		/// </summary>
		[JsonProperty("totalTaskNumber", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int TotalTaskNumber { get; set; }
	}
}
