using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Account
{
	/// <summary>
	/// Search API keys request
	/// </summary>
	public class SearchApiKeysRequest
	{
		/// <summary>
		/// Status of the key
		/// </summary>
		[JsonProperty("state")]
		public string State { get; set; }
	}
}
