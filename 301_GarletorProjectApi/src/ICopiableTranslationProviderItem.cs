namespace Garletor.ProjectApi
{
    /// <summary>
    /// This interface will add functionality to a translation provider in a cascade.
    /// If a translation provider is a copiable translation provider,
    /// it will be possible to copy it.
    /// </summary>
    public interface ICopiableTranslationProviderItem
    {
        /// <summary>
        /// Returns true if a translation provider can be copied.
        /// </summary>
        bool CanBeCopied { get; }
        /// <summary>
        /// Copies the translation provider.
        /// </summary>
        void CopyTranslationProvider();
    }
    /// <summary>
    /// Converts a translation provider in a copiable translation provider.
    /// </summary>
    public interface ICopiableTranslationProviderItemFactory
    {
        /// <summary>
        /// This method will return a copiable translation provider.
        /// </summary>
        /// <param name="translationProviderItem">The translation provider configured in the GUI.</param>
        /// <param name="project">The project for which we want to configure the TP.</param>
        /// <param name="translationMemoryInfo">The translation provider that has to be converted.</param>
        /// <param name="languageDirection">The language direction, in this way we will know the target language we work with.</param>
        /// <returns>Returns ICopiableTranslationProviderItem instance.</returns>
        ICopiableTranslationProviderItem GetCopiableTranslationProvider(ITranslationProviderItem translationProviderItem, IProject project, ITranslationMemoryInfo translationMemoryInfo, ILanguageDirection languageDirection);
    }
}
