/*
 * Registers the SubRip embedded-content settings page and builds its settings object, filling it
 * from the page's settings bundle under this page's file type configuration id, and otherwise
 * leaving constructor defaults.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Processors.WinUI;

namespace Garletor.FileTypeSupport.Filters.SubRip.WinUI
{
    [FileTypeSettingsPage(Id = "SubRip_CustomEmbeddedContentSettings", Name = "CustomEmbeddedContentPage_Name", 
        Description = "CustomEmbeddedContentPage_Description", HelpTopic = "SubRip")]
    public class CustomEmbeddedContentPage : EmbeddedContentSettingsPage
    {
        protected override EmbeddedContentRegexSettings CreateAndInitializeSettings()
        {
            var settings = new EmbeddedContentProcessorSettings();
            // With no bundle attached, the new settings are returned unpopulated.
            if (SettingsBundle != null && settings != null)
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, this.FileTypeConfigurationId);
            }
            return settings;
        }
    }
}
