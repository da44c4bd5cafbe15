/*
 * Reads and writes a settings bundle's editor display settings: three edit-control display setting
 * objects filled from the bundle, the status column and translation status colours, and the font
 * sizes of each kind of edit control. Every colour and font size goes through one settings group,
 * fetched once in the constructor; each colour property pairs a getter, which hands GetSetting a
 * fallback colour, with a setter, which asks for the same key without one. Font sizes are stored
 * as three keys per edit control type and read back only when all three are found; otherwise the
 * loaded edit-control display settings supply them. SetAllDefaults removes every colour and font
 * key and resets, saves and announces the three edit-control objects, so it must name the same
 * keys the properties use.
 */
using System;
using System.Drawing;
using Garletor.Core.Settings;
using Garletor.DesktopEditor.EditorApi.Implementation;
using Garletor.TranslationStudio.Api;

namespace Garletor.TranslationStudio.Common.Settings
{
    /// <summary>
    /// The editor's display settings of a settings bundle: the display settings of the standard, the editor's and
    /// the translation results' edit controls, the colours of the status column and of the translation statuses,
    /// and the font sizes of each kind of edit control. Colours and font sizes live in the bundle's
    /// "DisplaySettings" group.
    /// </summary>
    public class DisplaySettings : IDisplaySettings
    {
        /// <summary>
        /// Name of the group in the bundle that holds the colours and font sizes; public so other
        /// code can address the same group.
        /// </summary>
        public const string SettingsGroupId = "DisplaySettings";
        /// <summary>
        /// Font size keys are built as prefix + EditControlType name + suffix, e.g.
        /// "FontSize_Source_Min" for the Source control's smallest size.
        /// </summary>
        private const string FontSizeSettingPrefix = "FontSize_";

        /// <summary>
        /// Kept so SetAllDefaults can save the reset edit-control settings back into the same
        /// bundle they were loaded from.
        /// </summary>
        private readonly ISettingsBundle _settingsBundle;
        private readonly ISettingsGroup _group;
        /// <summary>
        /// The standard and translation results settings are two separate instances of one type, so
        /// changes made through one property's object do not alter the other's.
        /// </summary>
        private readonly StandardEditControlDisplaySettings _standardEditControlDisplaySettings = new StandardEditControlDisplaySettings();
        private readonly EditorEditControlDisplaySettings _editorEditControlDisplaySettings = new EditorEditControlDisplaySettings();
        private readonly StandardEditControlDisplaySettings _tmResultsEditControlDisplaySettings = new StandardEditControlDisplaySettings();

        public DisplaySettings(ISettingsBundle settingsBundle)
        {
            _settingsBundle = settingsBundle ?? throw new ArgumentNullException(nameof(settingsBundle));
            // Fetched once; every colour and font size property reads and writes this group object
            // rather than looking it up again.
            _group = settingsBundle.GetSettingsGroup(SettingsGroupId);
            // Each edit-control object is filled from the bundle here, and in this class only
            // SetAllDefaults writes to them again.
            _standardEditControlDisplaySettings.PopulateFromSettingsBundle(settingsBundle);
            _editorEditControlDisplaySettings.PopulateFromSettingsBundle(settingsBundle);
            _tmResultsEditControlDisplaySettings.PopulateFromSettingsBundle(settingsBundle);
        }

        /// <summary>
        /// These return the instances this class holds, typed as the base class, so changes a
        /// caller makes land on the objects SetAllDefaults later resets.
        /// </summary>
        public EditControlDisplaySettings StandardEditControlDisplaySettings => _standardEditControlDisplaySettings;

        public EditControlDisplaySettings EditorEditControlDisplaySettings => _editorEditControlDisplaySettings;

        public EditControlDisplaySettings TmResultsEditControlDisplaySettings => _tmResultsEditControlDisplaySettings;

        public Color StatusColumnInteractiveOrigin
        {
            // The key string appears in the getter, the setter and SetAllDefaults; all three must
            // stay the same, or a reset would leave the stored value in place.
            get => _group.GetSetting<Color>("StatusColumnInteractiveOrigin", Color.FromArgb(0xFF, 0xFF, 0xFF)).Value;
            set => _group.GetSetting<Color>("StatusColumnInteractiveOrigin").Value = value;
        }

        public Color StatusColumnAutoPropagateOrigin
        {
            get => _group.GetSetting<Color>("StatusColumnAutoPropagateOrigin", Color.FromArgb(0xD9, 0xEA, 0xD3)).Value;
            set => _group.GetSetting<Color>("StatusColumnAutoPropagateOrigin").Value = value;
        }

