/*
 * Error codes that the limit and inactive-subscription exceptions pass to their base.
 */
namespace Garletor.LanguageCloud.Common.Exceptions
{
    public class LanguageCloudDetailCodes
    {
        public const string SubscriptionInactive = "inactive.subscription";
        public const string LimitExceeded = "limit.exceeded";
    }
}
