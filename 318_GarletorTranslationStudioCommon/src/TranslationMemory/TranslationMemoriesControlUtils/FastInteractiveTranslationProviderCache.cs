/*
 * Translation provider cache that inherits all of its behaviour from the interactive cache, except
 * that its permission check grants every memory, credential store and permission string without
 * consulting either argument.
 */
using Garletor.Desktop.Platform;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.TranslationStudio.Common.TranslationProvider;
namespace Garletor.TranslationStudio.Common.TranslationMemory.TranslationMemoriesControlUtils
{
    public class FastInteractiveTranslationProviderCache : InteractiveTranslationProviderCache
    {
        public FastInteractiveTranslationProviderCache(IStudioWindow studioWindow)
            : base(studioWindow)
        {
        }
        protected override bool HasPermission(ITranslationMemory translationMemory, ITranslationProviderCredentialStore credentialStore, string permission)
        {
            return true;
        }
    }
}
