using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Client.GlobalUsers.ResponseModels
{
	/// <summary>
	/// Represents a global user account.
	/// </summary>
	public class GlobalAccountResponse
	{
		/// <summary>
		/// The account identifier.
		/// </summary>
		[JsonProperty(PropertyName = "accountId")]
		public string Id { get; set; }

		/// <summary>
		/// The membership type.
		/// </summary>
		[JsonProperty(PropertyName = "membership")]
		public string Membership { get; set; }

		/// <summary>
		/// The landing url of the account.
		/// </summary>
		[JsonProperty(PropertyName = "landingUrl")]
		public string LandingUrl { get; set; }

		/// <summary>
		/// The scopes that are available for the current account.
		/// </summary>
		[JsonProperty(PropertyName = "scopes")]
		public ICollection<string> Scopes { get; set; }

		/// <summary>
		/// The account name.
		/// </summary>
		[JsonProperty(PropertyName = "accountName")]
		public string Name { get; set; }

		/// <summary>
		/// The account region, i.e. EU, US, Asia.
		/// </summary>
		[JsonProperty(PropertyName = "region")]
		public string RegionCode { get; set; }

		/// <summary>
		/// The id of the identity provider or connection associated to the account.
		/// </summary>
		[JsonProperty(PropertyName = "connectionId")]
		public string ConnectionId { get; set; }

		/// <summary>
		/// Determines if login with corporate accounts is forced.
		/// </summary>
		[JsonProperty(PropertyName = "forceFederate")]
		public bool ForceFederate { get; set; }
	}
}
