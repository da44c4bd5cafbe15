using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Permissions
{
	/// <summary>
	/// Access grant response
	/// </summary>
	public class AccessGrantResponse
    {
		/// <summary>
		/// Access grant 
		/// </summary>
		[JsonProperty("accessGrant")]
		public AccessGrant AccessGrant { get; set; }
    }
}
