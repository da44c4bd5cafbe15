/*
 * Exposes four window settings as typed properties over the base class's GetSetting store, keyed
 * by the constant ids. GetDefaultValue supplies their defaults. Any other id, such as those of the
 * shared result display, goes to the base class.
 */
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationMemory
{
    /// <summary>
    /// The translation results window's settings: beside the shared results display, whether the document's
    /// source segment and the edit distances are shown, and whether a result shows as the memory's unit or as the
    /// proposed translation.
    /// </summary>
    public class TranslationMemoryWindowSettings : AbstractTranslationMemorySearchResultsPreferences, ITranslationMemoryWindowSettings
    {
        /// <summary>
        /// These strings are both the keys passed to GetSetting and the switch labels in
        /// GetDefaultValue. Changing one string reads a different setting.
        /// </summary>
        private const string ShowDocumentSourceSegmentSetting = "ShowDocumentSourceSegment";
        private const string ShowDocumentSourceSegmentEditDistanceSetting = "ShowDocumentSourceSegmentEditDistance";
        private const string ShowTranslationMemorySourceSegmentEditDistanceSetting = "ShowTranslationMemorySourceSegmentEditDistance";
        private const string DisplayModeSetting = "DisplayMode";

        public bool ShowDocumentSourceSegment
        {
            // Every get and set goes through GetSetting; this class caches no value.
            get => GetSetting<bool>(ShowDocumentSourceSegmentSetting).Value;
            set => GetSetting<bool>(ShowDocumentSourceSegmentSetting).Value = value;
        }

        public bool ShowDocumentSourceSegmentEditDistance
        {
            get => GetSetting<bool>(ShowDocumentSourceSegmentEditDistanceSetting).Value;
            set => GetSetting<bool>(ShowDocumentSourceSegmentEditDistanceSetting).Value = value;
        }

        public bool ShowTranslationMemorySourceSegmentEditDistance
        {
            get => GetSetting<bool>(ShowTranslationMemorySourceSegmentEditDistanceSetting).Value;
            set => GetSetting<bool>(ShowTranslationMemorySourceSegmentEditDistanceSetting).Value = value;
        }

        public TranslationMemorySearchResultDisplayMode DisplayMode
        {
            get => GetSetting<TranslationMemorySearchResultDisplayMode>(DisplayModeSetting).Value;
            set => GetSetting<TranslationMemorySearchResultDisplayMode>(DisplayModeSetting).Value = value;
        }

        /// <summary>
        /// For example, "DisplayMode" gives DisplayMemoryUnit, "ShowDocumentSourceSegment" gives
        /// false, and an id not listed here reaches base.GetDefaultValue.
        /// </summary>
        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                // The three bool settings fall through to share the false default.
                case ShowDocumentSourceSegmentSetting:
                case ShowDocumentSourceSegmentEditDistanceSetting:
                case ShowTranslationMemorySourceSegmentEditDistanceSetting:
                    return false;
                case DisplayModeSetting:
                    return TranslationMemorySearchResultDisplayMode.DisplayMemoryUnit;
            }
            // Reached only by ids not matched above, such as the shared display settings.
            return base.GetDefaultValue(settingId);
        }
    }
}
