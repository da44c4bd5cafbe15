/*
 * Reports progress of a task on one input: words completed out of total, a version and a
 * percentage.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
	public class TaskProgress
	{
		/// <summary>
		/// Task identifier
		/// </summary>
		[JsonProperty("taskId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string TaskId { get; set; }

		[JsonProperty("inputId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string InputId { get; set; }

		/// <summary>
		/// A double while TotalWords is an int, so fractional completed counts survive
		/// deserialization.
		/// </summary>
		[JsonProperty("completedWords", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public double CompletedWords { get; set; }

		/// <summary>
		/// Reads as 0 when absent; dividing CompletedWords by it then gives infinity or NaN rather
		/// than an exception.
		/// </summary>
		[JsonProperty("totalWords", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int TotalWords { get; set; }

		[JsonProperty("version", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int Version { get; set; }

		/// <summary>
		/// Progress value in percentages
		/// </summary>
		[JsonProperty("progress", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public int Progress { get; set; }
	}
}
