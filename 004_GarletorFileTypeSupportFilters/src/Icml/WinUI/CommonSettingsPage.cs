/*
 * Declares a settings page, named by its attribute, that hosts the GeneralSettings control over a
 * CommonSettings object.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Icml.UserSettings;
using Garletor.FileTypeSupport.Filters.Iсml.WinUI;

namespace Garletor.FileTypeSupport.Filters.Icml.WinUI
{
    [FileTypeSettingsPage(Id = "Icml_CommonSettings",
                          Name = "CommonSettings_Name",
                          Description = "CommonSettings_Description",
            HelpTopic = "InDesign_CS4_ICML_General_Settings")]
    public class CommonSettingsPage : AbstractFileTypeSettingsPage<GeneralSettings, CommonSettings>
    {
        #region Overrides of AbstractFileTypeSettingsPage<GeneralSettings,CommonSettings>

        /// <summary>
        /// The base call runs first, so UpdateUI then shows the settings it leaves behind.
        /// </summary>
        public override void ResetToDefaults()
        {
            base.ResetToDefaults();
            Control.UpdateUI();
        }

        /// <summary>
        /// Same order as ResetToDefaults: the base refresh runs, then the control re-reads the
        /// settings.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            Control.UpdateUI();
        }

        #endregion

    }
}
