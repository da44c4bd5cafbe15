/*
 * Suggests target phrases for the active source segment. The phrase mapping computes them for one
 * source text, and they are cached and then filtered by what is typed. CalculateSuggestionData
 * primes the cache for the view's active segment, and GetSuggestionData reuses it while the source
 * text stays the same. The mapping's update event clears the cached key so that the next lookup
 * computes again. Dispose unhooks that event.
 */
using System;
using System.Collections.Generic;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    /// <summary>
    /// Suggests the target phrases the AutoSuggest dictionaries map the active source segment's phrases to, those
    /// that complete what is typed. The phrases are looked up once a source segment.
    /// </summary>
    internal class TmSuggestionDataProvider : IBuiltInAutoSuggestProvider
    {
        private readonly IBilingualPhraseMapping _phraseMapping;
        private string _sourceText;
        private IList<string> _targetPhrases = new List<string>();

        public TmSuggestionDataProvider(IBilingualPhraseMapping phraseMapping)
        {
            _phraseMapping = phraseMapping;
            _phraseMapping.BilingualPhraseMappingUpdated += PhraseMapping_Updated;
        }

        public bool IsEnabled => _phraseMapping.Enabled;

        public void CalculateSuggestionData(ISideBySideDocumentEditingView view)
        {
            TargetPhrases(view?.Document?.GetActiveSegmentPair()?.Source?.ToString());
        }

        public List<SuggestionData> GetSuggestionData(EditingContext context)
        {
            var suggestions = new List<SuggestionData>();
            if (!IsEnabled)
            {
                return suggestions;
            }
            // For the same source text as the last call, this returns the cached list without
            // asking the mapping again.
            foreach (var phrase in TargetPhrases(context.SegmentPair?.Source?.ToString()))
            {
                // Only phrases the context accepts become items, each with the mapping's priority
                // and the dictionary icon.
                if (context.IsPhraseASuggestionItem(phrase, 0))
                {
                    suggestions.Add(new SuggestionData(phrase, _phraseMapping.Priority, context) { ImageIndex = IntellisenseIcons.Dictionary });
                }
            }
            return suggestions;
        }

        public void Dispose()
        {
            _phraseMapping.BilingualPhraseMappingUpdated -= PhraseMapping_Updated;
        }

        private IList<string> TargetPhrases(string sourceText)
        {
            // The mapping is asked again only when the text differs by ordinal comparison, so
            // "Abc" after "abc" computes afresh.
            if (!string.Equals(sourceText, _sourceText, StringComparison.Ordinal))
            {
                _sourceText = sourceText;
                _targetPhrases = _phraseMapping.ComputeSuggestions(sourceText);
            }
            return _targetPhrases;
        }

        private void PhraseMapping_Updated(object sender, EventArgs e)
        {
            // Only the key is cleared; the old list stays until a differing text replaces it.
            _sourceText = null;
        }
    }
}
