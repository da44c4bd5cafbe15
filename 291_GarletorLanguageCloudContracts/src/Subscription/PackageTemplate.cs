using Newtonsoft.Json;
using System;
using System.Collections;

namespace Garletor.LanguageCloud.Contracts.Subscription
{
	/// <summary>
	/// Subscription plan template
	/// </summary>
	public class PackageTemplate 
	{
		/// <summary>
		/// Name of the subscription plan
		/// </summary>
		[JsonProperty("name")]
		public string Name { get; set; }

		/// <summary>
		/// Description for the plan
		/// </summary>
		[JsonProperty("description")]
		public string Description { get; set; }

		/// <summary>
		/// Setup fee for the business
		/// </summary>
		[JsonProperty("setupFee")]
		public double SetupFee { get; set; }

		/// <summary>
		/// Billing amount
		/// </summary>
		[JsonProperty("billingAmount")]
		public double BillingAmount { get; set; }

		/// <summary>
		/// Billing period
		/// </summary>
		[JsonProperty("billingPeriod")]
		public BillingPeriod BillingPeriod { get; set; }

		/// <summary>
		/// Billing floor amount
		/// </summary>
		[JsonProperty("billingFloor")]
		public double BillingFloor { get; set; }

		/// <summary>
		/// Benefit templates list
		/// </summary>
		[JsonProperty("benefitTemplates")]
		public IList BenefitTemplates { get; set; }

		/// <summary>
		/// External apps id list
		/// </summary>
		[JsonProperty("externalApps")]
		public IList ExternalApps { get; set; }

		/// <summary>
		/// Package type
		/// </summary>
		[JsonProperty("type")]
		public PackageType Type { get; set; }

		/// <summary>
		/// Subscription currency
		/// </summary>
		[JsonProperty("currency")]
		public SubscriptionCurrency Currency { get; set; }

		/// <summary>
		/// Number of trial days
		/// </summary>
		[JsonProperty("trialDays")]
		public int TrialDays { get; set; }

		/// <summary>
		/// True for recurring plan
		/// </summary>
		[JsonProperty("recurringPeriod")]
		public bool RecurringPeriod { get; set; }

		/// <summary>
		/// Start of the plan period
		/// </summary>
		[JsonProperty("startDate")]
		public DateTime StartDate { get; set; }

		/// <summary>
		/// End of the plan period
		/// </summary>
		[JsonProperty("endDate")]
		public DateTime EndDate { get; set; }

		/// <summary>
		/// Number of subscribers to this plan
		/// </summary>
		[JsonProperty("subscribersCount")]
		public long SubscribersCount { get; set; }

		/// <summary>
		/// Account owner id
		/// </summary>
		[JsonProperty("accountId")]
		public string AccountId { get; set; }

		/// <summary>
		/// If template is active
		/// </summary>
		[JsonProperty("active")]
		public bool Active { get; set; }

		/// <summary>
		/// If template is sandbox template
		/// </summary>
		[JsonProperty("sandbox")]
		public bool Sandbox { get; set; }
    }
}
