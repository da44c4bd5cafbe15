namespace MideLix.ProjectManagement.UI {
    using System;


    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class StringResources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal StringResources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MideLix.ProjectManagement.UI.StringResources", typeof(StringResources).Assembly);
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

        internal static string FilterProjects_PluralActiveFilters {
            get {
                return ResourceManager.GetString("FilterProjects_PluralActiveFilters", resourceCulture);
            }
        }

        internal static string FilterProjects_SingleActiveFilters {
            get {
                return ResourceManager.GetString("FilterProjects_SingleActiveFilters", resourceCulture);
            }
        }

        internal static string FilteredProjectsCount {
            get {
                return ResourceManager.GetString("FilteredProjectsCount", resourceCulture);
            }
        }

        internal static string ProjecsList_NoPreviewInfo {
            get {
                return ResourceManager.GetString("ProjecsList_NoPreviewInfo", resourceCulture);
            }
        }

        internal static string ProjectsList_EmptyProjectsList_CreateAProjectLink {
            get {
                return ResourceManager.GetString("ProjectsList_EmptyProjectsList_CreateAProjectLink", resourceCulture);
            }
        }

        internal static string ProjectsList_EmptyProjectsList_StartTranslating {
            get {
                return ResourceManager.GetString("ProjectsList_EmptyProjectsList_StartTranslating", resourceCulture);
            }
        }

        internal static string ProjectsList_EmptyProjectsList_Title {
            get {
                return ResourceManager.GetString("ProjectsList_EmptyProjectsList_Title", resourceCulture);
            }
        }

        internal static string ProjectsList_NoPreviewTitle {
            get {
                return ResourceManager.GetString("ProjectsList_NoPreviewTitle", resourceCulture);
            }
        }

        internal static string ProjectsManagerViewViewModel_AlphabeticallyText {
            get {
                return ResourceManager.GetString("ProjectsManagerViewViewModel_AlphabeticallyText", resourceCulture);
            }
        }

        internal static string ProjectsManagerViewViewModel_CreationDateText {
            get {
                return ResourceManager.GetString("ProjectsManagerViewViewModel_CreationDateText", resourceCulture);
            }
        }

        internal static string ProjectsManagerViewViewModel_DueDateText {
            get {
                return ResourceManager.GetString("ProjectsManagerViewViewModel_DueDateText", resourceCulture);
            }
        }

        internal static string ProjectsManagerViewViewModel_WordCountText {
            get {
                return ResourceManager.GetString("ProjectsManagerViewViewModel_WordCountText", resourceCulture);
            }
        }

        internal static string SelectedProjectsCountText {
            get {
                return ResourceManager.GetString("SelectedProjectsCountText", resourceCulture);
            }
        }

        internal static string Watermark_SearchProject {
            get {
                return ResourceManager.GetString("Watermark_SearchProject", resourceCulture);
            }
        }

        internal static string WordCount_WordsCaption {
            get {
                return ResourceManager.GetString("WordCount_WordsCaption", resourceCulture);
            }
        }
        internal static string EnableManagerView_Question {
            get {
                return ResourceManager.GetString("EnableManagerView_Question", resourceCulture);
            }
        }

        internal static string EnableManagerViewAction_Name {
            get {
                return ResourceManager.GetString("EnableManagerViewAction_Name", resourceCulture);
            }
        }

        internal static string DisableManagerViewAction_Name {
            get {
                return ResourceManager.GetString("DisableManagerViewAction_Name", resourceCulture);
            }
        }

        internal static string DisableManagerViewAction_Tooltip {
            get {
                return ResourceManager.GetString("DisableManagerViewAction_Tooltip", resourceCulture);
            }
        }

        internal static string EnableManagerViewAction_Description1 {
            get {
                return ResourceManager.GetString("EnableManagerViewAction_Description1", resourceCulture);
            }
        }

        internal static string EnableManagerViewAction_Description2 {
            get {
                return ResourceManager.GetString("EnableManagerViewAction_Description2", resourceCulture);
            }
        }

        internal static string ReportRendererNotFound {
            get {
                return ResourceManager.GetString("ReportRendererNotFound", resourceCulture);
            }
        }

        internal static string ReportsViewModel_DeleteReport {
            get {
                return ResourceManager.GetString("ReportsViewModel_DeleteReport", resourceCulture);
            }
        }

        internal static string ReportsViewModel_DeleteReport_Question {
            get {
                return ResourceManager.GetString("ReportsViewModel_DeleteReport_Question", resourceCulture);
            }
        }

        internal static string ReportsViewModel_Removed {
            get {
                return ResourceManager.GetString("ReportsViewModel_Removed", resourceCulture);
            }
        }

        internal static string ProjectDetailView_Reports {
            get {
                return ResourceManager.GetString("ProjectDetailView_Reports", resourceCulture);
            }
        }

        internal static string ProjectDetailView_PrintReport {
            get {
                return ResourceManager.GetString("ProjectDetailView_PrintReport", resourceCulture);
            }
        }

        internal static string ConfirmationStatistics_Table_Count {
            get {
                return ResourceManager.GetString("ConfirmationStatistics_Table_Count", resourceCulture);
            }
        }

        internal static string ConfirmationStatistics_Table_Percentage {
            get {
                return ResourceManager.GetString("ConfirmationStatistics_Table_Percentage", resourceCulture);
            }
        }

        internal static string ConfirmationStatistics_Table_CountAndPercentage {
            get {
                return ResourceManager.GetString("ConfirmationStatistics_Table_CountAndPercentage", resourceCulture);
            }
        }

        internal static string FileConfirmationStatisticsViewPartViewPartControl_PartialStatisticsMessage {
            get {
                return ResourceManager.GetString("FileConfirmationStatisticsViewPartViewPartControl_PartialStatisticsMessage", resourceCulture);
            }
        }

        internal static string FilesCountText {
            get {
                return ResourceManager.GetString("FilesCountText", resourceCulture);
            }
        }

        internal static string Watermark_SearchFiles {
            get {
                return ResourceManager.GetString("Watermark_SearchFiles", resourceCulture);
            }
        }

        internal static string GroupedFiles_CannotOpenProject {
            get {
                return ResourceManager.GetString("GroupedFiles_CannotOpenProject", resourceCulture);
            }
        }

        internal static string GroupedFiles_CannotOpenProject_Details {
            get {
                return ResourceManager.GetString("GroupedFiles_CannotOpenProject_Details", resourceCulture);
            }
        }

        internal static string GroupedFiles_CannotOpenProject_SwitchDetails {
            get {
                return ResourceManager.GetString("GroupedFiles_CannotOpenProject_SwitchDetails", resourceCulture);
            }
        }

        internal static string GroupedFiles_CannotOpenProject_ProjectsView {
            get {
                return ResourceManager.GetString("GroupedFiles_CannotOpenProject_ProjectsView", resourceCulture);
            }
        }

        internal static string GroupedFiles_NotDownloadedCloudProjectTitle {
            get {
                return ResourceManager.GetString("GroupedFiles_NotDownloadedCloudProjectTitle", resourceCulture);
            }
        }

        internal static string GroupedFiles_NotDownloadedCloudProjectDescription {
            get {
                return ResourceManager.GetString("GroupedFiles_NotDownloadedCloudProjectDescription", resourceCulture);
            }
        }

        internal static string GroupedFiles_NotAssignedStudioTasksTitle {
            get {
                return ResourceManager.GetString("GroupedFiles_NotAssignedStudioTasksTitle", resourceCulture);
            }
        }

        internal static string GroupedFiles_NotAssignedStudioTasksDescription {
            get {
                return ResourceManager.GetString("GroupedFiles_NotAssignedStudioTasksDescription", resourceCulture);
            }
        }

        internal static string ProjectNotDownloadedText {
            get {
                return ResourceManager.GetString("ProjectNotDownloadedText", resourceCulture);
            }
        }
    

        internal static string AddFilesCommand_Name {
            get {
                return ResourceManager.GetString("AddFilesCommand_Name", resourceCulture);
            }
        }

        internal static string AddFilesCommand_ToolTip {
            get {
                return ResourceManager.GetString("AddFilesCommand_ToolTip", resourceCulture);
            }
        }

        internal static string AddFilesWindow_Ok {
            get {
                return ResourceManager.GetString("AddFilesWindow_Ok", resourceCulture);
            }
        }

        internal static string AddFilesWindow_Cancel {
            get {
                return ResourceManager.GetString("AddFilesWindow_Cancel", resourceCulture);
            }
        }

        internal static string ManagerView_BatchTasks_GroupTitle {
            get {
                return ResourceManager.GetString("ManagerView_BatchTasks_GroupTitle", resourceCulture);
            }
        }

        internal static string FileTaskAction_NoSupportedFiles {
            get {
                return ResourceManager.GetString("FileTaskAction_NoSupportedFiles", resourceCulture);
            }
        }

        internal static string FileTaskAction_SomeUnsupportedFiles {
            get {
                return ResourceManager.GetString("FileTaskAction_SomeUnsupportedFiles", resourceCulture);
            }
        }

        internal static string BatchTask_Custom {
            get {
                return ResourceManager.GetString("BatchTask_Custom", resourceCulture);
            }
        }

        internal static string ProjectFilters_Dates {
            get {
                return ResourceManager.GetString("ProjectFilters_Dates", resourceCulture);
            }
        }
    }
}
