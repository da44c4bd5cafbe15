using Newtonsoft.Json;
using System;
using System.Collections;

namespace Garletor.LanguageCloud.Contracts.Subscription
{
	/// <summary>
	/// Subscription details 
	/// </summary>
	public class SubscriptionDetails 
	{
		/// <summary>
		/// Subscription plan id 
		/// </summary>
		[JsonProperty ("packageTemplateId")]
		public string PackageTemplateId { get; set; }

		/// <summary>
		/// Anniversary of when the plan was generated 
		/// </summary>
		[JsonProperty ("anniversary")]
		public DateTime Anniversary { get; set; }

		/// <summary>
		/// Vertical details applied with plan application 
		/// </summary>
		[JsonProperty ("verticalSubscriptionDetailsList")]
		public IList VerticalSubscriptionDetailsList { get; set; }

		/// <summary>
		/// Termbase details applied with plan application 
		/// </summary>
		[JsonProperty ("termbaseSubscriptionDetailsList")]
		public IList TermbaseSubscriptionDetailsList { get; set; }

		/// <summary>
		/// Subscription plan start date 
		/// </summary>
		[JsonProperty ("startDate")]
		public DateTime StartDate { get; set; }

		/// <summary>
		/// Subscription plan end date 
		/// </summary>
		[JsonProperty("endDate")]
		public DateTime EndDate { get; set; }

		/// <summary>
		/// Extra usage applied in plan 
		/// </summary>
		[JsonProperty("extraUsageAmountLimit")]
		public long ExtraUsageAmountLimit { get; set; }

		/// <summary>
		/// Extra character count allowed in plan 
		/// </summary>
		[JsonProperty("extraUsageCharacterLimit")]
		public long ExtraUsageCharacterLimit { get; set; }

    }
}
