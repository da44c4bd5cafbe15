/*
 * Detail code strings that exceptions carry, such as SubscriptionInactive. They are const, so
 * their values are copied into callers when those are compiled.
 */
namespace Garletor.LanguageCloud.TerminologyProvider.Authentication
{
    public static class LanguageCloudDetailCodes
    {
        public const string SubscriptionInactive = "inactive.subscription";
        public const string LimitExceeded = "limit.exceeded";
        public const string DuplicateEngineLabel = "duplicate";
        public const string FeedbackNotSupported = "disabled";
        public const string Error_Code_InsufficientAuthorization = "insufficient.authorization";
        public const string QuotaReached = "quota.reached";
    }
}
