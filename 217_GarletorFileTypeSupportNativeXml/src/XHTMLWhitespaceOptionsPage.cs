using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    /// <summary>
    /// Creates a custom settings page that can be added to be displayed in Studio.
    /// </summary>
    [FileTypeSettingsPage(Id = "Xhtml_WhitespaceSettings",
        Name = "XmlWhitespaceSettings_Name",
        Description = "XmlWhitespaceSettings_Description",
        HelpTopic = "XML_Whitespace_handling")]
    public class XHTMLWhitespaceOptionsPage : WhitespaceOptionsPage
    {
        /// <summary>
        /// Create and initialize filter settings
        /// </summary>
        protected override WhitespaceProcessorSettings CreateAndInitializeSettings()
        {

            // Create settings
            XHTMLWhitespaceProcessorSettings settings = new XHTMLWhitespaceProcessorSettings();

            // Populate the settings with what's defined in the settings bundle
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                // Without a bundle or configuration Id, nothing is read and the XHTML whitespace
                // defaults are shown. Reset and refresh are inherited, so the control redraw still
                // follows.
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            // The base page's reset and refresh work on this XHTML object, keeping the XHTML
            // defaults when resetting.
            return settings;
        }
    }
}
