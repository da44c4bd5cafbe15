using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace Garletor.Utilities.BatchSearchReplace.Properties {
    /// <summary>
    ///    A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    internal class Resources {

        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources() {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new ResourceManager("Garletor.Utilities.BatchSearchReplace.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string stsDraft {
            get {
                return ResourceManager.GetString("stsDraft", resourceCulture);
            }
        }

        internal static string stsTranslated {
            get {
                return ResourceManager.GetString("stsTranslated", resourceCulture);
            }
        }

        internal static string stsRejectedTranslation {
            get {
                return ResourceManager.GetString("stsRejectedTranslation", resourceCulture);
            }
        }

        internal static string stsRejectedSignOff {
            get {
                return ResourceManager.GetString("stsRejectedSignOff", resourceCulture);
            }
        }

        internal static string stsApprovedTranslation {
            get {
                return ResourceManager.GetString("stsApprovedTranslation", resourceCulture);
            }
        }

        internal static string stsApprovedSignOff {
            get {
                return ResourceManager.GetString("stsApprovedSignOff", resourceCulture);
            }
        }

        internal static string stsUnspecified {
            get {
                return ResourceManager.GetString("stsUnspecified", resourceCulture);
            }
        }
    }
}
