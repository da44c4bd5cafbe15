namespace Garletor.MultiTerm.Desktop.Platform.Common {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.MultiTerm.Desktop.Platform.Common.StringResources", typeof(StringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string BackupFilename {
            get {
                return ResourceManager.GetString("BackupFilename", resourceCulture);
            }
        }
        
        internal static string CustomerExperienceFeedback_PrivacyPolicyUrl {
            get {
                return ResourceManager.GetString("CustomerExperienceFeedback_PrivacyPolicyUrl", resourceCulture);
            }
        }
        
        internal static string UserProfilesWizard_BackupPage_BackupFileAlreadyExists {
            get {
                return ResourceManager.GetString("UserProfilesWizard_BackupPage_BackupFileAlreadyExists", resourceCulture);
            }
        }
        
        internal static string UserProfilesWizard_BackupPage_InvalidBackupFilePath {
            get {
                return ResourceManager.GetString("UserProfilesWizard_BackupPage_InvalidBackupFilePath", resourceCulture);
            }
        }
        
        internal static string UserProfilesWizard_BackupPage_NoBackupFilePath {
            get {
                return ResourceManager.GetString("UserProfilesWizard_BackupPage_NoBackupFilePath", resourceCulture);
            }
        }
        
        internal static string UserProfilesWizard_ExportPage_BuiltinName {
            get {
                return ResourceManager.GetString("UserProfilesWizard_ExportPage_BuiltinName", resourceCulture);
            }
        }
        
        internal static string UserProfilesWizard_ExportPage_ExportFileAlreadyExists {
            get {
                return ResourceManager.GetString("UserProfilesWizard_ExportPage_ExportFileAlreadyExists", resourceCulture);
            }
        }
        
        internal static string UserProfilesWizard_ExportPage_InvalidExportFilePath {
            get {
                return ResourceManager.GetString("UserProfilesWizard_ExportPage_InvalidExportFilePath", resourceCulture);
            }
        }
        
        internal static string UserProfilesWizard_ExportPage_NoExportFilePath {
            get {
                return ResourceManager.GetString("UserProfilesWizard_ExportPage_NoExportFilePath", resourceCulture);
            }
        }
        
        internal static string UserProfilesWizard_ExportPage_NoName {
            get {
                return ResourceManager.GetString("UserProfilesWizard_ExportPage_NoName", resourceCulture);
            }
        }
        
        internal static string UserProfileWizard {
            get {
                return ResourceManager.GetString("UserProfileWizard", resourceCulture);
            }
        }
        
        internal static string UserProfileWizard_BackupWizardPage {
            get {
                return ResourceManager.GetString("UserProfileWizard_BackupWizardPage", resourceCulture);
            }
        }
        
        internal static string UserProfileWizard_BackupWizardPage_Description {
            get {
                return ResourceManager.GetString("UserProfileWizard_BackupWizardPage_Description", resourceCulture);
            }
        }
        
        internal static string UserProfileWizard_ChooseActionWizardPage {
            get {
                return ResourceManager.GetString("UserProfileWizard_ChooseActionWizardPage", resourceCulture);
            }
        }
        
        internal static string UserProfileWizard_ChooseActionWizardPage_Description {
            get {
                return ResourceManager.GetString("UserProfileWizard_ChooseActionWizardPage_Description", resourceCulture);
            }
        }
        
        internal static string UserProfileWizard_ExportWizardPage {
            get {
                return ResourceManager.GetString("UserProfileWizard_ExportWizardPage", resourceCulture);
            }
        }
        
        internal static string UserProfileWizard_ExportWizardPage_Description {
            get {
                return ResourceManager.GetString("UserProfileWizard_ExportWizardPage_Description", resourceCulture);
            }
        }
        
        internal static string UserProfileWizard_SelectUserProfileWizardPage {
            get {
                return ResourceManager.GetString("UserProfileWizard_SelectUserProfileWizardPage", resourceCulture);
            }
        }
        
        internal static string UserProfileWizard_SelectUserProfileWizardPage_Description {
            get {
                return ResourceManager.GetString("UserProfileWizard_SelectUserProfileWizardPage_Description", resourceCulture);
            }
        }
        
        internal static string UserSettingsFileFilter {
            get {
                return ResourceManager.GetString("UserSettingsFileFilter", resourceCulture);
            }
        }
    }
}
