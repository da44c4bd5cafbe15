/*
 * Embedded content settings page for the Java resource filter; its only override supplies the
 * settings object the base page works with.
 */
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Processors.WinUI;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.JavaResource.WinUI
{
    [FileTypeSettingsPage(
         Id = "JavaResourceFilter_CustomEmbeddedContentSettings",
         Name = "JavaResourceFilter_CustomEmbeddedContentSettings_Name",
         Description = "JavaResourceFilter_CustomEmbeddedContentSettings_Description",
         HelpTopic = "TRJavaResourceFilter_CustomEmbeddedContent"
    )]
    public class CustomEmbeddedContentPage : EmbeddedContentSettingsPage
    {
        protected override EmbeddedContentRegexSettings CreateAndInitializeSettings()
        {
            var settings = new EmbeddedContentProcessorSettings();
            // With no bundle, the new object is returned as its constructor built it; otherwise it
            // is filled from the bundle for this configuration id.
            if (SettingsBundle != null)
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            // The processor settings object is returned through its EmbeddedContentRegexSettings
            // base type.
            return settings;
        }
    }
}
