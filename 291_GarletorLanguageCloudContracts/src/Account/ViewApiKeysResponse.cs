using Newtonsoft.Json;
using System.Collections;

namespace Garletor.LanguageCloud.Contracts.Account
{
	/// <summary>
	/// View API keys response
	/// </summary>
	public class ViewApiKeysResponse
	{
		/// <summary>
		/// API key list
		/// </summary>
		[JsonProperty("apiKeys")]
		public IList ApiKeys { get; set; }
	
	}
}
