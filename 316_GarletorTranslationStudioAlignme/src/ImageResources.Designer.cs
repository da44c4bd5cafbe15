namespace Garletor.TranslationStudio.AlignmentEditor {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ImageResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal ImageResources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.TranslationStudio.AlignmentEditor.ImageResources", typeof(ImageResources).Assembly);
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
        
        internal static System.Drawing.Icon AddAlignmentAction_Icon {
            get {
                object obj = ResourceManager.GetObject("AddAlignmentAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon AlignmentIcon {
            get {
                object obj = ResourceManager.GetObject("AlignmentIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon CloseActiveAlignmentSessionAction_Icon {
            get {
                object obj = ResourceManager.GetObject("CloseActiveAlignmentSessionAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon CloseAllAlignmentSessionsAction_Icon {
            get {
                object obj = ResourceManager.GetObject("CloseAllAlignmentSessionsAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon ConfirmAlignmentAction_Icon {
            get {
                object obj = ResourceManager.GetObject("ConfirmAlignmentAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon GoToAlignmentAction_Icon {
            get {
                object obj = ResourceManager.GetObject("GoToAlignmentAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon ImportInTranslationMemoryAction_Icon {
            get {
                object obj = ResourceManager.GetObject("ImportInTranslationMemoryAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon InsertAfter_Icon {
            get {
                object obj = ResourceManager.GetObject("InsertAfter_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon InsertBefore_Icon {
            get {
                object obj = ResourceManager.GetObject("InsertBefore_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon MoveToNextAlignment_Icon {
            get {
                object obj = ResourceManager.GetObject("MoveToNextAlignment_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon MoveToPreviousAlignment_Icon {
            get {
                object obj = ResourceManager.GetObject("MoveToPreviousAlignment_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon OpenRetrofitAction_Icon {
            get {
                object obj = ResourceManager.GetObject("OpenRetrofitAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon RealignDocumentsAction_Icon {
            get {
                object obj = ResourceManager.GetObject("RealignDocumentsAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon RejectAlignmentAction_Icon {
            get {
                object obj = ResourceManager.GetObject("RejectAlignmentAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon RemoveAlignmentAction_Icon {
            get {
                object obj = ResourceManager.GetObject("RemoveAlignmentAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon Retrofit_UpdateGarletorXliffIcon {
            get {
                object obj = ResourceManager.GetObject("Retrofit_UpdateGarletorXliffIcon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon SaveAlignedDocumentsAction_Icon {
            get {
                object obj = ResourceManager.GetObject("SaveAlignedDocumentsAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon SaveAlignmentMenu_Icon {
            get {
                object obj = ResourceManager.GetObject("SaveAlignmentMenu_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static System.Drawing.Icon SplitCurrentSegmentAction_Icon {
            get {
                object obj = ResourceManager.GetObject("SplitCurrentSegmentAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
