/*
 * Registers a DITA detection settings page under the attribute's id and resources, and supplies
 * the base detection page with a DitaFileTypeDetectionSettings object, filled from the stored
 * settings bundle when one is available.
 */
using Garletor.FileTypeSupport.Filters.Xml.Dita.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;
using Garletor.FileTypeSupport.Filters.Xml.WinUI.Detection;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Dita.WinUI.Detection
{
    [FileTypeSettingsPage(
        Id = "Dita_2_FileTypeDetectionSettings",
        Name =nameof(PluginResources.Dita_2_FileTypeDetectionSettings_Name),
        Description = nameof(PluginResources.Dita_2_FileTypeDetectionSettings_Description),
        HelpTopic = "XML_File_Detection")]
    public class DitaFileTypeDetectionPage : DetectionSettingsPage
    {
        protected override FileTypeDetectionSettings CreateAndInitializeSettings()
        {
            DitaFileTypeDetectionSettings settings = new DitaFileTypeDetectionSettings();
            // Without both a bundle and a configuration id the settings stay as newly constructed.
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return settings;
        }
    }
}
