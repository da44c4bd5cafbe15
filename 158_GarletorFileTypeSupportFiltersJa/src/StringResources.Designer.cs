namespace Garletor.FileTypeSupport.Filters.JavaResource {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.FileTypeSupport.Filters.JavaResource.StringResources", typeof(StringResources).Assembly);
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
        ///   Looks up a localized string for the name of the preview in the program the system opens the file with.
        /// </summary>
        internal static string ExternalPreview_Name {
            get {
                return ResourceManager.GetString("ExternalPreview_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string for the file type's description.
        /// </summary>
        internal static string FileTypeDescription {
            get {
                return ResourceManager.GetString("FileTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string for the name of one file of the type.
        /// </summary>
        internal static string FileTypeDocumentName {
            get {
                return ResourceManager.GetString("FileTypeDocumentName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string for the name of files of the type.
        /// </summary>
        internal static string FileTypeDocumentsName {
            get {
                return ResourceManager.GetString("FileTypeDocumentsName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string for the file type's name.
        /// </summary>
        internal static string FileTypeName {
            get {
                return ResourceManager.GetString("FileTypeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string for the message for a file that is not text.
        /// </summary>
        internal static string NotATextFile {
            get {
                return ResourceManager.GetString("NotATextFile", resourceCulture);
            }
        }
    }
}
