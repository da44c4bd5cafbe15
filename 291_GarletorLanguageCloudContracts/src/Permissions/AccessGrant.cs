using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Permissions
{
	/// <summary>
	/// Access grant
	/// </summary>
	public class AccessGrant
    {
		/// <summary>
		/// Account id which has access grant definition
		/// </summary>
		[JsonProperty("accountId")]
		public string AccountId { get; set; }

		/// <summary>
		/// Role id with access grant definition
		/// </summary>
		[JsonProperty("roleId")]
		public string RoleId { get; set; }

		/// <summary>
		/// Resource id with access grant definition
		/// </summary>
		[JsonProperty("resourceId")]
		public string ResourceId { get; set; }


		/// <summary>
		/// Resource type with access grant definition
		/// </summary>
		[JsonProperty("resourceType")]
		public string ResourceType { get; set; }
	}
}
