using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.TranslationStudio.Terminology.Search
{
    /// <summary>
    /// Groups the termbase with the source and target index languages used for a term search.
    /// </summary>
    public class TermbaseContext
    {
        /// <summary>
        /// The termbase providing the terms.
        /// </summary>
        public ITerminologyProvider Termbase { get; set; }

        /// <summary>
        /// The source language of the terminology provider.
        /// </summary>
        public ILanguage SourceIndex { get; set; }

        /// <summary>
        /// The target language of the terminology provider.
        /// </summary>
        public ILanguage TargetIndex { get; set; }
    }
}
