namespace Garletor.TranslationStudio.Api.Implementation {
    /// <summary>
    ///   A strongly-typed resource class of the API's implementation: the errors the editor's document view host
    ///   reports.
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.TranslationStudio.Api.Implementation.StringResources", typeof(StringResources).Assembly);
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
        
        internal static string AbstractInternalDocumentViewPartControl_ErrorActivatingDocumentView {
            get {
                return ResourceManager.GetString("AbstractInternalDocumentViewPartControl_ErrorActivatingDocumentView", resourceCulture);
            }
        }
        
        internal static string AbstractInternalDocumentViewPartControl_ErrorDeactivatingDocumentView {
            get {
                return ResourceManager.GetString("AbstractInternalDocumentViewPartControl_ErrorDeactivatingDocumentView", resourceCulture);
            }
        }
        
        internal static string AbstractInternalDocumentViewPartControl_ErrorSavingDocumentViewState {
            get {
                return ResourceManager.GetString("AbstractInternalDocumentViewPartControl_ErrorSavingDocumentViewState", resourceCulture);
            }
        }
        
        internal static string AbstractInternalDocumentViewPartControl_FailedToInitializeDocumentView {
            get {
                return ResourceManager.GetString("AbstractInternalDocumentViewPartControl_FailedToInitializeDocumentView", resourceCulture);
            }
        }
    }
}
