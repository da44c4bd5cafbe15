using Garletor.Core.Globalization;

namespace MideLix.ProjectManagement.UI.Model.Chart
{
    /// <summary>
    /// A target language the confirmation statistics can be picked for; without a language it stands for all of the
    /// project's target languages.
    /// </summary>
    public class LanguageItem
    {
        public LanguageItem(Language language)
        {
            Language = language;
        }

        public Language Language { get; }

        /// <summary>
        /// Empty for the item of all languages, so the items can be matched by it.
        /// </summary>
        public string IsoAbbreviation => Language?.IsoAbbreviation ?? string.Empty;
    }
}
