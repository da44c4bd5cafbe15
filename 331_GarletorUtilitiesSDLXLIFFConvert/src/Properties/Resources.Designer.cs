using System.Text;
using System.Resources;
using System.Reflection;
using Microsoft.Win32;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Globalization;

using ResMan = System.Resources.ResourceManager;

namespace Garletor.Utilities.SDLXLIFFConvertor.WinUI.Properties {
    /// <summary>
    ///    A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
    internal class Resources {
        
        private static ResMan resourceMan;
        
        private static CultureInfo resourceCulture;

        internal Resources() {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResMan ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    ResMan temp = new ResMan("Garletor.Utilities.SDLXLIFFConvertor.WinUI.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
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

        internal static string ExportToExcel {
            get {
                return ResourceManager.GetString("ExportToExcel", resourceCulture);
            }
        }
        
        internal static string ExportToWord {
            get {
                return ResourceManager.GetString("ExportToWord", resourceCulture);
            }
        }

        internal static string ExportToXML {
            get {
                return ResourceManager.GetString("ExportToXML", resourceCulture);
            }
        }

        internal static string ExtractCommentsWarning {
            get {
                return ResourceManager.GetString("ExtractCommentsWarning", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap folder___0002 {
            get {
                object obj = ResourceManager.GetObject("folder___0002", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string LabelTextAll {
            get {
                return ResourceManager.GetString("LabelTextAll", resourceCulture);
            }
        }

        internal static string LabelTextTrackedChanges {
            get {
                return ResourceManager.GetString("LabelTextTrackedChanges", resourceCulture);
            }
        }

        internal static string LicenseErrorMessage {
            get {
                return ResourceManager.GetString("LicenseErrorMessage", resourceCulture);
            }
        }

        internal static string PrerequisitesProblemTitle {
            get {
                return ResourceManager.GetString("PrerequisitesProblemTitle", resourceCulture);
            }
        }
        
        internal static string Title_Warning {
            get {
                return ResourceManager.GetString("Title_Warning", resourceCulture);
            }
        }
    }
}
