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

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap add {
            get {
                object obj = ResourceManager.GetObject("add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Report if the source and target patterns match a different number of times.
        /// </summary>
        internal static string Cond_DifferentCount {
            get {
                return ResourceManager.GetString("Cond_DifferentCount", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Report if grouped source matches are not in the target.
        /// </summary>
        internal static string Cond_GroupedSourceNotTarget {
            get {
                return ResourceManager.GetString("Cond_GroupedSourceNotTarget", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Report if grouped target matches are not in the source.
        /// </summary>
        internal static string Cond_GroupedTargetNotSource {
            get {
                return ResourceManager.GetString("Cond_GroupedTargetNotSource", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Report if the source matches and the target does not.
        /// </summary>
        internal static string Cond_SourceNotTarget {
            get {
                return ResourceManager.GetString("Cond_SourceNotTarget", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Report if the source matches.
        /// </summary>
        internal static string Cond_SourceOnly {
            get {
                return ResourceManager.GetString("Cond_SourceOnly", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Report if both the source and the target match.
        /// </summary>
        internal static string Cond_TargetAndSource {
            get {
                return ResourceManager.GetString("Cond_TargetAndSource", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Report if the target matches and the source does not.
        /// </summary>
        internal static string Cond_TargetNotSource {
            get {
                return ResourceManager.GetString("Cond_TargetNotSource", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Report if the target matches.
        /// </summary>
        internal static string Cond_TargetOnly {
            get {
                return ResourceManager.GetString("Cond_TargetOnly", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap condition {
            get {
                object obj = ResourceManager.GetObject("condition", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap delete {
            get {
                object obj = ResourceManager.GetObject("delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap description {
            get {
                object obj = ResourceManager.GetObject("description", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Choose a condition..
        /// </summary>
        internal static string Error_ConditionMissiong {
            get {
                return ResourceManager.GetString("Error_ConditionMissiong", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This entry is already in the list..
        /// </summary>
        internal static string Error_Exists {
            get {
                return ResourceManager.GetString("Error_Exists", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Fill in the text first..
        /// </summary>
        internal static string Error_FillAll {
            get {
                return ResourceManager.GetString("Error_FillAll", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The regular expression is not valid..
        /// </summary>
        internal static string Error_IncorrectRX {
            get {
                return ResourceManager.GetString("Error_IncorrectRX", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter a description..
        /// </summary>
        internal static string Error_MissingDescription {
            get {
                return ResourceManager.GetString("Error_MissingDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter a regular expression for the source..
        /// </summary>
        internal static string Error_MissingSource {
            get {
                return ResourceManager.GetString("Error_MissingSource", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enter a regular expression for the target..
        /// </summary>
        internal static string Error_MissingTarget {
            get {
                return ResourceManager.GetString("Error_MissingTarget", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do you want to remove all rules?.
        /// </summary>
        internal static string Error_RemoveAll {
            get {
                return ResourceManager.GetString("Error_RemoveAll", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A rule with this description already exists..
        /// </summary>
        internal static string Error_RuleExists {
            get {
                return ResourceManager.GetString("Error_RuleExists", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap example {
            get {
                object obj = ResourceManager.GetObject("example", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap export {
            get {
                object obj = ResourceManager.GetObject("export", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The rules were exported..
        /// </summary>
        internal static string Export_Rules_Success {
            get {
                return ResourceManager.GetString("Export_Rules_Success", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap filter {
            get {
                object obj = ResourceManager.GetObject("filter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap filter_clear {
            get {
                object obj = ResourceManager.GetObject("filter_clear", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap import {
            get {
                object obj = ResourceManager.GetObject("import", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The rules were imported..
        /// </summary>
        internal static string Import_Rules_Success {
            get {
                return ResourceManager.GetString("Import_Rules_Success", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap regex {
            get {
                object obj = ResourceManager.GetObject("regex", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap regextarget {
            get {
                object obj = ResourceManager.GetObject("regextarget", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap restore {
            get {
                object obj = ResourceManager.GetObject("restore", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap selection_delete {
            get {
                object obj = ResourceManager.GetObject("selection_delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        internal static string T_Error {
            get {
                return ResourceManager.GetString("T_Error", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Information.
        /// </summary>
        internal static string T_Info {
            get {
                return ResourceManager.GetString("T_Info", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Warning.
        /// </summary>
        internal static string T_Warning {
            get {
                return ResourceManager.GetString("T_Warning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Do you want to keep the current rules? Yes adds the imported rules to them, No replaces them with the imported rules..
        /// </summary>
        internal static string Warning_Import_RegEx {
            get {
                return ResourceManager.GetString("Warning_Import_RegEx", resourceCulture);
            }
        }
    }
}
