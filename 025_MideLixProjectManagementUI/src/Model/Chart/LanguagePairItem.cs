using Garletor.Core.Globalization;

namespace MideLix.ProjectManagement.UI.Model.Chart
{
    /// <summary>
    /// A language direction the analysis statistics can be picked for; without languages it stands for all of the
    /// project's directions.
    /// </summary>
    public class LanguagePairItem
    {
        public LanguagePairItem(Language sourceLanguage, Language targetLanguage)
        {
            SourceLanguage = sourceLanguage;
            TargetLanguage = targetLanguage;
        }

        public Language SourceLanguage { get; }

        public Language TargetLanguage { get; }

        /// <summary>
        /// Empty for the item of all directions, so the items can be matched by it.
        /// </summary>
        public string TargetIso => TargetLanguage?.IsoAbbreviation ?? string.Empty;
    }
}
