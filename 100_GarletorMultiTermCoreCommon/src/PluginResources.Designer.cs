namespace Garletor.MultiTerm.Core.Common {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal class PluginResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal PluginResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.MultiTerm.Core.Common.PluginResources", typeof(PluginResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to the description of the layout added to a termbase that has none.
        /// </summary>
        internal static string Default_Layout_Description {
            get {
                return ResourceManager.GetString("Default_Layout_Description", resourceCulture);
            }
        }
        internal static string ServerLogin_NoServer {
            get {
                return ResourceManager.GetString("ServerLogin_NoServer", resourceCulture);
            }
        }
        
        internal static string ServerLogin_Failed {
            get {
                return ResourceManager.GetString("ServerLogin_Failed", resourceCulture);
            }
        }
        
        internal static string ServerLogin_SignInAgain {
            get {
                return ResourceManager.GetString("ServerLogin_SignInAgain", resourceCulture);
            }
        }
        
        internal static string ServerLoginDialog_Title {
            get {
                return ResourceManager.GetString("ServerLoginDialog_Title", resourceCulture);
            }
        }
        
        internal static string ServerLoginDialog_Server {
            get {
                return ResourceManager.GetString("ServerLoginDialog_Server", resourceCulture);
            }
        }
        
        internal static string ServerLoginDialog_InvalidServer {
            get {
                return ResourceManager.GetString("ServerLoginDialog_InvalidServer", resourceCulture);
            }
        }
        
    }
}
