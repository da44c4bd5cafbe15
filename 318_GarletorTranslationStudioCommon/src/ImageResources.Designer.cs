namespace Garletor.TranslationStudio.Common {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, images, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ImageResources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ImageResources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.TranslationStudio.Common.ImageResources", typeof(ImageResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static System.Drawing.Icon NewProject {
            get {
                object obj = ResourceManager.GetObject("NewProject", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon BatchProcessing {
            get {
                object obj = ResourceManager.GetObject("BatchProcessing", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon UpgradeTranslationMemory {
            get {
                object obj = ResourceManager.GetObject("UpgradeTranslationMemory", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon ServerBasedTranslationMemory {
            get {
                object obj = ResourceManager.GetObject("ServerBasedTranslationMemory", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon Book_Blue {
            get {
                object obj = ResourceManager.GetObject("Book_Blue", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Bitmap bullet_green {
            get {
                object obj = ResourceManager.GetObject("bullet_green", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Icon Cloud_InCloud_Project {
            get {
                object obj = ResourceManager.GetObject("Cloud_InCloud_Project", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon Cloud_Local_Project {
            get {
                object obj = ResourceManager.GetObject("Cloud_Local_Project", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon Cloud_NeedsMigration_Project {
            get {
                object obj = ResourceManager.GetObject("Cloud_NeedsMigration_Project", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon copy {
            get {
                object obj = ResourceManager.GetObject("copy", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon CustomerExperienceFeedbackOptionsAction_Icon {
            get {
                object obj = ResourceManager.GetObject("CustomerExperienceFeedbackOptionsAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon cut {
            get {
                object obj = ResourceManager.GetObject("cut", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon DeleteTranslationUnit {
            get {
                object obj = ResourceManager.GetObject("DeleteTranslationUnit", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon EditTranslationUnit {
            get {
                object obj = ResourceManager.GetObject("EditTranslationUnit", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon find {
            get {
                object obj = ResourceManager.GetObject("find", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon find_next {
            get {
                object obj = ResourceManager.GetObject("find_next", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon find_previous {
            get {
                object obj = ResourceManager.GetObject("find_previous", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon FuzzyMatchRepair {
            get {
                object obj = ResourceManager.GetObject("FuzzyMatchRepair", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon FuzzyMatchRepair_Adapted {
            get {
                object obj = ResourceManager.GetObject("FuzzyMatchRepair_Adapted", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon HelpWebResources {
            get {
                object obj = ResourceManager.GetObject("HelpWebResources", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Bitmap key_activate_32x32 {
            get {
                object obj = ResourceManager.GetObject("key_activate_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap LanguageDirection {
            get {
                object obj = ResourceManager.GetObject("LanguageDirection", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Icon user_white {
            get {
                object obj = ResourceManager.GetObject("user_white", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon Location {
            get {
                object obj = ResourceManager.GetObject("Location", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Bitmap more {
            get {
                object obj = ResourceManager.GetObject("more", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nextDay {
            get {
                object obj = ResourceManager.GetObject("nextDay", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap nextWeek {
            get {
                object obj = ResourceManager.GetObject("nextWeek", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap no_icon {
            get {
                object obj = ResourceManager.GetObject("no_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Icon paste {
            get {
                object obj = ResourceManager.GetObject("paste", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Bitmap Penalty_Alignment {
            get {
                object obj = ResourceManager.GetObject("Penalty_Alignment", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Penalty_AutoLocalization {
            get {
                object obj = ResourceManager.GetObject("Penalty_AutoLocalization", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Penalty_Filter {
            get {
                object obj = ResourceManager.GetObject("Penalty_Filter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Penalty_Formatting {
            get {
                object obj = ResourceManager.GetObject("Penalty_Formatting", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Penalty_MultipleTranslations {
            get {
                object obj = ResourceManager.GetObject("Penalty_MultipleTranslations", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Penalty_Provider {
            get {
                object obj = ResourceManager.GetObject("Penalty_Provider", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Penalty_TextReplacement {
            get {
                object obj = ResourceManager.GetObject("Penalty_TextReplacement", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Penalty_TuStatus {
            get {
                object obj = ResourceManager.GetObject("Penalty_TuStatus", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap previousDay {
            get {
                object obj = ResourceManager.GetObject("previousDay", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap previousWeek {
            get {
                object obj = ResourceManager.GetObject("previousWeek", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Icon Project {
            get {
                object obj = ResourceManager.GetObject("Project", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon Project_Locked {
            get {
                object obj = ResourceManager.GetObject("Project_Locked", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon Project_Published {
            get {
                object obj = ResourceManager.GetObject("Project_Published", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon Project_PublishFailed {
            get {
                object obj = ResourceManager.GetObject("Project_PublishFailed", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon Project_Publishing {
            get {
                object obj = ResourceManager.GetObject("Project_Publishing", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Bitmap ProjectUpgrade {
            get {
                object obj = ResourceManager.GetObject("ProjectUpgrade", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Icon redo {
            get {
                object obj = ResourceManager.GetObject("redo", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon replace {
            get {
                object obj = ResourceManager.GetObject("replace", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon SelectProjectDialog {
            get {
                object obj = ResourceManager.GetObject("SelectProjectDialog", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon Shield_tick {
            get {
                object obj = ResourceManager.GetObject("Shield_tick", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Bitmap ShowSubFolders {
            get {
                object obj = ResourceManager.GetObject("ShowSubFolders", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap task_failed {
            get {
                object obj = ResourceManager.GetObject("task_failed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap taskfile_completed {
            get {
                object obj = ResourceManager.GetObject("taskfile_completed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap taskfile_failed {
            get {
                object obj = ResourceManager.GetObject("taskfile_failed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap taskfile_notcompleted {
            get {
                object obj = ResourceManager.GetObject("taskfile_notcompleted", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Icon TranslationUnitValidationError {
            get {
                object obj = ResourceManager.GetObject("TranslationUnitValidationError", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon TranslationUnitValidationWarning {
            get {
                object obj = ResourceManager.GetObject("TranslationUnitValidationWarning", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon undo {
            get {
                object obj = ResourceManager.GetObject("undo", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon error {
            get {
                object obj = ResourceManager.GetObject("error", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon information {
            get {
                object obj = ResourceManager.GetObject("information", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon warning {
            get {
                object obj = ResourceManager.GetObject("warning", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Bitmap warning_32x32 {
            get {
                object obj = ResourceManager.GetObject("warning_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Icon ConfirmationLevel_Unspecified {
            get {
                object obj = ResourceManager.GetObject("ConfirmationLevel_Unspecified", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon ConfirmationLevel_Draft {
            get {
                object obj = ResourceManager.GetObject("ConfirmationLevel_Draft", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon ConfirmationLevel_Translated {
            get {
                object obj = ResourceManager.GetObject("ConfirmationLevel_Translated", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon ConfirmationLevel_RejectedTranslation {
            get {
                object obj = ResourceManager.GetObject("ConfirmationLevel_RejectedTranslation", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon ConfirmationLevel_ApprovedTranslation {
            get {
                object obj = ResourceManager.GetObject("ConfirmationLevel_ApprovedTranslation", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon ConfirmationLevel_RejectedSignOff {
            get {
                object obj = ResourceManager.GetObject("ConfirmationLevel_RejectedSignOff", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon ConfirmationLevel_ApprovedSignOff {
            get {
                object obj = ResourceManager.GetObject("ConfirmationLevel_ApprovedSignOff", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    
        public static System.Drawing.Icon TranslationMemory {
            get {
                object obj = ResourceManager.GetObject("TranslationMemory", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
}
}
