namespace Garletor.TranslationStudio.Common {
    public partial class StringResources {
        
        public static string FileErrorsDialog_Columns_Message {
            get {
                return ResourceManager.GetString("FileErrorsDialog_Columns_Message", resourceCulture);
            }
        }
        
        public static string FileErrorsDialog_Columns_Severity {
            get {
                return ResourceManager.GetString("FileErrorsDialog_Columns_Severity", resourceCulture);
            }
        }
        
        public static string FileExplorer_AddDocumentsFromFolder {
            get {
                return ResourceManager.GetString("FileExplorer_AddDocumentsFromFolder", resourceCulture);
            }
        }
        
        public static string FileExplorer_AddSpecificDocument {
            get {
                return ResourceManager.GetString("FileExplorer_AddSpecificDocument", resourceCulture);
            }
        }
        
        public static string FileExplorer_AddSpecificDocumentDropDown {
            get {
                return ResourceManager.GetString("FileExplorer_AddSpecificDocumentDropDown", resourceCulture);
            }
        }
        
        public static string FileExplorer_AllDocuments {
            get {
                return ResourceManager.GetString("FileExplorer_AllDocuments", resourceCulture);
            }
        }
        
        public static string FileExplorer_RemoveReviewDocument {
            get {
                return ResourceManager.GetString("FileExplorer_RemoveReviewDocument", resourceCulture);
            }
        }
        
        public static string FileExplorer_SelectedDocument {
            get {
                return ResourceManager.GetString("FileExplorer_SelectedDocument", resourceCulture);
            }
        }
        
        public static string FileLastModifiedOn {
            get {
                return ResourceManager.GetString("FileLastModifiedOn", resourceCulture);
            }
        }
        
