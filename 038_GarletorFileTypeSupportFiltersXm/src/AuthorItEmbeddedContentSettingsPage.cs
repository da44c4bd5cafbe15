using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Processors.WinUI;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.Authorit.WinUI
{
    // This attribute is required in order for the plugin to see this settings page
    [FileTypeSettingsPage(Id = "AuthorIt_EmbeddedContentSettings",
        Name = "EmbeddedContentSettings_Name",
        Description = "EmbeddedContent_Description",
        HelpTopic = "Embedded_Regex_Content")]
    public class AuthoritEmbeddedContentSettingsPage : EmbeddedContentSettingsPage
    {
        /// <summary>
        /// Returns a new settings object each call. It is filled from the bundle whenever one is
        /// present, whatever FileTypeConfigurationId holds; with no bundle the caller gets the
        /// defaults of AuthoritEmbeddedContentProcessorSettings.
        /// </summary>
        protected override EmbeddedContentRegexSettings CreateAndInitializeSettings()
        {
            var embeddedContentSettings = new AuthoritEmbeddedContentProcessorSettings();

            // if there are existing settings in the bundle, populate the new settings from it
            if (SettingsBundle != null)
            {
                embeddedContentSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            return embeddedContentSettings;
        }
    }
}
