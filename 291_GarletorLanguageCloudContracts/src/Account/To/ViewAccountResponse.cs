using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Account.To
{
	/// <summary>
	/// View account response
	/// </summary>
	public class ViewAccountResponse
    {	
		/// <summary>
		/// Account
		/// </summary>
		[JsonProperty("account")]
		public Account Account { get; set; }
	}
}
