namespace Garletor.LanguagePlatform.TranslationMemoryApi {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.LanguagePlatform.TranslationMemoryApi.StringResources", typeof(StringResources).Assembly);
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
        
        internal static string TranslationMemoryFileAccessMode_Administrator {
            get {
                return ResourceManager.GetString("TranslationMemoryFileAccessMode_Administrator", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryFileAccessMode_Maintenance {
            get {
                return ResourceManager.GetString("TranslationMemoryFileAccessMode_Maintenance", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryFileAccessMode_None {
            get {
                return ResourceManager.GetString("TranslationMemoryFileAccessMode_None", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryFileAccessMode_ReadOnly {
            get {
                return ResourceManager.GetString("TranslationMemoryFileAccessMode_ReadOnly", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryFileAccessMode_ReadWrite {
            get {
                return ResourceManager.GetString("TranslationMemoryFileAccessMode_ReadWrite", resourceCulture);
            }
        }
    }
}