        public Color StatusColumnContextOrigin
        {
            get => _group.GetSetting<Color>("StatusColumnContextOrigin", Color.FromArgb(0xC6, 0xEF, 0xCE)).Value;
            set => _group.GetSetting<Color>("StatusColumnContextOrigin").Value = value;
        }

        public Color StatusColumnMachineOrigin
        {
            get => _group.GetSetting<Color>("StatusColumnMachineOrigin", Color.FromArgb(0xDD, 0xEB, 0xF7)).Value;
            set => _group.GetSetting<Color>("StatusColumnMachineOrigin").Value = value;
        }

        public Color StatusColumnTMOrigin
        {
            get => _group.GetSetting<Color>("StatusColumnTMOrigin", Color.FromArgb(0xFF, 0xF2, 0xCC)).Value;
            set => _group.GetSetting<Color>("StatusColumnTMOrigin").Value = value;
        }

        public Color StatusColumnSourceOrigin
        {
            get => _group.GetSetting<Color>("StatusColumnSourceOrigin", Color.FromArgb(0xF2, 0xF2, 0xF2)).Value;
            set => _group.GetSetting<Color>("StatusColumnSourceOrigin").Value = value;
        }

        public Color StatusColumnAutomatedAlignedOrigin
        {
            get => _group.GetSetting<Color>("StatusColumnAutomatedAlignedOrigin", Color.FromArgb(0xE4, 0xDF, 0xEC)).Value;
            set => _group.GetSetting<Color>("StatusColumnAutomatedAlignedOrigin").Value = value;
        }

        public Color StatusColumnUnknownOrigin
        {
            get => _group.GetSetting<Color>("StatusColumnUnknownOrigin", Color.FromArgb(0xFF, 0xFF, 0xFF)).Value;
            set => _group.GetSetting<Color>("StatusColumnUnknownOrigin").Value = value;
        }

        /// <summary>
        /// The key is used exactly as written here; another spelling would address a different
        /// stored setting and lose any saved value.
        /// </summary>
        public Color TranslationStatusAutoPropogateBG1
        {
            get => _group.GetSetting<Color>("TranslationStatusAutoPropogateBG1", Color.FromArgb(0xE3, 0xF1, 0xDD)).Value;
            set => _group.GetSetting<Color>("TranslationStatusAutoPropogateBG1").Value = value;
        }

        public Color TranslationStatusAutoPropogateBG2
        {
            get => _group.GetSetting<Color>("TranslationStatusAutoPropogateBG2", Color.FromArgb(0xC5, 0xE0, 0xB4)).Value;
            set => _group.GetSetting<Color>("TranslationStatusAutoPropogateBG2").Value = value;
        }

        public Color TranslationStatusAutoPropogateText
        {
            get => _group.GetSetting<Color>("TranslationStatusAutoPropogateText", Color.Black).Value;
            set => _group.GetSetting<Color>("TranslationStatusAutoPropogateText").Value = value;
        }

        public Color TranslationStatusContextBG1
        {
            get => _group.GetSetting<Color>("TranslationStatusContextBG1", Color.FromArgb(0xD8, 0xF3, 0xDC)).Value;
            set => _group.GetSetting<Color>("TranslationStatusContextBG1").Value = value;
        }

        public Color TranslationStatusContextBG2
        {
            get => _group.GetSetting<Color>("TranslationStatusContextBG2", Color.FromArgb(0xA9, 0xDF, 0xB3)).Value;
            set => _group.GetSetting<Color>("TranslationStatusContextBG2").Value = value;
        }

        public Color TranslationStatusContextText
        {
            get => _group.GetSetting<Color>("TranslationStatusContextText", Color.Black).Value;
            set => _group.GetSetting<Color>("TranslationStatusContextText").Value = value;
        }

        public Color TranslationStatusFuzzyBG1
        {
            get => _group.GetSetting<Color>("TranslationStatusFuzzyBG1", Color.FromArgb(0xFF, 0xF4, 0xD6)).Value;
            set => _group.GetSetting<Color>("TranslationStatusFuzzyBG1").Value = value;
        }

        public Color TranslationStatusFuzzyBG2
        {
            get => _group.GetSetting<Color>("TranslationStatusFuzzyBG2", Color.FromArgb(0xFF, 0xE3, 0x99)).Value;
            set => _group.GetSetting<Color>("TranslationStatusFuzzyBG2").Value = value;
        }

