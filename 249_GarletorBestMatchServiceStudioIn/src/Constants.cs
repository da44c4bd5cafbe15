/*
 * Holds the integration's shared settings as constants. They cover error detail names and values,
 * relative cloud page paths, authorization endpoints with their OAuth parameters, cloud error code
 * identifiers and token claim names. Most are compile-time constants. The few `static readonly`
 * fields are set once when the class is first used, and `CredentialsFilePath` needs that because
 * it combines the per-user application data folder with a file name at run time.
 */
using System.IO;
using Garletor.Versioning;

namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    public static class Constants
    {
        public const string StudioProductId = "Studio 2014 SP2";
        public const string Error_Name_Benefit = "benefit";
        public const string Error_Name_Subscription = "subscription";
        public const string Error_Name_Engine = "engine";
        public const string Error_Value_Termbase = "termbase";
        public const string Error_Value_Vertical = "vertical";
        public const string Error_Value_Character = "character";
        public const string Error_Value_Studio = "studio";
        public const string Error_Name_Task = "task";
        public const string Error_Authorization = "authorization";
        public const string SubscriptionLicensingHelpId = "Subscription_Licensing";
        /// <summary>
        /// Format string: `{0}` receives the account value, so the result has the form
        /// "t/&lt;value&gt;/".
        /// </summary>
        public const string AccountPlaceholder = @"t/{0}/";

        public const string CloudHomePage = "dashboard";
        public const string LanguageCloudNewTranslationEnginePage = "resources/translation-engines/new";
        public const string LanguageCloudFieldTemplatesPage = "resources/field-templates";
        public const string LanguageCloudNewFieldTemplatePage = "resources/field-templates/new";
        public const string LanguageCloudLangProcessingRulesPage = "resources/language-resources";
        public const string LanguageCloudNewLangProcessingRulePage = "resources/language-resources/new";
        public const string LanguageCloudNewPricingModelPage = "resources/pricing/new";
        /// <summary>
        /// This path ends in a slash, unlike most of the other page paths, so anything appended to
        /// it needs no separator.
        /// </summary>
        public const string LanguageCloudFindPricingModelPage = "resources/pricing/";
        public const string LanguageCloudNewFileTypeConfiguration = "resources/file-type-settings/new";
        public const string LanguageCloudNewProjectTemplateConfiguration = "resources/project-templates/new";
        public const string LanguageCloudNewCustomerPage = @"customers/new";
        public const string LanguageCloudCustomerPage = @"customers";
        public const string LanguageCloudNewWorkflowPage = "resources/workflows/new";
        public const string LanguageCloudFindWorkflowPage = "resources/workflows/";

        public const string CloudHealthCheck = "/studio-bff/v1/health-check";
        public const string ReleaseSession = "/sessions/release";
        public const string LoginCompleteRedirectUrl = "https://www.garletor.com/";
        public const string AuthorizationUrl = "/authorize";
        /// <summary>
        /// S256 is the PKCE method that sends a SHA-256 hash of the code verifier as the challenge.
        /// </summary>
        public const string CodeChallengeMethod = "S256";
        public const string GrantTypeAuthorizationCode = "authorization_code";
        public const string GrantTypeRefreshToken = "refresh_token";
        public static readonly string Offline = "Offline";
        /// <summary>
        /// Under OpenID Connect, the `offline_access` scope requests a refresh token, which the
        /// `refresh_token` grant type above then uses.
        /// </summary>
        public const string TokenScopes = "openid email profile offline_access";
        public const string PersistFilePath = "LanguageCloudMachineTranslation.bin";
        public const int RefreshTimerCallbackDuration = 60000; // every 1 minute

        public static readonly string LC_Notification_NoAccountGroupId = "SignInToGARLETORLanguageCloudGroupId";
        public static readonly string Error_LC_Auth_User_Not_Linked_To_OOS = "Account already exists.";
        public static readonly string Error_LC_Auth_User_Not_Linked_To_Multiple_OOS = "Too many OOS Accounts. Contact Support.";
        /// <summary>
        /// Resolved once at type initialization, so a later change to the user data path does not
        /// affect it.
        /// </summary>
        public static readonly string CredentialsFilePath = Path.Combine(VersionedPaths.UserAppDataPath, PersistFilePath);

        #region CloudError Reasons
        /// <summary>
        /// Each value is the same as its constant's name. `LanguageCloudExceptionMessageFormatter`
        /// compares codes against literals such as "ErrorCodeNotFound", so changing these values
        /// would break those matches.
        /// </summary>
        public const string ErrorCodeConcurrentAccess = "ErrorCodeConcurrentAccess";
        public const string ErrorCodeTooManyRequests = "ErrorCodeTooManyRequests";
        public const string ErrorCodeUriTooLong = "ErrorCodeUriTooLong";
        public const string ErrorCodeUnknown = "ErrorCodeUnknown";
        public const string ErrorCodeConnectionFailed = "ErrorCodeConnectionFailed";
        public const string ErrorCodeBadRequest = "ErrorCodeBadRequest";
        public const string ErrorCodeUnauthorized = "ErrorCodeUnauthorized";
        public const string ErrorCodeForbidden = "ErrorCodeForbidden";
        public const string ErrorCodeNotFound = "ErrorCodeNotFound";
        public const string ErrorCodeConflict = "ErrorCodeConflict";
        public const string ErrorCodeFlowException = "ErrorCodeFlowException";
        public const string ErrorCodeValidation = "ErrorCodeValidation";
        public const string ErrorCodeInternalServerError = "ErrorCodeInternalServerError";
        #endregion

        #region Token Validation
        public const string ScopeClaimName = "scope";
        public const string ConnectionClaimName = "https://daldavel.com/connection";
        public const string MfaClaimValue = "mfa";
        /// <summary>
        /// Under the JWT standard, `exp` holds the expiry time in seconds since the Unix epoch.
        /// </summary>
        public const string ExpirationClaimName = "exp";
        #endregion
    }
}