        public static string FileListControl_ActualNameColumn {
            get {
                return ResourceManager.GetString("FileListControl_ActualNameColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_ActualNameColumn_ToolTip_Added {
            get {
                return ResourceManager.GetString("FileListControl_ActualNameColumn_ToolTip_Added", resourceCulture);
            }
        }
        
        public static string FileListControl_ActualNameColumn_ToolTip_Canceled {
            get {
                return ResourceManager.GetString("FileListControl_ActualNameColumn_ToolTip_Canceled", resourceCulture);
            }
        }
        
        public static string FileListControl_ActualNameColumn_ToolTip_CheckedOut {
            get {
                return ResourceManager.GetString("FileListControl_ActualNameColumn_ToolTip_CheckedOut", resourceCulture);
            }
        }
        
        public static string FileListControl_ActualNameColumn_ToolTip_CheckedOutAndModified {
            get {
                return ResourceManager.GetString("FileListControl_ActualNameColumn_ToolTip_CheckedOutAndModified", resourceCulture);
            }
        }
        
        public static string FileListControl_ActualNameColumn_ToolTip_CheckedOutToOther {
            get {
                return ResourceManager.GetString("FileListControl_ActualNameColumn_ToolTip_CheckedOutToOther", resourceCulture);
            }
        }
        
        public static string FileListControl_AnalysisStatisticsView {
            get {
                return ResourceManager.GetString("FileListControl_AnalysisStatisticsView", resourceCulture);
            }
        }
        
        public static string FileListControl_Category_Analysis {
            get {
                return ResourceManager.GetString("FileListControl_Category_Analysis", resourceCulture);
            }
        }
        
        public static string FileListControl_Category_Confirmation {
            get {
                return ResourceManager.GetString("FileListControl_Category_Confirmation", resourceCulture);
            }
        }
        
        public static string FileListControl_Category_FileAssignment {
            get {
                return ResourceManager.GetString("FileListControl_Category_FileAssignment", resourceCulture);
            }
        }
        
        public static string FileListControl_Category_General {
            get {
                return ResourceManager.GetString("FileListControl_Category_General", resourceCulture);
            }
        }
        
        public static string FileListControl_Category_Package {
            get {
                return ResourceManager.GetString("FileListControl_Category_Package", resourceCulture);
            }
        }
        
        public static string FileListControl_Category_Task {
            get {
                return ResourceManager.GetString("FileListControl_Category_Task", resourceCulture);
            }
        }
        
        public static string FileListControl_CheckedOutToColumm {
            get {
                return ResourceManager.GetString("FileListControl_CheckedOutToColumm", resourceCulture);
            }
        }
        
        public static string FileListControl_ColumnValue_NoFileAssignmentOrPhase {
            get {
                return ResourceManager.GetString("FileListControl_ColumnValue_NoFileAssignmentOrPhase", resourceCulture);
            }
        }
        
        public static string FileListControl_CommentColumn {
            get {
                return ResourceManager.GetString("FileListControl.CommentColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_ConfirmationStatisticsView {
            get {
                return ResourceManager.GetString("FileListControl_ConfirmationStatisticsView", resourceCulture);
            }
        }
        
        public static string FileListControl_ConfirmationStatus {
            get {
                return ResourceManager.GetString("FileListControl_ConfirmationStatus", resourceCulture);
            }
        }
        
        public static string FileListControl_CreationDateColumn {
            get {
                return ResourceManager.GetString("FileListControl.CreationDateColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_CurrentVersionColumn {
            get {
                return ResourceManager.GetString("FileListControl.CurrentVersionColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_DetailsView {
            get {
                return ResourceManager.GetString("FileListControl_DetailsView", resourceCulture);
            }
        }
        
        public static string FileListControl_DueDate_NotSet {
            get {
                return ResourceManager.GetString("FileListControl_DueDate_NotSet", resourceCulture);
            }
        }
        
        public static string FileListControl_Exact {
            get {
                return ResourceManager.GetString("FileListControl_Exact", resourceCulture);
            }
        }
        
        public static string FileListControl_FileAssignmentView {
            get {
                return ResourceManager.GetString("FileListControl_FileAssignmentView", resourceCulture);
            }
        }
        
        public static string FileListControl_FileDetails_AssignedTo {
            get {
                return ResourceManager.GetString("FileListControl_FileDetails_AssignedTo", resourceCulture);
            }
        }
        
        public static string FileListControl_FileDetails_TaskDueDate {
            get {
                return ResourceManager.GetString("FileListControl_FileDetails_TaskDueDate", resourceCulture);
            }
        }
        
        public static string FileListControl_FileDetails_TaskType {
            get {
                return ResourceManager.GetString("FileListControl_FileDetails_TaskType", resourceCulture);
            }
        }
        
        public static string FileListControl_FileReadOnly {
            get {
                return ResourceManager.GetString("FileListControl_FileReadOnly", resourceCulture);
            }
        }
        
        public static string FileListControl_FilterDefinitionColumn_Name {
            get {
                return ResourceManager.GetString("FileListControl.FilterDefinitionColumn.Name", resourceCulture);
            }
        }
        
        public static string FileListControl_FinalisationPhaseColumn {
            get {
                return ResourceManager.GetString("FileListControl_FinalisationPhaseColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_FinalisationPhaseDueDateColumn {
            get {
                return ResourceManager.GetString("FileListControl_FinalisationPhaseDueDateColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_Fuzzy {
            get {
                return ResourceManager.GetString("FileListControl_Fuzzy", resourceCulture);
            }
        }
        
        public static string FileListControl_InContextExact {
            get {
                return ResourceManager.GetString("FileListControl_InContextExact", resourceCulture);
            }
        }
        
        public static string FileListControl_LanguagePair {
            get {
                return ResourceManager.GetString("FileListControl_LanguagePair", resourceCulture);
            }
        }
        
        public static string FileListControl_LcidColumn {
            get {
                return ResourceManager.GetString("FileListControl.LcidColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_LocalFileStateColumn {
            get {
                return ResourceManager.GetString("FileListControl_LocalFileStateColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_LocalStateColumn {
            get {
                return ResourceManager.GetString("FileListControl.LocalStateColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_Locked {
            get {
                return ResourceManager.GetString("FileListControl_Locked", resourceCulture);
            }
        }
        
        public static string FileListControl_NameColumn {
            get {
                return ResourceManager.GetString("FileListControl.NameColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_New {
            get {
                return ResourceManager.GetString("FileListControl_New", resourceCulture);
            }
        }
        
        public static string FileListControl_NoFilterDefinition {
            get {
                return ResourceManager.GetString("FileListControl.NoFilterDefinition", resourceCulture);
            }
        }
        
        public static string FileListControl_None {
            get {
                return ResourceManager.GetString("FileListControl_None", resourceCulture);
            }
        }
        
        public static string FileListControl_NoSelectionSumFormat {
            get {
                return ResourceManager.GetString("FileListControl.NoSelectionSumFormat", resourceCulture);
            }
        }
        
        public static string FileListControl_NotApplicable {
            get {
                return ResourceManager.GetString("FileListControl_NotApplicable", resourceCulture);
            }
        }
        
        public static string FileListControl_NotSet {
            get {
                return ResourceManager.GetString("FileListControl_NotSet", resourceCulture);
            }
        }
        
        public static string FileListControl_OwnerColumn {
            get {
                return ResourceManager.GetString("FileListControl_OwnerColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_OwnerColumn_Me {
            get {
                return ResourceManager.GetString("FileListControl_OwnerColumn_Me", resourceCulture);
            }
        }
        
        public static string FileListControl_OwnerColumn_Na {
            get {
                return ResourceManager.GetString("FileListControl_OwnerColumn_Na", resourceCulture);
            }
        }
        
        public static string FileListControl_OwnerColumn_Pending {
            get {
                return ResourceManager.GetString("FileListControl_OwnerColumn_Pending", resourceCulture);
            }
        }
        
        public static string FileListControl_PathColumn {
            get {
                return ResourceManager.GetString("FileListControl.PathColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_PercentComplete_BySegments {
            get {
                return ResourceManager.GetString("FileListControl_PercentComplete_BySegments", resourceCulture);
            }
        }
        
        public static string FileListControl_PercentComplete_ByWords {
            get {
                return ResourceManager.GetString("FileListControl_PercentComplete_ByWords", resourceCulture);
            }
        }
        
        public static string FileListControl_Perfect {
            get {
                return ResourceManager.GetString("FileListControl_Perfect", resourceCulture);
            }
        }
        
        public static string FileListControl_PjmScheduleView {
            get {
                return ResourceManager.GetString("FileListControl_PjmScheduleView", resourceCulture);
            }
        }
        
        public static string FileListControl_PreparationPhaseColumn {
            get {
                return ResourceManager.GetString("FileListControl_PreparationPhaseColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_PreparationPhaseDueDateColumn {
            get {
                return ResourceManager.GetString("FileListControl_PreparationPhaseDueDateColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_Project {
            get {
                return ResourceManager.GetString("FileListControl_Project", resourceCulture);
            }
        }
        
        public static string FileListControl_ProjectPackageColumn_None {
            get {
                return ResourceManager.GetString("FileListControl_ProjectPackageColumn_None", resourceCulture);
            }
        }
        
        public static string FileListControl_ProjectSettingsName {
            get {
                return ResourceManager.GetString("FileListControl.ProjectSettingsName", resourceCulture);
            }
        }
        
        public static string FileListControl_ReceivedTaskAssignBy {
            get {
                return ResourceManager.GetString("FileListControl_ReceivedTaskAssignBy", resourceCulture);
            }
        }
        
        public static string FileListControl_ReceivedTaskColumn {
            get {
                return ResourceManager.GetString("FileListControl_ReceivedTaskColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_ReceivedTaskCompleted {
            get {
                return ResourceManager.GetString("FileListControl_ReceivedTaskCompleted", resourceCulture);
            }
        }
        
        public static string FileListControl_ReceivedTaskDueDate {
            get {
                return ResourceManager.GetString("FileListControl_ReceivedTaskDueDate", resourceCulture);
            }
        }
        
        public static string FileListControl_ReceivedTaskFilePurpose {
            get {
                return ResourceManager.GetString("FileListControl_ReceivedTaskFilePurpose", resourceCulture);
            }
        }
        
        public static string FileListControl_Repetitions {
            get {
                return ResourceManager.GetString("FileListControl_Repetitions", resourceCulture);
            }
        }
        
        public static string FileListControl_ReviewPhaseColumn {
            get {
                return ResourceManager.GetString("FileListControl_ReviewPhaseColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_ReviewPhaseDueDateColumn {
            get {
                return ResourceManager.GetString("FileListControl_ReviewPhaseDueDateColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_RoleColumn {
            get {
                return ResourceManager.GetString("FileListControl.RoleColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_SentTaskAssignTo {
            get {
                return ResourceManager.GetString("FileListControl_SentTaskAssignTo", resourceCulture);
            }
        }
        
        public static string FileListControl_SentTaskColumn {
            get {
                return ResourceManager.GetString("FileListControl_SentTaskColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_SentTaskCompleted {
            get {
                return ResourceManager.GetString("FileListControl_SentTaskCompleted", resourceCulture);
            }
        }
        
        public static string FileListControl_SentTaskDueDate {
            get {
                return ResourceManager.GetString("FileListControl_SentTaskDueDate", resourceCulture);
            }
        }
        
        public static string FileListControl_SettingsSchemeColumn {
            get {
                return ResourceManager.GetString("FileListControl.SettingsSchemeColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_SizeColumn {
            get {
                return ResourceManager.GetString("FileListControl.SizeColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_SplitColumn {
            get {
                return ResourceManager.GetString("FileListControl.SplitColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_SplitColumn_No {
            get {
                return ResourceManager.GetString("FileListControl.SplitColumn.No", resourceCulture);
            }
        }
        
        public static string FileListControl_SplitColumn_Yes {
            get {
                return ResourceManager.GetString("FileListControl.SplitColumn.Yes", resourceCulture);
            }
        }
        
        public static string FileListControl_STagVerificationFailed {
            get {
                return ResourceManager.GetString("FileListControl_STagVerificationFailed", resourceCulture);
            }
        }
        
        public static string FileListControl_STagVerificationFailed_ToolTipMessage {
            get {
                return ResourceManager.GetString("FileListControl_STagVerificationFailed_ToolTipMessage", resourceCulture);
            }
        }
        
        public static string FileListControl_StatusColumn {
            get {
                return ResourceManager.GetString("FileListControl.StatusColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_StatusColumn_Constant {
            get {
                return ResourceManager.GetString("FileListControl_StatusColumn_Constant", resourceCulture);
            }
        }
        
        public static string FileListControl_SumFormat {
            get {
                return ResourceManager.GetString("FileListControl.SumFormat", resourceCulture);
            }
        }
        
        public static string FileListControl_Task_Completed {
            get {
                return ResourceManager.GetString("FileListControl_Task_Completed", resourceCulture);
            }
        }
        
        public static string FileListControl_Task_NotCompleted {
            get {
                return ResourceManager.GetString("FileListControl_Task_NotCompleted", resourceCulture);
            }
        }
        
        public static string FileListControl_TaskAssignedBy {
            get {
                return ResourceManager.GetString("FileListControl_TaskAssignedBy", resourceCulture);
            }
        }
        
        public static string FileListControl_TaskAssignedTo {
            get {
                return ResourceManager.GetString("FileListControl_TaskAssignedTo", resourceCulture);
            }
        }
        
        public static string FileListControl_TaskAssignedToColumn_Name {
            get {
                return ResourceManager.GetString("FileListControl.TaskAssignedToColumn.Name", resourceCulture);
            }
        }
        
        public static string FileListControl_TaskCommentColumn {
            get {
                return ResourceManager.GetString("FileListControl_TaskCommentColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_TaskCompletedAt {
            get {
                return ResourceManager.GetString("FileListControl_TaskCompletedAt", resourceCulture);
            }
        }
        
        public static string FileListControl_TaskCreatedAt {
            get {
                return ResourceManager.GetString("FileListControl_TaskCreatedAt", resourceCulture);
            }
        }
        
        public static string FileListControl_TaskCreatedBy {
            get {
                return ResourceManager.GetString("FileListControl_TaskCreatedBy", resourceCulture);
            }
        }
        
        public static string FileListControl_TaskDueDate {
            get {
                return ResourceManager.GetString("FileListControl_TaskDueDate", resourceCulture);
            }
        }
        
        public static string FileListControl_TaskFilePurposeColumn {
            get {
                return ResourceManager.GetString("FileListControl_TaskFilePurposeColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_TaskFileResultColumn {
            get {
                return ResourceManager.GetString("FileListControl_TaskFileResultColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_TaskFileStatusColumn_NotProcessed {
            get {
                return ResourceManager.GetString("FileListControl_TaskFileStatusColumn_NotProcessed", resourceCulture);
            }
        }
        
        public static string FileListControl_TaskIdColumn_Name {
            get {
                return ResourceManager.GetString("FileListControl.TaskIdColumn.Name", resourceCulture);
            }
        }
        
        public static string FileListControl_TaskNameColumn {
            get {
                return ResourceManager.GetString("FileListControl_TaskNameColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_TaskProgressColumn_Name {
            get {
                return ResourceManager.GetString("FileListControl.TaskProgressColumn.Name", resourceCulture);
            }
        }
        
        public static string FileListControl_TaskStartedAt {
            get {
                return ResourceManager.GetString("FileListControl_TaskStartedAt", resourceCulture);
            }
        }
        
        public static string FileListControl_TaskStatusColumn_Name {
            get {
                return ResourceManager.GetString("FileListControl.TaskStatusColumn.Name", resourceCulture);
            }
        }
        
        public static string FileListControl_TaskType {
            get {
                return ResourceManager.GetString("FileListControl_TaskType", resourceCulture);
            }
        }
        
        public static string FileListControl_TaskTypeColumn_Name {
            get {
                return ResourceManager.GetString("FileListControl.TaskTypeColumn.Name", resourceCulture);
            }
        }
        
        public static string FileListControl_TranslationPhaseColumn {
            get {
                return ResourceManager.GetString("FileListControl_TranslationPhaseColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_TranslationPhaseDueDateColumn {
            get {
                return ResourceManager.GetString("FileListControl_TranslationPhaseDueDateColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_TranslatorScheduleView {
            get {
                return ResourceManager.GetString("FileListControl_TranslatorScheduleView", resourceCulture);
            }
        }
        
        public static string FileListControl_Type {
            get {
                return ResourceManager.GetString("FileListControl_Type", resourceCulture);
            }
        }
        
        public static string FileListControl_TypeColumn {
            get {
                return ResourceManager.GetString("FileListControl.TypeColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_UntranslatedWordCountColumn {
            get {
                return ResourceManager.GetString("FileListControl.UntranslatedWordCountColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_UntranslatedWordCountColumn_Characters {
            get {
                return ResourceManager.GetString("FileListControl.UntranslatedWordCountColumn.Characters", resourceCulture);
            }
        }
        
        public static string FileListControl_UntranslatedWordCountColumn_Null {
            get {
                return ResourceManager.GetString("FileListControl.UntranslatedWordCountColumn.Null", resourceCulture);
            }
        }
        
        public static string FileListControl_UntranslatedWordCountColumn_PartialSumFormat {
            get {
                return ResourceManager.GetString("FileListControl_UntranslatedWordCountColumn_PartialSumFormat", resourceCulture);
            }
        }
        
        public static string FileListControl_UntranslatedWordCountColumn_SourceLanguageFile {
            get {
                return ResourceManager.GetString("FileListControl.UntranslatedWordCountColumn.SourceLanguageFile", resourceCulture);
            }
        }
        
        public static string FileListControl_UntranslatedWordCountColumn_SumFormat {
            get {
                return ResourceManager.GetString("FileListControl_UntranslatedWordCountColumn_SumFormat", resourceCulture);
            }
        }
        
        public static string FileListControl_Verification {
            get {
                return ResourceManager.GetString("FileListControl_Verification", resourceCulture);
            }
        }
        
        public static string FileListControl_VerificationFailed {
            get {
                return ResourceManager.GetString("FileListControl_VerificationFailed", resourceCulture);
            }
        }
        
        public static string FileListControl_VerificationFailed_ToolTipMessage {
            get {
                return ResourceManager.GetString("FileListControl_VerificationFailed_ToolTipMessage", resourceCulture);
            }
        }
        
        public static string FileListControl_VersionDateColumn {
            get {
                return ResourceManager.GetString("FileListControl.VersionDateColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_WordCountColumn {
            get {
                return ResourceManager.GetString("FileListControl.WordCountColumn", resourceCulture);
            }
        }
        
        public static string FileListControl_WordCountColumn_Characters {
            get {
                return ResourceManager.GetString("FileListControl.WordCountColumn.Characters", resourceCulture);
            }
        }
        
        public static string FileListControl_WordCountColumn_Characters_PartialSumFormat {
            get {
                return ResourceManager.GetString("FileListControl_WordCountColumn_Characters_PartialSumFormat", resourceCulture);
            }
        }
        
        public static string FileListControl_WordCountColumn_Characters_SumFormat {
            get {
                return ResourceManager.GetString("FileListControl_WordCountColumn_Characters_SumFormat", resourceCulture);
            }
        }
        
        public static string FileListControl_WordCountColumn_Null {
            get {
                return ResourceManager.GetString("FileListControl.WordCountColumn.Null", resourceCulture);
            }
        }
        
        public static string FileListControl_WordCountColumn_PartialSumFormat {
            get {
                return ResourceManager.GetString("FileListControl_WordCountColumn_PartialSumFormat", resourceCulture);
            }
        }
        
        public static string FileListControl_WordCountColumn_SumFormat {
            get {
                return ResourceManager.GetString("FileListControl_WordCountColumn_SumFormat", resourceCulture);
            }
        }
        
        public static string FileListItem_CheckedOutOnlineUser {
            get {
                return ResourceManager.GetString("FileListItem_CheckedOutOnlineUser", resourceCulture);
            }
        }
        
        public static string FileMenu_BatchTasksMenu {
            get {
                return ResourceManager.GetString("FileMenu_BatchTasksMenu", resourceCulture);
            }
        }
        
        public static string FileMenu_New_Name {
            get {
                return ResourceManager.GetString("FileMenu_New_Name", resourceCulture);
            }
        }
        
        public static string FileMenu_NewMenu {
            get {
                return ResourceManager.GetString("FileMenu_NewMenu", resourceCulture);
            }
        }
        
        public static string FileMenu_NewMenu_NewServerBasedTranslationMemoryFrom {
            get {
                return ResourceManager.GetString("FileMenu_NewMenu_NewServerBasedTranslationMemoryFrom", resourceCulture);
            }
        }
        
        public static string FileMenu_NewMenu_NewTranslationMemoryFrom {
            get {
                return ResourceManager.GetString("FileMenu_NewMenu_NewTranslationMemoryFrom", resourceCulture);
            }
        }
        
        public static string FileMenu_Open_Name {
            get {
                return ResourceManager.GetString("FileMenu_Open_Name", resourceCulture);
            }
        }
        
        public static string FileMenu_OpenMenu {
            get {
                return ResourceManager.GetString("FileMenu_OpenMenu", resourceCulture);
            }
        }
        
        public static string FileMenu_PrintAndView_Name {
            get {
                return ResourceManager.GetString("FileMenu_PrintAndView_Name", resourceCulture);
            }
        }
        
        public static string FileMenu_Save_Name {
            get {
                return ResourceManager.GetString("FileMenu_Save_Name", resourceCulture);
            }
        }
        
        public static string FilePreview_NotificationDescription {
            get {
                return ResourceManager.GetString("FilePreview_NotificationDescription", resourceCulture);
            }
        }
        
        public static string FilePreview_NotificationTitle {
            get {
                return ResourceManager.GetString("FilePreview_NotificationTitle", resourceCulture);
            }
        }
        
        public static string FilePropertiesControl_MultipleFilesSelected {
            get {
                return ResourceManager.GetString("FilePropertiesControl_MultipleFilesSelected", resourceCulture);
            }
        }
        
        public static string FilePurpose_Invalid {
            get {
                return ResourceManager.GetString("FilePurpose.Invalid", resourceCulture);
            }
        }
        
        public static string FilePurpose_ReferenceFile {
            get {
                return ResourceManager.GetString("FilePurpose.ReferenceFile", resourceCulture);
            }
        }
        
        public static string FilePurpose_WorkFile {
            get {
                return ResourceManager.GetString("FilePurpose.WorkFile", resourceCulture);
            }
        }
        
        public static string FileRibbonTab_ServerGroup {
            get {
                return ResourceManager.GetString("FileRibbonTab_ServerGroup", resourceCulture);
            }
        }
        
        public static string FileRibbonTab_SetupGroup {
            get {
                return ResourceManager.GetString("FileRibbonTab_SetupGroup", resourceCulture);
            }
        }
        
        public static string FileRole_Auxiliary {
            get {
                return ResourceManager.GetString("FileRole.Auxiliary", resourceCulture);
            }
        }
        
        public static string FileRole_Localizable {
            get {
                return ResourceManager.GetString("FileRole.Localizable", resourceCulture);
            }
        }
        
        public static string FileRole_Reference {
            get {
                return ResourceManager.GetString("FileRole.Reference", resourceCulture);
            }
        }
        
        public static string FileRole_Translatable {
            get {
                return ResourceManager.GetString("FileRole.Translatable", resourceCulture);
            }
        }
        
        public static string FileRole_Unknown {
            get {
                return ResourceManager.GetString("FileRole.Unknown", resourceCulture);
            }
        }
        
        public static string FileScheduleDataListColumn_Name {
            get {
                return ResourceManager.GetString("FileScheduleDataListColumn_Name", resourceCulture);
            }
        }
        
        public static string FilesControl_FileStatusView_All {
            get {
                return ResourceManager.GetString("FilesControl.FileStatusView.All", resourceCulture);
            }
        }
        
        public static string FilesControl_FileStatusView_AllByStatus {
            get {
                return ResourceManager.GetString("FilesControl.FileStatusView.AllByStatus", resourceCulture);
            }
        }
        
        public static string FileSnifferErrorsDialog_Columns_Location {
            get {
                return ResourceManager.GetString("FileSnifferErrorsDialog_Columns_Location", resourceCulture);
            }
        }
        
        public static string FileSnifferErrorsDialog_Columns_Message {
            get {
                return ResourceManager.GetString("FileSnifferErrorsDialog_Columns_Message", resourceCulture);
            }
        }
        
        public static string FileSnifferErrorsDialog_Columns_Severity {
            get {
                return ResourceManager.GetString("FileSnifferErrorsDialog_Columns_Severity", resourceCulture);
            }
        }
        
        public static string FileSnifferErrorsDialog_Columns_Source {
            get {
                return ResourceManager.GetString("FileSnifferErrorsDialog_Columns_Source", resourceCulture);
            }
        }
        
        public static string FileSnifferErrorsDialog_ErrorMessage {
            get {
                return ResourceManager.GetString("FileSnifferErrorsDialog_ErrorMessage", resourceCulture);
            }
        }
        
        public static string FilesView_AddExistingFolder {
            get {
                return ResourceManager.GetString("FilesView_AddExistingFolder", resourceCulture);
            }
        }
        
        public static string FilesView_AddFiles {
            get {
                return ResourceManager.GetString("FilesView_AddFiles", resourceCulture);
            }
        }
        
        public static string FilesView_ChangeFileTypeSettings {
            get {
                return ResourceManager.GetString("FilesView_ChangeFileTypeSettings", resourceCulture);
            }
        }
        
        public static string FilesView_CheckedOutTo {
            get {
                return ResourceManager.GetString("FilesView_CheckedOutTo", resourceCulture);
            }
        }
        
        public static string FilesView_CreateNewFolder {
            get {
                return ResourceManager.GetString("FilesView_CreateNewFolder", resourceCulture);
            }
        }
        
        public static string FilesView_FileLanguage {
            get {
                return ResourceManager.GetString("FilesView_FileLanguage", resourceCulture);
            }
        }
        
        public static string FilesView_FileManagementTable {
            get {
                return ResourceManager.GetString("FilesView_FileManagementTable", resourceCulture);
            }
        }
        
        public static string FilesView_FileName {
            get {
                return ResourceManager.GetString("FilesView_FileName", resourceCulture);
            }
        }
        
        public static string FilesView_FilePath {
            get {
                return ResourceManager.GetString("FilesView_FilePath", resourceCulture);
            }
        }
        
        public static string FilesView_Files_NoPermission {
            get {
                return ResourceManager.GetString("FilesView_Files_NoPermission", resourceCulture);
            }
        }
        
        public static string FilesView_FilesInSelectedFolder {
            get {
                return ResourceManager.GetString("FilesView_FilesInSelectedFolder", resourceCulture);
            }
        }
        
        public static string FilesView_FileSize {
            get {
                return ResourceManager.GetString("FilesView_FileSize", resourceCulture);
            }
        }
        
        public static string FilesView_FileStatus {
            get {
                return ResourceManager.GetString("FilesView_FileStatus", resourceCulture);
            }
        }
        
        public static string FilesView_FileType {
            get {
                return ResourceManager.GetString("FilesView_FileType", resourceCulture);
            }
        }
        
        public static string FilesView_FileTypeIdentifier {
            get {
                return ResourceManager.GetString("FilesView_FileTypeIdentifier", resourceCulture);
            }
        }
        
        public static string FilesView_FileUsage {
            get {
                return ResourceManager.GetString("FilesView_FileUsage", resourceCulture);
            }
        }
        
        public static string FilesView_IncludeSubfolders {
            get {
                return ResourceManager.GetString("FilesView_IncludeSubfolders", resourceCulture);
            }
        }
        
        public static string Filesview_Language {
            get {
                return ResourceManager.GetString("Filesview_Language", resourceCulture);
            }
        }
        
        public static string FilesView_LocalFileState {
            get {
                return ResourceManager.GetString("FilesView_LocalFileState", resourceCulture);
            }
        }
        
        public static string FilesView_MergeSelectedFiles {
            get {
                return ResourceManager.GetString("FilesView_MergeSelectedFiles", resourceCulture);
            }
        }
        
        public static string FilesView_OriginalFileName {
            get {
                return ResourceManager.GetString("FilesView_OriginalFileName", resourceCulture);
            }
        }
        
        public static string FilesView_ProgressBySegments {
            get {
                return ResourceManager.GetString("FilesView_ProgressBySegments", resourceCulture);
            }
        }
        
        public static string FilesView_ProjectFolderStructure {
            get {
                return ResourceManager.GetString("FilesView_ProjectFolderStructure", resourceCulture);
            }
        }
        
        public static string FilesView_RemoveFiles {
            get {
                return ResourceManager.GetString("FilesView_RemoveFiles", resourceCulture);
            }
        }
        
        public static string FilesView_RemoveFolder {
            get {
                return ResourceManager.GetString("FilesView_RemoveFolder", resourceCulture);
            }
        }
        
        public static string FilesView_SelectFile {
            get {
                return ResourceManager.GetString("FilesView_SelectFile", resourceCulture);
            }
        }
        
        public static string FilesView_ToggleChildFiles {
            get {
                return ResourceManager.GetString("FilesView_ToggleChildFiles", resourceCulture);
            }
        }
    }
}