        public Color TranslationStatusFuzzyText
        {
            get => _group.GetSetting<Color>("TranslationStatusFuzzyText", Color.Black).Value;
            set => _group.GetSetting<Color>("TranslationStatusFuzzyText").Value = value;
        }

        public Color TranslationStatusMachineBG1
        {
            get => _group.GetSetting<Color>("TranslationStatusMachineBG1", Color.FromArgb(0xE6, 0xF0, 0xFA)).Value;
            set => _group.GetSetting<Color>("TranslationStatusMachineBG1").Value = value;
        }

        public Color TranslationStatusMachineBG2
        {
            get => _group.GetSetting<Color>("TranslationStatusMachineBG2", Color.FromArgb(0xB8, 0xD4, 0xF0)).Value;
            set => _group.GetSetting<Color>("TranslationStatusMachineBG2").Value = value;
        }

        public Color TranslationStatusMachineText
        {
            get => _group.GetSetting<Color>("TranslationStatusMachineText", Color.Black).Value;
            set => _group.GetSetting<Color>("TranslationStatusMachineText").Value = value;
        }

        public Color TranslationStatusPerfectBG1
        {
            get => _group.GetSetting<Color>("TranslationStatusPerfectBG1", Color.FromArgb(0xDF, 0xF5, 0xE3)).Value;
            set => _group.GetSetting<Color>("TranslationStatusPerfectBG1").Value = value;
        }

        public Color TranslationStatusPerfectBG2
        {
            get => _group.GetSetting<Color>("TranslationStatusPerfectBG2", Color.FromArgb(0xB2, 0xE5, 0xBC)).Value;
            set => _group.GetSetting<Color>("TranslationStatusPerfectBG2").Value = value;
        }

        public Color TranslationStatusPerfectText
        {
            get => _group.GetSetting<Color>("TranslationStatusPerfectText", Color.Black).Value;
            set => _group.GetSetting<Color>("TranslationStatusPerfectText").Value = value;
        }

        public Color FromRejectedVersionBG1
        {
            get => _group.GetSetting<Color>("FromRejectedVersionBG1", Color.FromArgb(0xFD, 0xE2, 0xE2)).Value;
            set => _group.GetSetting<Color>("FromRejectedVersionBG1").Value = value;
        }

        public Color FromRejectedVersionBG2
        {
            get => _group.GetSetting<Color>("FromRejectedVersionBG2", Color.FromArgb(0xF8, 0xB8, 0xB8)).Value;
            set => _group.GetSetting<Color>("FromRejectedVersionBG2").Value = value;
        }

        public Color FromRejectedVersionText
        {
            get => _group.GetSetting<Color>("FromRejectedVersionText", Color.Black).Value;
            set => _group.GetSetting<Color>("FromRejectedVersionText").Value = value;
        }

        /// <summary>
        /// The font sizes of a kind of edit control: adapted between a smallest and a largest size, or the editor
        /// display settings' when none were set for it.
        /// </summary>
        public EditControlFontSizeSettings GetFontSizeSettings(EditControlType editControlType)
        {
            // For example, EditControlType.Target gives "FontSize_Target", then read as
            // "FontSize_Target_Adapt", "_Min" and "_Max".
            string id = FontSizeSettingPrefix + editControlType;
            // The three reads short-circuit: only when all three keys are found are the stored
            // values used; if, say, _Adapt and _Min are stored but _Max is not, all three values
            // come from the fallback below instead.
            if (_group.GetSetting(id + "_Adapt", out bool adapt) && _group.GetSetting(id + "_Min", out int min) && _group.GetSetting(id + "_Max", out int max))
            {
                return new EditControlFontSizeSettings(adapt, min, max);
            }
            // StandardSource, StandardTarget, Source and Target take the editor settings loaded
            // from the bundle; every other type takes the translation results settings; the cast
            // gives both branches of the conditional a common type.
            var display = editControlType == EditControlType.StandardSource || editControlType == EditControlType.StandardTarget
                || editControlType == EditControlType.Source || editControlType == EditControlType.Target
                ? _editorEditControlDisplaySettings
                : (EditControlDisplaySettings)_tmResultsEditControlDisplaySettings;
            // The fallback uses the loaded instance's current values, so it follows whatever the
            // bundle held at construction, unlike GetDefaultFontSizeSettings.
            return new EditControlFontSizeSettings(display.AdaptFontSizes, display.MinFontSize, display.MaxFontSize);
        }

