using System.Drawing;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
    /// <summary>
    /// The concordance search window's settings: beside the shared results display, whether a search starts by
    /// itself when a segment has no match, and the colour the searched words are highlighted in.
    /// </summary>
    public class ConcordanceSearchWindowPreferences : AbstractTranslationMemorySearchResultsPreferences, IConcordanceSearchWindowPreferences
    {
        private const string StartConcordanceOnNoSegmentMatchSetting = "StartConcordanceOnNoSegmentMatch";
        private const string SearchTermsHighlightingColorSetting = "SearchTermsHighlightingColor";

        public bool StartConcordanceOnNoSegmentMatch
        {
            get => GetSetting<bool>(StartConcordanceOnNoSegmentMatchSetting).Value;
            set => GetSetting<bool>(StartConcordanceOnNoSegmentMatchSetting).Value = value;
        }

        public Color SearchTermsHighlightingColor
        {
            get => GetSetting<Color>(SearchTermsHighlightingColorSetting).Value;
            set => GetSetting<Color>(SearchTermsHighlightingColorSetting).Value = value;
        }

        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case StartConcordanceOnNoSegmentMatchSetting:
                    return false;
                case SearchTermsHighlightingColorSetting:
                    return Color.Khaki;
            }
            return base.GetDefaultValue(settingId);
        }
    }
}
