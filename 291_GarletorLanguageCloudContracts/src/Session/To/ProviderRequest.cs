using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Session.To
{
	/// <summary>
	/// Provider request
	/// </summary>
	public class ProviderRequest
	{
		/// <summary>
		/// Identity provider id
		/// </summary>
		[JsonProperty("provider")]
		public string Provider { get; set; }
	}
}
