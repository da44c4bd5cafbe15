namespace Garletor.FileTypeSupport.Filters.Xliff2.Resources {
    // The texts of the XLIFF 2.0 file type: its names and description, contexts and messages.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class StringResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal StringResources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Garletor.FileTypeSupport.Filters.Xliff2.Resources.StringResources", typeof(StringResources).Assembly);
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

        internal static string CanResegmentValidationFailed {
            get {
                return ResourceManager.GetString("CanResegmentValidationFailed", resourceCulture);
            }
        }

        internal static string FileTypeName {
            get {
                return ResourceManager.GetString("FileTypeName", resourceCulture);
            }
        }

        internal static string FileTypeNamePlural {
            get {
                return ResourceManager.GetString("FileTypeNamePlural", resourceCulture);
            }
        }

        internal static string FileTypeNameSingular {
            get {
                return ResourceManager.GetString("FileTypeNameSingular", resourceCulture);
            }
        }

        internal static string File_Context_Description {
            get {
                return ResourceManager.GetString("File_Context_Description", resourceCulture);
            }
        }

        internal static string FilterDescription {
            get {
                return ResourceManager.GetString("FilterDescription", resourceCulture);
            }
        }

        internal static string Group_Context_Description {
            get {
                return ResourceManager.GetString("Group_Context_Description", resourceCulture);
            }
        }

        internal static string Sniffer_UnsupportedVersion {
            get {
                return ResourceManager.GetString("Sniffer_UnsupportedVersion", resourceCulture);
            }
        }

        internal static string Unit_Context_Description {
            get {
                return ResourceManager.GetString("Unit_Context_Description", resourceCulture);
            }
        }

        internal static string Unit_Context_Name {
            get {
                return ResourceManager.GetString("Unit_Context_Name", resourceCulture);
            }
        }

        internal static string Writer {
            get {
                return ResourceManager.GetString("Writer", resourceCulture);
            }
        }

        internal static string XLIFF2_UnknownTagPairWarning {
            get {
                return ResourceManager.GetString("XLIFF2_UnknownTagPairWarning", resourceCulture);
            }
        }

        internal static string Xliff2_InvalidDocument {
            get {
                return ResourceManager.GetString("Xliff2_InvalidDocument", resourceCulture);
            }
        }

        internal static string Xliff2_NoFile {
            get {
                return ResourceManager.GetString("Xliff2_NoFile", resourceCulture);
            }
        }
    }
}
