/*
 * Supplies the Authorit writer settings page; the override builds an AuthoritWriterSettings,
 * returned as XmlWriterSettings, and loads it from the settings bundle under the current
 * configuration id.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Native.Xml.WinUI;

namespace Garletor.FileTypeSupport.Filters.Xml.Authorit.WinUI
{
    [FileTypeSettingsPage(Id = "AuthorIt_WriterSettings",
        Name = "WriterSettings_Name",
        Description = "WriterSettings_Description",
        HelpTopic = "Generic_XML_Writer_Settings")]
    public class AuthoritWriterOptionsPage : WriterOptionsPage
    {
        protected override XmlWriterSettings CreateAndInitializeSettings()
        {
            var xmlWriterSettings = new AuthoritWriterSettings();

            // if there are existing settings in the bundle, populate the new settings from it
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                xmlWriterSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            // If the bundle or the id is null, the writer settings come back with only their
            // constructor values.
            return xmlWriterSettings;
        }
    }
}
