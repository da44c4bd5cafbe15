using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Session.To
{
	/// <summary>
	/// Session id valid response
	/// </summary>
	public class SessionWithSidValidResponse : SessionValidResponse
	{
		/// <summary>
		/// Session id
		/// </summary>
		[JsonProperty("sid")]
		public string Sid { get; set; }
	}
}
