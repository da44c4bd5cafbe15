namespace Garletor.FileTypeSupport.Filters.Xliff.MXliff.Resources {
    // The texts of the MXliff file type: its names, description, previews and file context.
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
                    resourceMan = new global::System.Resources.ResourceManager("Garletor.FileTypeSupport.Filters.Xliff.MXliff.Resources.StringResources", typeof(StringResources).Assembly);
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

        public static string AltPreviewName {
            get {
                return ResourceManager.GetString("AltPreviewName", resourceCulture);
            }
        }

        public static string FileTypeName {
            get {
                return ResourceManager.GetString("FileTypeName", resourceCulture);
            }
        }

        public static string FileTypeNamePlural {
            get {
                return ResourceManager.GetString("FileTypeNamePlural", resourceCulture);
            }
        }

        public static string FileTypeNameSingular {
            get {
                return ResourceManager.GetString("FileTypeNameSingular", resourceCulture);
            }
        }

        public static string FilterDescription {
            get {
                return ResourceManager.GetString("FilterDescription", resourceCulture);
            }
        }

        public static string MXliffFileContextDescription {
            get {
                return ResourceManager.GetString("MXliffFileContextDescription", resourceCulture);
            }
        }

        public static string PreviewName {
            get {
                return ResourceManager.GetString("PreviewName", resourceCulture);
            }
        }
    }
}
