/*
 * Holds string constants for cloud error codes in two groups. The first group is lower-case detail
 * values, many dotted, such as "limit.exceeded". The second group is upper-case exception codes
 * joined by underscores, such as "VALIDATION_EXCEPTION". Using these constants keeps each exact
 * spelling in one place.
 */
namespace Garletor.BestMatchServiceStudioIntegration.Common.Exceptions
{
    public static class LanguageCloudDetailCodes
    {
        public const string ResourceInvalidCode = "invalid";
        public const string ResourceName = "resources";
        /// <summary>
        /// SubscriptionInactive is "inactive.subscription", while ErrorValueInactive is only
        /// "inactive"; the two never match the same string.
        /// </summary>
        public const string SubscriptionInactive = "inactive.subscription";
        public const string LimitExceeded = "limit.exceeded";
        /// <summary>
        /// LimitExceeded, LimitReached and QuotaReached are three different values, so a check for
        /// one does not catch the others.
        /// </summary>
        public const string LimitReached = "limit.reached";
        public const string DuplicateEngineLabel = "duplicate";
        public const string FeedbackNotSupported = "disabled";
        public const string Error_Code_InsufficientAuthorization = "insufficient.authorization";
        /// <summary>
        /// MissingStudioLicense and NotFound are camel case, unlike the other lower-case codes, so
        /// an ordinal comparison must keep this casing.
        /// </summary>
        public const string MissingStudioLicense = "missingStudioLicense";
        public const string NotFound = "notFound";
        public const string TranslationError = "translation.error";
        public const string ErrorValueInactive = "inactive";
        public const string ErrorValueMissing = "missing";
        public const string QuotaReached = "quota.reached";
        public const string Entitlement = "entitlement";
        public const string Timeout = "timeout";

        /// <summary>
        /// The upper-case exception codes start here.
        /// </summary>
        public const string ErrorCodeConcurrentAccess = "CONCURRENT_ACCESS";
        public const string ErrorCodeMTGatewayException = "MACHINE_TRANSLATION_GATEWAY_EXCEPTION";
        public const string ErrorCodeAuthenticationException = "AUTHENTICATION_EXCEPTION";
        public const string ErrorCodeAuthorizationException = "AUTHORIZATION_EXCEPTION";
        public const string ErrorCodeNotAuthorizedException = "NOT_AUTHORIZED_EXCEPTION";
        public const string ErrorCodeEntityNotFoundException = "ENTITY_NOT_FOUND_EXCEPTION";
        public const string ErrorCodeValidationException = "VALIDATION_EXCEPTION";
    }
}
