using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Session.To
{
	/// <summary>
	/// External session request
	/// </summary>
	public class ExternalSessionCreateRequest
	{
		/// <summary>
		/// Provider 
		/// </summary>
		[JsonProperty("provider")]
		public string Provider { get; set; }

		/// <summary>
		/// Token
		/// </summary>
		[JsonProperty("externalToken")]
		public string ExternalToken { get; set; }
	}
}
