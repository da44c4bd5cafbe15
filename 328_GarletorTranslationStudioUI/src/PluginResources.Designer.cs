namespace Garletor.TranslationStudio.UI {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // StronglyTypedResourceBuilder class via a tool like ResGen or Visual Studio.
    // To add or remove a member, edit your .ResX file then rerun ResGen
    // with the /str option, or rebuild your VS project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class PluginResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PluginResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.TranslationStudio.UI.PluginResources", typeof(PluginResources).Assembly);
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
        ///   Looks up a localized string similar to Windows.
        /// </summary>
        internal static string Category_Window {
            get {
                return ResourceManager.GetString("Category_Window", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to About....
        /// </summary>
        internal static string HelpAboutAction {
            get {
                return ResourceManager.GetString("HelpAboutAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to About MideLix.
        /// </summary>
        internal static string HelpAboutAction_Description {
            get {
                return ResourceManager.GetString("HelpAboutAction_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon HelpAboutAction_Icon {
            get {
                object obj = ResourceManager.GetObject("HelpAboutAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon LaunchMultiTermAction {
            get {
                object obj = ResourceManager.GetObject("LaunchMultiTermAction", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Launch MultiTerm.
        /// </summary>
        internal static string LaunchMultiTermAction_Description {
            get {
                return ResourceManager.GetString("LaunchMultiTermAction_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MultiTerm....
        /// </summary>
        internal static string LaunchMultiTermAction_Name {
            get {
                return ResourceManager.GetString("LaunchMultiTermAction_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Launch MultiTerm.
        /// </summary>
        internal static string LaunchPassoloAction_Description {
            get {
                return ResourceManager.GetString("LaunchPassoloAction_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Launch Passolo....
        /// </summary>
        internal static string LaunchPassoloAction_Name {
            get {
                return ResourceManager.GetString("LaunchPassoloAction_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start S-Tagger for FrameMaker.
        /// </summary>
        internal static string LaunchSTaggerForFrameMakerAction_Description {
            get {
                return ResourceManager.GetString("LaunchSTaggerForFrameMakerAction_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S-Tagger for FrameMaker....
        /// </summary>
        internal static string LaunchSTaggerForFrameMakerAction_Name {
            get {
                return ResourceManager.GetString("LaunchSTaggerForFrameMakerAction_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start S-Tagger for Quicksilver.
        /// </summary>
        internal static string LaunchSTaggerForQuickSilverAction_Description {
            get {
                return ResourceManager.GetString("LaunchSTaggerForQuickSilverAction_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to S-Tagger for Quicksilver....
        /// </summary>
        internal static string LaunchSTaggerForQuickSilverAction_Name {
            get {
                return ResourceManager.GetString("LaunchSTaggerForQuickSilverAction_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to User Profile Wizard....
        /// </summary>
        internal static string ManageUserProfilesAction {
            get {
                return ResourceManager.GetString("ManageUserProfilesAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Launch the User Profile Manager.
        /// </summary>
        internal static string ManageUserProfilesAction_Description {
            get {
                return ResourceManager.GetString("ManageUserProfilesAction_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon Passolo {
            get {
                object obj = ResourceManager.GetObject("Passolo", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MideLix.
        /// </summary>
        internal static string Plugin_Name {
            get {
                return ResourceManager.GetString("Plugin_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon S_TaggerForFrameMaker {
            get {
                object obj = ResourceManager.GetObject("S_TaggerForFrameMaker", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon S_TaggerForQuicksilver {
            get {
                object obj = ResourceManager.GetObject("S_TaggerForQuicksilver", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon ShowShortcuts {
            get {
                object obj = ResourceManager.GetObject("ShowShortcuts", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show the keyboard shortcuts for the current profile.
        /// </summary>
        internal static string ShowShortCutsAction_Description {
            get {
                return ResourceManager.GetString("ShowShortCutsAction_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Show Keyboard Shortcuts....
        /// </summary>
        internal static string ShowShortCutsAction_Name {
            get {
                return ResourceManager.GetString("ShowShortCutsAction_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Windows.
        /// </summary>
        internal static string ShowShortCutsCategory_Window {
            get {
                return ResourceManager.GetString("ShowShortCutsCategory_Window", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start.
        /// </summary>
        internal static string StartSettings_Category {
            get {
                return ResourceManager.GetString("StartSettings_Category", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Start settings.
        /// </summary>
        internal static string StartSettings_Category_Description {
            get {
                return ResourceManager.GetString("StartSettings_Category_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon StartSettings_Icon {
            get {
                object obj = ResourceManager.GetObject("StartSettings_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon similar to (Icon).
        /// </summary>
        internal static System.Drawing.Icon UserProfiles {
            get {
                object obj = ResourceManager.GetObject("UserProfiles", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
