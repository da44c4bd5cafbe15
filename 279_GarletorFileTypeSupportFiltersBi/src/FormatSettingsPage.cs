/*
 * Settings page pairing a CommonSettingsControl with CommonSettings, copying control edits into
 * settings before saving and reloading the control after reset or refresh.
 */
using Garletor.FileTypeSupport.Filters.BilingualExcel.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.BilingualExcel.WinUI
{
    [FileTypeSettingsPage(Id = "BilingualExcel_GeneralSettings", Name = "GeneralSettings_Name", Description = "GeneralSettings_Description")]
    public class FormatSettingsPage : AbstractFileTypeSettingsPage<CommonSettingsControl, CommonSettings>
    {
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            // Runs after the base reset so the control shows the values it leaves behind.
            Control.LoadSettings();
        }

        public override void Save()
        {
            // Must precede base.Save, or unsaved control edits would be lost.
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
            Control.LoadSettings();
        }
    }
}
