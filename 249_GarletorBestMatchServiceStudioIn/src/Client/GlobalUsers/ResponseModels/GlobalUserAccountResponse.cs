using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Client.GlobalUsers.ResponseModels
{
	/// <summary>
	/// Represents the response from a request to retrieve global user accounts.
	/// </summary>
	public class GlobalUserAccountResponse
	{
		/// <summary>
		/// The global user id.
		/// </summary>
		[JsonProperty(PropertyName = "id")]
		public string Id { get; set; }

		/// <summary>
		/// The user email.
		/// </summary>
		[JsonProperty(PropertyName = "email")]
		public string Email { get; set; }

		/// <summary>
		/// The accounts associated to the global user.
		/// </summary>
		[JsonProperty(PropertyName = "accounts")]
		public IEnumerable<GlobalAccountResponse> Accounts { get; set; }
	}
}
