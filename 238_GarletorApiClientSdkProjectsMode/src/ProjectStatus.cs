using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
	/// <summary>
	/// One status transition of a project.
	/// </summary>
	public class ProjectStatus
	{
		/// <summary>
		/// Unlike the other members, a null From is written as an explicit JSON null instead of
		/// being omitted.
		/// </summary>
		[JsonProperty("from", Required = Required.Default)]
		public string From { get; set; }

		/// <summary>
		/// To, By and Timestamp stay strings, so no date or status parsing happens here.
		/// </summary>
		[JsonProperty("to", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string To { get; set; }

		/// <summary>
		/// Project status update was made by
		/// </summary>
		[JsonProperty("by", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string By { get; set; }

		/// <summary>
		/// Project status update timestamp
		/// </summary>
		[JsonProperty("timestamp", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Timestamp { get; set; }
	}
}
