namespace Garletor.BestMatchServiceStudioIntegration.Common {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.BestMatchServiceStudioIntegration.Common.StringResources", typeof(StringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AccessForbiddenMessageTitleFormat {
            get {
                return ResourceManager.GetString("AccessForbiddenMessageTitleFormat", resourceCulture);
            }
        }
        
        public static string AccessUnauthorizedMessageTitleFormat {
            get {
                return ResourceManager.GetString("AccessUnauthorizedMessageTitleFormat", resourceCulture);
            }
        }
        
        public static string CancelButton {
            get {
                return ResourceManager.GetString("CancelButton", resourceCulture);
            }
        }
        
        public static string Connectivity {
            get {
                return ResourceManager.GetString("Connectivity", resourceCulture);
            }
        }
        
        public static string ErrorCodeConcurrentAccessMessage {
            get {
                return ResourceManager.GetString("ErrorCodeConcurrentAccessMessage", resourceCulture);
            }
        }
        
        public static string ErrorCodeInvalidRequestMessage {
            get {
                return ResourceManager.GetString("ErrorCodeInvalidRequestMessage", resourceCulture);
            }
        }
        
        public static string FailedToOpenWebPage {
            get {
                return ResourceManager.GetString("FailedToOpenWebPage", resourceCulture);
            }
        }
        
        public static string FailedToStartVideo_Title {
            get {
                return ResourceManager.GetString("FailedToStartVideo_Title", resourceCulture);
            }
        }
        
        public static string GeneralErrorMessageTitleFormat {
            get {
                return ResourceManager.GetString("GeneralErrorMessageTitleFormat", resourceCulture);
            }
        }
        
        public static string LC_Authentication_User_Not_Linked_To_Multiple_OOS {
            get {
                return ResourceManager.GetString("LC_Authentication_User_Not_Linked_To_Multiple_OOS", resourceCulture);
            }
        }
        
        public static string LC_Authentication_User_Not_Linked_To_OOS {
            get {
                return ResourceManager.GetString("LC_Authentication_User_Not_Linked_To_OOS", resourceCulture);
            }
        }
        
        public static string LC_LoginMessages_DuplicateAccountIds {
            get {
                return ResourceManager.GetString("LC_LoginMessages_DuplicateAccountIds", resourceCulture);
            }
        }
        
        public static string LC_LoginMessages_IpRestricted {
            get {
                return ResourceManager.GetString("LC_LoginMessages_IpRestricted", resourceCulture);
            }
        }
        
        public static string LC_LoginWindow_Title {
            get {
                return ResourceManager.GetString("LC_LoginWindow_Title", resourceCulture);
            }
        }
        
        public static string LC_MfaValidationRequired {
            get {
                return ResourceManager.GetString("LC_MfaValidationRequired", resourceCulture);
            }
        }
        
        public static string LC_Notification_NoAccountDetails {
            get {
                return ResourceManager.GetString("LC_Notification_NoAccountDetails", resourceCulture);
            }
        }
        
        public static string LC_Notification_NoAccountGroup {
            get {
                return ResourceManager.GetString("LC_Notification_NoAccountGroup", resourceCulture);
            }
        }
        
        public static string LC_Notification_NoAccountTitle {
            get {
                return ResourceManager.GetString("LC_Notification_NoAccountTitle", resourceCulture);
            }
        }
        
        public static string LC_Notification_NoAccount_CreateAccount {
            get {
                return ResourceManager.GetString("LC_Notification_NoAccount_CreateAccount", resourceCulture);
            }
        }
        
        public static string LC_UnsuccesfulLogin_ErrorMessage {
            get {
                return ResourceManager.GetString("LC_UnsuccesfulLogin_ErrorMessage", resourceCulture);
            }
        }
        
        public static string LC_ValidationRequired {
            get {
                return ResourceManager.GetString("LC_ValidationRequired", resourceCulture);
            }
        }
        
        public static string LanguageCloudEror_MachineTranslationError {
            get {
                return ResourceManager.GetString("LanguageCloudEror_MachineTranslationError", resourceCulture);
            }
        }
        
        public static string LanguageCloudError_ConnectionError {
            get {
                return ResourceManager.GetString("LanguageCloudError_ConnectionError", resourceCulture);
            }
        }
        
        public static string LanguageCloudError_ConnectionFailed {
            get {
                return ResourceManager.GetString("LanguageCloudError_ConnectionFailed", resourceCulture);
            }
        }
        
        public static string LanguageCloudError_DuplicateEngineLabel {
            get {
                return ResourceManager.GetString("LanguageCloudError_DuplicateEngineLabel", resourceCulture);
            }
        }
        
        public static string LanguageCloudError_EngineNotFound {
            get {
                return ResourceManager.GetString("LanguageCloudError_EngineNotFound", resourceCulture);
            }
        }
        
        public static string LanguageCloudError_FeedbackNotSupported {
            get {
                return ResourceManager.GetString("LanguageCloudError_FeedbackNotSupported", resourceCulture);
            }
        }
        
        public static string LanguageCloudError_Forbidden {
            get {
                return ResourceManager.GetString("LanguageCloudError_Forbidden", resourceCulture);
            }
        }
        
        public static string LanguageCloudError_GatewayException {
            get {
                return ResourceManager.GetString("LanguageCloudError_GatewayException", resourceCulture);
            }
        }
        
        public static string LanguageCloudError_General {
            get {
                return ResourceManager.GetString("LanguageCloudError_General", resourceCulture);
            }
        }
        
        public static string LanguageCloudError_LimitExceeded {
            get {
                return ResourceManager.GetString("LanguageCloudError_LimitExceeded", resourceCulture);
            }
        }
        
        public static string LanguageCloudError_LimitReached {
            get {
                return ResourceManager.GetString("LanguageCloudError_LimitReached", resourceCulture);
            }
        }
        
        public static string LanguageCloudError_NotFound {
            get {
                return ResourceManager.GetString("LanguageCloudError_NotFound", resourceCulture);
            }
        }
        
        public static string LanguageCloudError_NotResourcesValidToTranslate {
            get {
                return ResourceManager.GetString("LanguageCloudError_NotResourcesValidToTranslate", resourceCulture);
            }
        }
        
        public static string LanguageCloudError_OfflineError {
            get {
                return ResourceManager.GetString("LanguageCloudError_OfflineError", resourceCulture);
            }
        }
        
        public static string LanguageCloudError_SubscriptionExpired {
            get {
                return ResourceManager.GetString("LanguageCloudError_SubscriptionExpired", resourceCulture);
            }
        }
        
        public static string LanguageCloudError_SubscriptionNoPackages {
            get {
                return ResourceManager.GetString("LanguageCloudError_SubscriptionNoPackages", resourceCulture);
            }
        }
        
        public static string LanguageCloudError_TranslationError {
            get {
                return ResourceManager.GetString("LanguageCloudError_TranslationError", resourceCulture);
            }
        }
        
        public static string LanguageCloudError_Unauthorized {
            get {
                return ResourceManager.GetString("LanguageCloudError_Unauthorized", resourceCulture);
            }
        }
        
        public static string LanguageCloudError_Validation {
            get {
                return ResourceManager.GetString("LanguageCloudError_Validation", resourceCulture);
            }
        }
        
        public static string LanguageCloudError_ValidationError {
            get {
                return ResourceManager.GetString("LanguageCloudError_ValidationError", resourceCulture);
            }
        }
        
        public static string MessageContent_ApiKeyLoginFailedMessage {
            get {
                return ResourceManager.GetString("MessageContent_ApiKeyLoginFailedMessage", resourceCulture);
            }
        }
        
        public static string ResourceNotFoundMessageTitleFormat {
            get {
                return ResourceManager.GetString("ResourceNotFoundMessageTitleFormat", resourceCulture);
            }
        }
        
        public static string StudioLicense_GoToWork {
            get {
                return ResourceManager.GetString("StudioLicense_GoToWork", resourceCulture);
            }
        }
        
        public static string StudioSubscription_GracePeriodExpired {
            get {
                return ResourceManager.GetString("StudioSubscription_GracePeriodExpired", resourceCulture);
            }
        }
        
        public static string StudioSubscription_LCRenewSubscription {
            get {
                return ResourceManager.GetString("StudioSubscription_LCRenewSubscription", resourceCulture);
            }
        }
        
        public static string StudioSubscription_LCSubscriptionExpired {
            get {
                return ResourceManager.GetString("StudioSubscription_LCSubscriptionExpired", resourceCulture);
            }
        }
        
        public static string StudioSubscription_NotWorkingInDomainNetwork {
            get {
                return ResourceManager.GetString("StudioSubscription_NotWorkingInDomainNetwork", resourceCulture);
            }
        }
        
        public static string StudioSubscription_ReconnectToInternet {
            get {
                return ResourceManager.GetString("StudioSubscription_ReconnectToInternet", resourceCulture);
            }
        }
        
        public static string MT_CharacterLimitNotificationTitle {
            get {
                return ResourceManager.GetString("MT_CharacterLimitNotificationTitle", resourceCulture);
            }
        }
        
        public static string MT_LimitReached {
            get {
                return ResourceManager.GetString("MT_LimitReached", resourceCulture);
            }
        }
        
        public static string MT_NotificationGroupTitle {
            get {
                return ResourceManager.GetString("MT_NotificationGroupTitle", resourceCulture);
            }
        }
        
        public static string ValidationErrorMessageTitleFormat {
            get {
                return ResourceManager.GetString("ValidationErrorMessageTitleFormat", resourceCulture);
            }
        }
    }
}
