namespace Garletor.TranslationStudio.Editor {
    public partial class StringResources {
        
        public static string GotoSegment_Hidden {
            get {
                return ResourceManager.GetString("GotoSegment_Hidden", resourceCulture);
            }
        }
        
        public static string GoToSegmentNumberControl_InvalidSegmentNumber {
            get {
                return ResourceManager.GetString("GoToSegmentNumberControl_InvalidSegmentNumber", resourceCulture);
            }
        }
        
        public static string GoToStatusControl_SelectStatus {
            get {
                return ResourceManager.GetString("GoToStatusControl_SelectStatus", resourceCulture);
            }
        }
        
        public static string GoToType_Category {
            get {
                return ResourceManager.GetString("GoToType_Category", resourceCulture);
            }
        }

        public static string GoToType_Comment {
            get {
                return ResourceManager.GetString("GoToType_Comment", resourceCulture);
            }
        }
        
        public static string GoToType_Instruction_Category {
            get {
                return ResourceManager.GetString("GoToType_Instruction_Category", resourceCulture);
            }
        }
        
        public static string GoToType_Instruction_Comment {
            get {
                return ResourceManager.GetString("GoToType_Instruction_Comment", resourceCulture);
            }
        }
        
        public static string GoToType_Instruction_Number {
            get {
                return ResourceManager.GetString("GoToType_Instruction_Number", resourceCulture);
            }
        }
        
        public static string GoToType_Instruction_Status {
            get {
                return ResourceManager.GetString("GoToType_Instruction_Status", resourceCulture);
            }
        }
        
        public static string GoToType_NotFound_Category {
            get {
                return ResourceManager.GetString("GoToType_NotFound_Category", resourceCulture);
            }
        }
        
        public static string GoToType_NotFound_Comment {
            get {
                return ResourceManager.GetString("GoToType_NotFound_Comment", resourceCulture);
            }
        }
        
        public static string GoToType_NotFound_Generic {
            get {
                return ResourceManager.GetString("GoToType_NotFound_Generic", resourceCulture);
            }
        }
        
        public static string GoToType_NotFound_Number {
            get {
                return ResourceManager.GetString("GoToType_NotFound_Number", resourceCulture);
            }
        }
        
        public static string GoToType_NotFound_Status {
            get {
                return ResourceManager.GetString("GoToType_NotFound_Status", resourceCulture);
            }
        }
        
        public static string GoToType_Number {
            get {
                return ResourceManager.GetString("GoToType_Number", resourceCulture);
            }
        }
        
        public static string GoToType_Status {
            get {
                return ResourceManager.GetString("GoToType_Status", resourceCulture);
            }
        }
        
        public static string HitList_SettingsPage_Description {
            get {
                return ResourceManager.GetString("HitList_SettingsPage_Description", resourceCulture);
            }
        }
        
        public static string HitList_SettingsPage_Name {
            get {
                return ResourceManager.GetString("HitList_SettingsPage_Name", resourceCulture);
            }
        }
        
        public static string HitListSettings_Export_FileNotValid {
            get {
                return ResourceManager.GetString("HitListSettings_Export_FileNotValid", resourceCulture);
            }
        }
        
        public static string HitListSettings_Export_SaveDialog_Message {
            get {
                return ResourceManager.GetString("HitListSettings_Export_SaveDialog_Message", resourceCulture);
            }
        }
        
        public static string HitListSettings_Export_SaveDialog_Title {
            get {
                return ResourceManager.GetString("HitListSettings_Export_SaveDialog_Title", resourceCulture);
            }
        }
        
        public static string HitListSettings_ExportDialog_Title {
            get {
                return ResourceManager.GetString("HitListSettings_ExportDialog_Title", resourceCulture);
            }
        }
        
        public static string HitListSettings_Import_FileNotValid {
            get {
                return ResourceManager.GetString("HitListSettings_Import_FileNotValid", resourceCulture);
            }
        }
        
        public static string HitListSettings_ImportDialog_Title {
            get {
                return ResourceManager.GetString("HitListSettings_ImportDialog_Title", resourceCulture);
            }
        }
        
