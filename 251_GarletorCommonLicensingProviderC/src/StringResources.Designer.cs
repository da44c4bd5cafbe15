namespace Garletor.Common.Licensing.Provider.Core {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.Common.Licensing.Provider.Core.StringResources", typeof(StringResources).Assembly);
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
        
        internal static string AlternativeActivationOptions_Text {
            get {
                return ResourceManager.GetString("AlternativeActivationOptions_Text", resourceCulture);
            }
        }
        
        internal static string CommuterLicense_ToolNotFound {
            get {
                return ResourceManager.GetString("CommuterLicense_ToolNotFound", resourceCulture);
            }
        }
        
        internal static string LicenseServerActivationTitleBar {
            get {
                return ResourceManager.GetString("LicenseServerActivationTitleBar", resourceCulture);
            }
        }
        
        internal static string LicenseServerConfigControl_AdminMessage {
            get {
                return ResourceManager.GetString("LicenseServerConfigControl_AdminMessage", resourceCulture);
            }
        }
        
        internal static string LicenseServerConfigControl_InvalidWithTerminalServices {
            get {
                return ResourceManager.GetString("LicenseServerConfigControl_InvalidWithTerminalServices", resourceCulture);
            }
        }
        
        internal static string LicenseServerEditionsControl_BrokenConfigFile {
            get {
                return ResourceManager.GetString("LicenseServerEditionsControl_BrokenConfigFile", resourceCulture);
            }
        }
        
        internal static string LicenseServerEditionsControl_CommuterConfigTitle {
            get {
                return ResourceManager.GetString("LicenseServerEditionsControl_CommuterConfigTitle", resourceCulture);
            }
        }
        
        internal static string LicenseServer_NoLicense {
            get {
                return ResourceManager.GetString("LicenseServer_NoLicense", resourceCulture);
            }
        }
        
        internal static string LicenseServer_NotFound {
            get {
                return ResourceManager.GetString("LicenseServer_NotFound", resourceCulture);
            }
        }
        
        internal static string LicenseStatusControl_LicError {
            get {
                return ResourceManager.GetString("LicenseStatusControl_LicError", resourceCulture);
            }
        }
        
        internal static string LicenseStatus_Activated {
            get {
                return ResourceManager.GetString("LicenseStatus_Activated", resourceCulture);
            }
        }
        
        internal static string LicenseStatus_NotActivated {
            get {
                return ResourceManager.GetString("LicenseStatus_NotActivated", resourceCulture);
            }
        }
        
        internal static string LicensingDialog_Back {
            get {
                return ResourceManager.GetString("LicensingDialog_Back", resourceCulture);
            }
        }
        
        internal static string LicensingDialog_Close {
            get {
                return ResourceManager.GetString("LicensingDialog_Close", resourceCulture);
            }
        }
        
        internal static string LicensingDialog_Title {
            get {
                return ResourceManager.GetString("LicensingDialog_Title", resourceCulture);
            }
        }
        
        internal static string LicensingManager_NoLicenseProvidersConfigured {
            get {
                return ResourceManager.GetString("LicensingManager_NoLicenseProvidersConfigured", resourceCulture);
            }
        }
    }
}
