namespace Garletor.Desktop.Platform.Properties {
    
    
    /// <summary>
    /// The help topic ids of the desktop platform, as application settings so that they can change without a rebuild.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Add_Edit_GARLETOR_Server")]
        public string Add_Edit_GARLETOR_Server {
            get {
                return ((string)(this["Add_Edit_GARLETOR_Server"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Change_Server_Password")]
        public string Change_Server_Password {
            get {
                return ((string)(this["Change_Server_Password"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Manage_User_Profiles_Backup_User_Settings")]
        public string Manage_User_Profiles_Backup_User_Settings {
            get {
                return ((string)(this["Manage_User_Profiles_Backup_User_Settings"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Manage_User_Profiles_Wizard_Export_User_Settings")]
        public string Manage_User_Profiles_Wizard_Export_User_Settings {
            get {
                return ((string)(this["Manage_User_Profiles_Wizard_Export_User_Settings"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Manage_User_Profiles_Wizard_Select_User_Profile")]
        public string Manage_User_Profiles_Wizard_Select_User_Profile {
            get {
                return ((string)(this["Manage_User_Profiles_Wizard_Select_User_Profile"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Manage_User_Profiles_Wizard_User_Profiles")]
        public string Manage_User_Profiles_Wizard_User_Profiles {
            get {
                return ((string)(this["Manage_User_Profiles_Wizard_User_Profiles"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("New_Layout")]
        public string New_Layout {
            get {
                return ((string)(this["New_Layout"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Options_Automatic_Updates")]
        public string Options_Automatic_Updates {
            get {
                return ((string)(this["Options_Automatic_Updates"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Options_Keyboard_Shortcuts")]
        public string Options_Keyboard_Shortcuts {
            get {
                return ((string)(this["Options_Keyboard_Shortcuts"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Plug_ins")]
        public string Plug_ins {
            get {
                return ((string)(this["Plug_ins"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("QA_Checker_Inconsistencies")]
        public string QA_Checker_Inconsistencies {
            get {
                return ((string)(this["QA_Checker_Inconsistencies"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("QA_Checker_Length_Verification")]
        public string QA_Checker_Length_Verification {
            get {
                return ((string)(this["QA_Checker_Length_Verification"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("QA_Checker_Numbers")]
        public string QA_Checker_Numbers {
            get {
                return ((string)(this["QA_Checker_Numbers"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("QA_Checker_Punctuation")]
        public string QA_Checker_Punctuation {
            get {
                return ((string)(this["QA_Checker_Punctuation"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("QA_Checker_QA_Checker_Profiles")]
        public string QA_Checker_QA_Checker_Profiles {
            get {
                return ((string)(this["QA_Checker_QA_Checker_Profiles"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("QA_Checker_Regular_Expressions")]
        public string QA_Checker_Regular_Expressions {
            get {
                return ((string)(this["QA_Checker_Regular_Expressions"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("QA_Checker_Segments_Verification")]
        public string QA_Checker_Segments_Verification {
            get {
                return ((string)(this["QA_Checker_Segments_Verification"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("QA_Checker_Segments_to_Exclude")]
        public string QA_Checker_Segments_to_Exclude {
            get {
                return ((string)(this["QA_Checker_Segments_to_Exclude"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("QA_Checker_Trademark_Check")]
        public string QA_Checker_Trademark_Check {
            get {
                return ((string)(this["QA_Checker_Trademark_Check"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("QA_Checker_Word_List")]
        public string QA_Checker_Word_List {
            get {
                return ((string)(this["QA_Checker_Word_List"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Servers")]
        public string Servers {
            get {
                return ((string)(this["Servers"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Tag_Verifier_Settings")]
        public string Tag_Verifier_Settings {
            get {
                return ((string)(this["Tag_Verifier_Settings"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Terminology_Verifier_Profiles")]
        public string Terminology_Verifier_Profiles {
            get {
                return ((string)(this["Terminology_Verifier_Profiles"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Terminology_Verifier_Termbase_Definition")]
        public string Terminology_Verifier_Termbase_Definition {
            get {
                return ((string)(this["Terminology_Verifier_Termbase_Definition"]));
            }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("User_Interface_Language")]
        public string User_Interface_Language {
            get {
                return ((string)(this["User_Interface_Language"]));
            }
        }
    }
}
