namespace Garletor.FileTypeSupport.Filters.QuarkXPress.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.FileTypeSupport.Filters.QuarkXPress.Resources.StringResources", typeof(StringResources).Assembly);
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
        ///   Looks up a localized string similar to External application.
        /// </summary>
        internal static string ExternalPreview_Name {
            get {
                return ResourceManager.GetString("ExternalPreview_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QuarkXPress tagged text (XPress Tags) exported from QuarkXPress.
        /// </summary>
        internal static string FileTypeDescription {
            get {
                return ResourceManager.GetString("FileTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QuarkXPress tagged text file.
        /// </summary>
        internal static string FileTypeDocumentName {
            get {
                return ResourceManager.GetString("FileTypeDocumentName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QuarkXPress tagged text files.
        /// </summary>
        internal static string FileTypeDocumentsName {
            get {
                return ResourceManager.GetString("FileTypeDocumentsName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to QuarkXPress Tagged Text.
        /// </summary>
        internal static string FileTypeName {
            get {
                return ResourceManager.GetString("FileTypeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Puts the selection in double quotes.
        /// </summary>
        internal static string QuickInsert_DoubleQuote_Description {
            get {
                return ResourceManager.GetString("QuickInsert_DoubleQuote_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Double quotes.
        /// </summary>
        internal static string QuickInsert_DoubleQuote_Name {
            get {
                return ResourceManager.GetString("QuickInsert_DoubleQuote_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Puts the selection in French quotes.
        /// </summary>
        internal static string QuickInsert_FrenchQuote_Description {
            get {
                return ResourceManager.GetString("QuickInsert_FrenchQuote_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to French quotes.
        /// </summary>
        internal static string QuickInsert_FrenchQuote_Name {
            get {
                return ResourceManager.GetString("QuickInsert_FrenchQuote_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Puts the selection in German quotes.
        /// </summary>
        internal static string QuickInsert_GermanQuote_Description {
            get {
                return ResourceManager.GetString("QuickInsert_GermanQuote_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to German quotes.
        /// </summary>
        internal static string QuickInsert_GermanQuote_Name {
            get {
                return ResourceManager.GetString("QuickInsert_GermanQuote_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file is not QuarkXPress tagged text: its header names no XPress Tags version and known encoding..
        /// </summary>
        internal static string SnifferMessage {
            get {
                return ResourceManager.GetString("SnifferMessage", resourceCulture);
            }
        }
    }
}
