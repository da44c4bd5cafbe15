using System.Collections.Generic;

namespace Garletor.ProjectAutomation.Core
{
    /// <summary>
    /// One translation provider of a project, with the project translation memories that go
    /// with it and what it is used for.
    /// </summary>
    public class TranslationProviderCascadeEntry
    {
        public TranslationProviderCascadeEntry(TranslationProviderReference mainTranslationProvider,
            bool performUpdate, bool performNormalSearch, bool performConcordanceSearch, int penalty)
        {
            MainTranslationProvider = mainTranslationProvider;
            ProjectTranslationProviders = new List<TranslationProviderReference>();
            PerformUpdate = performUpdate;
            PerformNormalSearch = performNormalSearch;
            PerformConcordanceSearch = performConcordanceSearch;
            Penalty = penalty;
        }

        /// <summary>
        /// A file-based translation memory, searched and updated as the flags say, without penalty.
        /// </summary>
        public TranslationProviderCascadeEntry(string translationMemoryFilePath, bool performUpdate, bool performNormalSearch, bool performConcordanceSearch)
            : this(new TranslationProviderReference(translationMemoryFilePath), performUpdate, performNormalSearch, performConcordanceSearch, 0)
        {
        }

        public TranslationProviderReference MainTranslationProvider { get; set; }

        public List<TranslationProviderReference> ProjectTranslationProviders { get; private set; }

        /// <summary>
        /// The project translation memories that go with the provider (the same list as ProjectTranslationProviders).
        /// </summary>
        public List<TranslationProviderReference> ProjectTranslationMemories => ProjectTranslationProviders;

        public bool PerformUpdate { get; set; }

        public bool PerformNormalSearch { get; set; }

        public bool PerformConcordanceSearch { get; set; }

        /// <summary>
        /// The points taken off the matches of this provider.
        /// </summary>
        public int Penalty { get; set; }
    }
}
