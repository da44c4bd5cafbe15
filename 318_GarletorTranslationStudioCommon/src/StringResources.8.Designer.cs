namespace Garletor.TranslationStudio.Common {
    // The keys that the callers read and no other StringResources designer file holds.
    public partial class StringResources {
        
        public static string FileUtil_AllSupportedFiles {
            get {
                return ResourceManager.GetString("FileUtil_AllSupportedFiles", resourceCulture);
            }
        }
        
        public static string AbstractOpenAction_CannotOpenFiles {
            get {
                return ResourceManager.GetString("AbstractOpenAction_CannotOpenFiles", resourceCulture);
            }
        }
        
        public static string AbstractOpenAction_ExplictRevertRequired {
            get {
                return ResourceManager.GetString("AbstractOpenAction_ExplictRevertRequired", resourceCulture);
            }
        }
        
        public static string AbstractOpenAction_SelectOnlyTranslatableFiles {
            get {
                return ResourceManager.GetString("AbstractOpenAction_SelectOnlyTranslatableFiles", resourceCulture);
            }
        }
        
        public static string AbstractGridEditableTranslationMemoryControl_EmptySource {
            get {
                return ResourceManager.GetString("AbstractGridEditableTranslationMemoryControl_EmptySource", resourceCulture);
            }
        }
        
        public static string AbstractGridEditableTranslationMemoryControl_EmptyTarget {
            get {
                return ResourceManager.GetString("AbstractGridEditableTranslationMemoryControl_EmptyTarget", resourceCulture);
            }
        }
        
        public static string AbstractSpotEditableTranslationMemoryControl_Cancel {
            get {
                return ResourceManager.GetString("AbstractSpotEditableTranslationMemoryControl_Cancel", resourceCulture);
            }
        }
        
        public static string AbstractSpotEditableTranslationMemoryControl_Save {
            get {
                return ResourceManager.GetString("AbstractSpotEditableTranslationMemoryControl_Save", resourceCulture);
            }
        }
        
        public static string AbstractSpotEditableTranslationMemoryControl_CouldNotDetermineCurrentProvider {
            get {
                return ResourceManager.GetString("AbstractSpotEditableTranslationMemoryControl_CouldNotDetermineCurrentProvider", resourceCulture);
            }
        }
        
        public static string AbstractSpotEditableTranslationMemoryControl_NoDeletePermission {
            get {
                return ResourceManager.GetString("AbstractSpotEditableTranslationMemoryControl_NoDeletePermission", resourceCulture);
            }
        }
        
        public static string AbstractSpotEditableTranslationMemoryControl_NoEditPermission {
            get {
                return ResourceManager.GetString("AbstractSpotEditableTranslationMemoryControl_NoEditPermission", resourceCulture);
            }
        }
        
        public static string AbstractSpotEditableTranslationMemoryControl_ProviderDoesNotSupportDelete {
            get {
                return ResourceManager.GetString("AbstractSpotEditableTranslationMemoryControl_ProviderDoesNotSupportDelete", resourceCulture);
            }
        }
        
        public static string AbstractSpotEditableTranslationMemoryControl_ProviderDoesNotSupportUpdate {
            get {
                return ResourceManager.GetString("AbstractSpotEditableTranslationMemoryControl_ProviderDoesNotSupportUpdate", resourceCulture);
            }
        }
        
        public static string AbstractSpotEditableTranslationMemoryControl_ProviderIsReadOnly {
            get {
                return ResourceManager.GetString("AbstractSpotEditableTranslationMemoryControl_ProviderIsReadOnly", resourceCulture);
            }
        }
        
        public static string AbstractTranslationMemoryControl_TheMapAlreadyContainsTheTU {
            get {
                return ResourceManager.GetString("AbstractTranslationMemoryControl_TheMapAlreadyContainsTheTU", resourceCulture);
            }
        }
        
        public static string AddBilingualReferenceFilesJobRequest_Name {
            get {
                return ResourceManager.GetString("AddBilingualReferenceFilesJobRequest_Name", resourceCulture);
            }
        }
        
        public static string AddFilesJobRequest_Name {
            get {
                return ResourceManager.GetString("AddFilesJobRequest_Name", resourceCulture);
            }
        }
        
        public static string AutoSuggestDictionaryLocationWizardPage_FilePathLabelText {
            get {
                return ResourceManager.GetString("AutoSuggestDictionaryLocationWizardPage_FilePathLabelText", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizardData_TaskRunning_Caption_PromptClosingStudio {
            get {
                return ResourceManager.GetString("BatchProcessingWizardData_TaskRunning_Caption_PromptClosingStudio", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizardData_TaskRunning_PromptCloseStudio {
            get {
                return ResourceManager.GetString("BatchProcessingWizardData_TaskRunning_PromptCloseStudio", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_BilingualFilesWizardPage_BilingualReferenceSameAsWorkFile {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_BilingualFilesWizardPage_BilingualReferenceSameAsWorkFile", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_ExternalReviewPage_Description {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_ExternalReviewPage_Description", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_ExternalReviewPage_Name {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_ExternalReviewPage_Name", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_FilesWizardPage_AllCheckedOutToAnotherUser {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_FilesWizardPage_AllCheckedOutToAnotherUser", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_FilesWizardPage_AllMissing {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_FilesWizardPage_AllMissing", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_FilesWizardPage_Description {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_FilesWizardPage_Description", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_FilesWizardPage_LogonCancelled {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_FilesWizardPage_LogonCancelled", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_FilesWizardPage_LogonFailed {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_FilesWizardPage_LogonFailed", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_FilesWizardPage_Name {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_FilesWizardPage_Name", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_FilesWizardPage_SelectFile {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_FilesWizardPage_SelectFile", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_FilesWizardPage_ServerConnectionFailed {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_FilesWizardPage_ServerConnectionFailed", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_FilesWizardPage_SomeCheckedOutToAnotherUser {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_FilesWizardPage_SomeCheckedOutToAnotherUser", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_FilesWizardPage_SomeMissing {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_FilesWizardPage_SomeMissing", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_FinalPage_Description {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_FinalPage_Description", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_FinalPage_Name {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_FinalPage_Name", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_PerfectMatchPage_Description {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_PerfectMatchPage_Description", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_PerfectMatchPage_Name {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_PerfectMatchPage_Name", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_RetrofitPage_Description {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_RetrofitPage_Description", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_RetrofitPage_Name {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_RetrofitPage_Name", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_SavingServerSettings {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_SavingServerSettings", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_SavingServerSettingsFailed {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_SavingServerSettingsFailed", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_TaskSettingsPage_Description {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_TaskSettingsPage_Description", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_TaskSettingsPage_Name {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_TaskSettingsPage_Name", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_TaskTemplatePage_Description {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_TaskTemplatePage_Description", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_TaskTemplatePage_Name {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_TaskTemplatePage_Name", resourceCulture);
            }
        }
        
        public static string BatchProcessingWizard_Title {
            get {
                return ResourceManager.GetString("BatchProcessingWizard_Title", resourceCulture);
            }
        }
        
        public static string BatchProcessing_AllFilesCanceled {
            get {
                return ResourceManager.GetString("BatchProcessing_AllFilesCanceled", resourceCulture);
            }
        }
        
        public static string BatchProcessing_AllFilesNotCheckedOut {
            get {
                return ResourceManager.GetString("BatchProcessing_AllFilesNotCheckedOut", resourceCulture);
            }
        }
        
        public static string BatchProcessing_NoServerConnectionOutOfDateData {
            get {
                return ResourceManager.GetString("BatchProcessing_NoServerConnectionOutOfDateData", resourceCulture);
            }
        }
        
        public static string BatchProcessing_SomeFilesCanceled {
            get {
                return ResourceManager.GetString("BatchProcessing_SomeFilesCanceled", resourceCulture);
            }
        }
        
        public static string BatchProcessing_SomeFilesNotCheckedOut {
            get {
                return ResourceManager.GetString("BatchProcessing_SomeFilesNotCheckedOut", resourceCulture);
            }
        }
        
        public static string BilingualFilesWizardControl_ConfirmRemoveAllBilingualFiles {
            get {
                return ResourceManager.GetString("BilingualFilesWizardControl_ConfirmRemoveAllBilingualFiles", resourceCulture);
            }
        }
        
        public static string BilingualFilesWizardControl_ConfirmRemoveBilingualFiles {
            get {
                return ResourceManager.GetString("BilingualFilesWizardControl_ConfirmRemoveBilingualFiles", resourceCulture);
            }
        }
        
        public static string Category_Help {
            get {
                return ResourceManager.GetString("Category_Help", resourceCulture);
            }
        }
        
        public static string Category_Window {
            get {
                return ResourceManager.GetString("Category_Window", resourceCulture);
            }
        }
        
        public static string ErrorSavingReport {
            get {
                return ResourceManager.GetString("ErrorSavingReport", resourceCulture);
            }
        }
        
        public static string GetTaskTypesLCFailedNotificationTtitle {
            get {
                return ResourceManager.GetString("GetTaskTypesLCFailedNotificationTtitle", resourceCulture);
            }
        }
        
        public static string HomeRibbon_ConfigurationRibbonGroup {
            get {
                return ResourceManager.GetString("HomeRibbon_ConfigurationRibbonGroup", resourceCulture);
            }
        }
        
        public static string HomeRibbon_KeyTip {
            get {
                return ResourceManager.GetString("HomeRibbon_KeyTip", resourceCulture);
            }
        }
        
        public static string LegacyDtpFormatsRibbonGroup_Name {
            get {
                return ResourceManager.GetString("LegacyDtpFormatsRibbonGroup_Name", resourceCulture);
            }
        }
        
        public static string ProjectTemplateUpgradeDialog_SelectLocation {
            get {
                return ResourceManager.GetString("ProjectTemplateUpgradeDialog_SelectLocation", resourceCulture);
            }
        }
        
        public static string ProjectTemplateUpgradeDialog_Validation_EmptyLocation {
            get {
                return ResourceManager.GetString("ProjectTemplateUpgradeDialog_Validation_EmptyLocation", resourceCulture);
            }
        }
        
        public static string ProjectTemplateUpgradeDialog_Validation_PathsMustNotBeTheSame {
            get {
                return ResourceManager.GetString("ProjectTemplateUpgradeDialog_Validation_PathsMustNotBeTheSame", resourceCulture);
            }
        }
        
        public static string ProjectTemplateUpgradeDialog_Validation_TemplateAlreadyExists {
            get {
                return ResourceManager.GetString("ProjectTemplateUpgradeDialog_Validation_TemplateAlreadyExists", resourceCulture);
            }
        }
        
        public static string ProjectUpgradeDialog_SelectLocation {
            get {
                return ResourceManager.GetString("ProjectUpgradeDialog_SelectLocation", resourceCulture);
            }
        }
        
        public static string ProjectUpgradeDialog_UpgradeButton {
            get {
                return ResourceManager.GetString("ProjectUpgradeDialog_UpgradeButton", resourceCulture);
            }
        }
        
        public static string ProjectUpgradeDialog_Validation_EmptyLocation {
            get {
                return ResourceManager.GetString("ProjectUpgradeDialog_Validation_EmptyLocation", resourceCulture);
            }
        }
        
        public static string ProjectUpgradeDialog_Validation_InvalidLocation {
            get {
                return ResourceManager.GetString("ProjectUpgradeDialog_Validation_InvalidLocation", resourceCulture);
            }
        }
        
        public static string ProjectUpgradeDialog_Validation_InvalidProjectFilePath {
            get {
                return ResourceManager.GetString("ProjectUpgradeDialog_Validation_InvalidProjectFilePath", resourceCulture);
            }
        }
        
        public static string ProjectUpgradeDialog_Validation_LocationNotEmpty {
            get {
                return ResourceManager.GetString("ProjectUpgradeDialog_Validation_LocationNotEmpty", resourceCulture);
            }
        }
        
        public static string ProjectUpgradeDialog_Validation_Studio2009Running {
            get {
                return ResourceManager.GetString("ProjectUpgradeDialog_Validation_Studio2009Running", resourceCulture);
            }
        }
        
        public static string RevertTaskCompletedNotificationDescription {
            get {
                return ResourceManager.GetString("RevertTaskCompletedNotificationDescription", resourceCulture);
            }
        }
        
        public static string RevertTaskCompletedNotificationTitle {
            get {
                return ResourceManager.GetString("RevertTaskCompletedNotificationTitle", resourceCulture);
            }
        }
        
        public static string RevertTaskFailedNotificationTitle {
            get {
                return ResourceManager.GetString("RevertTaskFailedNotificationTitle", resourceCulture);
            }
        }
        
        public static string RevertTaskNotificationGroupTitle {
            get {
                return ResourceManager.GetString("RevertTaskNotificationGroupTitle", resourceCulture);
            }
        }
        
        public static string RevertTaskStartedNotificationDescription {
            get {
                return ResourceManager.GetString("RevertTaskStartedNotificationDescription", resourceCulture);
            }
        }
        
        public static string RevertTaskStartedNotificationTitle {
            get {
                return ResourceManager.GetString("RevertTaskStartedNotificationTitle", resourceCulture);
            }
        }
        
        public static string SaveReportAsOpenFileDialog_Title {
            get {
                return ResourceManager.GetString("SaveReportAsOpenFileDialog_Title", resourceCulture);
            }
        }
        
        public static string ShowFilePreviewLCFailedNotificationTitle {
            get {
                return ResourceManager.GetString("ShowFilePreviewLCFailedNotificationTitle", resourceCulture);
            }
        }
    }
}
