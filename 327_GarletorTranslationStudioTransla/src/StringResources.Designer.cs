namespace Garletor.TranslationStudio.TranslationMemoryManager {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Written for the strings the translation memory manager's files read; its .resx holds a value for each.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.TranslationStudio.TranslationMemoryManager.StringResources", typeof(StringResources).Assembly);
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
        
        internal static string AbstractTranslationMemoryManagementObject_NoPermission_BatchDelete {
            get {
                return ResourceManager.GetString("AbstractTranslationMemoryManagementObject_NoPermission_BatchDelete", resourceCulture);
            }
        }
        
        internal static string AlignTranslatedDocumentsAction_Text {
            get {
                return ResourceManager.GetString("AlignTranslatedDocumentsAction_Text", resourceCulture);
            }
        }
        
        internal static string AlignTranslatedDocumentsAction_ToolTip {
            get {
                return ResourceManager.GetString("AlignTranslatedDocumentsAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string AlignTranslatedDocumentsContextAction_Text {
            get {
                return ResourceManager.GetString("AlignTranslatedDocumentsContextAction_Text", resourceCulture);
            }
        }
        
        internal static string AlignTranslatedDocumentsContextAction_ToolTip {
            get {
                return ResourceManager.GetString("AlignTranslatedDocumentsContextAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string AlignTranslatedDocumentsSelectedFolderAction_Text {
            get {
                return ResourceManager.GetString("AlignTranslatedDocumentsSelectedFolderAction_Text", resourceCulture);
            }
        }
        
        internal static string AlignmentWizard_AddCreateTMPage_Description {
            get {
                return ResourceManager.GetString("AlignmentWizard_AddCreateTMPage_Description", resourceCulture);
            }
        }
        
        internal static string AlignmentWizard_AddCreateTMPage_Name {
            get {
                return ResourceManager.GetString("AlignmentWizard_AddCreateTMPage_Name", resourceCulture);
            }
        }
        
        internal static string AlignmentWizard_FilesPage_Description {
            get {
                return ResourceManager.GetString("AlignmentWizard_FilesPage_Description", resourceCulture);
            }
        }
        
        internal static string AlignmentWizard_FilesPage_Name {
            get {
                return ResourceManager.GetString("AlignmentWizard_FilesPage_Name", resourceCulture);
            }
        }
        
        internal static string AlignmentWizard_FinalPage_Description {
            get {
                return ResourceManager.GetString("AlignmentWizard_FinalPage_Description", resourceCulture);
            }
        }
        
        internal static string AlignmentWizard_FinalPage_Name {
            get {
                return ResourceManager.GetString("AlignmentWizard_FinalPage_Name", resourceCulture);
            }
        }
        
        internal static string AlignmentWizard_GeneralOptionsPage_Description {
            get {
                return ResourceManager.GetString("AlignmentWizard_GeneralOptionsPage_Description", resourceCulture);
            }
        }
        
        internal static string AlignmentWizard_GeneralOptionsPage_Name {
            get {
                return ResourceManager.GetString("AlignmentWizard_GeneralOptionsPage_Name", resourceCulture);
            }
        }
        
        internal static string AlignmentWizard_LanguageDirectionPage_Description {
            get {
                return ResourceManager.GetString("AlignmentWizard_LanguageDirectionPage_Description", resourceCulture);
            }
        }
        
        internal static string AlignmentWizard_LanguageDirectionPage_Name {
            get {
                return ResourceManager.GetString("AlignmentWizard_LanguageDirectionPage_Name", resourceCulture);
            }
        }
        
        internal static string AlignmentWizard_AlignmentOutputFolder {
            get {
                return ResourceManager.GetString("AlignmentWizard_AlignmentOutputFolder", resourceCulture);
            }
        }
        
        internal static string AlignmentWizard_GenerateAlignmentFiles {
            get {
                return ResourceManager.GetString("AlignmentWizard_GenerateAlignmentFiles", resourceCulture);
            }
        }
        
        internal static string AlignmentWizard_FilesPage_SourceFile {
            get {
                return ResourceManager.GetString("AlignmentWizard_FilesPage_SourceFile", resourceCulture);
            }
        }
        
        internal static string AlignmentWizard_FilesPage_TargetFile {
            get {
                return ResourceManager.GetString("AlignmentWizard_FilesPage_TargetFile", resourceCulture);
            }
        }
        
        internal static string AlignmentWizard_FilesPage_NoFilesError {
            get {
                return ResourceManager.GetString("AlignmentWizard_FilesPage_NoFilesError", resourceCulture);
            }
        }
        
        internal static string AlignmentWizard_NoAlignOutputFolder {
            get {
                return ResourceManager.GetString("AlignmentWizard_NoAlignOutputFolder", resourceCulture);
            }
        }
        
        internal static string AlignmentWizard_NoTMLanguageDirectionSelected {
            get {
                return ResourceManager.GetString("AlignmentWizard_NoTMLanguageDirectionSelected", resourceCulture);
            }
        }
        
        internal static string AlignmentWizard_NoTMSelected {
            get {
                return ResourceManager.GetString("AlignmentWizard_NoTMSelected", resourceCulture);
            }
        }
        
        internal static string AlignmentWizard_OutputFolderCannotBeDirectNetwork {
            get {
                return ResourceManager.GetString("AlignmentWizard_OutputFolderCannotBeDirectNetwork", resourceCulture);
            }
        }
        
        internal static string AlignmentWizard_OutputFolderCannotBeRelative {
            get {
                return ResourceManager.GetString("AlignmentWizard_OutputFolderCannotBeRelative", resourceCulture);
            }
        }
        
        internal static string AlignmentWizard_Title {
            get {
                return ResourceManager.GetString("AlignmentWizard_Title", resourceCulture);
            }
        }
        
        internal static string BatchDeleteAction_Text {
            get {
                return ResourceManager.GetString("BatchDeleteAction_Text", resourceCulture);
            }
        }
        
        internal static string BatchDeleteAction_ToolTip {
            get {
                return ResourceManager.GetString("BatchDeleteAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string BatchDeleteFromActiveMaintenanceSessionAction_CommitPendingBeforeDelete {
            get {
                return ResourceManager.GetString("BatchDeleteFromActiveMaintenanceSessionAction_CommitPendingBeforeDelete", resourceCulture);
            }
        }
        
        internal static string BatchDeleteJobRequest_DeletedNTranslationUnits {
            get {
                return ResourceManager.GetString("BatchDeleteJobRequest_DeletedNTranslationUnits", resourceCulture);
            }
        }
        
        internal static string BatchDeleteJobRequest_DidNotRunScriptBecauseNoTus {
            get {
                return ResourceManager.GetString("BatchDeleteJobRequest_DidNotRunScriptBecauseNoTus", resourceCulture);
            }
        }
        
        internal static string BatchDeleteJobRequest_JobName {
            get {
                return ResourceManager.GetString("BatchDeleteJobRequest_JobName", resourceCulture);
            }
        }
        
        internal static string BatchDeleteJobRequest_TaskRunningOnServer {
            get {
                return ResourceManager.GetString("BatchDeleteJobRequest_TaskRunningOnServer", resourceCulture);
            }
        }
        
        internal static string BatchEditAction_Text {
            get {
                return ResourceManager.GetString("BatchEditAction_Text", resourceCulture);
            }
        }
        
        internal static string BatchEditAction_ToolTip {
            get {
                return ResourceManager.GetString("BatchEditAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string BatchEditFromActiveMaintenanceSessionAction_CommitPendingBeforeEdit {
            get {
                return ResourceManager.GetString("BatchEditFromActiveMaintenanceSessionAction_CommitPendingBeforeEdit", resourceCulture);
            }
        }
        
        internal static string BatchEditJobRequest_DidNotRunScriptBecauseNoTus {
            get {
                return ResourceManager.GetString("BatchEditJobRequest_DidNotRunScriptBecauseNoTus", resourceCulture);
            }
        }
        
        internal static string BatchEditJobRequest_EditedNTranslationUnits {
            get {
                return ResourceManager.GetString("BatchEditJobRequest_EditedNTranslationUnits", resourceCulture);
            }
        }
        
        internal static string BatchEditJobRequest_JobName {
            get {
                return ResourceManager.GetString("BatchEditJobRequest_JobName", resourceCulture);
            }
        }
        
        internal static string BatchEditJobRequest_TaskRunningOnServer {
            get {
                return ResourceManager.GetString("BatchEditJobRequest_TaskRunningOnServer", resourceCulture);
            }
        }
        
        internal static string Category_TMManagement {
            get {
                return ResourceManager.GetString("Category_TMManagement", resourceCulture);
            }
        }
        
        internal static string Category_Window {
            get {
                return ResourceManager.GetString("Category_Window", resourceCulture);
            }
        }
        
        internal static string ChangeFieldValueCommand_Name {
            get {
                return ResourceManager.GetString("ChangeFieldValueCommand_Name", resourceCulture);
            }
        }
        
        internal static string ChangeFieldValueEditActionDisplayInfo_DisplayStringFormat {
            get {
                return ResourceManager.GetString("ChangeFieldValueEditActionDisplayInfo_DisplayStringFormat", resourceCulture);
            }
        }
        
        internal static string ChangeFieldValueEditActionDisplayInfo_NoFieldsOnTm {
            get {
                return ResourceManager.GetString("ChangeFieldValueEditActionDisplayInfo_NoFieldsOnTm", resourceCulture);
            }
        }
        
        internal static string ChangeFieldValueEditActionDisplayInfo_TypeDisplayName {
            get {
                return ResourceManager.GetString("ChangeFieldValueEditActionDisplayInfo_TypeDisplayName", resourceCulture);
            }
        }
        
        internal static string CompatibilitySettingsText_DefaultProcessBothTUsText {
            get {
                return ResourceManager.GetString("CompatibilitySettingsText_DefaultProcessBothTUsText", resourceCulture);
            }
        }
        
        internal static string CompatibilitySettingsText_DefaultProcessCleanedTUOnlyText {
            get {
                return ResourceManager.GetString("CompatibilitySettingsText_DefaultProcessCleanedTUOnlyText", resourceCulture);
            }
        }
        
        internal static string CompatibilitySettingsText_DefaultProcessRawTUOnlyText {
            get {
                return ResourceManager.GetString("CompatibilitySettingsText_DefaultProcessRawTUOnlyText", resourceCulture);
            }
        }
        
        internal static string CreateTemplateDialog_Question_Overwrite {
            get {
                return ResourceManager.GetString("CreateTemplateDialog_Question_Overwrite", resourceCulture);
            }
        }
        
        internal static string CreateTranslationMemoryDialog_Question_Overwrite {
            get {
                return ResourceManager.GetString("CreateTranslationMemoryDialog_Question_Overwrite", resourceCulture);
            }
        }
        
        internal static string CreateTranslationMemoryDialog_Warning_File_Exists {
            get {
                return ResourceManager.GetString("CreateTranslationMemoryDialog_Warning_File_Exists", resourceCulture);
            }
        }
        
        internal static string CurrencyFormatView_PlaceholderText {
            get {
                return ResourceManager.GetString("CurrencyFormatView_PlaceholderText", resourceCulture);
            }
        }
        
        internal static string CurrencyFormatView_PositionAfter {
            get {
                return ResourceManager.GetString("CurrencyFormatView_PositionAfter", resourceCulture);
            }
        }
        
        internal static string CurrencyFormatView_PositionBefore {
            get {
                return ResourceManager.GetString("CurrencyFormatView_PositionBefore", resourceCulture);
            }
        }
        
        internal static string CurrencyFormatsView_DuplicatesError {
            get {
                return ResourceManager.GetString("CurrencyFormatsView_DuplicatesError", resourceCulture);
            }
        }
        
        internal static string CurrencyFormatsView_FormatError {
            get {
                return ResourceManager.GetString("CurrencyFormatsView_FormatError", resourceCulture);
            }
        }
        
        internal static string CurrencyFormatsView_PositionEmpty {
            get {
                return ResourceManager.GetString("CurrencyFormatsView_PositionEmpty", resourceCulture);
            }
        }
        
        internal static string CurrencyFormatsView_WhitespaceNotAllowed {
            get {
                return ResourceManager.GetString("CurrencyFormatsView_WhitespaceNotAllowed", resourceCulture);
            }
        }
        
        internal static string DateFormatSpecifiersType_Day {
            get {
                return ResourceManager.GetString("DateFormatSpecifiersType_Day", resourceCulture);
            }
        }
        
        internal static string DateFormatSpecifiersType_DayName {
            get {
                return ResourceManager.GetString("DateFormatSpecifiersType_DayName", resourceCulture);
            }
        }
        
        internal static string DateFormatSpecifiersType_Month {
            get {
                return ResourceManager.GetString("DateFormatSpecifiersType_Month", resourceCulture);
            }
        }
        
        internal static string DateFormatSpecifiersType_Year {
            get {
                return ResourceManager.GetString("DateFormatSpecifiersType_Year", resourceCulture);
            }
        }
        
        internal static string DateTimeFormatView_DateFormatExpected {
            get {
                return ResourceManager.GetString("DateTimeFormatView_DateFormatExpected", resourceCulture);
            }
        }
        
        internal static string DateTimeFormatView_DigitsNotAllowed {
            get {
                return ResourceManager.GetString("DateTimeFormatView_DigitsNotAllowed", resourceCulture);
            }
        }
        
        internal static string DateTimeFormatView_DuplicatesError {
            get {
                return ResourceManager.GetString("DateTimeFormatView_DuplicatesError", resourceCulture);
            }
        }
        
        internal static string DateTimeFormatView_FormatError {
            get {
                return ResourceManager.GetString("DateTimeFormatView_FormatError", resourceCulture);
            }
        }
        
        internal static string DateTimeFormatView_ParsingError {
            get {
                return ResourceManager.GetString("DateTimeFormatView_ParsingError", resourceCulture);
            }
        }
        
        internal static string DateTimeFormatView_PlaceholderText {
            get {
                return ResourceManager.GetString("DateTimeFormatView_PlaceholderText", resourceCulture);
            }
        }
        
        internal static string DateTimeFormatView_TimeFormatExpected {
            get {
                return ResourceManager.GetString("DateTimeFormatView_TimeFormatExpected", resourceCulture);
            }
        }
        
        internal static string DeleteFieldValueEditActionDisplayInfo_Delete {
            get {
                return ResourceManager.GetString("DeleteFieldValueEditActionDisplayInfo_Delete", resourceCulture);
            }
        }
        
        internal static string DeleteFieldValueEditActionDisplayInfo_TypeDisplayName {
            get {
                return ResourceManager.GetString("DeleteFieldValueEditActionDisplayInfo_TypeDisplayName", resourceCulture);
            }
        }
        
        internal static string DeleteServerBasedLanguageDirectionAction_Text {
            get {
                return ResourceManager.GetString("DeleteServerBasedLanguageDirectionAction_Text", resourceCulture);
            }
        }
        
        internal static string DeleteServerBasedLanguageDirectionAction_ToolTip {
            get {
                return ResourceManager.GetString("DeleteServerBasedLanguageDirectionAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string DeleteServerBasedLanguageDirection_Confirm {
            get {
                return ResourceManager.GetString("DeleteServerBasedLanguageDirection_Confirm", resourceCulture);
            }
        }
        
        internal static string DeleteServerBasedLanguageDirection_HasAtLeastOneLanguagePair {
            get {
                return ResourceManager.GetString("DeleteServerBasedLanguageDirection_HasAtLeastOneLanguagePair", resourceCulture);
            }
        }
        
        internal static string DeleteServerBasedTranslationMemoryAction_Text {
            get {
                return ResourceManager.GetString("DeleteServerBasedTranslationMemoryAction_Text", resourceCulture);
            }
        }
        
        internal static string DeleteServerBasedTranslationMemoryAction_ToolTip {
            get {
                return ResourceManager.GetString("DeleteServerBasedTranslationMemoryAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string DeleteServerBasedTranslationMemory_Confirm {
            get {
                return ResourceManager.GetString("DeleteServerBasedTranslationMemory_Confirm", resourceCulture);
            }
        }
        
        internal static string DeleteTranslationUnitAction_NoDeletePermission {
            get {
                return ResourceManager.GetString("DeleteTranslationUnitAction_NoDeletePermission", resourceCulture);
            }
        }
        
        internal static string DeleteTranslationUnitAction_Text {
            get {
                return ResourceManager.GetString("DeleteTranslationUnitAction_Text", resourceCulture);
            }
        }
        
        internal static string DeleteTranslationUnitAction_ToolTip {
            get {
                return ResourceManager.GetString("DeleteTranslationUnitAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string EditActionChangeFieldValue_Mode_Add {
            get {
                return ResourceManager.GetString("EditActionChangeFieldValue_Mode_Add", resourceCulture);
            }
        }
        
        internal static string EditActionChangeFieldValue_Mode_Assign {
            get {
                return ResourceManager.GetString("EditActionChangeFieldValue_Mode_Assign", resourceCulture);
            }
        }
        
        internal static string EditActionChangeFieldValue_Mode_Remove {
            get {
                return ResourceManager.GetString("EditActionChangeFieldValue_Mode_Remove", resourceCulture);
            }
        }
        
        internal static string EditActionChangeFieldValue_Mode_Substract {
            get {
                return ResourceManager.GetString("EditActionChangeFieldValue_Mode_Substract", resourceCulture);
            }
        }
        
        internal static string EditableTextListView_DuplicateAndEmptyValuesRemoved {
            get {
                return ResourceManager.GetString("EditableTextListView_DuplicateAndEmptyValuesRemoved", resourceCulture);
            }
        }
        
        internal static string EditableTextListView_DuplicateNotAllowed {
            get {
                return ResourceManager.GetString("EditableTextListView_DuplicateNotAllowed", resourceCulture);
            }
        }
        
        internal static string EditableTextListView_InfoMessage {
            get {
                return ResourceManager.GetString("EditableTextListView_InfoMessage", resourceCulture);
            }
        }
        
        internal static string EmptyDirectoryPath {
            get {
                return ResourceManager.GetString("EmptyDirectoryPath", resourceCulture);
            }
        }
        
        internal static string EmptyNamedTmFilter_NoFilter {
            get {
                return ResourceManager.GetString("EmptyNamedTmFilter_NoFilter", resourceCulture);
            }
        }
        
        internal static string ExportWizard_SettingsPage_ExportFileAlreadyExists {
            get {
                return ResourceManager.GetString("ExportWizard_SettingsPage_ExportFileAlreadyExists", resourceCulture);
            }
        }
        
        internal static string ExportWizard_SettingsPage_InvalidExportFilePath {
            get {
                return ResourceManager.GetString("ExportWizard_SettingsPage_InvalidExportFilePath", resourceCulture);
            }
        }
        
        internal static string ExportWizard_SettingsPage_NoExportFilePath {
            get {
                return ResourceManager.GetString("ExportWizard_SettingsPage_NoExportFilePath", resourceCulture);
            }
        }
        
        internal static string FieldType_DataTime {
            get {
                return ResourceManager.GetString("FieldType_DataTime", resourceCulture);
            }
        }
        
        internal static string FieldType_Integer {
            get {
                return ResourceManager.GetString("FieldType_Integer", resourceCulture);
            }
        }
        
        internal static string FieldType_List {
            get {
                return ResourceManager.GetString("FieldType_List", resourceCulture);
            }
        }
        
        internal static string FieldType_ListMultiple {
            get {
                return ResourceManager.GetString("FieldType_ListMultiple", resourceCulture);
            }
        }
        
        internal static string FieldType_String {
            get {
                return ResourceManager.GetString("FieldType_String", resourceCulture);
            }
        }
        
        internal static string FieldType_StringMultiple {
            get {
                return ResourceManager.GetString("FieldType_StringMultiple", resourceCulture);
            }
        }
        
        internal static string FieldsAndSettingsPage_ConcurrencyConflictMessage {
            get {
                return ResourceManager.GetString("FieldsAndSettingsPage_ConcurrencyConflictMessage", resourceCulture);
            }
        }
        
        internal static string FieldsAndSettingsPage_FieldsReadOnlyMessage {
            get {
                return ResourceManager.GetString("FieldsAndSettingsPage_FieldsReadOnlyMessage", resourceCulture);
            }
        }
        
        internal static string LanguageDirectionsSettingsPageControl_DirectionOpenForMaintenance {
            get {
                return ResourceManager.GetString("LanguageDirectionsSettingsPageControl_DirectionOpenForMaintenance", resourceCulture);
            }
        }
        
        internal static string FragmentAlignmentSettingsPageControl_FragmentAlignment {
            get {
                return ResourceManager.GetString("FragmentAlignmentSettingsPageControl_FragmentAlignment", resourceCulture);
            }
        }
        
        internal static string FragmentAlignmentSettingsPageControl_Automatic {
            get {
                return ResourceManager.GetString("FragmentAlignmentSettingsPageControl_Automatic", resourceCulture);
            }
        }
        
        internal static string FragmentAlignmentSettingsPageControl_QuickAlign {
            get {
                return ResourceManager.GetString("FragmentAlignmentSettingsPageControl_QuickAlign", resourceCulture);
            }
        }
        
        internal static string FragmentAlignmentSettingsPageControl_UpgradeRequired {
            get {
                return ResourceManager.GetString("FragmentAlignmentSettingsPageControl_UpgradeRequired", resourceCulture);
            }
        }
        
        internal static string FragmentAlignmentSettingsPageControl_ProgressAnalysingMessage {
            get {
                return ResourceManager.GetString("FragmentAlignmentSettingsPageControl_ProgressAnalysingMessage", resourceCulture);
            }
        }
        
        internal static string FragmentAlignmentSettingsPageControl_ProgressComputingMessage {
            get {
                return ResourceManager.GetString("FragmentAlignmentSettingsPageControl_ProgressComputingMessage", resourceCulture);
            }
        }
        
        internal static string FragmentAlignmentSettingsPageControl_ProgressEncodingMessage {
            get {
                return ResourceManager.GetString("FragmentAlignmentSettingsPageControl_ProgressEncodingMessage", resourceCulture);
            }
        }
        
        internal static string FragmentAlignmentSettingsPageControl_ProgressMergingMessage {
            get {
                return ResourceManager.GetString("FragmentAlignmentSettingsPageControl_ProgressMergingMessage", resourceCulture);
            }
        }
        
        internal static string FragmentAlignmentSettingsPageControl_ProgressSavingMessage {
            get {
                return ResourceManager.GetString("FragmentAlignmentSettingsPageControl_ProgressSavingMessage", resourceCulture);
            }
        }
        
        internal static string GeneralMaintenanceSettingsPageControl_InvalidValue {
            get {
                return ResourceManager.GetString("GeneralMaintenanceSettingsPageControl_InvalidValue", resourceCulture);
            }
        }
        
        internal static string GeneralTranslationMemoryPropertiesControl_Error_FailedToCreateDirectory {
            get {
                return ResourceManager.GetString("GeneralTranslationMemoryPropertiesControl_Error_FailedToCreateDirectory", resourceCulture);
            }
        }
        
        internal static string GeneralTranslationMemoryPropertiesControl_Error_InvalidLocationWithMessage {
            get {
                return ResourceManager.GetString("GeneralTranslationMemoryPropertiesControl_Error_InvalidLocationWithMessage", resourceCulture);
            }
        }
        
        internal static string GeneralTranslationMemoryPropertiesControl_Error_InvalidTmLocation {
            get {
                return ResourceManager.GetString("GeneralTranslationMemoryPropertiesControl_Error_InvalidTmLocation", resourceCulture);
            }
        }
        
        internal static string GeneralTranslationMemoryPropertiesControl_Error_InvalidTmName {
            get {
                return ResourceManager.GetString("GeneralTranslationMemoryPropertiesControl_Error_InvalidTmName", resourceCulture);
            }
        }
        
        internal static string GeneralTranslationMemoryPropertiesControl_Error_NoLocation {
            get {
                return ResourceManager.GetString("GeneralTranslationMemoryPropertiesControl_Error_NoLocation", resourceCulture);
            }
        }
        
        internal static string GeneralTranslationMemoryPropertiesControl_Error_NoSourceLanguageSelected {
            get {
                return ResourceManager.GetString("GeneralTranslationMemoryPropertiesControl_Error_NoSourceLanguageSelected", resourceCulture);
            }
        }
        
        internal static string GeneralTranslationMemoryPropertiesControl_Error_NoTargetLanguageSelected {
            get {
                return ResourceManager.GetString("GeneralTranslationMemoryPropertiesControl_Error_NoTargetLanguageSelected", resourceCulture);
            }
        }
        
        internal static string GeneralTranslationMemoryPropertiesControl_Error_NoTmName {
            get {
                return ResourceManager.GetString("GeneralTranslationMemoryPropertiesControl_Error_NoTmName", resourceCulture);
            }
        }
        
        internal static string GeneralTranslationMemoryPropertiesControl_Error_SameLanguages {
            get {
                return ResourceManager.GetString("GeneralTranslationMemoryPropertiesControl_Error_SameLanguages", resourceCulture);
            }
        }
        
        internal static string GeneralTranslationMemoryPropertiesControl_NoPermissionToViewTm {
            get {
                return ResourceManager.GetString("GeneralTranslationMemoryPropertiesControl_NoPermissionToViewTm", resourceCulture);
            }
        }
        
        internal static string GeneralTranslationMemoryPropertiesControl_SelectLocationDialog_Description {
            get {
                return ResourceManager.GetString("GeneralTranslationMemoryPropertiesControl_SelectLocationDialog_Description", resourceCulture);
            }
        }
        
        internal static string LanguageResourceBundleDialog_DeleteBundle {
            get {
                return ResourceManager.GetString("LanguageResourceBundleDialog_DeleteBundle", resourceCulture);
            }
        }
        
        internal static string LanguageResourceBundleDialog_DeleteBundleQuestion {
            get {
                return ResourceManager.GetString("LanguageResourceBundleDialog_DeleteBundleQuestion", resourceCulture);
            }
        }
        
        internal static string LanguageResourceBundlesView_SelectLanguage {
            get {
                return ResourceManager.GetString("LanguageResourceBundlesView_SelectLanguage", resourceCulture);
            }
        }
        
        internal static string LanguageResourceGroupDialogTitle {
            get {
                return ResourceManager.GetString("LanguageResourceGroupDialogTitle", resourceCulture);
            }
        }
        
        internal static string MaintenanceSession_RibbonPageSize {
            get {
                return ResourceManager.GetString("MaintenanceSession_RibbonPageSize", resourceCulture);
            }
        }
        
        internal static string MaintenanceSession_SearchJobRequest_Name {
            get {
                return ResourceManager.GetString("MaintenanceSession_SearchJobRequest_Name", resourceCulture);
            }
        }
        
        internal static string Maintenance_AddFilterAction_Text {
            get {
                return ResourceManager.GetString("Maintenance_AddFilterAction_Text", resourceCulture);
            }
        }
        
        internal static string Maintenance_AddFilterAction_ToolTip {
            get {
                return ResourceManager.GetString("Maintenance_AddFilterAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string Maintenance_AlignTranslatedDocumentsToActiveMaintenanceSessionAction_Text {
            get {
                return ResourceManager.GetString("Maintenance_AlignTranslatedDocumentsToActiveMaintenanceSessionAction_Text", resourceCulture);
            }
        }
        
        internal static string Maintenance_AlignTranslatedDocumentsToActiveMaintenanceSessionAction_ToolTip {
            get {
                return ResourceManager.GetString("Maintenance_AlignTranslatedDocumentsToActiveMaintenanceSessionAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string Maintenance_ApplyFilterAction_Text {
            get {
                return ResourceManager.GetString("Maintenance_ApplyFilterAction_Text", resourceCulture);
            }
        }
        
        internal static string Maintenance_ApplyFilterAction_ToolTip {
            get {
                return ResourceManager.GetString("Maintenance_ApplyFilterAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string Maintenance_CannotCommit_InvalidChanges {
            get {
                return ResourceManager.GetString("Maintenance_CannotCommit_InvalidChanges", resourceCulture);
            }
        }
        
        internal static string Maintenance_CannotPerformAction_PendingChanges {
            get {
                return ResourceManager.GetString("Maintenance_CannotPerformAction_PendingChanges", resourceCulture);
            }
        }
        
        internal static string Maintenance_CommitChangesAndClearSearchAction_Text {
            get {
                return ResourceManager.GetString("Maintenance_CommitChangesAndClearSearchAction_Text", resourceCulture);
            }
        }
        
        internal static string Maintenance_CommitChangesAndClearSearchAction_ToolTip {
            get {
                return ResourceManager.GetString("Maintenance_CommitChangesAndClearSearchAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string Maintenance_CommitChangesAndReApplySearchAction_Text {
            get {
                return ResourceManager.GetString("Maintenance_CommitChangesAndReApplySearchAction_Text", resourceCulture);
            }
        }
        
        internal static string Maintenance_CommitChangesAndReApplySearchAction_ToolTip {
            get {
                return ResourceManager.GetString("Maintenance_CommitChangesAndReApplySearchAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string Maintenance_DeleteFilterAction_Text {
            get {
                return ResourceManager.GetString("Maintenance_DeleteFilterAction_Text", resourceCulture);
            }
        }
        
        internal static string Maintenance_DeleteFilterAction_ToolTip {
            get {
                return ResourceManager.GetString("Maintenance_DeleteFilterAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string Maintenance_DiscardChangesToTranslationUnitAction_Text {
            get {
                return ResourceManager.GetString("Maintenance_DiscardChangesToTranslationUnitAction_Text", resourceCulture);
            }
        }
        
        internal static string Maintenance_DiscardChangesToTranslationUnitAction_ToolTip {
            get {
                return ResourceManager.GetString("Maintenance_DiscardChangesToTranslationUnitAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string Maintenance_ExportFiltersToFileAction_Text {
            get {
                return ResourceManager.GetString("Maintenance_ExportFiltersToFileAction_Text", resourceCulture);
            }
        }
        
        internal static string Maintenance_ExportFiltersToFileAction_ToolTip {
            get {
                return ResourceManager.GetString("Maintenance_ExportFiltersToFileAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string Maintenance_ExportFromActiveMaintenanceSessionAction_Text {
            get {
                return ResourceManager.GetString("Maintenance_ExportFromActiveMaintenanceSessionAction_Text", resourceCulture);
            }
        }
        
        internal static string Maintenance_ExportFromActiveMaintenanceSessionAction_ToolTip {
            get {
                return ResourceManager.GetString("Maintenance_ExportFromActiveMaintenanceSessionAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string Maintenance_ImportFiltersFromFileAction_Text {
            get {
                return ResourceManager.GetString("Maintenance_ImportFiltersFromFileAction_Text", resourceCulture);
            }
        }
        
        internal static string Maintenance_ImportFiltersFromFileAction_ToolTip {
            get {
                return ResourceManager.GetString("Maintenance_ImportFiltersFromFileAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string Maintenance_ImportToActiveMaintenanceSessionAction_Text {
            get {
                return ResourceManager.GetString("Maintenance_ImportToActiveMaintenanceSessionAction_Text", resourceCulture);
            }
        }
        
        internal static string Maintenance_ImportToActiveMaintenanceSessionAction_ToolTip {
            get {
                return ResourceManager.GetString("Maintenance_ImportToActiveMaintenanceSessionAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string Maintenance_PageSizeRibbonToolTip {
            get {
                return ResourceManager.GetString("Maintenance_PageSizeRibbonToolTip", resourceCulture);
            }
        }
        
        internal static string Maintenance_RevertToSavedFilterAction_Text {
            get {
                return ResourceManager.GetString("Maintenance_RevertToSavedFilterAction_Text", resourceCulture);
            }
        }
        
        internal static string Maintenance_RevertToSavedFilterAction_ToolTip {
            get {
                return ResourceManager.GetString("Maintenance_RevertToSavedFilterAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string Maintenance_SaveFilterAction_Text {
            get {
                return ResourceManager.GetString("Maintenance_SaveFilterAction_Text", resourceCulture);
            }
        }
        
        internal static string Maintenance_SaveFilterAction_ToolTip {
            get {
                return ResourceManager.GetString("Maintenance_SaveFilterAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string Maintenance_SearchFirstPageAction_Text {
            get {
                return ResourceManager.GetString("Maintenance_SearchFirstPageAction_Text", resourceCulture);
            }
        }
        
        internal static string Maintenance_SearchFirstPageAction_ToolTip {
            get {
                return ResourceManager.GetString("Maintenance_SearchFirstPageAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string Maintenance_SearchLastPageAction_Text {
            get {
                return ResourceManager.GetString("Maintenance_SearchLastPageAction_Text", resourceCulture);
            }
        }
        
        internal static string Maintenance_SearchLastPageAction_ToolTip {
            get {
                return ResourceManager.GetString("Maintenance_SearchLastPageAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string Maintenance_SearchNextPageAction_Text {
            get {
                return ResourceManager.GetString("Maintenance_SearchNextPageAction_Text", resourceCulture);
            }
        }
        
        internal static string Maintenance_SearchNextPageAction_ToolTip {
            get {
                return ResourceManager.GetString("Maintenance_SearchNextPageAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string Maintenance_SearchPreviousPageAction_Text {
            get {
                return ResourceManager.GetString("Maintenance_SearchPreviousPageAction_Text", resourceCulture);
            }
        }
        
        internal static string Maintenance_SearchPreviousPageAction_ToolTip {
            get {
                return ResourceManager.GetString("Maintenance_SearchPreviousPageAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string Maintenance_SetNoTextTagDisplayModeAction_Text {
            get {
                return ResourceManager.GetString("Maintenance_SetNoTextTagDisplayModeAction_Text", resourceCulture);
            }
        }
        
        internal static string Maintenance_SetNoTextTagDisplayModeAction_ToolTip {
            get {
                return ResourceManager.GetString("Maintenance_SetNoTextTagDisplayModeAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string Maintenance_SetTagIdTagDisplayModeAction_Text {
            get {
                return ResourceManager.GetString("Maintenance_SetTagIdTagDisplayModeAction_Text", resourceCulture);
            }
        }
        
        internal static string Maintenance_SetTagIdTagDisplayModeAction_ToolTip {
            get {
                return ResourceManager.GetString("Maintenance_SetTagIdTagDisplayModeAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string Maintenance_SettingsPageCategory {
            get {
                return ResourceManager.GetString("Maintenance_SettingsPageCategory", resourceCulture);
            }
        }
        
        internal static string Maintenance_SettingsPageCategory_Description {
            get {
                return ResourceManager.GetString("Maintenance_SettingsPageCategory_Description", resourceCulture);
            }
        }
        
        internal static string Maintenance_SettingsPage_General {
            get {
                return ResourceManager.GetString("Maintenance_SettingsPage_General", resourceCulture);
            }
        }
        
        internal static string Maintenance_SettingsPage_General_Description {
            get {
                return ResourceManager.GetString("Maintenance_SettingsPage_General_Description", resourceCulture);
            }
        }
        
        internal static string Maintenance_ShowMaintenanceWhitespaceCharactersAction_Text {
            get {
                return ResourceManager.GetString("Maintenance_ShowMaintenanceWhitespaceCharactersAction_Text", resourceCulture);
            }
        }
        
        internal static string Maintenance_ShowMaintenanceWhitespaceCharactersAction_ToolTip {
            get {
                return ResourceManager.GetString("Maintenance_ShowMaintenanceWhitespaceCharactersAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string Maintenance_ShowManagementObjectPropertiesAction_Text {
            get {
                return ResourceManager.GetString("Maintenance_ShowManagementObjectPropertiesAction_Text", resourceCulture);
            }
        }
        
        internal static string Maintenance_ShowManagementObjectPropertiesAction_ToolTip {
            get {
                return ResourceManager.GetString("Maintenance_ShowManagementObjectPropertiesAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string Maintenance_ShowPropertiesOfActiveMaintenanceSessionAction_Text {
            get {
                return ResourceManager.GetString("Maintenance_ShowPropertiesOfActiveMaintenanceSessionAction_Text", resourceCulture);
            }
        }
        
        internal static string Maintenance_ShowPropertiesOfActiveMaintenanceSessionAction_ToolTip {
            get {
                return ResourceManager.GetString("Maintenance_ShowPropertiesOfActiveMaintenanceSessionAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string MeasurementUnitView_PlaceholderText {
            get {
                return ResourceManager.GetString("MeasurementUnitView_PlaceholderText", resourceCulture);
            }
        }
        
        internal static string MeasurementUnitsView_DuplicatesError {
            get {
                return ResourceManager.GetString("MeasurementUnitsView_DuplicatesError", resourceCulture);
            }
        }
        
        internal static string MeasurementUnitsView_FormatError {
            get {
                return ResourceManager.GetString("MeasurementUnitsView_FormatError", resourceCulture);
            }
        }
        
        internal static string MeasurementUnitsView_NumbersNotAllowed {
            get {
                return ResourceManager.GetString("MeasurementUnitsView_NumbersNotAllowed", resourceCulture);
            }
        }
        
        internal static string MeasurementUnitsView_WhitespaceNotAllowed {
            get {
                return ResourceManager.GetString("MeasurementUnitsView_WhitespaceNotAllowed", resourceCulture);
            }
        }
        
        internal static string NewLanguageResourceGroupAction_Text {
            get {
                return ResourceManager.GetString("NewLanguageResourceGroupAction_Text", resourceCulture);
            }
        }
        
        internal static string NewLanguageResourceGroupAction_ToolTip {
            get {
                return ResourceManager.GetString("NewLanguageResourceGroupAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string NewServerBasedTranslationMemoryAction_Text {
            get {
                return ResourceManager.GetString("NewServerBasedTranslationMemoryAction_Text", resourceCulture);
            }
        }
        
        internal static string NewServerBasedTranslationMemoryAction_ToolTip {
            get {
                return ResourceManager.GetString("NewServerBasedTranslationMemoryAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string NewServerBasedTranslationMemoryFromAction_Text {
            get {
                return ResourceManager.GetString("NewServerBasedTranslationMemoryFromAction_Text", resourceCulture);
            }
        }
        
        internal static string NewServerBasedTranslationMemoryFromAction_ToolTip {
            get {
                return ResourceManager.GetString("NewServerBasedTranslationMemoryFromAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string NewTranslationMemoryAction_Text {
            get {
                return ResourceManager.GetString("NewTranslationMemoryAction_Text", resourceCulture);
            }
        }
        
        internal static string NewTranslationMemoryAction_ToolTip {
            get {
                return ResourceManager.GetString("NewTranslationMemoryAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string NewTranslationMemoryFromAction_Text {
            get {
                return ResourceManager.GetString("NewTranslationMemoryFromAction_Text", resourceCulture);
            }
        }
        
        internal static string NewTranslationMemoryFromAction_ToolTip {
            get {
                return ResourceManager.GetString("NewTranslationMemoryFromAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string NoTranslationMemoryFilterSet {
            get {
                return ResourceManager.GetString("NoTranslationMemoryFilterSet", resourceCulture);
            }
        }
        
        internal static string NumbersSeparatorsView_DuplicatesError {
            get {
                return ResourceManager.GetString("NumbersSeparatorsView_DuplicatesError", resourceCulture);
            }
        }
        
        internal static string NumbersSeparatorsView_FormatError {
            get {
                return ResourceManager.GetString("NumbersSeparatorsView_FormatError", resourceCulture);
            }
        }
        
        internal static string NumbersSeparatorsView_PlaceholderText {
            get {
                return ResourceManager.GetString("NumbersSeparatorsView_PlaceholderText", resourceCulture);
            }
        }
        
        internal static string OpenLanguageResourceGroupAction_Text {
            get {
                return ResourceManager.GetString("OpenLanguageResourceGroupAction_Text", resourceCulture);
            }
        }
        
        internal static string OpenLanguageResourceGroupAction_ToolTip {
            get {
                return ResourceManager.GetString("OpenLanguageResourceGroupAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string OpenMaintenanceSessionAction_Text {
            get {
                return ResourceManager.GetString("OpenMaintenanceSessionAction_Text", resourceCulture);
            }
        }
        
        internal static string OpenMaintenanceSessionAction_ToolTip {
            get {
                return ResourceManager.GetString("OpenMaintenanceSessionAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string OpenServerBasedTmWizard_SelectTmPage_Description {
            get {
                return ResourceManager.GetString("OpenServerBasedTmWizard_SelectTmPage_Description", resourceCulture);
            }
        }
        
        internal static string OpenServerBasedTmWizard_SelectTmPage_Name {
            get {
                return ResourceManager.GetString("OpenServerBasedTmWizard_SelectTmPage_Name", resourceCulture);
            }
        }
        
        internal static string OpenServerBasedTmWizard_Title {
            get {
                return ResourceManager.GetString("OpenServerBasedTmWizard_Title", resourceCulture);
            }
        }
        
        internal static string OpenServerBasedTranslationMemoryAction_Text {
            get {
                return ResourceManager.GetString("OpenServerBasedTranslationMemoryAction_Text", resourceCulture);
            }
        }
        
        internal static string OpenServerBasedTranslationMemoryAction_ToolTip {
            get {
                return ResourceManager.GetString("OpenServerBasedTranslationMemoryAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string OpenTranslationMemoryAction_Text {
            get {
                return ResourceManager.GetString("OpenTranslationMemoryAction_Text", resourceCulture);
            }
        }
        
        internal static string OpenTranslationMemoryAction_ToolTip {
            get {
                return ResourceManager.GetString("OpenTranslationMemoryAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string OpenTranslationMemory_TMNotAvailable {
            get {
                return ResourceManager.GetString("OpenTranslationMemory_TMNotAvailable", resourceCulture);
            }
        }
        
        internal static string OpenTranslationMemory_TMNotFoundToRemove {
            get {
                return ResourceManager.GetString("OpenTranslationMemory_TMNotFoundToRemove", resourceCulture);
            }
        }
        
        internal static string RecognizersEditorDialog_CorrectErrors {
            get {
                return ResourceManager.GetString("RecognizersEditorDialog_CorrectErrors", resourceCulture);
            }
        }
        
        internal static string RecomputeFuzzyIndexStatisticsJobRequest_Name {
            get {
                return ResourceManager.GetString("RecomputeFuzzyIndexStatisticsJobRequest_Name", resourceCulture);
            }
        }
        
        internal static string RefreshServerBasedTranslationMemoryAction_Text {
            get {
                return ResourceManager.GetString("RefreshServerBasedTranslationMemoryAction_Text", resourceCulture);
            }
        }
        
        internal static string RefreshServerBasedTranslationMemoryAction_ToolTip {
            get {
                return ResourceManager.GetString("RefreshServerBasedTranslationMemoryAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string RegularTmSearcher_PageNotAvailable {
            get {
                return ResourceManager.GetString("RegularTmSearcher_PageNotAvailable", resourceCulture);
            }
        }
        
        internal static string RegularTmSearcher_StateCouldNotBeRestored {
            get {
                return ResourceManager.GetString("RegularTmSearcher_StateCouldNotBeRestored", resourceCulture);
            }
        }
        
        internal static string RemoveAllTranslationMemoriesAction_Text {
            get {
                return ResourceManager.GetString("RemoveAllTranslationMemoriesAction_Text", resourceCulture);
            }
        }
        
        internal static string RemoveAllTranslationMemoriesAction_ToolTip {
            get {
                return ResourceManager.GetString("RemoveAllTranslationMemoriesAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string RemoveManagementObjectAction_Text {
            get {
                return ResourceManager.GetString("RemoveManagementObjectAction_Text", resourceCulture);
            }
        }
        
        internal static string RemoveManagementObjectAction_ToolTip {
            get {
                return ResourceManager.GetString("RemoveManagementObjectAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string SaveFilterAction_CouldNotSaveFilter {
            get {
                return ResourceManager.GetString("SaveFilterAction_CouldNotSaveFilter", resourceCulture);
            }
        }
        
        internal static string SearchReplaceEditActionDisplayInfo_DisplayStringBaseFormat {
            get {
                return ResourceManager.GetString("SearchReplaceEditActionDisplayInfo_DisplayStringBaseFormat", resourceCulture);
            }
        }
        
        internal static string SearchReplaceEditActionDisplayInfo_MatchCase {
            get {
                return ResourceManager.GetString("SearchReplaceEditActionDisplayInfo_MatchCase", resourceCulture);
            }
        }
        
        internal static string SearchReplaceEditActionDisplayInfo_Source {
            get {
                return ResourceManager.GetString("SearchReplaceEditActionDisplayInfo_Source", resourceCulture);
            }
        }
        
        internal static string SearchReplaceEditActionDisplayInfo_Target {
            get {
                return ResourceManager.GetString("SearchReplaceEditActionDisplayInfo_Target", resourceCulture);
            }
        }
        
        internal static string SearchReplaceEditActionDisplayInfo_TypeDisplayName {
            get {
                return ResourceManager.GetString("SearchReplaceEditActionDisplayInfo_TypeDisplayName", resourceCulture);
            }
        }
        
        internal static string SearchReplaceEditActionDisplayInfo_UseRegEx {
            get {
                return ResourceManager.GetString("SearchReplaceEditActionDisplayInfo_UseRegEx", resourceCulture);
            }
        }
        
        internal static string ServerBasedTranslationMemoryWizard_CreatingPage_Description {
            get {
                return ResourceManager.GetString("ServerBasedTranslationMemoryWizard_CreatingPage_Description", resourceCulture);
            }
        }
        
        internal static string ServerBasedTranslationMemoryWizard_CreatingPage_Name {
            get {
                return ResourceManager.GetString("ServerBasedTranslationMemoryWizard_CreatingPage_Name", resourceCulture);
            }
        }
        
        internal static string ServerBasedTranslationMemoryWizard_FieldsPage_Description {
            get {
                return ResourceManager.GetString("ServerBasedTranslationMemoryWizard_FieldsPage_Description", resourceCulture);
            }
        }
        
        internal static string ServerBasedTranslationMemoryWizard_FieldsPage_Name {
            get {
                return ResourceManager.GetString("ServerBasedTranslationMemoryWizard_FieldsPage_Name", resourceCulture);
            }
        }
        
        internal static string ServerBasedTranslationMemoryWizard_GeneralPage_Description {
            get {
                return ResourceManager.GetString("ServerBasedTranslationMemoryWizard_GeneralPage_Description", resourceCulture);
            }
        }
        
        internal static string ServerBasedTranslationMemoryWizard_GeneralPage_Name {
            get {
                return ResourceManager.GetString("ServerBasedTranslationMemoryWizard_GeneralPage_Name", resourceCulture);
            }
        }
        
        internal static string ServerBasedTranslationMemoryWizard_LanguageDirectionsPage_Description {
            get {
                return ResourceManager.GetString("ServerBasedTranslationMemoryWizard_LanguageDirectionsPage_Description", resourceCulture);
            }
        }
        
        internal static string ServerBasedTranslationMemoryWizard_LanguageDirectionsPage_Name {
            get {
                return ResourceManager.GetString("ServerBasedTranslationMemoryWizard_LanguageDirectionsPage_Name", resourceCulture);
            }
        }
        
        internal static string ServerBasedTranslationMemoryWizard_LanguageResourcePage_Description {
            get {
                return ResourceManager.GetString("ServerBasedTranslationMemoryWizard_LanguageResourcePage_Description", resourceCulture);
            }
        }
        
        internal static string ServerBasedTranslationMemoryWizard_LanguageResourcePage_Name {
            get {
                return ResourceManager.GetString("ServerBasedTranslationMemoryWizard_LanguageResourcePage_Name", resourceCulture);
            }
        }
        
        internal static string ServerBasedTranslationMemoryWizard_NoServer {
            get {
                return ResourceManager.GetString("ServerBasedTranslationMemoryWizard_NoServer", resourceCulture);
            }
        }
        
        internal static string ServerBasedTranslationMemoryWizard_NoName {
            get {
                return ResourceManager.GetString("ServerBasedTranslationMemoryWizard_NoName", resourceCulture);
            }
        }
        
        internal static string ServerBasedTranslationMemoryWizard_NoLanguageDirections {
            get {
                return ResourceManager.GetString("ServerBasedTranslationMemoryWizard_NoLanguageDirections", resourceCulture);
            }
        }
        
        internal static string ServerBasedTranslationMemoryWizard_ServerHoldsNone {
            get {
                return ResourceManager.GetString("ServerBasedTranslationMemoryWizard_ServerHoldsNone", resourceCulture);
            }
        }
        
        internal static string ServerBasedTranslationMemoryWizard_Title {
            get {
                return ResourceManager.GetString("ServerBasedTranslationMemoryWizard_Title", resourceCulture);
            }
        }
        
        internal static string TMMaintenanceView_StatusBar_InsertLabel {
            get {
                return ResourceManager.GetString("TMMaintenanceView_StatusBar_InsertLabel", resourceCulture);
            }
        }
        
        internal static string TMMaintenanceView_StatusBar_InsertTooltip {
            get {
                return ResourceManager.GetString("TMMaintenanceView_StatusBar_InsertTooltip", resourceCulture);
            }
        }
        
        internal static string TMMaintenanceView_StatusBar_OverwriteLabel {
            get {
                return ResourceManager.GetString("TMMaintenanceView_StatusBar_OverwriteLabel", resourceCulture);
            }
        }
        
        internal static string TMMaintenanceView_StatusBar_OverwriteToolTip {
            get {
                return ResourceManager.GetString("TMMaintenanceView_StatusBar_OverwriteToolTip", resourceCulture);
            }
        }
        
        internal static string TM_FilterDropDown_Name {
            get {
                return ResourceManager.GetString("TM_FilterDropDown_Name", resourceCulture);
            }
        }
        
        internal static string TimeFormatSpecifiersType_AMPM {
            get {
                return ResourceManager.GetString("TimeFormatSpecifiersType_AMPM", resourceCulture);
            }
        }
        
        internal static string TimeFormatSpecifiersType_Hour {
            get {
                return ResourceManager.GetString("TimeFormatSpecifiersType_Hour", resourceCulture);
            }
        }
        
        internal static string TimeFormatSpecifiersType_Minute {
            get {
                return ResourceManager.GetString("TimeFormatSpecifiersType_Minute", resourceCulture);
            }
        }
        
        internal static string TimeFormatSpecifiersType_Seconds {
            get {
                return ResourceManager.GetString("TimeFormatSpecifiersType_Seconds", resourceCulture);
            }
        }
        
        internal static string TmMustBeFileBasedOrServerBased {
            get {
                return ResourceManager.GetString("TmMustBeFileBasedOrServerBased", resourceCulture);
            }
        }
        
        internal static string TmmFieldValuesViewPart_Description {
            get {
                return ResourceManager.GetString("TmmFieldValuesViewPart_Description", resourceCulture);
            }
        }
        
        internal static string TmmFieldValuesViewPart_Name {
            get {
                return ResourceManager.GetString("TmmFieldValuesViewPart_Name", resourceCulture);
            }
        }
        
        internal static string TmmFilterSearchViewPart_Description {
            get {
                return ResourceManager.GetString("TmmFilterSearchViewPart_Description", resourceCulture);
            }
        }
        
        internal static string TmmFilterSearchViewPart_Name {
            get {
                return ResourceManager.GetString("TmmFilterSearchViewPart_Name", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryBatchDeleteWizard_BatchDeleteJobWizardPage_Description {
            get {
                return ResourceManager.GetString("TranslationMemoryBatchDeleteWizard_BatchDeleteJobWizardPage_Description", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryBatchDeleteWizard_BatchDeleteJobWizardPage_Name {
            get {
                return ResourceManager.GetString("TranslationMemoryBatchDeleteWizard_BatchDeleteJobWizardPage_Name", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryBatchDeleteWizard_DeleteScriptPage_Description {
            get {
                return ResourceManager.GetString("TranslationMemoryBatchDeleteWizard_DeleteScriptPage_Description", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryBatchDeleteWizard_DeleteScriptPage_Name {
            get {
                return ResourceManager.GetString("TranslationMemoryBatchDeleteWizard_DeleteScriptPage_Name", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryBatchDeleteWizard_Title {
            get {
                return ResourceManager.GetString("TranslationMemoryBatchDeleteWizard_Title", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryBatchEditWizard_EditScriptPage_Description {
            get {
                return ResourceManager.GetString("TranslationMemoryBatchEditWizard_EditScriptPage_Description", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryBatchEditWizard_EditScriptPage_Name {
            get {
                return ResourceManager.GetString("TranslationMemoryBatchEditWizard_EditScriptPage_Name", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryBatchEditWizard_Title {
            get {
                return ResourceManager.GetString("TranslationMemoryBatchEditWizard_Title", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryExportAction_Text {
            get {
                return ResourceManager.GetString("TranslationMemoryExportAction_Text", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryExportAction_ToolTip {
            get {
                return ResourceManager.GetString("TranslationMemoryExportAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryExportWizard_BatchEditJobWizardPage_Description {
            get {
                return ResourceManager.GetString("TranslationMemoryExportWizard_BatchEditJobWizardPage_Description", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryExportWizard_BatchEditJobWizardPage_Name {
            get {
                return ResourceManager.GetString("TranslationMemoryExportWizard_BatchEditJobWizardPage_Name", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryExportWizard_ExportingPage_Description {
            get {
                return ResourceManager.GetString("TranslationMemoryExportWizard_ExportingPage_Description", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryExportWizard_ExportingPage_Name {
            get {
                return ResourceManager.GetString("TranslationMemoryExportWizard_ExportingPage_Name", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryExportWizard_SettingsPage_Description {
            get {
                return ResourceManager.GetString("TranslationMemoryExportWizard_SettingsPage_Description", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryExportWizard_SettingsPage_Name {
            get {
                return ResourceManager.GetString("TranslationMemoryExportWizard_SettingsPage_Name", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryExportWizard_Title {
            get {
                return ResourceManager.GetString("TranslationMemoryExportWizard_Title", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryExport_ExportFileDialogTitle {
            get {
                return ResourceManager.GetString("TranslationMemoryExport_ExportFileDialogTitle", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryExport_ExportFileFilter {
            get {
                return ResourceManager.GetString("TranslationMemoryExport_ExportFileFilter", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryFieldDefinitionsControl_CorrectErrors {
            get {
                return ResourceManager.GetString("TranslationMemoryFieldDefinitionsControl_CorrectErrors", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryFieldDefinitionsControl_FieldChangesWarningMessage {
            get {
                return ResourceManager.GetString("TranslationMemoryFieldDefinitionsControl_FieldChangesWarningMessage", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportAction_Text {
            get {
                return ResourceManager.GetString("TranslationMemoryImportAction_Text", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportAction_ToolTip {
            get {
                return ResourceManager.GetString("TranslationMemoryImportAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_ImportingPage_ImportFailed {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_ImportingPage_ImportFailed", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_ImportingPage_PreparingImport {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_ImportingPage_PreparingImport", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_ImportingPage_Reorganizing_Checking {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_ImportingPage_Reorganizing_Checking", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_ImportingPage_Reorganizing_Done {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_ImportingPage_Reorganizing_Done", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_ImportingPage_Reorganizing_NotNecessary {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_ImportingPage_Reorganizing_NotNecessary", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_ImportingPage_Reorganizing_Recomputing {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_ImportingPage_Reorganizing_Recomputing", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_ImportingPage_Status {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_ImportingPage_Status", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_ImportingPage_TmServiceStatus {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_ImportingPage_TmServiceStatus", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_ImportingPage_WaitForServer {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_ImportingPage_WaitForServer", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_LegacyFile {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_LegacyFile", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_SelectFilesPage_NoFilesError {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_SelectFilesPage_NoFilesError", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryManagerView_FilterDropDownToolBarLabel {
            get {
                return ResourceManager.GetString("TranslationMemoryManagerView_FilterDropDownToolBarLabel", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryManagerView_FilterToolBar {
            get {
                return ResourceManager.GetString("TranslationMemoryManagerView_FilterToolBar", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryManagerView_FilterToolBar_Description {
            get {
                return ResourceManager.GetString("TranslationMemoryManagerView_FilterToolBar_Description", resourceCulture);
            }
        }
        
        internal static string TmExplorer_LanguageResourceGroupsFolder {
            get {
                return ResourceManager.GetString("TmExplorer_LanguageResourceGroupsFolder", resourceCulture);
            }
        }
        
        internal static string TmExplorer_TranslationMemoriesFolder {
            get {
                return ResourceManager.GetString("TmExplorer_TranslationMemoriesFolder", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryManagerView_Name {
            get {
                return ResourceManager.GetString("TranslationMemoryManagerView_Name", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryPropertiesControl_DefaultResourceGroupItem {
            get {
                return ResourceManager.GetString("TranslationMemoryPropertiesControl_DefaultResourceGroupItem", resourceCulture);
            }
        }
        
        internal static string TranslationMemorySetup_AccessRights {
            get {
                return ResourceManager.GetString("TranslationMemorySetup_AccessRights", resourceCulture);
            }
        }
        
        internal static string TranslationMemorySetup_AccessRights_Description {
            get {
                return ResourceManager.GetString("TranslationMemorySetup_AccessRights_Description", resourceCulture);
            }
        }
        
        internal static string TranslationMemorySetup_Category {
            get {
                return ResourceManager.GetString("TranslationMemorySetup_Category", resourceCulture);
            }
        }
        
        internal static string TranslationMemorySetup_Category_Description {
            get {
                return ResourceManager.GetString("TranslationMemorySetup_Category_Description", resourceCulture);
            }
        }
        
        internal static string TranslationMemorySetup_FieldsAndSettings {
            get {
                return ResourceManager.GetString("TranslationMemorySetup_FieldsAndSettings", resourceCulture);
            }
        }
        
        internal static string TranslationMemorySetup_FieldsAndSettings_Description {
            get {
                return ResourceManager.GetString("TranslationMemorySetup_FieldsAndSettings_Description", resourceCulture);
            }
        }
        
        internal static string TranslationMemorySetup_FragmentAlignment {
            get {
                return ResourceManager.GetString("TranslationMemorySetup_FragmentAlignment", resourceCulture);
            }
        }
        
        internal static string TranslationMemorySetup_FragmentAlignment_Description {
            get {
                return ResourceManager.GetString("TranslationMemorySetup_FragmentAlignment_Description", resourceCulture);
            }
        }
        
        internal static string TranslationMemorySetup_General {
            get {
                return ResourceManager.GetString("TranslationMemorySetup_General", resourceCulture);
            }
        }
        
        internal static string TranslationMemorySetup_General_Description {
            get {
                return ResourceManager.GetString("TranslationMemorySetup_General_Description", resourceCulture);
            }
        }
        
        internal static string TranslationMemorySetup_LanguageDirections_SettingsPageDescription {
            get {
                return ResourceManager.GetString("TranslationMemorySetup_LanguageDirections_SettingsPageDescription", resourceCulture);
            }
        }
        
        internal static string TranslationMemorySetup_LanguageDirections_SettingsPageName {
            get {
                return ResourceManager.GetString("TranslationMemorySetup_LanguageDirections_SettingsPageName", resourceCulture);
            }
        }
        
        internal static string TranslationMemorySetup_LanguageResources {
            get {
                return ResourceManager.GetString("TranslationMemorySetup_LanguageResources", resourceCulture);
            }
        }
        
        internal static string TranslationMemorySetup_LanguageResources_Description {
            get {
                return ResourceManager.GetString("TranslationMemorySetup_LanguageResources_Description", resourceCulture);
            }
        }
        
        internal static string TranslationMemorySetup_Tuning {
            get {
                return ResourceManager.GetString("TranslationMemorySetup_Tuning", resourceCulture);
            }
        }
        
        internal static string TranslationMemorySetup_Tuning_Description {
            get {
                return ResourceManager.GetString("TranslationMemorySetup_Tuning_Description", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryWizard_CreatingPage_Description {
            get {
                return ResourceManager.GetString("TranslationMemoryWizard_CreatingPage_Description", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryWizard_CreatingPage_Name {
            get {
                return ResourceManager.GetString("TranslationMemoryWizard_CreatingPage_Name", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryWizard_FieldsPage_Description {
            get {
                return ResourceManager.GetString("TranslationMemoryWizard_FieldsPage_Description", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryWizard_FieldsPage_Name {
            get {
                return ResourceManager.GetString("TranslationMemoryWizard_FieldsPage_Name", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryWizard_GeneralPage_Description {
            get {
                return ResourceManager.GetString("TranslationMemoryWizard_GeneralPage_Description", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryWizard_GeneralPage_Name {
            get {
                return ResourceManager.GetString("TranslationMemoryWizard_GeneralPage_Name", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryWizard_LanguageResourcePage_Description {
            get {
                return ResourceManager.GetString("TranslationMemoryWizard_LanguageResourcePage_Description", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryWizard_LanguageResourcePage_Name {
            get {
                return ResourceManager.GetString("TranslationMemoryWizard_LanguageResourcePage_Name", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryWizard_Title {
            get {
                return ResourceManager.GetString("TranslationMemoryWizard_Title", resourceCulture);
            }
        }
        
        internal static string TranslationProviderNotUpdatable {
            get {
                return ResourceManager.GetString("TranslationProviderNotUpdatable", resourceCulture);
            }
        }
        
        internal static string TranslationProviderReadOnly {
            get {
                return ResourceManager.GetString("TranslationProviderReadOnly", resourceCulture);
            }
        }
        
        internal static string UnableGenerateUniqueNameInCurrentDirectory {
            get {
                return ResourceManager.GetString("UnableGenerateUniqueNameInCurrentDirectory", resourceCulture);
            }
        }
        
        internal static string UpgradeTranslationMemoryFromAction_Text {
            get {
                return ResourceManager.GetString("UpgradeTranslationMemoryFromAction_Text", resourceCulture);
            }
        }
        
        internal static string UpgradeTranslationMemoryFromAction_ToolTip {
            get {
                return ResourceManager.GetString("UpgradeTranslationMemoryFromAction_ToolTip", resourceCulture);
            }
        }
        
        internal static string WizardControl_ProgressPreparingMessage {
            get {
                return ResourceManager.GetString("WizardControl_ProgressPreparingMessage", resourceCulture);
            }
        }
        
        internal static string WordListEditor_ContainsCommas {
            get {
                return ResourceManager.GetString("WordListEditor_ContainsCommas", resourceCulture);
            }
        }
        
        internal static string WordListEditor_DialogTextFilter {
            get {
                return ResourceManager.GetString("WordListEditor_DialogTextFilter", resourceCulture);
            }
        }
        
        internal static string WordListEditor_Duplicate {
            get {
                return ResourceManager.GetString("WordListEditor_Duplicate", resourceCulture);
            }
        }
        
        internal static string WordListEditor_Empty {
            get {
                return ResourceManager.GetString("WordListEditor_Empty", resourceCulture);
            }
        }
        
        internal static string WordListEditor_PlaceholderText {
            get {
                return ResourceManager.GetString("WordListEditor_PlaceholderText", resourceCulture);
            }
        }
        
        internal static string TmFiltersFile_NotAFiltersFile {
            get {
                return ResourceManager.GetString("TmFiltersFile_NotAFiltersFile", resourceCulture);
            }
        }
        
        internal static string TmFiltersFile_FileFilter {
            get {
                return ResourceManager.GetString("TmFiltersFile_FileFilter", resourceCulture);
            }
        }
        
        internal static string TmFilterDialog_OK {
            get {
                return ResourceManager.GetString("TmFilterDialog_OK", resourceCulture);
            }
        }
        
        internal static string TmFilterDialog_Cancel {
            get {
                return ResourceManager.GetString("TmFilterDialog_Cancel", resourceCulture);
            }
        }
        
        internal static string TmFilterExportDialog_NoFilters {
            get {
                return ResourceManager.GetString("TmFilterExportDialog_NoFilters", resourceCulture);
            }
        }
        
        internal static string TmFilterImportDialog_NotImported {
            get {
                return ResourceManager.GetString("TmFilterImportDialog_NotImported", resourceCulture);
            }
        }
        
        internal static string NamedTmFilter_DefaultName {
            get {
                return ResourceManager.GetString("NamedTmFilter_DefaultName", resourceCulture);
            }
        }
        
        internal static string NamedTmFilter_NameNotUnique {
            get {
                return ResourceManager.GetString("NamedTmFilter_NameNotUnique", resourceCulture);
            }
        }
        
        internal static string NamedTmFilter_NameRequired {
            get {
                return ResourceManager.GetString("NamedTmFilter_NameRequired", resourceCulture);
            }
        }
        
        internal static string OpenTranslationMemory_FileNotFound {
            get {
                return ResourceManager.GetString("OpenTranslationMemory_FileNotFound", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryWizard_FileExists {
            get {
                return ResourceManager.GetString("TranslationMemoryWizard_FileExists", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_SelectFilesPage_Name {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_SelectFilesPage_Name", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_SelectFilesPage_Description {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_SelectFilesPage_Description", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_SelectFilesPage_Add {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_SelectFilesPage_Add", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_SelectFilesPage_Remove {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_SelectFilesPage_Remove", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_SelectFilesPage_Filter {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_SelectFilesPage_Filter", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_AlignmentOptionsPage_Name {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_AlignmentOptionsPage_Name", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_AlignmentOptionsPage_Description {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_AlignmentOptionsPage_Description", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_GeneralOptionsPage_Name {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_GeneralOptionsPage_Name", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_GeneralOptionsPage_Description {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_GeneralOptionsPage_Description", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_GeneralOptionsPage_ExistingUnits {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_GeneralOptionsPage_ExistingUnits", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_GeneralOptionsPage_ExistingFields {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_GeneralOptionsPage_ExistingFields", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_GeneralOptionsPage_UnknownFields {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_GeneralOptionsPage_UnknownFields", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_GeneralOptionsPage_PlainText {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_GeneralOptionsPage_PlainText", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_GeneralOptionsPage_CheckSublanguages {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_GeneralOptionsPage_CheckSublanguages", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_GeneralOptionsPage_ExportInvalid {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_GeneralOptionsPage_ExportInvalid", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_GeneralOptionsPage_Browse {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_GeneralOptionsPage_Browse", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_GeneralOptionsPage_ExportFilter {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_GeneralOptionsPage_ExportFilter", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_GeneralOptionsPage_ExportPathRequired {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_GeneralOptionsPage_ExportPathRequired", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_TmxOptionsPage_Name {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_TmxOptionsPage_Name", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_TmxOptionsPage_Description {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_TmxOptionsPage_Description", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_TmxOptionsPage_Filter {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_TmxOptionsPage_Filter", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_TmxOptionsPage_ProcessingMode {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_TmxOptionsPage_ProcessingMode", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_DocumentOptionsPage_Name {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_DocumentOptionsPage_Name", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_DocumentOptionsPage_Description {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_DocumentOptionsPage_Description", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_DocumentOptionsPage_ConfirmationLevels {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_DocumentOptionsPage_ConfirmationLevels", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_DocumentOptionsPage_UserIdFromFile {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_DocumentOptionsPage_UserIdFromFile", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_DocumentOptionsPage_NoLevel {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_DocumentOptionsPage_NoLevel", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_ImportingPage_Name {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_ImportingPage_Name", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_ImportingPage_Description {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_ImportingPage_Description", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryImportWizard_Title {
            get {
                return ResourceManager.GetString("TranslationMemoryImportWizard_Title", resourceCulture);
            }
        }
        
        internal static string DeleteFieldValueEditActionControl_NoFieldChecked {
            get {
                return ResourceManager.GetString("DeleteFieldValueEditActionControl_NoFieldChecked", resourceCulture);
            }
        }
        
        internal static string EditActionForm_OK {
            get {
                return ResourceManager.GetString("EditActionForm_OK", resourceCulture);
            }
        }
        
        internal static string EditActionForm_Cancel {
            get {
                return ResourceManager.GetString("EditActionForm_Cancel", resourceCulture);
            }
        }
        
        internal static string SearchReplaceEditActionForm_Search {
            get {
                return ResourceManager.GetString("SearchReplaceEditActionForm_Search", resourceCulture);
            }
        }
        
        internal static string SearchReplaceEditActionForm_Replace {
            get {
                return ResourceManager.GetString("SearchReplaceEditActionForm_Replace", resourceCulture);
            }
        }
        
        internal static string SearchReplaceEditActionForm_ApplyTo {
            get {
                return ResourceManager.GetString("SearchReplaceEditActionForm_ApplyTo", resourceCulture);
            }
        }
        
        internal static string SearchReplaceEditActionForm_NoSearchText {
            get {
                return ResourceManager.GetString("SearchReplaceEditActionForm_NoSearchText", resourceCulture);
            }
        }
        
        internal static string ChangeFieldValueEditActionForm_Field {
            get {
                return ResourceManager.GetString("ChangeFieldValueEditActionForm_Field", resourceCulture);
            }
        }
        
        internal static string ChangeFieldValueEditActionForm_Mode {
            get {
                return ResourceManager.GetString("ChangeFieldValueEditActionForm_Mode", resourceCulture);
            }
        }
        
        internal static string ChangeFieldValueEditActionForm_Value {
            get {
                return ResourceManager.GetString("ChangeFieldValueEditActionForm_Value", resourceCulture);
            }
        }
        
        internal static string ChangeFieldValueEditActionForm_NoValue {
            get {
                return ResourceManager.GetString("ChangeFieldValueEditActionForm_NoValue", resourceCulture);
            }
        }
        
        internal static string DeleteTagsEditActionDisplayInfo_TypeDisplayName {
            get {
                return ResourceManager.GetString("DeleteTagsEditActionDisplayInfo_TypeDisplayName", resourceCulture);
            }
        }
        
        internal static string DeleteTagsEditActionDisplayInfo_DisplayStringFormat {
            get {
                return ResourceManager.GetString("DeleteTagsEditActionDisplayInfo_DisplayStringFormat", resourceCulture);
            }
        }
        
        internal static string DeleteTagsEditActionForm_Delete {
            get {
                return ResourceManager.GetString("DeleteTagsEditActionForm_Delete", resourceCulture);
            }
        }
        
        internal static string DeleteTagsEditActionForm_All {
            get {
                return ResourceManager.GetString("DeleteTagsEditActionForm_All", resourceCulture);
            }
        }
        
        internal static string DeleteTagsEditActionForm_KeepTextPlaceholders {
            get {
                return ResourceManager.GetString("DeleteTagsEditActionForm_KeepTextPlaceholders", resourceCulture);
            }
        }
        
        internal static string DeleteTagsEditActionForm_TextPlaceholders {
            get {
                return ResourceManager.GetString("DeleteTagsEditActionForm_TextPlaceholders", resourceCulture);
            }
        }
        
        internal static string DeleteTagsEditActionForm_StandaloneTags {
            get {
                return ResourceManager.GetString("DeleteTagsEditActionForm_StandaloneTags", resourceCulture);
            }
        }
        
        internal static string DeleteTagsEditActionForm_PairedTags {
            get {
                return ResourceManager.GetString("DeleteTagsEditActionForm_PairedTags", resourceCulture);
            }
        }
        
        internal static string EditScriptWizardPageControl_Filter {
            get {
                return ResourceManager.GetString("EditScriptWizardPageControl_Filter", resourceCulture);
            }
        }
        
        internal static string EditScriptWizardPageControl_Actions {
            get {
                return ResourceManager.GetString("EditScriptWizardPageControl_Actions", resourceCulture);
            }
        }
        
        internal static string EditScriptWizardPageControl_Add {
            get {
                return ResourceManager.GetString("EditScriptWizardPageControl_Add", resourceCulture);
            }
        }
        
        internal static string EditScriptWizardPageControl_Edit {
            get {
                return ResourceManager.GetString("EditScriptWizardPageControl_Edit", resourceCulture);
            }
        }
        
        internal static string EditScriptWizardPageControl_Remove {
            get {
                return ResourceManager.GetString("EditScriptWizardPageControl_Remove", resourceCulture);
            }
        }
        
        internal static string EditScriptWizardPageControl_NoActions {
            get {
                return ResourceManager.GetString("EditScriptWizardPageControl_NoActions", resourceCulture);
            }
        }
        
        internal static string DeleteScriptWizardPageControl_Filter {
            get {
                return ResourceManager.GetString("DeleteScriptWizardPageControl_Filter", resourceCulture);
            }
        }
        
        internal static string DeleteScriptWizardPageControl_NoFilter {
            get {
                return ResourceManager.GetString("DeleteScriptWizardPageControl_NoFilter", resourceCulture);
            }
        }
        
        internal static string GeneralTranslationMemorySetupControl_Name {
            get {
                return ResourceManager.GetString("GeneralTranslationMemorySetupControl_Name", resourceCulture);
            }
        }
        
        internal static string GeneralTranslationMemorySetupControl_Description {
            get {
                return ResourceManager.GetString("GeneralTranslationMemorySetupControl_Description", resourceCulture);
            }
        }
        
        internal static string GeneralTranslationMemorySetupControl_Copyright {
            get {
                return ResourceManager.GetString("GeneralTranslationMemorySetupControl_Copyright", resourceCulture);
            }
        }
        
        internal static string GeneralTranslationMemorySetupControl_Server {
            get {
                return ResourceManager.GetString("GeneralTranslationMemorySetupControl_Server", resourceCulture);
            }
        }
        
        internal static string GeneralTranslationMemorySetupControl_Location {
            get {
                return ResourceManager.GetString("GeneralTranslationMemorySetupControl_Location", resourceCulture);
            }
        }
        
        internal static string GeneralTranslationMemorySetupControl_Container {
            get {
                return ResourceManager.GetString("GeneralTranslationMemorySetupControl_Container", resourceCulture);
            }
        }
        
        internal static string GeneralTranslationMemorySetupControl_Languages {
            get {
                return ResourceManager.GetString("GeneralTranslationMemorySetupControl_Languages", resourceCulture);
            }
        }
        
        internal static string GeneralTranslationMemorySetupControl_TranslationUnits {
            get {
                return ResourceManager.GetString("GeneralTranslationMemorySetupControl_TranslationUnits", resourceCulture);
            }
        }
        
        internal static string GeneralTranslationMemorySetupControl_Created {
            get {
                return ResourceManager.GetString("GeneralTranslationMemorySetupControl_Created", resourceCulture);
            }
        }
        
        internal static string GeneralTranslationMemorySetupControl_CharacterBasedIndices {
            get {
                return ResourceManager.GetString("GeneralTranslationMemorySetupControl_CharacterBasedIndices", resourceCulture);
            }
        }
        
        internal static string AccessRightsSettingsControl_ConfirmPassword {
            get {
                return ResourceManager.GetString("AccessRightsSettingsControl_ConfirmPassword", resourceCulture);
            }
        }
        
        internal static string AccessRightsSettingsControl_Password {
            get {
                return ResourceManager.GetString("AccessRightsSettingsControl_Password", resourceCulture);
            }
        }
        
        internal static string AccessRightsSettingsControl_PasswordRequired {
            get {
                return ResourceManager.GetString("AccessRightsSettingsControl_PasswordRequired", resourceCulture);
            }
        }
        
        internal static string AccessRightsSettingsControl_PasswordsDoNotMatch {
            get {
                return ResourceManager.GetString("AccessRightsSettingsControl_PasswordsDoNotMatch", resourceCulture);
            }
        }
        
        internal static string TuningSettingsPageControl_Recompute {
            get {
                return ResourceManager.GetString("TuningSettingsPageControl_Recompute", resourceCulture);
            }
        }
        
        internal static string TuningSettingsPageControl_Reindex {
            get {
                return ResourceManager.GetString("TuningSettingsPageControl_Reindex", resourceCulture);
            }
        }
        
        internal static string SegmentationRulesDialog_Title {
            get {
                return ResourceManager.GetString("SegmentationRulesDialog_Title", resourceCulture);
            }
        }
        
        internal static string SegmentationRulesDialog_Enabled {
            get {
                return ResourceManager.GetString("SegmentationRulesDialog_Enabled", resourceCulture);
            }
        }
        
        internal static string SegmentationRulesDialog_Description {
            get {
                return ResourceManager.GetString("SegmentationRulesDialog_Description", resourceCulture);
            }
        }
        
        internal static string SegmentationRulesDialog_PrecedingPattern {
            get {
                return ResourceManager.GetString("SegmentationRulesDialog_PrecedingPattern", resourceCulture);
            }
        }
        
        internal static string SegmentationRulesDialog_FollowingPattern {
            get {
                return ResourceManager.GetString("SegmentationRulesDialog_FollowingPattern", resourceCulture);
            }
        }
        
        internal static string SegmentationRulesDialog_InvalidPattern {
            get {
                return ResourceManager.GetString("SegmentationRulesDialog_InvalidPattern", resourceCulture);
            }
        }
        
        internal static string TranslationMemoryManagerView_PaginationGroup {
            get {
                return ResourceManager.GetString("TranslationMemoryManagerView_PaginationGroup", resourceCulture);
            }
        }
    }
}
