/*
 * Supplies the DITA 1.2 preview options page. It derives from PreviewOptionsPage and only
 * overrides how its settings object is created, loading DITA preview settings from the current
 * settings bundle when one is available.
 */
using Garletor.FileTypeSupport.Filters.Xml.Dita.Dita12;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Native.Xml.WinUI;

namespace Garletor.FileTypeSupport.Filters.Xml.Dita.WinUI.Dita12
{
    [FileTypeSettingsPage(Id = "Dita12_PreviewSettings", Name = "PreviewSettings_Name", Description = "PreviewSettings_Description", HelpTopic = "Generic_XML_Preview_Options")]
    public class DitaPreviewOptionsPage : PreviewOptionsPage
    {
        protected override Garletor.FileTypeSupport.Native.Xml.FilterSettings.PreviewSettings CreateAndInitializeSettings()
        {
            Garletor.FileTypeSupport.Filters.Xml.Dita.Dita12.DitaPreviewSettings filterSettings = new Garletor.FileTypeSupport.Filters.Xml.Dita.Dita12.DitaPreviewSettings();
            // Without both a bundle and a configuration id, the settings keep their constructor
            // defaults instead of being loaded.
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                ((FileTypeSettingsBase)filterSettings).PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            // Returned through the base PreviewSettings type, so the inherited page code works
            // with it unchanged.
            return filterSettings; 
        }
    }
}
