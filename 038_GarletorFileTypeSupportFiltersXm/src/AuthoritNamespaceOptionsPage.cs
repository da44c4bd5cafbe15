/*
 * Supplies the Authorit namespace settings page, built on the XML parser namespace options page:
 * the override returns an AuthoritNamespaceSettings, read from the settings bundle for this
 * configuration id when both are available.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Native.Xml.WinUI;

namespace Garletor.FileTypeSupport.Filters.Xml.Authorit.WinUI
{
    [FileTypeSettingsPage(Id = "AuthorIt_NamespaceSettings",
        Name = "NamespaceSettings_Name",
        Description = "NamespaceSettings_Description",
        HelpTopic = "TRNamespaces")]
    public class AuthoritNamespaceOptionsPage : XmlParserNamespaceOptionsPage
    {
        protected override XmlParserNamespaceSettings CreateAndInitializeSettings()
        {
            var xmlParserNamespaceSettings = new AuthoritNamespaceSettings();

            // if there are existing settings in the bundle, populate the new settings from it
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                xmlParserNamespaceSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            // Returned as XmlParserNamespaceSettings; with a null bundle or id it carries only the
            // values set by its constructor.
            return xmlParserNamespaceSettings;
        }
    }
}
