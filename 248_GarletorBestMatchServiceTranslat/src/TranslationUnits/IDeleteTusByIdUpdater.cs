using Garletor.ApiClientSdk.StudioTranslationBFF;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider.TranslationUnits
{
    /// <summary>
    /// Deletes translation units through the given service using their internal ids.
    /// </summary>
    public interface IDeleteTusByIdUpdater
    {
        /// <summary>
        /// Used to do a batch translation TU deleting.
        /// </summary>
        /// <param name="tus">the tus to be deleted.</param>
        /// <param name="translationBffService">The translation BFF service used to connect to the proxy</param>
        int DeleteTusById(TranslationUnit[] tus, ITranslationBFFService translationBffService);
    }
}
