/*
 * A settings page that hosts CommonSettingsControl and keeps it in step when settings are saved,
 * reset or refreshed.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.FrameMaker.Common.Settings;

namespace Garletor.FileTypeSupport.Native.FrameMaker.WinUI
{
    [FileTypeSettingsPage(Id = "FrameMaker_2_0_CommonSettings", 
                          Name = "CommonSettings_Name",
                          Description = "CommonSettings_Description",
                          HelpTopic = "FrameMaker_Settings")]
    public class CommonSettingsPage : AbstractFileTypeSettingsPage<CommonSettingsControl, CommonSettings>
    {
        private CommonSettings _settings = new CommonSettings();

        public override void Save()
        {
            // Copies the control's values into the settings object before the base class saves
            // them, otherwise edits would be lost.
            Control.UpdateSettings();
            base.Save();
        }

        public override void ResetToDefaults()
        {
            // The base call runs first so the control redisplays the values it has just reset.
            base.ResetToDefaults();
            Control.UpdateUI();
        }

        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateUI();
        }
    }
}
