namespace Garletor.LanguagePlatform.MTConnectors.BeGlobalCommunity {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    internal class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal StringResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.LanguagePlatform.MTConnectors.BeGlobalCommunity.StringResources", typeof(StringResources).Assembly);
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
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The user has not been registered by a Community invitation or other manual registration..
        /// </summary>
        internal static string BeGlobal_UserNotRegistered {
            get {
                return ResourceManager.GetString("BeGlobal_UserNotRegistered", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The user email address you provided is not validated as yet..
        /// </summary>
        internal static string BeGlobal_UserNotValidated {
            get {
                return ResourceManager.GetString("BeGlobal_UserNotValidated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to an GARLETOR BeGlobal Community account already exists, using the email address you provided. 
        ///Valid credentials will be stored. </summary>
        internal static string CommunityAccountWizard_FinalPage_AlreadyExists {
            get {
                return ResourceManager.GetString("CommunityAccountWizard_FinalPage_AlreadyExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have now registered for an GARLETOR BeGlobal Community account, and may utilise the BeGlobal Community Self-Service portal and BeGlobal translation options..
        /// </summary>
        internal static string CommunityAccountWizard_FinalPage_TextLine1 {
            get {
                return ResourceManager.GetString("CommunityAccountWizard_FinalPage_TextLine1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to It may take a few minutes for your Community account to be activated..
        /// </summary>
        internal static string CommunityAccountWizard_FinalPage_TextLine3 {
            get {
                return ResourceManager.GetString("CommunityAccountWizard_FinalPage_TextLine3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Use TM credentials for your BeGlobal account. If you already have an account with BeGlobal please enter corresponding credentials..
        /// </summary>
        internal static string CommunityAccountWizard_FinalPage_TextLine4 {
            get {
                return ResourceManager.GetString("CommunityAccountWizard_FinalPage_TextLine4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GARLETOR BeGlobal Community account format error.
        /// </summary>
        internal static string CommunityAccountWizard_WindowTitle {
            get {
                return ResourceManager.GetString("CommunityAccountWizard_WindowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The current account is connected and available.
        /// </summary>
        internal static string ConnectionTest_AllGood {
            get {
                return ResourceManager.GetString("ConnectionTest_AllGood", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error ocurred while trying to connect to the GARLETOR BeGlobal Service. Please verify your settings and try again later..
        /// </summary>
        internal static string ConnectionTest_GeneralException {
            get {
                return ResourceManager.GetString("ConnectionTest_GeneralException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The GARLETOR BeGlobal Community translation service is currently unavailable. Please check the server status on the web site or try again later..
        /// </summary>
        internal static string ConnectionTest_NoConnection {
            get {
                return ResourceManager.GetString("ConnectionTest_NoConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        internal static string ConnectionTest_OK {
            get {
                return ResourceManager.GetString("ConnectionTest_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The service returned an error message: {0}.
        /// </summary>
        internal static string EMSG_ErrorInResponse {
            get {
                return ResourceManager.GetString("EMSG_ErrorInResponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Language Direction specified is not supported by the BeGlobalCommunity MT Provider.
        /// </summary>
        internal static string EMSG_InvalidLanguageDirection {
            get {
                return ResourceManager.GetString("EMSG_InvalidLanguageDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The response data was not TMX formatted correctly.
        /// </summary>
        internal static string EMSG_InvalidTMX {
            get {
                return ResourceManager.GetString("EMSG_InvalidTMX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The number of translation units returned doesn&apos;t match the number of input translation units.
        /// </summary>
        internal static string EMSG_InvalidTranslationCount {
            get {
                return ResourceManager.GetString("EMSG_InvalidTranslationCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The URI provided does not belong to the BeGlobal Provider..
        /// </summary>
        internal static string EMSG_ProviderInvalidType {
            get {
                return ResourceManager.GetString("EMSG_ProviderInvalidType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The GARLETORBeGlobal Community machine translation server did not return a result in time..
        /// </summary>
        internal static string EMSG_TimeoutOrError {
            get {
                return ResourceManager.GetString("EMSG_TimeoutOrError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This object has not been initialized yet..
        /// </summary>
        internal static string EMSG_Uninitialized {
            get {
                return ResourceManager.GetString("EMSG_Uninitialized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Are you sure you want to send a request to register at GARLETOR BeGlobal Community?.
        /// </summary>
        internal static string GWCommunityUserDetailsWizardPage_ConfirmCreate {
            get {
                return ResourceManager.GetString("GWCommunityUserDetailsWizardPage_ConfirmCreate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Confirm Register GARLETOR BeGlobal Community.
        /// </summary>
        internal static string GWCommunityUserDetailsWizardPage_ConfirmCreateTitle {
            get {
                return ResourceManager.GetString("GWCommunityUserDetailsWizardPage_ConfirmCreateTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please add a valid email address.
        /// </summary>
        internal static string GWCommunityUserDetailsWizardPageControl_ValidateEmail {
            get {
                return ResourceManager.GetString("GWCommunityUserDetailsWizardPageControl_ValidateEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter First Name.
        /// </summary>
        internal static string GWCommunityUserDetailsWizardPageControl_ValidateFirstName {
            get {
                return ResourceManager.GetString("GWCommunityUserDetailsWizardPageControl_ValidateFirstName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please enter Last Name.
        /// </summary>
        internal static string GWCommunityUserDetailsWizardPageControl_ValidateLastName {
            get {
                return ResourceManager.GetString("GWCommunityUserDetailsWizardPageControl_ValidateLastName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please accept Terms and Conditions.
        /// </summary>
        internal static string GWCommunityUserDetailsWizardPageControl_ValidateTandC {
            get {
                return ResourceManager.GetString("GWCommunityUserDetailsWizardPageControl_ValidateTandC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Registration failed.
        /// </summary>
        internal static string RegistrationFailed {
            get {
                return ResourceManager.GetString("RegistrationFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GARLETOR BeGlobal Community Invitation.
        /// </summary>
        internal static string ResendEmailMsgBoxTitle {
            get {
                return ResourceManager.GetString("ResendEmailMsgBoxTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Community invitation was successfully resent..
        /// </summary>
        internal static string ResentEmail {
            get {
                return ResourceManager.GetString("ResentEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GARLETOR BeGlobal Community Connection Test.
        /// </summary>
        internal static string TestConnectionMsgBoxTitle {
            get {
                return ResourceManager.GetString("TestConnectionMsgBoxTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Translation Memory on GARLETOR BeGlobal Community site.
        /// </summary>
        internal static string TranslationProviderWinFormsUI_TypeDescription {
            get {
                return ResourceManager.GetString("TranslationProviderWinFormsUI_TypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BeGlobalCommunity Translation Memory.
        /// </summary>
        internal static string TranslationProviderWinFormsUI_TypeName {
            get {
                return ResourceManager.GetString("TranslationProviderWinFormsUI_TypeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        internal static string WizardButton_Close {
            get {
                return ResourceManager.GetString("WizardButton_Close", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Finish.
        /// </summary>
        internal static string WizardButton_Finish {
            get {
                return ResourceManager.GetString("WizardButton_Finish", resourceCulture);
            }
        }
    }
}
