namespace Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Resources {
    // The texts of the memoQ XLIFF file type: its names and description.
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
                    resourceMan = new global::System.Resources.ResourceManager("Garletor.FileTypeSupport.Filters.Xliff.MemoQ.Resources.StringResources", typeof(StringResources).Assembly);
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

        internal static string FilterDescription {
            get {
                return ResourceManager.GetString("FilterDescription", resourceCulture);
            }
        }
    }
}
