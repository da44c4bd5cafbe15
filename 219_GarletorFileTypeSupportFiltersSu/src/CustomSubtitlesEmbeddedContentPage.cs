/*
 * Embedded-content regex settings page that gives the shared EmbeddedContentSettingsPage base the
 * subtitles-specific settings type.
 */
using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Processors.WinUI;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Subtitles.Settings;

namespace Garletor.FileTypeSupport.Filters.Subtitles.WinUI
{
    [FileTypeSettingsPage(Id = "SubtitlesRegexEmbeddedContentSettings",
            Name = "SubtitlesRegexEmbeddedContentSettings_Name",
            Description = "SubtitlesRegexEmbeddedContentSettings_Description")]
    class CustomSubtitlesEmbeddedContentPage : EmbeddedContentSettingsPage
    {
        protected override EmbeddedContentRegexSettings CreateAndInitializeSettings()
        {
            var settings=new SubtitlesEmbeddedContentRegexSettings();
            // With no bundle attached, the new object is returned with its own default values.
            // Otherwise it is filled from the bundle entries for this file type configuration.
            if (SettingsBundle != null)
            {
                settings.PopulateFromSettingsBundle(this.SettingsBundle, FileTypeConfigurationId);
            }
            return settings;
        }
    }
}
