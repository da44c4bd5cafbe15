using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Permissions
{
	/// <summary>
	/// Access grant request
	/// </summary>
	public class AccessGrantRequest
    {
		/// <summary>
		/// Access grant definition
		/// </summary>
		[JsonProperty("accessGrant")]
		public AccessGrant AccessGrant { get; set; }
    }
}
