using Garletor.LanguageCloud.Contracts.Account.To;
using Garletor.LanguageCloud.Contracts.Web.To;

namespace Garletor.LanguageCloud.Contracts.Account
{
	/// <summary>
	/// Remote subscription service
	/// </summary>
	public interface IRemoteSubscriptionService
	{
		/// <summary>
		/// Retrieves a subscription
		/// </summary>
		/// <param name="subscriptionId">The unique id of the subscription</param>
		/// <returns>Subscription</returns>
		SubscriptionResponse GetSubscriptionById(string subscriptionId);

		/// <summary>
		/// Gets a subscription by providing the account id
		/// </summary>
		/// <param name="accountId">The account id</param>
		/// <returns>Subscription</returns>
		SubscriptionResponse AdminGetSubscription(string accountId);

		/// <summary>
		/// Check the subscription authorization
		/// </summary>
		/// <param name="subscriptionAuthorizationRequest">The request that stores the authorization details about the subscription</param>
		/// <returns>Generic response</returns>
		GenericResponse CheckSubscriptionAuthorization(SubscriptionAuthorizationRequest subscriptionAuthorizationRequest);
	}
}
