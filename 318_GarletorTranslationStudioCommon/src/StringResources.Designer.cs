namespace Garletor.TranslationStudio.Common
{
    public partial class StringResources
    {
        public static string AttemptToOpenSecureFile
        {
            get
            {
                return ResourceManager.GetString("AttemptToOpenSecureFile", resourceCulture);
            }
        }

        public static string BatchProcessingWizard_NoCheckOutPermission
        {
            get
            {
                return ResourceManager.GetString("BatchProcessingWizard_NoCheckOutPermission", resourceCulture);
            }
        }

        public static string ChangeFileTypeDialog_FileTypeChanged
        {
            get
            {
                return ResourceManager.GetString("ChangeFileTypeDialog_FileTypeChanged", resourceCulture);
            }
        }

        public static string ChangeFileTypeDialog_NoFileTypeMessage
        {
            get
            {
                return ResourceManager.GetString("ChangeFileTypeDialog_NoFileTypeMessage", resourceCulture);
            }
        }

        public static string ChangeFileTypeJobRequest_FailedFailedToScan
        {
            get
            {
                return ResourceManager.GetString("ChangeFileTypeJobRequest_FailedFailedToScan", resourceCulture);
            }
        }

        public static string ChangeFileTypeJobRequest_FailedFailedToSwitch
        {
            get
            {
                return ResourceManager.GetString("ChangeFileTypeJobRequest_FailedFailedToSwitch", resourceCulture);
            }
        }

        public static string ChangeFileTypeJobRequest_Name
        {
            get
            {
                return ResourceManager.GetString("ChangeFileTypeJobRequest_Name", resourceCulture);
            }
        }

        public static string ChangeFileUsageDialog_InfoText
        {
            get
            {
                return ResourceManager.GetString("ChangeFileUsageDialog_InfoText", resourceCulture);
            }
        }

        public static string ChangeFileUsageDialog_Title
        {
            get
            {
                return ResourceManager.GetString("ChangeFileUsageDialog_Title", resourceCulture);
            }
        }

        public static string ChangeProjectLocationDescription
        {
            get
            {
                return ResourceManager.GetString("ChangeProjectLocationDescription", resourceCulture);
            }
        }

        public static string CheckIn_AutomaticallyCheckInFiles_GroupTitle
        {
            get
            {
                return ResourceManager.GetString("CheckIn_AutomaticallyCheckInFiles_GroupTitle", resourceCulture);
            }
        }

        public static string CheckIn_Completed
        {
            get
            {
                return ResourceManager.GetString("CheckIn_Completed", resourceCulture);
            }
        }

        public static string CheckIn_UploadAndCheckIn
        {
            get
            {
                return ResourceManager.GetString("CheckIn_UploadAndCheckIn", resourceCulture);
            }
        }

        public static string CheckIn_UploadingAndCheckingIn
        {
            get
            {
                return ResourceManager.GetString("CheckIn_UploadingAndCheckingIn", resourceCulture);
            }
        }

        public static string CheckOut_CheckingOut
        {
            get
            {
                return ResourceManager.GetString("CheckOut_CheckingOut", resourceCulture);
            }
        }

        public static string CheckOut_CheckOut
        {
            get
            {
                return ResourceManager.GetString("CheckOut_CheckOut", resourceCulture);
            }
        }

        public static string CheckOut_CheckOutGetLatest
        {
            get
            {
                return ResourceManager.GetString("CheckOut_CheckOutGetLatest", resourceCulture);
            }
        }

        public static string CheckOut_FileNotAssignedToUser
        {
            get
            {
                return ResourceManager.GetString("CheckOut_FileNotAssignedToUser", resourceCulture);
            }
        }

        public static string CheckOut_FilesNotAssignedToUser
        {
            get
            {
                return ResourceManager.GetString("CheckOut_FilesNotAssignedToUser", resourceCulture);
            }
        }

        public static string CheckOut_GetLatest
        {
            get
            {
                return ResourceManager.GetString("CheckOut_GetLatest", resourceCulture);
            }
        }

        public static string CheckOut_NoCheckoutPermission
        {
            get
            {
                return ResourceManager.GetString("CheckOut_NoCheckoutPermission", resourceCulture);
            }
        }

        public static string ClickToSelectServer
        {
            get
            {
                return ResourceManager.GetString("ClickToSelectServer", resourceCulture);
            }
        }

        public static string ComboBoxSelection_NotSet
        {
            get
            {
                return ResourceManager.GetString("ComboBoxSelection_NotSet", resourceCulture);
            }
        }

        public static string CommonPaths_AddFolder
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_AddFolder", resourceCulture);
            }
        }

        public static string CommonPaths_AddTmImportFilesFolder
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_AddTmImportFilesFolder", resourceCulture);
            }
        }

        public static string CommonPaths_AutoCorrectFileFilter
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_AutoCorrectFileFilter", resourceCulture);
            }
        }

        public static string CommonPaths_AutoTextFileFilter
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_AutoTextFileFilter", resourceCulture);
            }
        }

        public static string CommonPaths_BilingualPhraseMappingFileFilter
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_BilingualPhraseMappingFileFilter", resourceCulture);
            }
        }

        public static string CommonPaths_BilingualReferenceFilesFilter
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_BilingualReferenceFilesFilter", resourceCulture);
            }
        }

        public static string CommonPaths_HitListSettingsFileFilter
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_HitListSettingsFileFilter", resourceCulture);
            }
        }

        public static string CommonPaths_HitListSettingsFileFilterAndAny
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_HitListSettingsFileFilterAndAny", resourceCulture);
            }
        }

        public static string CommonPaths_OpenAutoSuggestDictionary_Title
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_OpenAutoSuggestDictionary_Title", resourceCulture);
            }
        }

        public static string CommonPaths_OpenPackage_AllPackagesFilterFormat
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_OpenPackage_AllPackagesFilterFormat", resourceCulture);
            }
        }

        public static string CommonPaths_OpenPackage_Title
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_OpenPackage_Title", resourceCulture);
            }
        }

        public static string CommonPaths_OpenProject_Title
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_OpenProject_Title", resourceCulture);
            }
        }

        public static string CommonPaths_OpenProjectReference_Title
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_OpenProjectReference_Title", resourceCulture);
            }
        }

        public static string CommonPaths_OpenProjectTemplate_Title
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_OpenProjectTemplate_Title", resourceCulture);
            }
        }

        public static string CommonPaths_OpenTermbases_Title
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_OpenTermbases_Title", resourceCulture);
            }
        }

        public static string CommonPaths_OpenTerminologyMemory_Title
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_OpenTerminologyMemory_Title", resourceCulture);
            }
        }

        public static string CommonPaths_OpenTranslationMemory_Title
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_OpenTranslationMemory_Title", resourceCulture);
            }
        }

        public static string CommonPaths_OpenTranslationMemoryBatchEdit_Title
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_OpenTranslationMemoryBatchEdit_Title", resourceCulture);
            }
        }

        public static string CommonPaths_OpenTranslationMemoryFilters_Title
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_OpenTranslationMemoryFilters_Title", resourceCulture);
            }
        }

        public static string CommonPaths_OpenTranslationMemoryTemplate_Title
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_OpenTranslationMemoryTemplate_Title", resourceCulture);
            }
        }

        public static string CommonPaths_SaveAutoSuggestDictionary_Title
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_SaveAutoSuggestDictionary_Title", resourceCulture);
            }
        }

        public static string CommonPaths_OpenProjectTemplates_Title
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_OpenProjectTemplates_Title", resourceCulture);
            }
        }

        public static string CommonPaths_SaveProjectTemplate_Title
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_SaveProjectTemplate_Title", resourceCulture);
            }
        }

        public static string CommonPaths_SaveReturnPackage_FilterFormat
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_SaveReturnPackage_FilterFormat", resourceCulture);
            }
        }

        public static string CommonPaths_SaveReturnPackage_Title
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_SaveReturnPackage_Title", resourceCulture);
            }
        }

        public static string CommonPaths_SaveTranslationMemoryBatchEdit_Title
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_SaveTranslationMemoryBatchEdit_Title", resourceCulture);
            }
        }

        public static string CommonPaths_SaveTranslationMemoryFilters_Title
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_SaveTranslationMemoryFilters_Title", resourceCulture);
            }
        }

        public static string CommonPaths_SelectFolder
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_SelectFolder", resourceCulture);
            }
        }

        public static string CommonPaths_TranslationMemoryBatchEditFileFilter
        {
            get
            {
                return ResourceManager.GetString("CommonPaths_TranslationMemoryBatchEditFileFilter", resourceCulture);
            }
        }

        public static string ComplexTaskTemplateControl_MultipleNotAllowed
        {
            get
            {
                return ResourceManager.GetString("ComplexTaskTemplateControl_MultipleNotAllowed", resourceCulture);
            }
        }

        public static string ComplexTaskTemplateControl_TaskDoesNotSupportFileTypes
        {
            get
            {
                return ResourceManager.GetString("ComplexTaskTemplateControl_TaskDoesNotSupportFileTypes", resourceCulture);
            }
        }

        public static string ConfirmationLevel_ApprovedSignOff
        {
            get
            {
                return ResourceManager.GetString("ConfirmationLevel_ApprovedSignOff", resourceCulture);
            }
        }

        public static string ConfirmationLevel_ApprovedTranslation
        {
            get
            {
                return ResourceManager.GetString("ConfirmationLevel_ApprovedTranslation", resourceCulture);
            }
        }

        public static string ConfirmationLevel_Draft
        {
            get
            {
                return ResourceManager.GetString("ConfirmationLevel_Draft", resourceCulture);
            }
        }

        public static string ConfirmationLevel_RejectedSignOff
        {
            get
            {
                return ResourceManager.GetString("ConfirmationLevel_RejectedSignOff", resourceCulture);
            }
        }

        public static string ConfirmationLevel_RejectedTranslation
        {
            get
            {
                return ResourceManager.GetString("ConfirmationLevel_RejectedTranslation", resourceCulture);
            }
        }

        public static string ConfirmationLevel_SignOffRejectedApproved
        {
            get
            {
                return ResourceManager.GetString("ConfirmationLevel_SignOffRejectedApproved", resourceCulture);
            }
        }

        public static string ConfirmationLevel_Translated
        {
            get
            {
                return ResourceManager.GetString("ConfirmationLevel_Translated", resourceCulture);
            }
        }

        public static string ConfirmationLevel_TranslationRejectedApproved
        {
            get
            {
                return ResourceManager.GetString("ConfirmationLevel_TranslationRejectedApproved", resourceCulture);
            }
        }

        public static string ConfirmationLevel_Unspecified
        {
            get
            {
                return ResourceManager.GetString("ConfirmationLevel_Unspecified", resourceCulture);
            }
        }

        public static string ConfirmationLevelColumn_NA
        {
            get
            {
                return ResourceManager.GetString("ConfirmationLevelColumn_NA", resourceCulture);
            }
        }

        public static string ConfirmationLevelStatistics_Total
        {
            get
            {
                return ResourceManager.GetString("ConfirmationLevelStatistics_Total", resourceCulture);
            }
        }

        public static string ConfirmationStatisticsChartControl_DisplayValue_Characters
        {
            get
            {
                return ResourceManager.GetString("ConfirmationStatisticsChartControl_DisplayValue_Characters", resourceCulture);
            }
        }

        public static string ConfirmationStatisticsChartControl_DisplayValue_Segments
        {
            get
            {
                return ResourceManager.GetString("ConfirmationStatisticsChartControl_DisplayValue_Segments", resourceCulture);
            }
        }

        public static string ConfirmationStatisticsChartControl_DisplayValue_Words
        {
            get
            {
                return ResourceManager.GetString("ConfirmationStatisticsChartControl_DisplayValue_Words", resourceCulture);
            }
        }

        public static string ConfirmationStatisticsTableControl_CharactersHeaderCaption
        {
            get
            {
                return ResourceManager.GetString("ConfirmationStatisticsTableControl_CharactersHeaderCaption", resourceCulture);
            }
        }

        public static string ConfirmationStatisticsTableControl_ConfirmationLevelHeaderCaption
        {
            get
            {
                return ResourceManager.GetString("ConfirmationStatisticsTableControl_ConfirmationLevelHeaderCaption", resourceCulture);
            }
        }

        public static string ConfirmationStatisticsTableControl_SegmentsHeaderCaption
        {
            get
            {
                return ResourceManager.GetString("ConfirmationStatisticsTableControl_SegmentsHeaderCaption", resourceCulture);
            }
        }

        public static string ConfirmationStatisticsTableControl_WordsHeaderCaption
        {
            get
            {
                return ResourceManager.GetString("ConfirmationStatisticsTableControl_WordsHeaderCaption", resourceCulture);
            }
        }

        public static string ConfirmationStatus_ApprovedSignOff
        {
            get
            {
                return ResourceManager.GetString("ConfirmationStatus_ApprovedSignOff", resourceCulture);
            }
        }

        public static string ConfirmationStatus_ApprovedTranslation
        {
            get
            {
                return ResourceManager.GetString("ConfirmationStatus_ApprovedTranslation", resourceCulture);
            }
        }

        public static string ConfirmationStatus_InReview
        {
            get
            {
                return ResourceManager.GetString("ConfirmationStatus_InReview", resourceCulture);
            }
        }

        public static string ConfirmationStatus_InSignOff
        {
            get
            {
                return ResourceManager.GetString("ConfirmationStatus_InSignOff", resourceCulture);
            }
        }

        public static string ConfirmationStatus_InTranslation
        {
            get
            {
                return ResourceManager.GetString("ConfirmationStatus_InTranslation", resourceCulture);
            }
        }

        public static string ConfirmationStatus_RejectedSignOff
        {
            get
            {
                return ResourceManager.GetString("ConfirmationStatus_RejectedSignOff", resourceCulture);
            }
        }

        public static string ConfirmationStatus_RejectedTranslation
        {
            get
            {
                return ResourceManager.GetString("ConfirmationStatus_RejectedTranslation", resourceCulture);
            }
        }

        public static string ConfirmationStatus_Translated
        {
            get
            {
                return ResourceManager.GetString("ConfirmationStatus_Translated", resourceCulture);
            }
        }

        public static string ConfirmationStatus_Unspecified
        {
            get
            {
                return ResourceManager.GetString("ConfirmationStatus_Unspecified", resourceCulture);
            }
        }

        public static string ConfirmationStatusDataFormatter_NA
        {
            get
            {
                return ResourceManager.GetString("ConfirmationStatusDataFormatter_NA", resourceCulture);
            }
        }

        public static string ConfirmRemoveFiles_PermanentDelete
        {
            get
            {
                return ResourceManager.GetString("ConfirmRemoveFiles_PermanentDelete", resourceCulture);
            }
        }

        public static string Connectivity
        {
            get
            {
                return ResourceManager.GetString("Connectivity", resourceCulture);
            }
        }

        public static string Connectivy_Retry
        {
            get
            {
                return ResourceManager.GetString("Connectivy_Retry", resourceCulture);
            }
        }

        public static string Connectivy_TryingToEstablish
        {
            get
            {
                return ResourceManager.GetString("Connectivy_TryingToEstablish", resourceCulture);
            }
        }

        public static string Containers
        {
            get
            {
                return ResourceManager.GetString("Containers", resourceCulture);
            }
        }

        public static string CopyAction_Description
        {
            get
            {
                return ResourceManager.GetString("CopyAction_Description", resourceCulture);
            }
        }

        public static string CopyAction_Name
        {
            get
            {
                return ResourceManager.GetString("CopyAction_Name", resourceCulture);
            }
        }

        public static string CopyFilesToProjectLocation
        {
            get
            {
                return ResourceManager.GetString("CopyFilesToProjectLocation", resourceCulture);
            }
        }

        public static string CreateMergedFileVrsionJobRequest_Name
        {
            get
            {
                return ResourceManager.GetString("CreateMergedFileVrsionJobRequest_Name", resourceCulture);
            }
        }

        public static string CreateProjectCommandLine_Files
        {
            get
            {
                return ResourceManager.GetString("CreateProjectCommandLine_Files", resourceCulture);
            }
        }

        public static string CreateProjectCommandLine_Name
        {
            get
            {
                return ResourceManager.GetString("CreateProjectCommandLine_Name", resourceCulture);
            }
        }

        public static string CreateProjectCommandLine_ReferenceProj
        {
            get
            {
                return ResourceManager.GetString("CreateProjectCommandLine_ReferenceProj", resourceCulture);
            }
        }

        public static string CreateProjectCommandLine_Template
        {
            get
            {
                return ResourceManager.GetString("CreateProjectCommandLine_Template", resourceCulture);
            }
        }

        public static string CreateProjectCommandLineError_InvalidFileOrFolder
        {
            get
            {
                return ResourceManager.GetString("CreateProjectCommandLineError_InvalidFileOrFolder", resourceCulture);
            }
        }

        public static string CreateProjectCommandLineError_InvalidName
        {
            get
            {
                return ResourceManager.GetString("CreateProjectCommandLineError_InvalidName", resourceCulture);
            }
        }

        public static string CreateProjectCommandLineError_TemplateAndRef
        {
            get
            {
                return ResourceManager.GetString("CreateProjectCommandLineError_TemplateAndRef", resourceCulture);
            }
        }

        public static string CreateProjectCommandLineTask_Description
        {
            get
            {
                return ResourceManager.GetString("CreateProjectCommandLineTask_Description", resourceCulture);
            }
        }

        public static string CreateProjectCommandLineTask_Name
        {
            get
            {
                return ResourceManager.GetString("CreateProjectCommandLineTask_Name", resourceCulture);
            }
        }

        public static string CurrentUserWizardPage_EnterFullName
        {
            get
            {
                return ResourceManager.GetString("CurrentUserWizardPage_EnterFullName", resourceCulture);
            }
        }

        public static string CurrentUserWizardPage_EnterValidEmail
        {
            get
            {
                return ResourceManager.GetString("CurrentUserWizardPage_EnterValidEmail", resourceCulture);
            }
        }

        public static string CurrentUserWizardPage_TmUserIdTooLong
        {
            get
            {
                return ResourceManager.GetString("CurrentUserWizardPage_TmUserIdTooLong", resourceCulture);
            }
        }

        public static string Customer_None
        {
            get
            {
                return ResourceManager.GetString("Customer_None", resourceCulture);
            }
        }

        public static string CustomerExperienceFeedback_NoOptionSelected
        {
            get
            {
                return ResourceManager.GetString("CustomerExperienceFeedback_NoOptionSelected", resourceCulture);
            }
        }

        public static string CustomerExperienceFeedback_PrivacyPolicyUrl
        {
            get
            {
                return ResourceManager.GetString("CustomerExperienceFeedback_PrivacyPolicyUrl", resourceCulture);
            }
        }

        public static string CustomerExperienceFeedbackOptionsAction_Description
        {
            get
            {
                return ResourceManager.GetString("CustomerExperienceFeedbackOptionsAction_Description", resourceCulture);
            }
        }

        public static string CustomerExperienceFeedbackOptionsAction_Name
        {
            get
            {
                return ResourceManager.GetString("CustomerExperienceFeedbackOptionsAction_Name", resourceCulture);
            }
        }

        public static string CustomerName_None
        {
            get
            {
                return ResourceManager.GetString("CustomerName_None", resourceCulture);
            }
        }

        public static string CustomFileTaskAction_Name
        {
            get
            {
                return ResourceManager.GetString("CustomFileTaskAction_Name", resourceCulture);
            }
        }

        public static string CustomMessageControlTitle_UpgradeMultipleTranslationMemories
        {
            get
            {
                return ResourceManager.GetString("CustomMessageControlTitle_UpgradeMultipleTranslationMemories", resourceCulture);
            }
        }

        public static string Cut_OperationName
        {
            get
            {
                return ResourceManager.GetString("Cut_OperationName", resourceCulture);
            }
        }

        public static string CutAction_Description
        {
            get
            {
                return ResourceManager.GetString("CutAction_Description", resourceCulture);
            }
        }

        public static string CutAction_Name
        {
            get
            {
                return ResourceManager.GetString("CutAction_Name", resourceCulture);
            }
        }

        public static string DeleteJobRequest_Name
        {
            get
            {
                return ResourceManager.GetString("DeleteJobRequest_Name", resourceCulture);
            }
        }

        public static string CaptionSynchronizeChanges
        {
            get
            {
                return ResourceManager.GetString("CaptionSynchronizeChanges", resourceCulture);
            }
        }

        public static string DownloadFileVersionFromServerQuestion
        {
            get
            {
                return ResourceManager.GetString("DownloadFileVersionFromServerQuestion", resourceCulture);
            }
        }

        public static string DownloadNativeAction_Completed
        {
            get
            {
                return ResourceManager.GetString("DownloadNativeAction_Completed", resourceCulture);
            }
        }

        public static string DownloadNativeAction_Failed
        {
            get
            {
                return ResourceManager.GetString("DownloadNativeAction_Failed", resourceCulture);
            }
        }

        public static string DownloadNativeJobRequest_Name
        {
            get
            {
                return ResourceManager.GetString("DownloadNativeJobRequest_Name", resourceCulture);
            }
        }

        public static string DueDate_None
        {
            get
            {
                return ResourceManager.GetString("DueDate_None", resourceCulture);
            }
        }

        public static string EditorFontSizeControl_Source_MinimumGreaterThanMaximum
        {
            get
            {
                return ResourceManager.GetString("EditorFontSizeControl_Source_MinimumGreaterThanMaximum", resourceCulture);
            }
        }

        public static string EditorFontSizeControl_Source_MinimumSourceFontSize
        {
            get
            {
                return ResourceManager.GetString("EditorFontSizeControl_Source_MinimumSourceFontSize", resourceCulture);
            }
        }

        public static string EditorFontSizeControl_Source_SourceFontSize
        {
            get
            {
                return ResourceManager.GetString("EditorFontSizeControl_Source_SourceFontSize", resourceCulture);
            }
        }

        public static string EditorFontSizeControl_Target_MinimumGreaterThanMaximum
        {
            get
            {
                return ResourceManager.GetString("EditorFontSizeControl_Target_MinimumGreaterThanMaximum", resourceCulture);
            }
        }

        public static string EditorFontSizeControl_Target_MinimumTargetFontSize
        {
            get
            {
                return ResourceManager.GetString("EditorFontSizeControl_Target_MinimumTargetFontSize", resourceCulture);
            }
        }

        public static string EditorFontSizeControl_Target_TargetFontSize
        {
            get
            {
                return ResourceManager.GetString("EditorFontSizeControl_Target_TargetFontSize", resourceCulture);
            }
        }

        public static string EditTranslationUnitDialog_EmptyTagsWarning
        {
            get
            {
                return ResourceManager.GetString("EditTranslationUnitDialog_EmptyTagsWarning", resourceCulture);
            }
        }

        public static string EditTranslationUnitDialog_InvalidTu
        {
            get
            {
                return ResourceManager.GetString("EditTranslationUnitDialog_InvalidTu", resourceCulture);
            }
        }

        public static string EmptyDirectoryPath
        {
            get
            {
                return ResourceManager.GetString("EmptyDirectoryPath", resourceCulture);
            }
        }

        public static string Error_SelectedFolderIsParentOfProject
        {
            get
            {
                return ResourceManager.GetString("Error_SelectedFolderIsParentOfProject", resourceCulture);
            }
        }

        public static string ErrorCommandTip
        {
            get
            {
                return ResourceManager.GetString("ErrorCommandTip", resourceCulture);
            }
        }

        public static string ErrorCommandTitle
        {
            get
            {
                return ResourceManager.GetString("ErrorCommandTitle", resourceCulture);
            }
        }

        public static string ErrorSettingSourceLanguage
        {
            get
            {
                return ResourceManager.GetString("ErrorSettingSourceLanguage", resourceCulture);
            }
        }

        public static string ErrorSettingTargetLanguage
        {
            get
            {
                return ResourceManager.GetString("ErrorSettingTargetLanguage", resourceCulture);
            }
        }

        public static string ExecuteTasksJobRequest_TaskFailed
        {
            get
            {
                return ResourceManager.GetString("ExecuteTasksJobRequest_TaskFailed", resourceCulture);
            }
        }

        public static string ExecutionMessagesControl_ExceptionHeaderCaption
        {
            get
            {
                return ResourceManager.GetString("ExecutionMessagesControl_ExceptionHeaderCaption", resourceCulture);
            }
        }

        public static string ExecutionMessagesControl_FileHeaderCaption
        {
            get
            {
                return ResourceManager.GetString("ExecutionMessagesControl_FileHeaderCaption", resourceCulture);
            }
        }

        public static string ExecutionMessagesControl_MessageHeaderCaption
        {
            get
            {
                return ResourceManager.GetString("ExecutionMessagesControl_MessageHeaderCaption", resourceCulture);
            }
        }

        public static string ExecutionMessagesControl_SeverityHeaderCaption
        {
            get
            {
                return ResourceManager.GetString("ExecutionMessagesControl_SeverityHeaderCaption", resourceCulture);
            }
        }

        public static string ExecutionMessagesControl_ShowErrorDetails
        {
            get
            {
                return ResourceManager.GetString("ExecutionMessagesControl_ShowErrorDetails", resourceCulture);
            }
        }

        public static string ExecutionMessagesControl_SourceHeaderCaption
        {
            get
            {
                return ResourceManager.GetString("ExecutionMessagesControl_SourceHeaderCaption", resourceCulture);
            }
        }

        public static string ExportJobRequest_DownloadingExportFile
        {
            get
            {
                return ResourceManager.GetString("ExportJobRequest_DownloadingExportFile", resourceCulture);
            }
        }

        public static string ExportJobRequest_ExportQueued
        {
            get
            {
                return ResourceManager.GetString("ExportJobRequest_ExportQueued", resourceCulture);
            }
        }

        public static string ExportJobRequest_Name
        {
            get
            {
                return ResourceManager.GetString("ExportJobRequest_Name", resourceCulture);
            }
        }

        public static string ExportJobRequest_Status
        {
            get
            {
                return ResourceManager.GetString("ExportJobRequest_Status", resourceCulture);
            }
        }

        public static string FailedToOpenWebPage
        {
            get
            {
                return ResourceManager.GetString("FailedToOpenWebPage", resourceCulture);
            }
        }

        public static string FeatureNotAvailable_PleaseUpgradeLicense
        {
            get
            {
                return ResourceManager.GetString("FeatureNotAvailable_PleaseUpgradeLicense", resourceCulture);
            }
        }

        public static string FeatureNotImplemented
        {
            get
            {
                return ResourceManager.GetString("FeatureNotImplemented", resourceCulture);
            }
        }

        public static string FieldDefinitionHierarchy_EntryLevel
        {
            get
            {
                return ResourceManager.GetString("FieldDefinitionHierarchy_EntryLevel", resourceCulture);
            }
        }

        public static string FieldDefinitionHierarchy_LanguageLevel
        {
            get
            {
                return ResourceManager.GetString("FieldDefinitionHierarchy_LanguageLevel", resourceCulture);
            }
        }

        public static string FieldDefinitionHierarchy_TermLevel
        {
            get
            {
                return ResourceManager.GetString("FieldDefinitionHierarchy_TermLevel", resourceCulture);
            }
        }

        public static string FieldGroupTemplates
        {
            get
            {
                return ResourceManager.GetString("FieldGroupTemplates", resourceCulture);
            }
        }

        public static string FieldGroupTemplateServerBrowser_SelectFieldTemplate
        {
            get
            {
                return ResourceManager.GetString("FieldGroupTemplateServerBrowser_SelectFieldTemplate", resourceCulture);
            }
        }

        public static string FileAnalysisStatisticsTableControl_FileName
        {
            get
            {
                return ResourceManager.GetString("FileAnalysisStatisticsTableControl_FileName", resourceCulture);
            }
        }

        public static string FileBasedLanguageResourceGroup_FileFilter
        {
            get
            {
                return ResourceManager.GetString("FileBasedLanguageResourceGroup_FileFilter", resourceCulture);
            }
        }

        public static string FileBasedTM_ProviderName
        {
            get
            {
                return ResourceManager.GetString("FileBasedTM_ProviderName", resourceCulture);
            }
        }

        public static string FileBasedTmConversionJob
        {
            get
            {
                return ResourceManager.GetString("FileBasedTmConversionJob", resourceCulture);
            }
        }

        public static string FileBasedTmConvertOperation_Name
        {
            get
            {
                return ResourceManager.GetString("FileBasedTmConvertOperation_Name", resourceCulture);
            }
        }

        public static string FileBasedTranslationMemory_TranslationMemoryFileFilter
        {
            get
            {
                return ResourceManager.GetString("FileBasedTranslationMemory_TranslationMemoryFileFilter", resourceCulture);
            }
        }

        public static string FileBasedTranslationMemory_TranslationMemoryFiltersFileFilter
        {
            get
            {
                return ResourceManager.GetString("FileBasedTranslationMemory_TranslationMemoryFiltersFileFilter", resourceCulture);
            }
        }

        public static string FileBasedTranslationMemory_TranslationMemoryTemplateFileFilter
        {
            get
            {
                return ResourceManager.GetString("FileBasedTranslationMemory_TranslationMemoryTemplateFileFilter", resourceCulture);
            }
        }

        public static string FileBasedTranslationMemoryCreator_ErrorMessage_LocationIsNotValid
        {
            get
            {
                return ResourceManager.GetString("FileBasedTranslationMemoryCreator_ErrorMessage_LocationIsNotValid", resourceCulture);
            }
        }

        public static string FileBasedTranslationMemoryCreator_ErrorMessage_LocationNotFound
        {
            get
            {
                return ResourceManager.GetString("FileBasedTranslationMemoryCreator_ErrorMessage_LocationNotFound", resourceCulture);
            }
        }

        public static string FileBasedTranslationMemoryWinFormsUI_CannotConvertTranslationMemory
        {
            get
            {
                return ResourceManager.GetString("FileBasedTranslationMemoryWinFormsUI_CannotConvertTranslationMemory", resourceCulture);
            }
        }

        public static string FileBasedTranslationMemoryWinFormsUI_CannotOpenTranslationMemory
        {
            get
            {
                return ResourceManager.GetString("FileBasedTranslationMemoryWinFormsUI_CannotOpenTranslationMemory", resourceCulture);
            }
        }

        public static string FileBasedTranslationMemoryWinFormsUI_TypeDescription
        {
            get
            {
                return ResourceManager.GetString("FileBasedTranslationMemoryWinFormsUI_TypeDescription", resourceCulture);
            }
        }

        public static string FileBasedTranslationMemoryWinFormsUI_TypeName
        {
            get
            {
                return ResourceManager.GetString("FileBasedTranslationMemoryWinFormsUI_TypeName", resourceCulture);
            }
        }

        public static string FileDetail_Files
        {
            get
            {
                return ResourceManager.GetString("FileDetail_Files", resourceCulture);
            }
        }

        public static string FileDetail_FileTypeIdentifier
        {
            get
            {
                return ResourceManager.GetString("FileDetail_FileTypeIdentifier", resourceCulture);
            }
        }

        public static string FileDetail_LastModified
        {
            get
            {
                return ResourceManager.GetString("FileDetail_LastModified", resourceCulture);
            }
        }

        public static string FileDetail_Location
        {
            get
            {
                return ResourceManager.GetString("FileDetail_Location", resourceCulture);
            }
        }

        public static string FileDetail_Name
        {
            get
            {
                return ResourceManager.GetString("FileDetail_Name", resourceCulture);
            }
        }

        public static string FileDetail_ProgressBySegments
        {
            get
            {
                return ResourceManager.GetString("FileDetail_ProgressBySegments", resourceCulture);
            }
        }

        public static string FileDetail_ProgressByWords
        {
            get
            {
                return ResourceManager.GetString("FileDetail_ProgressByWords", resourceCulture);
            }
        }

        public static string FileDetail_Size
        {
            get
            {
                return ResourceManager.GetString("FileDetail_Size", resourceCulture);
            }
        }

        public static string FileDetail_Usage
        {
            get
            {
                return ResourceManager.GetString("FileDetail_Usage", resourceCulture);
            }
        }

        public static string FileDetail_WordCount
        {
            get
            {
                return ResourceManager.GetString("FileDetail_WordCount", resourceCulture);
            }
        }

        public static string FileDetail_Words
        {
            get
            {
                return ResourceManager.GetString("FileDetail_Words", resourceCulture);
            }
        }

        public static string FileErrorsDialog_Columns_FileName
        {
            get
            {
                return ResourceManager.GetString("FileErrorsDialog_Columns_FileName", resourceCulture);
            }
        }

        public static string FileErrorsDialog_Columns_Folder
        {
            get
            {
                return ResourceManager.GetString("FileErrorsDialog_Columns_Folder", resourceCulture);
            }
        }
        
        internal static string FilterExpressionWindow_Title {
            get {
                return ResourceManager.GetString("FilterExpressionWindow_Title", resourceCulture);
            }
        }
        
        internal static string FilterExpressionWindow_OK {
            get {
                return ResourceManager.GetString("FilterExpressionWindow_OK", resourceCulture);
            }
        }
        
        internal static string FilterExpressionWindow_Cancel {
            get {
                return ResourceManager.GetString("FilterExpressionWindow_Cancel", resourceCulture);
            }
        }
        
        internal static string ExportSdltmToTmxJobRequest_Progress {
            get {
                return ResourceManager.GetString("ExportSdltmToTmxJobRequest_Progress", resourceCulture);
            }
        }
        
        internal static string CommonPaths_TranslationMemoryFileFilter {
            get {
                return ResourceManager.GetString("CommonPaths_TranslationMemoryFileFilter", resourceCulture);
            }
        }
    }
}
