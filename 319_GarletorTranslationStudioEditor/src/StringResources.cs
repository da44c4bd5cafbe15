/*
 * Exposes localized user-interface text as read-only static string properties, one per resource
 * key. Each getter passes a string literal, spelled exactly like its own property name, together
 * with the shared resourceCulture value to ResourceManager.GetString. Every read therefore does a
 * fresh lookup, and the property stores nothing itself. When resourceCulture is null,
 * ResourceManager resolves against the current thread's CurrentUICulture. It then falls back from
 * a specific culture to its neutral parent and on to the default resources. A key absent from all
 * of these yields null, not an exception, so renaming a property without its literal silently
 * empties that text.
 */
namespace Garletor.TranslationStudio.Editor {
    public partial class StringResources {
        
        /// <summary>
        /// First of two related error texts. SelectOriginalNativeFileError_FileName below is a
        /// separate entry with its own key, because GetString matches the whole literal exactly and
        /// never derives one key from another by prefix or suffix.
        /// </summary>
        public static string SelectOriginalNativeFileError {
            get {
                // The literal here must match the entry name in the resource data. GetString
                // throws ArgumentNullException only for a null name, which a literal cannot be. It
                // can throw MissingManifestResourceException when no usable resource set exists
                // even for the neutral culture. A merely unknown key gives no exception at all.
                return ResourceManager.GetString("SelectOriginalNativeFileError", resourceCulture);
            }
        }
        
        public static string SelectOriginalNativeFileError_FileName {
            get {
                return ResourceManager.GetString("SelectOriginalNativeFileError_FileName", resourceCulture);
            }
        }
        
