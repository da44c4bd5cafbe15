using Newtonsoft.Json;
using System.Collections.Generic;
using System.Dynamic;

namespace Garletor.ApiClientSdk.Projects.Models
{
	/// <summary>
	/// Settings of one group, together with which setting names are actual, inherited or default.
	/// </summary>
	public class ResolvedSettingsGroup
	{
		/// <summary>
		/// The id of the settings group
		/// </summary>
		[JsonProperty("group", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Group { get; set; }
		
		/// <summary>
		/// Read as an ExpandoObject, so setting names and values are only reachable dynamically and
		/// no schema is enforced.
		/// </summary>
		[JsonProperty("settings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ExpandoObject Settings { get; set; }


		/// <summary>
		/// List of effective settings (with their origin)
		/// </summary>
		[JsonProperty("actual", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<string> Actual { get; set; }


		/// <summary>
		/// List of inherited settings (with their origin)
		/// </summary>
		[JsonProperty("inherited", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<string> Inherited { get; set; }

		/// <summary>
		/// List of default settings (with their origin)
		/// </summary>
		[JsonProperty("defaults", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<string> Defaults { get; set; }
	}
}