        public static string IdTagDisplayModeAction {
            get {
                return ResourceManager.GetString("IdTagDisplayModeAction", resourceCulture);
            }
        }
        
        public static string IdTagDisplayModeAction_ToolTipText {
            get {
                return ResourceManager.GetString("IdTagDisplayModeAction_ToolTipText", resourceCulture);
            }
        }

        public static string IgnoreAllMessagesTooltip {
            get {
                return ResourceManager.GetString("IgnoreAllMessagesTooltip", resourceCulture);
            }
        }
        
        public static string IgnoreMessageTooltip {
            get {
                return ResourceManager.GetString("IgnoreMessageTooltip", resourceCulture);
            }
        }
        
        public static string Insert {
            get {
                return ResourceManager.GetString("Insert", resourceCulture);
            }
        }
        
        public static string InsertCharacterAction_Description {
            get {
                return ResourceManager.GetString("InsertCharacterAction_Description", resourceCulture);
            }
        }
        
        public static string InsertCharacterAction_Name {
            get {
                return ResourceManager.GetString("InsertCharacterAction_Name", resourceCulture);
            }
        }
        
        public static string InsertCharacterShortcutAction1_Description {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction1_Description", resourceCulture);
            }
        }
        
        public static string InsertCharacterShortcutAction1_Name {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction1_Name", resourceCulture);
            }
        }
        
        public static string InsertCharacterShortcutAction2_Description {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction2_Description", resourceCulture);
            }
        }
        
        public static string InsertCharacterShortcutAction2_Name {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction2_Name", resourceCulture);
            }
        }
        
        public static string InsertCharacterShortcutAction3_Description {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction3_Description", resourceCulture);
            }
        }
        
        public static string InsertCharacterShortcutAction3_Name {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction3_Name", resourceCulture);
            }
        }
        
        public static string InsertCharacterShortcutAction4_Description {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction4_Description", resourceCulture);
            }
        }
        
        public static string InsertCharacterShortcutAction4_Name {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction4_Name", resourceCulture);
            }
        }
        
        public static string InsertCharacterShortcutAction5_Description {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction5_Description", resourceCulture);
            }
        }
        
        public static string InsertCharacterShortcutAction5_Name {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction5_Name", resourceCulture);
            }
        }
        
        public static string InsertCharacterShortcutAction6_Description {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction6_Description", resourceCulture);
            }
        }
        
        public static string InsertCharacterShortcutAction6_Name {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction6_Name", resourceCulture);
            }
        }
        
        public static string InsertCharacterShortcutAction7_Description {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction7_Description", resourceCulture);
            }
        }
        
        public static string InsertCharacterShortcutAction7_Name {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction7_Name", resourceCulture);
            }
        }
        
        public static string InsertCharacterShortcutAction8_Description {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction8_Description", resourceCulture);
            }
        }
        
        public static string InsertCharacterShortcutAction8_Name {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction8_Name", resourceCulture);
            }
        }
        
        public static string InsertCharacterShortcutAction9_Description {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction9_Description", resourceCulture);
            }
        }
        
        public static string InsertCharacterShortcutAction9_Name {
            get {
                return ResourceManager.GetString("InsertCharacterShortcutAction9_Name", resourceCulture);
            }
        }
        
        public static string InsertConcordanceSearchResultSelectionAction {
            get {
                return ResourceManager.GetString("InsertConcordanceSearchResultSelectionAction", resourceCulture);
            }
        }
        
        public static string IntellisenseBehaviorAction_ConfirmedInput {
            get {
                return ResourceManager.GetString("IntellisenseBehaviorAction_ConfirmedInput", resourceCulture);
            }
        }
        
        public static string IntellisenseBehaviorAction_ConfirmedInput_ToolTip {
            get {
                return ResourceManager.GetString("IntellisenseBehaviorAction_ConfirmedInput_ToolTip", resourceCulture);
            }
        }
        
        public static string IntellisenseBehaviorAction_DirectInput {
            get {
                return ResourceManager.GetString("IntellisenseBehaviorAction_DirectInput", resourceCulture);
            }
        }
        
        public static string IntellisenseBehaviorAction_DirectInput_ToolTip {
            get {
                return ResourceManager.GetString("IntellisenseBehaviorAction_DirectInput_ToolTip", resourceCulture);
            }
        }
        
        public static string IntellisenseRibbonGroup_Name {
            get {
                return ResourceManager.GetString("IntellisenseRibbonGroup_Name", resourceCulture);
            }
        }
        
        public static string InteractiveFind_InvalidFromError {
            get {
                return ResourceManager.GetString("InteractiveFind_InvalidFromError", resourceCulture);
            }
        }
        
        public static string InternalPreviewDefaultAction_Description {
            get {
                return ResourceManager.GetString("InternalPreviewDefaultAction_Description", resourceCulture);
            }
        }
        
        public static string InternalPreviewDefaultAction_Name {
            get {
                return ResourceManager.GetString("InternalPreviewDefaultAction_Name", resourceCulture);
            }
        }
        
        public static string InternalPreviewRefreshAction_Description {
            get {
                return ResourceManager.GetString("InternalPreviewRefreshAction_Description", resourceCulture);
            }
        }
        
        public static string InternalPreviewRefreshAction_Name {
            get {
                return ResourceManager.GetString("InternalPreviewRefreshAction_Name", resourceCulture);
            }
        }
        
        public static string InternalPreviewSideBySideAction_Description {
            get {
                return ResourceManager.GetString("InternalPreviewSideBySideAction_Description", resourceCulture);
            }
        }
        
        public static string InternalPreviewSideBySideAction_Name {
            get {
                return ResourceManager.GetString("InternalPreviewSideBySideAction_Name", resourceCulture);
            }
        }
        
        public static string InternalPreviewSourceAction_Description {
            get {
                return ResourceManager.GetString("InternalPreviewSourceAction_Description", resourceCulture);
            }
        }
        
        public static string InternalPreviewSourceAction_Name {
            get {
                return ResourceManager.GetString("InternalPreviewSourceAction_Name", resourceCulture);
            }
        }
        
        public static string InternalPreviewTargetAction_Description {
            get {
                return ResourceManager.GetString("InternalPreviewTargetAction_Description", resourceCulture);
            }
        }
        
        public static string InternalPreviewTargetAction_Name {
            get {
                return ResourceManager.GetString("InternalPreviewTargetAction_Name", resourceCulture);
            }
        }
        
        public static string InternalPreviewViewPart_BilingualTab_Name {
            get {
                return ResourceManager.GetString("InternalPreviewViewPart_BilingualTab_Name", resourceCulture);
            }
        }
        
        public static string InternalPreviewViewPart_Description {
            get {
                return ResourceManager.GetString("InternalPreviewViewPart_Description", resourceCulture);
            }
        }
        
        public static string InternalPreviewViewPart_Name {
            get {
                return ResourceManager.GetString("InternalPreviewViewPart_Name", resourceCulture);
            }
        }
        
        public static string InternalPreviewViewPart_PreviewTypeLabel {
            get {
                return ResourceManager.GetString("InternalPreviewViewPart_PreviewTypeLabel", resourceCulture);
            }
        }

        public static string InternalPreviewViewPart_RefreshRequiredInfoBar {
            get {
                return ResourceManager.GetString("InternalPreviewViewPart_RefreshRequiredInfoBar", resourceCulture);
            }
        }
        
        public static string InternalPreviewViewPart_SourceTab_Name {
            get {
                return ResourceManager.GetString("InternalPreviewViewPart_SourceTab_Name", resourceCulture);
            }
        }
        
        public static string InternalPreviewViewPart_TargetTab_Name {
            get {
                return ResourceManager.GetString("InternalPreviewViewPart_TargetTab_Name", resourceCulture);
            }
        }
        
        public static string InternalPreviewViewPartToolBar_Description {
            get {
                return ResourceManager.GetString("InternalPreviewViewPartToolBar_Description", resourceCulture);
            }
        }
        
        public static string InternalPreviewViewPartToolBar_Name {
            get {
                return ResourceManager.GetString("InternalPreviewViewPartToolBar_Name", resourceCulture);
            }
        }
        
        public static string InternalPreviewWaitingMessage {
            get {
                return ResourceManager.GetString("InternalPreviewWaitingMessage", resourceCulture);
            }
        }
        
        public static string IsIntegerValidation {
            get {
                return ResourceManager.GetString("IsIntegerValidation", resourceCulture);
            }
        }
        
        public static string IteratorPosition {
            get {
                return ResourceManager.GetString("IteratorPosition", resourceCulture);
            }
        }
        
        public static string LanguagesSettingsPageControl_DefaultFont_Name {
            get {
                return ResourceManager.GetString("LanguagesSettingsPageControl_DefaultFont_Name", resourceCulture);
            }
        }

        public static string LastSegment {
            get {
                return ResourceManager.GetString("LastSegment", resourceCulture);
            }
        }
        
        public static string LastSegmentInDocument {
            get {
                return ResourceManager.GetString("LastSegmentInDocument", resourceCulture);
            }
        }
        
        public static string LastSegmentInProject {
            get {
                return ResourceManager.GetString("LastSegmentInProject", resourceCulture);
            }
        }

        public static string LaunchTagFormattingWindowAction_Description {
            get {
                return ResourceManager.GetString("LaunchTagFormattingWindowAction_Description", resourceCulture);
            }
        }
        
        public static string LaunchTagFormattingWindowAction_Name {
            get {
                return ResourceManager.GetString("LaunchTagFormattingWindowAction_Name", resourceCulture);
            }
        }
        
        public static string LaunchTermRecognitionWindowAction_Name {
            get {
                return ResourceManager.GetString("LaunchTermRecognitionWindowAction_Name", resourceCulture);
            }
        }
        
        public static string LeftToRightAction_Name {
            get {
                return ResourceManager.GetString("LeftToRightAction_Name", resourceCulture);
            }
        }
        
        public static string LicenseError_AllowOpenDocument {
            get {
                return ResourceManager.GetString("LicenseError_AllowOpenDocument", resourceCulture);
            }
        }
        
        public static string LinguaErrorCode_EmptyOrInvalidLanguage {
            get {
                return ResourceManager.GetString("LinguaErrorCode_EmptyOrInvalidLanguage", resourceCulture);
            }
        }
        
        public static string LinguaErrorCode_EmptyOrInvalidTagAnchor {
            get {
                return ResourceManager.GetString("LinguaErrorCode_EmptyOrInvalidTagAnchor", resourceCulture);
            }
        }
        
        public static string LinguaErrorCode_EmptySegment {
            get {
                return ResourceManager.GetString("LinguaErrorCode_EmptySegment", resourceCulture);
            }
        }
        
        public static string LinguaErrorCode_EmptySourceSegment {
            get {
                return ResourceManager.GetString("LinguaErrorCode_EmptySourceSegment", resourceCulture);
            }
        }
        
        public static string LinguaErrorCode_EmptyTargetSegment {
            get {
                return ResourceManager.GetString("LinguaErrorCode_EmptyTargetSegment", resourceCulture);
            }
        }
        
        public static string LinguaErrorCode_InvalidSourceSegment {
            get {
                return ResourceManager.GetString("LinguaErrorCode_InvalidSourceSegment", resourceCulture);
            }
        }
        
        public static string LinguaErrorCode_InvalidTargetSegment {
            get {
                return ResourceManager.GetString("LinguaErrorCode_InvalidTargetSegment", resourceCulture);
            }
        }
        
        public static string LinguaErrorCode_NeutralLanguage {
            get {
                return ResourceManager.GetString("LinguaErrorCode_NeutralLanguage", resourceCulture);
            }
        }
        
        public static string LinguaErrorCode_OK {
            get {
                return ResourceManager.GetString("LinguaErrorCode_OK", resourceCulture);
            }
        }
        
        public static string LinguaErrorCode_Other {
            get {
                return ResourceManager.GetString("LinguaErrorCode_Other", resourceCulture);
            }
        }
        
        public static string LinguaErrorCode_SourceLanguageIncompatibleWithTM {
            get {
                return ResourceManager.GetString("LinguaErrorCode_SourceLanguageIncompatibleWithTM", resourceCulture);
            }
        }
        
        public static string LinguaErrorCode_StorageError {
            get {
                return ResourceManager.GetString("LinguaErrorCode_StorageError", resourceCulture);
            }
        }
        
        public static string LinguaErrorCode_TagAnchorAlreadyClosed {
            get {
                return ResourceManager.GetString("LinguaErrorCode_TagAnchorAlreadyClosed", resourceCulture);
            }
        }
        
        public static string LinguaErrorCode_TagAnchorAlreadyUsed {
            get {
                return ResourceManager.GetString("LinguaErrorCode_TagAnchorAlreadyUsed", resourceCulture);
            }
        }
        
        public static string LinguaErrorCode_TagAnchorNotClosed {
            get {
                return ResourceManager.GetString("LinguaErrorCode_TagAnchorNotClosed", resourceCulture);
            }
        }
        
        public static string LinguaErrorCode_TagAnchorNotOpen {
            get {
                return ResourceManager.GetString("LinguaErrorCode_TagAnchorNotOpen", resourceCulture);
            }
        }
        
        public static string LinguaErrorCode_TargetLanguageIncompatibleWithTM {
            get {
                return ResourceManager.GetString("LinguaErrorCode_TargetLanguageIncompatibleWithTM", resourceCulture);
            }
        }
        
        public static string LocateDependencyFile_Caption {
            get {
                return ResourceManager.GetString("LocateDependencyFile_Caption", resourceCulture);
            }
        }
        
        public static string LocateDependencyFileDoesNotMatch_Message {
            get {
                return ResourceManager.GetString("LocateDependencyFileDoesNotMatch_Message", resourceCulture);
            }
        }
        
        public static string LocateMissingDependencyFile_Message {
            get {
                return ResourceManager.GetString("LocateMissingDependencyFile_Message", resourceCulture);
            }
        }
        
        public static string Lock_CommandBarDynamicAction {
            get {
                return ResourceManager.GetString("Lock_CommandBarDynamicAction", resourceCulture);
            }
        }
        
        public static string LockContentAction {
            get {
                return ResourceManager.GetString("LockContentAction", resourceCulture);
            }
        }
        
        public static string LockContentAction_Name {
            get {
                return ResourceManager.GetString("LockContentAction_Name", resourceCulture);
            }
        }
        
        public static string LockContentAction_Unlock_Name {
            get {
                return ResourceManager.GetString("LockContentAction_Unlock_Name", resourceCulture);
            }
        }
        
        public static string LockSegmentAction {
            get {
                return ResourceManager.GetString("LockSegmentAction", resourceCulture);
            }
        }
        
        public static string LockSegmentAction_Lock_Name {
            get {
                return ResourceManager.GetString("LockSegmentAction_Lock_Name", resourceCulture);
            }
        }
        
        public static string LockSegmentAction_Name {
            get {
                return ResourceManager.GetString("LockSegmentAction_Name", resourceCulture);
            }
        }
        
        public static string LockSegmentAction_Unlock_Name {
            get {
                return ResourceManager.GetString("LockSegmentAction_Unlock_Name", resourceCulture);
            }
        }
        
        public static string LockSegmentCommand_Name {
            get {
                return ResourceManager.GetString("LockSegmentCommand_Name", resourceCulture);
            }
        }
        
        public static string LockSegments_CannotLockSegmentsWithRevisions {
            get {
                return ResourceManager.GetString("LockSegments_CannotLockSegmentsWithRevisions", resourceCulture);
            }
        }
        
        public static string LockSegments_Title {
            get {
                return ResourceManager.GetString("LockSegments_Title", resourceCulture);
            }
        }
        
        public static string LockSegmentsAction_DisabledWhenTrackChangesEnabled {
            get {
                return ResourceManager.GetString("LockSegmentsAction_DisabledWhenTrackChangesEnabled", resourceCulture);
            }
        }
        
        public static string LockSegmentsAction_Lock_Name {
            get {
                return ResourceManager.GetString("LockSegmentsAction_Lock_Name", resourceCulture);
            }
        }

        public static string LockSegmentsAction_Unlock_Name {
            get {
                return ResourceManager.GetString("LockSegmentsAction_Unlock_Name", resourceCulture);
            }
        }
        
        public static string LockSelection_CannotLockContentContainingTrackChanges {
            get {
                return ResourceManager.GetString("LockSelection_CannotLockContentContainingTrackChanges", resourceCulture);
            }
        }
        
        public static string LockSelection_Title {
            get {
                return ResourceManager.GetString("LockSelection_Title", resourceCulture);
            }
        }
        
        public static string LookupConcordanceSearchResultSelectionAction {
            get {
                return ResourceManager.GetString("LookupConcordanceSearchResultSelectionAction", resourceCulture);
            }
        }
        
        public static string ManageFileTypesAction {
            get {
                return ResourceManager.GetString("ManageFileTypesAction", resourceCulture);
            }
        }
        
        public static string ManageFileTypesAction_ToolTip {
            get {
                return ResourceManager.GetString("ManageFileTypesAction_ToolTip", resourceCulture);
            }
        }
        
        public static string MarkupToolBar {
            get {
                return ResourceManager.GetString("MarkupToolBar", resourceCulture);
            }
        }

        public static string MarkupToolBar_Description {
            get {
                return ResourceManager.GetString("MarkupToolBar_Description", resourceCulture);
            }
        }
        
        public static string MatchRepairToolTip_CompositeOrigin {
            get {
                return ResourceManager.GetString("MatchRepairToolTip_CompositeOrigin", resourceCulture);
            }
        }
        
        public static string MatchRepairToolTip_MatchRepairOrigin {
            get {
                return ResourceManager.GetString("MatchRepairToolTip_MatchRepairOrigin", resourceCulture);
            }
        }
        
        public static string MatchRepairToolTip_SystemOrigin {
            get {
                return ResourceManager.GetString("MatchRepairToolTip_SystemOrigin", resourceCulture);
            }
        }
        
        public static string MatchRepairToolTip_TermbaseOrigin {
            get {
                return ResourceManager.GetString("MatchRepairToolTip_TermbaseOrigin", resourceCulture);
            }
        }
        
        public static string MatchRepairToolTip_MideLixProvider {
            get {
                return ResourceManager.GetString("MatchRepairToolTip_MideLixProvider", resourceCulture);
            }
        }
        
        public static string MergeSegmentAction_TagRestrictionWarning {
            get {
                return ResourceManager.GetString("MergeSegmentAction_TagRestrictionWarning", resourceCulture);
            }
        }
        
        public static string MergeSegmentAction_TagsWithSameIdWarning {
            get {
                return ResourceManager.GetString("MergeSegmentAction_TagsWithSameIdWarning", resourceCulture);
            }
        }
        
        public static string MergeSegmentsAction {
            get {
                return ResourceManager.GetString("MergeSegmentsAction", resourceCulture);
            }
        }
        
        public static string MergeSegmentsAction_Merged_Paragraph {
            get {
                return ResourceManager.GetString("MergeSegmentsAction_Merged_Paragraph", resourceCulture);
            }
        }
        
        public static string MergeSegmentsAction_SegmentsConfirmedContinueQuestion {
            get {
                return ResourceManager.GetString("MergeSegmentsAction_SegmentsConfirmedContinueQuestion", resourceCulture);
            }
        }
        
        public static string MergeSegmentsAction_Tooltip {
            get {
                return ResourceManager.GetString("MergeSegmentsAction_Tooltip", resourceCulture);
            }
        }
        
        public static string MergeSegmentsAction_UndoOperation_Name {
            get {
                return ResourceManager.GetString("MergeSegmentsAction_UndoOperation_Name", resourceCulture);
            }
        }
        
        public static string MessageDeleteTooltip {
            get {
                return ResourceManager.GetString("MessageDeleteTooltip", resourceCulture);
            }
        }
        
        public static string MessagesActionChangeMessage {
            get {
                return ResourceManager.GetString("MessagesActionChangeMessage", resourceCulture);
            }
        }

        public static string MessagesActionDelete {
            get {
                return ResourceManager.GetString("MessagesActionDelete", resourceCulture);
            }
        }
        
        public static string MessagesActionIgnoreAllMessages {
            get {
                return ResourceManager.GetString("MessagesActionIgnoreAllMessages", resourceCulture);
            }
        }
        
        public static string MessagesActionIgnoreMessage {
            get {
                return ResourceManager.GetString("MessagesActionIgnoreMessage", resourceCulture);
            }
        }
        
        public static string MessagesActionIgnoreSingleAllMessages {
            get {
                return ResourceManager.GetString("MessagesActionIgnoreSingleAllMessages", resourceCulture);
            }
        }
        
        public static string MessagesActionIgnoreSingleMessage {
            get {
                return ResourceManager.GetString("MessagesActionIgnoreSingleMessage", resourceCulture);
            }
        }
        
        public static string MessagesActionNextMessage {
            get {
                return ResourceManager.GetString("MessagesActionNextMessage", resourceCulture);
            }
        }

        public static string MessagesActionPreviousMessage {
            get {
                return ResourceManager.GetString("MessagesActionPreviousMessage", resourceCulture);
            }
        }
        
        public static string MessagesActionResetMessage {
            get {
                return ResourceManager.GetString("MessagesActionResetMessage", resourceCulture);
            }
        }
        
        public static string MessagesActionRestoreAllMessages {
            get {
                return ResourceManager.GetString("MessagesActionRestoreAllMessages", resourceCulture);
            }
        }
        
        public static string MessagesActionRestoreMessage {
            get {
                return ResourceManager.GetString("MessagesActionRestoreMessage", resourceCulture);
            }
        }
        
        public static string MessagesActionRestoreSingleAllMessages {
            get {
                return ResourceManager.GetString("MessagesActionRestoreSingleAllMessages", resourceCulture);
            }
        }
        
        public static string MessagesActionRestoreSingleMessage {
            get {
                return ResourceManager.GetString("MessagesActionRestoreSingleMessage", resourceCulture);
            }
        }
        
        public static string MessagesActionShowMessageDetails {
            get {
                return ResourceManager.GetString("MessagesActionShowMessageDetails", resourceCulture);
            }
        }
        
        public static string MessagesDeleteAllTooltip {
            get {
                return ResourceManager.GetString("MessagesDeleteAllTooltip", resourceCulture);
            }
        }
        
        public static string MessageSeverityLevel_Error {
            get {
                return ResourceManager.GetString("MessageSeverityLevel_Error", resourceCulture);
            }
        }
        
        public static string MessageSeverityLevel_Information {
            get {
                return ResourceManager.GetString("MessageSeverityLevel_Information", resourceCulture);
            }
        }
        
        public static string MessageSeverityLevel_Warning {
            get {
                return ResourceManager.GetString("MessageSeverityLevel_Warning", resourceCulture);
            }
        }
        
        public static string MessagesShowActiveDocumentOnlyAction {
            get {
                return ResourceManager.GetString("MessagesShowActiveDocumentOnlyAction", resourceCulture);
            }
        }
        
        public static string MessagesShowActiveDocumentOnlyTip {
            get {
                return ResourceManager.GetString("MessagesShowActiveDocumentOnlyTip", resourceCulture);
            }
        }

        public static string MessagesShowErrorsAction {
            get {
                return ResourceManager.GetString("MessagesShowErrorsAction", resourceCulture);
            }
        }
        
        public static string MessagesShowErrorsAction_Format {
            get {
                return ResourceManager.GetString("MessagesShowErrorsAction_Format", resourceCulture);
            }
        }
        
        public static string MessagesShowErrorsTip {
            get {
                return ResourceManager.GetString("MessagesShowErrorsTip", resourceCulture);
            }
        }
        
        public static string MessagesShowIgnoredMessagesAction {
            get {
                return ResourceManager.GetString("MessagesShowIgnoredMessagesAction", resourceCulture);
            }
        }
        
        public static string MessagesShowIgnoredMessagesTip {
            get {
                return ResourceManager.GetString("MessagesShowIgnoredMessagesTip", resourceCulture);
            }
        }
        
        public static string MessagesShowInformationAction {
            get {
                return ResourceManager.GetString("MessagesShowInformationAction", resourceCulture);
            }
        }
        
        public static string MessagesShowInformationsAction_Format {
            get {
                return ResourceManager.GetString("MessagesShowInformationsAction_Format", resourceCulture);
            }
        }
        
        public static string MessagesShowInformationTip {
            get {
                return ResourceManager.GetString("MessagesShowInformationTip", resourceCulture);
            }
        }

        public static string MessagesShowWarningsAction {
            get {
                return ResourceManager.GetString("MessagesShowWarningsAction", resourceCulture);
            }
        }
        
        public static string MessagesShowWarningsAction_Format {
            get {
                return ResourceManager.GetString("MessagesShowWarningsAction_Format", resourceCulture);
            }
        }
        
        public static string MessagesShowWarningsTip {
            get {
                return ResourceManager.GetString("MessagesShowWarningsTip", resourceCulture);
            }
        }
        
        public static string MessagesViewPart_Description {
            get {
                return ResourceManager.GetString("MessagesViewPart_Description", resourceCulture);
            }
        }
        
        public static string MessagesViewPart_Name {
            get {
                return ResourceManager.GetString("MessagesViewPart_Name", resourceCulture);
            }
        }
        
        public static string MessagesViewPartControl_DocumentHeaderCaption {
            get {
                return ResourceManager.GetString("MessagesViewPartControl_DocumentHeaderCaption", resourceCulture);
            }
        }
        
        public static string MessagesViewPartControl_IdHeaderCaption {
            get {
                return ResourceManager.GetString("MessagesViewPartControl_IdHeaderCaption", resourceCulture);
            }
        }
        
        public static string MessagesViewPartControl_LastVerificationMessage {
            get {
                return ResourceManager.GetString("MessagesViewPartControl_LastVerificationMessage", resourceCulture);
            }
        }
        
        public static string MessagesViewPartControl_MessageExpired {
            get {
                return ResourceManager.GetString("MessagesViewPartControl_MessageExpired", resourceCulture);
            }
        }
        
        public static string MessagesViewPartControl_MessageHeaderCaption {
            get {
                return ResourceManager.GetString("MessagesViewPartControl_MessageHeaderCaption", resourceCulture);
            }
        }
        
        public static string MessagesViewPartControl_NoMoreVerificationMessages {
            get {
                return ResourceManager.GetString("MessagesViewPartControl_NoMoreVerificationMessages", resourceCulture);
            }
        }
        
        public static string MessagesViewPartControl_SegmentHeaderCaption {
            get {
                return ResourceManager.GetString("MessagesViewPartControl_SegmentHeaderCaption", resourceCulture);
            }
        }
        
        public static string MessagesViewPartControl_SeverityHeaderCaption {
            get {
                return ResourceManager.GetString("MessagesViewPartControl_SeverityHeaderCaption", resourceCulture);
            }
        }
        
        public static string MessagesViewPartControl_SourceHeaderCaption {
            get {
                return ResourceManager.GetString("MessagesViewPartControl_SourceHeaderCaption", resourceCulture);
            }
        }
        
        public static string MessagesViewPartControl_SuggestedChangeCannotBeApplied {
            get {
                return ResourceManager.GetString("MessagesViewPartControl_SuggestedChangeCannotBeApplied", resourceCulture);
            }
        }
        
        public static string MessagesViewPartToolBar_Description {
            get {
                return ResourceManager.GetString("MessagesViewPartToolBar_Description", resourceCulture);
            }
        }
        
        public static string MessagesViewPartToolBar_Name {
            get {
                return ResourceManager.GetString("MessagesViewPartToolBar_Name", resourceCulture);
            }
        }
        
        public static string MessagesWindow_Description {
            get {
                return ResourceManager.GetString("MessagesWindow_Description", resourceCulture);
            }
        }
        
        public static string MessagesWindow_Title {
            get {
                return ResourceManager.GetString("MessagesWindow_Title", resourceCulture);
            }
        }
    }
}
