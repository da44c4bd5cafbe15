/*
 * Declares a language direction that combines several translation provider language directions
 * behind the subsegment, translation memory, provider and delete interfaces it inherits.
 */
namespace Garletor.TranslationResourcesApi.TM
{
    public interface IMultiTmLanguageDirection : LanguagePlatform.TranslationMemoryApi.ISubsegmentTranslationMemoryLanguageDirection, LanguagePlatform.TranslationMemoryApi.ITranslationMemoryLanguageDirection, LanguagePlatform.TranslationMemoryApi.ITranslationProviderLanguageDirection, LanguagePlatform.TranslationMemoryApi.ITranslationProviderLanguageDirectionWithDelete
    {
        /// <summary>
        /// Lets callers test a direction before passing it to AddLanguageDirection.
        /// </summary>
        bool CanAddLanguageDirection(LanguagePlatform.TranslationMemoryApi.ITranslationProviderLanguageDirection translationProviderLanguageDirection);

        /// <summary>
        /// Adds one more direction, together with a penalty value for that provider.
        /// </summary>
        void AddLanguageDirection(LanguagePlatform.TranslationMemoryApi.ITranslationProviderLanguageDirection translationProviderLanguageDirection, int providerPenalty);
    }
}
