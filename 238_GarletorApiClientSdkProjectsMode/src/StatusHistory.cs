/*
 * Records one status change: the prior and new status, when it happened, who made it, and a
 * separate status string. The timestamp stays a plain string, so no date parsing happens.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
	public class StatusHistory
	{
		/// <summary>
		/// Unlike ProjectStatus, From here is also dropped from output when null.
		/// </summary>
		[JsonProperty("from", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string From { get; set; }

		[JsonProperty("to", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string To { get; set; }

		/// <summary>
		/// Task status update timestamp
		/// </summary>
		[JsonProperty("timestamp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Timestamp { get; set; }

		/// <summary>
		/// Task status update was made by
		/// </summary>
		[JsonProperty("by", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string By { get; set; }

		[JsonProperty("status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Status { get; set; }
	}
}
