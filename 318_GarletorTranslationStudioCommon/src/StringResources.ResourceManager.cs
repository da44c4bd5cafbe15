/*
 * Looks up localized strings by key in the resource set
 * "Garletor.TranslationStudio.Common.StringResources" embedded in this assembly. Every string
 * property, including those in the other parts of this partial class, goes through one shared
 * ResourceManager, which is created on first use. Each lookup passes the shared Culture, so
 * setting Culture changes the language of every later lookup.
 */
namespace Garletor.TranslationStudio.Common {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    ///   Its properties are in StringResources.cs and StringResources.*.Designer.cs.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public partial class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// When this is null, ResourceManager.GetString uses the current thread's UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal StringResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Created on the first lookup and reused by every lookup after it.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource's name; if no resource set
                    // with this name is found, lookups throw a MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.TranslationStudio.Common.StringResources", typeof(StringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            // Strings already read keep their language; only later lookups use the new culture.
            set {
                resourceCulture = value;
            }
        }

        public static string AddLanguageDirectionsGridControl_CannotAddLanguagePair_ToolTip {
            get {
                // GetString returns null when the resource set has no entry for this key.
                return ResourceManager.GetString("AddLanguageDirectionsGridControl_CannotAddLanguagePair_ToolTip", resourceCulture);
            }
        }

        public static string AnalyzeFileBasedTmsJobRequest_Name {
            get {
                return ResourceManager.GetString("AnalyzeFileBasedTmsJobRequest_Name", resourceCulture);
            }
        }

        public static string BuildTranslationModelJobRequest_Preparing {
            get {
                return ResourceManager.GetString("BuildTranslationModelJobRequest_Preparing", resourceCulture);
            }
        }

        public static string BuildTranslationModelJobRequest_TotOfTotEntries {
            get {
                return ResourceManager.GetString("BuildTranslationModelJobRequest_TotOfTotEntries", resourceCulture);
            }
        }

        public static string BuildTranslationModelJobRequest_WithCount {
            get {
                return ResourceManager.GetString("BuildTranslationModelJobRequest_WithCount", resourceCulture);
            }
        }
    }
}
