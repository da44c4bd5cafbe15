namespace Garletor.LanguageCloud.Contracts
{
	/// <summary>
	/// Subscription currency
	/// </summary>
	public enum SubscriptionCurrency
	{
		/// <summary>
		/// Eur
		/// </summary>
		EUR,

		/// <summary>
		/// Usd
		/// </summary>
		USD,

		/// <summary>
		/// Gbp
		/// </summary>
		GBP
	}

}
