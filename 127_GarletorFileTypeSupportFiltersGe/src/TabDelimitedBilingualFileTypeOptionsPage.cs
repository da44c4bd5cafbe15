/*
 * Supplies the settings object for the tab-delimited settings page by building a
 * TabDelimitedSettings. When a settings bundle is present, it fills that object with the values
 * stored for this file type configuration. With no bundle, the new object's defaults are kept.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited.WinUI
{
    [FileTypeSettingsPage(
      Id = "TabDelimited_GeneralSettings",
      Name = "GeneralSettings_Name",
      Description = "GeneralSettings_Description",
      HelpTopic = "Format_TDT")]
    public class TabDelimitedBilingualFileTypeOptionsPage : GenericDelimitedBilingualFileTypeOptionsPage
    {
        protected override GeneralSettings CreateAndInitializeSettings()
        {
            var settings = new TabDelimitedSettings();

            if (SettingsBundle != null)
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return settings;
        }
    }
}
