namespace Garletor.Verification.QAChecker.Properties {
    using System;


    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.Verification.QAChecker.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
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
        ///   Looks up a localized string similar to Only punctuation characters are allowed..
        /// </summary>
        internal static string Error_OnlyPunct {
            get {
                return ResourceManager.GetString("Error_OnlyPunct", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The QA Checker profile was exported..
        /// </summary>
        internal static string Export_Success_Message {
            get {
                return ResourceManager.GetString("Export_Success_Message", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The QA Checker profile was imported..
        /// </summary>
        internal static string Import_Success_Message {
            get {
                return ResourceManager.GetString("Import_Success_Message", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The file holds no QA Checker settings..
        /// </summary>
        internal static string Import_WrongFile {
            get {
                return ResourceManager.GetString("Import_WrongFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        internal static string S_Error {
            get {
                return ResourceManager.GetString("S_Error", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Note.
        /// </summary>
        internal static string S_Note {
            get {
                return ResourceManager.GetString("S_Note", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        internal static string S_Warning {
            get {
                return ResourceManager.GetString("S_Warning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing a profile replaces the current QA Checker settings. Do you want to go on?.
        /// </summary>
        internal static string Warning_Import_Profile {
            get {
                return ResourceManager.GetString("Warning_Import_Profile", resourceCulture);
            }
        }
    }
}