        /// <summary>
        /// The property has no setter and no backing field, so nothing is held between reads.
        /// Changing resourceCulture, or changing the thread's CurrentUICulture while
        /// resourceCulture is null, takes effect on the very next access.
        /// </summary>
        public static string SelectOriginalNativeFileWizard_Title {
            get {
                return ResourceManager.GetString("SelectOriginalNativeFileWizard_Title", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only the shared key prefix links this text to the wizard texts around it. The grouping
        /// is a naming convention and means nothing to ResourceManager.
        /// </summary>
        public static string SelectOriginalNativeFileWizardControl_AllFiles {
            get {
                return ResourceManager.GetString("SelectOriginalNativeFileWizardControl_AllFiles", resourceCulture);
            }
        }
        
        public static string SelectOriginalNativeFileWizardControl_OriginalNativeFile {
            get {
                return ResourceManager.GetString("SelectOriginalNativeFileWizardControl_OriginalNativeFile", resourceCulture);
            }
        }
        
        public static string SelectOriginalNativeFileWizardPage_Description {
            get {
                return ResourceManager.GetString("SelectOriginalNativeFileWizardPage_Description", resourceCulture);
            }
        }
        
        public static string SelectOriginalNativeFileWizardPage_Name {
            get {
                return ResourceManager.GetString("SelectOriginalNativeFileWizardPage_Name", resourceCulture);
            }
        }
        
        public static string SelectPreviousAITranslationResult {
            get {
                return ResourceManager.GetString("SelectPreviousAITranslationResult", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _Description and _Name entries at 53 and 59 resolve independently. If a culture
        /// translates one but not the other, each falls back on its own, so the two returned
        /// strings can come from different cultures.
        /// </summary>
        public static string SelectPreviousMatchAction_Description {
            get {
                return ResourceManager.GetString("SelectPreviousMatchAction_Description", resourceCulture);
            }
        }
        
        public static string SelectPreviousMatchAction_Name {
            get {
                return ResourceManager.GetString("SelectPreviousMatchAction_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key has no suffix while its description at 71 has one. The underscore is just a
        /// character in the key, so both are looked up as plain names.
        /// </summary>
        public static string SelectPreviousRowAction {
            get {
                return ResourceManager.GetString("SelectPreviousRowAction", resourceCulture);
            }
        }
        
        public static string SelectPreviousRowAction_Description {
            get {
                return ResourceManager.GetString("SelectPreviousRowAction_Description", resourceCulture);
            }
        }
        
        public static string SelectPreviousRowContentAction_Description {
            get {
                return ResourceManager.GetString("SelectPreviousRowContentAction_Description", resourceCulture);
            }
        }
        
        public static string SelectPreviousRowContentAction_Name {
            get {
                return ResourceManager.GetString("SelectPreviousRowContentAction_Name", resourceCulture);
            }
        }
        
        public static string SelectRowAction {
            get {
                return ResourceManager.GetString("SelectRowAction", resourceCulture);
            }
        }
        
        public static string SelectRowAction_Description {
            get {
                return ResourceManager.GetString("SelectRowAction_Description", resourceCulture);
            }
        }
        
        public static string SetSegmentConfirmationLevelCommand_Name {
            get {
                return ResourceManager.GetString("SetSegmentConfirmationLevelCommand_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The lowercase "and" in this key must match the resource entry exactly. ResourceManager
        /// compares names case-sensitively unless its IgnoreCase property is set to true.
        /// </summary>
        public static string ShowAllTagsandFormattingDescription {
            get {
                return ResourceManager.GetString("ShowAllTagsandFormattingDescription", resourceCulture);
            }
        }
        
        public static string ShowDifferences {
            get {
                return ResourceManager.GetString("ShowDifferences", resourceCulture);
            }
        }
        
        public static string ShowFormattingOnlyDescription {
            get {
                return ResourceManager.GetString("ShowFormattingOnlyDescription", resourceCulture);
            }
        }
        
        public static string ShowMessageDetailsTooltip {
            get {
                return ResourceManager.GetString("ShowMessageDetailsTooltip", resourceCulture);
            }
        }
        
        public static string ShowNextConcordanceResultsAction_Description {
            get {
                return ResourceManager.GetString("ShowNextConcordanceResultsAction_Description", resourceCulture);
            }
        }
        
        public static string ShowNextConcordanceResultsAction_Name {
            get {
                return ResourceManager.GetString("ShowNextConcordanceResultsAction_Name", resourceCulture);
            }
        }
        
        public static string ShowPreviousConcordanceResultsAction_Description {
            get {
                return ResourceManager.GetString("ShowPreviousConcordanceResultsAction_Description", resourceCulture);
            }
        }
        
        public static string ShowPreviousConcordanceResultsAction_Name {
            get {
                return ResourceManager.GetString("ShowPreviousConcordanceResultsAction_Name", resourceCulture);
            }
        }
        
        public static string ShowTagsOnlyDescription {
            get {
                return ResourceManager.GetString("ShowTagsOnlyDescription", resourceCulture);
            }
        }
        
        public static string ShowWhitespaceCharactersAction_Description {
            get {
                return ResourceManager.GetString("ShowWhitespaceCharactersAction_Description", resourceCulture);
            }
        }
        
        public static string ShowWhitespaceCharactersAction_Name {
            get {
                return ResourceManager.GetString("ShowWhitespaceCharactersAction_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// If a caller copies this string into an undo record, the copy keeps the language active
        /// at that moment. Reading the property again later may give different text if the culture
        /// has changed since.
        /// </summary>
        public static string SideBySideDocumentEditingView_ChangeCase_UndoCommand {
            get {
                return ResourceManager.GetString("SideBySideDocumentEditingView_ChangeCase_UndoCommand", resourceCulture);
            }
        }
        
        public static string SideBySideDocumentEditingView_LockedContentUndoOperation {
            get {
                return ResourceManager.GetString("SideBySideDocumentEditingView_LockedContentUndoOperation", resourceCulture);
            }
        }
        
        public static string SideBySideDocumentEditingView_QuickPlaceBubbleInsertError {
            get {
                return ResourceManager.GetString("SideBySideDocumentEditingView_QuickPlaceBubbleInsertError", resourceCulture);
            }
        }
        
        public static string SideBySideDocumentEditingView_QuickPlaceBubbleTitle {
            get {
                return ResourceManager.GetString("SideBySideDocumentEditingView_QuickPlaceBubbleTitle", resourceCulture);
            }
        }
        
        public static string SideBySideDocumentEditingView_TagProtection {
            get {
                return ResourceManager.GetString("SideBySideDocumentEditingView_TagProtection", resourceCulture);
            }
        }
        
        public static string SideBySideDocumentEditingView_TagProtectionError {
            get {
                return ResourceManager.GetString("SideBySideDocumentEditingView_TagProtectionError", resourceCulture);
            }
        }
        
        public static string SourceRegexFilterAction_Description {
            get {
                return ResourceManager.GetString("SourceRegexFilterAction_Description", resourceCulture);
            }
        }
        
        public static string SourceRegexFilterAction_Name {
            get {
                return ResourceManager.GetString("SourceRegexFilterAction_Name", resourceCulture);
            }
        }
        
        public static string SpellCheckDocumentAction {
            get {
                return ResourceManager.GetString("SpellCheckDocumentAction", resourceCulture);
            }
        }
        
        public static string SpellCheckDocumentAction_CompletedNoErrorsFound {
            get {
                return ResourceManager.GetString("SpellCheckDocumentAction_CompletedNoErrorsFound", resourceCulture);
            }
        }
        
        public static string SpellCheckDocumentAction_LanguageNotSupported {
            get {
                return ResourceManager.GetString("SpellCheckDocumentAction_LanguageNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        /// "Spellchecker" here has a lowercase "c", unlike the SpellChecker keys that follow. Each
        /// literal is looked up as written, so the two spellings name different entries.
        /// </summary>
        public static string Spellchecker_WordStatement {
            get {
                return ResourceManager.GetString("Spellchecker_WordStatement", resourceCulture);
            }
        }
        
        public static string SpellCheckerControl_UnableToSelectExtension {
            get {
                return ResourceManager.GetString("SpellCheckerControl_UnableToSelectExtension", resourceCulture);
            }
        }
        
        public static string SpellCheckerDialog_CannotResume {
            get {
                return ResourceManager.GetString("SpellCheckerDialog_CannotResume", resourceCulture);
            }
        }
        
        public static string SpellCheckerDialog_Change {
            get {
                return ResourceManager.GetString("SpellCheckerDialog_Change", resourceCulture);
            }
        }
        
        public static string SpellCheckerDialog_ChangeAll {
            get {
                return ResourceManager.GetString("SpellCheckerDialog_ChangeAll", resourceCulture);
            }
        }
        
        public static string SpellCheckerDialog_ChangeToWordNotInDictionaryPrompt {
            get {
                return ResourceManager.GetString("SpellCheckerDialog_ChangeToWordNotInDictionaryPrompt", resourceCulture);
            }
        }
        
        public static string SpellCheckerDialog_Delete {
            get {
                return ResourceManager.GetString("SpellCheckerDialog_Delete", resourceCulture);
            }
        }
        
        public static string SpellCheckerDialog_DeleteAll {
            get {
                return ResourceManager.GetString("SpellCheckerDialog_DeleteAll", resourceCulture);
            }
        }
        
        public static string SpellCheckerDialog_IgnoreOnce {
            get {
                return ResourceManager.GetString("SpellCheckerDialog_IgnoreOnce", resourceCulture);
            }
        }
        
        public static string SpellCheckerDialog_NoSpellCheckerAvailable {
            get {
                return ResourceManager.GetString("SpellCheckerDialog_NoSpellCheckerAvailable", resourceCulture);
            }
        }
        
        public static string SpellCheckerDialog_NoSuggestions {
            get {
                return ResourceManager.GetString("SpellCheckerDialog_NoSuggestions", resourceCulture);
            }
        }
        
        public static string SpellCheckerDialog_Resume {
            get {
                return ResourceManager.GetString("SpellCheckerDialog_Resume", resourceCulture);
            }
        }
        
        public static string SpellCheckerDialog_SpellCheckComplete {
            get {
                return ResourceManager.GetString("SpellCheckerDialog_SpellCheckComplete", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returns a single string, not a collection. Any splitting of a language list out of this
        /// text has to happen in the caller.
        /// </summary>
        public static string SpellCheckerListOfSupportedLanguages {
            get {
                return ResourceManager.GetString("SpellCheckerListOfSupportedLanguages", resourceCulture);
            }
        }
        
        public static string SpellChecking_ExceptionRaised {
            get {
                return ResourceManager.GetString("SpellChecking_ExceptionRaised", resourceCulture);
            }
        }
        
        public static string SpellChecking_FailedToObtainSuggestions {
            get {
                return ResourceManager.GetString("SpellChecking_FailedToObtainSuggestions", resourceCulture);
            }
        }
        
        public static string SpellCheckPreferences_CustomDictionariesDialogTitle {
            get {
                return ResourceManager.GetString("SpellCheckPreferences_CustomDictionariesDialogTitle", resourceCulture);
            }
        }
        
        public static string SpellCheckPreferences_ErrorSavingCustomDictionarySettings {
            get {
                return ResourceManager.GetString("SpellCheckPreferences_ErrorSavingCustomDictionarySettings", resourceCulture);
            }
        }
        
        public static string SpellCheckSettingsPage_Description {
            get {
                return ResourceManager.GetString("SpellCheckSettingsPage_Description", resourceCulture);
            }
        }
        
        public static string SpellCheckSettingsPage_Name {
            get {
                return ResourceManager.GetString("SpellCheckSettingsPage_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// This entry and the two after it (ConfirmClearIgnoreAllList, IgnoreAllListAlreadyEmpty,
        /// SuccessfullyClearedIgnoreAllList) are three separate texts for one settings operation.
        /// The getters contain no branching, so the caller alone decides which one applies.
        /// </summary>
        public static string SpellCheckSettingsPageControl_ConfirmClearIgnoreAllList {
            get {
                return ResourceManager.GetString("SpellCheckSettingsPageControl_ConfirmClearIgnoreAllList", resourceCulture);
            }
        }
        
        public static string SpellCheckSettingsPageControl_IgnoreAllListAlreadyEmpty {
            get {
                return ResourceManager.GetString("SpellCheckSettingsPageControl_IgnoreAllListAlreadyEmpty", resourceCulture);
            }
        }
        
        public static string SpellCheckSettingsPageControl_SuccessfullyClearedIgnoreAllList {
            get {
                return ResourceManager.GetString("SpellCheckSettingsPageControl_SuccessfullyClearedIgnoreAllList", resourceCulture);
            }
        }
        
        public static string SpellingAddToDictionaryAction {
            get {
                return ResourceManager.GetString("SpellingAddToDictionaryAction", resourceCulture);
            }
        }
        
        /// <summary>
        /// The literal spells "Addto" with a lowercase "t", while the key at 377 spells "AddTo".
        /// Under case-sensitive lookup each literal must keep its own casing to find its entry.
        /// </summary>
        public static string SpellingAddtoDictionaryCommand {
            get {
                return ResourceManager.GetString("SpellingAddtoDictionaryCommand", resourceCulture);
            }
        }
        
        public static string SpellingChangeCommand {
            get {
                return ResourceManager.GetString("SpellingChangeCommand", resourceCulture);
            }
        }
        
        /// <summary>
        /// Both the Action key here and the Command key at 401 are retrieved independently. Their
        /// texts may be identical or differ per culture, depending only on the resource data.
        /// </summary>
        public static string SpellingIgnoreAllAction {
            get {
                return ResourceManager.GetString("SpellingIgnoreAllAction", resourceCulture);
            }
        }
        
        public static string SpellingIgnoreAllCommand {
            get {
                return ResourceManager.GetString("SpellingIgnoreAllCommand", resourceCulture);
            }
        }
        
        public static string SpellingSuggestionContextMenuAction_NoSpellingSuggestions {
            get {
                return ResourceManager.GetString("SpellingSuggestionContextMenuAction_NoSpellingSuggestions", resourceCulture);
            }
        }
        
        public static string SplitSegmentAction_UndoOperation_Name {
            get {
                return ResourceManager.GetString("SplitSegmentAction_UndoOperation_Name", resourceCulture);
            }
        }
        
        public static string SplitSegmentsAction {
            get {
                return ResourceManager.GetString("SplitSegmentsAction", resourceCulture);
            }
        }
        
        public static string SplitSegmentsAction_SegmentsConfirmedContinueQuestion {
            get {
                return ResourceManager.GetString("SplitSegmentsAction_SegmentsConfirmedContinueQuestion", resourceCulture);
            }
        }
        
        public static string SplitSegmentsAction_Tooltip {
            get {
                return ResourceManager.GetString("SplitSegmentsAction_Tooltip", resourceCulture);
            }
        }
        
        public static string StandaloneEditorDialog_Document_ReadOnly {
            get {
                return ResourceManager.GetString("StandaloneEditorDialog_Document_ReadOnly", resourceCulture);
            }
        }
        
        public static string StandaloneEditorDialog_OpeningDocument {
            get {
                return ResourceManager.GetString("StandaloneEditorDialog_OpeningDocument", resourceCulture);
            }
        }
        
        public static string StoreReviewDetailsJobRequest {
            get {
                return ResourceManager.GetString("StoreReviewDetailsJobRequest", resourceCulture);
            }
        }
        
        public static string SubsegmentAutoSuggestItem_Name {
            get {
                return ResourceManager.GetString("SubsegmentAutoSuggestItem_Name", resourceCulture);
            }
        }
        
        public static string SubsegmentMatchesViewPart_Description {
            get {
                return ResourceManager.GetString("SubsegmentMatchesViewPart_Description", resourceCulture);
            }
        }
        
        public static string SubsegmentMatchesViewPart_Name {
            get {
                return ResourceManager.GetString("SubsegmentMatchesViewPart_Name", resourceCulture);
            }
        }
        
        public static string SubsegmentMatchesWindowSettingsPage_Description {
            get {
                return ResourceManager.GetString("SubsegmentMatchesWindowSettingsPage_Description", resourceCulture);
            }
        }
        
        public static string SubsegmentMatchesWindowSettingsPage_Name {
            get {
                return ResourceManager.GetString("SubsegmentMatchesWindowSettingsPage_Name", resourceCulture);
            }
        }
        
        public static string SubsegmentStatusBar_ToolTip {
            get {
                return ResourceManager.GetString("SubsegmentStatusBar_ToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _NA and _Never variants at 491 and 497 are distinct keys next to the plain tooltip
        /// at 485. The same three-way pattern repeats for TmInfoBar at 635, 647 and 653.
        /// </summary>
        public static string SubsegmentStatusBar_ToolTip_NA {
            get {
                return ResourceManager.GetString("SubsegmentStatusBar_ToolTip_NA", resourceCulture);
            }
        }
        
        public static string SubsegmentStatusBar_ToolTip_Never {
            get {
                return ResourceManager.GetString("SubsegmentStatusBar_ToolTip_Never", resourceCulture);
            }
        }
        
        public static string SuggestionListView_GroupTags_GroupName {
            get {
                return ResourceManager.GetString("SuggestionListView_GroupTags_GroupName", resourceCulture);
            }
        }
        
        public static string SuggestionListView_SampleText_Name {
            get {
                return ResourceManager.GetString("SuggestionListView_SampleText_Name", resourceCulture);
            }
        }
        
        public static string SymbolsRibbonGroup_Name {
            get {
                return ResourceManager.GetString("SymbolsRibbonGroup_Name", resourceCulture);
            }
        }
        
        public static string TargetRegexFilterAction_Description {
            get {
                return ResourceManager.GetString("TargetRegexFilterAction_Description", resourceCulture);
            }
        }
        
        public static string TargetRegexFilterAction_Name {
            get {
                return ResourceManager.GetString("TargetRegexFilterAction_Name", resourceCulture);
            }
        }
        
        public static string TDBMatch_Name {
            get {
                return ResourceManager.GetString("TDBMatch_Name", resourceCulture);
            }
        }
        
        public static string TermAccessProvider_DefaultTermbaseNotConnected {
            get {
                return ResourceManager.GetString("TermAccessProvider_DefaultTermbaseNotConnected", resourceCulture);
            }
        }
        
        /// <summary>
        /// TermbaseNotConnected here and TermbasesNotConnected at 551 differ by one letter in the
        /// key. A typo between them returns the other message instead of null, so the mistake would
        /// not show up as missing text.
        /// </summary>
        public static string TermAccessProvider_TermbaseNotConnected {
            get {
                return ResourceManager.GetString("TermAccessProvider_TermbaseNotConnected", resourceCulture);
            }
        }
        
        public static string TermAccessProvider_TermbasesNotConnected {
            get {
                return ResourceManager.GetString("TermAccessProvider_TermbasesNotConnected", resourceCulture);
            }
        }
        
        public static string TermbaseAddTermAlreadyExistsQuestion {
            get {
                return ResourceManager.GetString("TermbaseAddTermAlreadyExistsQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Title key pairs with the Question key at 557. The two are fetched separately, so
        /// each may fall back to a different culture.
        /// </summary>
        public static string TermbaseAddTermAlreadyExistsTitle {
            get {
                return ResourceManager.GetString("TermbaseAddTermAlreadyExistsTitle", resourceCulture);
            }
        }
        
        public static string TermbaseHitlist_LoadingTermbases {
            get {
                return ResourceManager.GetString("TermbaseHitlist_LoadingTermbases", resourceCulture);
            }
        }
        
        public static string TermbaseHitlist_NoResults {
            get {
                return ResourceManager.GetString("TermbaseHitlist_NoResults", resourceCulture);
            }
        }
        
        public static string TermbaseHitlist_NoTermbaseOpen {
            get {
                return ResourceManager.GetString("TermbaseHitlist_NoTermbaseOpen", resourceCulture);
            }
        }
        
        public static string TermbaseHitlist_Searching {
            get {
                return ResourceManager.GetString("TermbaseHitlist_Searching", resourceCulture);
            }
        }
        
        public static string TermBaseSearchViewPart_EnterSearchText {
            get {
                return ResourceManager.GetString("TermBaseSearchViewPart_EnterSearchText", resourceCulture);
            }
        }
        
        public static string TermbaseViewer_InitializationFailed {
            get {
                return ResourceManager.GetString("TermbaseViewer_InitializationFailed", resourceCulture);
            }
        }
        
        public static string TermbaseViewer_NoMappedLanguages {
            get {
                return ResourceManager.GetString("TermbaseViewer_NoMappedLanguages", resourceCulture);
            }
        }
        
        public static string TerminologyRibbonGroup {
            get {
                return ResourceManager.GetString("TerminologyRibbonGroup", resourceCulture);
            }
        }
        
        public static string TermRecognitionViewPart_Description {
            get {
                return ResourceManager.GetString("TermRecognitionViewPart_Description", resourceCulture);
            }
        }
        
        public static string TermRecognitionViewPart_Name {
            get {
                return ResourceManager.GetString("TermRecognitionViewPart_Name", resourceCulture);
            }
        }
        
        public static string TmInfoBar_ProjectTM {
            get {
                return ResourceManager.GetString("TmInfoBar_ProjectTM", resourceCulture);
            }
        }
        
        public static string TmInfoBar_ToolTip {
            get {
                return ResourceManager.GetString("TmInfoBar_ToolTip", resourceCulture);
            }
        }
        
        public static string TmInfoBar_ToolTip_Details {
            get {
                return ResourceManager.GetString("TmInfoBar_ToolTip_Details", resourceCulture);
            }
        }
        
        public static string TmInfoBar_ToolTip_NA {
            get {
                return ResourceManager.GetString("TmInfoBar_ToolTip_NA", resourceCulture);
            }
        }
        
        public static string TmInfoBar_ToolTip_Never {
            get {
                return ResourceManager.GetString("TmInfoBar_ToolTip_Never", resourceCulture);
            }
        }
        
        public static string TMProjectSettingsAction_Description {
            get {
                return ResourceManager.GetString("TMProjectSettingsAction_Description", resourceCulture);
            }
        }
        
        public static string TMProjectSettingsAction_Name {
            get {
                return ResourceManager.GetString("TMProjectSettingsAction_Name", resourceCulture);
            }
        }
        
        public static string ToggleConcordanceSearchTypeAction_Description {
            get {
                return ResourceManager.GetString("ToggleConcordanceSearchTypeAction_Description", resourceCulture);
            }
        }
        
        public static string ToggleConcordanceSearchTypeAction_Name {
            get {
                return ResourceManager.GetString("ToggleConcordanceSearchTypeAction_Name", resourceCulture);
            }
        }
        
        public static string ToggleFormattingTagDisplayAction_Description {
            get {
                return ResourceManager.GetString("ToggleFormattingTagDisplayAction_Description", resourceCulture);
            }
        }
        
        public static string ToggleFormattingTagDisplayAction_Name {
            get {
                return ResourceManager.GetString("ToggleFormattingTagDisplayAction_Name", resourceCulture);
            }
        }
        
        public static string ToggleHideFileTagsAction {
            get {
                return ResourceManager.GetString("ToggleHideFileTagsAction", resourceCulture);
            }
        }
        
        public static string ToggleSourceEditingAction {
            get {
                return ResourceManager.GetString("ToggleSourceEditingAction", resourceCulture);
            }
        }
        
        public static string ToggleSourceEditingAction_Description {
            get {
                return ResourceManager.GetString("ToggleSourceEditingAction_Description", resourceCulture);
            }
        }
        
        public static string ToggleSourceTargetAction_Description {
            get {
                return ResourceManager.GetString("ToggleSourceTargetAction_Description", resourceCulture);
            }
        }
        
        public static string ToggleSourceTargetAction_Name {
            get {
                return ResourceManager.GetString("ToggleSourceTargetAction_Name", resourceCulture);
            }
        }
        
        public static string ToolBar_EditorView_CharacterCount_LabelText {
            get {
                return ResourceManager.GetString("ToolBar_EditorView_CharacterCount_LabelText", resourceCulture);
            }
        }
        
        public static string ToolBar_EditorView_CharacterCount_ToolTipText {
            get {
                return ResourceManager.GetString("ToolBar_EditorView_CharacterCount_ToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Exceeded and Unavailable variants at 737, 755 and 761 sit beside the plain label and
        /// tooltip. Choosing among them is entirely up to the caller.
        /// </summary>
        public static string ToolBar_EditorView_TQACount_Exceeded_ToolTipText {
            get {
                return ResourceManager.GetString("ToolBar_EditorView_TQACount_Exceeded_ToolTipText", resourceCulture);
            }
        }
        
        /// <summary>
        /// This key ends in "_LabelText", while the key at 755 ends in "_Label_Text". Each literal
        /// has to keep its own separator pattern to match its entry.
        /// </summary>
        public static string ToolBar_EditorView_TQACount_LabelText {
            get {
                return ResourceManager.GetString("ToolBar_EditorView_TQACount_LabelText", resourceCulture);
            }
        }
        
        public static string ToolBar_EditorView_TQACount_ToolTipText {
            get {
                return ResourceManager.GetString("ToolBar_EditorView_TQACount_ToolTipText", resourceCulture);
            }
        }
        
        public static string ToolBar_EditorView_TQACount_Unavailable_Label_Text {
            get {
                return ResourceManager.GetString("ToolBar_EditorView_TQACount_Unavailable_Label_Text", resourceCulture);
            }
        }
        
        public static string ToolBar_EditorView_TQACount_Unavailable_ToolTipText {
            get {
                return ResourceManager.GetString("ToolBar_EditorView_TQACount_Unavailable_ToolTipText", resourceCulture);
            }
        }
        
        public static string TQAActionDeleteAll {
            get {
                return ResourceManager.GetString("TQAActionDeleteAll", resourceCulture);
            }
        }
        
        public static string TQAActionEdit {
            get {
                return ResourceManager.GetString("TQAActionEdit", resourceCulture);
            }
        }
        
        public static string TQADeleteTooltip {
            get {
                return ResourceManager.GetString("TQADeleteTooltip", resourceCulture);
            }
        }
        
        public static string TQADlg_Addition {
            get {
                return ResourceManager.GetString("TQADlg_Addition", resourceCulture);
            }
        }
        
        public static string TQADlg_Comment {
            get {
                return ResourceManager.GetString("TQADlg_Comment", resourceCulture);
            }
        }
        
        public static string TQADlg_Deletion {
            get {
                return ResourceManager.GetString("TQADlg_Deletion", resourceCulture);
            }
        }
        
        public static string TQADlg_Replacement {
            get {
                return ResourceManager.GetString("TQADlg_Replacement", resourceCulture);
            }
        }
        
        public static string TQADlgApplySelection_Name {
            get {
                return ResourceManager.GetString("TQADlgApplySelection_Name", resourceCulture);
            }
        }
        
        public static string TQADlgClearSelection_Name {
            get {
                return ResourceManager.GetString("TQADlgClearSelection_Name", resourceCulture);
            }
        }
        
        public static string TQADlgMarkAsApprovedOnReview {
            get {
                return ResourceManager.GetString("TQADlgMarkAsApprovedOnReview", resourceCulture);
            }
        }
        
        public static string TQADlgMarkAsApprovedOnSignOff {
            get {
                return ResourceManager.GetString("TQADlgMarkAsApprovedOnSignOff", resourceCulture);
            }
        }
        
        public static string TQADlgPenaltyPoints {
            get {
                return ResourceManager.GetString("TQADlgPenaltyPoints", resourceCulture);
            }
        }
        
        public static string TQADlgTextCompleteReview {
            get {
                return ResourceManager.GetString("TQADlgTextCompleteReview", resourceCulture);
            }
        }
        
        public static string TQADlgTextCompleteSignOff {
            get {
                return ResourceManager.GetString("TQADlgTextCompleteSignOff", resourceCulture);
            }
        }
        
        public static string TQAEditTooltip {
            get {
                return ResourceManager.GetString("TQAEditTooltip", resourceCulture);
            }
        }
        
        public static string TQAsShowActiveDocumentOnlyAction {
            get {
                return ResourceManager.GetString("TQAsShowActiveDocumentOnlyAction", resourceCulture);
            }
        }
        
        public static string TQAsShowActiveDocumentOnlyTip {
            get {
                return ResourceManager.GetString("TQAsShowActiveDocumentOnlyTip", resourceCulture);
            }
        }
        
        public static string TQAsViewPart_ActiveDocumentTQAsDescription {
            get {
                return ResourceManager.GetString("TQAsViewPart_ActiveDocumentTQAsDescription", resourceCulture);
            }
        }
        
        public static string TQAsViewPart_AllTQAsDescription {
            get {
                return ResourceManager.GetString("TQAsViewPart_AllTQAsDescription", resourceCulture);
            }
        }
        
        public static string TQAsViewPart_Description {
            get {
                return ResourceManager.GetString("TQAsViewPart_Description", resourceCulture);
            }
        }
        
        public static string TQAsViewPart_Name {
            get {
                return ResourceManager.GetString("TQAsViewPart_Name", resourceCulture);
            }
        }
        
        public static string TQAsViewPart_Title {
            get {
                return ResourceManager.GetString("TQAsViewPart_Title", resourceCulture);
            }
        }
        
        public static string TQAsViewPartControl_DeleteAllTQAsWarning {
            get {
                return ResourceManager.GetString("TQAsViewPartControl_DeleteAllTQAsWarning", resourceCulture);
            }
        }
        
        public static string TQAsViewPartControl_TypeHeaderCaption {
            get {
                return ResourceManager.GetString("TQAsViewPartControl_TypeHeaderCaption", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Category header follows the Type header even though alphabetical order would put it
        /// first. Member order in the class has no effect on lookup.
        /// </summary>
        public static string TQAsViewPartControl_CategoryHeaderCaption {
            get {
                return ResourceManager.GetString("TQAsViewPartControl_CategoryHeaderCaption", resourceCulture);
            }
        }
        
        public static string TQAsViewPartControl_TextHeaderCaption {
            get {
                return ResourceManager.GetString("TQAsViewPartControl_TextHeaderCaption", resourceCulture);
            }
        }
        
        public static string TQAsViewPartControl_ShowChart {
            get {
                return ResourceManager.GetString("TQAsViewPartControl_ShowChart", resourceCulture);
            }
        }
        
        /// <summary>
        /// The TQADlgN_ prefix at 929 and 935 differs from the TQADlg_ prefix used above. Because
        /// each key is compared as a whole string, these are unrelated entries.
        /// </summary>
        public static string TQADlgN_OK {
            get {
                return ResourceManager.GetString("TQADlgN_OK", resourceCulture);
            }
        }
        
        public static string TQADlgN_Cancel {
            get {
                return ResourceManager.GetString("TQADlgN_Cancel", resourceCulture);
            }
        }
        
        public static string TQAsViewPartToolBar_Description {
            get {
                return ResourceManager.GetString("TQAsViewPartToolBar_Description", resourceCulture);
            }
        }
        
        public static string TQAsViewPartToolBar_Name {
            get {
                return ResourceManager.GetString("TQAsViewPartToolBar_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// TQE_ViewPartName uses an underscore after TQE, while TQEViewPart_Description at 959 does
        /// not. Each key must be kept in exactly this form.
        /// </summary>
        public static string TQE_ViewPartName {
            get {
                return ResourceManager.GetString("TQE_ViewPartName", resourceCulture);
            }
        }
        
        public static string TQEViewPart_Description {
            get {
                return ResourceManager.GetString("TQEViewPart_Description", resourceCulture);
            }
        }
        
        public static string TrackChanges_Menu {
            get {
                return ResourceManager.GetString("TrackChanges_Menu", resourceCulture);
            }
        }
        
        public static string TrackChangesAccept {
            get {
                return ResourceManager.GetString("TrackChangesAccept", resourceCulture);
            }
        }
        
        public static string TrackChangesAcceptAllChanges {
            get {
                return ResourceManager.GetString("TrackChangesAcceptAllChanges", resourceCulture);
            }
        }
        
        public static string TrackChangesAcceptChangeAndMoveToNext {
            get {
                return ResourceManager.GetString("TrackChangesAcceptChangeAndMoveToNext", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each _ToolTip key (989, 1025, 1037, 1067) is stored beside the label key of the same
        /// stem. The two resolve separately, so a culture may supply only one of them.
        /// </summary>
        public static string TrackChangesAcceptChangeAndMoveToNext_ToolTip {
            get {
                return ResourceManager.GetString("TrackChangesAcceptChangeAndMoveToNext_ToolTip", resourceCulture);
            }
        }
        
        public static string TrackChangesAcceptSelectedChanges {
            get {
                return ResourceManager.GetString("TrackChangesAcceptSelectedChanges", resourceCulture);
            }
        }
        
        public static string TrackChangesCombobox_Tooltip {
            get {
                return ResourceManager.GetString("TrackChangesCombobox_Tooltip", resourceCulture);
            }
        }
        
        public static string TrackChangesMessage_NoChangesToAccept {
            get {
                return ResourceManager.GetString("TrackChangesMessage_NoChangesToAccept", resourceCulture);
            }
        }
        
        public static string TrackChangesMessage_NoChangesToReject {
            get {
                return ResourceManager.GetString("TrackChangesMessage_NoChangesToReject", resourceCulture);
            }
        }
        
        public static string TrackChangesMoveToNextChange {
            get {
                return ResourceManager.GetString("TrackChangesMoveToNextChange", resourceCulture);
            }
        }
        
        public static string TrackChangesMoveToNextChange_ToolTip {
            get {
                return ResourceManager.GetString("TrackChangesMoveToNextChange_ToolTip", resourceCulture);
            }
        }
        
        public static string TrackChangesMoveToPreviousChange {
            get {
                return ResourceManager.GetString("TrackChangesMoveToPreviousChange", resourceCulture);
            }
        }
        
        public static string TrackChangesMoveToPreviousChange_ToolTip {
            get {
                return ResourceManager.GetString("TrackChangesMoveToPreviousChange_ToolTip", resourceCulture);
            }
        }
        
        public static string TrackChangesNoMarkup_Name {
            get {
                return ResourceManager.GetString("TrackChangesNoMarkup_Name", resourceCulture);
            }
        }
        
        public static string TrackChangesReject {
            get {
                return ResourceManager.GetString("TrackChangesReject", resourceCulture);
            }
        }
        
        public static string TrackChangesRejectAllChanges {
            get {
                return ResourceManager.GetString("TrackChangesRejectAllChanges", resourceCulture);
            }
        }
        
        public static string TrackChangesRejectChangeAndMoveToNext {
            get {
                return ResourceManager.GetString("TrackChangesRejectChangeAndMoveToNext", resourceCulture);
            }
        }
        
        public static string TrackChangesRejectChangeAndMoveToNext_ToolTip {
            get {
                return ResourceManager.GetString("TrackChangesRejectChangeAndMoveToNext_ToolTip", resourceCulture);
            }
        }
        
        public static string TrackChangesRejectSelectedChanges {
            get {
                return ResourceManager.GetString("TrackChangesRejectSelectedChanges", resourceCulture);
            }
        }
        
        /// <summary>
        /// The End and Start variants at 1079 and 1085 are separate entries. Which one a search
        /// shows depends on the caller, since the getter has no logic of its own.
        /// </summary>
        public static string TrackChangesRevisionSearch_ContinueSearchingEnd {
            get {
                return ResourceManager.GetString("TrackChangesRevisionSearch_ContinueSearchingEnd", resourceCulture);
            }
        }
        
        public static string TrackChangesRevisionSearch_ContinueSearchingStart {
            get {
                return ResourceManager.GetString("TrackChangesRevisionSearch_ContinueSearchingStart", resourceCulture);
            }
        }
        
        public static string TrackChangesRevisionSearch_NoMoreTrackedChanges {
            get {
                return ResourceManager.GetString("TrackChangesRevisionSearch_NoMoreTrackedChanges", resourceCulture);
            }
        }
        
        public static string TrackChangesRibbonGroup_Description {
            get {
                return ResourceManager.GetString("TrackChangesRibbonGroup_Description", resourceCulture);
            }
        }
        
        public static string TrackChangesRibbonGroup_Name {
            get {
                return ResourceManager.GetString("TrackChangesRibbonGroup_Name", resourceCulture);
            }
        }
        
        public static string TrackChangesShowMarkup_Name {
            get {
                return ResourceManager.GetString("TrackChangesShowMarkup_Name", resourceCulture);
            }
        }
        
        public static string TrackChangesShowOriginal_Name {
            get {
                return ResourceManager.GetString("TrackChangesShowOriginal_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// Asks whether to save a document's changes before it closes; {0} is the document's name.
        /// </summary>
        public static string EditorService_SaveChangesPrompt {
            // The text carries a {0} placeholder, so it is meant to go through string.Format or a
            // similar call. For example, string.Format(EditorService_SaveChangesPrompt,
            // "Chapter1.xlf") fills {0} with "Chapter1.xlf". A null result from a missing key
            // would make string.Format throw ArgumentNullException.
            get {
                return ResourceManager.GetString("EditorService_SaveChangesPrompt", resourceCulture);
            }
        }
        
        /// <summary>
        /// The quick tag that starts left-to-right embedding (LRE).
        /// </summary>
        public static string QuickTagStartLeftToRightEmbeddingAction_Name {
            // In the Unicode bidirectional algorithm, the left-to-right embedding control is
            // U+202A.
            get {
                return ResourceManager.GetString("QuickTagStartLeftToRightEmbeddingAction_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The quick tag that starts right-to-left embedding (RLE).
        /// </summary>
        public static string QuickTagStartRightToLeftEmbeddingAction_Name {
            // The right-to-left embedding control is U+202B in the Unicode bidirectional
            // algorithm.
            get {
                return ResourceManager.GetString("QuickTagStartRightToLeftEmbeddingAction_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The quick tag that starts a left-to-right override (LRO).
        /// </summary>
        public static string QuickTagStartLeftToRightOverrideAction_Name {
            // The left-to-right override control is U+202D in the Unicode bidirectional algorithm.
            get {
                return ResourceManager.GetString("QuickTagStartLeftToRightOverrideAction_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The quick tag that starts a right-to-left override (RLO).
        /// </summary>
        public static string QuickTagStartRightToLeftOverrideAction_Name {
            // The right-to-left override control is U+202E in the Unicode bidirectional algorithm.
            get {
                return ResourceManager.GetString("QuickTagStartRightToLeftOverrideAction_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// The quick tag that ends the last embedding or override (PDF).
        /// </summary>
        public static string QuickTagPopDirectionalFormattingAction_Name {
            // The pop control is U+202C, and each one closes only the innermost open embedding or
            // override. For example, after RLE then LRO, one PDF closes the LRO and a second is
            // needed to close the RLE.
            get {
                return ResourceManager.GetString("QuickTagPopDirectionalFormattingAction_Name", resourceCulture);
            }
        }
        
        /// <summary>
        /// These CascadeMessageCode keys follow the quick-tag entries instead of sitting in
        /// alphabetical position. Placement in the class does not affect lookup.
        /// </summary>
        public static string CascadeMessageCode_TranslationProviderDoesNotSupportDocumentSearch {
            get {
                return ResourceManager.GetString("CascadeMessageCode_TranslationProviderDoesNotSupportDocumentSearch", resourceCulture);
            }
        }
        
        /// <summary>
        /// Differs from the key at 1175 only in its final word. Both are looked up by exact full
        /// name.
        /// </summary>
        public static string CascadeMessageCode_TranslationProviderDoesNotSupportTranslation {
            get {
                return ResourceManager.GetString("CascadeMessageCode_TranslationProviderDoesNotSupportTranslation", resourceCulture);
            }
        }
    }
}
