namespace Garletor.FileTypeSupport.Bilingual.GarletorXliff {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal StringResources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.FileTypeSupport.Bilingual.GarletorXliff.StringResources", typeof(StringResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string FileTypeName {
            get {
                return ResourceManager.GetString("FileTypeName", resourceCulture);
            }
        }
        
        internal static string FileTypeDocumentName {
            get {
                return ResourceManager.GetString("FileTypeDocumentName", resourceCulture);
            }
        }
        
        internal static string FileTypeDocumentsName {
            get {
                return ResourceManager.GetString("FileTypeDocumentsName", resourceCulture);
            }
        }
        
        internal static string FileTypeDescription {
            get {
                return ResourceManager.GetString("FileTypeDescription", resourceCulture);
            }
        }
        
        internal static string NotBilingualDocument {
            get {
                return ResourceManager.GetString("NotBilingualDocument", resourceCulture);
            }
        }
        
        internal static string UnknownTagDefinition {
            get {
                return ResourceManager.GetString("UnknownTagDefinition", resourceCulture);
            }
        }
    }
}
