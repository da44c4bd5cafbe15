namespace Garletor.TranslationStudio.Common {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class StringResources {
        public static string RevertCompletedTaskNoPermissions_NotificationTitle {
            get {
                return ResourceManager.GetString("RevertCompletedTaskNoPermissions_NotificationTitle", resourceCulture);
            }
        }
        
        public static string RevertCompletedTaskQuestion {
            get {
                return ResourceManager.GetString("RevertCompletedTaskQuestion", resourceCulture);
            }
        }
        
        public static string RevertMultipleCompletedTasksQuestion {
            get {
                return ResourceManager.GetString("RevertMultipleCompletedTasksQuestion", resourceCulture);
            }
        }
        
        public static string SamplesManager_ExtractingSamples {
            get {
                return ResourceManager.GetString("SamplesManager_ExtractingSamples", resourceCulture);
            }
        }
        
        public static string SamplesManager_NoSampleProjects {
            get {
                return ResourceManager.GetString("SamplesManager_NoSampleProjects", resourceCulture);
            }
        }
        
        public static string ScheduledTask_MessagesReported {
            get {
                return ResourceManager.GetString("ScheduledTask_MessagesReported", resourceCulture);
            }
        }
        
        public static string ScheduledTask_UnexpectedStatus {
            get {
                return ResourceManager.GetString("ScheduledTask_UnexpectedStatus", resourceCulture);
            }
        }
        
        public static string ScheduledTaskResults_RunTasks {
            get {
                return ResourceManager.GetString("ScheduledTaskResults_RunTasks", resourceCulture);
            }
        }
        
        public static string ScheduledTasksResultsControl_TaskCannotBeCancelled {
            get {
                return ResourceManager.GetString("ScheduledTasksResultsControl_TaskCannotBeCancelled", resourceCulture);
            }
        }
        
        public static string ScheduledTasksResultsControl_TaskCannotBeRestarted {
            get {
                return ResourceManager.GetString("ScheduledTasksResultsControl_TaskCannotBeRestarted", resourceCulture);
            }
        }
        
        public static string ScheduledTasksResultsControl_TaskCannotBeStarted {
            get {
                return ResourceManager.GetString("ScheduledTasksResultsControl_TaskCannotBeStarted", resourceCulture);
            }
        }
        
        public static string ScheduleHeaderControl_CreatedAt {
            get {
                return ResourceManager.GetString("ScheduleHeaderControl_CreatedAt", resourceCulture);
            }
        }
        
        public static string ScheduleHeaderControl_DateDue {
            get {
                return ResourceManager.GetString("ScheduleHeaderControl_DateDue", resourceCulture);
            }
        }
        
        public static string ScheduleHeaderControl_Overdue {
            get {
                return ResourceManager.GetString("ScheduleHeaderControl_Overdue", resourceCulture);
            }
        }
        
        public static string ScheduleHeaderControl_Status {
            get {
                return ResourceManager.GetString("ScheduleHeaderControl_Status", resourceCulture);
            }
        }
        
        public static string SearchResultScoreColumn_Penalty_Alignment {
            get {
                return ResourceManager.GetString("SearchResultScoreColumn_Penalty_Alignment", resourceCulture);
            }
        }
        
        public static string SearchResultScoreColumn_Penalty_Alignment_ToolTip {
            get {
                return ResourceManager.GetString("SearchResultScoreColumn_Penalty_Alignment_ToolTip", resourceCulture);
            }
        }
        
        public static string SearchResultScoreColumn_Penalty_AutoLocalization {
            get {
                return ResourceManager.GetString("SearchResultScoreColumn_Penalty_AutoLocalization", resourceCulture);
            }
        }
        
        public static string SearchResultScoreColumn_Penalty_AutoLocalization_ToolTip {
            get {
                return ResourceManager.GetString("SearchResultScoreColumn_Penalty_AutoLocalization_ToolTip", resourceCulture);
            }
        }
        
        public static string SearchResultScoreColumn_Penalty_Filter {
            get {
                return ResourceManager.GetString("SearchResultScoreColumn_Penalty_Filter", resourceCulture);
            }
        }
        
        public static string SearchResultScoreColumn_Penalty_Filter_ToolTip {
            get {
                return ResourceManager.GetString("SearchResultScoreColumn_Penalty_Filter_ToolTip", resourceCulture);
            }
        }
        
        public static string SearchResultScoreColumn_Penalty_MemoryTagsDeleted {
            get {
                return ResourceManager.GetString("SearchResultScoreColumn_Penalty_MemoryTagsDeleted", resourceCulture);
            }
        }

        public static string SearchResultScoreColumn_Penalty_MemoryTagsDeleted_ToolTip {
            get {
                return ResourceManager.GetString("SearchResultScoreColumn_Penalty_MemoryTagsDeleted_ToolTip", resourceCulture);
            }
        }

        public static string SearchResultScoreColumn_Penalty_MultipleTranslations {
            get {
                return ResourceManager.GetString("SearchResultScoreColumn_Penalty_MultipleTranslations", resourceCulture);
            }
        }
        
        public static string SearchResultScoreColumn_Penalty_MultipleTranslations_ToolTip {
            get {
                return ResourceManager.GetString("SearchResultScoreColumn_Penalty_MultipleTranslations_ToolTip", resourceCulture);
            }
        }
        
        public static string SearchResultScoreColumn_Penalty_ProviderPenalty {
            get {
                return ResourceManager.GetString("SearchResultScoreColumn_Penalty_ProviderPenalty", resourceCulture);
            }
        }
        
        public static string SearchResultScoreColumn_Penalty_ProviderPenalty_ToolTip {
            get {
                return ResourceManager.GetString("SearchResultScoreColumn_Penalty_ProviderPenalty_ToolTip", resourceCulture);
            }
        }
        
        public static string SearchResultScoreColumn_Penalty_TagMismatch {
            get {
                return ResourceManager.GetString("SearchResultScoreColumn_Penalty_TagMismatch", resourceCulture);
            }
        }
        
        public static string SearchResultScoreColumn_Penalty_TagMismatch_ToolTip {
            get {
                return ResourceManager.GetString("SearchResultScoreColumn_Penalty_TagMismatch_ToolTip", resourceCulture);
            }
        }
        
        public static string SearchResultScoreColumn_Penalty_TextReplacement {
            get {
                return ResourceManager.GetString("SearchResultScoreColumn_Penalty_TextReplacement", resourceCulture);
            }
        }
        
        public static string SearchResultScoreColumn_Penalty_TextReplacement_ToolTip {
            get {
                return ResourceManager.GetString("SearchResultScoreColumn_Penalty_TextReplacement_ToolTip", resourceCulture);
            }
        }
        
        public static string SearchResultScoreColumn_Penalty_TuStatus_Draft_ToopTip {
            get {
                return ResourceManager.GetString("SearchResultScoreColumn_Penalty_TuStatus_Draft_ToopTip", resourceCulture);
            }
        }
        
        public static string SearchResultScoreColumn_Penalty_TuStatus_NotTranslated_ToopTip {
            get {
                return ResourceManager.GetString("SearchResultScoreColumn_Penalty_TuStatus_NotTranslated_ToopTip", resourceCulture);
            }
        }
        
        public static string SearchResultScoreColumn_Penalty_TuStatus_SignedOff_ToopTip {
            get {
                return ResourceManager.GetString("SearchResultScoreColumn_Penalty_TuStatus_SignedOff_ToopTip", resourceCulture);
            }
        }
        
        public static string SearchResultScoreColumn_Penalty_TuStatus_SignOffRejected_ToopTip {
            get {
                return ResourceManager.GetString("SearchResultScoreColumn_Penalty_TuStatus_SignOffRejected_ToopTip", resourceCulture);
            }
        }
        
        public static string SearchResultScoreColumn_Penalty_TuStatus_Translated_ToopTip {
            get {
                return ResourceManager.GetString("SearchResultScoreColumn_Penalty_TuStatus_Translated_ToopTip", resourceCulture);
            }
        }
        
        public static string SearchResultScoreColumn_Penalty_TuStatus_TranslationApproved_ToopTip {
            get {
                return ResourceManager.GetString("SearchResultScoreColumn_Penalty_TuStatus_TranslationApproved_ToopTip", resourceCulture);
            }
        }
        
        public static string SearchResultScoreColumn_Penalty_TuStatus_TranslationRejected_ToopTip {
            get {
                return ResourceManager.GetString("SearchResultScoreColumn_Penalty_TuStatus_TranslationRejected_ToopTip", resourceCulture);
            }
        }
        
        public static string SearchResultScoreColumn_Score {
            get {
                return ResourceManager.GetString("SearchResultScoreColumn_Score", resourceCulture);
            }
        }
        
        public static string SelectComplexTaskTemplateControl_CustomTaskSequence {
            get {
                return ResourceManager.GetString("SelectComplexTaskTemplateControl_CustomTaskSequence", resourceCulture);
            }
        }
        
        public static string SelectComplexTaskTemplateControl_CustomTaskSequenceName {
            get {
                return ResourceManager.GetString("SelectComplexTaskTemplateControl_CustomTaskSequenceName", resourceCulture);
            }
        }
        
        public static string SelectComplexTaskTemplateControl_NoTemplatesSelected {
            get {
                return ResourceManager.GetString("SelectComplexTaskTemplateControl_NoTemplatesSelected", resourceCulture);
            }
        }
        
        public static string SelectFileBasedLanguageResourcesTemplate_Default {
            get {
                return ResourceManager.GetString("SelectFileBasedLanguageResourcesTemplate_Default", resourceCulture);
            }
        }
        
        public static string SelectFreelanceLanguages_ConfirmCancel {
            get {
                return ResourceManager.GetString("SelectFreelanceLanguages_ConfirmCancel", resourceCulture);
            }
        }
        
        public static string SelectFreelanceLanguages_MustSelectLangs {
            get {
                return ResourceManager.GetString("SelectFreelanceLanguages_MustSelectLangs", resourceCulture);
            }
        }
        
        public static string SelectFreelanceLanguages_StudioCannotBeRun {
            get {
                return ResourceManager.GetString("SelectFreelanceLanguages_StudioCannotBeRun", resourceCulture);
            }
        }
        
        public static string SelectProjectDialog_NameHeaderCaption {
            get {
                return ResourceManager.GetString("SelectProjectDialog_NameHeaderCaption", resourceCulture);
            }
        }
        
        public static string SelectProjectDialog_SelectProject {
            get {
                return ResourceManager.GetString("SelectProjectDialog_SelectProject", resourceCulture);
            }
        }
        
        public static string SelectProjectDialog_SourceLanguageHeaderCaption {
            get {
                return ResourceManager.GetString("SelectProjectDialog_SourceLanguageHeaderCaption", resourceCulture);
            }
        }
        
        public static string SelectProjectDialog_TargetLanguageHeaderCaption {
            get {
                return ResourceManager.GetString("SelectProjectDialog_TargetLanguageHeaderCaption", resourceCulture);
            }
        }
        
        public static string SelectServerBasedTmLanguageDirectionDialog_Error_NoLanguageDirectionSelected {
            get {
                return ResourceManager.GetString("SelectServerBasedTmLanguageDirectionDialog_Error_NoLanguageDirectionSelected", resourceCulture);
            }
        }
        
        public static string SelectTranslationMemoryDialog_LoadTranslationMemoriesJobRequest_Name {
            get {
                return ResourceManager.GetString("SelectTranslationMemoryDialog_LoadTranslationMemoriesJobRequest_Name", resourceCulture);
            }
        }
        
        public static string SelectTranslationMemoryDialog_LoadTranslationMemoryContainersJobRequest_Name {
            get {
                return ResourceManager.GetString("SelectTranslationMemoryDialog_LoadTranslationMemoryContainersJobRequest_Name", resourceCulture);
            }
        }
        
        public static string SelectTranslationMemoryDialog_NoContainers {
            get {
                return ResourceManager.GetString("SelectTranslationMemoryDialog_NoContainers", resourceCulture);
            }
        }
        
        public static string SelectTranslationMemoryDialog_NoSuitableTranslationMemories {
            get {
                return ResourceManager.GetString("SelectTranslationMemoryDialog_NoSuitableTranslationMemories", resourceCulture);
            }
        }
        
        public static string SelectTranslationMemoryDialog_NoTranslationMemories {
            get {
                return ResourceManager.GetString("SelectTranslationMemoryDialog_NoTranslationMemories", resourceCulture);
            }
        }
        
        public static string SelectTranslationMemoryDialog_NoTranslationMemoryServers {
            get {
                return ResourceManager.GetString("SelectTranslationMemoryDialog_NoTranslationMemoryServers", resourceCulture);
            }
        }
        
        public static string ServerBasedTM_ProviderName {
            get {
                return ResourceManager.GetString("ServerBasedTM_ProviderName", resourceCulture);
            }
        }
        
        public static string ServerBasedTranslationMemoryWinFormsUI_TypeDescription {
            get {
                return ResourceManager.GetString("ServerBasedTranslationMemoryWinFormsUI_TypeDescription", resourceCulture);
            }
        }
        
        public static string ServerBasedTranslationMemoryWinFormsUI_TypeName {
            get {
                return ResourceManager.GetString("ServerBasedTranslationMemoryWinFormsUI_TypeName", resourceCulture);
            }
        }
        
        public static string ServerBrowser_Clear {
            get {
                return ResourceManager.GetString("ServerBrowser_Clear", resourceCulture);
            }
        }
        
        public static string ServerBrowser_ClearTemplate {
            get {
                return ResourceManager.GetString("ServerBrowser_ClearTemplate", resourceCulture);
            }
        }
        
        public static string ServerBrowser_SelectFieldGroupTemplate {
            get {
                return ResourceManager.GetString("ServerBrowser_SelectFieldGroupTemplate", resourceCulture);
            }
        }
        
        public static string ServerBrowser_SelectLanguageResourceTemplate {
            get {
                return ResourceManager.GetString("ServerBrowser_SelectLanguageResourceTemplate", resourceCulture);
            }
        }
        
        public static string ServerBrowser_SelectLocation {
            get {
                return ResourceManager.GetString("ServerBrowser_SelectLocation", resourceCulture);
            }
        }
        
        public static string ServerBrowser_SelectTranslationMemoryContainer {
            get {
                return ResourceManager.GetString("ServerBrowser_SelectTranslationMemoryContainer", resourceCulture);
            }
        }
        
        public static string ServerLicensingException_General {
            get {
                return ResourceManager.GetString("ServerLicensingException_General", resourceCulture);
            }
        }
        
        public static string ServerTmBrowserControl_SelectServer {
            get {
                return ResourceManager.GetString("ServerTmBrowserControl_SelectServer", resourceCulture);
            }
        }
        
        public static string SetTaskTemplatePropertyBeforeSetting {
            get {
                return ResourceManager.GetString("SetTaskTemplatePropertyBeforeSetting", resourceCulture);
            }
        }
        
        public static string SetupWizard_CurrentUserPage_SubTitle {
            get {
                return ResourceManager.GetString("SetupWizard_CurrentUserPage_SubTitle", resourceCulture);
            }
        }
        
        public static string SetupWizard_CurrentUserPage_Title {
            get {
                return ResourceManager.GetString("SetupWizard_CurrentUserPage_Title", resourceCulture);
            }
        }
        
        public static string SetupWizard_LanguageChoicePage_SubTitle {
            get {
                return ResourceManager.GetString("SetupWizard_LanguageChoicePage_SubTitle", resourceCulture);
            }
        }
        
        public static string SetupWizard_LanguageChoicePage_Title {
            get {
                return ResourceManager.GetString("SetupWizard_LanguageChoicePage_Title", resourceCulture);
            }
        }
        
        public static string SetupWizard_ProvideFeedbackPage_SubTitle {
            get {
                return ResourceManager.GetString("SetupWizard_ProvideFeedbackPage_SubTitle", resourceCulture);
            }
        }
        
        public static string SetupWizard_ProvideFeedbackPage_Title {
            get {
                return ResourceManager.GetString("SetupWizard_ProvideFeedbackPage_Title", resourceCulture);
            }
        }
        
        public static string SetupWizard_SamplesPage_SubTitle {
            get {
                return ResourceManager.GetString("SetupWizard_SamplesPage_SubTitle", resourceCulture);
            }
        }
        
        public static string SetupWizard_SamplesPage_Title {
            get {
                return ResourceManager.GetString("SetupWizard_SamplesPage_Title", resourceCulture);
            }
        }
        
        public static string SetupWizard_SamplesStartup_LicenseDoesNotAllowOpenLocalProject {
            get {
                return ResourceManager.GetString("SetupWizard_SamplesStartup_LicenseDoesNotAllowOpenLocalProject", resourceCulture);
            }
        }
        
        public static string SetupWizard_Title {
            get {
                return ResourceManager.GetString("SetupWizard_Title", resourceCulture);
            }
        }
        
        public static string SetupWizard_UserProfilePage_SubTitle {
            get {
                return ResourceManager.GetString("SetupWizard_UserProfilePage_SubTitle", resourceCulture);
            }
        }
        
        public static string SetupWizard_UserProfilePage_Title {
            get {
                return ResourceManager.GetString("SetupWizard_UserProfilePage_Title", resourceCulture);
            }
        }
        
        public static string SetupWizard_WelcomePage_SubTitle {
            get {
                return ResourceManager.GetString("SetupWizard_WelcomePage_SubTitle", resourceCulture);
            }
        }
        
        public static string SetupWizard_WelcomePage_Title {
            get {
                return ResourceManager.GetString("SetupWizard_WelcomePage_Title", resourceCulture);
            }
        }
        
        public static string ShowLicenseDialogAction_Description {
            get {
                return ResourceManager.GetString("ShowLicenseDialogAction_Description", resourceCulture);
            }
        }
        
        public static string ShowLicenseDialogAction_LicenseChanged {
            get {
                return ResourceManager.GetString("ShowLicenseDialogAction_LicenseChanged", resourceCulture);
            }
        }
        
        public static string ShowLicenseDialogAction_Name {
            get {
                return ResourceManager.GetString("ShowLicenseDialogAction_Name", resourceCulture);
            }
        }
        
        public static string ShowReportJobRequest_Name {
            get {
                return ResourceManager.GetString("ShowReportJobRequest_Name", resourceCulture);
            }
        }
        
        public static string SimpleStartTabbedViewControl_GetStartedTab_Text {
            get {
                return ResourceManager.GetString("SimpleStartTabbedViewControl_GetStartedTab_Text", resourceCulture);
            }
        }
        
        public static string SimpleStartTabbedViewControl_HomeTab_Text {
            get {
                return ResourceManager.GetString("SimpleStartTabbedViewControl_HomeTab_Text", resourceCulture);
            }
        }
        
        public static string SimpleStartTabbedViewControl_LatestNewsTab_Text {
            get {
                return ResourceManager.GetString("SimpleStartTabbedViewControl_LatestNewsTab_Text", resourceCulture);
            }
        }
        
        public static string SimpleStartTabbedViewControl_MoreResourcesTab_ResourcesText {
            get {
                return ResourceManager.GetString("SimpleStartTabbedViewControl_MoreResourcesTab_ResourcesText", resourceCulture);
            }
        }
        
        public static string SimpleStartTabbedViewControl_MoreResourcesTab_Text {
            get {
                return ResourceManager.GetString("SimpleStartTabbedViewControl_MoreResourcesTab_Text", resourceCulture);
            }
        }
        
        public static string SinglePicklistFieldValueEditor_FieldValueMustBbeSinglePicklistFieldValue {
            get {
                return ResourceManager.GetString("SinglePicklistFieldValueEditor_FieldValueMustBbeSinglePicklistFieldValue", resourceCulture);
            }
        }
        
        public static string SinglePicklistFieldValueEditor_UnexpectedPicklistItem {
            get {
                return ResourceManager.GetString("SinglePicklistFieldValueEditor_UnexpectedPicklistItem", resourceCulture);
            }
        }
        
        public static string SinglePicklistFieldValueHandler_Item_None {
            get {
                return ResourceManager.GetString("SinglePicklistFieldValueHandler_Item_None", resourceCulture);
            }
        }
        
        public static string SingleStringFieldValueEditor_Empty {
            get {
                return ResourceManager.GetString("SingleStringFieldValueEditor_Empty", resourceCulture);
            }
        }
        
        public static string SourceTargetLanguageFlagsControl_NoSourceLanguage {
            get {
                return ResourceManager.GetString("SourceTargetLanguageFlagsControl_NoSourceLanguage", resourceCulture);
            }
        }
        
        public static string SourceTargetLanguageFlagsControl_NoTargetLanguage {
            get {
                return ResourceManager.GetString("SourceTargetLanguageFlagsControl_NoTargetLanguage", resourceCulture);
            }
        }
        
        public static string StatisticsDisplayFormat_ShowNumber {
            get {
                return ResourceManager.GetString("StatisticsDisplayFormat_ShowNumber", resourceCulture);
            }
        }
        
        public static string StatisticsDisplayFormat_ShowNumberAndPercentage {
            get {
                return ResourceManager.GetString("StatisticsDisplayFormat_ShowNumberAndPercentage", resourceCulture);
            }
        }
        
        public static string StatisticsDisplayFormat_ShowPercentage {
            get {
                return ResourceManager.GetString("StatisticsDisplayFormat_ShowPercentage", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayCode_Custom {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayCode_Custom", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayCode_x_callout {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayCode_x_callout", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayCode_x_field {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayCode_x_field", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayCode_x_footer {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayCode_x_footer", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayCode_x_footnote {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayCode_x_footnote", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayCode_x_header {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayCode_x_header", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayCode_x_heading {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayCode_x_heading", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayCode_x_keywords {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayCode_x_keywords", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayCode_x_listitem {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayCode_x_listitem", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayCode_x_masterpage {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayCode_x_masterpage", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayCode_x_paragraph {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayCode_x_paragraph", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayCode_x_script {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayCode_x_script", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayCode_x_sidebar {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayCode_x_sidebar", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayCode_x_table_cell {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayCode_x_table_cell", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayCode_x_table_heading {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayCode_x_table_heading", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayCode_x_tag {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayCode_x_tag", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayCode_x_transunit_ref {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayCode_x_transunit_ref", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayName_Custom {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayName_Custom", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayName_x_callout {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayName_x_callout", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayName_x_field {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayName_x_field", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayName_x_footer {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayName_x_footer", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayName_x_footnote {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayName_x_footnote", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayName_x_header {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayName_x_header", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayName_x_heading {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayName_x_heading", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayName_x_keywords {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayName_x_keywords", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayName_x_listitem {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayName_x_listitem", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayName_x_masterpage {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayName_x_masterpage", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayName_x_paragraph {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayName_x_paragraph", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayName_x_script {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayName_x_script", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayName_x_sidebar {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayName_x_sidebar", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayName_x_table_cell {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayName_x_table_cell", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayName_x_table_heading {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayName_x_table_heading", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayName_x_tag {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayName_x_tag", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_DisplayName_x_transunit_ref {
            get {
                return ResourceManager.GetString("StructureContextInfo_DisplayName_x_transunit_ref", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_MetaKey_length_max_value {
            get {
                return ResourceManager.GetString("StructureContextInfo_MetaKey_length_max_value", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_MetaKey_length_min_value {
            get {
                return ResourceManager.GetString("StructureContextInfo_MetaKey_length_min_value", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_MetaKey_length_severity {
            get {
                return ResourceManager.GetString("StructureContextInfo_MetaKey_length_severity", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_MetaKey_length_type {
            get {
                return ResourceManager.GetString("StructureContextInfo_MetaKey_length_type", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_MetaValue_bytes {
            get {
                return ResourceManager.GetString("StructureContextInfo_MetaValue_bytes", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_MetaValue_chars {
            get {
                return ResourceManager.GetString("StructureContextInfo_MetaValue_chars", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_MetaValue_error {
            get {
                return ResourceManager.GetString("StructureContextInfo_MetaValue_error", resourceCulture);
            }
        }
        
        public static string StructureContextInfo_MetaValue_warning {
            get {
                return ResourceManager.GetString("StructureContextInfo_MetaValue_warning", resourceCulture);
            }
        }
        
        public static string StudioSubscription_GracePeriodDescription {
            get {
                return ResourceManager.GetString("StudioSubscription_GracePeriodDescription", resourceCulture);
            }
        }
        
        public static string StudioSubscription_GracePeriodExpired {
            get {
                return ResourceManager.GetString("StudioSubscription_GracePeriodExpired", resourceCulture);
            }
        }
        
        public static string StudioSubscription_GracePeriodTitle {
            get {
                return ResourceManager.GetString("StudioSubscription_GracePeriodTitle", resourceCulture);
            }
        }
        
        public static string StudioSubscription_IpRestricted {
            get {
                return ResourceManager.GetString("StudioSubscription_IpRestricted", resourceCulture);
            }
        }
        
        public static string StudioSubscription_IpRestrictedInfo {
            get {
                return ResourceManager.GetString("StudioSubscription_IpRestrictedInfo", resourceCulture);
            }
        }
        
        public static string StudioSubscription_LCRenewSubscription {
            get {
                return ResourceManager.GetString("StudioSubscription_LCRenewSubscription", resourceCulture);
            }
        }
        
        public static string StudioSubscription_LCSubscriptionExpired {
            get {
                return ResourceManager.GetString("StudioSubscription_LCSubscriptionExpired", resourceCulture);
            }
        }
        
        public static string StudioSubscription_NotWorkingInDomainNetwork {
            get {
                return ResourceManager.GetString("StudioSubscription_NotWorkingInDomainNetwork", resourceCulture);
            }
        }
        
        public static string StudioSubscription_OfflineTitle {
            get {
                return ResourceManager.GetString("StudioSubscription_OfflineTitle", resourceCulture);
            }
        }
        
        public static string StudioSubscription_ReconnectToInternet {
            get {
                return ResourceManager.GetString("StudioSubscription_ReconnectToInternet", resourceCulture);
            }
        }
        
        public static string StudioSubscription_SubscriptionExpired {
            get {
                return ResourceManager.GetString("StudioSubscription_SubscriptionExpired", resourceCulture);
            }
        }
        
        public static string StudioSubscription_UnregisterPrompt {
            get {
                return ResourceManager.GetString("StudioSubscription_UnregisterPrompt", resourceCulture);
            }
        }
        
        public static string SupportAction_Description {
            get {
                return ResourceManager.GetString("SupportAction_Description", resourceCulture);
            }
        }
        
        public static string SupportAction_Link {
            get {
                return ResourceManager.GetString("SupportAction_Link", resourceCulture);
            }
        }
        
        public static string SupportAction_Name {
            get {
                return ResourceManager.GetString("SupportAction_Name", resourceCulture);
            }
        }
        
        public static string SupportAndMaintenanceAction_Description {
            get {
                return ResourceManager.GetString("SupportAndMaintenanceAction_Description", resourceCulture);
            }
        }
        
        public static string SupportAndMaintenanceAction_Link {
            get {
                return ResourceManager.GetString("SupportAndMaintenanceAction_Link", resourceCulture);
            }
        }
        
        public static string SupportAndMaintenanceAction_Name {
            get {
                return ResourceManager.GetString("SupportAndMaintenanceAction_Name", resourceCulture);
            }
        }
        
        public static string SupportAndMaintenanceAgreementAction_Desctiption {
            get {
                return ResourceManager.GetString("SupportAndMaintenanceAgreementAction_Desctiption", resourceCulture);
            }
        }
        
        public static string SupportAndMaintenanceAgreementAction_Link {
            get {
                return ResourceManager.GetString("SupportAndMaintenanceAgreementAction_Link", resourceCulture);
            }
        }
    }
}
