/*
 * Holds the subsegment matches window's preferences: whether to switch to it when no translation
 * match exists, source and target font sizes, and two highlight colours. It extends the shared
 * translation memory search results preferences. Each getter passes a fallback to GetSetting, and
 * GetDefaultValue reports the same defaults by key, so a default changed in one place should also
 * be changed in the other. Listeners are told about changes only through OnPropertyChanged.
 */
using Garletor.Core.Settings;
using Garletor.TranslationStudio.Api.Editor;
using Garletor.TranslationStudio.Editor.TranslationMemory;
using System;
using System.Drawing;

namespace Garletor.TranslationStudio.Editor.Settings
{
    public class SubsegmentMatchesWindowSettings : AbstractTranslationMemorySearchResultsPreferences, ISubsegmentMatchesWindowSettings
    {
        /// <summary>
        /// The key strings are the persisted ids and are used as they stand; changing one loses
        /// values already saved under it.
        /// </summary>
        private const string SwitchToSubsegmentMatchesWindwoOnNoTranslationMatch_Setting = "SwitchToSubsegmentMatchesWindwoOnNoTranslationMatch";
        private const string FragmentSearchedHighlightingColor_Setting = "FragmentSearchedHighlightingColor";
        private const string FragmentMatchedHighlightingColor_Setting = "FragmentMatchedHighlightingColor";
        private const string SourceFontSize_Setting = "SourceFontSize";
        private const string TargetFontSize_Setting = "TargetFontSize";

        #region Interface implementation
        public bool SwitchToSubsegmentMatchesWindwoOnNoTranslationMatch
        {
            get { return GetSetting(SwitchToSubsegmentMatchesWindwoOnNoTranslationMatch_Setting, true); }
            set { GetSetting<bool>(SwitchToSubsegmentMatchesWindwoOnNoTranslationMatch_Setting).Value = value; }
        }

        public int SourceFontSize
        {
            // Both font sizes default to 10 when unset, matching GetDefaultValue.
            get { return GetSetting(SourceFontSize_Setting, 10); }
            set { GetSetting<int>(SourceFontSize_Setting).Value = value; }
        }

        public int TargetFontSize
        {
            get { return GetSetting(TargetFontSize_Setting, 10); }
            set { GetSetting<int>(TargetFontSize_Setting).Value = value; }
        }

        public Color FragmentSearchedHighlightingColor
        {
            // Searched and matched fragments both default to Khaki, so they look the same until
            // one is changed.
            get { return GetSetting(FragmentSearchedHighlightingColor_Setting, Color.Khaki); }
            set { GetSetting<Color>(FragmentSearchedHighlightingColor_Setting).Value = value; }
        }

        public Color FragmentMatchedHighlightingColor
        {
            get { return GetSetting(FragmentMatchedHighlightingColor_Setting, Color.Khaki); }
            set { GetSetting<Color>(FragmentMatchedHighlightingColor_Setting).Value = value; }
        }

        /// <summary>
        /// Maps each key declared here to its default, e.g. "SourceFontSize" gives 10. Any other id
        /// goes to the base class, which covers the settings inherited from it.
        /// </summary>
        protected override object GetDefaultValue(string settingId)
        {
            switch (settingId)
            {
                case SwitchToSubsegmentMatchesWindwoOnNoTranslationMatch_Setting:
                    return true;
                case FragmentSearchedHighlightingColor_Setting:
                    return Color.Khaki;
                case FragmentMatchedHighlightingColor_Setting:
                    return Color.Khaki;
                case SourceFontSize_Setting:
                    return 10;
                case TargetFontSize_Setting:
                    return 10;
                default:
                    return base.GetDefaultValue(settingId);
            }
        }

        #endregion

        
        /// <summary>
        /// None of the setters in this class raise this; it fires only when OnPropertyChanged is
        /// called.
        /// </summary>
        public event EventHandler PropertiesChanged;

        public void OnPropertyChanged(EventArgs e)
        {
            PropertiesChanged?.Invoke(this, e);
        }
    }

    /// <summary>
    /// Carries a settings object to event handlers through its Properties property.
    /// </summary>
    public class SubsegmentMatchesWindowSettingsEventArgs : EventArgs
    {
        public ISubsegmentMatchesWindowSettings Properties { get; set; }
    }
}
