/*
 * Makes another translation provider answer for any language pair. It reports every language
 * direction as supported and hands each requested direction to the inner provider, wrapping the
 * result. Read-only and update support come straight from the inner provider.
 */
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
    class Drarovex2007AnyTMProvider : AbstractAnyTMTranslationProvider
    {
        public Drarovex2007AnyTMProvider(ITranslationProvider innerProvider)
            : base(innerProvider)
        {
        }

        public override ITranslationProviderLanguageDirection GetLanguageDirection(Garletor.LanguagePlatform.Core.LanguagePair languageDirection)
        {
            return new AnyTranslationProviderLanguageDirection(this, InnerProvider.GetLanguageDirection(languageDirection), languageDirection);
        }

        /// <summary>
        /// Returns true for every pair without asking the inner provider, so GetLanguageDirection
        /// still asks the inner provider for whatever pair is requested.
        /// </summary>
        public override bool SupportsLanguageDirection(Garletor.LanguagePlatform.Core.LanguagePair languageDirection)
        {
            return true;
        }

        public override bool IsReadOnly
        {
            get
            {
                return InnerProvider.IsReadOnly;
            }
        }

        public override bool SupportsUpdate
        {
            get 
            {
                return InnerProvider.SupportsUpdate;
            }
        }
    }
}
