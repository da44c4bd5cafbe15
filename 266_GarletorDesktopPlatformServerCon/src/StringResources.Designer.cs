namespace Garletor.Desktop.Platform.ServerConnectionPlugin {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.Desktop.Platform.ServerConnectionPlugin.StringResources", typeof(StringResources).Assembly);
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
        
        internal static string AddEditServerDialog_AddServer {
            get {
                return ResourceManager.GetString("AddEditServerDialog_AddServer", resourceCulture);
            }
        }
        
        internal static string AddEditServerDialog_EditServer {
            get {
                return ResourceManager.GetString("AddEditServerDialog_EditServer", resourceCulture);
            }
        }
        
        internal static string AddEditServerDialog_Messages_Error_NoServerAddressSpecified {
            get {
                return ResourceManager.GetString("AddEditServerDialog_Messages_Error_NoServerAddressSpecified", resourceCulture);
            }
        }
        
        internal static string ApplicationServerNotReachable {
            get {
                return ResourceManager.GetString("ApplicationServerNotReachable", resourceCulture);
            }
        }
        
        internal static string AuthenticationWizardPage_Description {
            get {
                return ResourceManager.GetString("AuthenticationWizardPage_Description", resourceCulture);
            }
        }
        
        internal static string AuthenticationWizardPage_Name {
            get {
                return ResourceManager.GetString("AuthenticationWizardPage_Name", resourceCulture);
            }
        }
        
        internal static string ChangePasswordBuiltInUserError_Text {
            get {
                return ResourceManager.GetString("ChangePasswordBuiltInUserError_Text", resourceCulture);
            }
        }
        
        internal static string ChangePasswordBuiltInUserError_Title {
            get {
                return ResourceManager.GetString("ChangePasswordBuiltInUserError_Title", resourceCulture);
            }
        }
        
        internal static string ChangePasswordCustomUserError_Text {
            get {
                return ResourceManager.GetString("ChangePasswordCustomUserError_Text", resourceCulture);
            }
        }
        
        internal static string ChangePasswordUserError_Text {
            get {
                return ResourceManager.GetString("ChangePasswordUserError_Text", resourceCulture);
            }
        }
        
        internal static string ChangePasswordUserError_Title {
            get {
                return ResourceManager.GetString("ChangePasswordUserError_Title", resourceCulture);
            }
        }
        
        internal static string ChangePasswordDialog_ConfirmPassword {
            get {
                return ResourceManager.GetString("ChangePasswordDialog_ConfirmPassword", resourceCulture);
            }
        }
        
        internal static string ChangePasswordDialog_NewPassword {
            get {
                return ResourceManager.GetString("ChangePasswordDialog_NewPassword", resourceCulture);
            }
        }
        
        internal static string ChangePasswordDialog_OldPassword {
            get {
                return ResourceManager.GetString("ChangePasswordDialog_OldPassword", resourceCulture);
            }
        }
        
        internal static string ChangePasswordDialog_PasswordsDiffer {
            get {
                return ResourceManager.GetString("ChangePasswordDialog_PasswordsDiffer", resourceCulture);
            }
        }
        
        internal static string ChangePasswordDialog_Title {
            get {
                return ResourceManager.GetString("ChangePasswordDialog_Title", resourceCulture);
            }
        }
        
        internal static string ChangePasswordDialog_WrongOldPassword {
            get {
                return ResourceManager.GetString("ChangePasswordDialog_WrongOldPassword", resourceCulture);
            }
        }
        
        internal static string ChangePassword_Success {
            get {
                return ResourceManager.GetString("ChangePassword_Success", resourceCulture);
            }
        }
        
        internal static string CredentialControl_SpecifyPassword {
            get {
                return ResourceManager.GetString("CredentialControl_SpecifyPassword", resourceCulture);
            }
        }
        
        internal static string CredentialControl_SpecifyUsername {
            get {
                return ResourceManager.GetString("CredentialControl_SpecifyUsername", resourceCulture);
            }
        }
        
        internal static string CredentialControl_SpecifyUsernameInCorrectFormat {
            get {
                return ResourceManager.GetString("CredentialControl_SpecifyUsernameInCorrectFormat", resourceCulture);
            }
        }
        
        internal static string DrarovexServerVersionNoLongerSupported {
            get {
                return ResourceManager.GetString("DrarovexServerVersionNoLongerSupported", resourceCulture);
            }
        }
        
        internal static string ErrorUriNotSupported {
            get {
                return ResourceManager.GetString("ErrorUriNotSupported", resourceCulture);
            }
        }
        
        internal static string GSVersionNotSupported {
            get {
                return ResourceManager.GetString("GSVersionNotSupported", resourceCulture);
            }
        }
        
        internal static string IdentityProvider_GarletorAuthentication {
            get {
                return ResourceManager.GetString("IdentityProvider_GarletorAuthentication", resourceCulture);
            }
        }
        
        internal static string IdentityProvider_WindowsAuthentication {
            get {
                return ResourceManager.GetString("IdentityProvider_WindowsAuthentication", resourceCulture);
            }
        }
        
        internal static string Messages_Error_InvalidPort {
            get {
                return ResourceManager.GetString("Messages_Error_InvalidPort", resourceCulture);
            }
        }
        
        internal static string Messages_Error_InvalidServer {
            get {
                return ResourceManager.GetString("Messages_Error_InvalidServer", resourceCulture);
            }
        }
        
        internal static string MultiTerm_Service_Not_Available_Error {
            get {
                return ResourceManager.GetString("MultiTerm_Service_Not_Available_Error", resourceCulture);
            }
        }
        
        internal static string ServerConnectionWizardPage_Description {
            get {
                return ResourceManager.GetString("ServerConnectionWizardPage_Description", resourceCulture);
            }
        }
        
        internal static string ServerConnectionWizardPage_Name {
            get {
                return ResourceManager.GetString("ServerConnectionWizardPage_Name", resourceCulture);
            }
        }
        
        internal static string ServersDialog_Available {
            get {
                return ResourceManager.GetString("ServersDialog_Available", resourceCulture);
            }
        }
        
        internal static string ServersDialog_ClearCredentials {
            get {
                return ResourceManager.GetString("ServersDialog_ClearCredentials", resourceCulture);
            }
        }
        
        internal static string ServersDialog_CommunicationError {
            get {
                return ResourceManager.GetString("ServersDialog_CommunicationError", resourceCulture);
            }
        }
        
        internal static string ServersDialog_Connecting {
            get {
                return ResourceManager.GetString("ServersDialog_Connecting", resourceCulture);
            }
        }
        
        internal static string ServersDialog_ContactingServer {
            get {
                return ResourceManager.GetString("ServersDialog_ContactingServer", resourceCulture);
            }
        }
        
        internal static string ServersDialog_Error_FailureToRetrieveServerDetails {
            get {
                return ResourceManager.GetString("ServersDialog_Error_FailureToRetrieveServerDetails", resourceCulture);
            }
        }
        
        internal static string ServersDialog_InvalidCredentials {
            get {
                return ResourceManager.GetString("ServersDialog_InvalidCredentials", resourceCulture);
            }
        }
        
        internal static string ServersDialog_NameHeaderCaption {
            get {
                return ResourceManager.GetString("ServersDialog_NameHeaderCaption", resourceCulture);
            }
        }
        
        internal static string ServersDialog_NotAvailable {
            get {
                return ResourceManager.GetString("ServersDialog_NotAvailable", resourceCulture);
            }
        }
        
        internal static string ServersDialog_Questions_ReallyDeleteServer {
            get {
                return ResourceManager.GetString("ServersDialog_Questions_ReallyDeleteServer", resourceCulture);
            }
        }
        
        internal static string ServersDialog_StatusHeaderCaption {
            get {
                return ResourceManager.GetString("ServersDialog_StatusHeaderCaption", resourceCulture);
            }
        }
        
        internal static string ServersDialog_Title_Connecting {
            get {
                return ResourceManager.GetString("ServersDialog_Title_Connecting", resourceCulture);
            }
        }
        
        internal static string ServersDialog_Title_Setup {
            get {
                return ResourceManager.GetString("ServersDialog_Title_Setup", resourceCulture);
            }
        }
        
        internal static string Sso_CertificateError {
            get {
                return ResourceManager.GetString("Sso_CertificateError", resourceCulture);
            }
        }
    }
}
