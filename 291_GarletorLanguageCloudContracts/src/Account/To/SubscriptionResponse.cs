using Newtonsoft.Json;
using Garletor.LanguageCloud.Contracts.Subscription;

namespace Garletor.LanguageCloud.Contracts.Account.To
{
	/// <summary>
	/// Subscription response
	/// </summary>
	public class SubscriptionResponse
    {
		/// <summary>
		/// Subscription
		/// </summary>
		[JsonProperty("subscription")]
		public Subscription.Subscription Subscription { get; set; }
	}
}
