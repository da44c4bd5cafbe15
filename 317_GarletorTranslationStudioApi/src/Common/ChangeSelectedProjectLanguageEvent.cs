using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.Api.Common
{
    /// <summary>
    /// Event payload for changing the selected project language. The language can be replaced after
    /// construction because it has a setter.
    /// </summary>
    public class ChangeSelectedProjectLanguageEvent
    {
        public ChangeSelectedProjectLanguageEvent(Language newSelectedLanguage)
        {
            NewSelectedLanguage = newSelectedLanguage;
        }

        /// <summary>
        /// Gets or sets the new selected language.
        /// </summary>
        public Language NewSelectedLanguage { get; set; }
    }
}
