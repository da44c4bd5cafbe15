using Newtonsoft.Json;
using System.Collections;

namespace Garletor.LanguageCloud.Contracts.Terminology.To
{
	/// <summary>
	/// Create termbase request
	/// </summary>
	public class CreateTermbaseRequest
    {
		/// <summary>
		/// Name of termbase
		/// </summary>
		[JsonProperty("name")]
		public string Name { get; set; }

		/// <summary>
		/// Termbase description
		/// </summary>
		[JsonProperty("description")]
		public string Description { get; set; }

		/// <summary>
		/// Termbase languages
		/// </summary>
		[JsonProperty("languages")]
		public IList Languages { get; set; }
	}
}
