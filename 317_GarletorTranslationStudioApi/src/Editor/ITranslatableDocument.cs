using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// A bilingual document open in the editor: the files it is made of, their content as source and target
    /// documents, and the edits made to it.
    /// </summary>
    public interface ITranslatableDocument : IAbstractTranslatableDocument
    {
        /// <summary>
        /// The source and target content the editor works on.
        /// </summary>
        IBilingualDocument NativeBilingualDocument { get; }

        /// <summary>
        /// The file properties of the document's files, in their order.
        /// </summary>
        IFileProperties[] FileProperties { get; }

        /// <summary>
        /// The provider cascade that translates the document's segments.
        /// </summary>
        IEditorTranslationProvider EditorTranslationProvider { get; }

        /// <summary>
        /// The comments of the document's files, paragraphs, segments and ranges, read from its content.
        /// </summary>
        IDocumentComments Comments { get; }

        /// <summary>
        /// The translation quality assessments (TQAs) of the document: the feedback revision markers of its target.
        /// </summary>
        IDocumentRevisions TQAs { get; }

        /// <summary>
        /// Takes the TQA out of the document's content, as one edit.
        /// </summary>
        void DeleteTQA(IDocumentRevision revision);

        /// <summary>
        /// The name of the document's file that holds the node.
        /// </summary>
        string GetTranslatableFilename(IAbstractNode node);

        /// <summary>
        /// The segment pair that holds the caret in the active view; null when there is none.
        /// </summary>
        ISegmentPair GetActiveSegmentPair();

        /// <summary>
        /// A translation request for the target segment's pair, with up to <paramref name="maxContextSegments"/> of the
        /// segment pairs before it as its context.
        /// </summary>
        ITranslationRequest GenerateTranslationRequest(ISegmentContainerNode targetSegment, int maxContextSegments);

        /// <summary>
        /// Replaces the active target segment's content with a copy of the segment's, as one edit that can be undone.
        /// </summary>
        void ReplaceActiveTargetSegmentContent(ISegment segment);

        /// <summary>
        /// Splits the document's source text into words, numbers and the like, for its language.
        /// </summary>
        Garletor.Core.LanguageProcessing.Tokenization.Tokenizer SourceLanguageTokenizer { get; }

        /// <summary>
        /// Splits the document's target text into words, numbers and the like, for its language.
        /// </summary>
        Garletor.Core.LanguageProcessing.Tokenization.Tokenizer TargetLanguageTokenizer { get; }

        /// <summary>
        /// Whether the document's source language may still be changed: while it holds no valid one.
        /// </summary>
        bool CanChangeSourceLanguage { get; }

        /// <summary>
        /// Whether the document's target language may still be changed: while it holds no valid one.
        /// </summary>
        bool CanChangeTargetLanguage { get; }

        /// <summary>
        /// Iterates the segments in the document's order, from the start.
        /// </summary>
        ISegmentIterator GetDefaultSegmentIterator();

        /// <summary>
        /// Empties the target segment, as one edit that can be undone.
        /// </summary>
        void ClearTargetSegment(ISegmentContainerNode targetSegment, bool keepTags);

        /// <summary>
        /// Replaces the target segment's content with a copy of its source segment's, as one edit that can be undone.
        /// </summary>
        void CopySourceToTarget(ISegmentContainerNode targetSegment);

        void UpdateSegmentPairProperties(ISegmentContainerNode segment, ISegmentPairProperties properties);

        /// <summary>
        /// The edits made between Begin and End are undone as one.
        /// </summary>
        void BeginCompositeCommand(string name);

        void EndCompositeCommand();

        /// <summary>
        /// Saves the bilingual file where it was opened from.
        /// </summary>
        void SaveBilingualAs(bool showDialog);

        /// <summary>
        /// Saves the bilingual content to the given paths, one for each file of the document.
        /// </summary>
        void SaveBilingualAs(string[] filePaths, bool showDialog);

        /// <summary>
        /// Saves the document's source in its native format under a name the user chooses.
        /// </summary>
        void SaveSourceAs();

        /// <summary>
        /// Saves the document's target in its native format under a name the user chooses.
        /// </summary>
        void SaveTargetAs();

        /// <summary>
        /// The quick tags of the document's file types; null when its files' types offer none.
        /// </summary>
        Garletor.FileTypeSupport.Framework.IntegrationApi.IQuickTags QuickTags { get; }

        /// <summary>
        /// The quick tags changed (the document loaded, or its file types' settings changed).
        /// </summary>
        event DocumentEventHandler QuickTagsChanged;

        /// <summary>
        /// The spell checker of the document's target language; null when there is none for it.
        /// </summary>
        Garletor.SpellChecking.Api.ISpellChecker SpellChecker { get; }

        bool IsSpellCheckerAvailable { get; }

        /// <summary>
        /// Holds the on-the-fly spell checking of the target during a bulk edit, until continued.
        /// </summary>
        void PauseOnTheFlySpellChecking();

        void ContinueOnTheFlySpellChecking();

        /// <summary>
        /// Replaces the target content in the range with the text, as one edit of the name given; gives the range of
        /// the text inserted.
        /// </summary>
        ContentRange ReplaceTargetRangeWithText(ContentRange range, string text, string operationName);

        /// <summary>
        /// Replaces the target content in the range with the text, as one edit, and puts the caret after the text.
        /// </summary>
        void ReplaceTargetRangeWithTextAndMoveSelectionAtTheEnd(ContentRange range, string text, string operationName);

        /// <summary>
        /// Removes the formatting from the content of the target segment, as one edit.
        /// </summary>
        void ClearFormattingFromTargetSegment(ISegmentContainerNode targetSegment);

        /// <summary>
        /// A verification of the document (<see cref="IAbstractTranslatableDocument.Verify"/>) is done and its
        /// messages are in the messages view.
        /// </summary>
        event System.EventHandler VerificationCompleted;

        /// <summary>
        /// The editing view the document is shown in.
        /// </summary>
        new ITranslatableDocumentEditingView ActiveView { get; }

        /// <summary>
        /// The document's terminology: its project's termbases.
        /// </summary>
        Garletor.ProjectApi.Translation.Api.ITermbaseProvider TermbaseProvider { get; }

        /// <summary>
        /// Replaces a range of the target with a copy of the markup, as one edit.
        /// </summary>
        void ReplaceTargetRangeWithMarkup(ContentRange range, IAbstractMarkupData markup, string operationName);

        /// <summary>
        /// The content of target segments changed.
        /// </summary>
        event System.EventHandler<Implementation.Editor.EventArgs.TranslatableDocumentContentChangedEventArgs> TranslatableDocumentContentChanged;

        event System.EventHandler<Implementation.Editor.EventArgs.SegmentSplitEventArgs> SegmentSplit;

        event System.EventHandler<Implementation.Editor.EventArgs.SegmentsMergeEventArgs> SegmentsMerged;

        /// <summary>
        /// A segment's matches are being looked up in the translation provider.
        /// </summary>
        event SegmentTranslationEventHandler TranslatingSegment;

        /// <summary>
        /// A segment was added to the translation memories.
        /// </summary>
        event System.EventHandler<Implementation.Editor.EventArgs.SegmentUpdateEventArgs> SegmentUpdated;

        /// <summary>
        /// A match's translation was applied to a target segment (ApplySegmentTranslation).
        /// </summary>
        event SegmentEventHandler SegmentApplied;

        /// <summary>
        /// A target segment was cleared (ClearTargetSegment).
        /// </summary>
        event System.Action<ISegmentContainerNode> TargetSegmentCleared;

        /// <summary>
        /// The document started or stopped translating its segments itself.
        /// </summary>
        event AutoTranslatingStateChangedEventHandler AutoTranslatingStateChanged;

        /// <summary>
        /// The results looked up ahead for the document's segments, by segment (cache key).
        /// </summary>
        ITranslationResultsCache TranslationsCache { get; }

        /// <summary>
        /// Looks up the target segment's matches in the document's translation provider, through a translator of the
        /// factory; the results are the active segment's when it is the active one (TranslatingSegment).
        /// </summary>
        void TranslateSegment(ISegmentContainerNode targetSegment, ITranslatorFactory translatorFactory);

        /// <summary>
        /// Puts the match's translation in the target segment, as one edit; <paramref name="confirm"/> makes the
        /// segment translated.
        /// </summary>
        void ApplySegmentTranslation(ISegmentContainerNode targetSegment, Garletor.LanguagePlatform.TranslationMemory.SearchResult searchResult, bool confirm);

        /// <summary>
        /// Puts the repaired target (a translation of the segment with its tags placed) in the target segment, as one
        /// edit that can be undone.
        /// </summary>
        void InsertTagRepairedTarget(ISegmentContainerNode targetSegment, Garletor.LanguagePlatform.Core.Segment repairedTarget);

        /// <summary>
        /// Adds the segment's translation to the memories of the update cascade.
        /// </summary>
        void UpdateSegmentToTranslationMemory(ISegmentContainerNode targetSegment, bool addAsNewTranslation);

        /// <summary>
        /// Adds the segment's translation to the memories over the unit it was taken from.
        /// </summary>
        void UpdateSegmentToTranslationMemory(ISegmentContainerNode targetSegment, Garletor.LanguagePlatform.TranslationMemory.TranslationUnit translationUnit);

        /// <summary>
        /// Forgets the matches looked up so far; the next lookups ask the memories again.
        /// </summary>
        void ClearTranslationCache();

        /// <summary>
        /// Completes the document's workflow stage (review or sign-off): the user's tasks of that stage on its files are
        /// completed and the project saved. <paramref name="prompt"/> asks the user first.
        /// </summary>
        void CompleteWorkflowStage(bool prompt);
    }
}
