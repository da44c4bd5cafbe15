/*
 * Options page that pairs WriterOptionsControl with SubtitlesWriterSettings. After the base class
 * resets or reloads the settings, it calls UpdateUi so the radio buttons show the new values
 * instead of the earlier selection.
 */
using Garletor.FileTypeSupport.Filters.Subtitles.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Subtitles.WinUI
{
    [FileTypeSettingsPage(Id = "SubtitlesWriterSettings",
        Name = "SubtitlesWriterSettings_Name",
        Description = "SubtitlesWriterSettings_Description")]
    public class WriterOptionsPage : AbstractFileTypeSettingsPage<WriterOptionsControl, SubtitlesWriterSettings>
    {
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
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
