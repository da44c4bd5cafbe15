namespace Garletor.TranslationStudio.Common {
    public partial class StringResources {
        
        public static string ProjectDetail_Description {
            get {
                return ResourceManager.GetString("ProjectDetail_Description", resourceCulture);
            }
        }
        
        public static string ProjectDetail_Details {
            get {
                return ResourceManager.GetString("ProjectDetail_Details", resourceCulture);
            }
        }
        
        public static string ProjectDetail_DueBy {
            get {
                return ResourceManager.GetString("ProjectDetail_DueBy", resourceCulture);
            }
        }
        
        public static string ProjectDetail_Files {
            get {
                return ResourceManager.GetString("ProjectDetail_Files", resourceCulture);
            }
        }
        
        public static string ProjectDetail_Localizable {
            get {
                return ResourceManager.GetString("ProjectDetail_Localizable", resourceCulture);
            }
        }
        
        public static string ProjectDetail_Location {
            get {
                return ResourceManager.GetString("ProjectDetail_Location", resourceCulture);
            }
        }
        
        public static string ProjectDetail_Name {
            get {
                return ResourceManager.GetString("ProjectDetail_Name", resourceCulture);
            }
        }
        
        public static string ProjectDetail_None {
            get {
                return ResourceManager.GetString("ProjectDetail_None", resourceCulture);
            }
        }
        
        public static string ProjectDetail_Progress {
            get {
                return ResourceManager.GetString("ProjectDetail_Progress", resourceCulture);
            }
        }
        
        public static string ProjectDetail_ProjectTemplate {
            get {
                return ResourceManager.GetString("ProjectDetail_ProjectTemplate", resourceCulture);
            }
        }
        
        public static string ProjectDetail_PublishToServer {
            get {
                return ResourceManager.GetString("ProjectDetail_PublishToServer", resourceCulture);
            }
        }
        
        public static string ProjectDetail_Reference {
            get {
                return ResourceManager.GetString("ProjectDetail_Reference", resourceCulture);
            }
        }
        
        public static string ProjectDetail_ReferenceProject {
            get {
                return ResourceManager.GetString("ProjectDetail_ReferenceProject", resourceCulture);
            }
        }
        
        public static string ProjectDetail_SourceLanguage {
            get {
                return ResourceManager.GetString("ProjectDetail_SourceLanguage", resourceCulture);
            }
        }
        
        public static string ProjectDetail_Status {
            get {
                return ResourceManager.GetString("ProjectDetail_Status", resourceCulture);
            }
        }
        
        public static string ProjectDetail_TargetLanguages {
            get {
                return ResourceManager.GetString("ProjectDetail_TargetLanguages", resourceCulture);
            }
        }
        
        public static string ProjectDetail_Termbases {
            get {
                return ResourceManager.GetString("ProjectDetail_Termbases", resourceCulture);
            }
        }
        
        public static string ProjectDetail_Translatable {
            get {
                return ResourceManager.GetString("ProjectDetail_Translatable", resourceCulture);
            }
        }
        
        public static string ProjectDetail_TranslationMemories {
            get {
                return ResourceManager.GetString("ProjectDetail_TranslationMemories", resourceCulture);
            }
        }
        
        public static string ProjectDetail_Type {
            get {
                return ResourceManager.GetString("ProjectDetail_Type", resourceCulture);
            }
        }
        
        public static string ProjectDetail_WordCount {
            get {
                return ResourceManager.GetString("ProjectDetail_WordCount", resourceCulture);
            }
        }
        
        public static string ProjectDetailsSettingsPageControl_SelectFolder {
            get {
                return ResourceManager.GetString("ProjectDetailsSettingsPageControl_SelectFolder", resourceCulture);
            }
        }
        
        public static string ProjectFile_AutomationName {
            get {
                return ResourceManager.GetString("ProjectFile_AutomationName", resourceCulture);
            }
        }
        
        public static string ProjectFileDataController_AddFiles {
            get {
                return ResourceManager.GetString("ProjectFileDataController_AddFiles", resourceCulture);
            }
        }
        
        public static string ProjectFileDataController_AddReferenceOrSourceFile {
            get {
                return ResourceManager.GetString("ProjectFileDataController_AddReferenceOrSourceFile", resourceCulture);
            }
        }
        
        public static string ProjectFileDataController_ConfirmRemoveFiles_NewProjectWizard {
            get {
                return ResourceManager.GetString("ProjectFileDataController_ConfirmRemoveFiles_NewProjectWizard", resourceCulture);
            }
        }
        
        public static string ProjectFileDataController_ConfirmRemoveFolder_NewProjectWizard {
            get {
                return ResourceManager.GetString("ProjectFileDataController_ConfirmRemoveFolder_NewProjectWizard", resourceCulture);
            }
        }
        
        public static string ProjectFileDataController_ConfirmRemoveFolder_PermanentDelete {
            get {
                return ResourceManager.GetString("ProjectFileDataController_ConfirmRemoveFolder_PermanentDelete", resourceCulture);
            }
        }
        
        public static string ProjectFilesWizardPageControl_AddFilesDialogTitle {
            get {
                return ResourceManager.GetString("ProjectFilesWizardPageControl_AddFilesDialogTitle", resourceCulture);
            }
        }
        
        public static string ProjectLicenseUtils_AutoSuggestDictionariesNotLoaded {
            get {
                return ResourceManager.GetString("ProjectLicenseUtils_AutoSuggestDictionariesNotLoaded", resourceCulture);
            }
        }
        
        public static string ProjectLicenseUtils_CanOnlyOpenPackagesOrSingleDocuments {
            get {
                return ResourceManager.GetString("ProjectLicenseUtils_CanOnlyOpenPackagesOrSingleDocuments", resourceCulture);
            }
        }
        
        public static string ProjectLicenseUtils_MoreThanOneTranslationMemory {
            get {
                return ResourceManager.GetString("ProjectLicenseUtils_MoreThanOneTranslationMemory", resourceCulture);
            }
        }
        
        public static string ProjectLicenseUtils_OnlyOneTranslationMemoryAllowed {
            get {
                return ResourceManager.GetString("ProjectLicenseUtils_OnlyOneTranslationMemoryAllowed", resourceCulture);
            }
        }
        
        public static string ProjectLicenseUtils_OnlyOneTranslationMemoryAllowedPerLanguageDirection {
            get {
                return ResourceManager.GetString("ProjectLicenseUtils_OnlyOneTranslationMemoryAllowedPerLanguageDirection", resourceCulture);
            }
        }
        
        public static string ProjectLicenseUtils_ProjectCannotBeOpened {
            get {
                return ResourceManager.GetString("ProjectLicenseUtils_ProjectCannotBeOpened", resourceCulture);
            }
        }
        
        public static string ProjectLicenseUtils_ProjectNotSupported_NonPackageProjects {
            get {
                return ResourceManager.GetString("ProjectLicenseUtils_ProjectNotSupported_NonPackageProjects", resourceCulture);
            }
        }
        
        public static string ProjectLicenseUtils_TranslationProviderTypeNotSupported {
            get {
                return ResourceManager.GetString("ProjectLicenseUtils_TranslationProviderTypeNotSupported", resourceCulture);
            }
        }
        
        public static string ProjectLicenseUtils_TuCountExceeded {
            get {
                return ResourceManager.GetString("ProjectLicenseUtils_TuCountExceeded", resourceCulture);
            }
        }
        
        public static string ProjectLicenseUtils_TuCountExceeded_RemoveQuestion {
            get {
                return ResourceManager.GetString("ProjectLicenseUtils_TuCountExceeded_RemoveQuestion", resourceCulture);
            }
        }
        
        public static string ProjectList_CustomerName {
            get {
                return ResourceManager.GetString("ProjectList_CustomerName", resourceCulture);
            }
        }
        
        public static string ProjectListControl_DetailsView {
            get {
                return ResourceManager.GetString("ProjectListControl_DetailsView", resourceCulture);
            }
        }
        
        public static string ProjectListControl_ExpectedFileStatus_Name {
            get {
                return ResourceManager.GetString("ProjectListControl_ExpectedFileStatus_Name", resourceCulture);
            }
        }
        
        public static string ProjectListControl_ExpectedFileStatus_Name1 {
            get {
                return ResourceManager.GetString("ProjectListControl_ExpectedFileStatus_Name1", resourceCulture);
            }
        }
        
        public static string ProjectListControl_ExpectedFileStatus_NotSet {
            get {
                return ResourceManager.GetString("ProjectListControl_ExpectedFileStatus_NotSet", resourceCulture);
            }
        }
        
        public static string ProjectListControl_ExpectedFileStatus_NotSet1 {
            get {
                return ResourceManager.GetString("ProjectListControl_ExpectedFileStatus_NotSet1", resourceCulture);
            }
        }
        
        public static string ProjectListControl_LanguageCloudProjectsToolTIp {
            get {
                return ResourceManager.GetString("ProjectListControl_LanguageCloudProjectsToolTIp", resourceCulture);
            }
        }
        
        public static string ProjectListControl_PreviousBilingualFile_Name {
            get {
                return ResourceManager.GetString("ProjectListControl_PreviousBilingualFile_Name", resourceCulture);
            }
        }
        
        public static string ProjectListControl_PreviousBilingualFile_Name1 {
            get {
                return ResourceManager.GetString("ProjectListControl_PreviousBilingualFile_Name1", resourceCulture);
            }
        }
        
        public static string ProjectListControl_PreviousBilingualFile_Reviewed {
            get {
                return ResourceManager.GetString("ProjectListControl_PreviousBilingualFile_Reviewed", resourceCulture);
            }
        }
        
        public static string ProjectListControl_PreviousBilingualFile_Reviewed1 {
            get {
                return ResourceManager.GetString("ProjectListControl_PreviousBilingualFile_Reviewed1", resourceCulture);
            }
        }
        
        public static string ProjectListControl_ProjectStatus_NotDownloaded {
            get {
                return ResourceManager.GetString("ProjectListControl_ProjectStatus_NotDownloaded", resourceCulture);
            }
        }
        
        public static string ProjectListControl_ScheduleView {
            get {
                return ResourceManager.GetString("ProjectListControl_ScheduleView", resourceCulture);
            }
        }
        
        public static string ProjectLocation_Validation_InvalidLocation {
            get {
                return ResourceManager.GetString("ProjectLocation_Validation_InvalidLocation", resourceCulture);
            }
        }
        
        public static string ProjectLocation_Validation_LocationIsRooted {
            get {
                return ResourceManager.GetString("ProjectLocation_Validation_LocationIsRooted", resourceCulture);
            }
        }
        
        public static string ProjectNoLongerExistsInLanguageCloud {
            get {
                return ResourceManager.GetString("ProjectNoLongerExistsInLanguageCloud", resourceCulture);
            }
        }
        
        public static string ProjectScheduleDataListColumn_Name {
            get {
                return ResourceManager.GetString("ProjectScheduleDataListColumn_Name", resourceCulture);
            }
        }
        
        public static string ProjectsList_CompletedAt {
            get {
                return ResourceManager.GetString("ProjectsList_CompletedAt", resourceCulture);
            }
        }
        
        public static string ProjectsList_CreatedAt {
            get {
                return ResourceManager.GetString("ProjectsList_CreatedAt", resourceCulture);
            }
        }
        
        public static string ProjectsList_CreatedBy {
            get {
                return ResourceManager.GetString("ProjectsList_CreatedBy", resourceCulture);
            }
        }
        
        public static string ProjectsList_DueDate {
            get {
                return ResourceManager.GetString("ProjectsList_DueDate", resourceCulture);
            }
        }
        
        public static string ProjectsList_Imported {
            get {
                return ResourceManager.GetString("ProjectsList_Imported", resourceCulture);
            }
        }
        
        public static string ProjectsList_Location {
            get {
                return ResourceManager.GetString("ProjectsList_Location", resourceCulture);
            }
        }
        
        public static string ProjectsList_Name {
            get {
                return ResourceManager.GetString("ProjectsList_Name", resourceCulture);
            }
        }
        
        public static string ProjectsList_NoDate {
            get {
                return ResourceManager.GetString("ProjectsList_NoDate", resourceCulture);
            }
        }
        
        public static string ProjectsList_Organization {
            get {
                return ResourceManager.GetString("ProjectsList_Organization", resourceCulture);
            }
        }
        
        public static string ProjectsList_Server {
            get {
                return ResourceManager.GetString("ProjectsList_Server", resourceCulture);
            }
        }
        
        public static string ProjectsList_StartedAt {
            get {
                return ResourceManager.GetString("ProjectsList_StartedAt", resourceCulture);
            }
        }
        
        public static string ProjectsList_Status {
            get {
                return ResourceManager.GetString("ProjectsList_Status", resourceCulture);
            }
        }
        
        public static string ProjectsList_Type {
            get {
                return ResourceManager.GetString("ProjectsList_Type", resourceCulture);
            }
        }
        
        public static string ProjectStatus_Archived {
            get {
                return ResourceManager.GetString("ProjectStatus_Archived", resourceCulture);
            }
        }
        
        public static string ProjectStatus_Completed {
            get {
                return ResourceManager.GetString("ProjectStatus_Completed", resourceCulture);
            }
        }
        
        public static string ProjectStatus_InProgress {
            get {
                return ResourceManager.GetString("ProjectStatus_InProgress", resourceCulture);
            }
        }
        
        public static string ProjectStatus_Pending {
            get {
                return ResourceManager.GetString("ProjectStatus_Pending", resourceCulture);
            }
        }
        
        public static string ProjectTm {
            get {
                return ResourceManager.GetString("ProjectTm", resourceCulture);
            }
        }
        
        public static string ProjectType_DownloadedFromLanguageCloud {
            get {
                return ResourceManager.GetString("ProjectType_DownloadedFromLanguageCloud", resourceCulture);
            }
        }
        
        public static string ProjectType_ImportedFromLanguageCloud {
            get {
                return ResourceManager.GetString("ProjectType_ImportedFromLanguageCloud", resourceCulture);
            }
        }
        
        public static string ProjectType_ImportedFromStudio {
            get {
                return ResourceManager.GetString("ProjectType_ImportedFromStudio", resourceCulture);
            }
        }
        
        public static string ProjectType_ImportedFromTeamWorks {
            get {
                return ResourceManager.GetString("ProjectType_ImportedFromTeamWorks", resourceCulture);
            }
        }
        
        public static string ProjectType_ImportedFromTMS {
            get {
                return ResourceManager.GetString("ProjectType_ImportedFromTMS", resourceCulture);
            }
        }
        
        public static string ProjectType_ImportedFromUnknown {
            get {
                return ResourceManager.GetString("ProjectType_ImportedFromUnknown", resourceCulture);
            }
        }
        
        public static string ProjectType_ImportedFromWorldServer {
            get {
                return ResourceManager.GetString("ProjectType_ImportedFromWorldServer", resourceCulture);
            }
        }
        
        public static string ProjectType_InLanguageCloud {
            get {
                return ResourceManager.GetString("ProjectType_InLanguageCloud", resourceCulture);
            }
        }
        
        public static string ProjectType_InPlace {
            get {
                return ResourceManager.GetString("ProjectType_InPlace", resourceCulture);
            }
        }
        
        public static string ProjectType_PackageSavedToCloud {
            get {
                return ResourceManager.GetString("ProjectType_PackageSavedToCloud", resourceCulture);
            }
        }
        
        public static string ProjectType_SecureProjectFromLanguageCloud {
            get {
                return ResourceManager.GetString("ProjectType_SecureProjectFromLanguageCloud", resourceCulture);
            }
        }
        
        public static string ProjectType_Server {
            get {
                return ResourceManager.GetString("ProjectType_Server", resourceCulture);
            }
        }
        
        public static string ProjectType_Standard {
            get {
                return ResourceManager.GetString("ProjectType_Standard", resourceCulture);
            }
        }
        
        public static string ProjectUpgrader_CannotUpgradeProject {
            get {
                return ResourceManager.GetString("ProjectUpgrader_CannotUpgradeProject", resourceCulture);
            }
        }
        
        public static string ProjectUpgrader_CannotUpgradeProjectTemplate {
            get {
                return ResourceManager.GetString("ProjectUpgrader_CannotUpgradeProjectTemplate", resourceCulture);
            }
        }
        
        public static string ProjectUpgrader_ProjectAlreadyInProjectList {
            get {
                return ResourceManager.GetString("ProjectUpgrader_ProjectAlreadyInProjectList", resourceCulture);
            }
        }
        
        public static string Prompt_RevertNativeFile {
            get {
                return ResourceManager.GetString("Prompt_RevertNativeFile", resourceCulture);
            }
        }
        
        public static string Prompt_RevertNativeFiles {
            get {
                return ResourceManager.GetString("Prompt_RevertNativeFiles", resourceCulture);
            }
        }
        
        public static string ProviderListViewModel_RemoveMultipleSelectedProviders {
            get {
                return ResourceManager.GetString("ProviderListViewModel_RemoveMultipleSelectedProviders", resourceCulture);
            }
        }
        
        public static string ProviderListViewModel_RemoveSelectedProvider {
            get {
                return ResourceManager.GetString("ProviderListViewModel_RemoveSelectedProvider", resourceCulture);
            }
        }
        
        public static string PseudoFields_Source {
            get {
                return ResourceManager.GetString("PseudoFields_Source", resourceCulture);
            }
        }
        
        public static string PseudoFields_SourcePlainLength {
            get {
                return ResourceManager.GetString("PseudoFields_SourcePlainLength", resourceCulture);
            }
        }
        
        public static string PseudoFields_SourceTagCount {
            get {
                return ResourceManager.GetString("PseudoFields_SourceTagCount", resourceCulture);
            }
        }
        
        public static string PseudoFields_Target {
            get {
                return ResourceManager.GetString("PseudoFields_Target", resourceCulture);
            }
        }
        
        public static string PseudoFields_TargetPlainLength {
            get {
                return ResourceManager.GetString("PseudoFields_TargetPlainLength", resourceCulture);
            }
        }
        
        public static string PseudoFields_TargetTagCount {
            get {
                return ResourceManager.GetString("PseudoFields_TargetTagCount", resourceCulture);
            }
        }
        
        public static string PublicationStatus_Archived {
            get {
                return ResourceManager.GetString("PublicationStatus_Archived", resourceCulture);
            }
        }
        
        public static string PublicationStatus_Cancelled {
            get {
                return ResourceManager.GetString("PublicationStatus_Cancelled", resourceCulture);
            }
        }
        
        public static string PublicationStatus_Cancelling {
            get {
                return ResourceManager.GetString("PublicationStatus_Cancelling", resourceCulture);
            }
        }
        
        public static string PublicationStatus_Deleted {
            get {
                return ResourceManager.GetString("PublicationStatus_Deleted", resourceCulture);
            }
        }
        
        public static string PublicationStatus_Failed {
            get {
                return ResourceManager.GetString("PublicationStatus_Failed", resourceCulture);
            }
        }
        
        public static string PublicationStatus_NotPublished {
            get {
                return ResourceManager.GetString("PublicationStatus_NotPublished", resourceCulture);
            }
        }
        
        public static string PublicationStatus_Published {
            get {
                return ResourceManager.GetString("PublicationStatus_Published", resourceCulture);
            }
        }
        
        public static string PublicationStatus_Publishing {
            get {
                return ResourceManager.GetString("PublicationStatus_Publishing", resourceCulture);
            }
        }
        
        public static string PublicationStatus_Publishing_WithProgress {
            get {
                return ResourceManager.GetString("PublicationStatus_Publishing_WithProgress", resourceCulture);
            }
        }
        
        public static string PublicationStatus_Scheduled {
            get {
                return ResourceManager.GetString("PublicationStatus_Scheduled", resourceCulture);
            }
        }
        
        public static string PublicationStatus_Scheduled_WithProgress {
            get {
                return ResourceManager.GetString("PublicationStatus_Scheduled_WithProgress", resourceCulture);
            }
        }
        
        public static string PublicationStatus_Scheduling {
            get {
                return ResourceManager.GetString("PublicationStatus_Scheduling", resourceCulture);
            }
        }
        
        public static string PublicationStatus_Scheduling_WithProgress {
            get {
                return ResourceManager.GetString("PublicationStatus_Scheduling_WithProgress", resourceCulture);
            }
        }
        
        public static string PublishingProject {
            get {
                return ResourceManager.GetString("PublishingProject", resourceCulture);
            }
        }
        
        public static string PublishProject_Cancelled {
            get {
                return ResourceManager.GetString("PublishProject_Cancelled", resourceCulture);
            }
        }
        
        public static string PublishProject_Error {
            get {
                return ResourceManager.GetString("PublishProject_Error", resourceCulture);
            }
        }
        
        public static string PublishProject_Errors {
            get {
                return ResourceManager.GetString("PublishProject_Errors", resourceCulture);
            }
        }
        
        public static string PublishProject_Failed {
            get {
                return ResourceManager.GetString("PublishProject_Failed", resourceCulture);
            }
        }
        
        public static string PublishProject_StatusUndetermined {
            get {
                return ResourceManager.GetString("PublishProject_StatusUndetermined", resourceCulture);
            }
        }
        
        public static string PublishProject_UploadComplete {
            get {
                return ResourceManager.GetString("PublishProject_UploadComplete", resourceCulture);
            }
        }
        
        public static string PublishProject_Warning {
            get {
                return ResourceManager.GetString("PublishProject_Warning", resourceCulture);
            }
        }
        
        public static string PublishProject_Warnings {
            get {
                return ResourceManager.GetString("PublishProject_Warnings", resourceCulture);
            }
        }
        
        public static string PublishProjectJobRequest_PublishProject {
            get {
                return ResourceManager.GetString("PublishProjectJobRequest_PublishProject", resourceCulture);
            }
        }
        
        public static string PublishProjectJobRequest_ScheduleProject {
            get {
                return ResourceManager.GetString("PublishProjectJobRequest_ScheduleProject", resourceCulture);
            }
        }
        
        public static string PurchaseLicenseURL {
            get {
                return ResourceManager.GetString("PurchaseLicenseURL", resourceCulture);
            }
        }
        
        public static string Recognizers_RecognizeAcronyms {
            get {
                return ResourceManager.GetString("Recognizers_RecognizeAcronyms", resourceCulture);
            }
        }
        
        public static string Recognizers_RecognizeAlphanumeric {
            get {
                return ResourceManager.GetString("Recognizers_RecognizeAlphanumeric", resourceCulture);
            }
        }
        
        public static string Recognizers_RecognizeDates {
            get {
                return ResourceManager.GetString("Recognizers_RecognizeDates", resourceCulture);
            }
        }
        
        public static string Recognizers_RecognizeMeasurements {
            get {
                return ResourceManager.GetString("Recognizers_RecognizeMeasurements", resourceCulture);
            }
        }
        
        public static string Recognizers_RecognizeNumbers {
            get {
                return ResourceManager.GetString("Recognizers_RecognizeNumbers", resourceCulture);
            }
        }
        
        public static string Recognizers_RecognizeTimes {
            get {
                return ResourceManager.GetString("Recognizers_RecognizeTimes", resourceCulture);
            }
        }
        
        public static string Recognizers_RecognizeVariables {
            get {
                return ResourceManager.GetString("Recognizers_RecognizeVariables", resourceCulture);
            }
        }
        
        public static string RedoAction_Description {
            get {
                return ResourceManager.GetString("RedoAction_Description", resourceCulture);
            }
        }
        
        public static string RedoAction_Name {
            get {
                return ResourceManager.GetString("RedoAction_Name", resourceCulture);
            }
        }
        
        public static string RefreshFileError {
            get {
                return ResourceManager.GetString("RefreshFileError", resourceCulture);
            }
        }
        
        public static string RefreshJobRequest_JobName {
            get {
                return ResourceManager.GetString("RefreshJobRequest_JobName", resourceCulture);
            }
        }
        
        public static string RegulatorReviewTargetDocument_Name {
            get {
                return ResourceManager.GetString("RegulatorReviewTargetDocument_Name", resourceCulture);
            }
        }
        
        public static string RejectTaskErrorNotificationTitle {
            get {
                return ResourceManager.GetString("RejectTaskErrorNotificationTitle", resourceCulture);
            }
        }
        
        public static string RejectTaskNotificationTitle {
            get {
                return ResourceManager.GetString("RejectTaskNotificationTitle", resourceCulture);
            }
        }
        
        public static string Remote_Cloud_Project {
            get {
                return ResourceManager.GetString("Remote_Cloud_Project", resourceCulture);
            }
        }
        
        public static string ReplaceAction_Description {
            get {
                return ResourceManager.GetString("ReplaceAction_Description", resourceCulture);
            }
        }
        
        public static string ReplaceAction_Name {
            get {
                return ResourceManager.GetString("ReplaceAction_Name", resourceCulture);
            }
        }
        
        public static string ReplaceAll_UndoOperationName {
            get {
                return ResourceManager.GetString("ReplaceAll_UndoOperationName", resourceCulture);
            }
        }
        
        public static string ReplaceAllBackgroundJob_Caption {
            get {
                return ResourceManager.GetString("ReplaceAllBackgroundJob_Caption", resourceCulture);
            }
        }
        
        public static string ReportControl_CancelledDisplayingReport {
            get {
                return ResourceManager.GetString("ReportControl_CancelledDisplayingReport", resourceCulture);
            }
        }
        
        public static string ReportControl_CannotLocateSpecifiedSegment {
            get {
                return ResourceManager.GetString("ReportControl_CannotLocateSpecifiedSegment", resourceCulture);
            }
        }
        
        public static string ReportControl_ErrorDisplayingReport {
            get {
                return ResourceManager.GetString("ReportControl_ErrorDisplayingReport", resourceCulture);
            }
        }
        
        public static string ReportListControl_CommentColumn {
            get {
                return ResourceManager.GetString("ReportListControl_CommentColumn", resourceCulture);
            }
        }
        
        public static string ReportListControl_CreatedAtColumn {
            get {
                return ResourceManager.GetString("ReportListControl_CreatedAtColumn", resourceCulture);
            }
        }
        
        public static string ReportListControl_CreatedByColumn {
            get {
                return ResourceManager.GetString("ReportListControl_CreatedByColumn", resourceCulture);
            }
        }
        
        public static string ReportListControl_LanguageColumn {
            get {
                return ResourceManager.GetString("ReportListControl_LanguageColumn", resourceCulture);
            }
        }
        
        public static string ReportListControl_MultipleLanguages {
            get {
                return ResourceManager.GetString("ReportListControl_MultipleLanguages", resourceCulture);
            }
        }
        
        public static string ReportListControl_NameColumn {
            get {
                return ResourceManager.GetString("ReportListControl_NameColumn", resourceCulture);
            }
        }
        
        public static string ReportRendererNotFound {
            get {
                return ResourceManager.GetString("ReportRendererNotFound", resourceCulture);
            }
        }
        
        public static string RequestMustBeUsedOnPublishedProject {
            get {
                return ResourceManager.GetString("RequestMustBeUsedOnPublishedProject", resourceCulture);
            }
        }
        
        public static string RetrofitGroupOptionsView_CreateBackup {
            get {
                return ResourceManager.GetString("RetrofitGroupOptionsView_CreateBackup", resourceCulture);
            }
        }
        
        public static string RetrofitGroupOptionsView_PauseToCheckRetrofitFiles {
            get {
                return ResourceManager.GetString("RetrofitGroupOptionsView_PauseToCheckRetrofitFiles", resourceCulture);
            }
        }
        
        public static string RetrofitGroupOptionsView_QualityThreshold {
            get {
                return ResourceManager.GetString("RetrofitGroupOptionsView_QualityThreshold", resourceCulture);
            }
        }
        
        public static string RetrofitGroupOptionsView_UpdateOptions {
            get {
                return ResourceManager.GetString("RetrofitGroupOptionsView_UpdateOptions", resourceCulture);
            }
        }
        
        public static string RetrofitWizard_GotoRetrofitAlignment {
            get {
                return ResourceManager.GetString("RetrofitWizard_GotoRetrofitAlignment", resourceCulture);
            }
        }
        
        public static string RetrofitWizard_GotoRetrofitAlignment_Title {
            get {
                return ResourceManager.GetString("RetrofitWizard_GotoRetrofitAlignment_Title", resourceCulture);
            }
        }
        
        public static string RetrofitWizard_GotoRetrofitFolder {
            get {
                return ResourceManager.GetString("RetrofitWizard_GotoRetrofitFolder", resourceCulture);
            }
        }
        
        public static string RetrofitWizard_GotoRetrofitFolder_Title {
            get {
                return ResourceManager.GetString("RetrofitWizard_GotoRetrofitFolder_Title", resourceCulture);
            }
        }
        
        public static string RetrofitWizard_InvalidFile {
            get {
                return ResourceManager.GetString("RetrofitWizard_InvalidFile", resourceCulture);
            }
        }
        
        public static string RetrofitWizard_InvalidFile_Title {
            get {
                return ResourceManager.GetString("RetrofitWizard_InvalidFile_Title", resourceCulture);
            }
        }
        
        public static string RetrofitWizard_InvalidFile2 {
            get {
                return ResourceManager.GetString("RetrofitWizard_InvalidFile2", resourceCulture);
            }
        }
        
        public static string RetrofitWizard_NoValidFiles {
            get {
                return ResourceManager.GetString("RetrofitWizard_NoValidFiles", resourceCulture);
            }
        }
        
        public static string RetrofitWizard_NoValidFiles_Title {
            get {
                return ResourceManager.GetString("RetrofitWizard_NoValidFiles_Title", resourceCulture);
            }
        }
        
        public static string RetrofitWizardPage_AddFiles_FileDialogFilterName_AllFiles {
            get {
                return ResourceManager.GetString("RetrofitWizardPage_AddFiles_FileDialogFilterName_AllFiles", resourceCulture);
            }
        }
        
        public static string RetrofitWizardPage_AddFiles_FileDialogFilterName_ReviewedFiles {
            get {
                return ResourceManager.GetString("RetrofitWizardPage_AddFiles_FileDialogFilterName_ReviewedFiles", resourceCulture);
            }
        }
        
        public static string RetrofitWizardPage_AddFilesFromFolder_FailedReason {
            get {
                return ResourceManager.GetString("RetrofitWizardPage_AddFilesFromFolder_FailedReason", resourceCulture);
            }
        }
        
        public static string RetrofitWizardPage_AddFilesFromFolder_NoReviewedFile {
            get {
                return ResourceManager.GetString("RetrofitWizardPage_AddFilesFromFolder_NoReviewedFile", resourceCulture);
            }
        }
        
        public static string RetrofitWizardPage_AreYouSureRemoveAll {
            get {
                return ResourceManager.GetString("RetrofitWizardPage_AreYouSureRemoveAll", resourceCulture);
            }
        }
        
        public static string RetrofitWizardPage_FailedFilesDialogTitle {
            get {
                return ResourceManager.GetString("RetrofitWizardPage_FailedFilesDialogTitle", resourceCulture);
            }
        }
        
        public static string RetrofitWizardPage_FailedFilesOneFile {
            get {
                return ResourceManager.GetString("RetrofitWizardPage_FailedFilesOneFile", resourceCulture);
            }
        }
        
        public static string RetrofitWizardPage_FileListTitle_ReviewedTargetFile {
            get {
                return ResourceManager.GetString("RetrofitWizardPage_FileListTitle_ReviewedTargetFile", resourceCulture);
            }
        }
        
        public static string RetrofitWizardPage_NoMatchingReviewedFiles {
            get {
                return ResourceManager.GetString("RetrofitWizardPage_NoMatchingReviewedFiles", resourceCulture);
            }
        }
        
        public static string RetrofitWizardPage_Project_NoReviewFilesSelected {
            get {
                return ResourceManager.GetString("RetrofitWizardPage_Project_NoReviewFilesSelected", resourceCulture);
            }
        }
        
        public static string RetrofitWizardPage_SelectReviewedTargetFile {
            get {
                return ResourceManager.GetString("RetrofitWizardPage_SelectReviewedTargetFile", resourceCulture);
            }
        }
        
        public static string RetrofitWizardPage_SucessfullyMappedFiles {
            get {
                return ResourceManager.GetString("RetrofitWizardPage_SucessfullyMappedFiles", resourceCulture);
            }
        }
        
        public static string RevertCompletedMultipleTasksNoPermissions_NotificationDetails {
            get {
                return ResourceManager.GetString("RevertCompletedMultipleTasksNoPermissions_NotificationDetails", resourceCulture);
            }
        }
        
        public static string RevertCompletedMultipleTasksNoPermissions_NotificationTitle {
            get {
                return ResourceManager.GetString("RevertCompletedMultipleTasksNoPermissions_NotificationTitle", resourceCulture);
            }
        }
        
        public static string RevertCompletedTaskNoPermissions_NotificationDetails {
            get {
                return ResourceManager.GetString("RevertCompletedTaskNoPermissions_NotificationDetails", resourceCulture);
            }
        }
    }
}
