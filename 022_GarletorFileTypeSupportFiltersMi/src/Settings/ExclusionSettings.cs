using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Settings
{
    /// <summary>
    /// Which cells the Excel filter leaves out (or alone takes in) by the color of their text, stored in the file type's settings group under the names of its properties.
    /// </summary>
    public class ExclusionSettings : FileTypeSettingsBase
    {
        private const bool DefaultSkipCellBasedOnTextColor = false;
        private const bool DefaultIncludeCellBasedOnTextColor = false;
        private const string DefaultSkipCellTextColor = StandardColors.DefaultCustomColor;

        private bool _skipCellBasedOnTextColor;
        private bool _includeCellBasedOnTextColor;
        private string _skipCellTextColor;

        public ExclusionSettings()
        {
            ResetToDefaults();
        }

        /// <summary>
        /// Cells whose text is in the color of SkipCellTextColor are not extracted.
        /// </summary>
        public bool SkipCellBasedOnTextColor
        {
            get { return _skipCellBasedOnTextColor; }
            set
            {
                _skipCellBasedOnTextColor = value;
                OnPropertyChanged(nameof(SkipCellBasedOnTextColor));
            }
        }

        /// <summary>
        /// Only cells whose text is in the color of SkipCellTextColor are extracted.
        /// </summary>
        public bool IncludeCellBasedOnTextColor
        {
            get { return _includeCellBasedOnTextColor; }
            set
            {
                _includeCellBasedOnTextColor = value;
                OnPropertyChanged(nameof(IncludeCellBasedOnTextColor));
            }
        }

        /// <summary>
        /// The text color (six hexadecimal digits) cells are skipped or taken in by.
        /// </summary>
        public string SkipCellTextColor
        {
            get { return _skipCellTextColor; }
            set
            {
                _skipCellTextColor = value;
                OnPropertyChanged(nameof(SkipCellTextColor));
            }
        }

        public sealed override void ResetToDefaults()
        {
            SkipCellBasedOnTextColor = DefaultSkipCellBasedOnTextColor;
            IncludeCellBasedOnTextColor = DefaultIncludeCellBasedOnTextColor;
            SkipCellTextColor = DefaultSkipCellTextColor;
        }

        public override void PopulateFromSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            SkipCellBasedOnTextColor = GetSettingFromSettingsGroup(settingsGroup, nameof(SkipCellBasedOnTextColor), DefaultSkipCellBasedOnTextColor);
            IncludeCellBasedOnTextColor = GetSettingFromSettingsGroup(settingsGroup, nameof(IncludeCellBasedOnTextColor), DefaultIncludeCellBasedOnTextColor);
            SkipCellTextColor = GetSettingFromSettingsGroup(settingsGroup, nameof(SkipCellTextColor), DefaultSkipCellTextColor);
        }

        public override void SaveToSettingsBundle(ISettingsBundle settingsBundle, string fileTypeConfigurationId)
        {
            var settingsGroup = settingsBundle.GetSettingsGroup(fileTypeConfigurationId);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(SkipCellBasedOnTextColor), SkipCellBasedOnTextColor, DefaultSkipCellBasedOnTextColor);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(IncludeCellBasedOnTextColor), IncludeCellBasedOnTextColor, DefaultIncludeCellBasedOnTextColor);
            UpdateSettingInSettingsGroup(settingsGroup, nameof(SkipCellTextColor), SkipCellTextColor, DefaultSkipCellTextColor);
        }
    }
}
