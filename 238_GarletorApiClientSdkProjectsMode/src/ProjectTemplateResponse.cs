using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.Projects.Models
{

	/// <summary>
	/// Project template as returned by the service; most members may be absent and then stay null.
	/// </summary>
	public class ProjectTemplateResponse
	{
		[JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Id { get; set; }

		[JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Name { get; set; }

		[JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Description { get; set; }

		/// <summary>
		/// Bundle is kept as a raw string; no structure is parsed from it.
		/// </summary>
		[JsonProperty("bundle", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Bundle { get; set; }

		/// <summary>
		/// Represents a sourcelanguage-targetlanguage pair. Both languages must be BCP47-compliant.
		/// </summary>
		[JsonProperty("languageDirections", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<LanguageDirection> LanguageDirections { get; set; }

		/// <summary>
		/// Configuration may carry IDs, expanded objects or both.
		/// </summary>
		[JsonProperty("configuration", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ProjectSettingVenus Configuration { get; set; }

		/// <summary>
		/// Account ID
		/// </summary>
		[JsonProperty("accountId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string AccountId { get; set; }

		/// <summary>
		/// Location and Path describe where the template sits; Path items are typed as Path objects
		/// here, unlike the string paths on files.
		/// </summary>
		[JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public string Location { get; set; }

		/// <summary>
		/// An empty list and a missing list differ: missing leaves the property null.
		/// </summary>
		[JsonProperty("path", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<Path> Path { get; set; }

		/// <summary>
		/// Currently logged-in user's permissions for this project template resource
		/// </summary>
		[JsonProperty("permissions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<string> Permissions { get; set; }

		/// <summary>
		/// Validation flag indicating whether the project template parameters are valid
		/// </summary>
		[JsonProperty("isValid", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public bool? IsValid { get; set; }

		/// <summary>
		/// Account custom properties
		/// </summary>
		[JsonProperty("customProperties", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public ICollection<CustomPropertyResponse> CustomProperties { get; set; }

		/// <summary>
		/// Flag which forces this project created from this template to be XLIFF and synced only
		/// </summary>
		[JsonProperty("forceOnline", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
		public bool ForceOnline { get; set; }
	}
}
