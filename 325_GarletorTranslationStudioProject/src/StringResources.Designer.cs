namespace Garletor.TranslationStudio.ProjectManagement {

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

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.TranslationStudio.ProjectManagement.StringResources", typeof(StringResources).Assembly);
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
        ///   Looks up a localized string.
        /// </summary>
        internal static string Category_Files {
            get {
                return ResourceManager.GetString("Category_Files", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Category_ProjectManagement {
            get {
                return ResourceManager.GetString("Category_ProjectManagement", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CompleteProjectAction_Description {
            get {
                return ResourceManager.GetString("CompleteProjectAction_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CompleteProjectAction_Name {
            get {
                return ResourceManager.GetString("CompleteProjectAction_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReactivateProjectAction_Description {
            get {
                return ResourceManager.GetString("ReactivateProjectAction_Description", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReactivateProjectAction_Name {
            get {
                return ResourceManager.GetString("ReactivateProjectAction_Name", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CloseProjectAction_Description {
            get {
                return ResourceManager.GetString("CloseProjectAction_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CloseProjectAction_Name {
            get {
                return ResourceManager.GetString("CloseProjectAction_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CloseProjectsAction_Question {
            get {
                return ResourceManager.GetString("CloseProjectsAction_Question", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CompleteProjectCommand_Name {
            get {
                return ResourceManager.GetString("CompleteProjectCommand_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CompleteProjectCommand_ToolTip {
            get {
                return ResourceManager.GetString("CompleteProjectCommand_ToolTip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CreateProjectTemplateCommand_Name {
            get {
                return ResourceManager.GetString("CreateProjectTemplateCommand_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CreateProjectTemplateCommand_ToolTip {
            get {
                return ResourceManager.GetString("CreateProjectTemplateCommand_ToolTip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CurrentProjectComboBox_NoCurrentProjectItem {
            get {
                return ResourceManager.GetString("CurrentProjectComboBox_NoCurrentProjectItem", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Error_Invalid_Maximum_Batch_Size {
            get {
                return ResourceManager.GetString("Error_Invalid_Maximum_Batch_Size", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string InvalidTypeReceivedAsArgument {
            get {
                return ResourceManager.GetString("InvalidTypeReceivedAsArgument", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string LanguageCloudAction_Description {
            get {
                return ResourceManager.GetString("LanguageCloudAction_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string LanguageCloudAction_Name {
            get {
                return ResourceManager.GetString("LanguageCloudAction_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ManageComplexTasksAction_Description {
            get {
                return ResourceManager.GetString("ManageComplexTasksAction_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ManageComplexTasksAction_Name {
            get {
                return ResourceManager.GetString("ManageComplexTasksAction_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ManageUsersAction_Description {
            get {
                return ResourceManager.GetString("ManageUsersAction_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CustomProjectTaskAction_Name {
            get {
                return ResourceManager.GetString("CustomProjectTaskAction_Name", resourceCulture);
            }
        }
        
        internal static string CustomProjectTaskAction_Description {
            get {
                return ResourceManager.GetString("CustomProjectTaskAction_Description", resourceCulture);
            }
        }
        
        internal static string ManageCustomersAction_Name {
            get {
                return ResourceManager.GetString("ManageCustomersAction_Name", resourceCulture);
            }
        }
        
        internal static string ManageCustomersAction_Description {
            get {
                return ResourceManager.GetString("ManageCustomersAction_Description", resourceCulture);
            }
        }
        
        internal static string Project_OpenContainingFolderAction_Name {
            get {
                return ResourceManager.GetString("Project_OpenContainingFolderAction_Name", resourceCulture);
            }
        }
        
        internal static string Project_OpenContainingFolderAction_Description {
            get {
                return ResourceManager.GetString("Project_OpenContainingFolderAction_Description", resourceCulture);
            }
        }
        
        internal static string ManageUsersAction_Name {
            get {
                return ResourceManager.GetString("ManageUsersAction_Name", resourceCulture);
            }
        }
        
        internal static string LCProjectTemplate_Name {
            get {
                return ResourceManager.GetString("LCProjectTemplate_Name", resourceCulture);
            }
        }
        
        internal static string ManageProjectTemplatesAction_Description {
            get {
                return ResourceManager.GetString("ManageProjectTemplatesAction_Description", resourceCulture);
            }
        }
        
        internal static string ManageProjectTemplatesAction_Name {
            get {
                return ResourceManager.GetString("ManageProjectTemplatesAction_Name", resourceCulture);
            }
        }
        
        internal static string ManageTemplatesWindow_CannotRemoveDefaultTemplate {
            get {
                return ResourceManager.GetString("ManageTemplatesWindow_CannotRemoveDefaultTemplate", resourceCulture);
            }
        }
        
        internal static string ManageTemplatesWindow_DescriptionHeaderCaption {
            get {
                return ResourceManager.GetString("ManageTemplatesWindow_DescriptionHeaderCaption", resourceCulture);
            }
        }
        
        internal static string ManageTemplatesWindow_EditButton_Caption {
            get {
                return ResourceManager.GetString("ManageTemplatesWindow_EditButton_Caption", resourceCulture);
            }
        }
        
        internal static string ManageTemplatesWindow_FilePathHeaderCaption {
            get {
                return ResourceManager.GetString("ManageTemplatesWindow_FilePathHeaderCaption", resourceCulture);
            }
        }
        
        internal static string ManageTemplatesWindow_ImportButton_Caption {
            get {
                return ResourceManager.GetString("ManageTemplatesWindow_ImportButton_Caption", resourceCulture);
            }
        }
        
        internal static string ManageTemplatesWindow_ImportServerTemplateButton_Caption {
            get {
                return ResourceManager.GetString("ManageTemplatesWindow_ImportServerTemplateButton_Caption", resourceCulture);
            }
        }
        
        internal static string ManageTemplatesWindow_ListTitle {
            get {
                return ResourceManager.GetString("ManageTemplatesWindow_ListTitle", resourceCulture);
            }
        }
        
        internal static string ManageTemplatesWindow_LoggedOnToServerMessage {
            get {
                return ResourceManager.GetString("ManageTemplatesWindow_LoggedOnToServerMessage", resourceCulture);
            }
        }
        
        internal static string ManageTemplatesWindow_LogonCancelled {
            get {
                return ResourceManager.GetString("ManageTemplatesWindow_LogonCancelled", resourceCulture);
            }
        }
        
        internal static string ManageTemplatesWindow_LogonFailed {
            get {
                return ResourceManager.GetString("ManageTemplatesWindow_LogonFailed", resourceCulture);
            }
        }
        
        internal static string ManageTemplatesWindow_NameHeaderCaption {
            get {
                return ResourceManager.GetString("ManageTemplatesWindow_NameHeaderCaption", resourceCulture);
            }
        }
        
        internal static string ManageTemplatesWindow_RemoveButton_Caption {
            get {
                return ResourceManager.GetString("ManageTemplatesWindow_RemoveButton_Caption", resourceCulture);
            }
        }
        
        internal static string ManageTemplatesWindow_SetAsDefaultButton_Caption {
            get {
                return ResourceManager.GetString("ManageTemplatesWindow_SetAsDefaultButton_Caption", resourceCulture);
            }
        }
        
        internal static string ManageTemplatesWindow_WindowTitle {
            get {
                return ResourceManager.GetString("ManageTemplatesWindow_WindowTitle", resourceCulture);
            }
        }
        
        internal static string ManageTemplates_NonCompatibleResources {
            get {
                return ResourceManager.GetString("ManageTemplates_NonCompatibleResources", resourceCulture);
            }
        }
        
        internal static string ManageTemplates_ProceedPrompt {
            get {
                return ResourceManager.GetString("ManageTemplates_ProceedPrompt", resourceCulture);
            }
        }
        
        internal static string ManageTemplates_RemoveResources {
            get {
                return ResourceManager.GetString("ManageTemplates_RemoveResources", resourceCulture);
            }
        }
        
        internal static string ProjectTemplate_CannotUseTemplate {
            get {
                return ResourceManager.GetString("ProjectTemplate_CannotUseTemplate", resourceCulture);
            }
        }
        
        internal static string ProjectTemplate_CannotUseTemplateCaption {
            get {
                return ResourceManager.GetString("ProjectTemplate_CannotUseTemplateCaption", resourceCulture);
            }
        }
        
        internal static string ProjectTemplate_HasSameGuid_Question {
            get {
                return ResourceManager.GetString("ProjectTemplate_HasSameGuid_Question", resourceCulture);
            }
        }
        
        internal static string ProjectTemplate_ImportProjectTemplate {
            get {
                return ResourceManager.GetString("ProjectTemplate_ImportProjectTemplate", resourceCulture);
            }
        }
        
        internal static string OpenServerTemplateWindow_Title {
            get {
                return ResourceManager.GetString("OpenServerTemplateWindow_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string NewProjectAction_Description {
            get {
                return ResourceManager.GetString("NewProjectAction_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string NewProjectAction_Name {
            get {
                return ResourceManager.GetString("NewProjectAction_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string NewProjectCommand_Name {
            get {
                return ResourceManager.GetString("NewProjectCommand_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string NewProjectCommand_ToolTip {
            get {
                return ResourceManager.GetString("NewProjectCommand_ToolTip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string NullArgumentReceived {
            get {
                return ResourceManager.GetString("NullArgumentReceived", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenArchivedServerProjectWarning {
            get {
                return ResourceManager.GetString("OpenArchivedServerProjectWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenDeletedServerProjectWarning {
            get {
                return ResourceManager.GetString("OpenDeletedServerProjectWarning", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenProjectCommand_Name {
            get {
                return ResourceManager.GetString("OpenProjectCommand_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenProjectCommand_ToolTip {
            get {
                return ResourceManager.GetString("OpenProjectCommand_ToolTip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenProjectFolder_GeneralError {
            get {
                return ResourceManager.GetString("OpenProjectFolder_GeneralError", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenProjectFolder_ProjectNotFoundMessage {
            get {
                return ResourceManager.GetString("OpenProjectFolder_ProjectNotFoundMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenProjectFolderCommand_Name {
            get {
                return ResourceManager.GetString("OpenProjectFolderCommand_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenProjectFolderCommand_ToolTip {
            get {
                return ResourceManager.GetString("OpenProjectFolderCommand_ToolTip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Project_DirectoryNotFound {
            get {
                return ResourceManager.GetString("Project_DirectoryNotFound", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectSettingsCommand_Name {
            get {
                return ResourceManager.GetString("ProjectSettingsCommand_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectSettingsCommand_ToolTip {
            get {
                return ResourceManager.GetString("ProjectSettingsCommand_ToolTip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReactivateProjectAction_Question {
            get {
                return ResourceManager.GetString("ReactivateProjectAction_Question", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RevertToInProgressCommand_Name {
            get {
                return ResourceManager.GetString("RevertToInProgressCommand_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RevertToInProgressCommand_ToolTip {
            get {
                return ResourceManager.GetString("RevertToInProgressCommand_ToolTip", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string SecureStudioOpenProject {
            get {
                return ResourceManager.GetString("SecureStudioOpenProject", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string WrongNumberOfArgumentsReceived {
            get {
                return ResourceManager.GetString("WrongNumberOfArgumentsReceived", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectManagementService_SavingServerSettings {
            get {
                return ResourceManager.GetString("ProjectManagementService_SavingServerSettings", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectManagementService_SavingServerSettings_SyncFailed {
            get {
                return ResourceManager.GetString("ProjectManagementService_SavingServerSettings_SyncFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectManagementService_SavingServerSettingsFailed {
            get {
                return ResourceManager.GetString("ProjectManagementService_SavingServerSettingsFailed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectSettingsAction_AddedTargetLanguages {
            get {
                return ResourceManager.GetString("ProjectSettingsAction_AddedTargetLanguages", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenProjectAction_Name {
            get {
                return ResourceManager.GetString("OpenProjectAction_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenProjectAction_Description {
            get {
                return ResourceManager.GetString("OpenProjectAction_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenProjectFromListAction_Name {
            get {
                return ResourceManager.GetString("OpenProjectFromListAction_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenProjectFromListAction_Description {
            get {
                return ResourceManager.GetString("OpenProjectFromListAction_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string SetActiveProjectAction_Name {
            get {
                return ResourceManager.GetString("SetActiveProjectAction_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string SetActiveProjectAction_Description {
            get {
                return ResourceManager.GetString("SetActiveProjectAction_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectsView_Description {
            get {
                return ResourceManager.GetString("ProjectsView_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReportsView_Description {
            get {
                return ResourceManager.GetString("ReportsView_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReportViewPart_Name {
            get {
                return ResourceManager.GetString("ReportViewPart_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReportViewPart_Description {
            get {
                return ResourceManager.GetString("ReportViewPart_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReportViewPart_NoReports {
            get {
                return ResourceManager.GetString("ReportViewPart_NoReports", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReportList_Name {
            get {
                return ResourceManager.GetString("ReportList_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReportList_Language {
            get {
                return ResourceManager.GetString("ReportList_Language", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReportList_Description {
            get {
                return ResourceManager.GetString("ReportList_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReportsExplorerBar_GroupByLanguage {
            get {
                return ResourceManager.GetString("ReportsExplorerBar_GroupByLanguage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReportsExplorerBar_GroupByReportType {
            get {
                return ResourceManager.GetString("ReportsExplorerBar_GroupByReportType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string AllLanguages {
            get {
                return ResourceManager.GetString("AllLanguages", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string DeleteReportAction_Confirm {
            get {
                return ResourceManager.GetString("DeleteReportAction_Confirm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string DeleteReportsAction_Confirm {
            get {
                return ResourceManager.GetString("DeleteReportsAction_Confirm", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReportsView_SaveReportAsDialog_Title {
            get {
                return ResourceManager.GetString("ReportsView_SaveReportAsDialog_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReportsView_SaveReportsAsDialog_Title {
            get {
                return ResourceManager.GetString("ReportsView_SaveReportsAsDialog_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ReportsView_ErrorSavingReport {
            get {
                return ResourceManager.GetString("ReportsView_ErrorSavingReport", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string SaveReportsJobRequest {
            get {
                return ResourceManager.GetString("SaveReportsJobRequest", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string SaveReportsAsDialog_Folder {
            get {
                return ResourceManager.GetString("SaveReportsAsDialog_Folder", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string SaveReportsAsDialog_Browse {
            get {
                return ResourceManager.GetString("SaveReportsAsDialog_Browse", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string SaveReportsAsDialog_Format {
            get {
                return ResourceManager.GetString("SaveReportsAsDialog_Format", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string SaveReportsAsDialog_OK {
            get {
                return ResourceManager.GetString("SaveReportsAsDialog_OK", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string SaveReportsAsDialog_Cancel {
            get {
                return ResourceManager.GetString("SaveReportsAsDialog_Cancel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string SaveReportsAsDialog_PickFolderAndFormat {
            get {
                return ResourceManager.GetString("SaveReportsAsDialog_PickFolderAndFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string DeleteReportAction_Name {
            get {
                return ResourceManager.GetString("DeleteReportAction_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string DeleteReportAction_Description {
            get {
                return ResourceManager.GetString("DeleteReportAction_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string PrintReportAction_Name {
            get {
                return ResourceManager.GetString("PrintReportAction_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string PrintReportAction_Description {
            get {
                return ResourceManager.GetString("PrintReportAction_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string SaveReportAsAction_Name {
            get {
                return ResourceManager.GetString("SaveReportAsAction_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string SaveReportAsAction_Description {
            get {
                return ResourceManager.GetString("SaveReportAsAction_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Category_Reports {
            get {
                return ResourceManager.GetString("Category_Reports", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string AnalysisStatisticsViewPart_DisplayFormat {
            get {
                return ResourceManager.GetString("AnalysisStatisticsViewPart_DisplayFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string AnalysisStatisticsViewPart_DisplayUnit {
            get {
                return ResourceManager.GetString("AnalysisStatisticsViewPart_DisplayUnit", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ConfirmationStatisticsViewPart_TableDisplay {
            get {
                return ResourceManager.GetString("ConfirmationStatisticsViewPart_TableDisplay", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ConfirmationStatisticsViewPart_ChartDisplay {
            get {
                return ResourceManager.GetString("ConfirmationStatisticsViewPart_ChartDisplay", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ConfirmationStatisticsViewPart_Scope {
            get {
                return ResourceManager.GetString("ConfirmationStatisticsViewPart_Scope", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectsView_AnalysisStatisticsViewPart_Name {
            get {
                return ResourceManager.GetString("ProjectsView_AnalysisStatisticsViewPart_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectsView_AnalysisStatisticsViewPart_Description {
            get {
                return ResourceManager.GetString("ProjectsView_AnalysisStatisticsViewPart_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectsView_ConfirmationStatisticsViewPart_Name {
            get {
                return ResourceManager.GetString("ProjectsView_ConfirmationStatisticsViewPart_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectsView_ConfirmationStatisticsViewPart_Description {
            get {
                return ResourceManager.GetString("ProjectsView_ConfirmationStatisticsViewPart_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FilesView_AnalysisStatisticsViewPart_Name {
            get {
                return ResourceManager.GetString("FilesView_AnalysisStatisticsViewPart_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FilesView_AnalysisStatisticsViewPart_Description {
            get {
                return ResourceManager.GetString("FilesView_AnalysisStatisticsViewPart_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FilesView_ConfirmationStatisticsViewPart_Name {
            get {
                return ResourceManager.GetString("FilesView_ConfirmationStatisticsViewPart_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FilesView_ConfirmationStatisticsViewPart_Description {
            get {
                return ResourceManager.GetString("FilesView_ConfirmationStatisticsViewPart_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectsListViewPart_Name {
            get {
                return ResourceManager.GetString("ProjectsListViewPart_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectsListViewPart_Description {
            get {
                return ResourceManager.GetString("ProjectsListViewPart_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectsList_Name {
            get {
                return ResourceManager.GetString("ProjectsList_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectsList_Status {
            get {
                return ResourceManager.GetString("ProjectsList_Status", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectsList_DueDate {
            get {
                return ResourceManager.GetString("ProjectsList_DueDate", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectsList_CreatedAt {
            get {
                return ResourceManager.GetString("ProjectsList_CreatedAt", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectsList_Location {
            get {
                return ResourceManager.GetString("ProjectsList_Location", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FilesView_Description {
            get {
                return ResourceManager.GetString("FilesView_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FileListViewPart_Name {
            get {
                return ResourceManager.GetString("FileListViewPart_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FileListViewPart_Description {
            get {
                return ResourceManager.GetString("FileListViewPart_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenFileExternally_Name {
            get {
                return ResourceManager.GetString("OpenFileExternally_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenFileExternally_Description {
            get {
                return ResourceManager.GetString("OpenFileExternally_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenFileWith_Name {
            get {
                return ResourceManager.GetString("OpenFileWith_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenFileWith_Description {
            get {
                return ResourceManager.GetString("OpenFileWith_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenContainingFolder_Name {
            get {
                return ResourceManager.GetString("OpenContainingFolder_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenContainingFolder_Description {
            get {
                return ResourceManager.GetString("OpenContainingFolder_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string AddFilesAction_Name {
            get {
                return ResourceManager.GetString("AddFilesAction_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string AddFilesAction_Description {
            get {
                return ResourceManager.GetString("AddFilesAction_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string AddFoldersAction_Name {
            get {
                return ResourceManager.GetString("AddFoldersAction_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string AddFoldersAction_Description {
            get {
                return ResourceManager.GetString("AddFoldersAction_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string AddNewFolderAction_Name {
            get {
                return ResourceManager.GetString("AddNewFolderAction_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string AddNewFolderAction_Description {
            get {
                return ResourceManager.GetString("AddNewFolderAction_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string AddReferenceFilesAction_Name {
            get {
                return ResourceManager.GetString("AddReferenceFilesAction_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string AddReferenceFilesAction_Description {
            get {
                return ResourceManager.GetString("AddReferenceFilesAction_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string QuickAddFilesAction_Name {
            get {
                return ResourceManager.GetString("QuickAddFilesAction_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RemoveFolderAction_Name {
            get {
                return ResourceManager.GetString("RemoveFolderAction_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RemoveFolderAction_Description {
            get {
                return ResourceManager.GetString("RemoveFolderAction_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RemoveFilesAction_Name {
            get {
                return ResourceManager.GetString("RemoveFilesAction_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RemoveFilesAction_Description {
            get {
                return ResourceManager.GetString("RemoveFilesAction_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FolderTreeView_AllDescendants {
            get {
                return ResourceManager.GetString("FolderTreeView_AllDescendants", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FilesView_MyTasksFolder {
            get {
                return ResourceManager.GetString("FilesView_MyTasksFolder", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FilesView_SentTasksFolder {
            get {
                return ResourceManager.GetString("FilesView_SentTasksFolder", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string MessageConfirmRemoveFiles_PermanentDelete {
            get {
                return ResourceManager.GetString("MessageConfirmRemoveFiles_PermanentDelete", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ConfirmRemoveFolder_NewProjectWizard {
            get {
                return ResourceManager.GetString("ConfirmRemoveFolder_NewProjectWizard", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FolderTreeController_AddFiles {
            get {
                return ResourceManager.GetString("FolderTreeController_AddFiles", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FolderTreeController_AddReferenceOrSourceFile {
            get {
                return ResourceManager.GetString("FolderTreeController_AddReferenceOrSourceFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FilesView_Files_NoPermission {
            get {
                return ResourceManager.GetString("FilesView_Files_NoPermission", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string PaneFiles_AddErr_FolderContainsTarget {
            get {
                return ResourceManager.GetString("PaneFiles_AddErr_FolderContainsTarget", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string AddFiles_FailureMessage {
            get {
                return ResourceManager.GetString("AddFiles_FailureMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FileList_Name {
            get {
                return ResourceManager.GetString("FileList_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FileList_Folder {
            get {
                return ResourceManager.GetString("FileList_Folder", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FileList_Usage {
            get {
                return ResourceManager.GetString("FileList_Usage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FileList_Size {
            get {
                return ResourceManager.GetString("FileList_Size", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FileList_Modified {
            get {
                return ResourceManager.GetString("FileList_Modified", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectsView_ProjectDetailsViewPart_Name {
            get {
                return ResourceManager.GetString("ProjectsView_ProjectDetailsViewPart_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectsView_ProjectDetailsViewPart_Description {
            get {
                return ResourceManager.GetString("ProjectsView_ProjectDetailsViewPart_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectsView_ProjectAttributesViewPart_Name {
            get {
                return ResourceManager.GetString("ProjectsView_ProjectAttributesViewPart_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectsView_ProjectAttributesViewPart_Description {
            get {
                return ResourceManager.GetString("ProjectsView_ProjectAttributesViewPart_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectsView_CustomFieldsViewPart_Name {
            get {
                return ResourceManager.GetString("ProjectsView_CustomFieldsViewPart_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectsView_CustomFieldsViewPart_Description {
            get {
                return ResourceManager.GetString("ProjectsView_CustomFieldsViewPart_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectsView_ProjectTaskHistoryViewPart_Name {
            get {
                return ResourceManager.GetString("ProjectsView_ProjectTaskHistoryViewPart_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectsView_ProjectTaskHistoryViewPart_Description {
            get {
                return ResourceManager.GetString("ProjectsView_ProjectTaskHistoryViewPart_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectDetails_Description {
            get {
                return ResourceManager.GetString("ProjectDetails_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectDetails_Status {
            get {
                return ResourceManager.GetString("ProjectDetails_Status", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectDetails_SourceLanguage {
            get {
                return ResourceManager.GetString("ProjectDetails_SourceLanguage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectDetails_CreatedAt {
            get {
                return ResourceManager.GetString("ProjectDetails_CreatedAt", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectDetails_CompletedAt {
            get {
                return ResourceManager.GetString("ProjectDetails_CompletedAt", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectAttributes_CustomerEmail {
            get {
                return ResourceManager.GetString("ProjectAttributes_CustomerEmail", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectAttributes_Origin {
            get {
                return ResourceManager.GetString("ProjectAttributes_Origin", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectAttributes_Server {
            get {
                return ResourceManager.GetString("ProjectAttributes_Server", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectAttributes_ServerUser {
            get {
                return ResourceManager.GetString("ProjectAttributes_ServerUser", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TaskHistory_Task {
            get {
                return ResourceManager.GetString("TaskHistory_Task", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TaskHistory_Status {
            get {
                return ResourceManager.GetString("TaskHistory_Status", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TaskHistory_Progress {
            get {
                return ResourceManager.GetString("TaskHistory_Progress", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TaskHistory_StartedAt {
            get {
                return ResourceManager.GetString("TaskHistory_StartedAt", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TaskHistory_CompletedAt {
            get {
                return ResourceManager.GetString("TaskHistory_CompletedAt", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TaskHistory_NoProjectSelected {
            get {
                return ResourceManager.GetString("TaskHistory_NoProjectSelected", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TaskHistory_ProjectNotDownloaded {
            get {
                return ResourceManager.GetString("TaskHistory_ProjectNotDownloaded", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FilesView_FileDetailsViewPart_Name {
            get {
                return ResourceManager.GetString("FilesView_FileDetailsViewPart_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FilesView_FileDetailsViewPart_Description {
            get {
                return ResourceManager.GetString("FilesView_FileDetailsViewPart_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FilesView_FileAttributesViewPart_Name {
            get {
                return ResourceManager.GetString("FilesView_FileAttributesViewPart_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FilesView_FileAttributesViewPart_Description {
            get {
                return ResourceManager.GetString("FilesView_FileAttributesViewPart_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FileDetails_Language {
            get {
                return ResourceManager.GetString("FileDetails_Language", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FileDetails_FileType {
            get {
                return ResourceManager.GetString("FileDetails_FileType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FileDetails_LocalFilePath {
            get {
                return ResourceManager.GetString("FileDetails_LocalFilePath", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FileDetails_CheckedOutTo {
            get {
                return ResourceManager.GetString("FileDetails_CheckedOutTo", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FileDetails_FilesSelected {
            get {
                return ResourceManager.GetString("FileDetails_FilesSelected", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FileAttributes_FileTypeDefinition {
            get {
                return ResourceManager.GetString("FileAttributes_FileTypeDefinition", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FileAttributes_TaskFileType {
            get {
                return ResourceManager.GetString("FileAttributes_TaskFileType", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FileAttributes_SourceFile {
            get {
                return ResourceManager.GetString("FileAttributes_SourceFile", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectSettingsAction_Name {
            get {
                return ResourceManager.GetString("ProjectSettingsAction_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectSettingsAction_Description {
            get {
                return ResourceManager.GetString("ProjectSettingsAction_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CreateProjectTemplateAction_Name {
            get {
                return ResourceManager.GetString("CreateProjectTemplateAction_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CreateProjectTemplateAction_Description {
            get {
                return ResourceManager.GetString("CreateProjectTemplateAction_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectManagementService_RefreshingCloudProjects {
            get {
                return ResourceManager.GetString("ProjectManagementService_RefreshingCloudProjects", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string OpenProjectFile_WrongFileExtension {
            get {
                return ResourceManager.GetString("OpenProjectFile_WrongFileExtension", resourceCulture);
            }
        }

        internal static string ProjectReference_TemplateNotFound {
            get {
                return ResourceManager.GetString("ProjectReference_TemplateNotFound", resourceCulture);
            }
        }

        internal static string ProjectReference_ProjectNotFound {
            get {
                return ResourceManager.GetString("ProjectReference_ProjectNotFound", resourceCulture);
            }
        }

        internal static string ProjectTemplate_PreviousProjetsGroup {
            get {
                return ResourceManager.GetString("ProjectTemplate_PreviousProjetsGroup", resourceCulture);
            }
        }

        internal static string ProjectTempate_ProjectTemplatesGroup {
            get {
                return ResourceManager.GetString("ProjectTempate_ProjectTemplatesGroup", resourceCulture);
            }
        }

        internal static string OneStep_FileUsage_Translatable {
            get {
                return ResourceManager.GetString("OneStep_FileUsage_Translatable", resourceCulture);
            }
        }

        internal static string OneStep_FileUsage_Localizable {
            get {
                return ResourceManager.GetString("OneStep_FileUsage_Localizable", resourceCulture);
            }
        }

        internal static string OneStep_FileUsage_Reference {
            get {
                return ResourceManager.GetString("OneStep_FileUsage_Reference", resourceCulture);
            }
        }

        internal static string ProjectTemplate_InvalidTemplateSettingsTitle {
            get {
                return ResourceManager.GetString("ProjectTemplate_InvalidTemplateSettingsTitle", resourceCulture);
            }
        }

        internal static string ProjectTemplate_InvalidTemplateSettingsMessage {
            get {
                return ResourceManager.GetString("ProjectTemplate_InvalidTemplateSettingsMessage", resourceCulture);
            }
        }

        internal static string OneStep_SelectProjectLocation {
            get {
                return ResourceManager.GetString("OneStep_SelectProjectLocation", resourceCulture);
            }
        }

        internal static string OneStep_DefaultProjectName {
            get {
                return ResourceManager.GetString("OneStep_DefaultProjectName", resourceCulture);
            }
        }

        internal static string OneStep_DefaultProjectNameNumbered {
            get {
                return ResourceManager.GetString("OneStep_DefaultProjectNameNumbered", resourceCulture);
            }
        }

        internal static string OneStep_ProjectNameEmpty {
            get {
                return ResourceManager.GetString("OneStep_ProjectNameEmpty", resourceCulture);
            }
        }

        internal static string OneStep_LocationEmpty {
            get {
                return ResourceManager.GetString("OneStep_LocationEmpty", resourceCulture);
            }
        }

        internal static string OneStep_LocationInvalid {
            get {
                return ResourceManager.GetString("OneStep_LocationInvalid", resourceCulture);
            }
        }

        internal static string OneStep_LocationNotEmpty {
            get {
                return ResourceManager.GetString("OneStep_LocationNotEmpty", resourceCulture);
            }
        }

        internal static string OneStep_ProjectNameInvalid {
            get {
                return ResourceManager.GetString("OneStep_ProjectNameInvalid", resourceCulture);
            }
        }

        internal static string OneStep_ProjectNameExists {
            get {
                return ResourceManager.GetString("OneStep_ProjectNameExists", resourceCulture);
            }
        }

        internal static string OneStep_SelectSourceLanguage {
            get {
                return ResourceManager.GetString("OneStep_SelectSourceLanguage", resourceCulture);
            }
        }

        internal static string OneStep_SameSourceAndTarget {
            get {
                return ResourceManager.GetString("OneStep_SameSourceAndTarget", resourceCulture);
            }
        }

        internal static string OneStep_SelectTargetLanguage {
            get {
                return ResourceManager.GetString("OneStep_SelectTargetLanguage", resourceCulture);
            }
        }

        internal static string OneStep_NoTranslatableFiles {
            get {
                return ResourceManager.GetString("OneStep_NoTranslatableFiles", resourceCulture);
            }
        }

        internal static string ProjectSettingsDialog_Title {
            get {
                return ResourceManager.GetString("ProjectSettingsDialog_Title", resourceCulture);
            }
        }

        internal static string ProjectTemplateSettingsDialog_Title {
            get {
                return ResourceManager.GetString("ProjectTemplateSettingsDialog_Title", resourceCulture);
            }
        }

        internal static string FileSettings_Category {
            get {
                return ResourceManager.GetString("FileSettings_Category", resourceCulture);
            }
        }

        internal static string FileSettings_Category_Description {
            get {
                return ResourceManager.GetString("FileSettings_Category_Description", resourceCulture);
            }
        }

        internal static string FileSettings_General {
            get {
                return ResourceManager.GetString("FileSettings_General", resourceCulture);
            }
        }

        internal static string FileSettings_General_Description {
            get {
                return ResourceManager.GetString("FileSettings_General_Description", resourceCulture);
            }
        }

        internal static string GeneralFileSettingsPage_LanguageConflict {
            get {
                return ResourceManager.GetString("GeneralFileSettingsPage_LanguageConflict", resourceCulture);
            }
        }

        internal static string OpenFileForTranslateCommand_Name {
            get {
                return ResourceManager.GetString("OpenFileForTranslateCommand_Name", resourceCulture);
            }
        }

        internal static string OpenFileForTranslateCommand_ToolTip {
            get {
                return ResourceManager.GetString("OpenFileForTranslateCommand_ToolTip", resourceCulture);
            }
        }

        internal static string OpenFileForReviewCommand_Name {
            get {
                return ResourceManager.GetString("OpenFileForReviewCommand_Name", resourceCulture);
            }
        }

        internal static string OpenFileForReviewCommand_ToolTip {
            get {
                return ResourceManager.GetString("OpenFileForReviewCommand_ToolTip", resourceCulture);
            }
        }

        internal static string UpdateFileAction_Name {
            get {
                return ResourceManager.GetString("UpdateFileAction_Name", resourceCulture);
            }
        }

        internal static string UpdateFileAction_Tooltip {
            get {
                return ResourceManager.GetString("UpdateFileAction_Tooltip", resourceCulture);
            }
        }

        internal static string OpenFileForSignOffCommand_Name {
            get {
                return ResourceManager.GetString("OpenFileForSignOffCommand_Name", resourceCulture);
            }
        }

        internal static string OpenFileForSignOffCommand_ToolTip {
            get {
                return ResourceManager.GetString("OpenFileForSignOffCommand_ToolTip", resourceCulture);
            }
        }

        internal static string RemoveFileCommand_Name {
            get {
                return ResourceManager.GetString("RemoveFileCommand_Name", resourceCulture);
            }
        }

        internal static string RemoveFileCommand_ToolTip {
            get {
                return ResourceManager.GetString("RemoveFileCommand_ToolTip", resourceCulture);
            }
        }

        internal static string RevertToXliffCommand_Name {
            get {
                return ResourceManager.GetString("RevertToXliffCommand_Name", resourceCulture);
            }
        }

        internal static string RevertToXliffCommand_ToolTip {
            get {
                return ResourceManager.GetString("RevertToXliffCommand_ToolTip", resourceCulture);
            }
        }

        internal static string TranslatableFileSettingsDialog_Title {
            get {
                return ResourceManager.GetString("TranslatableFileSettingsDialog_Title", resourceCulture);
            }
        }

        internal static string CustomersDialog_AddCustomer_InvalidEmail {
            get {
                return ResourceManager.GetString("CustomersDialog_AddCustomer_InvalidEmail", resourceCulture);
            }
        }

        internal static string CustomersDialog_AddCustomer_NoName {
            get {
                return ResourceManager.GetString("CustomersDialog_AddCustomer_NoName", resourceCulture);
            }
        }

        internal static string ErrorProfessionalLicenseRequired {
            get {
                return ResourceManager.GetString("ErrorProfessionalLicenseRequired", resourceCulture);
            }
        }

        internal static string OneStepProjectWizard_OneStepPage_Description {
            get {
                return ResourceManager.GetString("OneStepProjectWizard_OneStepPage_Description", resourceCulture);
            }
        }

        internal static string OneStepProjectWizard_OneStepPage_Name {
            get {
                return ResourceManager.GetString("OneStepProjectWizard_OneStepPage_Name", resourceCulture);
            }
        }

        internal static string ProjectDetail_Customer {
            get {
                return ResourceManager.GetString("ProjectDetail_Customer", resourceCulture);
            }
        }

        internal static string ProjectDetail_Details {
            get {
                return ResourceManager.GetString("ProjectDetail_Details", resourceCulture);
            }
        }

        internal static string ProjectDetail_DueBy {
            get {
                return ResourceManager.GetString("ProjectDetail_DueBy", resourceCulture);
            }
        }

        internal static string ProjectDetail_Files {
            get {
                return ResourceManager.GetString("ProjectDetail_Files", resourceCulture);
            }
        }

        internal static string ProjectDetail_Localizable {
            get {
                return ResourceManager.GetString("ProjectDetail_Localizable", resourceCulture);
            }
        }

        internal static string ProjectDetail_Location {
            get {
                return ResourceManager.GetString("ProjectDetail_Location", resourceCulture);
            }
        }

        internal static string ProjectDetail_Name {
            get {
                return ResourceManager.GetString("ProjectDetail_Name", resourceCulture);
            }
        }

        internal static string ProjectDetail_None {
            get {
                return ResourceManager.GetString("ProjectDetail_None", resourceCulture);
            }
        }

        internal static string ProjectDetail_PublishToServer {
            get {
                return ResourceManager.GetString("ProjectDetail_PublishToServer", resourceCulture);
            }
        }

        internal static string ProjectDetail_Reference {
            get {
                return ResourceManager.GetString("ProjectDetail_Reference", resourceCulture);
            }
        }

        internal static string ProjectDetail_TargetLanguages {
            get {
                return ResourceManager.GetString("ProjectDetail_TargetLanguages", resourceCulture);
            }
        }

        internal static string ProjectDetail_Termbases {
            get {
                return ResourceManager.GetString("ProjectDetail_Termbases", resourceCulture);
            }
        }

        internal static string ProjectDetail_Translatable {
            get {
                return ResourceManager.GetString("ProjectDetail_Translatable", resourceCulture);
            }
        }

        internal static string ProjectDetail_TranslationMemories {
            get {
                return ResourceManager.GetString("ProjectDetail_TranslationMemories", resourceCulture);
            }
        }

        internal static string ProjectDetail_Type {
            get {
                return ResourceManager.GetString("ProjectDetail_Type", resourceCulture);
            }
        }

        internal static string ProjectWizard_BatchTaskPage_Description {
            get {
                return ResourceManager.GetString("ProjectWizard_BatchTaskPage_Description", resourceCulture);
            }
        }

        internal static string ProjectWizard_BatchTaskPage_Name {
            get {
                return ResourceManager.GetString("ProjectWizard_BatchTaskPage_Name", resourceCulture);
            }
        }

        internal static string ProjectWizard_FinalPage_Description {
            get {
                return ResourceManager.GetString("ProjectWizard_FinalPage_Description", resourceCulture);
            }
        }

        internal static string ProjectWizard_FinalPage_Name {
            get {
                return ResourceManager.GetString("ProjectWizard_FinalPage_Name", resourceCulture);
            }
        }

        internal static string ProjectWizard_ProjectGeneralPage_Description {
            get {
                return ResourceManager.GetString("ProjectWizard_ProjectGeneralPage_Description", resourceCulture);
            }
        }

        internal static string ProjectWizard_ProjectGeneralPage_Name {
            get {
                return ResourceManager.GetString("ProjectWizard_ProjectGeneralPage_Name", resourceCulture);
            }
        }

        internal static string ProjectWizard_SummaryPage_Description {
            get {
                return ResourceManager.GetString("ProjectWizard_SummaryPage_Description", resourceCulture);
            }
        }

        internal static string ProjectWizard_SummaryPage_Name {
            get {
                return ResourceManager.GetString("ProjectWizard_SummaryPage_Name", resourceCulture);
            }
        }

        internal static string LanguageDirections_Category {
            get {
                return ResourceManager.GetString("LanguageDirections_Category", resourceCulture);
            }
        }

        internal static string LanguageDirections_Category_Description {
            get {
                return ResourceManager.GetString("LanguageDirections_Category_Description", resourceCulture);
            }
        }

        internal static string ProjectDetailsSettingsPageControl_DateTimeDueDate_ComboBox_Value {
            get {
                return ResourceManager.GetString("ProjectDetailsSettingsPageControl_DateTimeDueDate_ComboBox_Value", resourceCulture);
            }
        }

        internal static string ProjectDetailsSettingsPageControl_SelectFolder {
            get {
                return ResourceManager.GetString("ProjectDetailsSettingsPageControl_SelectFolder", resourceCulture);
            }
        }

        internal static string ProjectDetailsSettingsPage_Description {
            get {
                return ResourceManager.GetString("ProjectDetailsSettingsPage_Description", resourceCulture);
            }
        }

        internal static string ProjectDetailsSettingsPage_Name {
            get {
                return ResourceManager.GetString("ProjectDetailsSettingsPage_Name", resourceCulture);
            }
        }

        internal static string ProjectSettingsCategory_Description {
            get {
                return ResourceManager.GetString("ProjectSettingsCategory_Description", resourceCulture);
            }
        }

        internal static string ProjectSettingsCategory_Name {
            get {
                return ResourceManager.GetString("ProjectSettingsCategory_Name", resourceCulture);
            }
        }

        internal static string AutoSuggestDictionariesSettings_Category {
            get {
                return ResourceManager.GetString("AutoSuggestDictionariesSettings_Category", resourceCulture);
            }
        }

        internal static string AutoSuggestDictionariesSettings_Category_Description {
            get {
                return ResourceManager.GetString("AutoSuggestDictionariesSettings_Category_Description", resourceCulture);
            }
        }
    

        internal static string UsersDialog_PlaceholderText {
            get {
                return ResourceManager.GetString("UsersDialog_PlaceholderText", resourceCulture);
            }
        }

        internal static string UsersDialog_DuplicateUser {
            get {
                return ResourceManager.GetString("UsersDialog_DuplicateUser", resourceCulture);
            }
        }

        internal static string UsersDialog_AddUser_NoName {
            get {
                return ResourceManager.GetString("UsersDialog_AddUser_NoName", resourceCulture);
            }
        }

        internal static string UsersDialog_AddUser_InvalidEmail {
            get {
                return ResourceManager.GetString("UsersDialog_AddUser_InvalidEmail", resourceCulture);
            }
        }

        internal static string UsersDialog_AddUser_InvalidPhone {
            get {
                return ResourceManager.GetString("UsersDialog_AddUser_InvalidPhone", resourceCulture);
            }
        }

        internal static string AddEditUserDialog_TmUserIdTooLong {
            get {
                return ResourceManager.GetString("AddEditUserDialog_TmUserIdTooLong", resourceCulture);
            }
        }

        internal static string UsersDialog_UserListColumnTitle_FullName {
            get {
                return ResourceManager.GetString("UsersDialog_UserListColumnTitle_FullName", resourceCulture);
            }
        }

        internal static string UsersDialog_UserListColumnTitle_Email {
            get {
                return ResourceManager.GetString("UsersDialog_UserListColumnTitle_Email", resourceCulture);
            }
        }

        internal static string UsersDialog_UserListColumnTitle_PhoneNumber {
            get {
                return ResourceManager.GetString("UsersDialog_UserListColumnTitle_PhoneNumber", resourceCulture);
            }
        }

        internal static string UsersDialog_UserListColumnTitle_Description {
            get {
                return ResourceManager.GetString("UsersDialog_UserListColumnTitle_Description", resourceCulture);
            }
        }

        internal static string UsersDialog_UserListColumnTitle_TmUserId {
            get {
                return ResourceManager.GetString("UsersDialog_UserListColumnTitle_TmUserId", resourceCulture);
            }
        }
    
        internal static string Change_File_Usage_Name {
            get {
                return ResourceManager.GetString("Change_File_Usage_Name", resourceCulture);
            }
        }

        internal static string Change_File_Usage_Description {
            get {
                return ResourceManager.GetString("Change_File_Usage_Description", resourceCulture);
            }
        }

        internal static string OpenForReview_Name {
            get {
                return ResourceManager.GetString("OpenForReview_Name", resourceCulture);
            }
        }

        internal static string OpenForReview_Description {
            get {
                return ResourceManager.GetString("OpenForReview_Description", resourceCulture);
            }
        }

        internal static string OpenForSignOff_Name {
            get {
                return ResourceManager.GetString("OpenForSignOff_Name", resourceCulture);
            }
        }

        internal static string OpenForSignOff_Description {
            get {
                return ResourceManager.GetString("OpenForSignOff_Description", resourceCulture);
            }
        }

        internal static string OpenForTranslation_Name {
            get {
                return ResourceManager.GetString("OpenForTranslation_Name", resourceCulture);
            }
        }

        internal static string OpenForTranslation_Description {
            get {
                return ResourceManager.GetString("OpenForTranslation_Description", resourceCulture);
            }
        }
        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Phase_Preparation {
            get {
                return ResourceManager.GetString("Phase_Preparation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Phase_Translation {
            get {
                return ResourceManager.GetString("Phase_Translation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Phase_Review {
            get {
                return ResourceManager.GetString("Phase_Review", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Phase_Finalisation {
            get {
                return ResourceManager.GetString("Phase_Finalisation", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ChangePhaseMenu_Name {
            get {
                return ResourceManager.GetString("ChangePhaseMenu_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ChangePhaseMenu_Description {
            get {
                return ResourceManager.GetString("ChangePhaseMenu_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string AssignFileMenu_Name {
            get {
                return ResourceManager.GetString("AssignFileMenu_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string AssignFileMenu_Description {
            get {
                return ResourceManager.GetString("AssignFileMenu_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FileRibbonTab_PackagesGroup {
            get {
                return ResourceManager.GetString("FileRibbonTab_PackagesGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string HomeRibbonTab_ViewGroup {
            get {
                return ResourceManager.GetString("HomeRibbonTab_ViewGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string Bookmarks_Name {
            get {
                return ResourceManager.GetString("Bookmarks_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string AddFilesMenu {
            get {
                return ResourceManager.GetString("AddFilesMenu", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FilesBatchProcessingMenu_Name {
            get {
                return ResourceManager.GetString("FilesBatchProcessingMenu_Name", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectBatchProcessingMenu_Description {
            get {
                return ResourceManager.GetString("ProjectBatchProcessingMenu_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FileRibbonTab_OpenGroup {
            get {
                return ResourceManager.GetString("FileRibbonTab_OpenGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FileRibbonTab_FileActionsRibbonGroup {
            get {
                return ResourceManager.GetString("FileRibbonTab_FileActionsRibbonGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FileRibbonTab_GroupShareGroup {
            get {
                return ResourceManager.GetString("FileRibbonTab_GroupShareGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string FileRibbonTab_LanguageCloudGroup {
            get {
                return ResourceManager.GetString("FileRibbonTab_LanguageCloudGroup", resourceCulture);
            }
        }

        internal static string TranslationMemorySettings_DatesAndTimes {
            get {
                return ResourceManager.GetString("TranslationMemorySettings_DatesAndTimes", resourceCulture);
            }
        }

        internal static string TranslationMemorySettings_DatesAndTimes_Description {
            get {
                return ResourceManager.GetString("TranslationMemorySettings_DatesAndTimes_Description", resourceCulture);
            }
        }

        internal static string TranslationMemorySettings_NumbersAndCurrency {
            get {
                return ResourceManager.GetString("TranslationMemorySettings_NumbersAndCurrency", resourceCulture);
            }
        }

        internal static string TranslationMemorySettings_NumbersAndCurrency_Description {
            get {
                return ResourceManager.GetString("TranslationMemorySettings_NumbersAndCurrency_Description", resourceCulture);
            }
        }

        internal static string DatesAndTimes_NotRecognized {
            get {
                return ResourceManager.GetString("DatesAndTimes_NotRecognized", resourceCulture);
            }
        }

        internal static string TranslationMemoryNumbersAndCurrency_NotRecognized {
            get {
                return ResourceManager.GetString("TranslationMemoryNumbersAndCurrency_NotRecognized", resourceCulture);
            }
        }

        internal static string ProjectWizard_TermbasesPage_Name {
            get {
                return ResourceManager.GetString("ProjectWizard_TermbasesPage_Name", resourceCulture);
            }
        }

        internal static string ProjectWizard_TermbasesPage_Description {
            get {
                return ResourceManager.GetString("ProjectWizard_TermbasesPage_Description", resourceCulture);
            }
        }

        internal static string ProjectTermbasesControl_DuplicateTermbase {
            get {
                return ResourceManager.GetString("ProjectTermbasesControl_DuplicateTermbase", resourceCulture);
            }
        }

        internal static string ProjectTermbaseSettingsCategory_Name {
            get {
                return ResourceManager.GetString("ProjectTermbaseSettingsCategory_Name", resourceCulture);
            }
        }

        internal static string ProjectTermbaseSettingsCategory_Description {
            get {
                return ResourceManager.GetString("ProjectTermbaseSettingsCategory_Description", resourceCulture);
            }
        }

        internal static string ProjectTermbaseSettingsPage_Name {
            get {
                return ResourceManager.GetString("ProjectTermbaseSettingsPage_Name", resourceCulture);
            }
        }

        internal static string ProjectTermbaseSettingsPage_Description {
            get {
                return ResourceManager.GetString("ProjectTermbaseSettingsPage_Description", resourceCulture);
            }
        }

        internal static string ProjectTermbaseRecognitionSettingsPage_Name {
            get {
                return ResourceManager.GetString("ProjectTermbaseRecognitionSettingsPage_Name", resourceCulture);
            }
        }

        internal static string ProjectTermbaseRecognitionSettingsPage_Description {
            get {
                return ResourceManager.GetString("ProjectTermbaseRecognitionSettingsPage_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TranslationMemorySettings_Measurements {
            get {
                return ResourceManager.GetString("TranslationMemorySettings_Measurements", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string TranslationMemorySettings_Measurements_Description {
            get {
                return ResourceManager.GetString("TranslationMemorySettings_Measurements_Description", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RevertToXliffAction_MustBeLoggedOn {
            get {
                return ResourceManager.GetString("RevertToXliffAction_MustBeLoggedOn", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RevertToXliffAction_NoCheckoutPermission {
            get {
                return ResourceManager.GetString("RevertToXliffAction_NoCheckoutPermission", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RevertToXliffAction_SyncFailedMessage {
            get {
                return ResourceManager.GetString("RevertToXliffAction_SyncFailedMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RevertToXliffAction_FilesCheckedOutToOther {
            get {
                return ResourceManager.GetString("RevertToXliffAction_FilesCheckedOutToOther", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RevertToXliffAction_CheckoutFailedMessage {
            get {
                return ResourceManager.GetString("RevertToXliffAction_CheckoutFailedMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string RevertToXliffAction_RevertFailedMessage {
            get {
                return ResourceManager.GetString("RevertToXliffAction_RevertFailedMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ImportUsersDialog_Title {
            get {
                return ResourceManager.GetString("ImportUsersDialog_Title", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ImportUsersDialog_Instructions {
            get {
                return ResourceManager.GetString("ImportUsersDialog_Instructions", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ImportUsersDialog_OK {
            get {
                return ResourceManager.GetString("ImportUsersDialog_OK", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ImportUsersDialog_Cancel {
            get {
                return ResourceManager.GetString("ImportUsersDialog_Cancel", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ImportUsersDialog_MailClientNotAvailable {
            get {
                return ResourceManager.GetString("ImportUsersDialog_MailClientNotAvailable", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ImportUsersDialog_NoContacts {
            get {
                return ResourceManager.GetString("ImportUsersDialog_NoContacts", resourceCulture);
            }
        }

            /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string CheckOut_FilesNotAssignedToUser {
            get {
                return ResourceManager.GetString("CheckOut_FilesNotAssignedToUser", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string ProjectFilesWizardPageControl_AddFilesDialogTitle {
            get {
                return ResourceManager.GetString("ProjectFilesWizardPageControl_AddFilesDialogTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string.
        /// </summary>
        internal static string UpdateDifferentFileTypeWarning {
            get {
                return ResourceManager.GetString("UpdateDifferentFileTypeWarning", resourceCulture);
            }
        }

        internal static string LanguageDirection_Category_All {
            get {
                return ResourceManager.GetString("LanguageDirection_Category_All", resourceCulture);
            }
        }

        internal static string LanguageDirection_Category_All_Description {
            get {
                return ResourceManager.GetString("LanguageDirection_Category_All_Description", resourceCulture);
            }
        }

        internal static string AutoSuggestDictionariesSettings_Add {
            get {
                return ResourceManager.GetString("AutoSuggestDictionariesSettings_Add", resourceCulture);
            }
        }

        internal static string AutoSuggestDictionariesSettings_Remove {
            get {
                return ResourceManager.GetString("AutoSuggestDictionariesSettings_Remove", resourceCulture);
            }
        }

        internal static string AutoSuggestDictionariesSettings_General {
            get {
                return ResourceManager.GetString("AutoSuggestDictionariesSettings_General", resourceCulture);
            }
        }

        internal static string AutoSuggestDictionariesSettings_General_Description {
            get {
                return ResourceManager.GetString("AutoSuggestDictionariesSettings_General_Description", resourceCulture);
            }
        }

        internal static string BatchProcessingSettingsCategory_Name {
            get {
                return ResourceManager.GetString("BatchProcessingSettingsCategory_Name", resourceCulture);
            }
        }

        internal static string BatchProcessingSettingsCategory_Description {
            get {
                return ResourceManager.GetString("BatchProcessingSettingsCategory_Description", resourceCulture);
            }
        }

        internal static string FuzzyMatchRepairSettings_General {
            get {
                return ResourceManager.GetString("FuzzyMatchRepairSettings_General", resourceCulture);
            }
        }

        internal static string FuzzyMatchRepairSettings_General_Description {
            get {
                return ResourceManager.GetString("FuzzyMatchRepairSettings_General_Description", resourceCulture);
            }
        }

        internal static string FuzzyMatchRepairSettings_Category {
            get {
                return ResourceManager.GetString("FuzzyMatchRepairSettings_Category", resourceCulture);
            }
        }

        internal static string FuzzyMatchRepairSettings_Category_Description {
            get {
                return ResourceManager.GetString("FuzzyMatchRepairSettings_Category_Description", resourceCulture);
            }
        }

        internal static string LanguageDirectionsGeneralSettingsPage_Name {
            get {
                return ResourceManager.GetString("LanguageDirectionsGeneralSettingsPage_Name", resourceCulture);
            }
        }

        internal static string LanguageDirectionsGeneralSettingsPage_Description {
            get {
                return ResourceManager.GetString("LanguageDirectionsGeneralSettingsPage_Description", resourceCulture);
            }
        }

        internal static string FuzzyMatchRepairSettings_BatchProcessingEnabled {
            get {
                return ResourceManager.GetString("FuzzyMatchRepairSettings_BatchProcessingEnabled", resourceCulture);
            }
        }

        internal static string FuzzyMatchRepairSettings_UseMachineTranslation {
            get {
                return ResourceManager.GetString("FuzzyMatchRepairSettings_UseMachineTranslation", resourceCulture);
            }
        }

        internal static string FuzzyMatchRepairSettings_UseTermbases {
            get {
                return ResourceManager.GetString("FuzzyMatchRepairSettings_UseTermbases", resourceCulture);
            }
        }

        internal static string LanguageDirectionsGeneralSettingsPage_MaxTargetLanguages {
            get {
                return ResourceManager.GetString("LanguageDirectionsGeneralSettingsPage_MaxTargetLanguages", resourceCulture);
            }
        }

        internal static string LanguageDirectionsGeneralSettingsPage_AlreadyTarget {
            get {
                return ResourceManager.GetString("LanguageDirectionsGeneralSettingsPage_AlreadyTarget", resourceCulture);
            }
        }

        internal static string LanguageDirectionsGeneralSettingsPage_Add {
            get {
                return ResourceManager.GetString("LanguageDirectionsGeneralSettingsPage_Add", resourceCulture);
            }
        }

        internal static string LanguageDirectionsGeneralSettingsPage_Source {
            get {
                return ResourceManager.GetString("LanguageDirectionsGeneralSettingsPage_Source", resourceCulture);
            }
        }

        internal static string LanguageDirectionsGeneralSettingsPage_Target {
            get {
                return ResourceManager.GetString("LanguageDirectionsGeneralSettingsPage_Target", resourceCulture);
            }
        }

        internal static string TranslationMemorySettings_Category {
            get {
                return ResourceManager.GetString("TranslationMemorySettings_Category", resourceCulture);
            }
        }

        internal static string TranslationMemorySettings_Category_Description {
            get {
                return ResourceManager.GetString("TranslationMemorySettings_Category_Description", resourceCulture);
            }
        }

        internal static string TranslationMemorySettings_AutoLocalization_Category {
            get {
                return ResourceManager.GetString("TranslationMemorySettings_AutoLocalization_Category", resourceCulture);
            }
        }

        internal static string TranslationMemorySettings_AutoLocalization_Category_Description {
            get {
                return ResourceManager.GetString("TranslationMemorySettings_AutoLocalization_Category_Description", resourceCulture);
            }
        }

        internal static string ErrorSettingSourceLanguage {
            get {
                return ResourceManager.GetString("ErrorSettingSourceLanguage", resourceCulture);
            }
        }

        internal static string ErrorSettingTargetLanguage {
            get {
                return ResourceManager.GetString("ErrorSettingTargetLanguage", resourceCulture);
            }
        }

        internal static string TranslationMemoriesSettings_CopyTranslationProvidersFromAllLanguagePairs {
            get {
                return ResourceManager.GetString("TranslationMemoriesSettings_CopyTranslationProvidersFromAllLanguagePairs", resourceCulture);
            }
        }

        internal static string ExceptionsTranslationProviders_Warning {
            get {
                return ResourceManager.GetString("ExceptionsTranslationProviders_Warning", resourceCulture);
            }
        }

        internal static string ExceptionsTranslationProviders_Information {
            get {
                return ResourceManager.GetString("ExceptionsTranslationProviders_Information", resourceCulture);
            }
        }

        internal static string TMSettings_OverrideLabel {
            get {
                return ResourceManager.GetString("TMSettings_OverrideLabel", resourceCulture);
            }
        }

        internal static string ProjectWizard_TranslationSourcesPage_Name {
            get {
                return ResourceManager.GetString("ProjectWizard_TranslationSourcesPage_Name", resourceCulture);
            }
        }

        internal static string ProjectWizard_TranslationSourcesPage_Description {
            get {
                return ResourceManager.GetString("ProjectWizard_TranslationSourcesPage_Description", resourceCulture);
            }
        }

        internal static string ProjectServerSettingsCategory_Name {
            get {
                return ResourceManager.GetString("ProjectServerSettingsCategory_Name", resourceCulture);
            }
        }

        internal static string ProjectServerSettings_Page_Name {
            get {
                return ResourceManager.GetString("ProjectServerSettings_Page_Name", resourceCulture);
            }
        }

        internal static string ProjectServerSettings_Page_Description {
            get {
                return ResourceManager.GetString("ProjectServerSettings_Page_Description", resourceCulture);
            }
        }

        internal static string ProjectWizard_ProjectAssignmentsPage_Name {
            get {
                return ResourceManager.GetString("ProjectWizard_ProjectAssignmentsPage_Name", resourceCulture);
            }
        }

        internal static string ProjectWizard_ProjectAssignmentsPage_Description {
            get {
                return ResourceManager.GetString("ProjectWizard_ProjectAssignmentsPage_Description", resourceCulture);
            }
        }

        internal static string ProjectWizard_ConfirmCancel {
            get {
                return ResourceManager.GetString("ProjectWizard_ConfirmCancel", resourceCulture);
            }
        }

        internal static string ProjectWizard_ProjectServerLocationMissing {
            get {
                return ResourceManager.GetString("ProjectWizard_ProjectServerLocationMissing", resourceCulture);
            }
        }

        internal static string ProjectWizard_ProjectBilingualFilesPage_Name {
            get {
                return ResourceManager.GetString("ProjectWizard_ProjectBilingualFilesPage_Name", resourceCulture);
            }
        }

        internal static string ProjectWizard_ProjectBilingualFilesPage_Description {
            get {
                return ResourceManager.GetString("ProjectWizard_ProjectBilingualFilesPage_Description", resourceCulture);
            }
        }

        internal static string GeneralVerificationSettingsPage_Description {
            get {
                return ResourceManager.GetString("GeneralVerificationSettingsPage_Description", resourceCulture);
            }
        }

        internal static string GeneralVerificationSettingsPage_Verifier {
            get {
                return ResourceManager.GetString("GeneralVerificationSettingsPage_Verifier", resourceCulture);
            }
        }

        internal static string VerificationSettingsCategory_Name {
            get {
                return ResourceManager.GetString("VerificationSettingsCategory_Name", resourceCulture);
            }
        }

        internal static string VerificationSettingsCategory_Description {
            get {
                return ResourceManager.GetString("VerificationSettingsCategory_Description", resourceCulture);
            }
        }

        internal static string LanguageVerificationSettingsPage_Description {
            get {
                return ResourceManager.GetString("LanguageVerificationSettingsPage_Description", resourceCulture);
            }
        }

        internal static string GeneralVerificationSettingsPage_Name {
            get {
                return ResourceManager.GetString("GeneralVerificationSettingsPage_Name", resourceCulture);
            }
        }

        internal static string ProjectTemplate_StartTaskTemplate_SettingsCategory {
            get {
                return ResourceManager.GetString("ProjectTemplate_StartTaskTemplate_SettingsCategory", resourceCulture);
            }
        }

        internal static string ProjectTemplate_StartTaskTemplate_SettingsCategory_Description {
            get {
                return ResourceManager.GetString("ProjectTemplate_StartTaskTemplate_SettingsCategory_Description", resourceCulture);
            }
        }

        internal static string BatchProcessing_StartTaskTemplate {
            get {
                return ResourceManager.GetString("BatchProcessing_StartTaskTemplate", resourceCulture);
            }
        }

        internal static string BatchProcessing_StartTaskTemplate_Description {
            get {
                return ResourceManager.GetString("BatchProcessing_StartTaskTemplate_Description", resourceCulture);
            }
        }

        internal static string ProjectDetailsSettingsPageControl_LocationIsRooted_Error {
            get {
                return ResourceManager.GetString("ProjectDetailsSettingsPageControl_LocationIsRooted_Error", resourceCulture);
            }
        }

        internal static string ProjectDetailsSettingsPageControl_Validation_InvalidLocation {
            get {
                return ResourceManager.GetString("ProjectDetailsSettingsPageControl_Validation_InvalidLocation", resourceCulture);
            }
        }

        internal static string ProjectTemplateDetailsSettingsPageControl_Validation_EmptyName {
            get {
                return ResourceManager.GetString("ProjectTemplateDetailsSettingsPageControl_Validation_EmptyName", resourceCulture);
            }
        }

        internal static string ProjectTemplateDetailsSettingsPageControl_Validation_InvalidName {
            get {
                return ResourceManager.GetString("ProjectTemplateDetailsSettingsPageControl_Validation_InvalidName", resourceCulture);
            }
        }

        internal static string ProjectTemplateDetailsSettingsPageControl_Validation_ExistingName {
            get {
                return ResourceManager.GetString("ProjectTemplateDetailsSettingsPageControl_Validation_ExistingName", resourceCulture);
            }
        }

        internal static string ProjectTemplateDetailsSettingsPage_Name {
            get {
                return ResourceManager.GetString("ProjectTemplateDetailsSettingsPage_Name", resourceCulture);
            }
        }

        internal static string ProjectTemplateDetailsSettingsPage_Description {
            get {
                return ResourceManager.GetString("ProjectTemplateDetailsSettingsPage_Description", resourceCulture);
            }
        }

        internal static string ProjectTemplateSettingsCategory_Name {
            get {
                return ResourceManager.GetString("ProjectTemplateSettingsCategory_Name", resourceCulture);
            }
        }

        internal static string ProjectTemplateSettingsCategory_Description {
            get {
                return ResourceManager.GetString("ProjectTemplateSettingsCategory_Description", resourceCulture);
            }
        }

        internal static string FilterAdministratorSettingsCategory_Name {
            get {
                return ResourceManager.GetString("FilterAdministratorSettingsCategory_Name", resourceCulture);
            }
        }

        internal static string FilterAdministratorSettingsCategory_Description {
            get {
                return ResourceManager.GetString("FilterAdministratorSettingsCategory_Description", resourceCulture);
            }
        }

        internal static string GeneralSettingsPage_Name {
            get {
                return ResourceManager.GetString("GeneralSettingsPage_Name", resourceCulture);
            }
        }

        internal static string GeneralSettingsPage_Description {
            get {
                return ResourceManager.GetString("GeneralSettingsPage_Description", resourceCulture);
            }
        }

        internal static string GeneralFilterDefinitionsSettingsPage_Name {
            get {
                return ResourceManager.GetString("GeneralFilterDefinitionsSettingsPage_Name", resourceCulture);
            }
        }

        internal static string GeneralFilterDefinitionsSettingsPage_Description {
            get {
                return ResourceManager.GetString("GeneralFilterDefinitionsSettingsPage_Description", resourceCulture);
            }
        }

        internal static string StudioFilterAdministratorSettingsCategory_FilterInUse {
            get {
                return ResourceManager.GetString("StudioFilterAdministratorSettingsCategory_FilterInUse", resourceCulture);
            }
        }

        internal static string StudioFilterAdministratorSettingsCategory_ConfirmResetFilters {
            get {
                return ResourceManager.GetString("StudioFilterAdministratorSettingsCategory_ConfirmResetFilters", resourceCulture);
            }
        }

        internal static string FilterDefinitionSettingsPageControl_NameMayNotBeEmpty {
            get {
                return ResourceManager.GetString("FilterDefinitionSettingsPageControl_NameMayNotBeEmpty", resourceCulture);
            }
        }

        internal static string FilterDefinitionSettingsPageControl_NameAlreadyExists {
            get {
                return ResourceManager.GetString("FilterDefinitionSettingsPageControl_NameAlreadyExists", resourceCulture);
            }
        }

        internal static string SubContentFilterAdministratorSettingsCategory_Name {
            get {
                return ResourceManager.GetString("SubContentFilterAdministratorSettingsCategory_Name", resourceCulture);
            }
        }

        internal static string SubContentFilterAdministratorSettingsCategory_Description {
            get {
                return ResourceManager.GetString("SubContentFilterAdministratorSettingsCategory_Description", resourceCulture);
            }
        }

        internal static string ValueRequiredValidation {
            get {
                return ResourceManager.GetString("ValueRequiredValidation", resourceCulture);
            }
        }

        internal static string TranslateTaskSettingsControl_Error_PreTranslateMinimumMatchScoreBelowTranslationValue {
            get {
                return ResourceManager.GetString("TranslateTaskSettingsControl_Error_PreTranslateMinimumMatchScoreBelowTranslationValue", resourceCulture);
            }
        }

        internal static string TranslateTaskSettingsPage_Name {
            get {
                return ResourceManager.GetString("TranslateTaskSettingsPage_Name", resourceCulture);
            }
        }

        internal static string TranslateTaskSettingsPage_Description {
            get {
                return ResourceManager.GetString("TranslateTaskSettingsPage_Description", resourceCulture);
            }
        }

        internal static string SegmentLockTaskSettingsPage_Name {
            get {
                return ResourceManager.GetString("SegmentLockTaskSettingsPage_Name", resourceCulture);
            }
        }

        internal static string SegmentLockTaskSettingsPage_Description {
            get {
                return ResourceManager.GetString("SegmentLockTaskSettingsPage_Description", resourceCulture);
            }
        }

        internal static string AddEditCategoryDialog_NoCategopryDefinedYet {
            get {
                return ResourceManager.GetString("AddEditCategoryDialog_NoCategopryDefinedYet", resourceCulture);
            }
        }

        internal static string AddEditCategoryDialog_None {
            get {
                return ResourceManager.GetString("AddEditCategoryDialog_None", resourceCulture);
            }
        }

        internal static string CategoryEditForm_AddTitle {
            get {
                return ResourceManager.GetString("CategoryEditForm_AddTitle", resourceCulture);
            }
        }

        internal static string CategoryEditForm_EditTitle {
            get {
                return ResourceManager.GetString("CategoryEditForm_EditTitle", resourceCulture);
            }
        }

        internal static string CategorySettingsPageControl_DeleteMainCategoryQuestion {
            get {
                return ResourceManager.GetString("CategorySettingsPageControl_DeleteMainCategoryQuestion", resourceCulture);
            }
        }

        internal static string CategorySettingsPageControl_DeleteSubCategoryQuestion {
            get {
                return ResourceManager.GetString("CategorySettingsPageControl_DeleteSubCategoryQuestion", resourceCulture);
            }
        }

        internal static string SeveritySettingsPageControl_Delete {
            get {
                return ResourceManager.GetString("SeveritySettingsPageControl_Delete", resourceCulture);
            }
        }

        internal static string SeveritySettingsPageControl_DeleteSeverityQuestion {
            get {
                return ResourceManager.GetString("SeveritySettingsPageControl_DeleteSeverityQuestion", resourceCulture);
            }
        }

        internal static string SeveritySettingsPageControl_Edit {
            get {
                return ResourceManager.GetString("SeveritySettingsPageControl_Edit", resourceCulture);
            }
        }

        internal static string SeveritySettingsPageControl_MoveDown {
            get {
                return ResourceManager.GetString("SeveritySettingsPageControl_MoveDown", resourceCulture);
            }
        }

        internal static string SeveritySettingsPageControl_MoveUp {
            get {
                return ResourceManager.GetString("SeveritySettingsPageControl_MoveUp", resourceCulture);
            }
        }

        internal static string TQASettingsCategoryHeader_Abbreviation {
            get {
                return ResourceManager.GetString("TQASettingsCategoryHeader_Abbreviation", resourceCulture);
            }
        }

        internal static string TQASettingsCategoryHeader_Description {
            get {
                return ResourceManager.GetString("TQASettingsCategoryHeader_Description", resourceCulture);
            }
        }

        internal static string TQASettingsCategoryHeader_Hint {
            get {
                return ResourceManager.GetString("TQASettingsCategoryHeader_Hint", resourceCulture);
            }
        }

        internal static string TQASettingsCategoryHeader_Name {
            get {
                return ResourceManager.GetString("TQASettingsCategoryHeader_Name", resourceCulture);
            }
        }

        internal static string TQASettingsScoreHeader_Category {
            get {
                return ResourceManager.GetString("TQASettingsScoreHeader_Category", resourceCulture);
            }
        }

        internal static string TQASettingsSeverityHeader_Name {
            get {
                return ResourceManager.GetString("TQASettingsSeverityHeader_Name", resourceCulture);
            }
        }

        internal static string TQASettingsSeverityHeader_Type {
            get {
                return ResourceManager.GetString("TQASettingsSeverityHeader_Type", resourceCulture);
            }
        }

        internal static string TranslationQualityAssessmentFeedbackCategorySettingsPage_Description {
            get {
                return ResourceManager.GetString("TranslationQualityAssessmentFeedbackCategorySettingsPage_Description", resourceCulture);
            }
        }

        internal static string TranslationQualityAssessmentFeedbackCategorySettingsPage_Name {
            get {
                return ResourceManager.GetString("TranslationQualityAssessmentFeedbackCategorySettingsPage_Name", resourceCulture);
            }
        }

        internal static string TranslationQualityAssessmentFeedbackSeveritySettingsPage_Description {
            get {
                return ResourceManager.GetString("TranslationQualityAssessmentFeedbackSeveritySettingsPage_Description", resourceCulture);
            }
        }

        internal static string TranslationQualityAssessmentFeedbackSeveritySettingsPage_Name {
            get {
                return ResourceManager.GetString("TranslationQualityAssessmentFeedbackSeveritySettingsPage_Name", resourceCulture);
            }
        }

        internal static string TranslationQualityAssessmentSettingsCategory_Description {
            get {
                return ResourceManager.GetString("TranslationQualityAssessmentSettingsCategory_Description", resourceCulture);
            }
        }

        internal static string TranslationQualityAssessmentSettingsCategory_Name {
            get {
                return ResourceManager.GetString("TranslationQualityAssessmentSettingsCategory_Name", resourceCulture);
            }
        }

        internal static string TranslationQualityAssessment_ErrorText_CategoryNameNotFilledIn {
            get {
                return ResourceManager.GetString("TranslationQualityAssessment_ErrorText_CategoryNameNotFilledIn", resourceCulture);
            }
        }

        internal static string TranslationQualityAssessment_ErrorText_ItemAlreadyExists {
            get {
                return ResourceManager.GetString("TranslationQualityAssessment_ErrorText_ItemAlreadyExists", resourceCulture);
            }
        }

        internal static string TranslationQualityAssessment_ErrorText_SeverityNameNotFilledIn {
            get {
                return ResourceManager.GetString("TranslationQualityAssessment_ErrorText_SeverityNameNotFilledIn", resourceCulture);
            }
        }

        internal static string TranslationQualityAssessment_ErrorTitle_CategoryNameNotFilledIn {
            get {
                return ResourceManager.GetString("TranslationQualityAssessment_ErrorTitle_CategoryNameNotFilledIn", resourceCulture);
            }
        }

        internal static string TranslationQualityAssessment_ErrorTitle_ItemAlreadyExists {
            get {
                return ResourceManager.GetString("TranslationQualityAssessment_ErrorTitle_ItemAlreadyExists", resourceCulture);
            }
        }

        internal static string TranslationQualityAssessment_ErrorTitle_SeverityNameNotFilledIn {
            get {
                return ResourceManager.GetString("TranslationQualityAssessment_ErrorTitle_SeverityNameNotFilledIn", resourceCulture);
            }
        }

        internal static string TranslationQualityAssessment_Scoring_CovertionError {
            get {
                return ResourceManager.GetString("TranslationQualityAssessment_Scoring_CovertionError", resourceCulture);
            }
        }

        internal static string TranslationQualityAssessment_Scoring_NoDataSource {
            get {
                return ResourceManager.GetString("TranslationQualityAssessment_Scoring_NoDataSource", resourceCulture);
            }
        }

        internal static string TranslationQualityFailCriteriaSettingsPage_Description {
            get {
                return ResourceManager.GetString("TranslationQualityFailCriteriaSettingsPage_Description", resourceCulture);
            }
        }

        internal static string TranslationQualityFailCriteriaSettingsPage_Name {
            get {
                return ResourceManager.GetString("TranslationQualityFailCriteriaSettingsPage_Name", resourceCulture);
            }
        }

        internal static string PseudoTranslateSettingsPage_Name {
            get {
                return ResourceManager.GetString("PseudoTranslateSettingsPage_Name", resourceCulture);
            }
        }

        internal static string PseudoTranslateSettingsPage_Description {
            get {
                return ResourceManager.GetString("PseudoTranslateSettingsPage_Description", resourceCulture);
            }
        }

        internal static string ExpansionLimit_RangeValidation {
            get {
                return ResourceManager.GetString("ExpansionLimit_RangeValidation", resourceCulture);
            }
        }

        internal static string ScanSettingsPage_Name {
            get {
                return ResourceManager.GetString("ScanSettingsPage_Name", resourceCulture);
            }
        }

        internal static string ScanSettingsPage_Description {
            get {
                return ResourceManager.GetString("ScanSettingsPage_Description", resourceCulture);
            }
        }

        internal static string TranslationMemoryUpdateTaskSettingsPage_Name {
            get {
                return ResourceManager.GetString("TranslationMemoryUpdateTaskSettingsPage_Name", resourceCulture);
            }
        }

        internal static string TranslationMemoryUpdateTaskSettingsPage_Description {
            get {
                return ResourceManager.GetString("TranslationMemoryUpdateTaskSettingsPage_Description", resourceCulture);
            }
        }

        internal static string TranslationMemoryUpdateTaskSettingsControl_NoStatusSelected {
            get {
                return ResourceManager.GetString("TranslationMemoryUpdateTaskSettingsControl_NoStatusSelected", resourceCulture);
            }
        }

        internal static string ProjectTermbaseFieldsSettingsPage_Name {
            get {
                return ResourceManager.GetString("ProjectTermbaseFieldsSettingsPage_Name", resourceCulture);
            }
        }

        internal static string ProjectTermbaseFieldsSettingsPage_Description {
            get {
                return ResourceManager.GetString("ProjectTermbaseFieldsSettingsPage_Description", resourceCulture);
            }
        }

        internal static string SelectedFields_SelectAll {
            get {
                return ResourceManager.GetString("SelectedFields_SelectAll", resourceCulture);
            }
        }

        internal static string Source {
            get {
                return ResourceManager.GetString("Source", resourceCulture);
            }
        }

        internal static string Target {
            get {
                return ResourceManager.GetString("Target", resourceCulture);
            }
        }

        internal static string Term {
            get {
                return ResourceManager.GetString("Term", resourceCulture);
            }
        }

        internal static string TranslationQualityAssessmentDocumentTypesSettingsPage_Name {
            get {
                return ResourceManager.GetString("TranslationQualityAssessmentDocumentTypesSettingsPage_Name", resourceCulture);
            }
        }

        internal static string TranslationQualityAssessmentDocumentTypesSettingsPage_Description {
            get {
                return ResourceManager.GetString("TranslationQualityAssessmentDocumentTypesSettingsPage_Description", resourceCulture);
            }
        }

        internal static string TranslationQualityProfileSettingsPage_Name {
            get {
                return ResourceManager.GetString("TranslationQualityProfileSettingsPage_Name", resourceCulture);
            }
        }

        internal static string TranslationQualityProfileSettingsPage_Description {
            get {
                return ResourceManager.GetString("TranslationQualityProfileSettingsPage_Description", resourceCulture);
            }
        }

        internal static string TQAProfile_FileFilter {
            get {
                return ResourceManager.GetString("TQAProfile_FileFilter", resourceCulture);
            }
        }

        internal static string TQAProfile_ExportFailed {
            get {
                return ResourceManager.GetString("TQAProfile_ExportFailed", resourceCulture);
            }
        }

        internal static string TQAProfile_ImportFailed {
            get {
                return ResourceManager.GetString("TQAProfile_ImportFailed", resourceCulture);
            }
        }

        internal static string PerfectMatchSettingsPage_Name {
            get {
                return ResourceManager.GetString("PerfectMatchSettingsPage_Name", resourceCulture);
            }
        }

        internal static string PerfectMatchSettingsPage_Description {
            get {
                return ResourceManager.GetString("PerfectMatchSettingsPage_Description", resourceCulture);
            }
        }
    }
}
