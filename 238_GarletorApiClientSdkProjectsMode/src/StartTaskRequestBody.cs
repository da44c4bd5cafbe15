using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.Projects.Models
{

	/// <summary>
	/// Body sent when starting a task; null members are left out of the request.
	/// </summary>
	public class StartTaskRequestBody
	{
		/// <summary>
		/// Task due date - should be in ISO format
		/// </summary>
		[JsonProperty("dueDate", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string DueDate { get; set; }

		/// <summary>
		/// Sent as whatever object is assigned, serialized by its runtime shape.
		/// </summary>
		[JsonProperty("metadata", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public object Metadata { get; set; }

		/// <summary>
		/// Task Type specific settings, the used setting as a key value, depends on the task - use task type call to see the possible values
		/// </summary>
		[JsonProperty("settings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public IReadOnlyDictionary<string, string> Settings { get; set; }
	}
}
