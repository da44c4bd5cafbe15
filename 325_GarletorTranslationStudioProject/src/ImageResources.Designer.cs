namespace Garletor.TranslationStudio.ProjectManagement {

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ImageResources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ImageResources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.TranslationStudio.ProjectManagement.ImageResources", typeof(ImageResources).Assembly);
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
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon FileSettings_Category_Icon {
            get {
                object obj = ResourceManager.GetObject("FileSettings_Category_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon CloseProjectAction_Icon {
            get {
                object obj = ResourceManager.GetObject("CloseProjectAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon CompleteProjectAction_Icon {
            get {
                object obj = ResourceManager.GetObject("CompleteProjectAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon ReactivateProjectAction_Icon {
            get {
                object obj = ResourceManager.GetObject("ReactivateProjectAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon ManageComplexTasksAction_Icon {
            get {
                object obj = ResourceManager.GetObject("ManageComplexTasksAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon ManageCustomersAction_Icon {
            get {
                object obj = ResourceManager.GetObject("ManageCustomersAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon ManageUsersAction_Icon {
            get {
                object obj = ResourceManager.GetObject("ManageUsersAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon OpenProjectAction_Icon {
            get {
                object obj = ResourceManager.GetObject("OpenProjectAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon OpenProjectFromListAction_Icon {
            get {
                object obj = ResourceManager.GetObject("OpenProjectFromListAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon SetActiveProjectAction_Icon {
            get {
                object obj = ResourceManager.GetObject("SetActiveProjectAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon ProjectsView {
            get {
                object obj = ResourceManager.GetObject("ProjectsView", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon ReportsView {
            get {
                object obj = ResourceManager.GetObject("ReportsView", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon DeleteReportAction_Icon {
            get {
                object obj = ResourceManager.GetObject("DeleteReportAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon PrintReportAction_Icon {
            get {
                object obj = ResourceManager.GetObject("PrintReportAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon SaveReportAsAction_Icon {
            get {
                object obj = ResourceManager.GetObject("SaveReportAsAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon ProjectsView_AnalysisStatisticsViewPart_Icon {
            get {
                object obj = ResourceManager.GetObject("ProjectsView_AnalysisStatisticsViewPart_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon ProjectsView_ConfirmationStatisticsViewPart_Icon {
            get {
                object obj = ResourceManager.GetObject("ProjectsView_ConfirmationStatisticsViewPart_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon FilesView_AnalysisStatisticsViewPart_Icon {
            get {
                object obj = ResourceManager.GetObject("FilesView_AnalysisStatisticsViewPart_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon FilesView_ConfirmationStatisticsViewPart_Icon {
            get {
                object obj = ResourceManager.GetObject("FilesView_ConfirmationStatisticsViewPart_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon FilesView {
            get {
                object obj = ResourceManager.GetObject("FilesView", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon ProjectsView_ProjectTaskHistoryViewPart_Icon {
            get {
                object obj = ResourceManager.GetObject("ProjectsView_ProjectTaskHistoryViewPart_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon FilesView_FileDetailsViewPart_Icon {
            get {
                object obj = ResourceManager.GetObject("FilesView_FileDetailsViewPart_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon FilesView_FileAttributesViewPart_Icon {
            get {
                object obj = ResourceManager.GetObject("FilesView_FileAttributesViewPart_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon OpenFileExternallyAction_Icon {
            get {
                object obj = ResourceManager.GetObject("OpenFileExternallyAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon OpenFileWithAction_Icon {
            get {
                object obj = ResourceManager.GetObject("OpenFileWithAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon UpdateFileAction_Icon {
            get {
                object obj = ResourceManager.GetObject("UpdateFileAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon RevertToXliffAction_Icon {
            get {
                object obj = ResourceManager.GetObject("RevertToXliffAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon OpenContainingFolderAction_Icon {
            get {
                object obj = ResourceManager.GetObject("OpenContainingFolderAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon AddFilesAction_Icon {
            get {
                object obj = ResourceManager.GetObject("AddFilesAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon AddFoldersAction_Icon {
            get {
                object obj = ResourceManager.GetObject("AddFoldersAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon AddNewFolderAction_Icon {
            get {
                object obj = ResourceManager.GetObject("AddNewFolderAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon AddReferenceFile_Icon {
            get {
                object obj = ResourceManager.GetObject("AddReferenceFile_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon QuickAddFileAction_Icon {
            get {
                object obj = ResourceManager.GetObject("QuickAddFileAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon RemoveFolderAction_Icon {
            get {
                object obj = ResourceManager.GetObject("RemoveFolderAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon RemoveFilesAction_Icon {
            get {
                object obj = ResourceManager.GetObject("RemoveFilesAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon ProjectsView_ProjectAttributesViewPart_Icon {
            get {
                object obj = ResourceManager.GetObject("ProjectsView_ProjectAttributesViewPart_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon ProjectSettingsAction_Icon {
            get {
                object obj = ResourceManager.GetObject("ProjectSettingsAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon CreateProjectTemplateAction_Icon {
            get {
                object obj = ResourceManager.GetObject("CreateProjectTemplateAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon ProjectTemplateAction_Icon {
            get {
                object obj = ResourceManager.GetObject("ProjectTemplateAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon NewProjectAction_Icon {
            get {
                object obj = ResourceManager.GetObject("NewProjectAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap no_icon {
            get {
                object obj = ResourceManager.GetObject("no_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Icon LanguageDirections_Category {
            get {
                object obj = ResourceManager.GetObject("LanguageDirections_Category", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon ProjectSettings {
            get {
                object obj = ResourceManager.GetObject("ProjectSettings", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    
        internal static System.Drawing.Icon Termbase {
            get {
                object obj = ResourceManager.GetObject("Termbase", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    
        internal static System.Drawing.Icon ChangeFileUsageAction_Icon {
            get {
                object obj = ResourceManager.GetObject("ChangeFileUsageAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon OpenForReviewAction_Icon {
            get {
                object obj = ResourceManager.GetObject("OpenForReviewAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon OpenForSignOffAction_Icon {
            get {
                object obj = ResourceManager.GetObject("OpenForSignOffAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon OpenForTranslationAction_Icon {
            get {
                object obj = ResourceManager.GetObject("OpenForTranslationAction_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon Book_Blue {
            get {
                object obj = ResourceManager.GetObject("Book_Blue", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon ChangePhase {
            get {
                object obj = ResourceManager.GetObject("ChangePhase", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon AssignFile {
            get {
                object obj = ResourceManager.GetObject("AssignFile", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon BatchProcessing {
            get {
                object obj = ResourceManager.GetObject("BatchProcessing", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon ProjectServerSettingsCategory_Icon {
            get {
                object obj = ResourceManager.GetObject("ProjectServerSettingsCategory_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon FuzzyMatchRepair {
            get {
                object obj = ResourceManager.GetObject("FuzzyMatchRepair", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon TranslationMemory {
            get {
                object obj = ResourceManager.GetObject("TranslationMemory", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon Verification_Icon {
            get {
                object obj = ResourceManager.GetObject("Verification_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon gear_preferences_icon {
            get {
                object obj = ResourceManager.GetObject("gear_preferences_icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon DefaultTaskSequence {
            get {
                object obj = ResourceManager.GetObject("DefaultTaskSequence", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon ProjectTemplate {
            get {
                object obj = ResourceManager.GetObject("ProjectTemplate", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon FilterAdministratorSettingsCategory {
            get {
                object obj = ResourceManager.GetObject("FilterAdministratorSettingsCategory", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon TranslationQualityAssessment_Icon {
            get {
                object obj = ResourceManager.GetObject("TranslationQualityAssessment_Icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon check {
            get {
                object obj = ResourceManager.GetObject("check", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon elements_tree_edit {
            get {
                object obj = ResourceManager.GetObject("elements_tree_edit", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon elements_tree_plus {
            get {
                object obj = ResourceManager.GetObject("elements_tree_plus", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        internal static System.Drawing.Icon information {
            get {
                object obj = ResourceManager.GetObject("information", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
