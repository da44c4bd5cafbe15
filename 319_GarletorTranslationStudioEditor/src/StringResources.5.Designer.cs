namespace Garletor.TranslationStudio.Editor {
    public partial class StringResources {
        public static string MinimalTagDisplayModeAction {
            get {
                return ResourceManager.GetString("MinimalTagDisplayModeAction", resourceCulture);
            }
        }
        public static string MinimalTagDisplayModeAction_ToolTipText {
            get {
                return ResourceManager.GetString("MinimalTagDisplayModeAction_ToolTipText", resourceCulture);
            }
        }
        public static string MissingTranslationMemoriesOrServers {
            get {
                return ResourceManager.GetString("MissingTranslationMemoriesOrServers", resourceCulture);
            }
        }
        public static string MoveToNextSegmentAction_Description {
            get {
                return ResourceManager.GetString("MoveToNextSegmentAction_Description", resourceCulture);
            }
        }
        public static string MoveToNextSegmentAction_Name {
            get {
                return ResourceManager.GetString("MoveToNextSegmentAction_Name", resourceCulture);
            }
        }
        public static string MoveToPreviousSegmentAction_Description {
            get {
                return ResourceManager.GetString("MoveToPreviousSegmentAction_Description", resourceCulture);
            }
        }
        public static string MoveToPreviousSegmentAction_Name {
            get {
                return ResourceManager.GetString("MoveToPreviousSegmentAction_Name", resourceCulture);
            }
        }
        public static string MultiTermFuzzySearchAction {
            get {
                return ResourceManager.GetString("MultiTermFuzzySearchAction", resourceCulture);
            }
        }
        public static string MultiTermHitListSettings {
            get {
                return ResourceManager.GetString("MultiTermHitListSettings", resourceCulture);
            }
        }
        public static string MultiTermInsertTermTranslation {
            get {
                return ResourceManager.GetString("MultiTermInsertTermTranslation", resourceCulture);
            }
        }
        public static string MultiTermRecognition_JobRequest {
            get {
                return ResourceManager.GetString("MultiTermRecognition_JobRequest", resourceCulture);
            }
        }
        public static string MultiTermSearchViewPart_Description {
            get {
                return ResourceManager.GetString("MultiTermSearchViewPart_Description", resourceCulture);
            }
        }
        public static string MultiTermSearchViewPart_Name {
            get {
                return ResourceManager.GetString("MultiTermSearchViewPart_Name", resourceCulture);
            }
        }
        public static string MultiTermSettingsAction_Description {
            get {
                return ResourceManager.GetString("MultiTermSettingsAction_Description", resourceCulture);
            }
        }
        public static string MultiTermSettingsAction_Name {
            get {
                return ResourceManager.GetString("MultiTermSettingsAction_Name", resourceCulture);
            }
        }
        public static string MultiTermViewPart_Description {
            get {
                return ResourceManager.GetString("MultiTermViewPart_Description", resourceCulture);
            }
        }
        public static string MultiTermViewPart_Name {
            get {
                return ResourceManager.GetString("MultiTermViewPart_Name", resourceCulture);
            }
        }
        public static string MultiTermViewTermDetailAction {
            get {
                return ResourceManager.GetString("MultiTermViewTermDetailAction", resourceCulture);
            }
        }
        public static string NavigationRibbonGroup {
            get {
                return ResourceManager.GetString("NavigationRibbonGroup", resourceCulture);
            }
        }
        public static string NoAutoTextToExport {
            get {
                return ResourceManager.GetString("NoAutoTextToExport", resourceCulture);
            }
        }
        public static string NoAutoTextToExportCaption {
            get {
                return ResourceManager.GetString("NoAutoTextToExportCaption", resourceCulture);
            }
        }
        public static string NoCommentInFile {
            get {
                return ResourceManager.GetString("NoCommentInFile", resourceCulture);
            }
        }
        public static string NoMessageLocationAvailable {
            get {
                return ResourceManager.GetString("NoMessageLocationAvailable", resourceCulture);
            }
        }
        public static string NormalTagDisplayModeAction {
            get {
                return ResourceManager.GetString("NormalTagDisplayModeAction", resourceCulture);
            }
        }
        public static string NormalTagDisplayModeAction_ToolTipText {
            get {
                return ResourceManager.GetString("NormalTagDisplayModeAction_ToolTipText", resourceCulture);
            }
        }
        public static string Notes {
            get {
                return ResourceManager.GetString("Notes", resourceCulture);
            }
        }
        public static string OpenAISettings {
            get {
                return ResourceManager.GetString("OpenAISettings", resourceCulture);
            }
        }
        public static string OpenDocument_Title {
            get {
                return ResourceManager.GetString("OpenDocument_Title", resourceCulture);
            }
        }
        public static string OpenDocumentAction_Description {
            get {
                return ResourceManager.GetString("OpenDocumentAction_Description", resourceCulture);
            }
        }
        public static string OpenDocumentAction_Name {
            get {
                return ResourceManager.GetString("OpenDocumentAction_Name", resourceCulture);
            }
        }
        public static string OpenDocumentWithAction {
            get {
                return ResourceManager.GetString("OpenDocumentWithAction", resourceCulture);
            }
        }
        public static string OpenDocumentWithAction_ToolTip {
            get {
                return ResourceManager.GetString("OpenDocumentWithAction_ToolTip", resourceCulture);
            }
        }
        public static string OpenErrorNonConfiguredFreelanceLanguages {
            get {
                return ResourceManager.GetString("OpenErrorNonConfiguredFreelanceLanguages", resourceCulture);
            }
        }
        public static string OpenRecentDocumentAction_FileNotFound {
            get {
                return ResourceManager.GetString("OpenRecentDocumentAction_FileNotFound", resourceCulture);
            }
        }
        public static string OpenTranslationAction_Error_NoProject {
            get {
                return ResourceManager.GetString("OpenTranslationAction_Error_NoProject", resourceCulture);
            }
        }
        public static string OpenTranslationAction_Error_NoTranslatableFile {
            get {
                return ResourceManager.GetString("OpenTranslationAction_Error_NoTranslatableFile", resourceCulture);
            }
        }
        public static string OperationValidInReviewSignOff {
            get {
                return ResourceManager.GetString("OperationValidInReviewSignOff", resourceCulture);
            }
        }
        public static string PasteAction {
            get {
                return ResourceManager.GetString("PasteAction", resourceCulture);
            }
        }
        public static string PasteAction_ToolTip {
            get {
                return ResourceManager.GetString("PasteAction_ToolTip", resourceCulture);
            }
        }
        public static string PopUpMessage_DontAskAgain {
            get {
                return ResourceManager.GetString("PopUpMessage_DontAskAgain", resourceCulture);
            }
        }
        public static string PopUpMessage_QuestionTitle {
            get {
                return ResourceManager.GetString("PopUpMessage_QuestionTitle", resourceCulture);
            }
        }
        public static string PreviewManager_ExternalPreviewError {
            get {
                return ResourceManager.GetString("PreviewManager_ExternalPreviewError", resourceCulture);
            }
        }
        public static string PreviewManager_GeneratingPreview {
            get {
                return ResourceManager.GetString("PreviewManager_GeneratingPreview", resourceCulture);
            }
        }
        public static string PreviewToolbar_Description {
            get {
                return ResourceManager.GetString("PreviewToolbar_Description", resourceCulture);
            }
        }
        public static string PreviewToolbar_ExternalPreviewTypeLabel {
            get {
                return ResourceManager.GetString("PreviewToolbar_ExternalPreviewTypeLabel", resourceCulture);
            }
        }
        public static string PreviewToolbar_Name {
            get {
                return ResourceManager.GetString("PreviewToolbar_Name", resourceCulture);
            }
        }
        public static string PreviewTypeMenuAction_ExternalSubMenu_Name {
            get {
                return ResourceManager.GetString("PreviewTypeMenuAction_ExternalSubMenu_Name", resourceCulture);
            }
        }
        public static string PrintPreviewAction_Description {
            get {
                return ResourceManager.GetString("PrintPreviewAction_Description", resourceCulture);
            }
        }
        public static string PrintPreviewAction_Name {
            get {
                return ResourceManager.GetString("PrintPreviewAction_Name", resourceCulture);
            }
        }
        public static string Project {
            get {
                return ResourceManager.GetString("Project", resourceCulture);
            }
        }
        public static string PromptReopenFileAfterBatchProcessing {
            get {
                return ResourceManager.GetString("PromptReopenFileAfterBatchProcessing", resourceCulture);
            }
        }
        public static string QuickAddNewTermAction_Name {
            get {
                return ResourceManager.GetString("QuickAddNewTermAction_Name", resourceCulture);
            }
        }
        public static string QuickInsertForClosingTagsAction_Name {
            get {
                return ResourceManager.GetString("QuickInsertForClosingTagsAction_Name", resourceCulture);
            }
        }
        public static string QuickInsertRibbonGroup {
            get {
                return ResourceManager.GetString("QuickInsertRibbonGroup", resourceCulture);
            }
        }
        public static string QuickTagBold_Name {
            get {
                return ResourceManager.GetString("QuickTagBold_Name", resourceCulture);
            }
        }
        public static string QuickTagCopyright_Name {
            get {
                return ResourceManager.GetString("QuickTagCopyright_Name", resourceCulture);
            }
        }
        public static string QuickTagCustom0_Name {
            get {
                return ResourceManager.GetString("QuickTagCustom0_Name", resourceCulture);
            }
        }
        public static string QuickTagCustom1_Name {
            get {
                return ResourceManager.GetString("QuickTagCustom1_Name", resourceCulture);
            }
        }
        public static string QuickTagCustom2_Name {
            get {
                return ResourceManager.GetString("QuickTagCustom2_Name", resourceCulture);
            }
        }
        public static string QuickTagCustom3_Name {
            get {
                return ResourceManager.GetString("QuickTagCustom3_Name", resourceCulture);
            }
        }
        public static string QuickTagCustom4_Name {
            get {
                return ResourceManager.GetString("QuickTagCustom4_Name", resourceCulture);
            }
        }
        public static string QuickTagCustom5_Name {
            get {
                return ResourceManager.GetString("QuickTagCustom5_Name", resourceCulture);
            }
        }
        public static string QuickTagCustom6_Name {
            get {
                return ResourceManager.GetString("QuickTagCustom6_Name", resourceCulture);
            }
        }
        public static string QuickTagCustom7_Name {
            get {
                return ResourceManager.GetString("QuickTagCustom7_Name", resourceCulture);
            }
        }
        public static string QuickTagCustom8_Name {
            get {
                return ResourceManager.GetString("QuickTagCustom8_Name", resourceCulture);
            }
        }
        public static string QuickTagCustom9_Name {
            get {
                return ResourceManager.GetString("QuickTagCustom9_Name", resourceCulture);
            }
        }
        public static string QuickTagEmDash_Name {
            get {
                return ResourceManager.GetString("QuickTagEmDash_Name", resourceCulture);
            }
        }
        public static string QuickTagEnDash_Name {
            get {
                return ResourceManager.GetString("QuickTagEnDash_Name", resourceCulture);
            }
        }
        public static string QuickTagEuro_Name {
            get {
                return ResourceManager.GetString("QuickTagEuro_Name", resourceCulture);
            }
        }
        public static string QuickTagItalic_Name {
            get {
                return ResourceManager.GetString("QuickTagItalic_Name", resourceCulture);
            }
        }
        public static string QuickTagLeftToRight_Name {
            get {
                return ResourceManager.GetString("QuickTagLeftToRight_Name", resourceCulture);
            }
        }
        public static string QuickTagLeftToRightMarkAction_Name {
            get {
                return ResourceManager.GetString("QuickTagLeftToRightMarkAction_Name", resourceCulture);
            }
        }
        public static string QuickTagLeftToRightMarkAction_Name1 {
            get {
                return ResourceManager.GetString("QuickTagLeftToRightMarkAction_Name1", resourceCulture);
            }
        }
        public static string QuickTagListForm_DescriptionHeader {
            get {
                return ResourceManager.GetString("QuickTagListForm_DescriptionHeader", resourceCulture);
            }
        }
        public static string QuickTagListForm_TagNameHeader {
            get {
                return ResourceManager.GetString("QuickTagListForm_TagNameHeader", resourceCulture);
            }
        }
        public static string QuickTagNonBreakingHyphen_Name {
            get {
                return ResourceManager.GetString("QuickTagNonBreakingHyphen_Name", resourceCulture);
            }
        }
        public static string QuickTagNonBreakingSpace_Name {
            get {
                return ResourceManager.GetString("QuickTagNonBreakingSpace_Name", resourceCulture);
            }
        }
        public static string QuickTagOptionalHyphen_Name {
            get {
                return ResourceManager.GetString("QuickTagOptionalHyphen_Name", resourceCulture);
            }
        }
        public static string QuickTagRegistered_Name {
            get {
                return ResourceManager.GetString("QuickTagRegistered_Name", resourceCulture);
            }
        }
        public static string QuickTagRightToLeft_Name {
            get {
                return ResourceManager.GetString("QuickTagRightToLeft_Name", resourceCulture);
            }
        }
        public static string QuickTagRightToLeftMarkAction_Name {
            get {
                return ResourceManager.GetString("QuickTagRightToLeftMarkAction_Name", resourceCulture);
            }
        }
        public static string QuickTagRightToLeftMarkAction_Name1 {
            get {
                return ResourceManager.GetString("QuickTagRightToLeftMarkAction_Name1", resourceCulture);
            }
        }
        public static string QuickTagSettingsAction_Description {
            get {
                return ResourceManager.GetString("QuickTagSettingsAction_Description", resourceCulture);
            }
        }
        public static string QuickTagSettingsAction_DescriptionFull {
            get {
                return ResourceManager.GetString("QuickTagSettingsAction_DescriptionFull", resourceCulture);
            }
        }
        public static string QuickTagSmallCaps_Name {
            get {
                return ResourceManager.GetString("QuickTagSmallCaps_Name", resourceCulture);
            }
        }
        public static string QuickTagSoftBreak_Name {
            get {
                return ResourceManager.GetString("QuickTagSoftBreak_Name", resourceCulture);
            }
        }
        public static string QuickTagsToolbar {
            get {
                return ResourceManager.GetString("QuickTagsToolbar", resourceCulture);
            }
        }
        public static string QuickTagsToolbar_CustomQuickTagDefaultDescription {
            get {
                return ResourceManager.GetString("QuickTagsToolbar_CustomQuickTagDefaultDescription", resourceCulture);
            }
        }
        public static string QuickTagsToolbar_CustomTagDefaultID {
            get {
                return ResourceManager.GetString("QuickTagsToolbar_CustomTagDefaultID", resourceCulture);
            }
        }
        public static string QuickTagsToolbar_CustomTagDefaultName {
            get {
                return ResourceManager.GetString("QuickTagsToolbar_CustomTagDefaultName", resourceCulture);
            }
        }
        public static string QuickTagsToolbar_Description {
            get {
                return ResourceManager.GetString("QuickTagsToolbar_Description", resourceCulture);
            }
        }
        public static string QuickTagSubscript_Name {
            get {
                return ResourceManager.GetString("QuickTagSubscript_Name", resourceCulture);
            }
        }
        public static string QuickTagSuperscript_Name {
            get {
                return ResourceManager.GetString("QuickTagSuperscript_Name", resourceCulture);
            }
        }
        public static string QuickTagTrademark_Name {
            get {
                return ResourceManager.GetString("QuickTagTrademark_Name", resourceCulture);
            }
        }
        public static string QuickTagUnderline_Name {
            get {
                return ResourceManager.GetString("QuickTagUnderline_Name", resourceCulture);
            }
        }
        public static string QuickTranslateDialog_SameSourceAndTarget {
            get {
                return ResourceManager.GetString("QuickTranslateDialog_SameSourceAndTarget", resourceCulture);
            }
        }
        public static string RangeValidation {
            get {
                return ResourceManager.GetString("RangeValidation", resourceCulture);
            }
        }
        public static string RealiseGhostTagAction {
            get {
                return ResourceManager.GetString("RealiseGhostTagAction", resourceCulture);
            }
        }
        public static string RealiseGhostTagAction_ToolTipText {
            get {
                return ResourceManager.GetString("RealiseGhostTagAction_ToolTipText", resourceCulture);
            }
        }
        public static string RedoAction {
            get {
                return ResourceManager.GetString("RedoAction", resourceCulture);
            }
        }
        public static string RedoAction_CannotRedo {
            get {
                return ResourceManager.GetString("RedoAction_CannotRedo", resourceCulture);
            }
        }
        public static string RedoAction_CannotRedo_ToolTip {
            get {
                return ResourceManager.GetString("RedoAction_CannotRedo_ToolTip", resourceCulture);
            }
        }
        public static string RedoAction_ToolTip {
            get {
                return ResourceManager.GetString("RedoAction_ToolTip", resourceCulture);
            }
        }
        public static string RefreshablePreviewGenerate_Failed {
            get {
                return ResourceManager.GetString("RefreshablePreviewGenerate_Failed", resourceCulture);
            }
        }
        public static string RegexRibbonFilterControl_Search {
            get {
                return ResourceManager.GetString("RegexRibbonFilterControl_Search", resourceCulture);
            }
        }
        public static string RejectAllTrackChange_Undo_Name {
            get {
                return ResourceManager.GetString("RejectAllTrackChange_Undo_Name", resourceCulture);
            }
        }
        public static string RejectSegmentAction {
            get {
                return ResourceManager.GetString("RejectSegmentAction", resourceCulture);
            }
        }
        public static string RejectSegmentAction_DefaultToolTip {
            get {
                return ResourceManager.GetString("RejectSegmentAction_DefaultToolTip", resourceCulture);
            }
        }
        public static string RejectSegmentAction_ToolTip {
            get {
                return ResourceManager.GetString("RejectSegmentAction_ToolTip", resourceCulture);
            }
        }
        public static string RejectTrackChange_Undo_Name {
            get {
                return ResourceManager.GetString("RejectTrackChange_Undo_Name", resourceCulture);
            }
        }
        public static string RemoveBookmark {
            get {
                return ResourceManager.GetString("RemoveBookmark", resourceCulture);
            }
        }
        public static string RepeatGoToAction_Description {
            get {
                return ResourceManager.GetString("RepeatGoToAction_Description", resourceCulture);
            }
        }
        public static string RepeatGoToAction_Name {
            get {
                return ResourceManager.GetString("RepeatGoToAction_Name", resourceCulture);
            }
        }
        public static string RestoreAllMessagesTooltip {
            get {
                return ResourceManager.GetString("RestoreAllMessagesTooltip", resourceCulture);
            }
        }
        public static string RestoreMessageTooltip {
            get {
                return ResourceManager.GetString("RestoreMessageTooltip", resourceCulture);
            }
        }
        public static string RetrofitAction_Description {
            get {
                return ResourceManager.GetString("RetrofitAction_Description", resourceCulture);
            }
        }
        public static string RetrofitAction_Name {
            get {
                return ResourceManager.GetString("RetrofitAction_Name", resourceCulture);
            }
        }
        public static string ReviewFileActionsRibbonGroup {
            get {
                return ResourceManager.GetString("ReviewFileActionsRibbonGroup", resourceCulture);
            }
        }
        public static string ReviewOrSignOffCompleteAction_Description {
            get {
                return ResourceManager.GetString("ReviewOrSignOffCompleteAction_Description", resourceCulture);
            }
        }
        public static string ReviewOrSignOffCompleteAction_Name {
            get {
                return ResourceManager.GetString("ReviewOrSignOffCompleteAction_Name", resourceCulture);
            }
        }
        public static string ReviewOrSignOffCompleteAction_Review_Description {
            get {
                return ResourceManager.GetString("ReviewOrSignOffCompleteAction_Review_Description", resourceCulture);
            }
        }
        public static string ReviewOrSignOffCompleteAction_Review_Name {
            get {
                return ResourceManager.GetString("ReviewOrSignOffCompleteAction_Review_Name", resourceCulture);
            }
        }
        public static string ReviewOrSignOffCompleteAction_SignOff_Description {
            get {
                return ResourceManager.GetString("ReviewOrSignOffCompleteAction_SignOff_Description", resourceCulture);
            }
        }
        public static string ReviewOrSignOffCompleteAction_SignOff_Name {
            get {
                return ResourceManager.GetString("ReviewOrSignOffCompleteAction_SignOff_Name", resourceCulture);
            }
        }
        public static string ReviewRibbon_KeyTip {
            get {
                return ResourceManager.GetString("ReviewRibbon_KeyTip", resourceCulture);
            }
        }
        public static string ReviewRibbon_Name {
            get {
                return ResourceManager.GetString("ReviewRibbon_Name", resourceCulture);
            }
        }
        public static string ReviewToolBar_ToggleReview_ToolTip {
            get {
                return ResourceManager.GetString("ReviewToolBar_ToggleReview_ToolTip", resourceCulture);
            }
        }
        public static string RightToLeftAction_Name {
            get {
                return ResourceManager.GetString("RightToLeftAction_Name", resourceCulture);
            }
        }
        public static string SaveAllDocumentsAction_Description {
            get {
                return ResourceManager.GetString("SaveAllDocumentsAction_Description", resourceCulture);
            }
        }
        public static string SaveAllDocumentsAction_Name {
            get {
                return ResourceManager.GetString("SaveAllDocumentsAction_Name", resourceCulture);
            }
        }
        public static string SaveDocumentAction_Description {
            get {
                return ResourceManager.GetString("SaveDocumentAction_Description", resourceCulture);
            }
        }
        public static string SaveDocumentAction_Name {
            get {
                return ResourceManager.GetString("SaveDocumentAction_Name", resourceCulture);
            }
        }
        public static string SaveDocumentAsAction_Description {
            get {
                return ResourceManager.GetString("SaveDocumentAsAction_Description", resourceCulture);
            }
        }
        public static string SaveDocumentAsAction_Name {
            get {
                return ResourceManager.GetString("SaveDocumentAsAction_Name", resourceCulture);
            }
        }
        public static string SaveDocumentCopyAsAction_Description {
            get {
                return ResourceManager.GetString("SaveDocumentCopyAsAction_Description", resourceCulture);
            }
        }
        public static string SaveDocumentCopyAsAction_Name {
            get {
                return ResourceManager.GetString("SaveDocumentCopyAsAction_Name", resourceCulture);
            }
        }
        public static string SaveFileDialogWithEncoding_AutoEncoding {
            get {
                return ResourceManager.GetString("SaveFileDialogWithEncoding_AutoEncoding", resourceCulture);
            }
        }
        public static string SaveFileDialogWithEncoding_EncodingLabel {
            get {
                return ResourceManager.GetString("SaveFileDialogWithEncoding_EncodingLabel", resourceCulture);
            }
        }
        public static string SaveSourceAs_SaveDialogTitle {
            get {
                return ResourceManager.GetString("SaveSourceAs_SaveDialogTitle", resourceCulture);
            }
        }
        public static string SaveSourceAsAction_Description {
            get {
                return ResourceManager.GetString("SaveSourceAsAction_Description", resourceCulture);
            }
        }
        public static string SaveSourceAsAction_Name {
            get {
                return ResourceManager.GetString("SaveSourceAsAction_Name", resourceCulture);
            }
        }
        public static string SaveTargetAs_SaveDialogTitle {
            get {
                return ResourceManager.GetString("SaveTargetAs_SaveDialogTitle", resourceCulture);
            }
        }
        public static string SaveTargetAsAction_Description {
            get {
                return ResourceManager.GetString("SaveTargetAsAction_Description", resourceCulture);
            }
        }
        public static string SaveTargetAsAction_Name {
            get {
                return ResourceManager.GetString("SaveTargetAsAction_Name", resourceCulture);
            }
        }
        public static string SaveTermAction_Name {
            get {
                return ResourceManager.GetString("SaveTermAction_Name", resourceCulture);
            }
        }
        public static string ScrollSourceToTargetSelectionAction_Description {
            get {
                return ResourceManager.GetString("ScrollSourceToTargetSelectionAction_Description", resourceCulture);
            }
        }
        public static string ScrollSourceToTargetSelectionAction_Name {
            get {
                return ResourceManager.GetString("ScrollSourceToTargetSelectionAction_Name", resourceCulture);
            }
        }
        public static string SearchTranslationMemory {
            get {
                return ResourceManager.GetString("SearchTranslationMemory", resourceCulture);
            }
        }
        public static string Segment {
            get {
                return ResourceManager.GetString("Segment", resourceCulture);
            }
        }
        public static string SegmentActionsRibbonGroup {
            get {
                return ResourceManager.GetString("SegmentActionsRibbonGroup", resourceCulture);
            }
        }
        public static string SegmentStatusColumn_MessagesExpired {
            get {
                return ResourceManager.GetString("SegmentStatusColumn_MessagesExpired", resourceCulture);
            }
        }
        public static string SegmentStatusColumnTooltip_BeforeInteractiveEditing {
            get {
                return ResourceManager.GetString("SegmentStatusColumnTooltip_BeforeInteractiveEditing", resourceCulture);
            }
        }
        public static string SegmentStatusColumnTooltip_Messages {
            get {
                return ResourceManager.GetString("SegmentStatusColumnTooltip_Messages", resourceCulture);
            }
        }
        public static string SegmentStatusColumnTooltip_Origin {
            get {
                return ResourceManager.GetString("SegmentStatusColumnTooltip_Origin", resourceCulture);
            }
        }
        public static string SegmentStatusColumnTooltip_PerfectMatch {
            get {
                return ResourceManager.GetString("SegmentStatusColumnTooltip_PerfectMatch", resourceCulture);
            }
        }
        public static string SegmentStatusColumnTooltip_Provider {
            get {
                return ResourceManager.GetString("SegmentStatusColumnTooltip_Provider", resourceCulture);
            }
        }
        public static string SegmentStatusColumnTooltip_Score {
            get {
                return ResourceManager.GetString("SegmentStatusColumnTooltip_Score", resourceCulture);
            }
        }
        public static string SegmentStatusColumnTooltip_Score_TranslationMemory {
            get {
                return ResourceManager.GetString("SegmentStatusColumnTooltip_Score_TranslationMemory", resourceCulture);
            }
        }
        public static string SegmentStatusColumnTooltip_Status {
            get {
                return ResourceManager.GetString("SegmentStatusColumnTooltip_Status", resourceCulture);
            }
        }
        public static string SegmentStatusColumnTooltip_TranslationDetails {
            get {
                return ResourceManager.GetString("SegmentStatusColumnTooltip_TranslationDetails", resourceCulture);
            }
        }
        public static string SegmentUpdateResult_Add {
            get {
                return ResourceManager.GetString("SegmentUpdateResult_Add", resourceCulture);
            }
        }
        public static string SegmentUpdateResult_Discard {
            get {
                return ResourceManager.GetString("SegmentUpdateResult_Discard", resourceCulture);
            }
        }
        public static string SegmentUpdateResult_EmptyTarget {
            get {
                return ResourceManager.GetString("SegmentUpdateResult_EmptyTarget", resourceCulture);
            }
        }
        public static string SegmentUpdateResult_Error {
            get {
                return ResourceManager.GetString("SegmentUpdateResult_Error", resourceCulture);
            }
        }
        public static string SegmentUpdateResult_Merge {
            get {
                return ResourceManager.GetString("SegmentUpdateResult_Merge", resourceCulture);
            }
        }
        public static string SegmentUpdateResult_Overwrite {
            get {
                return ResourceManager.GetString("SegmentUpdateResult_Overwrite", resourceCulture);
            }
        }
        public static string SelectAllAction {
            get {
                return ResourceManager.GetString("SelectAllAction", resourceCulture);
            }
        }
        public static string SelectAllAction_Description {
            get {
                return ResourceManager.GetString("SelectAllAction_Description", resourceCulture);
            }
        }
        public static string SelectAllSegmentsAction_Description {
            get {
                return ResourceManager.GetString("SelectAllSegmentsAction_Description", resourceCulture);
            }
        }
        public static string SelectAllSegmentsAction_Name {
            get {
                return ResourceManager.GetString("SelectAllSegmentsAction_Name", resourceCulture);
            }
        }
        public static string SelectEditorConfigurationDialog_SelectEditor {
            get {
                return ResourceManager.GetString("SelectEditorConfigurationDialog_SelectEditor", resourceCulture);
            }
        }
        public static string SelectFileTypeDialog_Title {
            get {
                return ResourceManager.GetString("SelectFileTypeDialog_Title", resourceCulture);
            }
        }
        public static string SelectMatch1Action_Description {
            get {
                return ResourceManager.GetString("SelectMatch1Action_Description", resourceCulture);
            }
        }
        public static string SelectMatch1Action_Name {
            get {
                return ResourceManager.GetString("SelectMatch1Action_Name", resourceCulture);
            }
        }
        public static string SelectMatch2Action_Description {
            get {
                return ResourceManager.GetString("SelectMatch2Action_Description", resourceCulture);
            }
        }
        public static string SelectMatch2Action_Name {
            get {
                return ResourceManager.GetString("SelectMatch2Action_Name", resourceCulture);
            }
        }
        public static string SelectMatch3Action_Description {
            get {
                return ResourceManager.GetString("SelectMatch3Action_Description", resourceCulture);
            }
        }
        public static string SelectMatch3Action_Name {
            get {
                return ResourceManager.GetString("SelectMatch3Action_Name", resourceCulture);
            }
        }
        public static string SelectMatch4Action_Description {
            get {
                return ResourceManager.GetString("SelectMatch4Action_Description", resourceCulture);
            }
        }
        public static string SelectMatch4Action_Name {
            get {
                return ResourceManager.GetString("SelectMatch4Action_Name", resourceCulture);
            }
        }
        public static string SelectMatch5Action_Description {
            get {
                return ResourceManager.GetString("SelectMatch5Action_Description", resourceCulture);
            }
        }
        public static string SelectMatch5Action_Name {
            get {
                return ResourceManager.GetString("SelectMatch5Action_Name", resourceCulture);
            }
        }
        public static string SelectMatch6Action_Description {
            get {
                return ResourceManager.GetString("SelectMatch6Action_Description", resourceCulture);
            }
        }
        public static string SelectMatch6Action_Name {
            get {
                return ResourceManager.GetString("SelectMatch6Action_Name", resourceCulture);
            }
        }
        public static string SelectMatch7Action_Description {
            get {
                return ResourceManager.GetString("SelectMatch7Action_Description", resourceCulture);
            }
        }
        public static string SelectMatch7Action_Name {
            get {
                return ResourceManager.GetString("SelectMatch7Action_Name", resourceCulture);
            }
        }
        public static string SelectMatch8Action_Description {
            get {
                return ResourceManager.GetString("SelectMatch8Action_Description", resourceCulture);
            }
        }
        public static string SelectMatch8Action_Name {
            get {
                return ResourceManager.GetString("SelectMatch8Action_Name", resourceCulture);
            }
        }
        public static string SelectMatch9Action_Description {
            get {
                return ResourceManager.GetString("SelectMatch9Action_Description", resourceCulture);
            }
        }
        public static string SelectMatch9Action_Name {
            get {
                return ResourceManager.GetString("SelectMatch9Action_Name", resourceCulture);
            }
        }
        public static string SelectNextAITranslationResult {
            get {
                return ResourceManager.GetString("SelectNextAITranslationResult", resourceCulture);
            }
        }
        public static string SelectNextMatchAction_Description {
            get {
                return ResourceManager.GetString("SelectNextMatchAction_Description", resourceCulture);
            }
        }
        public static string SelectNextMatchAction_Name {
            get {
                return ResourceManager.GetString("SelectNextMatchAction_Name", resourceCulture);
            }
        }
        public static string SelectNextRowAction {
            get {
                return ResourceManager.GetString("SelectNextRowAction", resourceCulture);
            }
        }
        public static string SelectNextRowAction_Description {
            get {
                return ResourceManager.GetString("SelectNextRowAction_Description", resourceCulture);
            }
        }
        public static string SelectNextRowContentAction_Description {
            get {
                return ResourceManager.GetString("SelectNextRowContentAction_Description", resourceCulture);
            }
        }
        public static string SelectNextRowContentAction_Name {
            get {
                return ResourceManager.GetString("SelectNextRowContentAction_Name", resourceCulture);
            }
        }
    }
}
