using PublicLanguage = MideLix.API.TranslationResources.Terminology.ILanguage;

namespace Garletor.TranslationResourcesApi.TB.ApiAdapters.Public
{
    /// <summary>
    /// Public API class used to adapt language internal structure into the lighter one available on the public API.
    /// </summary>
    public class LanguageAdapter: PublicLanguage
    {
        private readonly ILanguage _language;

        /// <summary>
        /// Initializes a new instance of the <see cref="LanguageAdapter"/> class.
        /// </summary>
        /// <param name="language">The internal termbase language.</param>
        public LanguageAdapter(ILanguage language)
        {
            // The language is stored unchecked, so a null language fails only when a property is
            // read.
            _language = language;
        }

        /// <summary>
        /// Gets the language name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get { return _language.Name; } }

        /// <summary>
        /// Gets the language ISO code.
        /// </summary>
        /// <value>The ISO code.</value>
        public string LanguageIsoCode { get { return (string) _language.Locale; } }
    }
}
