using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Account
{
	/// <summary>
	/// Api key response
	/// </summary>
	public class ViewApiKeyResponse
	{
		/// <summary>
		/// Api key
		/// </summary>
		[JsonProperty("apiKey")]
		public ApiKey ApiKey { get; set; }
	}
}
