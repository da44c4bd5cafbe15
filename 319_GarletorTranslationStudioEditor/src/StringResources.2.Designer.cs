namespace Garletor.TranslationStudio.Editor {
    public partial class StringResources {
        
        public static string Comment_Scope_File {
            get {
                return ResourceManager.GetString("Comment_Scope_File", resourceCulture);
            }
        }
        
        public static string Comment_Scope_Paragraph {
            get {
                return ResourceManager.GetString("Comment_Scope_Paragraph", resourceCulture);
            }
        }
        
        public static string Comment_Scope_Range {
            get {
                return ResourceManager.GetString("Comment_Scope_Range", resourceCulture);
            }
        }
        
        public static string Comment_Scope_Segment {
            get {
                return ResourceManager.GetString("Comment_Scope_Segment", resourceCulture);
            }
        }
        
        public static string Comment_Scope_Unavailable {
            get {
                return ResourceManager.GetString("Comment_Scope_Unavailable", resourceCulture);
            }
        }
        
        public static string CommentAction {
            get {
                return ResourceManager.GetString("CommentAction", resourceCulture);
            }
        }
        
        public static string CommentActionDelete {
            get {
                return ResourceManager.GetString("CommentActionDelete", resourceCulture);
            }
        }
        
        public static string CommentActionDeleteAll {
            get {
                return ResourceManager.GetString("CommentActionDeleteAll", resourceCulture);
            }
        }
        
        public static string CommentActionEdit {
            get {
                return ResourceManager.GetString("CommentActionEdit", resourceCulture);
            }
        }
        
        public static string CommentsNoFurtherComments {
            get {
                return ResourceManager.GetString("CommentsNoFurtherComments", resourceCulture);
            }
        }
        
        public static string CommentEditWindow {
            get {
                return ResourceManager.GetString("CommentEditWindow", resourceCulture);
            }
        }
        
        public static string CommentSeverityError {
            get {
                return ResourceManager.GetString("CommentSeverityError", resourceCulture);
            }
        }
        
        public static string CommentSeverityInfo {
            get {
                return ResourceManager.GetString("CommentSeverityInfo", resourceCulture);
            }
        }
        
        public static string CommentSeverityWarning {
            get {
                return ResourceManager.GetString("CommentSeverityWarning", resourceCulture);
            }
        }
        
        public static string CommentsShowActiveDocumentOnlyAction {
            get {
                return ResourceManager.GetString("CommentsShowActiveDocumentOnlyAction", resourceCulture);
            }
        }
        
        public static string CommentsShowActiveDocumentOnlyTip {
            get {
                return ResourceManager.GetString("CommentsShowActiveDocumentOnlyTip", resourceCulture);
            }
        }
        
        public static string CommentsShowErrorAction {
            get {
                return ResourceManager.GetString("CommentsShowErrorAction", resourceCulture);
            }
        }
        
        public static string CommentsShowErrorsTip {
            get {
                return ResourceManager.GetString("CommentsShowErrorsTip", resourceCulture);
            }
        }
        
        public static string CommentsShowInformation {
            get {
                return ResourceManager.GetString("CommentsShowInformation", resourceCulture);
            }
        }
        
        public static string CommentsShowInformationTip {
            get {
                return ResourceManager.GetString("CommentsShowInformationTip", resourceCulture);
            }
        }
        
        public static string CommentsShowWarningAction {
            get {
                return ResourceManager.GetString("CommentsShowWarningAction", resourceCulture);
            }
        }
        
        public static string CommentsShowWarningsTip {
            get {
                return ResourceManager.GetString("CommentsShowWarningsTip", resourceCulture);
            }
        }
        
        public static string CommentsRibbonGroup_Name {
            get {
                return ResourceManager.GetString("CommentsRibbonGroup_Name", resourceCulture);
            }
        }
        
        public static string CommentsViewPart_ActiveDocumentCommentsDescription {
            get {
                return ResourceManager.GetString("CommentsViewPart_ActiveDocumentCommentsDescription", resourceCulture);
            }
        }
        
        public static string CommentsViewPart_AllCommentsDescription {
            get {
                return ResourceManager.GetString("CommentsViewPart_AllCommentsDescription", resourceCulture);
            }
        }
        
        public static string CommentsViewPart_Description {
            get {
                return ResourceManager.GetString("CommentsViewPart_Description", resourceCulture);
            }
        }
        
        public static string CommentsViewPart_Name {
            get {
                return ResourceManager.GetString("CommentsViewPart_Name", resourceCulture);
            }
        }
        
        public static string CommentsViewPart_Title {
            get {
                return ResourceManager.GetString("CommentsViewPart_Title", resourceCulture);
            }
        }
        
        public static string CommentsViewPartControl_CommentHeaderCaption {
            get {
                return ResourceManager.GetString("CommentsViewPartControl_CommentHeaderCaption", resourceCulture);
            }
        }
        
        public static string CommentsViewPartControl_DateHeaderCaption {
            get {
                return ResourceManager.GetString("CommentsViewPartControl_DateHeaderCaption", resourceCulture);
            }
        }
        
        public static string CommentsViewPartControl_DeleteAllVersionsQuestion {
            get {
                return ResourceManager.GetString("CommentsViewPartControl_DeleteAllVersionsQuestion", resourceCulture);
            }
        }
        
        public static string CommentsViewPartControl_DocumentHeaderCaption {
            get {
                return ResourceManager.GetString("CommentsViewPartControl_DocumentHeaderCaption", resourceCulture);
            }
        }
        
        public static string CommentsViewPartControl_IDHeaderCaption {
            get {
                return ResourceManager.GetString("CommentsViewPartControl_IDHeaderCaption", resourceCulture);
            }
        }
        
        public static string CommentsViewPartControl_ScopeHeaderCaption {
            get {
                return ResourceManager.GetString("CommentsViewPartControl_ScopeHeaderCaption", resourceCulture);
            }
        }
        
        public static string CommentsViewPartControl_SegmentHeaderCaption {
            get {
                return ResourceManager.GetString("CommentsViewPartControl_SegmentHeaderCaption", resourceCulture);
            }
        }
        
        public static string CommentsViewPartControl_SeverityHeaderCaption {
            get {
                return ResourceManager.GetString("CommentsViewPartControl_SeverityHeaderCaption", resourceCulture);
            }
        }
        
        public static string CommentsViewPartControl_SourceTargetCommentCaption {
            get {
                return ResourceManager.GetString("CommentsViewPartControl_SourceTargetCommentCaption", resourceCulture);
            }
        }
        
        public static string CommentsViewPartControl_UserHeaderCaption {
            get {
                return ResourceManager.GetString("CommentsViewPartControl_UserHeaderCaption", resourceCulture);
            }
        }
        
        public static string CommentsViewPartControl_VersionHeaderCaption {
            get {
                return ResourceManager.GetString("CommentsViewPartControl_VersionHeaderCaption", resourceCulture);
            }
        }
        
        public static string CompleteWorkflofStageJobRequest_Name {
            get {
                return ResourceManager.GetString("CompleteWorkflofStageJobRequest_Name", resourceCulture);
            }
        }
        
        public static string CompleteWorkflofStageJobRequest_Review {
            get {
                return ResourceManager.GetString("CompleteWorkflofStageJobRequest_Review", resourceCulture);
            }
        }
        
        public static string CompleteWorkflofStageJobRequest_SignOff {
            get {
                return ResourceManager.GetString("CompleteWorkflofStageJobRequest_SignOff", resourceCulture);
            }
        }
        
        public static string CompleteWorkflowStage_Review {
            get {
                return ResourceManager.GetString("CompleteWorkflowStage_Review", resourceCulture);
            }
        }
        
        public static string CompleteWorkflowStage_Review_Prompt {
            get {
                return ResourceManager.GetString("CompleteWorkflowStage_Review_Prompt", resourceCulture);
            }
        }
        
        public static string CompleteWorkflowStage_SignOff {
            get {
                return ResourceManager.GetString("CompleteWorkflowStage_SignOff", resourceCulture);
            }
        }
        
        public static string CompleteWorkflowStage_SignOff_Prompt {
            get {
                return ResourceManager.GetString("CompleteWorkflowStage_SignOff_Prompt", resourceCulture);
            }
        }
        
        public static string CompleteWorkFlowStageWithLockedSegments {
            get {
                return ResourceManager.GetString("CompleteWorkFlowStageWithLockedSegments", resourceCulture);
            }
        }
        
        public static string CompoundTranslationMemorySearchResultsControl_DifferentTarget {
            get {
                return ResourceManager.GetString("CompoundTranslationMemorySearchResultsControl_DifferentTarget", resourceCulture);
            }
        }
        
        public static string CompoundTranslationMemorySearchResultsControl_DifferentTarget_ToolTip {
            get {
                return ResourceManager.GetString("CompoundTranslationMemorySearchResultsControl_DifferentTarget_ToolTip", resourceCulture);
            }
        }
        
        public static string CompoundTranslationMemorySearchResultsControl_HasCascadeMessages_Searching {
            get {
                return ResourceManager.GetString("CompoundTranslationMemorySearchResultsControl_HasCascadeMessages_Searching", resourceCulture);
            }
        }
        
        public static string CompoundTranslationMemorySearchResultsControl_HasCascadeMessages_Translating {
            get {
                return ResourceManager.GetString("CompoundTranslationMemorySearchResultsControl_HasCascadeMessages_Translating", resourceCulture);
            }
        }
        
        public static string ConcordanceSearchAction_Name {
            get {
                return ResourceManager.GetString("ConcordanceSearchAction_Name", resourceCulture);
            }
        }
        
        public static string ConcordanceSearchAction_ToolTip {
            get {
                return ResourceManager.GetString("ConcordanceSearchAction_ToolTip", resourceCulture);
            }
        }
        
        public static string ConcordanceSearchSourceAction {
            get {
                return ResourceManager.GetString("ConcordanceSearchSourceAction", resourceCulture);
            }
        }
        
        public static string ConcordanceSearchSourceAction_ToolTip {
            get {
                return ResourceManager.GetString("ConcordanceSearchSourceAction_ToolTip", resourceCulture);
            }
        }
        
        public static string ConcordanceSearchTargetAction {
            get {
                return ResourceManager.GetString("ConcordanceSearchTargetAction", resourceCulture);
            }
        }
        
        public static string ConcordanceSearchTargetAction_ToolTip {
            get {
                return ResourceManager.GetString("ConcordanceSearchTargetAction_ToolTip", resourceCulture);
            }
        }
        
        public static string ConcordanceSearchToggleSourceTargetFocusAction_Description {
            get {
                return ResourceManager.GetString("ConcordanceSearchToggleSourceTargetFocusAction_Description", resourceCulture);
            }
        }
        
        public static string ConcordanceSearchToggleSourceTargetFocusAction_Name {
            get {
                return ResourceManager.GetString("ConcordanceSearchToggleSourceTargetFocusAction_Name", resourceCulture);
            }
        }
        
        public static string ConcordanceSearchViewPart_SearchHistoryItem_Source {
            get {
                return ResourceManager.GetString("ConcordanceSearchViewPart_SearchHistoryItem_Source", resourceCulture);
            }
        }
        
        public static string ConcordanceSearchViewPart_SearchHistoryItem_Target {
            get {
                return ResourceManager.GetString("ConcordanceSearchViewPart_SearchHistoryItem_Target", resourceCulture);
            }
        }
        
        public static string ConcordanceSearchViewPart_Title {
            get {
                return ResourceManager.GetString("ConcordanceSearchViewPart_Title", resourceCulture);
            }
        }
        
        public static string ConcordanceSearchViewPart_Title_NoTranslationMemory {
            get {
                return ResourceManager.GetString("ConcordanceSearchViewPart_Title_NoTranslationMemory", resourceCulture);
            }
        }
        
        public static string ConcordanceSearchViewPartControl_FoundXMatches {
            get {
                return ResourceManager.GetString("ConcordanceSearchViewPartControl_FoundXMatches", resourceCulture);
            }
        }
        
        public static string ConcordanceSearchViewPartControl_ShowFailure {
            get {
                return ResourceManager.GetString("ConcordanceSearchViewPartControl_ShowFailure", resourceCulture);
            }
        }
        
        public static string ConcordanceSearchViewPartControl_ShowNoMatchesFound {
            get {
                return ResourceManager.GetString("ConcordanceSearchViewPartControl_ShowNoMatchesFound", resourceCulture);
            }
        }
        
        public static string ConcordanceSearchViewPartControl_ShowNoTranslationProvider {
            get {
                return ResourceManager.GetString("ConcordanceSearchViewPartControl_ShowNoTranslationProvider", resourceCulture);
            }
        }
        
        public static string ConcordanceSearchViewPartControl_ShowReady {
            get {
                return ResourceManager.GetString("ConcordanceSearchViewPartControl_ShowReady", resourceCulture);
            }
        }
        
        public static string ConcordanceSearchViewPartControl_ShowSearching {
            get {
                return ResourceManager.GetString("ConcordanceSearchViewPartControl_ShowSearching", resourceCulture);
            }
        }
        
        public static string ConcordanceSearchViewPartToolBar_Description {
            get {
                return ResourceManager.GetString("ConcordanceSearchViewPartToolBar_Description", resourceCulture);
            }
        }
        
        public static string ConcordanceSearchViewPartToolBar_Name {
            get {
                return ResourceManager.GetString("ConcordanceSearchViewPartToolBar_Name", resourceCulture);
            }
        }
        
        public static string ConcordanceSearchWindowSettingsPage_Description {
            get {
                return ResourceManager.GetString("ConcordanceSearchWindowSettingsPage_Description", resourceCulture);
            }
        }
        
        public static string ConcordanceSearchWindowSettingsPage_Name {
            get {
                return ResourceManager.GetString("ConcordanceSearchWindowSettingsPage_Name", resourceCulture);
            }
        }
        
        public static string ConcordanceSourceSearchAction_Name {
            get {
                return ResourceManager.GetString("ConcordanceSourceSearchAction_Name", resourceCulture);
            }
        }
        
        public static string ConcordanceTargetSearchAction_Name {
            get {
                return ResourceManager.GetString("ConcordanceTargetSearchAction_Name", resourceCulture);
            }
        }
        
        public static string ConcordanceViewPart_Description {
            get {
                return ResourceManager.GetString("ConcordanceViewPart_Description", resourceCulture);
            }
        }
        
        public static string ConcordanceViewPart_Name {
            get {
                return ResourceManager.GetString("ConcordanceViewPart_Name", resourceCulture);
            }
        }
        
        public static string ConfigureBookmarksAction_Description {
            get {
                return ResourceManager.GetString("ConfigureBookmarksAction_Description", resourceCulture);
            }
        }
        
        public static string ConfigureBookmarksAction_Name {
            get {
                return ResourceManager.GetString("ConfigureBookmarksAction_Name", resourceCulture);
            }
        }
        
        public static string Confirm_CommandBarDynamicAction {
            get {
                return ResourceManager.GetString("Confirm_CommandBarDynamicAction", resourceCulture);
            }
        }
        
        public static string ConfirmAndMoveToNextSegmentAction {
            get {
                return ResourceManager.GetString("ConfirmAndMoveToNextSegmentAction", resourceCulture);
            }
        }
        
        public static string ConfirmAndMoveToNextUnconfirmedSegmentAction {
            get {
                return ResourceManager.GetString("ConfirmAndMoveToNextUnconfirmedSegmentAction", resourceCulture);
            }
        }
        
        public static string ConfirmAndRemainOnTheCurrentSegmentAction {
            get {
                return ResourceManager.GetString("ConfirmAndRemainOnTheCurrentSegmentAction", resourceCulture);
            }
        }
        
        public static string ConfirmAndTranslateUntilNextFuzzyMatchAction {
            get {
                return ResourceManager.GetString("ConfirmAndTranslateUntilNextFuzzyMatchAction", resourceCulture);
            }
        }
        
        public static string ConfirmationLevel_ApprovedSignOff {
            get {
                return ResourceManager.GetString("ConfirmationLevel_ApprovedSignOff", resourceCulture);
            }
        }
        
        public static string ConfirmationLevel_ApprovedTranslation {
            get {
                return ResourceManager.GetString("ConfirmationLevel_ApprovedTranslation", resourceCulture);
            }
        }
        
        public static string ConfirmationLevel_Draft {
            get {
                return ResourceManager.GetString("ConfirmationLevel_Draft", resourceCulture);
            }
        }
        
        public static string ConfirmationLevel_RejectedSignOff {
            get {
                return ResourceManager.GetString("ConfirmationLevel_RejectedSignOff", resourceCulture);
            }
        }
        
        public static string ConfirmationLevel_RejectedTranslation {
            get {
                return ResourceManager.GetString("ConfirmationLevel_RejectedTranslation", resourceCulture);
            }
        }
        
        public static string ConfirmationLevel_Translated {
            get {
                return ResourceManager.GetString("ConfirmationLevel_Translated", resourceCulture);
            }
        }
        
        public static string ConfirmationLevel_Unspecified {
            get {
                return ResourceManager.GetString("ConfirmationLevel_Unspecified", resourceCulture);
            }
        }
        
        public static string ConfirmationStatistics_Customize {
            get {
                return ResourceManager.GetString("ConfirmationStatistics_Customize", resourceCulture);
            }
        }
        
        public static string ConfirmationStatisticsViewPart_ChartDisplay {
            get {
                return ResourceManager.GetString("ConfirmationStatisticsViewPart_ChartDisplay", resourceCulture);
            }
        }
        
        public static string ConfirmationStatisticsViewPart_TableDisplay {
            get {
                return ResourceManager.GetString("ConfirmationStatisticsViewPart_TableDisplay", resourceCulture);
            }
        }
        
        public static string ConfirmSegmentAction {
            get {
                return ResourceManager.GetString("ConfirmSegmentAction", resourceCulture);
            }
        }
        
        public static string ConfirmSegmentAction_DefaultToolTip {
            get {
                return ResourceManager.GetString("ConfirmSegmentAction_DefaultToolTip", resourceCulture);
            }
        }
        
        public static string ConfirmSegmentAction_ToolTip {
            get {
                return ResourceManager.GetString("ConfirmSegmentAction_ToolTip", resourceCulture);
            }
        }
        
        public static string ContextMenu_AddNewTerm {
            get {
                return ResourceManager.GetString("ContextMenu_AddNewTerm", resourceCulture);
            }
        }
        
        public static string ContextMenu_QuickAddNewTerm {
            get {
                return ResourceManager.GetString("ContextMenu_QuickAddNewTerm", resourceCulture);
            }
        }
        
        public static string CopyAISegestedTranslation {
            get {
                return ResourceManager.GetString("CopyAISegestedTranslation", resourceCulture);
            }
        }
        
        public static string CopyAllSourceToTargetAction_Description {
            get {
                return ResourceManager.GetString("CopyAllSourceToTargetAction_Description", resourceCulture);
            }
        }
        
        public static string CopyAllSourceToTargetAction_Name {
            get {
                return ResourceManager.GetString("CopyAllSourceToTargetAction_Name", resourceCulture);
            }
        }
        
        public static string CopyFromNavigationPaneAction_Description {
            get {
                return ResourceManager.GetString("CopyFromNavigationPaneAction_Description", resourceCulture);
            }
        }
        
        public static string CopyFromNavigationPaneAction_Name {
            get {
                return ResourceManager.GetString("CopyFromNavigationPaneAction_Name", resourceCulture);
            }
        }
        
        public static string CopySourceToTargetAction_Description {
            get {
                return ResourceManager.GetString("CopySourceToTargetAction_Description", resourceCulture);
            }
        }
        
        public static string CopySourceToTargetAction_Name {
            get {
                return ResourceManager.GetString("CopySourceToTargetAction_Name", resourceCulture);
            }
        }
        
        public static string DefaultDocumentType {
            get {
                return ResourceManager.GetString("DefaultDocumentType", resourceCulture);
            }
        }
        
        public static string DeleteAllMessagesAction {
            get {
                return ResourceManager.GetString("DeleteAllMessagesAction", resourceCulture);
            }
        }
        
        public static string DeleteCommentQuery {
            get {
                return ResourceManager.GetString("DeleteCommentQuery", resourceCulture);
            }
        }
        
        public static string DeleteCommentTitle {
            get {
                return ResourceManager.GetString("DeleteCommentTitle", resourceCulture);
            }
        }
        
        public static string DeleteCurrentTranslationUnitAction_Description {
            get {
                return ResourceManager.GetString("DeleteCurrentTranslationUnitAction_Description", resourceCulture);
            }
        }
        
        public static string DeleteCurrentTranslationUnitAction_Name {
            get {
                return ResourceManager.GetString("DeleteCurrentTranslationUnitAction_Name", resourceCulture);
            }
        }
        
        public static string DeleteToEndOfRowAction_Name {
            get {
                return ResourceManager.GetString("DeleteToEndOfRowAction_Name", resourceCulture);
            }
        }
        
        public static string DeleteToNextTagAction_Name {
            get {
                return ResourceManager.GetString("DeleteToNextTagAction_Name", resourceCulture);
            }
        }
        
        public static string DeleteTQAAction {
            get {
                return ResourceManager.GetString("DeleteTQAAction", resourceCulture);
            }
        }
        
        public static string DeleteTQAAction_Tooltip {
            get {
                return ResourceManager.GetString("DeleteTQAAction_Tooltip", resourceCulture);
            }
        }
        
        public static string DetectedSourceLanguageInconsistent {
            get {
                return ResourceManager.GetString("DetectedSourceLanguageInconsistent", resourceCulture);
            }
        }
        
        public static string DetectedTargetLanguageInconsistent {
            get {
                return ResourceManager.GetString("DetectedTargetLanguageInconsistent", resourceCulture);
            }
        }
        
        public static string DocumentCheckOutInfoPanel_CheckedOutByAnotherUser_Message {
            get {
                return ResourceManager.GetString("DocumentCheckOutInfoPanel_CheckedOutByAnotherUser_Message", resourceCulture);
            }
        }
        
        public static string DocumentCheckOutInfoPanel_CheckedOutByAnotherUser_Title {
            get {
                return ResourceManager.GetString("DocumentCheckOutInfoPanel_CheckedOutByAnotherUser_Title", resourceCulture);
            }
        }
        
        public static string DocumentCheckOutInfoPanel_CheckOutRequired_Message {
            get {
                return ResourceManager.GetString("DocumentCheckOutInfoPanel_CheckOutRequired_Message", resourceCulture);
            }
        }
        
        public static string DocumentCheckOutInfoPanel_CheckOutRequired_Title {
            get {
                return ResourceManager.GetString("DocumentCheckOutInfoPanel_CheckOutRequired_Title", resourceCulture);
            }
        }
        
        public static string DocumentLanguagesControl_NoTargetLanguage {
            get {
                return ResourceManager.GetString("DocumentLanguagesControl_NoTargetLanguage", resourceCulture);
            }
        }
        
        public static string DocumentLoad_FileLoadError {
            get {
                return ResourceManager.GetString("DocumentLoad_FileLoadError", resourceCulture);
            }
        }
        
        public static string DTAMatch_Name {
            get {
                return ResourceManager.GetString("DTAMatch_Name", resourceCulture);
            }
        }
        
        public static string DuplicatesFilter_SourceEdited {
            get {
                return ResourceManager.GetString("DuplicatesFilter_SourceEdited", resourceCulture);
            }
        }
        
        public static string EditBookmark {
            get {
                return ResourceManager.GetString("EditBookmark", resourceCulture);
            }
        }
        
        public static string EditCommentDlg_Title_AddComment {
            get {
                return ResourceManager.GetString("EditCommentDlg_Title_AddComment", resourceCulture);
            }
        }
        
        public static string EditCommentsDialog_NoRevisionSelected {
            get {
                return ResourceManager.GetString("EditCommentsDialog_NoRevisionSelected", resourceCulture);
            }
        }
        
        public static string EditCommentsDialog_RevisionTitleFormat {
            get {
                return ResourceManager.GetString("EditCommentsDialog_RevisionTitleFormat", resourceCulture);
            }
        }
        
        public static string EditCurrentTranslationUnitAction_Description {
            get {
                return ResourceManager.GetString("EditCurrentTranslationUnitAction_Description", resourceCulture);
            }
        }
        
        public static string EditCurrentTranslationUnitAction_Name {
            get {
                return ResourceManager.GetString("EditCurrentTranslationUnitAction_Name", resourceCulture);
            }
        }
        
        public static string EditingRibbonGroup {
            get {
                return ResourceManager.GetString("EditingRibbonGroup", resourceCulture);
            }
        }
        
        public static string EditMenu {
            get {
                return ResourceManager.GetString("EditMenu", resourceCulture);
            }
        }
        
        public static string EditMenu_ConfirmationLevelMenu {
            get {
                return ResourceManager.GetString("EditMenu_ConfirmationLevelMenu", resourceCulture);
            }
        }
        
        public static string EditMenu_SegmentNavigationMenu {
            get {
                return ResourceManager.GetString("EditMenu_SegmentNavigationMenu", resourceCulture);
            }
        }
        
        public static string Editor_Advanced_SettingsPage {
            get {
                return ResourceManager.GetString("Editor_Advanced_SettingsPage", resourceCulture);
            }
        }
        
        public static string Editor_Advanced_SettingsPage_Description {
            get {
                return ResourceManager.GetString("Editor_Advanced_SettingsPage_Description", resourceCulture);
            }
        }
        
        public static string Editor_Automation_SettingsPage_Description {
            get {
                return ResourceManager.GetString("Editor_Automation_SettingsPage_Description", resourceCulture);
            }
        }
        
        public static string Editor_Automation_SettingsPage_Name {
            get {
                return ResourceManager.GetString("Editor_Automation_SettingsPage_Name", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_ContextText {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_ContextText", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_DocumentTag_BackColor1_Name {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_DocumentTag_BackColor1_Name", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_DocumentTag_BackColor2_Name {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_DocumentTag_BackColor2_Name", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_DocumentTag_GhostColor_Name {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_DocumentTag_GhostColor_Name", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_DocumentTag_TextColor_Name {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_DocumentTag_TextColor_Name", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_ErrorComment_Name {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_ErrorComment_Name", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_FileTag_BackColor1_Name {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_FileTag_BackColor1_Name", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_FileTag_BackColor2_Name {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_FileTag_BackColor2_Name", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_FileTag_GhostColor_Name {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_FileTag_GhostColor_Name", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_FileTag_TextColor_Name {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_FileTag_TextColor_Name", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_FuzzyText {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_FuzzyText", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_InfoComment_Name {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_InfoComment_Name", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_InternalTag_BackColor1_Name {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_InternalTag_BackColor1_Name", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_InternalTag_BackColor2_Name {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_InternalTag_BackColor2_Name", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_InternalTag_GhostColor_Name {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_InternalTag_GhostColor_Name", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_InternalTag_TextColor_Name {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_InternalTag_TextColor_Name", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_MachineText {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_MachineText", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_Origin_AutomatedAlign_Name {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_Origin_AutomatedAlign_Name", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_Origin_Autopropagation_Name {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_Origin_Autopropagation_Name", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_Origin_Context_Name {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_Origin_Context_Name", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_Origin_Interactive_Name {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_Origin_Interactive_Name", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_Origin_Machine_Name {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_Origin_Machine_Name", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_Origin_Source_Name {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_Origin_Source_Name", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_Origin_TM_Name {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_Origin_TM_Name", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_Origin_Unknown_Name {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_Origin_Unknown_Name", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_PerfectText {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_PerfectText", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_Status_Autopropagation1 {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_Status_Autopropagation1", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_Status_Autopropagation2 {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_Status_Autopropagation2", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_Status_AutopropagationText {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_Status_AutopropagationText", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_Status_Context1 {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_Status_Context1", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_Status_Context2 {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_Status_Context2", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_Status_Fuzzy1 {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_Status_Fuzzy1", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_Status_Fuzzy2 {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_Status_Fuzzy2", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_Status_Machine1 {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_Status_Machine1", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_Status_Machine2 {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_Status_Machine2", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_Status_Perfect1 {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_Status_Perfect1", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_Status_Perfect2 {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_Status_Perfect2", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_Status_RejectedVersion1 {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_Status_RejectedVersion1", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_Status_RejectedVersion2 {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_Status_RejectedVersion2", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_Status_RejectedVersionText {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_Status_RejectedVersionText", resourceCulture);
            }
        }
        
        public static string Editor_FontsAndColors_WarningComment_Name {
            get {
                return ResourceManager.GetString("Editor_FontsAndColors_WarningComment_Name", resourceCulture);
            }
        }
        
        public static string Editor_General_SettingsPage {
            get {
                return ResourceManager.GetString("Editor_General_SettingsPage", resourceCulture);
            }
        }
        
        public static string Editor_General_SettingsPage_Description {
            get {
                return ResourceManager.GetString("Editor_General_SettingsPage_Description", resourceCulture);
            }
        }
        
        public static string Editor_Languages_SettingsPage_Description {
            get {
                return ResourceManager.GetString("Editor_Languages_SettingsPage_Description", resourceCulture);
            }
        }
        
        public static string Editor_Languages_SettingsPage_Name {
            get {
                return ResourceManager.GetString("Editor_Languages_SettingsPage_Name", resourceCulture);
            }
        }
    }
}
