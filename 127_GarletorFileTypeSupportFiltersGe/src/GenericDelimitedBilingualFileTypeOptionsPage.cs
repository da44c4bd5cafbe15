/*
 * Settings page shared by the comma- and tab-delimited pages, which differ only in the settings
 * object they create. It passes validation to the control and keeps the control and the settings
 * in step on reset, refresh and save.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited.WinUI
{
    [FileTypeSettingsPage(
      Id = "GenericDelimited_GeneralSettings",
      Name = "GeneralSettings_Name",
      Description = "GeneralSettings_Description",
      HelpTopic = "Format_SDT_CSV")]
    public class GenericDelimitedBilingualFileTypeOptionsPage : AbstractFileTypeSettingsPage<GenericDelimitedBilingualFileTypeOptionsControl, GeneralSettings>
    {
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            // Runs after the base reset so the controls show the reset values.
            Control.LoadSettings();
        }

        public override void Save()
        {
            // The control's values must reach the settings object before base.Save, or the old
            // values would be stored.
            Control.UpdateSettings();
            base.Save();
        }

        public override bool ValidateInput()
        {
            return Control.ValidateInput();
        }

        public override void Refresh()
        {
            base.Refresh();
            // Reloads the controls after the base refresh so they match the refreshed settings.
            Control.LoadSettings();
        }
    }
}
