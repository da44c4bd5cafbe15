/*
 * Holds one term recognized in a termbase: its source and target languages, entry id, text, score
 * and filter flag. The full entry is loaded from the termbase the first time it is read.
 */
using Garletor.Terminology.TerminologyProvider.Core;
using ITerminologyProvider = Garletor.Terminology.TerminologyProvider.Core.ITerminologyProvider;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Editor.TermRecognitionResults
{
    public class TermRecognitionResult
    {
        /// <summary>
        /// Cached entry behind Entry. Null means not yet loaded, so a lookup that returns null is
        /// tried again on every read.
        /// </summary>
        private Entry _entry;

        public ITerminologyProvider Termbase { get; set; }

        public ILanguage SourceIndex { get; set; }

        public ILanguage TargetIndex { get; set; }

        public int Id { get; set; }

        public string Text { get; set; }

        public int Score { get; set; }

        /// <summary>
        /// Lazily loadable store for the term entry.
        /// </summary>
        public Entry Entry
        {
            get
            {
                // The termbase is queried only when nothing is cached and a termbase is set.
                // Without a termbase the getter returns null, and an entry assigned through the
                // setter is never replaced.
                if (_entry == null && Termbase != null)
                {
                    _entry = Termbase.GetEntry(Id);
                }

                return _entry;
            }
            set { _entry = value; }
        }

        public bool MatchesFilter { get; set; }

        public TermRecognitionResult()
        {
            // default score to 0
            Score = 0;
        }
    }
}
