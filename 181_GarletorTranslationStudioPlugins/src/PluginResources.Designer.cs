namespace Garletor.TranslationStudio.Plugins.CommunityInside {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class PluginResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal PluginResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.TranslationStudio.Plugins.CommunityInside.PluginResources", typeof(PluginResources).Assembly);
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
        
        public static global::System.Drawing.Icon AppIcon {
            get {
                object obj = ResourceManager.GetObject("AppIcon", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        public static string Category_Help {
            get {
                return ResourceManager.GetString("Category_Help", resourceCulture);
            }
        }
        
        public static string CommunityInsideAction_Description {
            get {
                return ResourceManager.GetString("CommunityInsideAction_Description", resourceCulture);
            }
        }
        
        public static string CommunityInsideAction_Name {
            get {
                return ResourceManager.GetString("CommunityInsideAction_Name", resourceCulture);
            }
        }
        
        public static string CommunityInsideRibbon_Name {
            get {
                return ResourceManager.GetString("CommunityInsideRibbon_Name", resourceCulture);
            }
        }
        
        public static string CommunityNotificationsGroup_Title {
            get {
                return ResourceManager.GetString("CommunityNotificationsGroup_Title", resourceCulture);
            }
        }
        
        public static string CreateAccountAction_Name {
            get {
                return ResourceManager.GetString("CreateAccountAction_Name", resourceCulture);
            }
        }
        
        public static global::System.Drawing.Icon earth {
            get {
                object obj = ResourceManager.GetObject("earth", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        public static string GoToDALDAVELCommunityLinkAction_Label {
            get {
                return ResourceManager.GetString("GoToDALDAVELCommunityLinkAction_Label", resourceCulture);
            }
        }
        
        public static string Message_AlreadyRegistered {
            get {
                return ResourceManager.GetString("Message_AlreadyRegistered", resourceCulture);
            }
        }
        
        public static string Message_LoginRequired {
            get {
                return ResourceManager.GetString("Message_LoginRequired", resourceCulture);
            }
        }
        
        public static string Message_SignUp {
            get {
                return ResourceManager.GetString("Message_SignUp", resourceCulture);
            }
        }
        
        public static string NotificationsHelpAction_Description {
            get {
                return ResourceManager.GetString("NotificationsHelpAction_Description", resourceCulture);
            }
        }
        
        public static string NotificationsHelpAction_Name {
            get {
                return ResourceManager.GetString("NotificationsHelpAction_Name", resourceCulture);
            }
        }
        
        public static string NotificationsSettingsAction_Description {
            get {
                return ResourceManager.GetString("NotificationsSettingsAction_Description", resourceCulture);
            }
        }
        
        public static string NotificationsSettingsAction_Name {
            get {
                return ResourceManager.GetString("NotificationsSettingsAction_Name", resourceCulture);
            }
        }
        
        public static string Plugin_Name {
            get {
                return ResourceManager.GetString("Plugin_Name", resourceCulture);
            }
        }
        
        public static string DALDAVELCommunityAction_Name {
            get {
                return ResourceManager.GetString("DALDAVELCommunityAction_Name", resourceCulture);
            }
        }
        
        public static global::System.Drawing.Icon Settings {
            get {
                object obj = ResourceManager.GetObject("Settings", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }
        
        public static string UserNotRegisteredOnCommunityMessage {
            get {
                return ResourceManager.GetString("UserNotRegisteredOnCommunityMessage", resourceCulture);
            }
        }
        
        public static string WindowsControl_Close {
            get {
                return ResourceManager.GetString("WindowsControl_Close", resourceCulture);
            }
        }
        
        public static string WindowsControl_Maximize {
            get {
                return ResourceManager.GetString("WindowsControl_Maximize", resourceCulture);
            }
        }
        
        public static string WindowsControl_Minimize {
            get {
                return ResourceManager.GetString("WindowsControl_Minimize", resourceCulture);
            }
        }
    }
}
