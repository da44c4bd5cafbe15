/*
 * Exposes localized plug-in strings as static properties, and each property reads one fixed key
 * from the PluginResources resource set embedded in this assembly. Every property goes through the
 * lazily created ResourceManager and passes the shared static culture field. Setting Culture once
 * therefore changes the language of all later lookups made through this class. Nothing is cached
 * per property, so each read performs a fresh GetString call.
 */
namespace Garletor.FileTypeSupport.Filters.Word2003.WinUI {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class PluginResources {
        
        /// <summary>
        /// Null until the ResourceManager getter first runs; after that it is reused for every
        /// lookup in this class.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Passed to every GetString call. While it is null, the resource manager resolves strings
        /// for the calling thread's CurrentUICulture at the moment of each call.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// The constructor body is empty; every member is static, so no instance is needed to read
        /// a string.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal PluginResources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Reference comparison skips any overloaded equality. The check defers creation to
                // the first string request, so the embedded resources are not touched while the
                // class is merely referenced.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must equal the full manifest name of the embedded resources,
                    // namespace included, and it is searched for in this type's assembly. The two
                    // literals join into one name at compile time.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.FileTypeSupport.Filters.Word2003.WinUI.PluginReso" +
                            "urces", typeof(PluginResources).Assembly);
                    // Stored in the static field so later calls skip construction and share one
                    // manager.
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
            // Because the field is static, an assignment affects every property of the class at
            // once. Assigning null returns lookups to each thread's UI culture.
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        /// Each getter looks its key up again on every access. GetString returns null when the key
        /// is found neither in the chosen culture's resources nor in the neutral resources.
        /// </summary>
        internal static string CommonSettings_Description {
            get {
                return ResourceManager.GetString("CommonSettings_Description", resourceCulture);
            }
        }
        
        /// <summary>
        /// ResourceManager.IgnoreCase is left at its default, false, so the key must match the
        /// resource entry exactly, including case.
        /// </summary>
        internal static string CommonSettings_Name {
            get {
                return ResourceManager.GetString("CommonSettings_Name", resourceCulture);
            }
        }
        
        internal static string NonTranslatableFootnotes_Description {
            get {
                return ResourceManager.GetString("NonTranslatableFootnotes_Description", resourceCulture);
            }
        }
        
        internal static string NonTranslatableFootnotes_Name {
            get {
                return ResourceManager.GetString("NonTranslatableFootnotes_Name", resourceCulture);
            }
        }
        
        internal static string NonTranslatableStyles_Description {
            get {
                return ResourceManager.GetString("NonTranslatableStyles_Description", resourceCulture);
            }
        }
        
        internal static string NonTranslatableStyles_Name {
            get {
                return ResourceManager.GetString("NonTranslatableStyles_Name", resourceCulture);
            }
        }
        
        internal static string NonTranslatableTexts_Description {
            get {
                return ResourceManager.GetString("NonTranslatableTexts_Description", resourceCulture);
            }
        }
        
        internal static string NonTranslatableTexts_Name {
            get {
                return ResourceManager.GetString("NonTranslatableTexts_Name", resourceCulture);
            }
        }
        
        internal static string OrderOfTextBoxes_Description {
            get {
                return ResourceManager.GetString("OrderOfTextBoxes_Description", resourceCulture);
            }
        }
        
        internal static string OrderOfTextBoxes_Name {
            get {
                return ResourceManager.GetString("OrderOfTextBoxes_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Follows the same lookup path as the other properties; a key with no entry yields null
        /// rather than an exception.
        /// </summary>
        internal static string Plugin_Name {
            get {
                return ResourceManager.GetString("Plugin_Name", resourceCulture);
            }
        }
    }
}
