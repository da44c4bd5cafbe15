using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    /// <summary>
    /// Class that represents an options page (category) in the Studio UI.
    /// </summary>
    [FileTypeSettingsPage(Id = "Xhtml_FileSnifferSettings",
        Name = "XmlFileSnifferSettings_Name",
        Description = "XmlFileSnifferSettings_Description",
        HelpTopic = "XML_File_Detection")]
    public class XHTMLFileSnifferOptionsPage : FileSnifferOptionsPage
    {
        /// <summary>
        /// Create and initialize filter settings
        /// </summary>
        protected override XmlFileSnifferSettings CreateAndInitializeSettings()
        {
            // Create settings
            XHTMLFileSnifferSettings fileSnifferSettings = new XHTMLFileSnifferSettings();

            // Populate the settings with what's defined in the settings bundle
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                // Both the bundle and the configuration Id must be non-null before reading. When
                // either is missing, the XHTML detection defaults are kept unchanged.
                fileSnifferSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            // The XHTML subtype is returned through the base XML sniffer type, so the inherited
            // page works unchanged with XHTML defaults.
            return fileSnifferSettings;
        }

    }
}
