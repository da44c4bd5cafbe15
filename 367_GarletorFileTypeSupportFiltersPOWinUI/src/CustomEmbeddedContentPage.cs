using Garletor.FileTypeSupport.Filters.PO.Settings;
using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Processors.WinUI;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.PO.WinUI
{
    /// <summary>
    /// The embedded content page of the PO file type: the rules that turn inline tags and format placeholders in the
    /// entries into tags (<see cref="EmbeddedContentProcessorSettings"/>).
    /// </summary>
    [FileTypeSettingsPage(
         Id = "POFilter_CustomEmbeddedContentSettings",
         Name = "POFilter_CustomEmbeddedContentSettings_Name",
         Description = "POFilter_CustomEmbeddedContentSettings_Description",
         HelpTopic = "TRPOFilter_CustomEmbeddedContent"
    )]
    public class CustomEmbeddedContentPage : EmbeddedContentSettingsPage
    {
        /// <summary>
        /// The PO file type's settings of this configuration; without a bundle, its defaults.
        /// </summary>
        protected override EmbeddedContentRegexSettings CreateAndInitializeSettings()
        {
            var settings = new EmbeddedContentProcessorSettings();
            if (SettingsBundle != null)
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            return settings;
        }
    }
}
