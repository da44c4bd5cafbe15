/*
 * Maps each HyperlinkExtractionType value to the localized text that GeneralSettings shows for it
 * in the hyperlink list.
 */
using Garletor.FileTypeSupport.Filters.Icml.UserSettings;

namespace Garletor.FileTypeSupport.Filters.Icml.WinUI
{
    static class HyperlinkExtractionTypeExtensions
    {
        public static string Description(this HyperlinkExtractionType value)
        {
            switch (value)
            {
                case HyperlinkExtractionType.None:
                    return StringResources.DoNotExtractLocalizableData;
                case HyperlinkExtractionType.Common:
                    return StringResources.ExtractLocalizableDataFromCommonHyperlinkTypes;
                case HyperlinkExtractionType.All:
                    return StringResources.ExtractLocalizableDataFromAllHyperlinkTypes;
                default:
                    // Any value other than None, Common or All yields null rather than throwing an
                    // exception.
                    return null;
            }
        }
    }
}
