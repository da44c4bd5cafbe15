namespace Garletor.TranslationResourcesApi.TM
{
    using Garletor.LanguagePlatform.TranslationMemoryApi;

    /// <summary>
    /// Creates TM language direction objects
    /// </summary>
    public interface IMultiTmLanguageDirectionFactory
    {
        /// <summary>
        /// Returns true if the factory supports a specific language direction
        /// </summary>
        /// <param name="translationProviderLanguageDirection">The language direction to be checked</param>
        /// <returns>Returns true if the language direction is supported</returns>
        bool Supports(ITranslationProviderLanguageDirection translationProviderLanguageDirection);

        /// <summary>
        /// Creates a IMultiTmLanguageDirection object for a specific language direction and provider penalty
        /// </summary>
        /// <param name="translationProviderLanguageDirection">The language direction</param>
        /// <param name="providerPenalty">Penalty value</param>
        /// <returns>A newly created <see cref="T:IMultiTmLanguageDirection"/></returns>
        IMultiTmLanguageDirection CreateLanguageDirection(ITranslationProviderLanguageDirection translationProviderLanguageDirection, int providerPenalty);
    }
}
