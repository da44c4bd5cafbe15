/*
 * Ribbon combo box that shows and edits how many translation units a maintenance page displays,
 * and keeps the box and the maintenance setting in step. The constructor fills in the preset
 * sizes, shows the current setting as text, and only then subscribes to three events. Picking a
 * preset or typing a value writes to the setting, and a change to that setting rewrites the box's
 * text. A value is written only if it parses as an integer from 1 to 1000; otherwise an error
 * message is shown and the setting stays as it was.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI;
using Garletor.TranslationStudio.Api.TranslationMemoryManager;

namespace Garletor.TranslationStudio.TranslationMemoryManager.Pagination
{
	public class MaintenancePageSizeControl : IgCommandBarComboBox
	{
        private readonly ITranslationMemoryManagementService _maintenanceManagementService;
        /// <summary>
        /// Preset page sizes offered in the list; all of them fall inside the 1 to 1000 range that
        /// ValidateInput accepts.
        /// </summary>
        private readonly int[] _presets = new[] { 10, 50, 100, 200, 500, 1000 };
        /// <summary>
        /// Fallback page size used when the box's text does not parse.
        /// </summary>
        private readonly int TM_STANDARD_PAGE_SIZE = 50;

        private readonly ITranslationMemoryMaintenanceSettings _maintenanceSettings;
        private IContainer components;
        private string _text = string.Empty;

        public MaintenancePageSizeControl(ITranslationMemoryManagementService service) : base("MaintenancePageSizeControl")
        {
            _maintenanceManagementService = service;
            _maintenanceSettings = service.MaintenanceSettings;

            InitializeComponent();

            Caption = StringResources.MaintenanceSession_RibbonPageSize;

            foreach (var preset in _presets)
            {
                Items.Add(preset);
            }
			
            // Runs before the handlers below are attached, so setting the initial text does not
            // write back to the settings.
            OnInit();

            _maintenanceSettings.SettingsChanged += _maintenanceSettings_SettingsChanged;
            SelectedIndexChanged += On_SelectedIndexChanged;
            TextChanged += On_TextChanged;
        }

        public void OnInit()
        {
            AutoComplete = AutoCompleteType.SuggestAppend;
            AddComboBoxValueFromSettings();
        }

        public int NumberOfTranslationUnitsToDisplay
        {
            get => _maintenanceSettings.NumberOfTranslationUnitsToDisplay.Value;
            set => _maintenanceSettings.NumberOfTranslationUnitsToDisplay.Value = value;
        }

        private void On_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Writes only while a maintenance session is open and the text is in range; a selected
            // preset wins over the text, which is parsed with 50 as the fallback.
            if (_maintenanceManagementService.ActiveMaintenanceSession != null && ValidateInput(_comboBox))
            {
                _maintenanceSettings.NumberOfTranslationUnitsToDisplay.Value = SelectedItem != null ? (int)SelectedItem : GetIntValue(_comboBox, TM_STANDARD_PAGE_SIZE);
                ToolTipText = string.Format(StringResources.Maintenance_PageSizeRibbonToolTip, Text);
            }
        }

        private void _maintenanceSettings_SettingsChanged(object sender, Core.Settings.SettingsChangedEventArgs e)
        {
            // Ignores settings changes that do not include the page-size setting.
            if (e.SettingIds.Contains(nameof(_maintenanceSettings.NumberOfTranslationUnitsToDisplay)))
            {
                Text = NumberOfTranslationUnitsToDisplay.ToString();
            }
        }

        private void On_TextChanged(object sender, System.EventArgs e)
        {
            // Handles only typed values outside the preset list, and writes them without checking
            // for an active session; for example, typing 75 stores 75, while typing 0 shows the
            // range error.
            if (_comboBox != null && AddedValuesIsNotInItems(_comboBox))
            {
                if (_text.Equals(_comboBox.Text))
                {
                    _text = _comboBox.Text;
                }

                if (ValidateInput(_comboBox))
                {
                    _maintenanceSettings.NumberOfTranslationUnitsToDisplay.Value = GetIntValue(_comboBox, TM_STANDARD_PAGE_SIZE);
                }
            }
        }

        private bool AddedValuesIsNotInItems(ComboBoxTool comboBox)
        {
            // Unparsable text counts as 50, which is a preset, so that text is treated as already
            // in the list.
            return !Items.Contains(GetIntValue(comboBox, TM_STANDARD_PAGE_SIZE));
        }

        private void AddComboBoxValueFromSettings()
        {
            Text = NumberOfTranslationUnitsToDisplay.ToString();
        }

        public bool ValidateInput(ComboBoxTool comboBoxTool)
        {
            return ValidateComboIntValue(comboBoxTool, 1, 1000);
        }

        private bool ValidateComboIntValue(ComboBoxTool combo, int minValue, int maxValue)
        {
            // Both bounds are inclusive: 1 and 1000 pass, while 0 and 1001 show the error.
            if (TryGetIntValue(combo, out var val) && val >= minValue && val <= maxValue)
            {
                return true;
            }
            var errMsg = string.Format(StringResources.GeneralMaintenanceSettingsPageControl_InvalidValue, minValue, maxValue);
            GlobalServices.MessageService.ShowError(errMsg);
            return false;
        }

        private static bool TryGetIntValue(ComboBoxTool combo, out int integerVal)
        {
            var val = combo.Text;

            // Empty text, or text that is not a whole number, returns false with -1 as the out
            // value.
            if (string.IsNullOrEmpty(val) || !int.TryParse(val, out integerVal))
            {
                integerVal = -1;
                return false;
            }

            return true;
        }

        private static int GetIntValue(ComboBoxTool combo, int defaultVal)
        {
            return TryGetIntValue(combo, out var val) ? val : defaultVal;
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
