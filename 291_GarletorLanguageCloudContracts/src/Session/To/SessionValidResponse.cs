using Newtonsoft.Json;
using Garletor.LanguageCloud.Contracts.Account;

namespace Garletor.LanguageCloud.Contracts.Session.To
{
	/// <summary>
	/// Session valid response
	/// </summary>
	public class SessionValidResponse 
	{
		/// <summary>
		/// User in session
		/// </summary>
		[JsonProperty("user")]
		public User User { get; set; }
	}
}
