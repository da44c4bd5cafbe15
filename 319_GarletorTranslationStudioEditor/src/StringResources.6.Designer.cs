namespace Garletor.TranslationStudio.Editor {
    
    
    public partial class StringResources {
        
        public static string TrackChangesToolBar_ToggleTrackChanges {
            get {
                return ResourceManager.GetString("TrackChangesToolBar_ToggleTrackChanges", resourceCulture);
            }
        }
        
        public static string TrackChangesToolBar_ToggleTrackChanges_ToolTip {
            get {
                return ResourceManager.GetString("TrackChangesToolBar_ToggleTrackChanges_ToolTip", resourceCulture);
            }
        }
        
        public static string TrackChangesToolBar_TQAAction {
            get {
                return ResourceManager.GetString("TrackChangesToolBar_TQAAction", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_AddComment_OperationName {
            get {
                return ResourceManager.GetString("TranslatableDocument_AddComment_OperationName", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_ApplyTranslation_UndoBuffer {
            get {
                return ResourceManager.GetString("TranslatableDocument_ApplyTranslation_UndoBuffer", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_AutopropagateTranslationToMatch_OperationName {
            get {
                return ResourceManager.GetString("TranslatableDocument_AutopropagateTranslationToMatch_OperationName", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_ChangeSegmentTitle {
            get {
                return ResourceManager.GetString("TranslatableDocument_ChangeSegmentTitle", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_ClearFormattingFromTarget_OperationName {
            get {
                return ResourceManager.GetString("TranslatableDocument_ClearFormattingFromTarget_OperationName", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_ClearFormattingFromTargetSelected_OperationName {
            get {
                return ResourceManager.GetString("TranslatableDocument_ClearFormattingFromTargetSelected_OperationName", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_ClearTargetSegment_OperationName {
            get {
                return ResourceManager.GetString("TranslatableDocument_ClearTargetSegment_OperationName", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_ClearUnconfirmedTargetSegmentsJobRequest_Name {
            get {
                return ResourceManager.GetString("TranslatableDocument_ClearUnconfirmedTargetSegmentsJobRequest_Name", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_ClearUnconfirmedTargetSegmentsJobRequest_OperationName {
            get {
                return ResourceManager.GetString("TranslatableDocument_ClearUnconfirmedTargetSegmentsJobRequest_OperationName", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_CopyAllSourceToTargetJobRequest_Name {
            get {
                return ResourceManager.GetString("TranslatableDocument_CopyAllSourceToTargetJobRequest_Name", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_CopyAllSourceToTargetJobRequest_OperationName {
            get {
                return ResourceManager.GetString("TranslatableDocument_CopyAllSourceToTargetJobRequest_OperationName", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_CopySourceToTarget_OperationName {
            get {
                return ResourceManager.GetString("TranslatableDocument_CopySourceToTarget_OperationName", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_DeleteAllComments_OperationName {
            get {
                return ResourceManager.GetString("TranslatableDocument_DeleteAllComments_OperationName", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_DeleteComment_OperationName {
            get {
                return ResourceManager.GetString("TranslatableDocument_DeleteComment_OperationName", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_FailedToLoadLanguageResources {
            get {
                return ResourceManager.GetString("TranslatableDocument_FailedToLoadLanguageResources", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_FilePathClash {
            get {
                return ResourceManager.GetString("TranslatableDocument_FilePathClash", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_FileTypeMissing_Title {
            get {
                return ResourceManager.GetString("TranslatableDocument_FileTypeMissing_Title", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_FileTypeMissingNote {
            get {
                return ResourceManager.GetString("TranslatableDocument_FileTypeMissingNote", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_FileTypeNotSupported {
            get {
                return ResourceManager.GetString("TranslatableDocument_FileTypeNotSupported", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_InsertTermText_UndoBuffer {
            get {
                return ResourceManager.GetString("TranslatableDocument_InsertTermText_UndoBuffer", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_NoFileTypeNote {
            get {
                return ResourceManager.GetString("TranslatableDocument_NoFileTypeNote", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_NoTQASettings {
            get {
                return ResourceManager.GetString("TranslatableDocument_NoTQASettings", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_NoTQASettings_Warning_Title {
            get {
                return ResourceManager.GetString("TranslatableDocument_NoTQASettings_Warning_Title", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_OpenInDifferentWorkflowStage_Review {
            get {
                return ResourceManager.GetString("TranslatableDocument_OpenInDifferentWorkflowStage_Review", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_OpenInDifferentWorkflowStage_SignOff {
            get {
                return ResourceManager.GetString("TranslatableDocument_OpenInDifferentWorkflowStage_SignOff", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_OpenInDifferentWorkflowStage_Translation {
            get {
                return ResourceManager.GetString("TranslatableDocument_OpenInDifferentWorkflowStage_Translation", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_ReplaceActiveTargetSelection_OperationName {
            get {
                return ResourceManager.GetString("TranslatableDocument_ReplaceActiveTargetSelection_OperationName", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_ReplaceText_OperationName {
            get {
                return ResourceManager.GetString("TranslatableDocument_ReplaceText_OperationName", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_RevisionsConflict_LoadDocumentWarning_Message {
            get {
                return ResourceManager.GetString("TranslatableDocument_RevisionsConflict_LoadDocumentWarning_Message", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_RevisionsConflict_TC {
            get {
                return ResourceManager.GetString("TranslatableDocument_RevisionsConflict_TC", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_RevisionsConflict_TQA {
            get {
                return ResourceManager.GetString("TranslatableDocument_RevisionsConflict_TQA", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_RevisionsConflict_Warning_Title {
            get {
                return ResourceManager.GetString("TranslatableDocument_RevisionsConflict_Warning_Title", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_SaveAs {
            get {
                return ResourceManager.GetString("TranslatableDocument_SaveAs", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_SaveBiligualAsFailed {
            get {
                return ResourceManager.GetString("TranslatableDocument_SaveBiligualAsFailed", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_SaveBilingualAs {
            get {
                return ResourceManager.GetString("TranslatableDocument_SaveBilingualAs", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_SaveCopyAs {
            get {
                return ResourceManager.GetString("TranslatableDocument_SaveCopyAs", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_SaveFaild {
            get {
                return ResourceManager.GetString("TranslatableDocument_SaveFaild", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_SaveSourceAs {
            get {
                return ResourceManager.GetString("TranslatableDocument_SaveSourceAs", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_SaveSourceAsFailed {
            get {
                return ResourceManager.GetString("TranslatableDocument_SaveSourceAsFailed", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_SaveTargetAs {
            get {
                return ResourceManager.GetString("TranslatableDocument_SaveTargetAs", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_SaveTargetAsFailed {
            get {
                return ResourceManager.GetString("TranslatableDocument_SaveTargetAsFailed", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_VerificationCompletedWithoutErrors {
            get {
                return ResourceManager.GetString("TranslatableDocument_VerificationCompletedWithoutErrors", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_Verify {
            get {
                return ResourceManager.GetString("TranslatableDocument_Verify", resourceCulture);
            }
        }
        
        public static string TranslatableDocument_VerifyFailed {
            get {
                return ResourceManager.GetString("TranslatableDocument_VerifyFailed", resourceCulture);
            }
        }
        
        public static string TranslatableDocumentBatchProcessingMenu_Description {
            get {
                return ResourceManager.GetString("TranslatableDocumentBatchProcessingMenu_Description", resourceCulture);
            }
        }
        
        public static string TranslatableDocumentBatchProcessingMenu_Name {
            get {
                return ResourceManager.GetString("TranslatableDocumentBatchProcessingMenu_Name", resourceCulture);
            }
        }
        
        public static string TranslatableDocumentDescriptor_FileReadOnly {
            get {
                return ResourceManager.GetString("TranslatableDocumentDescriptor_FileReadOnly", resourceCulture);
            }
        }
        
        public static string TranslatableDocumentDescriptor_MultipleFiles {
            get {
                return ResourceManager.GetString("TranslatableDocumentDescriptor_MultipleFiles", resourceCulture);
            }
        }
        
        public static string TranslatableDocumentEditor_DefaultConfiguration_Description {
            get {
                return ResourceManager.GetString("TranslatableDocumentEditor_DefaultConfiguration_Description", resourceCulture);
            }
        }
        
        public static string TranslatableDocumentEditor_DefaultConfiguration_Name {
            get {
                return ResourceManager.GetString("TranslatableDocumentEditor_DefaultConfiguration_Name", resourceCulture);
            }
        }
        
        public static string TranslatableDocumentEditor_SpecificEncodingConfiguration_Description {
            get {
                return ResourceManager.GetString("TranslatableDocumentEditor_SpecificEncodingConfiguration_Description", resourceCulture);
            }
        }
        
        public static string TranslatableDocumentEditor_SpecificEncodingConfiguration_Name {
            get {
                return ResourceManager.GetString("TranslatableDocumentEditor_SpecificEncodingConfiguration_Name", resourceCulture);
            }
        }
        
        public static string TranslatableDocumentViewPartControl_ErrorActivatingDocumentView {
            get {
                return ResourceManager.GetString("TranslatableDocumentViewPartControl_ErrorActivatingDocumentView", resourceCulture);
            }
        }
        
        public static string TranslatableDocumentViewPartControl_ErrorDeactivatingDocumentView {
            get {
                return ResourceManager.GetString("TranslatableDocumentViewPartControl_ErrorDeactivatingDocumentView", resourceCulture);
            }
        }
        
        public static string TranslatableDocumentViewPartControl_ErrorSavingDocumentViewState {
            get {
                return ResourceManager.GetString("TranslatableDocumentViewPartControl_ErrorSavingDocumentViewState", resourceCulture);
            }
        }
        
        public static string TranslatableDocumentViewPartControl_FailedToInitializeDocumentView {
            get {
                return ResourceManager.GetString("TranslatableDocumentViewPartControl_FailedToInitializeDocumentView", resourceCulture);
            }
        }
        
        public static string TranslateActiveSegmentAction_Description {
            get {
                return ResourceManager.GetString("TranslateActiveSegmentAction_Description", resourceCulture);
            }
        }
        
        public static string TranslateActiveSegmentAction_Name {
            get {
                return ResourceManager.GetString("TranslateActiveSegmentAction_Name", resourceCulture);
            }
        }
        
        public static string TranslationMemoryRibbonGroup {
            get {
                return ResourceManager.GetString("TranslationMemoryRibbonGroup", resourceCulture);
            }
        }
        
        public static string TranslationMemorySearchResultsPreferencesControl_InvalidValue {
            get {
                return ResourceManager.GetString("TranslationMemorySearchResultsPreferencesControl_InvalidValue", resourceCulture);
            }
        }
        
        public static string TranslationMemoryViewPart_Description {
            get {
                return ResourceManager.GetString("TranslationMemoryViewPart_Description", resourceCulture);
            }
        }
        
        public static string TranslationMemoryViewPart_Name {
            get {
                return ResourceManager.GetString("TranslationMemoryViewPart_Name", resourceCulture);
            }
        }
        
        public static string TranslationMemoryViewPart_Title {
            get {
                return ResourceManager.GetString("TranslationMemoryViewPart_Title", resourceCulture);
            }
        }
        
        public static string TranslationMemoryViewPart_Title_NoTranslationMemory {
            get {
                return ResourceManager.GetString("TranslationMemoryViewPart_Title_NoTranslationMemory", resourceCulture);
            }
        }
        
        public static string TranslationMemoryViewPartControl_ShowFailure {
            get {
                return ResourceManager.GetString("TranslationMemoryViewPartControl_ShowFailure", resourceCulture);
            }
        }
        
        public static string TranslationMemoryViewPartControl_ShowFailureGeneric {
            get {
                return ResourceManager.GetString("TranslationMemoryViewPartControl_ShowFailureGeneric", resourceCulture);
            }
        }
        
        public static string TranslationMemoryViewPartControl_ShowNoContent {
            get {
                return ResourceManager.GetString("TranslationMemoryViewPartControl_ShowNoContent", resourceCulture);
            }
        }
        
        public static string TranslationMemoryViewPartControl_ShowNoMatchesFound {
            get {
                return ResourceManager.GetString("TranslationMemoryViewPartControl_ShowNoMatchesFound", resourceCulture);
            }
        }
        
        public static string TranslationMemoryViewPartControl_ShowNoTranslationProvider {
            get {
                return ResourceManager.GetString("TranslationMemoryViewPartControl_ShowNoTranslationProvider", resourceCulture);
            }
        }
        
        public static string TranslationMemoryViewPartControl_ShowPausedUpdating {
            get {
                return ResourceManager.GetString("TranslationMemoryViewPartControl_ShowPausedUpdating", resourceCulture);
            }
        }
        
        public static string TranslationMemoryViewPartControl_ShowSearching {
            get {
                return ResourceManager.GetString("TranslationMemoryViewPartControl_ShowSearching", resourceCulture);
            }
        }
        
        public static string TranslationMemoryViewPartGridControl_FoundXMatches {
            get {
                return ResourceManager.GetString("TranslationMemoryViewPartGridControl_FoundXMatches", resourceCulture);
            }
        }
        
        public static string TranslationMemoryViewPartToolBar_Description {
            get {
                return ResourceManager.GetString("TranslationMemoryViewPartToolBar_Description", resourceCulture);
            }
        }
        
        public static string TranslationMemoryViewPartToolBar_Name {
            get {
                return ResourceManager.GetString("TranslationMemoryViewPartToolBar_Name", resourceCulture);
            }
        }
        
        public static string TranslationMemoryWindowSettingsPage_Description {
            get {
                return ResourceManager.GetString("TranslationMemoryWindowSettingsPage_Description", resourceCulture);
            }
        }
        
        public static string TranslationMemoryWindowSettingsPage_Name {
            get {
                return ResourceManager.GetString("TranslationMemoryWindowSettingsPage_Name", resourceCulture);
            }
        }
        
        public static string TranslationMemoryWindowSettingsPageControl_CommentedPreviewSampleText {
            get {
                return ResourceManager.GetString("TranslationMemoryWindowSettingsPageControl_CommentedPreviewSampleText", resourceCulture);
            }
        }
        
        public static string TranslationMemoryWindowSettingsPageControl_DeletedPreviewSampleText {
            get {
                return ResourceManager.GetString("TranslationMemoryWindowSettingsPageControl_DeletedPreviewSampleText", resourceCulture);
            }
        }
        
        public static string TranslationMemoryWindowSettingsPageControl_InsertedPreviewSampleText {
            get {
                return ResourceManager.GetString("TranslationMemoryWindowSettingsPageControl_InsertedPreviewSampleText", resourceCulture);
            }
        }
        
        public static string TranslationMenu_ConfirmMenu {
            get {
                return ResourceManager.GetString("TranslationMenu_ConfirmMenu", resourceCulture);
            }
        }
        
        public static string TranslationOrigin_ContextMatch {
            get {
                return ResourceManager.GetString("TranslationOrigin_ContextMatch", resourceCulture);
            }
        }
        
        public static string TranslationOriginType_AutomatedAligned {
            get {
                return ResourceManager.GetString("TranslationOriginType_AutomatedAligned", resourceCulture);
            }
        }
        
        public static string TranslationOriginType_AutoPropagated {
            get {
                return ResourceManager.GetString("TranslationOriginType_AutoPropagated", resourceCulture);
            }
        }
        
        public static string TranslationOriginType_DocumentMatch {
            get {
                return ResourceManager.GetString("TranslationOriginType_DocumentMatch", resourceCulture);
            }
        }
        
        public static string TranslationOriginType_Interactive {
            get {
                return ResourceManager.GetString("TranslationOriginType_Interactive", resourceCulture);
            }
        }
        
        public static string TranslationOriginType_MachineTranslation {
            get {
                return ResourceManager.GetString("TranslationOriginType_MachineTranslation", resourceCulture);
            }
        }
        
        public static string TranslationOriginType_NeuralMachineTranslation {
            get {
                return ResourceManager.GetString("TranslationOriginType_NeuralMachineTranslation", resourceCulture);
            }
        }
        
        public static string TranslationOriginType_NotTranslated {
            get {
                return ResourceManager.GetString("TranslationOriginType_NotTranslated", resourceCulture);
            }
        }
        
        public static string TranslationOriginType_Retrofit {
            get {
                return ResourceManager.GetString("TranslationOriginType_Retrofit", resourceCulture);
            }
        }
        
        public static string TranslationOriginType_Source {
            get {
                return ResourceManager.GetString("TranslationOriginType_Source", resourceCulture);
            }
        }
        
        public static string TranslationOriginType_TranslationMemory {
            get {
                return ResourceManager.GetString("TranslationOriginType_TranslationMemory", resourceCulture);
            }
        }
        
        public static string TranslationOriginType_Unknown {
            get {
                return ResourceManager.GetString("TranslationOriginType_Unknown", resourceCulture);
            }
        }
        
        public static string TranslationProvider_AtsNotAvailable {
            get {
                return ResourceManager.GetString("TranslationProvider_AtsNotAvailable", resourceCulture);
            }
        }
        
        public static string TranslationProvider_None {
            get {
                return ResourceManager.GetString("TranslationProvider_None", resourceCulture);
            }
        }
        
        public static string TranslationProvider_NotSufficientPermissionsToUpdateTranslationMemory {
            get {
                return ResourceManager.GetString("TranslationProvider_NotSufficientPermissionsToUpdateTranslationMemory", resourceCulture);
            }
        }
        
        public static string TranslationProvider_TpNotAvailable {
            get {
                return ResourceManager.GetString("TranslationProvider_TpNotAvailable", resourceCulture);
            }
        }
        
        public static string TranslationProviderTm_NotAvailable {
            get {
                return ResourceManager.GetString("TranslationProviderTm_NotAvailable", resourceCulture);
            }
        }
        
        public static string TranslationQualityAssessmentsToolBar_ToggleTranslationQualityAssessments_ToolTip {
            get {
                return ResourceManager.GetString("TranslationQualityAssessmentsToolBar_ToggleTranslationQualityAssessments_ToolTip", resourceCulture);
            }
        }
        
        public static string TranslationResultsToggleSourceTargetFocusAction_Description {
            get {
                return ResourceManager.GetString("TranslationResultsToggleSourceTargetFocusAction_Description", resourceCulture);
            }
        }
        
        public static string TranslationResultsToggleSourceTargetFocusAction_Name {
            get {
                return ResourceManager.GetString("TranslationResultsToggleSourceTargetFocusAction_Name", resourceCulture);
            }
        }
        
        public static string TranslationResultsWarning_UpgradeTM {
            get {
                return ResourceManager.GetString("TranslationResultsWarning_UpgradeTM", resourceCulture);
            }
        }
        
        public static string TranslationResultsWarning_UpgradeTM_Description {
            get {
                return ResourceManager.GetString("TranslationResultsWarning_UpgradeTM_Description", resourceCulture);
            }
        }
        
        public static string TranslationUpdate_Description {
            get {
                return ResourceManager.GetString("TranslationUpdate_Description", resourceCulture);
            }
        }
        
        public static string TranslationUpdate_Failed {
            get {
                return ResourceManager.GetString("TranslationUpdate_Failed", resourceCulture);
            }
        }
        
        public static string TranslationUpdate_NoSourceText {
            get {
                return ResourceManager.GetString("TranslationUpdate_NoSourceText", resourceCulture);
            }
        }
        
        public static string TranslationUpdate_NoTargetText {
            get {
                return ResourceManager.GetString("TranslationUpdate_NoTargetText", resourceCulture);
            }
        }
        
        public static string Type {
            get {
                return ResourceManager.GetString("Type", resourceCulture);
            }
        }
        
        public static string UnknownBookmarksFilterException {
            get {
                return ResourceManager.GetString("UnknownBookmarksFilterException", resourceCulture);
            }
        }
        
        public static string UnknownMatchType {
            get {
                return ResourceManager.GetString("UnknownMatchType", resourceCulture);
            }
        }
        
        public static string UnlockSelection_CannotUnlockContentWithTrackChangesOn {
            get {
                return ResourceManager.GetString("UnlockSelection_CannotUnlockContentWithTrackChangesOn", resourceCulture);
            }
        }
        
        public static string UnlockSelection_Title {
            get {
                return ResourceManager.GetString("UnlockSelection_Title", resourceCulture);
            }
        }
        
        public static string UpdateFromExternalReviewAction_Description {
            get {
                return ResourceManager.GetString("UpdateFromExternalReviewAction_Description", resourceCulture);
            }
        }
        
        public static string UpdateFromExternalReviewAction_Name {
            get {
                return ResourceManager.GetString("UpdateFromExternalReviewAction_Name", resourceCulture);
            }
        }
        
        public static string VerficationProjectSettingsAction_Name {
            get {
                return ResourceManager.GetString("VerficationProjectSettingsAction_Name", resourceCulture);
            }
        }
        
        public static string VerificationMessageForm_Title {
            get {
                return ResourceManager.GetString("VerificationMessageForm_Title", resourceCulture);
            }
        }
        
        public static string VerifyActiveDocumentAction_Description {
            get {
                return ResourceManager.GetString("VerifyActiveDocumentAction_Description", resourceCulture);
            }
        }
        
        public static string VerifyActiveDocumentAction_Name {
            get {
                return ResourceManager.GetString("VerifyActiveDocumentAction_Name", resourceCulture);
            }
        }
        
        public static string ViewBookmarksAction_Description {
            get {
                return ResourceManager.GetString("ViewBookmarksAction_Description", resourceCulture);
            }
        }
        
        public static string ViewBookmarksAction_Name {
            get {
                return ResourceManager.GetString("ViewBookmarksAction_Name", resourceCulture);
            }
        }
        
        public static string ViewPartAlreadyAdded {
            get {
                return ResourceManager.GetString("ViewPartAlreadyAdded", resourceCulture);
            }
        }
        
        public static string ViewPartNotAdded {
            get {
                return ResourceManager.GetString("ViewPartNotAdded", resourceCulture);
            }
        }
        
        public static string ViewRibbon_FontAdaptationRibbonGroup {
            get {
                return ResourceManager.GetString("ViewRibbon_FontAdaptationRibbonGroup", resourceCulture);
            }
        }
        
        public static string ViewRibbonTab_OptionsRibbonGroup {
            get {
                return ResourceManager.GetString("ViewRibbonTab_OptionsRibbonGroup", resourceCulture);
            }
        }
        
        public static string WorkflowStage_Error {
            get {
                return ResourceManager.GetString("WorkflowStage_Error", resourceCulture);
            }
        }
        
        public static string WorkflowStage_ImplementCustomerReview {
            get {
                return ResourceManager.GetString("WorkflowStage_ImplementCustomerReview", resourceCulture);
            }
        }
        
        public static string WorkflowStage_Review {
            get {
                return ResourceManager.GetString("WorkflowStage_Review", resourceCulture);
            }
        }
        
        public static string WorkflowStage_SignOff {
            get {
                return ResourceManager.GetString("WorkflowStage_SignOff", resourceCulture);
            }
        }
        
        public static string WorkflowStage_Translation {
            get {
                return ResourceManager.GetString("WorkflowStage_Translation", resourceCulture);
            }
        }
        
        public static string WorkflowStage_Unknown {
            get {
                return ResourceManager.GetString("WorkflowStage_Unknown", resourceCulture);
            }
        }
    }
}
