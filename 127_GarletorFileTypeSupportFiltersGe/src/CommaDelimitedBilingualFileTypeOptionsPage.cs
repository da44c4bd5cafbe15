/*
 * Supplies the settings object for the comma-delimited settings page by building a
 * CommaDelimitedSettings. When a settings bundle is present, it fills that object with the values
 * stored for this file type configuration. With no bundle, the new object's own defaults stand.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited.WinUI
{
    [FileTypeSettingsPage(
      Id = "CommaDelimited_GeneralSettings",
      Name = "GeneralSettings_Name",
      Description = "GeneralSettings_Description",
      HelpTopic = "Format_SDT_CSV")]
    public class CommaDelimitedBilingualFileTypeOptionsPage : GenericDelimitedBilingualFileTypeOptionsPage
    {
        protected override GeneralSettings CreateAndInitializeSettings()
        {
            var settings = new CommaDelimitedSettings();

            // The bundle can be null, and then nothing is read.
            if (SettingsBundle != null)
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return settings;
        }
    }
}
