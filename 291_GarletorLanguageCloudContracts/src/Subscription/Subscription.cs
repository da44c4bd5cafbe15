using Newtonsoft.Json;
using System.Collections;

namespace Garletor.LanguageCloud.Contracts.Subscription
{	
	/// <summary>
	/// Subscription contract
	/// </summary>
	public class Subscription 
	{		
		/// <summary>
		/// Account to whom the subscription belongs to
		/// </summary>
		[JsonProperty ("accountId")]
		public string AccountId { get; set; }

		/// <summary>
		/// Current subscription plan
		/// </summary>
		[JsonProperty("currentSubscriptionDetails")]
		public SubscriptionDetails CurrentSubscriptionDetails { get; set; }

		/// <summary>
		/// Subscription plan history
		/// </summary>
		[JsonProperty("subscriptionDetailsHistory")]
		public IList SubscriptionDetailsHistory { get; set; }

		/// <summary>
		/// If this plan was created for Sandbox
		/// </summary>
		[JsonProperty ("sandbox")]
		public bool Sandbox { get; set; }

		/// <summary>
		/// If was a trial subscription
		/// </summary>
		[JsonProperty("wasTrial")]
		public bool WasTrial { get; set; }		
	}
}
