/*
 * Plain data holder pairing a benefit name with a numeric size, exposed as ISubscriptionBenefit.
 */
using Garletor.Platform.Interfaces.Licensing.Subscription;

namespace Garletor.TranslationStudio.LanguageCloud.Subscription.Domain
{
	class SubscriptionBenefit : ISubscriptionBenefit
	{
		public string Name
		{
			get;
			set;
		}

		public long Size
		{
			get;
			set;
		}
	}
}
