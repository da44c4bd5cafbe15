using System.Collections;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Account
{
	/// <summary>
	/// API key
	/// </summary>
	public class ApiKey
    {
		/// <summary>
		/// API key name
		/// </summary>
		[JsonProperty("name")]		
		public string Name { get; set; }

		/// <summary>
		/// API key description
		/// </summary>
		[JsonProperty("description")]
		public string Description { get; set; }

		/// <summary>
		/// API key owner user id
		/// </summary>
		[JsonProperty("userId")]		
		public string UserId { get; set; }

		/// <summary>
		/// API key owner account id
		/// </summary>
		[JsonProperty("accountId")]		
		public string AccountId { get; set; }

		/// <summary>
		/// Auto generated key value
		/// </summary>
		[JsonProperty("keyValue")]
		public string KeyValue { get; set; }

		/// <summary>
		/// API key state
		/// </summary>
		[JsonProperty("state")]
		public KeyStateEnum State { get; set; }

		/// <summary>
		/// Account user 
		/// </summary>
		[JsonProperty("developer")]				
		public User Developer { get; set; }

		/// <summary>
		/// Marker for sandbox key creation
		/// </summary>
		[JsonProperty("sandbox")]		
		public bool Sandbox { get; set; }

		/// <summary>
		/// Owner user email
		/// </summary>
		[JsonProperty("email")]		
		public string Email { get; set; }
				
        /// <summary>
        /// API key history
        /// </summary>
        [JsonProperty("apiKeyHistory")]
        public IList ApiKeyHistory { get; set; }

		/// <summary>
		/// List ips allowed
		/// </summary>
		[JsonProperty("ipsAllowed")]
		public IList IpsAllowed { get; set; }

		/// <summary>
		/// API version
		/// </summary>
		[JsonProperty("attachedApiVersion")]
		public ApiVersion AttachedApiVersion { get; set; }
	}
}
