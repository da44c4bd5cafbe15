/*
 * Decides from cached subscription state whether a user may translate. It checks, in order, for a
 * missing subscription, an expired one, and then the word quota unless skipQuotaCheck is set. The
 * first failing check returns false with its notification; otherwise the result is true with None.
 */
using Garletor.BestMatchServiceStudioIntegration.Common.UI;
using Garletor.Platform.Interfaces.Licensing.Subscription;

namespace Garletor.BestMatchServiceStudioIntegration.Common.Utils
{
	public static class SubscriptionVerifier 
	{

		public static (bool isOk, NotificationMessages notificationMessages) CanLcUserTranslate(ISubscriptionCache subscriptionCache, bool skipQuotaCheck)
		{
			if (subscriptionCache.HasSubscription == false)
			{
				return (false, NotificationMessages.LCNoSubscriptionPackage);
			}

			if (subscriptionCache.IsSubscriptionExpired == true)
			{
				return (false, NotificationMessages.LCSubscriptionIsExpired);
			}

			if (skipQuotaCheck == false && subscriptionCache.CanUserTranslate == false)
			{
				return (false, NotificationMessages.LCWordCountReached);
			}

			return (true, NotificationMessages.None);
		}
	}
}
