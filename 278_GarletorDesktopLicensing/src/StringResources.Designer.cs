namespace Garletor.DesktopLicensing {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal StringResources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.DesktopLicensing.StringResources", typeof(StringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AlternativeActivationOptions_MainTitle {
            get {
                return ResourceManager.GetString("AlternativeActivationOptions_MainTitle", resourceCulture);
            }
        }
        
        internal static string AlternativeActivationOptions_Text {
            get {
                return ResourceManager.GetString("AlternativeActivationOptions_Text", resourceCulture);
            }
        }
        
        internal static string BorrowLicenseControl_Error_EnterValidApprovalNumber {
            get {
                return ResourceManager.GetString("BorrowLicenseControl_Error_EnterValidApprovalNumber", resourceCulture);
            }
        }
        
        internal static string BorrowLicenseControl_Error_InvalidFormatApprovalNumber {
            get {
                return ResourceManager.GetString("BorrowLicenseControl_Error_InvalidFormatApprovalNumber", resourceCulture);
            }
        }
        
        internal static string BorrowLicenseControl_Error_UnrecognizedApprovalNumber {
            get {
                return ResourceManager.GetString("BorrowLicenseControl_Error_UnrecognizedApprovalNumber", resourceCulture);
            }
        }
        
        internal static string BorrowLicenseControl_SubTitle {
            get {
                return ResourceManager.GetString("BorrowLicenseControl_SubTitle", resourceCulture);
            }
        }
        
        internal static string BorrowLicenseControl_Title {
            get {
                return ResourceManager.GetString("BorrowLicenseControl_Title", resourceCulture);
            }
        }
        
        internal static string DesktopLicensing_BorrowLicense_MessageBox_Title {
            get {
                return ResourceManager.GetString("DesktopLicensing_BorrowLicense_MessageBox_Title", resourceCulture);
            }
        }
        
        internal static string DesktopLicensing_BorrowLicense_Successful {
            get {
                return ResourceManager.GetString("DesktopLicensing_BorrowLicense_Successful", resourceCulture);
            }
        }
        
        internal static string DesktopLicensing_ButtonText_Cancel {
            get {
                return ResourceManager.GetString("DesktopLicensing_ButtonText_Cancel", resourceCulture);
            }
        }
        
        internal static string DesktopLicensing_ButtonText_Confirm {
            get {
                return ResourceManager.GetString("DesktopLicensing_ButtonText_Confirm", resourceCulture);
            }
        }
        
        internal static string DesktopLicensing_Error_InvalidActivationCode {
            get {
                return ResourceManager.GetString("DesktopLicensing_Error_InvalidActivationCode", resourceCulture);
            }
        }
        
        internal static string DesktopLicensing_MessageBox_Title {
            get {
                return ResourceManager.GetString("DesktopLicensing_MessageBox_Title", resourceCulture);
            }
        }
        
        internal static string Diagnostics_MainTitle {
            get {
                return ResourceManager.GetString("Diagnostics_MainTitle", resourceCulture);
            }
        }
        
        internal static string Diagnostics_SubTitle {
            get {
                return ResourceManager.GetString("Diagnostics_SubTitle", resourceCulture);
            }
        }
        
        internal static string LicenseManagerForm_Back {
            get {
                return ResourceManager.GetString("LicenseManagerForm_Back", resourceCulture);
            }
        }
        
        internal static string LicenseManagerForm_Title {
            get {
                return ResourceManager.GetString("LicenseManagerForm_Title", resourceCulture);
            }
        }
        
        internal static string LicenseStatus_Authorized {
            get {
                return ResourceManager.GetString("LicenseStatus_Authorized", resourceCulture);
            }
        }
        
        internal static string LicenseStatus_NoLicense {
            get {
                return ResourceManager.GetString("LicenseStatus_NoLicense", resourceCulture);
            }
        }
        
        internal static string LicenseStatus_NotAuthorized {
            get {
                return ResourceManager.GetString("LicenseStatus_NotAuthorized", resourceCulture);
            }
        }
        
        internal static string OfflineDeactivationControl_DeactivatedLocally {
            get {
                return ResourceManager.GetString("OfflineDeactivationControl_DeactivatedLocally", resourceCulture);
            }
        }
        
        internal static string OfflineDeactivationControl_DeactivationFailed {
            get {
                return ResourceManager.GetString("OfflineDeactivationControl_DeactivationFailed", resourceCulture);
            }
        }
        
        internal static string OfflineDeactivationControl_MainTitle {
            get {
                return ResourceManager.GetString("OfflineDeactivationControl_MainTitle", resourceCulture);
            }
        }
        
        internal static string OfflineDeactivationControl_SubTitle {
            get {
                return ResourceManager.GetString("OfflineDeactivationControl_SubTitle", resourceCulture);
            }
        }
        
        internal static string OnlineActivationControl_MainTitle {
            get {
                return ResourceManager.GetString("OnlineActivationControl_MainTitle", resourceCulture);
            }
        }
        
        internal static string OnlineActivationControl_SubTitle {
            get {
                return ResourceManager.GetString("OnlineActivationControl_SubTitle", resourceCulture);
            }
        }
        
        internal static string OnlineActivation_Failed {
            get {
                return ResourceManager.GetString("OnlineActivation_Failed", resourceCulture);
            }
        }
        
        internal static string OnlineDeactivationControl_MainTitle {
            get {
                return ResourceManager.GetString("OnlineDeactivationControl_MainTitle", resourceCulture);
            }
        }
        
        internal static string OnlineDeactivationControl_SubTitle {
            get {
                return ResourceManager.GetString("OnlineDeactivationControl_SubTitle", resourceCulture);
            }
        }
        
        internal static string OnlineDeactivation_Confirm {
            get {
                return ResourceManager.GetString("OnlineDeactivation_Confirm", resourceCulture);
            }
        }
        
        internal static string OnlineDeactivation_Failed {
            get {
                return ResourceManager.GetString("OnlineDeactivation_Failed", resourceCulture);
            }
        }
        
        internal static string StatusPage_BorrowLicense {
            get {
                return ResourceManager.GetString("StatusPage_BorrowLicense", resourceCulture);
            }
        }
        
        internal static string StatusPage_Diagnostics {
            get {
                return ResourceManager.GetString("StatusPage_Diagnostics", resourceCulture);
            }
        }
        
        internal static string StatusPage_MainTitle {
            get {
                return ResourceManager.GetString("StatusPage_MainTitle", resourceCulture);
            }
        }
        
        internal static string StatusPage_OfflineDeactivation {
            get {
                return ResourceManager.GetString("StatusPage_OfflineDeactivation", resourceCulture);
            }
        }
        
        internal static string StatusPage_OnlineActivation {
            get {
                return ResourceManager.GetString("StatusPage_OnlineActivation", resourceCulture);
            }
        }
        
        internal static string StatusPage_OnlineDeactivation {
            get {
                return ResourceManager.GetString("StatusPage_OnlineDeactivation", resourceCulture);
            }
        }
    }
}
