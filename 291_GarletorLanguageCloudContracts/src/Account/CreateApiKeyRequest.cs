using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Account
{
	/// <summary>
	/// Create API key request
	/// </summary>
	public class CreateApiKeyRequest
	{
		/// <summary>
		/// API key with values
		/// </summary>
		[JsonProperty("apiKey")]	
		public ApiKey ApiKey { get; set; }
	}
}