        /// <summary>
        /// The font sizes a kind of edit control has when none were set for it: those of the editor's display
        /// settings for the editor's controls, else those of the translation results' display settings.
        /// </summary>
        public static EditControlFontSizeSettings GetDefaultFontSizeSettings(EditControlType editControlType)
        {
            // Fresh instances are made here, so the sizes are whatever those types hold when newly
            // constructed, never the bundle's; the non-editor branch uses a new
            // StandardEditControlDisplaySettings, not the loaded translation results instance.
            EditControlDisplaySettings display = editControlType == EditControlType.StandardSource || editControlType == EditControlType.StandardTarget
                || editControlType == EditControlType.Source || editControlType == EditControlType.Target
                ? new EditorEditControlDisplaySettings()
                : new StandardEditControlDisplaySettings();
            return new EditControlFontSizeSettings(display.AdaptFontSizes, display.MinFontSize, display.MaxFontSize);
        }

        /// <summary>
        /// No check is made here that the smallest size does not exceed the largest; the values are
        /// stored as given.
        /// </summary>
        public void SetFontSizeSettings(EditControlType editControlType, EditControlFontSizeSettings value)
        {
            // Writing all three keys lets the next GetFontSizeSettings for this type find them
            // together and return these values instead of the fallback.
            string id = FontSizeSettingPrefix + editControlType;
            _group.GetSetting<bool>(id + "_Adapt").Value = value.AdaptFontSizes;
            _group.GetSetting<int>(id + "_Min").Value = value.MinFontSize;
            _group.GetSetting<int>(id + "_Max").Value = value.MaxFontSize;
        }

        /// <summary>
        /// Forgets every colour and font size set, and the edit controls' display settings, so all are the defaults.
        /// </summary>
        public void SetAllDefaults()
        {
            // Removing the keys leaves the getters to return the fallback colours they pass to
            // GetSetting; this list must name every key the colour properties use.
            _group.RemoveSetting("StatusColumnInteractiveOrigin");
            _group.RemoveSetting("StatusColumnAutoPropagateOrigin");
            _group.RemoveSetting("StatusColumnContextOrigin");
            _group.RemoveSetting("StatusColumnMachineOrigin");
            _group.RemoveSetting("StatusColumnTMOrigin");
            _group.RemoveSetting("StatusColumnSourceOrigin");
            _group.RemoveSetting("StatusColumnAutomatedAlignedOrigin");
            _group.RemoveSetting("StatusColumnUnknownOrigin");
            _group.RemoveSetting("TranslationStatusAutoPropogateBG1");
            _group.RemoveSetting("TranslationStatusAutoPropogateBG2");
            _group.RemoveSetting("TranslationStatusAutoPropogateText");
            _group.RemoveSetting("TranslationStatusContextBG1");
            _group.RemoveSetting("TranslationStatusContextBG2");
            _group.RemoveSetting("TranslationStatusContextText");
            _group.RemoveSetting("TranslationStatusFuzzyBG1");
            _group.RemoveSetting("TranslationStatusFuzzyBG2");
            _group.RemoveSetting("TranslationStatusFuzzyText");
            _group.RemoveSetting("TranslationStatusMachineBG1");
            _group.RemoveSetting("TranslationStatusMachineBG2");
            _group.RemoveSetting("TranslationStatusMachineText");
            _group.RemoveSetting("TranslationStatusPerfectBG1");
            _group.RemoveSetting("TranslationStatusPerfectBG2");
            _group.RemoveSetting("TranslationStatusPerfectText");
            _group.RemoveSetting("FromRejectedVersionBG1");
            _group.RemoveSetting("FromRejectedVersionBG2");
            _group.RemoveSetting("FromRejectedVersionText");
            // Runs over every EditControlType value, so the font keys of each type are removed,
            // including those never set.
            foreach (EditControlType editControlType in Enum.GetValues(typeof(EditControlType)))
            {
                string id = FontSizeSettingPrefix + editControlType;
                _group.RemoveSetting(id + "_Adapt");
                _group.RemoveSetting(id + "_Min");
                _group.RemoveSetting(id + "_Max");
            }
            // The three edit-control objects are reset in turn; each is saved to the bundle before
            // its update event fires, so anything the event triggers that reads the bundle already
            // finds the defaults.
            foreach (var displaySettings in new EditControlDisplaySettings[] { _standardEditControlDisplaySettings, _editorEditControlDisplaySettings, _tmResultsEditControlDisplaySettings })
            {
                displaySettings.SetDefaults();
                displaySettings.SaveToSettingsBundle(_settingsBundle);
                displaySettings.FireSettingsUpdated();
            }
        }
    }
}
