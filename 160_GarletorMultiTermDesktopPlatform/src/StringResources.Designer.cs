namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.StringResources", typeof(StringResources).Assembly);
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
        
        internal static string AddEditServerDialog_CannotShowLess {
            get {
                return ResourceManager.GetString("AddEditServerDialog_CannotShowLess", resourceCulture);
            }
        }
        
        internal static string AddEditServerDialog_DefaultConnectionProfileName {
            get {
                return ResourceManager.GetString("AddEditServerDialog_DefaultConnectionProfileName", resourceCulture);
            }
        }
        
        internal static string AddEditServerDialog_DefaultNewServerName {
            get {
                return ResourceManager.GetString("AddEditServerDialog_DefaultNewServerName", resourceCulture);
            }
        }
        
        internal static string AddEditServerDialog_EditServer {
            get {
                return ResourceManager.GetString("AddEditServerDialog_EditServer", resourceCulture);
            }
        }
        
        internal static string AddEditServerDialog_ErrorMessages_NoServerConnectionProfile {
            get {
                return ResourceManager.GetString("AddEditServerDialog_ErrorMessages_NoServerConnectionProfile", resourceCulture);
            }
        }
        
        internal static string AddEditServerDialog_LessButton {
            get {
                return ResourceManager.GetString("AddEditServerDialog_LessButton", resourceCulture);
            }
        }
        
        internal static string AddEditServerDialog_LogonServer {
            get {
                return ResourceManager.GetString("AddEditServerDialog_LogonServer", resourceCulture);
            }
        }
        
        internal static string AddEditServerDialog_Messages_Error_ConnectionProfileAlreadyExists {
            get {
                return ResourceManager.GetString("AddEditServerDialog_Messages_Error_ConnectionProfileAlreadyExists", resourceCulture);
            }
        }
        
        internal static string AddEditServerDialog_Messages_Error_DuplicateNameSpecified {
            get {
                return ResourceManager.GetString("AddEditServerDialog_Messages_Error_DuplicateNameSpecified", resourceCulture);
            }
        }
        
        internal static string AddEditServerDialog_Messages_Error_InvalidLocalDataFolder {
            get {
                return ResourceManager.GetString("AddEditServerDialog_Messages_Error_InvalidLocalDataFolder", resourceCulture);
            }
        }
        
        internal static string AddEditServerDialog_Messages_Error_NoInstanceSpecified {
            get {
                return ResourceManager.GetString("AddEditServerDialog_Messages_Error_NoInstanceSpecified", resourceCulture);
            }
        }
        
        internal static string AddEditServerDialog_Messages_Error_NoNameSpecified {
            get {
                return ResourceManager.GetString("AddEditServerDialog_Messages_Error_NoNameSpecified", resourceCulture);
            }
        }
        
        internal static string AddEditServerDialog_Messages_Error_NoServerAddressSpecified {
            get {
                return ResourceManager.GetString("AddEditServerDialog_Messages_Error_NoServerAddressSpecified", resourceCulture);
            }
        }
        
        internal static string AddEditServerDialog_MoreButton {
            get {
                return ResourceManager.GetString("AddEditServerDialog_MoreButton", resourceCulture);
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
        
        internal static string ChangePassword_Error_IdenticalPassword {
            get {
                return ResourceManager.GetString("ChangePassword_Error_IdenticalPassword", resourceCulture);
            }
        }
        
        internal static string ChangePassword_Error_Unsafe {
            get {
                return ResourceManager.GetString("ChangePassword_Error_Unsafe", resourceCulture);
            }
        }
        
        internal static string ChangePassword_Success {
            get {
                return ResourceManager.GetString("ChangePassword_Success", resourceCulture);
            }
        }
        
        internal static string ChangePassword_Success_Title {
            get {
                return ResourceManager.GetString("ChangePassword_Success_Title", resourceCulture);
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
        
        internal static string CredentialControl_WindowsAuthentication {
            get {
                return ResourceManager.GetString("CredentialControl_WindowsAuthentication", resourceCulture);
            }
        }
        
        internal static string CredentialControl_WindowsAuthentication_CurrentUser {
            get {
                return ResourceManager.GetString("CredentialControl_WindowsAuthentication_CurrentUser", resourceCulture);
            }
        }
        
        internal static string CredentialsControl_WindowsUserPlaceholder {
            get {
                return ResourceManager.GetString("CredentialsControl_WindowsUserPlaceholder", resourceCulture);
            }
        }
        
        internal static string DefaultServerConnectionUIManager_AddButtonText {
            get {
                return ResourceManager.GetString("DefaultServerConnectionUIManager_AddButtonText", resourceCulture);
            }
        }
        
        internal static string DefaultServerConnectionUIManager_ConnectionTypeName {
            get {
                return ResourceManager.GetString("DefaultServerConnectionUIManager_ConnectionTypeName", resourceCulture);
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
        
        internal static string LogonDialog_Mixed_MultipleProfiles {
            get {
                return ResourceManager.GetString("LogonDialog_Mixed_MultipleProfiles", resourceCulture);
            }
        }
        
        internal static string LogonDialog_Mixed_SingleProfile {
            get {
                return ResourceManager.GetString("LogonDialog_Mixed_SingleProfile", resourceCulture);
            }
        }
        
        internal static string LogonDialog_Garletor_MultipleProfiles {
            get {
                return ResourceManager.GetString("LogonDialog_Garletor_MultipleProfiles", resourceCulture);
            }
        }
        
        internal static string LogonDialog_Garletor_SingleProfile {
            get {
                return ResourceManager.GetString("LogonDialog_Garletor_SingleProfile", resourceCulture);
            }
        }
        
        internal static string LogonDialog_Team_MultipleProfiles {
            get {
                return ResourceManager.GetString("LogonDialog_Team_MultipleProfiles", resourceCulture);
            }
        }
        
        internal static string LogonDialog_Team_SingleProfile {
            get {
                return ResourceManager.GetString("LogonDialog_Team_SingleProfile", resourceCulture);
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
        
        internal static string Messages_Error_InvalidServerPath {
            get {
                return ResourceManager.GetString("Messages_Error_InvalidServerPath", resourceCulture);
            }
        }
        
        internal static string Messages_Warning_CurrentlyLoggedOnAsDifferentUser {
            get {
                return ResourceManager.GetString("Messages_Warning_CurrentlyLoggedOnAsDifferentUser", resourceCulture);
            }
        }
        
        internal static string ServerConnectionProfileDialog_Messages_Error_DuplicateName {
            get {
                return ResourceManager.GetString("ServerConnectionProfileDialog_Messages_Error_DuplicateName", resourceCulture);
            }
        }
        
        internal static string ServerConnectionProfileDialog_Messages_Error_InvalidPortSpecified {
            get {
                return ResourceManager.GetString("ServerConnectionProfileDialog_Messages_Error_InvalidPortSpecified", resourceCulture);
            }
        }
        
        internal static string ServerConnectionProfileDialog_Messages_Error_NoNameSpecified {
            get {
                return ResourceManager.GetString("ServerConnectionProfileDialog_Messages_Error_NoNameSpecified", resourceCulture);
            }
        }
        
        internal static string ServerConnectionProfileDialog_Messages_Error_NoServerSpecified {
            get {
                return ResourceManager.GetString("ServerConnectionProfileDialog_Messages_Error_NoServerSpecified", resourceCulture);
            }
        }
        
        internal static string ServerConnectionService_CorruptConnectionsFile {
            get {
                return ResourceManager.GetString("ServerConnectionService_CorruptConnectionsFile", resourceCulture);
            }
        }
        
        internal static string ServerConnectionService_FailedToSaveConnections {
            get {
                return ResourceManager.GetString("ServerConnectionService_FailedToSaveConnections", resourceCulture);
            }
        }
        
        internal static string ServerConnectionService_LoggingOnToX {
            get {
                return ResourceManager.GetString("ServerConnectionService_LoggingOnToX", resourceCulture);
            }
        }
        
        internal static string ServerConnectionService_NoConnectionToServer {
            get {
                return ResourceManager.GetString("ServerConnectionService_NoConnectionToServer", resourceCulture);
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
        
        internal static string ServerConnectionWorker_ServerConnectionError {
            get {
                return ResourceManager.GetString("ServerConnectionWorker_ServerConnectionError", resourceCulture);
            }
        }
        
        internal static string ServerLogonDialog_Title {
            get {
                return ResourceManager.GetString("ServerLogonDialog_Title", resourceCulture);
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
        
        internal static string ServersDialog_Connected {
            get {
                return ResourceManager.GetString("ServersDialog_Connected", resourceCulture);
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
        
        internal static string ServersDialog_NotConnected {
            get {
                return ResourceManager.GetString("ServersDialog_NotConnected", resourceCulture);
            }
        }
        
        internal static string ServersDialog_NotKnown {
            get {
                return ResourceManager.GetString("ServersDialog_NotKnown", resourceCulture);
            }
        }
        
        internal static string ServersDialog_NoUser {
            get {
                return ResourceManager.GetString("ServersDialog_NoUser", resourceCulture);
            }
        }
        
        internal static string ServersDialog_Offline {
            get {
                return ResourceManager.GetString("ServersDialog_Offline", resourceCulture);
            }
        }
        
        internal static string ServersDialog_OkButtonText {
            get {
                return ResourceManager.GetString("ServersDialog_OkButtonText", resourceCulture);
            }
        }
        
        internal static string ServersDialog_Questions_ReallyDeleteServer {
            get {
                return ResourceManager.GetString("ServersDialog_Questions_ReallyDeleteServer", resourceCulture);
            }
        }
        
        internal static string ServersDialog_ServerColumn {
            get {
                return ResourceManager.GetString("ServersDialog_ServerColumn", resourceCulture);
            }
        }
        
        internal static string ServersDialog_StatusColumn {
            get {
                return ResourceManager.GetString("ServersDialog_StatusColumn", resourceCulture);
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
        
        internal static string ServersDialog_TypeHeaderCaption {
            get {
                return ResourceManager.GetString("ServersDialog_TypeHeaderCaption", resourceCulture);
            }
        }
    }
}
