/*
 * Options page that binds CommonSettingsControl to CommonSettings. After the base class resets or
 * reloads the settings, it makes the control read them again, because the control copies values in
 * only when Settings is assigned or UpdateUi is called.
 */
using Garletor.FileTypeSupport.Filters.Subtitles.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Subtitles.WinUI
{
    [FileTypeSettingsPage(Id = "SubtitlesCommonSettings",
            Name = "SubtitlesCommonSettingsPage_Name",
            Description = "SubtitlesCommonSettingsPage_Description")]
    public class CommonSettingsPage : AbstractFileTypeSettingsPage<CommonSettingsControl, CommonSettings>
    {
        /// <summary>
        /// Resets the options page to default settings.
        /// </summary>
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            // Without this call the check box and length input would keep showing the values from
            // before the reset.
            Control.UpdateUi();
        }

        /// <summary>
        /// Refreshes the options page.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateUi();
        }
    }
}
