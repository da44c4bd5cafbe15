namespace Garletor.Common.Licensing.NetworkLicenseServer {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.Common.Licensing.NetworkLicenseServer.StringResources", typeof(StringResources).Assembly);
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
        
        internal static string Error_StartRms {
            get {
                return ResourceManager.GetString("Error_StartRms", resourceCulture);
            }
        }
        
        internal static string License_Feature_Unknown {
            get {
                return ResourceManager.GetString("License_Feature_Unknown", resourceCulture);
            }
        }
        
        internal static string License_Product_Unknown {
            get {
                return ResourceManager.GetString("License_Product_Unknown", resourceCulture);
            }
        }
        
        internal static string LicenseManager_Dialogs_Caption {
            get {
                return ResourceManager.GetString("LicenseManager_Dialogs_Caption", resourceCulture);
            }
        }
        
        internal static string LicensingServer_ActivationSuccessful {
            get {
                return ResourceManager.GetString("LicensingServer_ActivationSuccessful", resourceCulture);
            }
        }
        
        internal static string LicensingServer_DeactivatedLicense {
            get {
                return ResourceManager.GetString("LicensingServer_DeactivatedLicense", resourceCulture);
            }
        }
        
        internal static string LicensingServer_DeactivatedLicenses {
            get {
                return ResourceManager.GetString("LicensingServer_DeactivatedLicenses", resourceCulture);
            }
        }
    }
}
