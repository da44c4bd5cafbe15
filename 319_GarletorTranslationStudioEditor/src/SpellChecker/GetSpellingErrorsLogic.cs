using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using Garletor.DesktopEditor.EditorApi;
using Garletor.SpellChecking.Api;

namespace Garletor.TranslationStudio.Editor.SpellChecker
{
    /// <summary>
    /// Finds the misspelt words of a segment: the segment's visible text goes to the spell checker as one sentence,
    /// and each word it rejects becomes an error over the word's range in the segment.
    /// </summary>
    internal class GetSpellingErrorsLogic
    {
        private readonly ILogger _log;

        public GetSpellingErrorsLogic(ISpellChecker spellChecker, ILogger<GetSpellingErrorsLogic> log)
        {
            SpellChecker = spellChecker;
            _log = log;
        }

        public ISpellChecker SpellChecker { get; set; }

        /// <summary>
        /// The errors of the segment, or null when it has none (or there is no spell checker).
        /// </summary>
        public List<SpellingError> Execute(ISegmentContainerNode segment)
        {
            var spellChecker = SpellChecker;
            if (spellChecker == null || segment == null)
            {
                return null;
            }

            var mapper = new SpellCheckPlainTextMapper();
            mapper.BuildMappings(segment);
            string text = mapper.PlainText;
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }

            IList<Token> invalidTokens = spellChecker.CheckSentenceIsValid(text);
            if (invalidTokens == null || invalidTokens.Count == 0)
            {
                return null;
            }

            var errors = new List<SpellingError>();
            foreach (var token in invalidTokens)
            {
                var range = mapper.GetRangeFromPlainTextOffsets(token.Index, token.EndIndex);
                if (range == null)
                {
                    // The word lies over text that maps to no node (a separator the mapper added).
                    _log?.LogDebug("No range for the misspelt word '{0}'.", token.Text);
                    continue;
                }
                errors.Add(new SpellingError(token.Text, range));
            }
            return errors.Count == 0 ? null : errors;
        }
    }
}
