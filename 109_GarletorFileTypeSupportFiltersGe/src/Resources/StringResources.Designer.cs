namespace Garletor.FileTypeSupport.Filters.GenericDelimited.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal StringResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.FileTypeSupport.Filters.GenericDelimited.Resources.StringResources", typeof(StringResources).Assembly);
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
        
        /// <summary>
        ///   Looks up a localized string similar to Template for delimited text files, in which one column holds the text to translate and another its translation.
        /// </summary>
        internal static string BilingualFileTypeDescription_Template {
            get {
                return ResourceManager.GetString("BilingualFileTypeDescription_Template", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delimited Text
        /// </summary>
        internal static string BilingualFileTypeName {
            get {
                return ResourceManager.GetString("BilingualFileTypeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delimited Text Documents
        /// </summary>
        internal static string BilingualFileTypeNamePlural {
            get {
                return ResourceManager.GetString("BilingualFileTypeNamePlural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delimited Text Document
        /// </summary>
        internal static string BilingualFileTypeNameSingular {
            get {
                return ResourceManager.GetString("BilingualFileTypeNameSingular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file could not be found.
        /// </summary>
        internal static string FileNotFound {
            get {
                return ResourceManager.GetString("FileNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file does not match the formatting requirements of this file type: some lines have no source column.
        /// </summary>
        internal static string FileNotMatchingFormattingRequirements {
            get {
                return ResourceManager.GetString("FileNotMatchingFormattingRequirements", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delimited Text
        /// </summary>
        internal static string FileTypeCreator_FileTypeName {
            get {
                return ResourceManager.GetString("FileTypeCreator_FileTypeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Source/Target File
        /// </summary>
        internal static string GDFExternalPreview {
            get {
                return ResourceManager.GetString("GDFExternalPreview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Opens the file in the application your computer uses for it.
        /// </summary>
        internal static string GDFExternalPreviewDescription {
            get {
                return ResourceManager.GetString("GDFExternalPreviewDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Real-time Preview
        /// </summary>
        internal static string GDFHtmlPreview {
            get {
                return ResourceManager.GetString("GDFHtmlPreview", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Shows the file as a table, with the segment being edited marked.
        /// </summary>
        internal static string GDFHtmllPreviewDescription {
            get {
                return ResourceManager.GetString("GDFHtmllPreviewDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Delimited Text Filter
        /// </summary>
        internal static string GdfFilterName {
            get {
                return ResourceManager.GetString("GdfFilterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comma-delimited text files (CSV), in which one column holds the text to translate and another its translation.
        /// </summary>
        internal static string CommaDelimitedFileTypeDescription {
            get {
                return ResourceManager.GetString("CommaDelimitedFileTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comma Delimited Text (CSV)
        /// </summary>
        internal static string CommaDelimitedFileTypeName {
            get {
                return ResourceManager.GetString("CommaDelimitedFileTypeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comma Delimited Text Documents
        /// </summary>
        internal static string CommaDelimitedFileTypeNamePlural {
            get {
                return ResourceManager.GetString("CommaDelimitedFileTypeNamePlural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Comma Delimited Text Document
        /// </summary>
        internal static string CommaDelimitedFileTypeNameSingular {
            get {
                return ResourceManager.GetString("CommaDelimitedFileTypeNameSingular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tab-delimited text files, in which one column holds the text to translate and another its translation.
        /// </summary>
        internal static string TabDelimitedFileTypeDescription {
            get {
                return ResourceManager.GetString("TabDelimitedFileTypeDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tab Delimited Text
        /// </summary>
        internal static string TabDelimitedFileTypeName {
            get {
                return ResourceManager.GetString("TabDelimitedFileTypeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tab Delimited Text Documents
        /// </summary>
        internal static string TabDelimitedFileTypeNamePlural {
            get {
                return ResourceManager.GetString("TabDelimitedFileTypeNamePlural", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tab Delimited Text Document
        /// </summary>
        internal static string TabDelimitedFileTypeNameSingular {
            get {
                return ResourceManager.GetString("TabDelimitedFileTypeNameSingular", resourceCulture);
            }
        }
    }
}
