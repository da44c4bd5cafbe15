namespace Garletor.TranslationStudio.Packaging {
    using System;
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Garletor.TranslationStudio.Packaging.StringResources", typeof(StringResources).Assembly);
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
        
        internal static string Category_Files {
            get {
                return ResourceManager.GetString("Category_Files", resourceCulture);
            }
        }
        
        internal static string Category_Projects {
            get {
                return ResourceManager.GetString("Category_Projects", resourceCulture);
            }
        }
        
        internal static string CombinedConfirmationLevel_ApprovedSignOff {
            get {
                return ResourceManager.GetString("CombinedConfirmationLevel_ApprovedSignOff", resourceCulture);
            }
        }
        
        internal static string CombinedConfirmationLevel_ApprovedTranslation {
            get {
                return ResourceManager.GetString("CombinedConfirmationLevel_ApprovedTranslation", resourceCulture);
            }
        }
        
        internal static string CombinedConfirmationLevel_InReview {
            get {
                return ResourceManager.GetString("CombinedConfirmationLevel_InReview", resourceCulture);
            }
        }
        
        internal static string CombinedConfirmationLevel_InSignOff {
            get {
                return ResourceManager.GetString("CombinedConfirmationLevel_InSignOff", resourceCulture);
            }
        }
        
        internal static string CombinedConfirmationLevel_InTranslation {
            get {
                return ResourceManager.GetString("CombinedConfirmationLevel_InTranslation", resourceCulture);
            }
        }
        
        internal static string CombinedConfirmationLevel_RejectedSignOff {
            get {
                return ResourceManager.GetString("CombinedConfirmationLevel_RejectedSignOff", resourceCulture);
            }
        }
        
        internal static string CombinedConfirmationLevel_RejectedTranslation {
            get {
                return ResourceManager.GetString("CombinedConfirmationLevel_RejectedTranslation", resourceCulture);
            }
        }
        
        internal static string CombinedConfirmationLevel_Translated {
            get {
                return ResourceManager.GetString("CombinedConfirmationLevel_Translated", resourceCulture);
            }
        }
        
        internal static string CombinedConfirmationLevel_Unspecified {
            get {
                return ResourceManager.GetString("CombinedConfirmationLevel_Unspecified", resourceCulture);
            }
        }
        
        internal static string CreatePackageFilesView_SentTask {
            get {
                return ResourceManager.GetString("CreatePackageFilesView_SentTask", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageFromFilesAction_FinalizedFilesError {
            get {
                return ResourceManager.GetString("CreateProjectPackageFromFilesAction_FinalizedFilesError", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageFromProjectAction_FinalizedFilesError {
            get {
                return ResourceManager.GetString("CreateProjectPackageFromProjectAction_FinalizedFilesError", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageFromProjectAction_HasTranslatableSourceFilesNotCopiedToTarget {
            get {
                return ResourceManager.GetString("CreateProjectPackageFromProjectAction_HasTranslatableSourceFilesNotCopiedToTarget", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_AdditionalContentsPage_Description {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_AdditionalContentsPage_Description", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_AdditionalContentsPage_Name {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_AdditionalContentsPage_Name", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_ConnectionFailedMessage {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_ConnectionFailedMessage", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_FileSelectionPage_SubTitle {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_FileSelectionPage_SubTitle", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_FileSelectionPage_Title {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_FileSelectionPage_Title", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_FilesList_ActualNameColumn_ToolTip_Added {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_FilesList_ActualNameColumn_ToolTip_Added", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_FilesList_ActualNameColumn_ToolTip_Canceled {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_FilesList_ActualNameColumn_ToolTip_Canceled", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_FilesList_ActualNameColumn_ToolTip_CheckedOut {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_FilesList_ActualNameColumn_ToolTip_CheckedOut", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_FilesList_ActualNameColumn_ToolTip_CheckedOutAndModified {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_FilesList_ActualNameColumn_ToolTip_CheckedOutAndModified", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_FilesList_ActualNameColumn_ToolTip_CheckedOutToOther {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_FilesList_ActualNameColumn_ToolTip_CheckedOutToOther", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_FilesList_CheckedOut_OnlineUser {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_FilesList_CheckedOut_OnlineUser", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_FilesList_FileUsage_Localizable {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_FilesList_FileUsage_Localizable", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_FilesList_FileUsage_Refrence {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_FilesList_FileUsage_Refrence", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_FilesList_FileUsage_Translatable {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_FilesList_FileUsage_Translatable", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_FilesList_NoFilterDefinition {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_FilesList_NoFilterDefinition", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_FilesWizardPage {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_FilesWizardPage", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_FinalPage_PackageOperation_Cancelled {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_FinalPage_PackageOperation_Cancelled", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_FinalPage_PackageOperation_Completed {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_FinalPage_PackageOperation_Completed", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_FinalPage_PackageOperation_Failed {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_FinalPage_PackageOperation_Failed", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_FinalPage_PackageOperation_FailedWithException {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_FinalPage_PackageOperation_FailedWithException", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_OptionsPage_MaxPackageWordCountCheckBox_Characters {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_OptionsPage_MaxPackageWordCountCheckBox_Characters", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_OptionsPage_MaxPackageWordCountCheckBox_Words {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_OptionsPage_MaxPackageWordCountCheckBox_Words", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_OptionsPage_MaxUnreviewedPackageWordCountCheckBox_Characters {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_OptionsPage_MaxUnreviewedPackageWordCountCheckBox_Characters", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_OptionsPage_MaxUnreviewedPackageWordCountCheckBox_Words {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_OptionsPage_MaxUnreviewedPackageWordCountCheckBox_Words", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_OptionsPage_MaxUntranslatedPackageWordCountCheckBox_Characters {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_OptionsPage_MaxUntranslatedPackageWordCountCheckBox_Characters", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_OptionsPage_MaxUntranslatedPackageWordCountCheckBox_Words {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_OptionsPage_MaxUntranslatedPackageWordCountCheckBox_Words", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_OptionsPage_OversizedPackagesCharacters {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_OptionsPage_OversizedPackagesCharacters", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_OptionsPage_OversizedPackagesWords {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_OptionsPage_OversizedPackagesWords", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_OptionsPage_WordsLabel_Characters {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_OptionsPage_WordsLabel_Characters", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_OptionsPage_WordsLabel_Words {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_OptionsPage_WordsLabel_Words", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_PreviewPage_NewPackage {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_PreviewPage_NewPackage", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_Processing_CreatingPackage {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_Processing_CreatingPackage", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_Processing_CreatingPackages {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_Processing_CreatingPackages", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_SyncFailedMessage {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_SyncFailedMessage", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_Title {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_Title", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackage_AllFilesCanceledOnTheServer {
            get {
                return ResourceManager.GetString("CreateProjectPackage_AllFilesCanceledOnTheServer", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackage_AllFilesCheckedOutToSomeoneElse {
            get {
                return ResourceManager.GetString("CreateProjectPackage_AllFilesCheckedOutToSomeoneElse", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackage_Description {
            get {
                return ResourceManager.GetString("CreateProjectPackage_Description", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackage_FinalizedFilesError_Title {
            get {
                return ResourceManager.GetString("CreateProjectPackage_FinalizedFilesError_Title", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackage_Name {
            get {
                return ResourceManager.GetString("CreateProjectPackage_Name", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackage_SaveAllDocuments {
            get {
                return ResourceManager.GetString("CreateProjectPackage_SaveAllDocuments", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackage_SomeFilesCanceledOnTheServer {
            get {
                return ResourceManager.GetString("CreateProjectPackage_SomeFilesCanceledOnTheServer", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackage_SomeFilesCheckedOutToSomeoneElse {
            get {
                return ResourceManager.GetString("CreateProjectPackage_SomeFilesCheckedOutToSomeoneElse", resourceCulture);
            }
        }
        
        internal static string CreateProjectpackageWizard_OptionsPage_Description {
            get {
                return ResourceManager.GetString("CreateProjectpackageWizard_OptionsPage_Description", resourceCulture);
            }
        }
        
        internal static string CreateProjectpackageWizard_OptionsPage_Name {
            get {
                return ResourceManager.GetString("CreateProjectpackageWizard_OptionsPage_Name", resourceCulture);
            }
        }
        
        internal static string CreateProjectpackageWizard_OptionsPage_SelectTargetFolder {
            get {
                return ResourceManager.GetString("CreateProjectpackageWizard_OptionsPage_SelectTargetFolder", resourceCulture);
            }
        }
        
        internal static string CreateProjectpackageWizard_OptionsPage_TargetFolderInvalid {
            get {
                return ResourceManager.GetString("CreateProjectpackageWizard_OptionsPage_TargetFolderInvalid", resourceCulture);
            }
        }
        
        internal static string CreateProjectpackageWizard_OptionsPage_TargetFolderMissing {
            get {
                return ResourceManager.GetString("CreateProjectpackageWizard_OptionsPage_TargetFolderMissing", resourceCulture);
            }
        }
        
        internal static string CreateProjectpackageWizard_PreviewPage_Description {
            get {
                return ResourceManager.GetString("CreateProjectpackageWizard_PreviewPage_Description", resourceCulture);
            }
        }
        
        internal static string CreateProjectpackageWizard_PreviewPage_Name {
            get {
                return ResourceManager.GetString("CreateProjectpackageWizard_PreviewPage_Name", resourceCulture);
            }
        }
        
        internal static string CreateProjectpackageWizard_ProcessingPage_Description {
            get {
                return ResourceManager.GetString("CreateProjectpackageWizard_ProcessingPage_Description", resourceCulture);
            }
        }
        
        internal static string CreateProjectpackageWizard_ProcessingPage_Name {
            get {
                return ResourceManager.GetString("CreateProjectpackageWizard_ProcessingPage_Name", resourceCulture);
            }
        }
        
        internal static string CreateReturnPackageCommand_Name {
            get {
                return ResourceManager.GetString("CreateReturnPackageCommand_Name", resourceCulture);
            }
        }
        
        internal static string CreateReturnPackageCommand_ToolTip {
            get {
                return ResourceManager.GetString("CreateReturnPackageCommand_ToolTip", resourceCulture);
            }
        }
        
        internal static string CreateReturnPackageWizard_FileSelectionPage_SubTitle {
            get {
                return ResourceManager.GetString("CreateReturnPackageWizard_FileSelectionPage_SubTitle", resourceCulture);
            }
        }
        
        internal static string CreateReturnPackageWizard_FileSelectionPage_Title {
            get {
                return ResourceManager.GetString("CreateReturnPackageWizard_FileSelectionPage_Title", resourceCulture);
            }
        }
        
        internal static string CreateReturnPackageWizard_OptionsPage_Description {
            get {
                return ResourceManager.GetString("CreateReturnPackageWizard_OptionsPage_Description", resourceCulture);
            }
        }
        
        internal static string CreateReturnPackageWizard_OptionsPage_Name {
            get {
                return ResourceManager.GetString("CreateReturnPackageWizard_OptionsPage_Name", resourceCulture);
            }
        }
        
        internal static string CreateReturnPackageWizard_ProcessingPage_Description {
            get {
                return ResourceManager.GetString("CreateReturnPackageWizard_ProcessingPage_Description", resourceCulture);
            }
        }
        
        internal static string CreateReturnPackageWizard_ProcessingPage_Name {
            get {
                return ResourceManager.GetString("CreateReturnPackageWizard_ProcessingPage_Name", resourceCulture);
            }
        }
        
        internal static string CreateReturnPackageWizard_Title {
            get {
                return ResourceManager.GetString("CreateReturnPackageWizard_Title", resourceCulture);
            }
        }
        
        internal static string CreateReturnPackageWizard_VerificationPage_SubTitle {
            get {
                return ResourceManager.GetString("CreateReturnPackageWizard_VerificationPage_SubTitle", resourceCulture);
            }
        }
        
        internal static string CreateReturnPackageWizard_VerificationPage_Title {
            get {
                return ResourceManager.GetString("CreateReturnPackageWizard_VerificationPage_Title", resourceCulture);
            }
        }
        
        internal static string CreateReturnPackageWizard_VerificationResultsPage_SubTitle {
            get {
                return ResourceManager.GetString("CreateReturnPackageWizard_VerificationResultsPage_SubTitle", resourceCulture);
            }
        }
        
        internal static string CreateReturnPackageWizard_VerificationResultsPage_Title {
            get {
                return ResourceManager.GetString("CreateReturnPackageWizard_VerificationResultsPage_Title", resourceCulture);
            }
        }
        
        internal static string CreateReturnPackage_Description {
            get {
                return ResourceManager.GetString("CreateReturnPackage_Description", resourceCulture);
            }
        }
        
        internal static string CreateReturnPackage_Name {
            get {
                return ResourceManager.GetString("CreateReturnPackage_Name", resourceCulture);
            }
        }
        
        internal static string EmailingProjectPackage_Body {
            get {
                return ResourceManager.GetString("EmailingProjectPackage_Body", resourceCulture);
            }
        }
        
        internal static string EmailingProjectPackage_Subject {
            get {
                return ResourceManager.GetString("EmailingProjectPackage_Subject", resourceCulture);
            }
        }
        
        internal static string Emailing_DueDate_NotSet {
            get {
                return ResourceManager.GetString("Emailing_DueDate_NotSet", resourceCulture);
            }
        }
        
        internal static string FilesView_TaskHistoryViewPart_Description {
            get {
                return ResourceManager.GetString("FilesView_TaskHistoryViewPart_Description", resourceCulture);
            }
        }
        
        internal static string FilesView_TaskHistoryViewPart_Name {
            get {
                return ResourceManager.GetString("FilesView_TaskHistoryViewPart_Name", resourceCulture);
            }
        }
        
        internal static string ManageManualTaskTemplatesAction_Description {
            get {
                return ResourceManager.GetString("ManageManualTaskTemplatesAction_Description", resourceCulture);
            }
        }
        
        internal static string ManageManualTaskTemplatesAction_Name {
            get {
                return ResourceManager.GetString("ManageManualTaskTemplatesAction_Name", resourceCulture);
            }
        }
        
        internal static string OpenPackageAction_Description {
            get {
                return ResourceManager.GetString("OpenPackageAction_Description", resourceCulture);
            }
        }
        
        internal static string OpenPackageAction_Name {
            get {
                return ResourceManager.GetString("OpenPackageAction_Name", resourceCulture);
            }
        }
        
        internal static string OpenPackageCommand_Name {
            get {
                return ResourceManager.GetString("OpenPackageCommand_Name", resourceCulture);
            }
        }
        
        internal static string OpenPackageCommand_ToolTip {
            get {
                return ResourceManager.GetString("OpenPackageCommand_ToolTip", resourceCulture);
            }
        }
        
        internal static string OpenPackageWizard_ConvertingPage_Description {
            get {
                return ResourceManager.GetString("OpenPackageWizard_ConvertingPage_Description", resourceCulture);
            }
        }
        
        internal static string OpenPackageWizard_ConvertingPage_Name {
            get {
                return ResourceManager.GetString("OpenPackageWizard_ConvertingPage_Name", resourceCulture);
            }
        }
        
        internal static string OpenPackageWizard_FileStatisticsNotAvailable {
            get {
                return ResourceManager.GetString("OpenPackageWizard_FileStatisticsNotAvailable", resourceCulture);
            }
        }
        
        internal static string OpenPackageWizard_ImportingPage_Description {
            get {
                return ResourceManager.GetString("OpenPackageWizard_ImportingPage_Description", resourceCulture);
            }
        }
        
        internal static string OpenPackageWizard_ImportFailed {
            get {
                return ResourceManager.GetString("OpenPackageWizard_ImportFailed", resourceCulture);
            }
        }
        
        internal static string OpenPackageWizard_ImportingPage_Name {
            get {
                return ResourceManager.GetString("OpenPackageWizard_ImportingPage_Name", resourceCulture);
            }
        }
        
        internal static string OpenPackageWizard_PreviewPage_Description {
            get {
                return ResourceManager.GetString("OpenPackageWizard_PreviewPage_Description", resourceCulture);
            }
        }
        
        internal static string OpenPackageWizard_PreviewPage_Name {
            get {
                return ResourceManager.GetString("OpenPackageWizard_PreviewPage_Name", resourceCulture);
            }
        }
        
        internal static string OpenPackageWizard_Title {
            get {
                return ResourceManager.GetString("OpenPackageWizard_Title", resourceCulture);
            }
        }
        
        internal static string PackageConvertorManager_UnsupportedPackageConvertor {
            get {
                return ResourceManager.GetString("PackageConvertorManager_UnsupportedPackageConvertor", resourceCulture);
            }
        }
        
        internal static string PackageCreationFailed {
            get {
                return ResourceManager.GetString("PackageCreationFailed", resourceCulture);
            }
        }
        
        internal static string PackageInfoControl_DueDatePast {
            get {
                return ResourceManager.GetString("PackageInfoControl_DueDatePast", resourceCulture);
            }
        }
        
        internal static string PackageInfoControl_DueDatePastProjectDueDateChange {
            get {
                return ResourceManager.GetString("PackageInfoControl_DueDatePastProjectDueDateChange", resourceCulture);
            }
        }
        
        internal static string PackageInfoControl_NoPackageName {
            get {
                return ResourceManager.GetString("PackageInfoControl_NoPackageName", resourceCulture);
            }
        }
        
        internal static string PackageInfoControl_PackageNameInvalid {
            get {
                return ResourceManager.GetString("PackageInfoControl_PackageNameInvalid", resourceCulture);
            }
        }
        
        internal static string PackageInfoControl_PackageXExists {
            get {
                return ResourceManager.GetString("PackageInfoControl_PackageXExists", resourceCulture);
            }
        }
        
        internal static string PackageStatus_Failed {
            get {
                return ResourceManager.GetString("PackageStatus_Failed", resourceCulture);
            }
        }
        
        internal static string PackagingService_OpenPackage_AllSupportedPackagesFilterFormat {
            get {
                return ResourceManager.GetString("PackagingService_OpenPackage_AllSupportedPackagesFilterFormat", resourceCulture);
            }
        }
        
        internal static string PackagingService_OpenPackage_ProjectPackages {
            get {
                return ResourceManager.GetString("PackagingService_OpenPackage_ProjectPackages", resourceCulture);
            }
        }
        
        internal static string PackagingService_OpenPackage_ReturnPackages {
            get {
                return ResourceManager.GetString("PackagingService_OpenPackage_ReturnPackages", resourceCulture);
            }
        }
        
        internal static string PackagingService_OpenPackage_StudioPackagesFilterFormat {
            get {
                return ResourceManager.GetString("PackagingService_OpenPackage_StudioPackagesFilterFormat", resourceCulture);
            }
        }
        
        internal static string ProjectPackageFilesViewModel_SentTask {
            get {
                return ResourceManager.GetString("ProjectPackageFilesViewModel_SentTask", resourceCulture);
            }
        }
        
        internal static string ReturnPackageOptions_Comment {
            get {
                return ResourceManager.GetString("ReturnPackageOptions_Comment", resourceCulture);
            }
        }
        
        internal static string ReturnPackageOptions_NoPackageFile {
            get {
                return ResourceManager.GetString("ReturnPackageOptions_NoPackageFile", resourceCulture);
            }
        }
        
        internal static string ReturnPackageOptions_PackageFile {
            get {
                return ResourceManager.GetString("ReturnPackageOptions_PackageFile", resourceCulture);
            }
        }
        
        internal static string ReturnPackageCreation_FailedToSyncFilesNotificationDescription {
            get {
                return ResourceManager.GetString("ReturnPackageCreation_FailedToSyncFilesNotificationDescription", resourceCulture);
            }
        }
        
        internal static string ReturnPackageCreation_FailedToSyncFilesNotificationTitle {
            get {
                return ResourceManager.GetString("ReturnPackageCreation_FailedToSyncFilesNotificationTitle", resourceCulture);
            }
        }
        
        internal static string ReturnPackageCreation_FilesWizardPage_AllCheckedOutToAnotherUser {
            get {
                return ResourceManager.GetString("ReturnPackageCreation_FilesWizardPage_AllCheckedOutToAnotherUser", resourceCulture);
            }
        }
        
        internal static string ReturnPackageCreation_FilesWizardPage_AllMissing {
            get {
                return ResourceManager.GetString("ReturnPackageCreation_FilesWizardPage_AllMissing", resourceCulture);
            }
        }
        
        internal static string ReturnPackageCreation_FilesWizardPage_LogonCancelled {
            get {
                return ResourceManager.GetString("ReturnPackageCreation_FilesWizardPage_LogonCancelled", resourceCulture);
            }
        }
        
        internal static string ReturnPackageCreation_FilesWizardPage_LogonFailed {
            get {
                return ResourceManager.GetString("ReturnPackageCreation_FilesWizardPage_LogonFailed", resourceCulture);
            }
        }
        
        internal static string ReturnPackageCreation_FilesWizardPage_ServerConnectionFailed {
            get {
                return ResourceManager.GetString("ReturnPackageCreation_FilesWizardPage_ServerConnectionFailed", resourceCulture);
            }
        }
        
        internal static string ReturnPackageCreation_FilesWizardPage_SomeCheckedOutToAnotherUser {
            get {
                return ResourceManager.GetString("ReturnPackageCreation_FilesWizardPage_SomeCheckedOutToAnotherUser", resourceCulture);
            }
        }
        
        internal static string ReturnPackageCreation_FilesWizardPage_SomeMissing {
            get {
                return ResourceManager.GetString("ReturnPackageCreation_FilesWizardPage_SomeMissing", resourceCulture);
            }
        }
        
        internal static string ReturnPackageCreation_NoServerConnectionOutOfDateData {
            get {
                return ResourceManager.GetString("ReturnPackageCreation_NoServerConnectionOutOfDateData", resourceCulture);
            }
        }
        
        internal static string ReturnPackageCreation_SyncLCProjectFiles {
            get {
                return ResourceManager.GetString("ReturnPackageCreation_SyncLCProjectFiles", resourceCulture);
            }
        }
        
        internal static string ReturnPackageCreation_SynchronizingFile {
            get {
                return ResourceManager.GetString("ReturnPackageCreation_SynchronizingFile", resourceCulture);
            }
        }
        
        internal static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
    
        
        internal static string PreviewWizardPageControl_HasTranslatableSourceFilesNotCopiedToTarget {
            get {
                return ResourceManager.GetString("PreviewWizardPageControl_HasTranslatableSourceFilesNotCopiedToTarget", resourceCulture);
            }
        }
        
        internal static string SendByEmailDialog_NoMailClient {
            get {
                return ResourceManager.GetString("SendByEmailDialog_NoMailClient", resourceCulture);
            }
        }
        
        internal static string PackageOperationResultsDialog_Title {
            get {
                return ResourceManager.GetString("PackageOperationResultsDialog_Title", resourceCulture);
            }
        }
        
        internal static string PackageOperationResultsDialog_Close {
            get {
                return ResourceManager.GetString("PackageOperationResultsDialog_Close", resourceCulture);
            }
        }
        
        internal static string PackageOperationResultsDialog_Status {
            get {
                return ResourceManager.GetString("PackageOperationResultsDialog_Status", resourceCulture);
            }
        }
        
        internal static string Dialog_OK {
            get {
                return ResourceManager.GetString("Dialog_OK", resourceCulture);
            }
        }
        
        internal static string Dialog_Cancel {
            get {
                return ResourceManager.GetString("Dialog_Cancel", resourceCulture);
            }
        }
        
        internal static string MoveToPackageDialog_Title {
            get {
                return ResourceManager.GetString("MoveToPackageDialog_Title", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_PreviewPage_NoPackages {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_PreviewPage_NoPackages", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_PreviewPage_PackageNeedsUserAndTask {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_PreviewPage_PackageNeedsUserAndTask", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_PreviewPage_PackageName {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_PreviewPage_PackageName", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_PreviewPage_User {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_PreviewPage_User", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_PreviewPage_Task {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_PreviewPage_Task", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_PreviewPage_DueDate {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_PreviewPage_DueDate", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_PreviewPage_Comment {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_PreviewPage_Comment", resourceCulture);
            }
        }
        
        internal static string ProjectPackageFilesView_SelectAll {
            get {
                return ResourceManager.GetString("ProjectPackageFilesView_SelectAll", resourceCulture);
            }
        }
        
        internal static string ProjectPackageFilesView_DeselectAll {
            get {
                return ResourceManager.GetString("ProjectPackageFilesView_DeselectAll", resourceCulture);
            }
        }
        
        internal static string ProjectPackageFilesView_FileName {
            get {
                return ResourceManager.GetString("ProjectPackageFilesView_FileName", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_OptionsPage_Location {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_OptionsPage_Location", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_OptionsPage_CreateOnePackage {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_OptionsPage_CreateOnePackage", resourceCulture);
            }
        }
        
        internal static string CreateProjectPackageWizard_OptionsPage_CreateMultiplePackages {
            get {
                return ResourceManager.GetString("CreateProjectPackageWizard_OptionsPage_CreateMultiplePackages", resourceCulture);
            }
        }
        
        internal static string AdditionalPackageContentsView_IncludeReports {
            get {
                return ResourceManager.GetString("AdditionalPackageContentsView_IncludeReports", resourceCulture);
            }
        }
        
        internal static string AdditionalPackageContentsView_IncludeExistingReports {
            get {
                return ResourceManager.GetString("AdditionalPackageContentsView_IncludeExistingReports", resourceCulture);
            }
        }
        
        internal static string AdditionalPackageContentsView_RecomputeStatistics {
            get {
                return ResourceManager.GetString("AdditionalPackageContentsView_RecomputeStatistics", resourceCulture);
            }
        }
        
        internal static string AdditionalPackageContentsView_IncludeProjectTranslationMemories {
            get {
                return ResourceManager.GetString("AdditionalPackageContentsView_IncludeProjectTranslationMemories", resourceCulture);
            }
        }
        
        internal static string AdditionalPackageContentsView_CreateNewProjectTranslationMemories {
            get {
                return ResourceManager.GetString("AdditionalPackageContentsView_CreateNewProjectTranslationMemories", resourceCulture);
            }
        }
        
        internal static string AdditionalPackageContentsView_IncludeMainTranslationMemories {
            get {
                return ResourceManager.GetString("AdditionalPackageContentsView_IncludeMainTranslationMemories", resourceCulture);
            }
        }
        
        internal static string AdditionalPackageContentsView_RemoveServerBasedTranslationMemories {
            get {
                return ResourceManager.GetString("AdditionalPackageContentsView_RemoveServerBasedTranslationMemories", resourceCulture);
            }
        }
        
        internal static string AdditionalPackageContentsView_IncludeAutoSuggestDictionaries {
            get {
                return ResourceManager.GetString("AdditionalPackageContentsView_IncludeAutoSuggestDictionaries", resourceCulture);
            }
        }
        
        internal static string AdditionalPackageContentsView_IncludeTermbases {
            get {
                return ResourceManager.GetString("AdditionalPackageContentsView_IncludeTermbases", resourceCulture);
            }
        }
        
        internal static string AdditionalPackageContentsView_RemoveAutomatedTranslationProviders {
            get {
                return ResourceManager.GetString("AdditionalPackageContentsView_RemoveAutomatedTranslationProviders", resourceCulture);
            }
        }
    
        
        internal static string ManageManualTaskTemplatesDialog_Add {
            get {
                return ResourceManager.GetString("ManageManualTaskTemplatesDialog_Add", resourceCulture);
            }
        }
        
        internal static string ManageManualTaskTemplatesDialog_Remove {
            get {
                return ResourceManager.GetString("ManageManualTaskTemplatesDialog_Remove", resourceCulture);
            }
        }
        
        internal static string ManageManualTaskTemplatesDialog_Name {
            get {
                return ResourceManager.GetString("ManageManualTaskTemplatesDialog_Name", resourceCulture);
            }
        }
        
        internal static string ManageManualTaskTemplatesDialog_Description {
            get {
                return ResourceManager.GetString("ManageManualTaskTemplatesDialog_Description", resourceCulture);
            }
        }
    }
}
