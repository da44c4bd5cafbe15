/*
 * Exposes a public Core language through the internal ILanguage interface, reading Name and Locale
 * from the wrapped object on every access.
 */
namespace Garletor.Terminology.TerminologyProvider.Core.Adapters.PublicToInternal
{
    using Garletor.TranslationResourcesApi.TB;

    internal class LanguageAdapter : ILanguage
    {
        private readonly Core.ILanguage _language;

        public LanguageAdapter(Core.ILanguage language)
        {
            _language = language;
        }

        public string Name => _language.Name;

        public Garletor.Core.Globalization.CultureCode Locale => _language.Locale;
    }
}
