namespace Garletor.FileTypeSupport.Filters.Ttx.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class PluginResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal PluginResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.FileTypeSupport.Filters.Ttx.Resources.PluginResources", typeof(PluginResources).Assembly);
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
        
        internal static string TtxFilterName {
            get {
                return ResourceManager.GetString("TtxFilterName", resourceCulture);
            }
        }
        
        internal static string FileTypeName {
            get {
                return ResourceManager.GetString("FileTypeName", resourceCulture);
            }
        }
        
        internal static string FileTypeNameSingular {
            get {
                return ResourceManager.GetString("FileTypeNameSingular", resourceCulture);
            }
        }
        
        internal static string FileTypeNamePlural {
            get {
                return ResourceManager.GetString("FileTypeNamePlural", resourceCulture);
            }
        }
        
        internal static string FileTypeDescription {
            get {
                return ResourceManager.GetString("FileTypeDescription", resourceCulture);
            }
        }
        
        internal static string OriginalFileDescription {
            get {
                return ResourceManager.GetString("OriginalFileDescription", resourceCulture);
            }
        }
    }
}
