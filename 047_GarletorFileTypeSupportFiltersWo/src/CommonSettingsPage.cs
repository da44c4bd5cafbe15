/*
 * Registers the common Word 2003 settings page with the settings dialog. After the base page's
 * reset and refresh steps, it re-reads the settings into the control.
 */
using Garletor.Core.PluginFramework;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Word2003.WinUI
{
    /// <summary>
    /// A page within the settings dialog for Word2003
    /// </summary>
    [FileTypeSettingsPage(Id = "Word2003_CommonSettings",
                          Name = "CommonSettings_Name",
                          Description = "CommonSettings_Description",
                          HelpTopic = "Word_2000_2003_Other_Settings")]
    public class CommonSettingsPage : AbstractFileTypeSettingsPage<CommonSettingsControl, CommonSettings> 
    {
        /// <inheritdoc />
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.UpdateUI();
        }

        /// <inheritdoc />
        public override void Save()
        {
            // The control's values must be copied into the settings before base.Save runs, or the
            // save would see the old values.
            Control.UpdateSettings();
            base.Save();
        }

        /// <inheritdoc />
        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateUI();
        }
    }
}
