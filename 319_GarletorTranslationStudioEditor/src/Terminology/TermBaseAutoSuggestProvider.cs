/*
 * Turns the active translatable document's term recognition hits into a list of editor
 * suggestions. For each hit it keeps only the terms of the entry language whose name equals the
 * hit's target index name. IsEnabled gates GetSuggestionData and is checked again at its start, so
 * an empty list comes back when the termbase is disconnected or has no hits. Contains drops
 * repeats of the same text from the same hit and termbase. CalculateSuggestionData and Dispose do
 * nothing.
 */
using System.Collections.Generic;
using Garletor.ProjectApi.Translation.Api;
using Garletor.ProjectApi.Translation.Terminology;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationEditor;
using Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;

namespace Garletor.TranslationStudio.Editor.Terminology
{
    /// <summary>
    /// Offers terms from the active document's term recognition hits as editor suggestions. An
    /// instance works either in AllTerms mode or in a mode that prompts only on a full match.
    /// </summary>
    internal class TermBaseAutoSuggestProvider : IBuiltInAutoSuggestProvider, ISuggestionDataProvider
    {
        private readonly IEditorService _editorService;
        private readonly IIntellisensePreferenceTermbase _preference;
        /// <summary>
        /// Set to 6 in the constructor and copied unchanged into ImageIndex on every suggestion
        /// this provider builds.
        /// </summary>
        private readonly int _iconIndex;
        private readonly TermBaseAutoSuggestProviderMode _mode;

        public TermBaseAutoSuggestProvider(IEditorService editorService, TermBaseAutoSuggestProviderMode mode,
                                           IIntellisensePreferenceTermbase preference)
        {
            _preference = preference;
            _editorService = editorService;
            _iconIndex = 6;
            _mode = mode;
        }

        public bool IsEnabled
        {
            get
            {
                // AllTerms mode ignores the preference's Enabled flag, while the other mode
                // needs it. Both modes also need a translatable document with a connected termbase
                // and a non-null hit list.
                if (_mode == TermBaseAutoSuggestProviderMode.AllTerms ||
                    _preference.Enabled)
                {
                    var doc = _editorService.ActiveDocument as ITranslatableDocument;
                    if (doc != null && doc.TermbaseProvider.IsConnected)
                    {
                        return doc.TermbaseProvider.TermRecognitionHits != null;
                    }
                }
                return false;
            }
        }

        public void CalculateSuggestionData(ISideBySideDocumentEditingView view)
        {
        }

        public List<SuggestionData> GetSuggestionData(EditingContext context)
        {
            // The result is never null; it is empty when the provider is disabled or when no term
            // passes the filters below.
            var suggestionsList = new List<SuggestionData>();

            if (!IsEnabled)
            {
                return suggestionsList;
            }

            // Each suggestion built takes the next value, including suggestions that are later
            // dropped as duplicates. With a preference Priority of 10 and three built suggestions
            // where the second is a duplicate, the list holds priorities 10 and 12.
            int priority = _preference.Priority;
            // IsEnabled has just confirmed that the active document is translatable and that its
            // hit list is not null, and the loop below relies on both.
            var doc = _editorService.ActiveDocument as ITranslatableDocument;

            foreach (TermRecognitionHitInfo termRecognitionHitInfo in doc.TermbaseProvider.TermRecognitionHits)
            {
                Entry entry = termRecognitionHitInfo.Hit.Entry;

                // A hit without an entry or without entry languages contributes nothing and is
                // skipped.
                if (entry == null ||
                    entry.Languages == null)
                {
                    continue;
                }

                // Only the entry language whose name equals this index name supplies terms; every
                // other language in the entry is skipped.
                string targetTermlistLanguage = termRecognitionHitInfo.Hit.TargetIndex.Name;
            
                foreach (EntryLanguage language in entry.Languages)
                {
                    if (language.Name != targetTermlistLanguage)
                    {
                        continue;
                    }

                    if (language.Terms == null)
                    {
                        continue;
                    }

                    foreach (EntryTerm term in language.Terms)
                    {
                        // Forbidden terms are never offered, in either mode.
                        if (term.IsForbidden)
                        {
                            continue;
                        }

                        //prompt only with full match
                        if (_mode != TermBaseAutoSuggestProviderMode.AllTerms &&
                            !context.IsPhraseASuggestionItem(term.Value, 0))
                        {
                            continue;
                        }

                        // The hit must carry at least one position, because the first position
                        // supplies SourceStartPosition.
                        SuggestionData suggestion = new TermbaseSuggestionData
                                                        {
                                                            SuggestionDataType = SuggestionDataType.TextOnly,
                                                            Text = term.Value,
                                                            ImageIndex = _iconIndex,
                                                            Priority = priority++,
                                                            SourceStartPosition = termRecognitionHitInfo.Hit.Positions[0].Start,
                                                            TermRecognitionHitInfo = termRecognitionHitInfo
                                                        };
                        suggestion.SetText(term.Value, context);
                                                        
                        // Duplicates are judged by Contains, so the first suggestion built for a
                        // given text, hit Id and termbase is the one that is kept.
                        if (!Contains(suggestionsList, suggestion))
                        {
                            suggestionsList.Add(suggestion);
                        }
                    }
                }
            }

            return suggestionsList;
        }

        /// <summary>
        /// Two suggestions count as equal when their Text, hit Id and Termbase are all equal under
        /// object.Equals. Both arguments are cast to TermbaseSuggestionData, so the list may hold
        /// only that type, which is all GetSuggestionData ever adds. The scan is linear, so each
        /// call costs one comparison per suggestion already in the list.
        /// </summary>
        private static bool Contains(IList<SuggestionData> suggestions0, SuggestionData suggestion1)
        {
            TermbaseSuggestionData suggestion = (TermbaseSuggestionData) suggestion1;
            var hit = suggestion.TermRecognitionHitInfo.Hit;
            foreach (SuggestionData suggestionData in suggestions0)
            {
                var s = (TermbaseSuggestionData) suggestionData;
                var h = s.TermRecognitionHitInfo.Hit;
                if (Equals(s.Text, suggestion.Text) &&
                    Equals(h.Id, hit.Id) &&
                    Equals(h.Termbase, hit.Termbase))
                {
                    return true;
                }
            }
            return false;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Carries the recognition hit a suggestion came from, so Contains can compare hit Id and
    /// termbase and so the hit can be reached through ITermbaseSuggestionData.
    /// </summary>
    internal class TermbaseSuggestionData: SuggestionData, ITermbaseSuggestionData
    {
        public TermRecognitionHitInfo TermRecognitionHitInfo { get; set; }
    }
}
