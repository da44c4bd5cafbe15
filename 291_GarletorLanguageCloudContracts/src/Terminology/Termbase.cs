using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Terminology
{
	/// <summary>
	/// Termbase definition
	/// </summary>
	public class Termbase 
	{
		/// <summary>
		/// Termbase name
		/// </summary>
		[JsonProperty("name")]
		public string Name { get; set; }

		/// <summary>
		/// Termbase readable name
		/// </summary>
		[JsonProperty("canonicalName")]
		public string CanonicalName { get; set; }

		/// <summary>
		/// Description of the termbase
		/// </summary>
		[JsonProperty("description")]
		public string Description { get; set; }
	}
}
