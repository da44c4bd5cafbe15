namespace Garletor.LanguagePlatform.TranslationMemory
{
    using Garletor.LanguagePlatform.Core;

    /// <summary>
    /// This class provides a chain of translation providers that will be treated as a logical unit. Translation providers can then be added to the entry. The entire chain of providers is then invoked for every search and import operation.
    /// </summary>
    public class TranslationProviderCascade : GenericTranslationProviderCascade<TranslationProviderCascadeEntry>
    {
        /// <summary>
        /// Default constructor, this uses BestWins as the search mode.
        /// </summary>
        /// <param name="languageDirection">The desired Language Direction for this Provider</param>
        public TranslationProviderCascade(LanguagePair languageDirection) : base(languageDirection)
        {
        }

        /// <summary>
        /// This constructor allows setting the search mode.
        /// </summary>
        /// <param name="languageDirection">The desired Language Direction for this Provider</param>
        /// <param name="mode">The desired Search Mode for this Provider.</param>
        public TranslationProviderCascade(LanguagePair languageDirection, CascadeSearchMode mode) : base(languageDirection, mode)
        {
        }

        /// <summary>
        /// This function adds a TranslationMemory with the set properties to the cascade.
        /// </summary>
        /// <param name="tm">The TranslationMemory.</param>
        /// <param name="providerPenalty">The penalty to be given to matches from this provider.</param>
        /// <param name="mode">The search mode for this provider.</param>
        public void Add(TranslationMemory tm, int providerPenalty, CascadeSearchInclusionMode mode)
        {
            // Goes through the checked Add path, so the memory's provider must be non-null and its
            // language direction compatible, or the insert throws.
            Add(new TranslationProviderCascadeEntry(tm, providerPenalty, mode));
        }
    }
}
