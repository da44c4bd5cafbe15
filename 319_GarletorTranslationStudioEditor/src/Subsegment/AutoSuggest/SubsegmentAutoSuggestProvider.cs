/*
 * Builds auto-suggest entries from the fragment match translations in the translation memory
 * window's current results. IsEnabled requires both the preference and at least one subsegment
 * search result. GetSuggestionData flattens the result sets into distinct target fragment texts
 * and keeps those the editing context accepts, each at the preference priority with the TM icon.
 * Nothing is precomputed or held, so CalculateSuggestionData and Dispose are empty.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.Subsegment.AutoSuggest.Preferences;
using Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense;

namespace Garletor.TranslationStudio.Editor.Subsegment.AutoSuggest
{
    /// <summary>
    /// Suggests the translations of the active segment's fragment matches (the subsegment results of its lookup, as
    /// the TM window holds them) that complete what is typed.
    /// </summary>
    internal class SubsegmentAutoSuggestProvider : IBuiltInAutoSuggestProvider
    {
        private readonly IEditorService _editorService;
        private readonly ISubsegmentAutoSuggestPreferences _preferences;

        public SubsegmentAutoSuggestProvider(IEditorService editorService, ISubsegmentAutoSuggestPreferences preferences)
        {
            _editorService = editorService;
            _preferences = preferences;
        }

        /// <summary>
        /// False when the window, its results or the array is missing: the null-conditional chain
        /// yields a null length, and null &gt; 0 is false.
        /// </summary>
        public bool IsEnabled => _preferences.Enabled && Results?.SubsegmentSearchResults?.Length > 0;

        private IEditorTranslationResults Results => _editorService.TranslationMemoryWindow?.EditorTranslationResults;

        public void CalculateSuggestionData(ISideBySideDocumentEditingView view)
        {
        }

        public List<SuggestionData> GetSuggestionData(EditingContext context)
        {
            var suggestions = new List<SuggestionData>();
            if (!IsEnabled)
            {
                return suggestions;
            }
            // Sets without ResultsPerFragment and results lacking target tokens are dropped before
            // text is taken, and Distinct keeps one entry per shared fragment text.
            var fragments = Results.SubsegmentSearchResults
                .Where(set => set?.ResultsPerFragment != null)
                .SelectMany(set => set.ResultsPerFragment)
                .SelectMany(results => results)
                .Where(result => result.MemoryTranslationUnit?.TargetSegment?.Tokens != null)
                .Select(EditorSubsegmentUtils.GetTargetFragmentText)
                .Distinct();
            foreach (var fragment in fragments)
            {
                if (context.IsPhraseASuggestionItem(fragment, 0))
                {
                    suggestions.Add(new SuggestionData(fragment, _preferences.Priority, context) { ImageIndex = IntellisenseIcons.TM });
                }
            }
            return suggestions;
        }

        public void Dispose()
        {
        }
    }
}
