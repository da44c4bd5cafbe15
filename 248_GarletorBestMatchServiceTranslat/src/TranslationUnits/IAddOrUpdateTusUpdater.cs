using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider.TranslationUnits
{
    /// <summary>
    /// Adds or updates translation units through the given service.
    /// </summary>
    public interface IAddOrUpdateTusUpdater
    {
        /// <summary>
        /// Adds the specified translation units<see cref="TranslationUnit" /> objects to the translation memory.
        /// </summary>
        /// <param name="translationUnits">The translation units.</param>
        /// <param name="mask">Tell what translation units should be processed.</param>
        /// <param name="profileId">User identification associated with a translation (i.e. user name)</param>
        /// <param name="translationBFFService">The translation BFF service used to connect to the proxy</param>
        /// <returns>The creation results for each translation unit</returns>
        ImportResult[] AddOrUpdateTus(TranslationUnit[] translationUnits, bool[] mask, string profileId, ITranslationBFFService translationBFFService);

        /// <summary>
        /// Adds the specified translation units <see cref="TranslationUnit" /> objects to the translation memory.
        /// </summary>
        /// <param name="translationUnits">The translation units.</param>
        /// <param name="settings">The import settings.</param>
        /// <param name="mask">Tell what translation units should be processed.</param>
        /// <param name="profileId">User identification associated with a translation (i.e. user name)</param>
        /// <param name="translationBFFService">The translation BFF service used to connect to the proxy</param>
        /// <returns>The update results for each translation unit</returns>
        ImportResult[] AddOrUpdateTus(TranslationUnit[] translationUnits, ImportSettings settings, bool[] mask, string profileId, ITranslationBFFService translationBFFService);

        /// <summary>
        /// Adds or update the specified translation units
        /// </summary>
        /// <param name="translationUnits">The translation units.</param>
        /// <param name="previousTranslationHashes">The previous translation hashes.</param>
        /// <param name="settings">The import settings.</param>
        /// <param name="mask">The mask.</param>
        /// <param name="profileId">User identification associated with a translation (i.e. user name)</param>
        /// <param name="translationBFFService">The translation BFF service used to connect to the proxy</param>
        /// <returns>The creation results for each translation unit</returns>
        ImportResult[] AddOrUpdateTus(TranslationUnit[] translationUnits, int[] previousTranslationHashes, ImportSettings settings, bool[] mask, string profileId, ITranslationBFFService translationBFFService);

        /// <summary>
        /// Used to do a batch translation TU update.
        /// </summary>
        /// <param name="tus">the tas to be updated.</param>
        /// <param name="translationBFFService">The translation BFF service used to connect to the proxy.</param>
        ImportResult[] UpdateTusByTuIds(TranslationUnit[] tus, ITranslationBFFService translationBFFService);
    }
}
