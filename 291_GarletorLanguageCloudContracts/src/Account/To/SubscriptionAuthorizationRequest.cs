using Newtonsoft.Json;
using Garletor.LanguageCloud.Contracts.Web.To;
using System.Collections;

namespace Garletor.LanguageCloud.Contracts.Account.To
{
	/// <summary>
	/// Subscription authorization request
	/// </summary>
	public class SubscriptionAuthorizationRequest
	{
		/// <summary>
		/// Original request instance
		/// </summary>
		[JsonProperty("originalRequest")]
		public ISubscriptionAuthorizable OriginalRequest { get; set; }

		/// <summary>
		/// Operation id from Registry
		/// </summary>
		[JsonProperty("operationId")]
		public string OperationId { get; set; }

		/// <summary>
		/// Extra fields
		/// </summary>
		[JsonProperty("extraFields")]
		public IDictionary ExtraFields { get; set; }
	}
}
