/*
 * Binds an ISubsegmentMatchesWindowSettings object to this page's checkbox, two color pickers and
 * two font-size combo boxes. Assigning the property copies the stored values into the controls,
 * and Save writes the control values back and then raises the settings' change notification. The
 * property must be assigned before Save is called.
 */
using System.Windows.Forms;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.Settings
{
    public partial class SubsegmentMatchesWindowSettingsPageControl : UserControl
    {
        /// <summary>
        /// Both the property setter and Save work on this object.
        /// </summary>
        private ISubsegmentMatchesWindowSettings _subsegmentMatchesWindowSettings;

        public SubsegmentMatchesWindowSettingsPageControl()
        {
            InitializeComponent();
        }


        public ISubsegmentMatchesWindowSettings SubsegmentMatchesWindowSettings
        {
            get => _subsegmentMatchesWindowSettings;
            set
            {
                _subsegmentMatchesWindowSettings = value;
                switchToFragmentMatchesWindowAutomaticallyCheckBox.Checked = SubsegmentMatchesWindowSettings.SwitchToSubsegmentMatchesWindwoOnNoTranslationMatch;
                searchFragmentHighlightingColorPicker.Color = _subsegmentMatchesWindowSettings.FragmentSearchedHighlightingColor;
                fragmentMatchesHighlightingColorPicker.Color = _subsegmentMatchesWindowSettings.FragmentMatchedHighlightingColor;
                // The combo items are strings loaded from resources, so each int size is turned
                // into text and matched against them, e.g. 12 becomes "12".
                minimumSourceFontSizeComboBox.SelectedItem = _subsegmentMatchesWindowSettings.SourceFontSize.ToString();
                minimumTargetFontSizeComboBox.SelectedItem = _subsegmentMatchesWindowSettings.TargetFontSize.ToString();
            }
        }

        public void Save()
        {
            SubsegmentMatchesWindowSettings.SwitchToSubsegmentMatchesWindwoOnNoTranslationMatch = switchToFragmentMatchesWindowAutomaticallyCheckBox.Checked;
            _subsegmentMatchesWindowSettings.FragmentSearchedHighlightingColor = searchFragmentHighlightingColorPicker.Color;
            _subsegmentMatchesWindowSettings.FragmentMatchedHighlightingColor = fragmentMatchesHighlightingColorPicker.Color;
            // This reverses the setter: the selected item's text is parsed back to an int.
            _subsegmentMatchesWindowSettings.SourceFontSize = int.Parse(minimumSourceFontSizeComboBox.SelectedItem.ToString());
            _subsegmentMatchesWindowSettings.TargetFontSize = int.Parse(minimumTargetFontSizeComboBox.SelectedItem.ToString());
            // The notification is raised only after all five values are written, so listeners see
            // the complete new set.
            SubsegmentMatchesWindowSettings.OnPropertyChanged(new SubsegmentMatchesWindowSettingsEventArgs { Properties = SubsegmentMatchesWindowSettings });
        }

        public void ResetToDefaults()
        {
            // This changes only the controls; the settings object keeps its values until Save
            // copies them over.
            switchToFragmentMatchesWindowAutomaticallyCheckBox.Checked = true;
            searchFragmentHighlightingColorPicker.Color = System.Drawing.Color.Khaki;
            fragmentMatchesHighlightingColorPicker.Color = System.Drawing.Color.Khaki;

            minimumSourceFontSizeComboBox.SelectedItem = "10";
            minimumTargetFontSizeComboBox.SelectedItem = "10";
        }
    }
}
