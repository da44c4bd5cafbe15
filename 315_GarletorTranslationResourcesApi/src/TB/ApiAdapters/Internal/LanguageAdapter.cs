/*
 * Presents a public terminology language through the internal ILanguage interface. Name and Locale
 * (taken from the ISO code) are read from the wrapped object on every access, and nothing is
 * cached.
 */
using Garletor.Core.Globalization;
using MideLix.API.TranslationResources.Terminology;

namespace Garletor.TranslationResourcesApi.TB.ApiAdapters.Internal
{
    public class LanguageAdapter : ILanguage
    {
        private readonly MideLix.API.TranslationResources.Terminology.ILanguage _language;

        public LanguageAdapter(MideLix.API.TranslationResources.Terminology.ILanguage language)
        {
            _language = language;
        }

        public string Name
        {
            get { return _language.Name; }
        }

        public CultureCode Locale
        {
            get { return _language.LanguageIsoCode; }
        }
    }
}
